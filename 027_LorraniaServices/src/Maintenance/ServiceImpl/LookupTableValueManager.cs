using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class LookupTableValueManager :
        BaseManager<LookupTableValue>, ILookupTableValueManager
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public LookupTableValueManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<ILookupTableValueDao>();
        }

        /// <summary>
        /// Find lookup table value list by lookupTableId
        /// </summary>
        /// <param name="lookupTableID">lookupTableID</param>
        /// <returns>list of lookup table value</returns>
        public List<LookupTableValue> FindByLookupTableID(int lookupTableID)
        {
            ILookupTableValueDao tempDao = (ILookupTableValueDao)Dao;
            return tempDao.FindByLookupTableID(lookupTableID);
        }
    }
}
