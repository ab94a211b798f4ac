/*
 * Manages the buyers linked to a party by forwarding each call to the party buyer DAO, which the
 * constructor obtains from the shared factory. One method reads the buyers for a party within a
 * division. Two write methods change data through the DAO and return nothing to report success.
 */
using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class PartyBuyerManager : BaseManager<PartyBuyer>, IPartyBuyerManager
    {
        #region Constructors

        public PartyBuyerManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPartyBuyerDao>();
        }
        
        #endregion

        #region Methods

        public List<PartyBuyer> FindByPartyId(int partyId, int divisionId)
        {
            List<PartyBuyer> partyBuyerList = null;

            IPartyBuyerDao dao = (IPartyBuyerDao)this.Dao;
            partyBuyerList = dao.FindByPartyId(partyId, divisionId);

            return partyBuyerList;
        }

        /// <summary>
        /// Both ids go to the DAO in this order: the party buyer id first, then the party id. Both
        /// are int, so swapped arguments still compile.
        /// </summary>
        public void ClearDefaultBuyer(int partyBuyerId, int partyId)
        {
            IPartyBuyerDao dao = (IPartyBuyerDao)this.Dao;
            dao.ClearDefaultBuyer(partyBuyerId, partyId);
        }

        public void AddPartyAsContact(int parentPartyId, int contactId)
        {
            IPartyBuyerDao dao = (IPartyBuyerDao)this.Dao;
            dao.AddPartyAsContact(parentPartyId, contactId);
        }
        #endregion
    }
}
