/*
 * Edits one HR evaluation record through the base maintenance dialog's lifecycle. Initialize fills
 * the evaluation type and evaluator combo boxes and sets the permission codes. It then hands over
 * to the base class, and afterwards loads saved scores for an existing record. Choosing an
 * evaluation type rebuilds one score row per category of that type, and every row's change event
 * re-totals Score and MaxScore on the record and on screen. Validation, save, delete, reload and
 * report creation are overrides for the base class to call. MaintenancePermission decides which
 * buttons are enabled and whether the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Client.Controls;
using Lorrania.Services.HumanResource.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Client.Util;
using Lorrania.Resources;
using System.Collections.ObjectModel;
using Lorrania.Controls;

namespace Lorrania.TimeClock.HumanResource
{
    public partial class EvaluationWindow : Client.Controls.LorraniaMaintenanceDialogUserControl
    {
        public int Window_Width = 800;
        public int Window_Height = 540;

        /// <summary>
        /// Typed view over WorkingData. The getter yields null when WorkingData is not an
        /// HREvaluation, and the setter writes straight into WorkingData, so the base class and
        /// this window share one object.
        /// </summary>
        private Lorrania.BusinessObjects.HREvaluation HRObject
        {
            get { return WorkingData as Lorrania.BusinessObjects.HREvaluation; }
            set { WorkingData = value; }
        }        
        

        /// <summary>
        /// The managers are resolved from the factory in field initializers, which run before
        /// either constructor body.
        /// </summary>
        private IHREvaluationManager _HREvaluationManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IHREvaluationManager>();
        private IHREvaluationTypeManager _HREvaluationTypeManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IHREvaluationTypeManager>();
        private IHREvaluationCategoryManager _HREvaluationCategoryManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IHREvaluationCategoryManager>();
        private IUserManager _UserManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IUserManager>();
        private IHREvaluationScoreManager _HREvaluationScoreManager = Lorrania.Services.ManagerFactory.GetInstance().GetManager<IHREvaluationScoreManager>();
        /// <summary>
        /// Taken from the constructor argument or from an existing record's User; CreateData copies
        /// it into a new record's User1.
        /// </summary>
        private User _User;
         /// <summary>
         /// Opens a saved evaluation. WorkingData and EditData are set before InitializeComponent.
         /// The type combo is disabled because changing the type clears the record's score list and
         /// rebuilds it from that type's categories.
         /// </summary>
         public EvaluationWindow(Lorrania.BusinessObjects.HREvaluation HREvaluation)
        {
            HRObject = HREvaluation;
            EditData = HRObject;
            _User = HRObject.User;
            InitializeComponent();
            cboEvaluationType.IsEnabled = false;
        }

        /// <summary>
        /// Opens for a new evaluation: only the user is kept here, and the record itself is built
        /// later in CreateData.
        /// </summary>
        public EvaluationWindow(User user)
        {
            _User= user;
            InitializeComponent();
        }

        /// <summary>
        /// The combo item sources and permission codes are set before base.Initialize.
        /// LoadEvaluationScores runs last and returns at once when HRObject is null or new.
        /// </summary>
        public override void Initialize()
        {
            LoadEvaluationTypesComboBox();
            LoadEvaluatorComboBox();

            // Access privilege
            this.ReportGroupCode = "034";
            this.MaintenanceModuleCode = "416"; // HR Module
            this.MaintenanceModulePermissionCode = "416001";  // HREvaluation Permission

            base.Initialize();
            LoadEvaluationScores();
        }
        
        /// <summary>
        /// Copies the cached users of the current division into an ObservableCollection and clears
        /// the selection, so no evaluator is chosen until one is picked or bound. IsProcessing
        /// brackets the work.
        /// </summary>
        private void LoadEvaluatorComboBox()
        {
            IsProcessing = true;
            ObservableCollection<User> userCollection = new ObservableCollection<User>();
            foreach (User user in Lorrania.Services.Cache.CachedData.UserFromCurrentDivisionList)
            {
                userCollection.Add(user);
            }
            cboEvaluator.ComboBox.ItemsSource = userCollection;
            cboEvaluator.DisplayMemberPath = "FullName";
            cboEvaluator.ComboBox.SelectedItem = null;  
            IsProcessing = false;
        }

        /// <summary>
        /// Queries the manager for every evaluation type on each call. Items are shown by their
        /// Name property.
        /// </summary>
        private void LoadEvaluationTypesComboBox()
        {
            IsProcessing = true;
            List<HREvaluationType> evaluationList = _HREvaluationTypeManager.FindAll();
            ObservableCollection<HREvaluationType> EvaluationTypeCollection = new ObservableCollection<HREvaluationType>();
            foreach (HREvaluationType user in evaluationList)
            {
                EvaluationTypeCollection.Add(user);
            }
            cboEvaluationType.ComboBox.ItemsSource = EvaluationTypeCollection;
            cboEvaluationType.DisplayMemberPath = "Name";
            IsProcessing = false;
        }

        /// <summary>
        /// Builds a fresh evaluation whose User1 is the user given to the window.
        /// </summary>
        protected override void CreateData()
        {
            HRObject = new HREvaluation();
            HRObject.User1 = _User;
        }

        protected override void LoadControlsData()
        {
            base.LoadControlsData();
        }

        /// <summary>
        /// Binds by property name on the HREvaluation. The evaluator combo binds to User, while
        /// txtEvaluator binds to EvaluatedBy, which cboEvaluator_Changed fills from the chosen
        /// user's FullName.
        /// </summary>
        protected override void SetBinding()
        {
            cboEvaluationType.ComboBox.SetBinding(Selector.SelectedItemProperty, "HREvaluationType");
            cboEvaluator.ComboBox.SetBinding(Selector.SelectedItemProperty, "User");
            datepickerDate.DatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "SubmitDate");
            txtEvaluator.SetBinding(TextBox.TextProperty, "EvaluatedBy");
            txtEvaluatorComment.SetBinding(TextBox.TextProperty, "EvaluatorComment");
            txtEmployeeComment.SetBinding(TextBox.TextProperty, "EmployeeComment");
        }

        /// <summary>
        /// Discards every current score and score row, then creates one new score per category of
        /// the selected type. Each new score's MaxScore is copied from its category, and Score is
        /// left at its default.
        /// </summary>
        private void EvaluationTypeChanged()
        {
            HRObject.HREvaluationScoreList.Clear();
            this.stackpanelRight.Children.Clear();

            if (HRObject.HREvaluationType != null)
            {
                List<HREvaluationCategory> categoryList = _HREvaluationCategoryManager.FindByEvaluationType(HRObject.HREvaluationType);

                // Each score is added to the record and given its own control. The control's
                // change event feeds back into the total below.
                foreach (HREvaluationCategory category in categoryList)
                {
                    HREvaluationScore evaluationScore = new HREvaluationScore();
                    evaluationScore.HREvaluationCategory = category;
                    evaluationScore.MaxScore = category.MaxScore;
                    HRObject.AddHREvaluationScore(evaluationScore);

                    EvaluationCategoryControl scoreControl = new EvaluationCategoryControl(evaluationScore);
                    scoreControl.EvaluationScoreChangedEvent += new EvaluationCategoryControl.EvaluationScoreChanged(scoreControl_EvaluationScoreChangedEvent);
                    this.stackpanelRight.Children.Add(scoreControl);                    
                }
            }

            // Re-totals even when no type is selected. With an empty score list the score and the
            // maximum both become 0.
            scoreControl_EvaluationScoreChangedEvent();
        }

        /// <summary>
        /// Only for a saved record: replaces the in-memory score list with the scores the manager
        /// finds for this evaluation, adding one control each.
        /// </summary>
        private void LoadEvaluationScores()
        {
            if (HRObject == null || HRObject.IsNew)
            {
                return;
            }

            HRObject.HREvaluationScoreList.Clear();
            this.stackpanelRight.Children.Clear();

            List<HREvaluationScore> evaluationScoreList = _HREvaluationScoreManager.FindByHREvaluation(HRObject);
            
            foreach (HREvaluationScore evaluationScore in evaluationScoreList)
            {
                HRObject.AddHREvaluationScore(evaluationScore); 

                EvaluationCategoryControl scoreControl = new EvaluationCategoryControl(evaluationScore);
                scoreControl.EvaluationScoreChangedEvent += new EvaluationCategoryControl.EvaluationScoreChanged(scoreControl_EvaluationScoreChangedEvent);
                this.stackpanelRight.Children.Add(scoreControl);
            }

            scoreControl_EvaluationScoreChangedEvent();
        }

        /// <summary>
        /// Sums Score and MaxScore over all scores of the record and writes the totals to the
        /// record, the max label and the score field. For example, scores 3 of 5 and 4 of 10 give
        /// Score 7 and MaxScore 15. It runs at the end of every load or rebuild as well as on each
        /// row change, so ChangeEditStatus is called in all of those cases.
        /// </summary>
        void scoreControl_EvaluationScoreChangedEvent()
        {
            ChangeEditStatus();

            int score = 0;
            int maxScore = 0;
            foreach (HREvaluationScore evaluationScore in HRObject.HREvaluationScoreList)
            {
                score = score + evaluationScore.Score;
                maxScore = maxScore + evaluationScore.MaxScore;
            }

            HRObject.MaxScore = maxScore;
            HRObject.Score = score;

            this.lblMaxScore.Content = maxScore;
            integerScore.Value = score;
        }

        /// <summary>
        /// AccessPrivilege is a nullable flag, and the window closes unless it is exactly true.
        /// Null takes the second branch and false the first.
        /// </summary>
        protected override void SetControlsStatus()
        {
            if (!MaintenancePermission.AccessPrivilege == true || MaintenancePermission.AccessPrivilege == null)
            {
                this.CloseWindow();
                return;
            }

            // The whole details grid is enabled or disabled at once, based on SecurityUtil's
            // result for this record and permission.
            detailsInformationGrid.IsEnabled = SecurityUtil.SetControlSecurity(WorkingData, MaintenancePermission);

            if (this.IsNew)
            {
                deleteButton.IsEnabled = false;
                resetButton.IsEnabled = false;
            }
        }

        protected override void LoadControlsDataForCreateNew()
        {
        }

        protected override void SetupControlsForCreateNew()
        {
            this.cboEvaluationType.Focus();

            base.SetupControlsForCreateNew();
        }

        protected override void LoadControlsDataForOpenExist()
        {
            base.LoadControlsDataForOpenExist();
        }

        protected override void SetupControlsForOpenExist()
        {
            this.cboEvaluationType.Focus();

            base.SetupControlsForOpenExist();
        }

        protected override void LoadData()
        {
            this.IsProcessing = true;

            base.LoadData();

            this.IsProcessing = false;
        }

        /// <summary>
        /// Save and reset are enabled only after an edit. A new record needs AddPrivilege and a
        /// saved one ModifyPrivilege. Delete is always off for a new record and follows
        /// DeletePrivilege otherwise. Because of the "== true" checks, a null privilege counts as
        /// denied.
        /// </summary>
        protected override void SetMainButtonsStatus()
        {
            if (this.IsNew)
            {
                if (!this.IsEdit)
                {
                    this.saveButton.IsEnabled=false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.AddPrivilege == true;
                }
                this.deleteButton.IsEnabled = false;
            }
            else
            {
                if (!this.IsEdit)
                {
                    this.saveButton.IsEnabled = false;
                    this.resetButton.IsEnabled = false;
                }
                else
                {
                    this.saveButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                    this.resetButton.IsEnabled = MaintenancePermission.ModifyPrivilege == true;
                }
                this.deleteButton.IsEnabled = MaintenancePermission.DeletePrivilege == true;
            }
        }

        /// <summary>
        /// Re-reads the record from the manager by its Id. Returns null when the given data is not
        /// an HREvaluation.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase data = null;
            Lorrania.BusinessObjects.HREvaluation HREvaluation = existData as Lorrania.BusinessObjects.HREvaluation;
            if (HREvaluation != null && this._HREvaluationManager != null)
            {
                data = _HREvaluationManager.FindById(HREvaluation.Id);
            }
            return data;
        }

        /// <summary>
        /// The type is checked before the submit date. The first missing value shows a localized
        /// warning, focuses its control and stops the save.
        /// </summary>
        protected override bool ValidateSaveData()
        {
            if (HRObject.HREvaluationType == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "MissingEvaluationTypeError"));
                this.cboEvaluationType.Focus();
                return false;
            }

            if (HRObject.SubmitDate == null)
            {
                UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "MissingSubmitDateError"));
                this.datepickerDate.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only when Save throws. The error dialog text includes ex.ToString(). On
        /// success IsEdit is cleared, and IsProcessing is reset on both paths.
        /// </summary>
        protected override bool SaveData()
        {
            if (HRObject != null && this._HREvaluationManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._HREvaluationManager.Save(HRObject);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableSaveDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }

        /// <summary>
        /// Mirrors SaveData: returns false only when Delete throws, and clears IsEdit after a
        /// successful delete.
        /// </summary>
        protected override bool DeleteData()
        {
            if (HRObject != null && this._HREvaluationManager != null)
            {
                this.IsProcessing = true;
                try
                {
                    this._HREvaluationManager.Delete(HRObject);
                    IsEdit = false;
                }
                catch (Exception ex)
                {
                    UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("Common", "UnableDeleteDataErrorDialogMessage", ex.ToString()));
                    this.IsProcessing = false;
                    return false;
                }
                this.IsProcessing = false;
            }
            return true;
        }


        #region Report Methods
        /// <summary>
        /// The report data source is a one-item list holding the current record.
        /// </summary>
        protected override object LoadReportData()
        {
            List<HREvaluation> HREvaluationlList = new List<HREvaluation>();
            HREvaluationlList.Add(this.HRObject);
            return HREvaluationlList;
        }

        /// <summary>
        /// Picks the report class from the report type code. A missing division or report, or any
        /// code other than the one handled, gives null.
        /// </summary>
        protected override LorraniaReport CreateReport(ReportDivision reportDivision)
        {
            Lorrania.Controls.LorraniaReport report = null;

            if (reportDivision != null)
            {
                Lorrania.BusinessObjects.Report reportItem = reportDivision.Report;
                if (reportItem != null)
                {
                    ReportType reportType = reportItem.ReportType;
                    switch (reportType.Code)
                    {
                        case "034001":          // HREvaluation Sign off
                            report = new Lorrania.TimeClock.Report.Design.HREvaluationSignOffReport();
                            break;
                    }
                }
            }

            return report;
        }

        #endregion


        #region Events
        /// <summary>
        /// This handler and the next two only mark the dialog as edited. They hold no logic of
        /// their own.
        /// </summary>
        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ChangeEditStatus();
        }
        
        private void datepickerDate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.ChangeEditStatus();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.ChangeEditStatus();
        }

        /// <summary>
        /// Copies the chosen evaluator's full name into txtEvaluator, and so into EvaluatedBy. The
        /// IsLoaded check ignores selection changes raised before the control has loaded.
        /// </summary>
        private void cboEvaluator_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.cboEvaluator.ComboBox.SelectedItem != null && this.IsLoaded)
            {
                User user = this.cboEvaluator.ComboBox.SelectedItem as User;
                this.txtEvaluator.Text = user.FullName;
            }
        }
    
        /// <summary>
        /// The IsLoaded check keeps a type change raised during loading from clearing the scores.
        /// After loading, a change marks the dialog edited and rebuilds the score rows.
        /// </summary>
        private void EvaluationType_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.IsLoaded)
            {
                this.ChangeEditStatus();
                this.EvaluationTypeChanged();
            }
        }
        #endregion
    }
}
