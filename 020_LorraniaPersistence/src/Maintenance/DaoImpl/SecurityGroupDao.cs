/*
 * Data access for SecurityGroup records built on the generic BaseDao, with LoadOptions set in the
 * constructor from SetupLoadOptions(null). Given null, SetupLoadOptions eagerly loads each group's
 * modules, each module's Module and permission rows, and each permission row's ModulePermission.
 * Given any options object, it reads none of its members and returns empty options.
 */
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using System.Windows.Forms;
using System.Data.Linq.SqlClient;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class SecurityGroupDao : BaseDao<SecurityGroup>, ISecurityGroupDao
    {
        public SecurityGroupDao()
        {
            #region LoadWith all Data

            LoadOptions = SetupLoadOptions(null);

            #endregion LoadWith all Data
        }

        public DataLoadOptions SetupLoadOptions(SecurityGroupDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // load with (default)
            if (loadOptions == null)
            {
                // LoadWith Data
                dataLoadOptions.LoadWith<SecurityGroup>(securityGroup => securityGroup.SecurityGroupModules);
                // LoadWith on SecurityGroupModule and SecurityGroupModulePermission applies to
                // those types wherever they are materialised, which chains the loaded graph below
                // SecurityGroup.
                dataLoadOptions.LoadWith<SecurityGroupModule>(securityGroupModule => securityGroupModule.Module);
                dataLoadOptions.LoadWith<SecurityGroupModule>(securityGroupModule => securityGroupModule.SecurityGroupModulePermissions);
                dataLoadOptions.LoadWith<SecurityGroupModulePermission>(securityGroupModulePermission => securityGroupModulePermission.ModulePermission);
            }

            // return
            return dataLoadOptions;
        }
    }
}
