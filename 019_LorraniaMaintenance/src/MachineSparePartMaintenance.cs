/*
 * Edits which item a machine spare part points to. The user picks the item either through the
 * advanced item search dialog or by typing a part number and pressing Return. Either way the item
 * is loaded again by Id through the item manager, its part number is written back into the text
 * box, and ChangeEditStatus is called. Initialize must run before either search handler, because
 * it assigns the managers those handlers call. The advanced search options are kept in fields so
 * that each dialog opens with the choices from the last successful search.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;

namespace Lorrania.Maintenance
{
    /// <summary>
    ///  Maintains Machine <see cref="SparePart" />.
    /// </summary>
    public partial class MachineSparePartMaintenance : Lorrania.Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        ///  Manager which provides services managing <see cref="Item" />.
        /// </summary>
        private IItemManager _itemManager;
        /// <summary>
        ///  Manager which provides services managing Core <see cref="SparePart" />.
        /// </summary>
        private ISparePartManager _sparePartManager;
        
        #region Item Advance Search Properties
       
        /// <summary>
        /// Search options from the last advanced search that returned an item; they are passed by
        /// ref into the next dialog so it reopens with them.
        /// </summary>
        private bool _itemIncludeArchive;
        private bool _itemIncludeAllDivisions;
       
        private int _itemSearchAt;
        private int _itemSearchBy;
        private int _itemSearchType;
        
        #endregion

        #region Working Data Properties

        /// <summary>
        ///  Gets or sets the Machine <see cref="SparePart" />.
        /// </summary>
        /// <value>
        ///  Machine <see cref="SparePart" />.
        /// </value>
        private SparePart SparePart
        {
            get
            {
                // Typed view over WorkingData; this is null when WorkingData holds anything other
                // than a SparePart.
                return this.WorkingData as SparePart;
            }
            set
            {
                this.WorkingData = value;
            }
        }
        #endregion
        
        #region Events
        public MachineSparePartMaintenance(SparePart currentSparePart)
        {
            // The part passed in is stored as EditData before InitializeComponent builds the
            // controls.
            EditData = currentSparePart;
            InitializeComponent();
        }

        public override void Initialize()
        {
            //Assign Manager
            _itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
            // GetData returns null for a saved part while _sparePartManager is unset, so the
            // managers are assigned before base initialization runs.
            _sparePartManager = ManagerFactory.GetInstance().GetManager<ISparePartManager>();
            
            base.Initialize();
        }

        protected override void CreateData()
        {
            // A blank SparePart becomes the working data.
            SparePart = new SparePart();
        }

        protected override void SetMainButtonsStatus()
        {
            // Save can be clicked only while IsEdit is true.
            saveButton.IsEnabled = this.IsEdit;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            // Result stays null when existData is not a SparePart.
            BusinessEntityBase result = null;
            SparePart sparePart = existData as SparePart;
            if (sparePart != null)
            {
                if (sparePart.IsNew)
                {
                    // A part not yet saved cannot be reloaded, so a new object copied from it,
                    // including its children, is returned instead of the caller's instance.
                    SparePart copy = new SparePart();
                    copy.CopyIncludeChildrenFrom(sparePart);
                    result = copy;
                }
                else if (_sparePartManager != null)
                {
                    // A saved part is read again from the manager by Id.
                    result = _sparePartManager.FindById(sparePart.Id);
                }
            }
            return result;
        }

        #region Search Buttons Events

        void SearchItemButton_Click(object sender, RoutedEventArgs e)
        {
            //clone
            int itemSearchType = _itemSearchType;
            // These values are local copies, so the stored options change only when the user
            // actually selects an item. Closing the dialog without a selection leaves them as they
            // were.
            int itemSearchBy = _itemSearchBy;
            int itemSearchAt = _itemSearchAt;
            string searchText = this.partNumberTextBox.Text.Trim();
            bool itemIncludeArchive = _itemIncludeArchive;
            bool itemIncludeAllDivisions = _itemIncludeAllDivisions;
            Item selectedItem = null;

            // The dialog is seeded with the current options and the trimmed text from the box.
            // selectedItem comes back non-null only when an item was chosen.
            Lorrania.Client.UIManager.UIManager.ShowItemAdvanceSearchDialog(ref itemSearchType, ref itemSearchBy, ref itemSearchAt, ref searchText, ref itemIncludeArchive,
                        ref selectedItem, ref itemIncludeAllDivisions, false);
            if (selectedItem != null)
            {
                _itemSearchType = itemSearchType;
                _itemSearchBy = itemSearchBy;
                _itemSearchAt = itemSearchAt;
                _itemIncludeArchive = itemIncludeArchive;
                _itemIncludeAllDivisions = itemIncludeAllDivisions;
                // The item is fetched again by Id rather than using the dialog's object, and its
                // PartNumber replaces whatever was typed.
                SparePart.Item = _itemManager.FindById(selectedItem.Id);
                partNumberTextBox.Text = SparePart.Item.PartNumber;
                ChangeEditStatus();
            }
        }

        void SearchPartNumberTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Blank or whitespace-only text does nothing when Return is pressed.
                if (this.partNumberTextBox.Text.Trim() != string.Empty)
                {
                    Item result = _itemManager.FindByPartNumber(this.partNumberTextBox.Text.Trim());
                    if (result == null)
                    {
                        // With no exact part-number match, the advanced dialog opens, seeded with
                        // the typed text.
                        this.SearchItemButton_Click(null, null);
                    }
                    else
                    {
                        SparePart.Item = _itemManager.FindById(result.Id);
                        this.partNumberTextBox.Text = SparePart.Item.PartNumber;
                        ChangeEditStatus();
                        // On an exact match, focus moves to Save so a second Return-driven action
                        // can follow quickly.
                        this.saveButton.Focus();
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
