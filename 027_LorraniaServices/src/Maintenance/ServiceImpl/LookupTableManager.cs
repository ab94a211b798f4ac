/*
 * Manager for LookupTable rows with a DAO taken from DaoFactory. Its extra method lists the rows
 * that belong to one lookup table type id.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class LookupTableManager : BaseManager<LookupTable>, ILookupTableManager
    {
        public LookupTableManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILookupTableDao>();
        }
        
        public List<LookupTable> FindByLookupTableTypeId(int lookupTableTypeId)
        {
            // The type id goes to the DAO unchecked, so which rows come back for an unknown id
            // depends on the DAO.
            ILookupTableDao dao = (ILookupTableDao)Dao;
            return dao.FindByLookupTableTypeId(lookupTableTypeId);
        }
    }
}
