/*
 * Manager for DefaultPropertyValue records that finds a single value by object name and property
 * name, with an optional caller-supplied data context. The constructor keeps one DAO instance in
 * two places: the typed _dao that both lookups use, and the inherited _baseDao.
 */
using System.Transactions;

using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DefaultPropertyValueManager : BaseManager<DefaultPropertyValue>,  IDefaultPropertyValueManager
    {

        #region IDefaultPropertyValueManager Members

        /// <summary>
        /// Typed as the concrete DefaultPropertyValueDao, so the name lookups need no cast. The
        /// constructor's cast throws if the factory returns another class.
        /// </summary>
        private DefaultPropertyValueDao _dao;

        public DefaultPropertyValueManager()
        {
            _dao = (DefaultPropertyValueDao)DaoFactory.GetInstance().GetDao<IDefaultPropertyValueDao>();
            _baseDao = _dao; 
        }

        public DefaultPropertyValue FindByObjectNameAndPropertyName(string objectName, string propertyName)
        {
            return _dao.FindByObjectNameAndPropertyName(objectName, propertyName);
        }

        /// <summary>
        /// This overload passes the caller's IDataContext through, so the lookup can share a data
        /// context the caller already holds.
        /// </summary>
        public DefaultPropertyValue FindByObjectNameAndPropertyName(IDataContext idc, string objectName,
            string propertyName)
        {
            return _dao.FindByObjectNameAndPropertyName(idc, objectName, propertyName);
        }
        #endregion

    }
}
