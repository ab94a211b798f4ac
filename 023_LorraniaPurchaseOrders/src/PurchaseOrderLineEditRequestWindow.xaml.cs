/*
 * Lets the user change the quantity on a purchase order line requirement in a maintenance dialog.
 * The constructor hands the requirement to the base class as EditData. Initialize obtains the
 * requirement manager, GetData reloads the record by Id through it, and SetBinding binds the
 * new-quantity box while showing the original quantity as fixed text. SaveData persists the
 * working entity through the manager, and EndSaveData passes it back as ReturnData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.PurchaseOrders.Service;

namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderLineEditRequestWindow.xaml
    /// </summary>
    public partial class PurchaseOrderLineEditRequestWindow : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Typed view over the base WorkingData; yields null if WorkingData holds another type.
        /// </summary>
        public PurchaseOrderLineRequirement PurchaseOrderLineRequirement
        {
            get { return WorkingData as PurchaseOrderLineRequirement; }
            set { WorkingData = value; }
        }

        private IPurchaseOrderLineRequirementManager _purchaseOrderLineRequirementManager;

        public PurchaseOrderLineEditRequestWindow(PurchaseOrderLineRequirement purchaseOrderLineRequirement)
        {
            EditData = purchaseOrderLineRequirement;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // If this yields null, GetData returns null and SaveData skips saving.
            _purchaseOrderLineRequirementManager = ManagerFactory.GetInstance().GetManager<IPurchaseOrderLineRequirementManager>();
            base.Initialize();
        }

        protected override void SetBinding()
        {
            newQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Quantity");

            // A null Quantity is shown as 0, while 12.5 shows as "12.5"; the label is set once
            // here, not bound, so it keeps the quantity present at binding time.
            decimal orginalQuantity  = 0;
            if (PurchaseOrderLineRequirement.Quantity != null)
            {
                orginalQuantity = PurchaseOrderLineRequirement.Quantity.Value;
            }
            orginalQuantityLabel1.Content = orginalQuantity.ToString();

            base.SetBinding();
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            PurchaseOrderLineRequirement sourceData = existData as PurchaseOrderLineRequirement;

            // Returns null when existData is not a requirement or there is no manager.
            if (sourceData != null && _purchaseOrderLineRequirementManager != null)
            {
                data = _purchaseOrderLineRequirementManager.FindById(sourceData.Id);
            }

            return data;
        }

        protected override void SetMainButtonsStatus()
        {
            // OK is enabled only while IsEdit is set.
            okButton.IsEnabled = IsEdit;
            base.SetMainButtonsStatus();
        }

        protected override bool SaveData()
        {
            if (PurchaseOrderLineRequirement != null && _purchaseOrderLineRequirementManager != null)
            {
                IsProcessing = true;
                try
                {
                    _purchaseOrderLineRequirementManager.Save(PurchaseOrderLineRequirement);
                    // IsEdit is cleared only after a successful save; on an exception it stays set
                    // and false is returned.
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    IsProcessing = false;
                    return false;
                }
                IsProcessing = false;
            }

            // Also returns true when nothing was saved because the requirement or manager was
            // null.
            return true;
        }

        protected override void EndSaveData()
        {
            ReturnData = PurchaseOrderLineRequirement;
            base.EndSaveData();
        }
        
    }
}
