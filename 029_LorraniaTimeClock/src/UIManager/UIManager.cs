/*
 * Gathers the time-clock and human-resource screens into static entry points. Each one looks up a
 * localized title, builds the screen's control and passes both to a display helper inherited from
 * the client-wide base class. List and maintenance screens go to ShowDockWindow with no size.
 * Record editors go to ShowDialog, sized either by fixed pixel counts or by the Window_Width and
 * Window_Height the control reports. The pay-period windows instead call their own ShowDialog, and
 * two methods read a result back from the control once it is dismissed. Nothing is stored here
 * apart from what the base class holds, such as CurrentUserContext.
 */
using System;


using System.Windows;
using System.Windows.Controls;

using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Resources;

using Lorrania.Client.UIManager;
using Lorrania.Client.ImportExport;

using Lorrania.TimeClock.Maintenance;
using Lorrania.TimeClock.HumanResource;

namespace Lorrania.TimeClock.UIManager
{
    /// <summary>
    /// Derives from the client-wide UIManager so its static helpers (ShowDockWindow, ShowDialog,
    /// ShowResizeDialog) and CurrentUserContext are reachable. Inside this class the simple name
    /// UIManager binds to this type, so calls such as UIManager.ShowDockWindow resolve to those
    /// inherited static members.
    /// </summary>
    public class UIManager : Lorrania.Client.UIManager.UIManager
    {
        /// <summary>
        /// Opens the add-time-card window for the given pay period, passing the base class's
        /// CurrentUserContext along with it. The window is shown through its own ShowDialog, not
        /// the inherited helper, so no title or size is supplied from here.
        /// </summary>
        public static Lorrania.BusinessObjects.PayPeriod ShowAddTimeCardToPayPeriodWindowDialog(Lorrania.BusinessObjects.PayPeriod payPeriod)
        {
            Lorrania.BusinessObjects.PayPeriod returnPayPeriod = null;

            string title = LorraniaGUILanguage.GetGUIText("AddTimeCardToPayPeriodWindow", "Title");

            // The current user context is read at call time, so the window sees whatever context
            // the base class holds at that moment.
            AddTimeCardToPayPeriodWindow addTimeCardToPayPeriodWindow = new AddTimeCardToPayPeriodWindow(CurrentUserContext, payPeriod);
            addTimeCardToPayPeriodWindow.ShowDialog();

            return returnPayPeriod;
        }
        /// <summary>
        /// Builds a new accrual-adjustment control on every call and hands it to the docking helper
        /// with its localized title; no data is passed in or read back.
        /// </summary>
        public static void ShowAccrualAdjustmentScreen()
        {

            string Title = LorraniaGUILanguage.GetGUIText("AccrualAdjustmentScreen", "Title");
            AccrualAdjustmentScreen AmountCaptureControl = new AccrualAdjustmentScreen();
            UIManager.ShowDockWindow(Title, AmountCaptureControl);
        }

        public static void ShowAbsenteeScreen()
        {
            // Same docked pattern as the accrual screen: the title key names the section and the
            // control is constructed with no arguments.
            string Title = LorraniaGUILanguage.GetGUIText("AbsenteeReportScreen", "Title");
            AbsenteeReportScreen absenteeControl = new AbsenteeReportScreen();
            UIManager.ShowDockWindow(Title, absenteeControl);
        }

        public static void ShowDaysOffMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("DaysOffMaintenance", "Title");
            DaysOffMaintenance control = new DaysOffMaintenance();
            UIManager.ShowDockWindow(Title, control);
        }

        /// <summary>
        /// Edits a days-off division in a fixed 375 by 95 dialog, starting from the division passed
        /// in. The result is the edited division when the user confirms, and null otherwise, so
        /// callers should treat null as "no change".
        /// </summary>
        public static DaysOffDivision ShowDaysOffDivisionMaintenanceDialog(DaysOffDivision currentDaysOffDivision)
        {
            DaysOffDivision returnDaysOffDivison = null;

            String title = LorraniaGUILanguage.GetGUIText("DaysOffDivisionMaintenance", "Title");
            DaysOffDivisionMaintenance userControl = new DaysOffDivisionMaintenance(currentDaysOffDivision);
            
            // Unlike the HR editors, the size here is fixed in code rather than taken from the
            // control.
            UIManager.ShowDialog(title, userControl, 375, 95);

            // The control's DialogResult is read after ShowDialog returns and compared with the
            // Windows Forms enum, not a WPF bool?. The 'as' cast yields null when ReturnData holds
            // anything other than a DaysOffDivision, so that case also returns null.
            if(userControl.DialogResult == System.Windows.Forms.DialogResult.OK)
                returnDaysOffDivison = userControl.ReturnData as DaysOffDivision;

            return returnDaysOffDivison;
        }

