/*
 * Sets up SecurityGroup data access by storing the DAO from DaoFactory in the inherited Dao, the
 * private _dao and the inherited _baseDao.
 */
using System.ServiceModel;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SecurityGroupManager : BaseManager<SecurityGroup>, ISecurityGroupManager
    {
        private SecurityGroupDao _dao;

        public SecurityGroupManager()
            :
            base() 
        {
            // Both casts are to the concrete SecurityGroupDao, so construction throws
            // InvalidCastException if the factory returns any other ISecurityGroupDao
            // implementation.
            this.Dao = (SecurityGroupDao)DaoFactory.GetInstance().GetDao<ISecurityGroupDao>();
            _dao = (SecurityGroupDao)DaoFactory.GetInstance().GetDao<ISecurityGroupDao>();
            _baseDao = _dao;
        }
    }
}
