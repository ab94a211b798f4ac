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
	/// Interaction logic for PartyDivisionMaintenance.xaml
	/// </summary>
	public partial class PartyDivisionMaintenance : LorraniaMaintenanceDialogUserControl
	{
		#region Declarations
		private IPartyDivisionManager _partyDivisionManager;
        #endregion
		
		/// <summary>
		/// Get / Set the PartyDivision
		/// </summary>
		PartyDivision PartyDivision
		{
			get { return this.WorkingData as PartyDivision; }
			set { this.WorkingData = value; }
		}

        #region Constructors
		/// <summary>
		/// Create a new form instance of PartyDivisionMaintenance
		/// </summary>
		/// <param name="currentPartyDivision"></param>
		public PartyDivisionMaintenance(PartyDivision currentPartyDivision)
		{
            this.EditData = currentPartyDivision;
			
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
			_partyDivisionManager = ManagerFactory.GetInstance().GetManager<IPartyDivisionManager>();
			
			base.Initialize();
		}

		/// <summary>
		/// Load initialization data
		/// </summary>
		protected override void LoadControlsData()
		{
			this.LoadDivisionComboBoxData();

			base.LoadControlsData();
		}

		/// <summary>
		/// Load the division combo box
		/// </summary>
		private void LoadDivisionComboBoxData()
		{
            this.IsProcessing = true;
			
            GenericUtil<Division>.LoadComboBoxCachedData(
                CachedData.DivisionList,
				this.divisionComboBox.ComboBox);
			this.divisionComboBox.ComboBox.Items.SortDescriptions.Add(
				new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending)
				);
			this.divisionComboBox.DisplayMemberPath = "Name";

			this.IsProcessing = false;
		}
 
		/// <summary>
		/// Create the DomainObject instance
		/// </summary>
		protected override void CreateData()
		{
			this.PartyDivision = new PartyDivision();
		}

        /// <summary>
        /// Set the data binding for the form objects.
        /// </summary>
        protected override void SetBinding()
        {
            this.divisionComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Division");
        }

		/// <summary>
		/// Set the status of the form controls.
		/// </summary>
		protected override void SetupControlsForCreateNew()
		{
            this.IsProcessing = true;
			
            if (this.divisionComboBox.ComboBox.Items.Count > 0)
            {
                this.divisionComboBox.ComboBox.SelectedItem = this.UserContext.CurrentDivision;
            }

			this.IsProcessing = false;
			this.divisionComboBox.Focus();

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
            PartyDivision dataToLoad = existData as PartyDivision;

            if (dataToLoad != null)
            {
                if (dataToLoad.IsNew)
                {
                    PartyDivision tmpLocation = new PartyDivision();
                    tmpLocation.CopyIncludeChildrenFrom(dataToLoad);

                    retLocation = tmpLocation;
                }
                else
                {
                    if (this._partyDivisionManager != null)
                    {
                        retLocation = this._partyDivisionManager.FindById(dataToLoad.Id);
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
            this.divisionComboBox.Focus();
			base.SetupControlsForOpenExist();
		}
	}
}
