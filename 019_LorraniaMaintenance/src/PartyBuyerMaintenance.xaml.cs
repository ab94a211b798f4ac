namespace Lorrania.Maintenance
{
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Services;
    using Lorrania.Services.Cache;
    using Lorrania.Services.Maintenance.Service;

    /// <summary>
    /// Interaction logic for PartyBuyerMaintenance.xaml
    /// </summary>
    public partial class PartyBuyerMaintenance : LorraniaMaintenanceDialogUserControl
    {
        #region Private Properties

        /// <summary>
        /// Gets or sets party buyer.
        /// </summary>
        private PartyBuyer PartyBuyer
        {
            get
            {
                return WorkingData as PartyBuyer;
            }

            set
            {
                WorkingData = value;
            }
        }
        #endregion

        #region Private Declaration

        /// <summary>
        ///  The party buyer manager
        /// </summary>
        private IPartyBuyerManager _partyBuyerManager = null;
        #endregion

        /// <summary>
        ///  The PartyBuyerMaintenance constructor with parameter Party Buyer
        /// </summary>
        /// <param name="currentPartyBuyer">Current party buyer</param>
        public PartyBuyerMaintenance(PartyBuyer currentPartyBuyer)
        {
            EditData = currentPartyBuyer;

            this.InitializeComponent();
        }

        #region Public Methods

        /// <summary>
        /// Intitializes Party buyer maintenance GUI
        /// </summary>
        public override void Initialize()
        {
            _partyBuyerManager = ManagerFactory.GetInstance().GetManager<IPartyBuyerManager>();

            base.Initialize();
        }
        #endregion

        #region Set up methods

        /// <summary>
        /// Load controls data
        /// </summary>
        protected override void LoadControlsData()
        {
                LoadBuyerComboBoxData();
                base.LoadControlsData();
        }

        /// <summary>
        ///  Load Buyer Combo Box data an data type
        /// </summary>
        private void LoadBuyerComboBoxData()
        {
            IsProcessing = true;

            Client.Util.GenericUtil<Party>.LoadBuyerComboBoxCachedData(CachedData.PartyActiveList, new System.Windows.Controls.ComboBox[] { buyerComboBox.ComboBox });
            buyerComboBox.ComboBox.Items.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
            buyerComboBox.DisplayMemberPath = "Name";

            IsProcessing = false;
        }

        /// <summary>
        /// Create the data
        /// </summary>
        protected override void CreateData()
        {
            PartyBuyer = new PartyBuyer();
            PartyBuyer.DefaultBuyer = false;
        }

        /// <summary>
        /// Set the each field on UI control from each PartyBuyer object field with Binding Class
        /// </summary>
        protected override void SetBinding()
        {
            buyerComboBox.ComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, "Buyer");

            decriptionTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, "Description");
            defaultBuyerCheckBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "DefaultBuyer");
        }

        /// <summary>
        /// Setup controls for creating new
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {  
            IsProcessing = true;

            int index = -1;

            if (buyerComboBox.ComboBox.Items.Count > 0)
            {
                index = 0;
            }

            buyerComboBox.ComboBox.SelectedIndex = index;

            IsProcessing = false;

            buyerComboBox.Focus();
            
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// Change the button status on main menu button group when changing the current mode
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
                return;
            }

            resetButton.IsEnabled = true;
        }

        /// <summary>
        /// Gets data from currnet data
        /// </summary>
        /// <param name="existData">Exist data</param>
        /// <returns>Retrieved data</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase dbData = null;
            PartyBuyer partyBuyer = existData as PartyBuyer;

            if (partyBuyer != null)
            {
                if (partyBuyer.IsNew)
                {
                    PartyBuyer newPartyBuyer = new PartyBuyer();
                    newPartyBuyer.CopyIncludeChildrenFrom(partyBuyer);
                    dbData = newPartyBuyer;
                }
                else if (_partyBuyerManager != null) 
                {
                    dbData = _partyBuyerManager.FindById(partyBuyer.Id);
                }
            }

            return dbData;
        }

        /// <summary>
        /// Correct open data: an unset default buyer flag becomes false.
        /// </summary>
        protected override void CorrectOpenData()
        {
            if (!PartyBuyer.DefaultBuyer.HasValue)
            {
                PartyBuyer.DefaultBuyer = false;
            }
        }

        /// <summary>
        /// Setup controls for open mode with exist data
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            buyerComboBox.ComboBox.Focus();

            base.SetupControlsForOpenExist();      
        }

        #endregion 
    }
}
