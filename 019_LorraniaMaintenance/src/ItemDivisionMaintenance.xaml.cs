/*
 * Edits the division of one item division in a maintenance dialog by overriding hooks of
 * LorraniaMaintenanceDialogUserControl. The division combo box is filled from the cached division
 * list, sorted by name and bound to the working ItemDivision's Division. A new record starts on
 * the user's current division. GetData uses an unsaved record as it is and reads an existing one
 * again by Id.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Dialog of ItemMaintenance that picks the division of an item division; the item screen saves it.
    /// </summary>
    public partial class ItemDivisionMaintenance : LorraniaMaintenanceDialogUserControl
    {
        private IItemDivisionManager _itemDivisionManager;

        private ItemDivision ItemDivision
        {
            get { return WorkingData as ItemDivision; }
            set { WorkingData = value; }
        }

        public ItemDivisionMaintenance(ItemDivision currentItemDivision)
        {
            EditData = currentItemDivision;
            InitializeComponent();
        }

        public override void Initialize()
        {
            // Set before base.Initialize so the field is in place before any base setup; GetData
            // dereferences it for records that are not new.
            _itemDivisionManager = ManagerFactory.GetInstance().GetManager<IItemDivisionManager>();
            base.Initialize();
        }

        protected override void LoadControlsData()
        {
            IsProcessing = true;
            GenericUtil<Division>.LoadComboBoxCachedData(CachedData.DivisionList, divisionComboBox.ComboBox);
            // Sorts the combo box's item view by Name; the cached list keeps its own order.
            divisionComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            divisionComboBox.DisplayMemberPath = "Name";
            IsProcessing = false;
            base.LoadControlsData();
        }

        protected override void CreateData()
        {
            ItemDivision = new ItemDivision();
        }

        protected override void SetBinding()
        {
            divisionComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Division");
        }

        protected override void SetupControlsForCreateNew()
        {
            // The new record is preset to the user's current division, which writes through the
            // Division binding. This is skipped when the list is empty. If the current division is
            // not among the items, the selection stays empty.
            IsProcessing = true;
            if (divisionComboBox.ComboBox.Items.Count > 0)
            {
                divisionComboBox.ComboBox.SelectedItem = UserContext.CurrentDivision;
            }
            IsProcessing = false;
            divisionComboBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when an existing record is being edited (IsEdit).
            resetButton.IsEnabled = IsEdit;
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            ItemDivision itemDivision = existData as ItemDivision;
            if (itemDivision == null)
            {
                return null;
            }
            // An unsaved record has no stored row, so it is returned as is; otherwise the manager
            // reloads it by Id.
            return itemDivision.IsNew ? itemDivision : _itemDivisionManager.FindById(itemDivision.Id);
        }

        protected override void SetupControlsForOpenExist()
        {
            divisionComboBox.Focus();
            base.SetupControlsForOpenExist();
        }
    }
}
