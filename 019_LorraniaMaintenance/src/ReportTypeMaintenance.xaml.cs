/*
 * A WPF maintenance dialog for creating or editing a ReportType, built on the override hooks of a
 * base maintenance dialog control. The constructor stores the entity passed in as EditData before
 * the XAML loads, and Initialize fetches the report type manager before base initialization runs.
 * CreateData supplies a blank entity, and SetBinding ties the code and description text boxes to
 * properties by name. GetData produces a working copy: unsaved entities have their values copied,
 * and saved ones are reloaded by Id.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Maintenance
{
    /// <summary>
    /// Interaction logic for ReportTypeMaintenance.xaml
    /// </summary>
    public partial class ReportTypeMaintenance : LorraniaMaintenanceDialogUserControl
    {
        private IReportTypeManager _reportTypeManager;

        /// <summary>
        /// Typed view over the base WorkingData; the getter yields null when WorkingData holds
        /// something other than a ReportType.
        /// </summary>
        private ReportType ReportType
        {
            get
            {
                return WorkingData as ReportType;
            }
            set
            {
                WorkingData = value;
            }
        }

        public ReportTypeMaintenance(ReportType currentReportType)
        {
            EditData = currentReportType;
            this.InitializeComponent();
        }

        public override void Initialize()
        {
            // Fetched before base.Initialize runs; while it is unset, GetData returns null for
            // saved entities.
            _reportTypeManager = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();
            base.Initialize();
        }

        protected override void CreateData()
        {
            ReportType = new ReportType();
        }

        protected override void SetBinding()
        {
            codeTextBox.SetBinding(LorraniaTextBox.TextProperty, "Code");
            descriptionTextBox.SetBinding(LorraniaTextBox.TextProperty, "Description");
        }

        protected override void SetupControlsForCreateNew()
        {
            codeTextBox.Focus();
            base.SetupControlsForCreateNew();
        }

        protected override void SetMainButtonsStatus()
        {
            // Reset is enabled only when editing (IsEdit is true) and disabled when creating.
            if (!IsEdit)
            {
                resetButton.IsEnabled = false;
            }
            else
            {
                resetButton.IsEnabled = true;
            }
        }

        protected override BusinessEntityBase GetData(BusinessEntityBase existData)
        {
            BusinessEntityBase result = null;

            // A null argument or one of another entity type skips both branches, so null is
            // returned.
            ReportType existReportType = existData as ReportType;
            if (existReportType != null)
            {
                if (existReportType.IsNew)
                {
                    // If it's new, create new object and copy values
                    ReportType tmpReportType = new ReportType();
                    // An unsaved entity cannot be looked up by Id, so its values, children
                    // included, go into a fresh instance.
                    tmpReportType.CopyIncludeChildrenFrom(existReportType);
                    result = tmpReportType;
                }
                else
                {
                    // If it's saved, get data from database.
                    if (_reportTypeManager != null)
                    {
                        // Saved entities are reloaded by Id, so the result reflects stored values
                        // rather than unsaved edits.
                        result = _reportTypeManager.FindById(existReportType.Id);
                    }
                }
            }

            return result;
        }

        protected override void SetupControlsForOpenExist()
        {
            codeTextBox.Focus();
            base.SetupControlsForOpenExist();
        }
    }
}
