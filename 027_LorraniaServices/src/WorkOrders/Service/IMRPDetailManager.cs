/*
 * Service contract for MRPDetail rows of an MRP run: lookups and bulk delete by MRP ID, plus
 * filtering a supplied detail list by search criteria.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.WorkOrders.Service
{
    public interface IMRPDetailManager : IBaseManager<MRPDetail>
    {
        List<MRPDetail> FindByMRPId(int mrpId);
        Boolean FindByMRPId1(int mrpId);
        void DeleteAllByMRPID(int mrpId);
        List<MRPDetail> QueryResutls(MRPMainSearchCriteria mRPMainSearchCriteria, List<MRPDetail> mrpDetailList);
    }
}