        /// <summary>
        /// Titles the accrual editor with the owner's name, e.g. lookup text "Edit Accrual" and
        /// FullName "J. Doe" give "Edit Accrual: J. Doe". A null userAccrual or a null User throws
        /// NullReferenceException before any window is built.
        /// </summary>
        public static void ShowEditUserAccrualWindow(UserAccrual userAccrual)
        {
            string Title = LorraniaGUILanguage.GetGUIText("EditUserAccrualWindow", "Title");
            Title = Title + ": " + userAccrual.User.FullName;
            
            EditUserAccrualWindow userTimeEntry = new EditUserAccrualWindow(userAccrual);

            // Alone among these methods, this one uses ShowResizeDialog; its starting size still
            // comes from the control's own Window_Width and Window_Height.
            UIManager.ShowResizeDialog(Title, userTimeEntry, userTimeEntry.Window_Width, userTimeEntry.Window_Height);
        }

        /// <summary>
        /// Opens the time-entry editor for a whole time card in a fixed 700 by 680 dialog;
        /// isPostOverride goes straight to the control, which decides what it permits.
        /// </summary>
        public static void ShowEditTimeEntryWindowDialog(TimeCard timeCard, bool isPostOverride )
        {
            string Title = LorraniaGUILanguage.GetGUIText("EditTimeEntryWindow", "Title");

            EditTimeEntryWindow userTimeEntry = new EditTimeEntryWindow(timeCard, isPostOverride);
            
            UIManager.ShowDialog(Title, userTimeEntry, 700, 680);
        }

        /// <summary>
        /// Same editor, title and size as the time-card overload, but for a single clock entry;
        /// ReadOnly and isPostOverride are forwarded unchanged to the control.
        /// </summary>
        public static void ShowEditTimeEntryWindowDialog(TimeClockEntry timeClockEntry, bool ReadOnly, bool isPostOverride)
        {
                string Title = LorraniaGUILanguage.GetGUIText("EditTimeEntryWindow", "Title");

                EditTimeEntryWindow userTimeEntry = new EditTimeEntryWindow(timeClockEntry, ReadOnly, isPostOverride);

                UIManager.ShowDialog(Title, userTimeEntry, 700, 680);
        }

        public static void ShowEmployeeTimeClockWindow()
        {
            // The title comes from the shared "Common" section rather than a section named after
            // the screen, as with time-card and personal management below.
            string Title = LorraniaGUILanguage.GetGUIText("Common", "EmployeeTimeClock");
            
            EmployeeTimeClockWindow timeEntry = new EmployeeTimeClockWindow();

            UIManager.ShowDockWindow(Title, timeEntry);
        }

        public static void ShowEmploymentTypeMaintenanceDialog()
        {
            string Title = LorraniaGUILanguage.GetGUIText("EmploymentTypeMaintenance", "Title");

            EmploymentTypeMaintenance UserControl = new EmploymentTypeMaintenance();
            UIManager.ShowDockWindow(Title, UserControl);
        }

        /// <summary>
        /// Docks a list of time entries for the given user; the user is handed to the control's
        /// constructor and the title is not personalized.
        /// </summary>
        public static void ShowEmployeeViewTimeEntriesWindow(User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("EmployeeViewTimeEntriesWindow", "Title");

            EmployeeViewTimeEntriesWindow employeeViewTimeEntries = new EmployeeViewTimeEntriesWindow(user);

            UIManager.ShowDockWindow(Title, employeeViewTimeEntries);
        }

