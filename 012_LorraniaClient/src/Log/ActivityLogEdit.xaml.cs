namespace Lorrania.Client.Log
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Resources;
    using Lorrania.Services;
    using Lorrania.Services.Maintenance.Service;

    /// <summary>
    /// Interaction logic for LogActivityEdit.xaml
    /// </summary>
    public partial class ActivityLogEdit : LorraniaMaintenanceDialogUserControl
    {     
        private IActivityLogManager _activityLogManager = null;

        #region Properties

        /// <summary>
        /// Gets or sets the current Activity Log.
        /// </summary>
        private ActivityLog ActivityLog
        {
            get { return WorkingData as ActivityLog; }
            set { WorkingData = value; }
        }

        #endregion Properties
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ActivityLogEdit class. 
        /// </summary>
        /// <param name="activityLog">The current activityLog.</param>
        public ActivityLogEdit(ActivityLog activityLog)
        {
            EditData = activityLog;

            InitializeComponent();
        }

        #endregion Constructors
    
        #region Methods

        #region Public

        /// <summary>
        /// Perform initialization
        /// </summary>
        public override void Initialize()
        {
            _activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();

            base.Initialize();
        }

        #endregion Public

        #region Protected

        /// <summary>
        /// Set data bindings
        /// </summary>
        protected override void SetBinding()
        {
            commentTextBox.SetBinding(TextBox.TextProperty, new Binding("Comment"));
        }

        /// <summary>
        /// Get data 
        /// </summary>
        /// <param name="existData">The data that performed the search.</param>
        /// <returns>The data obtained.</returns>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            ActivityLog currentActivityLog = existData as ActivityLog;

            if ((currentActivityLog != null) && (_activityLogManager != null))
            {
                ActivityLog activityLog = _activityLogManager.FindById(currentActivityLog.Id);

                result = activityLog;
            }

            return result;
        }            

        /// <summary>
        /// Saves the current Activity Log the database.
        /// </summary>
        /// <returns>Returns true of success; otherwise false.</returns>
        protected override bool SaveData()
        {
            if (ActivityLog != null)
            {

                IsProcessing = true;

                try
                {
                    _activityLogManager.Save(ActivityLog);
                }
                catch (System.Exception exception)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSavePurchaseOrderErrorDialogMessage", exception.ToString()));
                    IsProcessing = false;
                    return false;
                }
                //Reset that data has not been changed.
                IsEdit = false;

                IsProcessing = false;
            }

            return true;
        }

        /// <summary>
        /// Find the data to return.
        /// </summary>
        /// <param name="workingData">The current data.</param>
        /// <returns>The data obtained.</returns>
        protected override BusinessEntityBase GetReturnData(BusinessEntityBase workingData)
        {
            ActivityLog activityLog = null;

            if (_activityLogManager != null)
            {
                ActivityLog currentActivityLog = workingData as ActivityLog;

                if (currentActivityLog != null)
                {
                    activityLog = _activityLogManager.FindById(currentActivityLog.Id);
                }
            }

            return activityLog;
        }

        #endregion "Protected"
        #endregion Methods    
    }
}
