/*
 * Manager for PartyCustomerGroup links with a DAO from DaoFactory. FindByCustomerGroupId returns
 * the links the DAO finds for a single customer group id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class PartyCustomerGroupManager : BaseManager<PartyCustomerGroup>, IPartyCustomerGroupManager
    {
        public PartyCustomerGroupManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IPartyCustomerGroupDao>();
        }

        public List<PartyCustomerGroup> FindByCustomerGroupId(int id)
        {
            // The null starting value is always overwritten by the DAO result before the return,
            // so the method returns exactly what the DAO returns.
            List<PartyCustomerGroup> partyCustomerGroups = null;

            IPartyCustomerGroupDao dao = (IPartyCustomerGroupDao)Dao;
            partyCustomerGroups = dao.FindByCustomerGroupId(id);

            return partyCustomerGroups;
        }
    }
}
