/*
 * Provides the generic BaseManager operations for LookupTableType records, using the DAO that the
 * shared DaoFactory instance resolves for ILookupTableTypeDao when the manager is constructed.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for LookupTableTypeManager
    /// </summary>
    public class LookupTableTypeManager : BaseManager<LookupTableType>, ILookupTableTypeManager
    {
        public LookupTableTypeManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<ILookupTableTypeDao>();
        }
    }
}
