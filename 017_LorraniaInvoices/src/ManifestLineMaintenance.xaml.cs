/*
 * Provides the dialog for viewing and editing a single manifest line. The dialog is opened either
 * with an existing line, which becomes EditData, or with a manifest, which is kept in _mamifest.
 * The overrides are hooks for the maintenance base class: Initialize obtains the manifest line
 * manager, LoadControlsData fills the unit-of-measure list, CreateData supplies a blank line, and
 * SetBinding attaches the fields. GetData then decides whether a line is copied in memory or
 * reloaded from the manager by Id.
 */
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Invoices;
using Lorrania.Services.Invoices.Service;
using Lorrania.Client.Util;
using Lorrania.Services.Cache;
using Lorrania.Controls;
using System.Windows.Controls;

namespace Lorrania.Invoices
{
    public partial class ManifestLineMaintenance : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Assigned in Initialize; until then GetData cannot reload existing lines and returns null
        /// for them.
        /// </summary>
        private IManifestLineManager _manifestLineMaintenance;
        private Manifest _mamifest;

        public ManifestLine ManifestLine
        {
            // The "as" cast yields null when WorkingData holds anything other than a ManifestLine.
            get { return WorkingData as ManifestLine; }
            set { WorkingData = value; }
        }

        public ManifestLineMaintenance(ManifestLine currentManifestLine)
        {
            // EditData is set before InitializeComponent, so the line is already in place when the
            // XAML-created controls exist.
            EditData = currentManifestLine;
            InitializeComponent();
        }

        public ManifestLineMaintenance(Manifest manifest)
        {
            // This path leaves EditData unset and only records the manifest.
            _mamifest = manifest;
            InitializeComponent();
        }

        #region Abstract Method Implementation

        public override void Initialize()
        {
            // The manager is fetched before base.Initialize, so it is already set if GetData runs
            // during base initialization.
            this._manifestLineMaintenance = ManagerFactory.GetInstance().GetManager<IManifestLineManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            LoadUnitOfMessureSetComboBoxData();

            base.LoadControlsData();           
        }

        private void LoadUnitOfMessureSetComboBoxData()
        {
            IsProcessing = true;

            // Fills the combo box from the client-side cached unit-of-measure set list rather than
            // querying the service.
            GenericUtil<UnitOfMeasureSet>.LoadComboBoxCachedData(CachedData.UnitOfMeasureSetList, unitOfMeasureSetComboBox.ComboBox);

            // The sort applies to the items view, so entries appear alphabetically by Name without
            // reordering the cached list itself.
            unitOfMeasureSetComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            unitOfMeasureSetComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }


        protected override void CreateData()
        {
            // A fresh, empty line becomes the working data for create-new mode.
            ManifestLine = new ManifestLine();
        }

        protected override void SetBinding()
        {
            // Paths resolve against the control's data context, and dotted paths such as
            // "Item.Description" read through the line's related objects.
            createdDateTextBox.SetBinding(Lorrania.Controls.LorraniaDateTextBox.ValueProperty, "CreateDate");
            customerDescriptionTextBox.SetBinding(TextBox.TextProperty, "CustomDescription");
            descriptionTextBox.SetBinding(TextBox.TextProperty, "Item.Description");
            invoiceLineLabel1.SetBinding(LorraniaLabel.ContentProperty, "InvoiceLine.InvoiceLineFK");
            manifestLabel1.SetBinding(LorraniaLabel.ContentProperty, "ManifestFK");
            partNumberTextBox.SetBinding(TextBox.TextProperty, "PartNumber");
            purchaseOrderTextBox.SetBinding(TextBox.TextProperty, "PurchaseOrderNumber");
            quantityTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "Quantity");
            requiresSourceCheckBox.SetBinding(Lorrania.Controls.LorraniaCheckBox.IsCheckedProperty, "RequiresSource");
            revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");

            pieceWeightTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "PieceWeight");
            stockLengthTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "StockLength");
            stockWidthTextBox.SetBinding(Lorrania.Controls.LorraniaDecimalTextBox.ValueProperty, "StockWidth");

            // WPF shows a selection only when the bound UnitOfMeasureSet equals one of the cached
            // list entries loaded above.
            unitOfMeasureSetComboBox.ComboBox.SetBinding(Lorrania.Controls.LorraniaComboBox.SelectedItemProperty, "UnitOfMeasureSet");


            notesTextBox.SetBinding(TextBox.TextProperty, "Notes");
            shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");            
        }


        protected override void SetupControlsForCreateNew()
        {
            IsProcessing = true;

            IsProcessing = false;

            base.SetupControlsForCreateNew();
        }


        /// <summary>
        /// Rules:
        /// 1.	Disable resetButton when in “Create New” mode. 
        /// 2.	Enable resetButton when in “Edit” mode.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (!IsEdit)
            {
                this.resetButton.IsEnabled = false;
            }
            else
            {
                this.resetButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase outData = null;

            ManifestLine manifestLine = existData as ManifestLine;

            if (manifestLine != null)
            {
                // Unsaved lines have no stored record, so a copy including children is made in
                // memory instead of a database reload.
                if (manifestLine.IsNew)
                {
                    ManifestLine newManifestLine = new ManifestLine();
                    newManifestLine.CopyIncludeChildrenFrom(manifestLine);
                    outData = newManifestLine;
                }
                else if (_manifestLineMaintenance != null)
                {
                    // Saved lines are reloaded by Id, so the dialog works on the stored state
                    // rather than on the caller's object.
                    outData = _manifestLineMaintenance.FindById(manifestLine.Id);
                }
            }

            return outData;
        }

        protected override void SetupControlsForOpenExist()
        {
            base.SetupControlsForOpenExist();
        }

        #endregion

    }
}
