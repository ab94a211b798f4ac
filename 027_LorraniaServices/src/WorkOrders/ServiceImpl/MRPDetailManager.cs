using System;
using System.Collections.Generic;

using Lorrania.Services.WorkOrders.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.WorkOrders.ServiceImpl
{
    /// <summary>
    /// Summary description for MRPDetailManager
    /// </summary>
    public class MRPDetailManager : BaseManager<MRPDetail>, IMRPDetailManager
    {
        public MRPDetailManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IMRPDetailDao>();
        }

        /// <summary>
        /// Gets the MRP detail list by the MRP id
        /// </summary>
        /// <param name="mrpId">MRP id</param>
        /// <returns>MRP detail list</returns>
        public List<MRPDetail> FindByMRPId(int mrpId)
        {
            IMRPDetailDao dao = (IMRPDetailDao)this.Dao;
            return dao.FindByMRPId(mrpId);
        }

        /// <summary>
        /// Looks up the MRP details by the MRP id
        /// </summary>
        /// <param name="mrpId">MRP id</param>
        /// <returns>result of the lookup</returns>
        public Boolean FindByMRPId1(int mrpId)
        {
            IMRPDetailDao dao = (IMRPDetailDao)this.Dao;
            return dao.FindByMRPId1(mrpId);
        }

        /// <summary>
        /// Delete all mrp detail list by the MRP id
        /// </summary>
        /// <param name="mrpId">MRP id</param>
        public void DeleteAllByMRPID(int mrpId)
        {
            IMRPDetailDao dao = (IMRPDetailDao)this.Dao;
            dao.DeleteAllByMRPID(mrpId);
        }

        /// <summary>
        /// Query resutls mrp detail list by the search criteria
        /// </summary>
        /// <param name="mrpMainSearchCriteria">mrp main search criteria</param>
        /// <param name="mrpDetailList">mrp detailt list</param>
        /// <returns>MRP detail list</returns>
        public List<MRPDetail> QueryResutls(MRPMainSearchCriteria mrpMainSearchCriteria, List<MRPDetail> mrpDetailList)
        {
            IMRPDetailDao dao = (IMRPDetailDao)this.Dao;
            return dao.QueryResutls(mrpMainSearchCriteria, mrpDetailList);
        }
    }
}
