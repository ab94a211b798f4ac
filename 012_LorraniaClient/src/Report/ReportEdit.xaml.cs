/*
 * Lets the user edit one ReportDivision that is held in the base dialog's WorkingData. The
 * description, revision and visible controls are bound to properties of that entity. The design
 * button builds a report object, loads the division's stored binary layout into it and opens the
 * report designer. If the designer reports changes, the layout is written back into the division
 * and the dialog's edit status is updated.
 */
namespace Lorrania.Client.Report
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Client.Controls;
    using Lorrania.Client.UIManager;
    using Lorrania.Resources;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services;
    using DevExpress.XtraReports;
    using Lorrania.Controls;
    using System.Data.Linq;

    /// <summary>
    /// Interaction logic for ReportEdit.xaml
    /// </summary>
    public partial class ReportEdit : LorraniaMaintenanceDialogUserControl
    {
        /// <summary>
        /// Optional factory for a report tied to the division; when it is null, or returns null, a
        /// generic LorraniaReport is used instead.
        /// </summary>
        private UIManager.CreateReportDelegate _createReportDelegate;
        private IReportDivisionManager _reportDivisionManager;

        /// <summary>
        /// Wraps the base WorkingData with an as-cast, so it reads null whenever WorkingData holds
        /// an entity of another type.
        /// </summary>
        private ReportDivision ReportDivision { get { return WorkingData as ReportDivision; } set { WorkingData = value; } }

        public ReportEdit(ReportDivision currentReportDivision, UIManager.CreateReportDelegate createReportDelegate)
        {
            ReportDivision = currentReportDivision;
            _createReportDelegate = createReportDelegate;
            InitializeComponent();
        }

        public override void Initialize()
        {
            _reportDivisionManager = ManagerFactory.GetInstance().GetManager<IReportDivisionManager>();
            base.Initialize();
        }

        protected override void SetBinding()
        {
            // The paths are property names on the edited ReportDivision, resolved against the
            // controls' data context.
            this.descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");
            this.revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");
            this.visibleCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Visible");
        }

        protected override void SetupControlsForCreateNew()
        {
            this.descriptionTextBox.Focus();
        }

        protected override void SetupControlsForOpenExist()
        {
            this.descriptionTextBox.Focus();
        }

        protected override void SetMainButtonsStatus()
        {
            // Save is enabled only while the dialog is in edit mode, but the design button stays
            // enabled in every state.
            if (IsEdit == false)
            {
                this.saveButton.IsEnabled = false;
            }
            else
            {
                this.saveButton.IsEnabled = true;
            }

            this.designButton.IsEnabled = true;
        }

        /// <summary>
        /// A new entity comes back as a fresh ReportDivision copied with its children, so the
        /// caller gets an object apart from the input. An existing entity comes back as this
        /// dialog's own working object, not the object passed in. Input that is not a
        /// ReportDivision yields null.
        /// </summary>
        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase entityData = null;
            ReportDivision reportDivision = existData as ReportDivision;
            if (reportDivision != null)
            {
                if (reportDivision.IsNew == true)
                {
                    ReportDivision newReportDivision = new ReportDivision();
                    newReportDivision.CopyIncludeChildrenFrom(reportDivision);
                    entityData = newReportDivision;
                }
                else
                {
                    entityData = this.ReportDivision;
                }
            }

            return entityData;
        }

        private void DesignButton_Click(object sender, RoutedEventArgs e)
        {
            // Load Report Content from the report division.
            Binary reportContent = ReportDivision.ReportContent;
            LorraniaReport report = null;

            // Create Report Object
            if (_createReportDelegate != null)
                report = _createReportDelegate(ReportDivision);

            // If no default report, create generic one.
            if (report == null)
                report = new LorraniaReport();

            // The stored layout is loaded the same way whether the report came from the delegate
            // or was created here.
            Report.LoadReportFromBinary(report, reportContent);

            // Showing Report Designer
            report.SetupCustomDesigner();
            report.ShowDesignerDialog();

            // When the designer made no change, the division's content and the edit status are
            // left untouched.
            if (report.IsChanged == true)
            {
                // Store back into the report division
                Report.SaveReportToBinary(report, ref reportContent);
                this.ReportDivision.ReportContent = reportContent;
                // Runs only after new content has been stored, so merely opening the designer does
                // not count as an edit.
                ChangeEditStatus();
            }
        }
    }
}
