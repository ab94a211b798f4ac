/*
 * Holds the private state of a WPF user control for maintaining divisions: seven maintenance
 * service managers, plus the address, division, user and import/export records, the calculation
 * type list and the address maintenance permission it works with.
 */
namespace Lorrania.Maintenance {
    using System.Collections.ObjectModel;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    using Lorrania.Controls;
    using Lorrania.Client.Controls;
    using Lorrania.BusinessObjects;
    using Lorrania.Services.Maintenance;

    public partial class DivisionMaintenance : LorraniaMaintenanceWindowUserControl {
        #region Private Fields

        /// <summary>
        /// Each manager is typed by an interface from the maintenance service namespace, so any
        /// implementation can be assigned.
        /// </summary>
        private Lorrania.Services.Maintenance.Service.IAddressManager _addressManager;
        private Lorrania.Services.Maintenance.Service.IDivisionManager _divisionManager;
        private Lorrania.Services.Maintenance.Service.IDivisionParameterManager _divisionParameterManager;
        private Lorrania.Services.Maintenance.Service.IGeneralLedgerAccountManager _generalLedgerAccountManager;
        private Lorrania.Services.Maintenance.Service.IImportExportScriptManager _importExportScriptManager;
        private Lorrania.Services.Maintenance.Service.IUserDivisionManager _userDivisionManager;
        private Lorrania.Services.Maintenance.Service.IUserManager _userManager;

        /// <summary>
        /// ObservableCollection raises change notifications on add and remove, so controls bound to
        /// this list refresh on their own.
        /// </summary>
        private ObservableCollection<CalculationType> _calculationTypeList;
        private Address _address;
        /// <summary>
        /// Both selections share one type but are kept in separate fields, so changing one leaves
        /// the other as it was.
        /// </summary>
        private ImportExportType _invSelType;
        private ImportExportType _poRecSelType;
        private UserDivision _userDivision;
        private DivisionParameter _divisionParameter;
        private SecurityGroupModulePermission _addressMaintenancePermission;
        #endregion
    }
}
