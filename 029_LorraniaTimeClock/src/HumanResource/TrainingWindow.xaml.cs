using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.HumanResource;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;


namespace Lorrania.TimeClock.HumanResource
{
    /// <summary>
    /// Interaction logic for TrainingWindow.xaml
    /// </summary>
    public partial class TrainingWindow : LorraniaMaintenanceDialogUserControl
    {
        private HRTraining HRObject
        {
            set
            {
                base.WorkingData = value;
            }
            get
            {
                return base.WorkingData as HRTraining;
            }
        }

        public int Window_Width = 600;
        public int Window_Height = 430;

        private IHRTrainingManager _HRTrainingManager = ManagerFactory.GetInstance().GetManager<IHRTrainingManager>();
        private IUserManager _UserManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
        private User _User;

        public TrainingWindow(HRTraining HRTraining)
        {
            this.HRObject = HRTraining;
            base.EditData = HRObject;
            this._User = HRObject.User;
            InitializeComponent();
        }

        public TrainingWindow(User user)
        {
            this._User = user;
            InitializeComponent();
        }
        #region Event Handler

        public override void Initialize()
        {
            LoadTrainingClassComboBox();
            LoadGradeComboBox();

            base.MaintenanceModuleCode = "416";
            base.MaintenanceModulePermissionCode = "416001";

            base.Initialize();
        }
        private void LoadGradeComboBox()
        {
            base.IsProcessing = true;
            ObservableCollection<BusinessObjects.UserCodeItem> gradeTypeList = new ObservableCollection<BusinessObjects.UserCodeItem>();
            foreach (UserCodeItem gradeType in CachedData.HRGradeTypeList)
            {
                gradeTypeList.Add(gradeType);
            }
            this.cboGrade.ComboBox.ItemsSource = gradeTypeList;
            this.cboGrade.DisplayMemberPath = "Code";
            this.cboGrade.ComboBox.SelectedItem = null;
            base.IsProcessing = false;
        }
        private void LoadTrainingClassComboBox()
        {
            base.IsProcessing = true;
            ObservableCollection<BusinessObjects.UserCodeItem> trainingClassTypeList = new ObservableCollection<BusinessObjects.UserCodeItem>();
            foreach (UserCodeItem trainingClassType in CachedData.HRTrainingClassTypeList)
            {
                trainingClassTypeList.Add(trainingClassType);
            }
            this.cboTainingClassType.ComboBox.ItemsSource = trainingClassTypeList;
            this.cboTainingClassType.DisplayMemberPath = "Code";
            this.cboTainingClassType.ComboBox.SelectedItem = null;
            base.IsProcessing = false;
        }

        #endregion

        #region User define methods

        /// <summary>
        /// create a new HRTraining object and set it to WorkingData
        /// </summary>
        protected override void CreateData()
        {
            this.HRObject = new HRTraining();
            this.HRObject.User = this._User;
        }

        /// <summary>
        /// load data in controls
        /// 
        /// if WorkingData need a data source
        /// in this method should set DataSource
        /// </summary>
        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        /// <summary>
        /// use WorkingData set binding for each control
        /// </summary>
        protected override void SetBinding()
        {
            this.cboTainingClassType.ComboBox.SetBinding(Selector.SelectedItemProperty, "UserCodeItem1");
            this.cboGrade.ComboBox.SetBinding(Selector.SelectedItemProperty, "UserCodeItem");
            datepickerFrom.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "FromDate");
            datepickerTo.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "ToDate");
            this.txtLocation.SetBinding(TextBox.TextProperty, "Location");
            this.txtComments.SetBinding(TextBox.TextProperty, "Comments");
            this.txtInstructor.SetBinding(TextBox.TextProperty, "Instructor");
        }

        /// <summary>
        /// set status of controls
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (this.MaintenancePermission.AccessPrivilege == false || this.MaintenancePermission.AccessPrivilege == null)
            {
                CloseWindow();
                return;
            }

            this.detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, this.MaintenancePermission);

            if (this.IsNew)
            {
                this.deleteButton.IsEnabled = false;
                this.resetButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// load data in controls for CreateNew
        /// 
        /// when WorkingData already set data source in CreateData
        /// and maybe should be cleaned, not need this method
        /// </summary>
        protected override void LoadControlsDataForCreateNew()
        {
        }

        /// <summary>
        /// set Visibility, IsEnabled, Default Value and so on
        /// for controls for CreateNew
        /// 
        /// when WorkingData already set data source in CreateData
        /// and maybe should be cleaned, not need this method
        /// </summary>
        protected override void SetupControlsForCreateNew()
        {
            this.cboTainingClassType.Focus();
            base.SetupControlsForCreateNew();
        }

        /// <summary>
        /// load data in controls for edit
        /// if have set data source in Find(), not need to load again
        /// </summary>
        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        /// <summary>
        /// set Visibility, IsEnabled, Default Value and so on
        /// for controls for edit
        /// </summary>
        protected override void SetupControlsForOpenExist()
        {
            this.cboTainingClassType.Focus();
            base.SetupControlsForOpenExist();
        }

        /// <summary>
        /// lock window or un lock window,
        /// and set IsProcessing, if it true, all controls in this window will be disabled
        /// </summary>
        protected override void LoadData()
        {
            this.IsProcessing = true;
            base.LoadData();
            this.IsProcessing = false;
        }

        /// <summary>
        /// override this method to control the status of maintain buttons:
        /// AddNew, Modify, Delete, Commit, Reset, Print, ViewEdit
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsNew)
            {
                if (this.IsEdit)
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = this.MaintenancePermission.AddPrivilege == true;
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                if (this.IsEdit)
                {
                    this.saveButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                    this.resetButton.IsEnabled = this.MaintenancePermission.ModifyPrivilege == true;
                }
                else
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                this.deleteButton.IsEnabled = this.MaintenancePermission.DeletePrivilege == true;
            }
        }

        /// <summary>
        /// this method will be called at the beginning of Save()
        /// 
        /// return a current data from db, to check other user has changed it or not
        /// return null -- HRTraining of current window not in db
        /// </summary>
        /// <param name="existData">HRTraining of current window</param>
        /// <returns></returns>
        
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase returnData = null;
            HRTraining pObj = existData as HRTraining;
            if (pObj != null && _HRTrainingManager != null)
            {
                returnData = _HRTrainingManager.FindById(pObj.Id);
            }
            return returnData;
        }

        /// <summary>
        /// check informtion of current window before saving,
        /// it will be called in Save()
        /// 
        /// return if data is valid to save
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateSaveData()
        {
            if (this.HRObject.TrainingClass == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "MissingTrainingClassError"));
                this.cboTainingClassType.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// save informtion of current window to db,
        /// it will be called in Save()
        /// 
        /// return if data save to db success
        /// </summary>
        /// <returns></returns>
        protected override bool SaveData()
        {
            if (this.HRObject != null && _HRTrainingManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._HRTrainingManager.Save(this.HRObject);
                    this.IsEdit = false;
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", new string[] { exc.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// delete informtion by current window from db,
        /// it will be called in Delete()
        /// 
        /// return if data delete to db success
        /// </summary>
        /// <returns></returns>
        protected override bool DeleteData()
        {
            if (this.HRObject != null && _HRTrainingManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._HRTrainingManager.Delete(this.HRObject);
                    this.IsEdit = false;
                }
                catch (Exception exc)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", new string[] { exc.ToString() }));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        #endregion

        #region Event Handler
        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeEditStatus();
        }
        private void datepickerDate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ChangeEditStatus();
        }
        private void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            ChangeEditStatus();
        }
        #endregion
    }
}
