using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;

namespace Lorrania.Maintenance
{
	/// <summary>
	/// Interaction logic for PartyCustomerGroupMaintenance.xaml
	/// </summary>
	public partial class PartyCustomerGroupMaintenance : LorraniaMaintenanceDialogUserControl
	{
		#region Declarations
		private IPartyCustomerGroupManager _partyCustomerGroupManager;
        #endregion
		
		/// <summary>
		/// Get / Set the PartyCustomerGroup
		/// </summary>
		PartyCustomerGroup PartyCustomerGroup
		{
			get { return this.WorkingData as PartyCustomerGroup; }
			set { this.WorkingData = value; }
		}

        #region Constructors
		/// <summary>
		/// Create a new form instance of PartyCustomerGroupMaintenance
		/// </summary>
		/// <param name="currentPartyCustomerGroup"></param>
		public PartyCustomerGroupMaintenance(PartyCustomerGroup currentPartyCustomerGroup)
		{
            this.WorkingData = currentPartyCustomerGroup;
			
			//Initializes the control visual components
			this.InitializeComponent();
		}
		#endregion
        
		/// <summary>
		/// Initializes Controls and loads initialization data
		/// </summary>
		public override void Initialize()
		{
			//Retrieve injected services
			_partyCustomerGroupManager = ManagerFactory.GetInstance().GetManager<IPartyCustomerGroupManager>();
			
			base.Initialize();
		}

		/// <summary>
		/// Load initialization data
		/// </summary>
		protected override void LoadControlsData()
		{
			this.LoadCustomerGroupComboBoxData();

			base.LoadControlsData();
		}

		/// <summary>
		/// Load the customer group combo box
		/// </summary>
		private void LoadCustomerGroupComboBoxData()
		{
            this.IsProcessing = true;
			
            GenericUtil<CustomerGroup>.LoadComboBoxCachedData(
                CachedData.CustomerGroupList,
				this.customerGroupComboBox.ComboBox);
			this.customerGroupComboBox.ComboBox.Items.SortDescriptions.Add(
				new System.ComponentModel.SortDescription("Description", System.ComponentModel.ListSortDirection.Ascending)
				);
			this.customerGroupComboBox.DisplayMemberPath = "Description";

			this.IsProcessing = false;
		}
 
		/// <summary>
		/// Create the DomainObject instance
		/// </summary>
		protected override void CreateData()
		{
			this.PartyCustomerGroup = new PartyCustomerGroup();
		}

        /// <summary>
        /// Set the data binding for the form objects.
        /// </summary>
        protected override void SetBinding()
        {
            this.customerGroupComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "CustomerGroup");
        }

		/// <summary>
		/// Set the status of the form controls.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
            this.IsProcessing = true;
			
            int index = -1;
            if (this.customerGroupComboBox.ComboBox.Items.Count > 0)
            {
                index = 0;
            }
            this.customerGroupComboBox.ComboBox.SelectedIndex = index;

			this.IsProcessing = false;
			this.customerGroupComboBox.ComboBox.Focus();

            base.SetupControlsForCreateNew();
		}

		/// <summary>
		/// Set the state of the main buttons.
		/// </summary>
		protected override void SetMainButtonsStatus()
		{
			if (!this.IsEdit)
			{
				this.resetButton.IsEnabled = false;
			}
			else
			{
				this.resetButton.IsEnabled = true;
			}
		}

        /// <summary>
        /// Get the data for opening into the window.
        /// </summary>
        /// <param name="existData"></param>
        /// <returns></returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase retLocation = null;
            PartyCustomerGroup dataToLoad = existData as PartyCustomerGroup;

            if (dataToLoad != null)
            {
                if (dataToLoad.IsNew)
                {
                    PartyCustomerGroup tmpLocation = new PartyCustomerGroup();
                    tmpLocation.CopyIncludeChildrenFrom(dataToLoad);

                    retLocation = tmpLocation;
                }
                else
                {
                    if (this._partyCustomerGroupManager != null)
                    {
                        retLocation = this._partyCustomerGroupManager.FindById(dataToLoad.Id);
                    }
                }
            }

            return retLocation;
        }

		/// <summary>
		/// Set the status of the form controls.
		/// </summary>
		protected override void SetupControlsForOpenExist()
		{
            this.customerGroupComboBox.Focus();
			base.SetupControlsForOpenExist();
		}
	}
}