        /// <summary>
        /// Creates the pay-period creation window under the current user context and shows it
        /// centered. After ShowDialog returns, the window's ReturnData becomes this method's
        /// result; what it holds after a cancel is decided by the window.
        /// </summary>
        public static Lorrania.BusinessObjects.PayPeriod ShowPayPeriodCreationDialog()
        {
            Lorrania.BusinessObjects.PayPeriod returnPayPeriod = null;

            string title = LorraniaGUILanguage.GetGUIText("PayPeriodCreationWindow", "Title");

            PayPeriodCreationWindow payPeriodCreationWindow = new PayPeriodCreationWindow( CurrentUserContext );
            // Must be set before ShowDialog, because WPF applies WindowStartupLocation only when
            // the window is first shown.
            payPeriodCreationWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            payPeriodCreationWindow.ShowDialog();

            returnPayPeriod = payPeriodCreationWindow.ReturnData;

            return returnPayPeriod;
        }

        /// <summary>
        /// Same centered-window pattern as pay-period creation, for the holiday window of the given
        /// pay period, but no result is read back.
        /// </summary>
        public static void ShowPayPeriodHolidayWindowWindowDialog(Lorrania.BusinessObjects.PayPeriod payPeriod)
        {
            string title = LorraniaGUILanguage.GetGUIText("PayPeriodHolidayWindow", "Title");

            PayPeriodHolidayWindow payPeriodHolidayWindow = new PayPeriodHolidayWindow(CurrentUserContext, payPeriod);
            payPeriodHolidayWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            payPeriodHolidayWindow.ShowDialog();
        }

        public static void ShowPayrollCycleMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("PayrollCycleMaintenance", "Title");

