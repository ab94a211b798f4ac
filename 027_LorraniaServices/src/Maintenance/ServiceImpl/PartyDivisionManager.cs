/*
 * Manager for PartyDivision records. The constructor binds the inherited Dao to the
 * IPartyDivisionDao from the DaoFactory singleton, and FindByPartyId delegates to it.
 */
namespace Lorrania.Services.Maintenance.ServiceImpl
{
    using System.Collections.Generic;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.WorkOrders;
    using Lorrania.Persistence.Maintenance;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;
	using Lorrania.Persistence.Maintenance.Dao;

    public class PartyDivisionManager : BaseManager<PartyDivision>, IPartyDivisionManager
    {
        #region Constructors
        public PartyDivisionManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IPartyDivisionDao>();
        }
        #endregion

        #region PartyDivision Logic
        /// <summary>
        /// Returns whatever list IPartyDivisionDao.FindByPartyId yields for the party id; nothing
        /// is filtered or checked here.
        /// </summary>
        public List<PartyDivision> FindByPartyId(int id)
        {
			List<PartyDivision> pts = null;
			var dao = (IPartyDivisionDao)this.Dao;
            pts = dao.FindByPartyId(id);

            return pts;
        }
        #endregion
    }
}
