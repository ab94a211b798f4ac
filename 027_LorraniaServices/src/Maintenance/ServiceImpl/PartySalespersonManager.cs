/*
 * Wraps PartySalesperson persistence. The constructor stores the IPartySalespersonDao from
 * DaoFactory in the inherited Dao, and every method casts it back and passes its arguments through
 * unchanged, so results and exceptions come straight from the DAO.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class PartySalespersonManager : BaseManager<PartySalesperson>, IPartySalespersonManager
    {
        public PartySalespersonManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPartySalespersonDao>();
        }

        public List<PartySalesperson> FindByPartyId(int id)
        {
            var result = new List<PartySalesperson>();
            var dao = (IPartySalespersonDao)this.Dao;
            result = dao.FindByPartyId(id);
            return result;
        }

        /// <summary>
        /// Returns a list rather than a single record, exactly as the DAO gives it.
        /// </summary>
        public List<PartySalesperson> FindDefaultByPartyId(int customerId)
        {
            var result = new List<PartySalesperson>();
            var dao = (IPartySalespersonDao)this.Dao;
            result = dao.FindDefaultByPartyId(customerId);
            return result;
        }

        /// <summary>
        /// Writes through the DAO rather than reading. The arguments go in the order
        /// partySalespersonId, partyId, and both are ints, so swapping them compiles but targets
        /// other records.
        /// </summary>
        public void ClearDefaultSalesperson(int partySalespersonId, int partyId)
        {
            var dao = (IPartySalespersonDao)this.Dao;
            dao.ClearDefaultSalesperson(partySalespersonId, partyId);
        }

        /// <summary>
        /// Returns the single record that the DAO yields for this pair of ids.
        /// </summary>
        public PartySalesperson FindFirstByPartyIdAndSalespersonId(int partyId, int salespersonId)
        {
            PartySalesperson result = null;
            IPartySalespersonDao dao = (IPartySalespersonDao)this.Dao;
            result = dao.FindFirstByPartyIdAndSalespersonId(partyId, salespersonId);

            return result;
        }
    }
}