            PayrollCycleMaintenance control = new PayrollCycleMaintenance();
            UIManager.ShowDockWindow(Title, control);
        }
        /// <summary>
        /// Opens the error-report dialog for one clock entry, sized by the dimensions the control
        /// reports after its constructor has run.
        /// </summary>
        public static void ShowReportTimeClockEntryErrorWindow(TimeClockEntry entry)
        {
            string Title = LorraniaGUILanguage.GetGUIText("ReportTimeErrorWindow", "Title");

            ReportTimeErrorWindow reportTimeErrorWindow = new ReportTimeErrorWindow(entry);

            // Window_Width and Window_Height are read after construction, so they reflect whatever
            // the control's constructor set.
            UIManager.ShowDialog(Title, reportTimeErrorWindow, reportTimeErrorWindow.Window_Width, reportTimeErrorWindow.Window_Height);
        }

        public static void ShowShiftMaintenanceWindow()
        {

            string Title = LorraniaGUILanguage.GetGUIText("ShiftMaintenance","Title");
            ShiftMaintenance control = new ShiftMaintenance();
            UIManager.ShowDockWindow(Title, control);
        }

        public static void ShowTimeCardMaintenanceWindow()
        {

            string Title = LorraniaGUILanguage.GetGUIText("Common", "TimeCardMaintenance");

            TimeCardMaintenance timeCardControl = new TimeCardMaintenance();
            UIManager.ShowDockWindow(Title, timeCardControl);
        }

        #region Personal Lists

        /// <summary>
        /// Docks the personal time-clock management screen; the title uses the "Common" section key
        /// like the employee time clock.
        /// </summary>
        public static void ShowPersonalTimeClockManagementWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("Common", "PersonalTimeClockManagement");

            PersonalTimeClockManagement ptmControl = new PersonalTimeClockManagement();
            UIManager.ShowDockWindow(Title, ptmControl);
        }
        #endregion Personal Lists

        
        #region Time Clock Management

        /// <summary>
        /// The three time-clock management screens below share one pattern: a localized title plus
        /// a no-argument control handed to the docking helper.
        /// </summary>
        public static void ShowTimeClockAccrualMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("TimeClockAccrualMaintenance", "Title");

            TimeClockAccrualMaintenance timeClockAccrualMaintenance = new TimeClockAccrualMaintenance();
            UIManager.ShowDockWindow(Title, timeClockAccrualMaintenance);
        }

        public static void ShowTimeClockEntryTypeMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("TimeClockEntryTypeMaintenance", "Title");
            TimeClockEntryTypeMaintenance TimeClockEntryTypeMaintenance = new TimeClockEntryTypeMaintenance();
            UIManager.ShowDockWindow(Title, TimeClockEntryTypeMaintenance);
        }

        public static void ShowTimeClockMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("TimeClockMaintenance", "Title");
            TimeClockMaintenance timeEntry = new TimeClockMaintenance();
            UIManager.ShowDockWindow(Title, timeEntry);
        }

        #endregion Time Clock Management

        #region User Accrual Management
        /// <summary>
        /// Docks user accrual maintenance; individual accruals are then edited through
        /// ShowEditUserAccrualWindow.
        /// </summary>
        public static void ShowUserAccrualMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("UserAccrualMaintenance", "Title");

            UserAccrualMaintenance UserControl = new UserAccrualMaintenance();
            UIManager.ShowDockWindow(Title, UserControl);
        }
        #endregion User Accrual Management

        #region Human Resource Management

        /// <summary>
        /// The HR maintenance screens that follow are docked the same way and take no arguments;
        /// they maintain lookup data, not a single employee's records.
        /// </summary>
        public static void ShowUserCodeMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("UserCodeMaintenance", "Title");
            UserCodeMaintenance userCodeMaintenance = new UserCodeMaintenance();
            UIManager.ShowDockWindow(Title, userCodeMaintenance);
        }

        public static void ShowEmployeeHRMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("EmployeeHRMaintenance", "Title");
            EmployeeHRMaintenance employeeHRMaintenance = new EmployeeHRMaintenance();
            UIManager.ShowDockWindow(Title, employeeHRMaintenance);
        }

        public static void ShowCompanyBenefitsMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("CompanyBenefitMaintenance", "Title");
            // Fully qualified because Lorrania.Maintenance is not among the imported namespaces,
            // unlike the other maintenance controls used here.
            Lorrania.Maintenance.CompanyBenefitMaintenance bmc = new Lorrania.Maintenance.CompanyBenefitMaintenance();
            UIManager.ShowDockWindow(Title, bmc);
        }

        public static void ShowEvaluationTypeMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREvaluationTypeMaintenance", "Title");
            EvaluationTypeMaintenance evaluationTypeMaintenance = new EvaluationTypeMaintenance();
            UIManager.ShowDockWindow(Title, evaluationTypeMaintenance);
        }

        public static void ShowAdditionalInfoTypeMaintenanceWindow()
        {
            string Title = LorraniaGUILanguage.GetGUIText("AdditionalInfoTypeMaintenance", "Title");
            AdditionalInfoTypeMaintenance additionalInfoTypeMaintenance = new AdditionalInfoTypeMaintenance();
            UIManager.ShowDockWindow(Title, additionalInfoTypeMaintenance);
        }

        /// <summary>
        /// First of the HR editor pairs: each kind has one overload taking an existing record,
        /// whose owner is read through its User, and one taking the User directly. Both build the
        /// title as "&lt;lookup text&gt;: &lt;FullName&gt;" and size the dialog from the control's
        /// Window_Width and Window_Height. A null argument, or a record with a null User, throws
        /// before the window is created.
        /// </summary>
        public static void ShowHRAddressHistoryWindow(Lorrania.BusinessObjects.HRAddress address)
        {
            string Title = LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "Title");
            Title = Title + ": " + address.User.FullName;

            AddressHistoryWindow historyWindow = new AddressHistoryWindow(address);

            UIManager.ShowDialog(Title, historyWindow, historyWindow.Window_Width, historyWindow.Window_Height);
        }

        /// <summary>
        /// Takes the user directly, so the address history can be opened without first holding an
        /// address record.
        /// </summary>
        public static void ShowHRAddressHistoryWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("AddressHistoryScreen", "Title");
            Title = Title + ": " + user.FullName;

            AddressHistoryWindow historyWindow = new AddressHistoryWindow(user);

            UIManager.ShowDialog(Title, historyWindow, historyWindow.Window_Width, historyWindow.Window_Height);
        }

        /// <summary>
        /// Record overload: the owner's name comes from award.User, so the award's user must be
        /// loaded for the title to build.
        /// </summary>
        public static void ShowHRAwardsWindow(Lorrania.BusinessObjects.HRAward award)
        {
            string Title = LorraniaGUILanguage.GetGUIText("AwardsWindow", "Title");
            Title = Title + ": " + award.User.FullName;

            AwardsWindow awwardsWindow = new AwardsWindow(award);

            UIManager.ShowDialog(Title, awwardsWindow, awwardsWindow.Window_Width, awwardsWindow.Window_Height);
        }

        /// <summary>
        /// User overload of the awards editor; the window is built from the user alone.
        /// </summary>
        public static void ShowHRAwardsWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("AwardsWindow", "Title");
            Title = Title + ": " + user.FullName;

            AwardsWindow awardsWindow = new AwardsWindow(user);

            UIManager.ShowDialog(Title, awardsWindow, awardsWindow.Window_Width, awardsWindow.Window_Height);
        }

        /// <summary>
        /// Benefit record overload; the owner's name is read through Benefit.User before the
        /// control is created.
        /// </summary>
        public static void ShowHRBenefitsWindow(Lorrania.BusinessObjects.HRBenefit Benefit)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "Title");
            Title = Title + ": " + Benefit.User.FullName;

            BenefitWindow benefitWindow = new BenefitWindow(Benefit);

            UIManager.ShowDialog(Title, benefitWindow, benefitWindow.Window_Width, benefitWindow.Window_Height);
        }

        public static void ShowHRBenefitsWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRBenefitWindow", "Title");
            Title = Title + ": " + user.FullName;

            BenefitWindow benefitWindow = new BenefitWindow(user);

            UIManager.ShowDialog(Title, benefitWindow, benefitWindow.Window_Width, benefitWindow.Window_Height);
        }

        /// <summary>
        /// Certificate record overload; it follows the same title and sizing rules as the other HR
        /// editors.
        /// </summary>
        public static void ShowHRCertificatesWindow(Lorrania.BusinessObjects.HRCertificate Certificate)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRCertificateWindow", "Title");
            Title = Title + ": " + Certificate.User.FullName;

            CertificateWindow certificateWindow = new CertificateWindow(Certificate);

            UIManager.ShowDialog(Title, certificateWindow, certificateWindow.Window_Width, certificateWindow.Window_Height);
        }

        public static void ShowHRCertificatesWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRCertificateWindow", "Title");
            Title = Title + ": " + user.FullName;

            CertificateWindow certificateWindow = new CertificateWindow(user);

            UIManager.ShowDialog(Title, certificateWindow, certificateWindow.Window_Width, certificateWindow.Window_Height);
        }

        /// <summary>
        /// Dependent record overload; the window title names the employee the dependent belongs to,
        /// read through Dependent.User.
        /// </summary>
        public static void ShowHRDependentsWindow(Lorrania.BusinessObjects.HRDependent Dependent)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "Title");
            Title = Title + ": " + Dependent.User.FullName;

            DependentsWindow dependentsWindow = new DependentsWindow(Dependent);

            UIManager.ShowDialog(Title, dependentsWindow, dependentsWindow.Window_Width, dependentsWindow.Window_Height);
        }

        public static void ShowHRDependentsWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRDependentWindow", "Title");
            Title = Title + ": " + user.FullName;

            DependentsWindow dependentsWindow = new DependentsWindow(user);

            UIManager.ShowDialog(Title, dependentsWindow, dependentsWindow.Window_Width, dependentsWindow.Window_Height);
        }

        /// <summary>
        /// Education record overload; a record with a null User fails while the title is built,
        /// before EducationWindow is constructed.
        /// </summary>
        public static void ShowHREducationWindow(Lorrania.BusinessObjects.HREducation Education)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREducationWindow", "Title");
            Title = Title + ": " + Education.User.FullName;

            EducationWindow educationWindow = new EducationWindow(Education);

            UIManager.ShowDialog(Title, educationWindow, educationWindow.Window_Width, educationWindow.Window_Height);
        }

        public static void ShowHREducationWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREducationWindow", "Title");
            Title = Title + ": " + user.FullName;

            EducationWindow educationWindow = new EducationWindow(user);

            UIManager.ShowDialog(Title, educationWindow, educationWindow.Window_Width, educationWindow.Window_Height);
        }

        /// <summary>
        /// Emergency-info record overload; the owner's name comes from Emergency.User.
        /// </summary>
        public static void ShowHREmergencyWindow(Lorrania.BusinessObjects.HREmergencyInfo Emergency)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "Title");
            Title = Title + ": " + Emergency.User.FullName;

            EmergencyWindow emergencyWindow = new EmergencyWindow(Emergency);

            UIManager.ShowDialog(Title, emergencyWindow, emergencyWindow.Window_Width, emergencyWindow.Window_Height);
        }

        public static void ShowHREmergencyWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREmergencyWindow", "Title");
            Title = Title + ": " + user.FullName;

            EmergencyWindow emergencyWindow = new EmergencyWindow(user);

            UIManager.ShowDialog(Title, emergencyWindow, emergencyWindow.Window_Width, emergencyWindow.Window_Height);
        }

        /// <summary>
        /// Reads the name from EmployeeUser rather than User, so the title shows whichever user
        /// that property holds on the evaluation.
        /// </summary>
        public static void ShowHREvaluationWindow(Lorrania.BusinessObjects.HREvaluation Evaluation)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "Title");
            Title = Title + ": " + Evaluation.EmployeeUser.FullName;

            EvaluationWindow evaluatonWindow = new EvaluationWindow(Evaluation);
            
            UIManager.ShowDialog(Title, evaluatonWindow, evaluatonWindow.Window_Width, evaluatonWindow.Window_Height);
        }

        public static void ShowHREvaluationWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HREvaluationWindow", "Title");
            Title = Title + ": " + user.FullName;

            EvaluationWindow evaluationWindow = new EvaluationWindow(user);

            UIManager.ShowDialog(Title, evaluationWindow, evaluationWindow.Window_Width, evaluationWindow.Window_Height);
        }

        /// <summary>
        /// Training record overload; the title and sizing follow the shared HR editor pattern.
        /// </summary>
        public static void ShowHRTrainingWindow(Lorrania.BusinessObjects.HRTraining Training)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "Title");
            Title = Title + ": " + Training.User.FullName;

            TrainingWindow trainingWindow = new TrainingWindow(Training);

            UIManager.ShowDialog(Title, trainingWindow, trainingWindow.Window_Width, trainingWindow.Window_Height);
        }

        public static void ShowHRTrainingWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRTrainingWindow", "Title");
            Title = Title + ": " + user.FullName;

            TrainingWindow trainingWindow = new TrainingWindow(user);

            UIManager.ShowDialog(Title, trainingWindow, trainingWindow.Window_Width, trainingWindow.Window_Height);
        }

        /// <summary>
        /// Warning record overload; the owner's name comes from Warning.User.
        /// </summary>
        public static void ShowHRWarningWindow(Lorrania.BusinessObjects.HRWarning Warning)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRWarningWindow", "Title");
            Title = Title + ": " + Warning.User.FullName;

            WarningWindow warningWindow = new WarningWindow(Warning);

            UIManager.ShowDialog(Title, warningWindow, warningWindow.Window_Width, warningWindow.Window_Height);
        }

        public static void ShowHRWarningWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRWarningWindow", "Title");
            Title = Title + ": " + user.FullName;

            WarningWindow warningWindow = new WarningWindow(user);

            UIManager.ShowDialog(Title, warningWindow, warningWindow.Window_Width, warningWindow.Window_Height);
        }

        /// <summary>
        /// The parameter named Warning holds an HRWorkHistory record; its User supplies the name
        /// appended to the title.
        /// </summary>
        public static void ShowHRWorkHistoryWindow(Lorrania.BusinessObjects.HRWorkHistory Warning)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "Title");
            Title = Title + ": " + Warning.User.FullName;

            WorkHistoryWindow historyWindow = new WorkHistoryWindow(Warning);

            UIManager.ShowDialog(Title, historyWindow, historyWindow.Window_Width, historyWindow.Window_Height);
        }

        public static void ShowHRWorkHistoryWindow(Lorrania.BusinessObjects.User user)
        {
            string Title = LorraniaGUILanguage.GetGUIText("HRWorkHistoryWindow", "Title");
            Title = Title + ": " + user.FullName;

            WorkHistoryWindow historyWindow = new WorkHistoryWindow(user);

            UIManager.ShowDialog(Title, historyWindow, historyWindow.Window_Width, historyWindow.Window_Height);
        }
        #endregion Human Resource Management

		/// <summary>
		/// Opens the accounting sync dialog for one time card, titled from the ImportExport
		/// section's ImportTitle key. The size is taken from the control's WPF Width and Height,
		/// cast to int, which drops any fraction, plus padding: 400.6 by 300 becomes 420 by 350.
		/// </summary>
		public static void ShowAccountingExportDialog(TimeCard timeCard)
        {
            string Title = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");
            QBSyncPODialogUserControl syncControl = new QBSyncPODialogUserControl(timeCard);

            UIManager.ShowDialog(Title, syncControl, (int)syncControl.Width + 20, (int)syncControl.Height + 50);
        }
    }
}
