/*
 * Serves organization records through the inherited base manager operations; the constructor only
 * selects the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class OrganizationManager : BaseManager<Organization>, IOrganizationManager
    {
        public OrganizationManager()
        {
            // The factory resolves the implementation by the IOrganizationDao interface type and
            // stores it in the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IOrganizationDao>();
        }
    }
}
