/*
 * Extends IBaseDao<MRPDetail> with lookups and a bulk delete keyed by an MRP id, plus a criteria
 * query.
 */
namespace Lorrania.Persistence.WorkOrders.Dao
{
	using System.Collections.Generic;
	using Lorrania.BusinessObjects;
	using Lorrania.Persistence.WorkOrders.DaoImpl;
	using Lorrania.Persistence.QueryParameters;

	public interface IMRPDetailDao : IBaseDao<MRPDetail>
	{
		List<MRPDetail> FindByMRPId(int mrpId);
		bool FindByMRPId1(int mrpId);
		void DeleteAllByMRPID(int mrpId);
		/// <summary>
		/// This call receives an existing MRPDetail list alongside the search criteria and returns
		/// a list of the same type.
		/// </summary>
		List<MRPDetail> QueryResutls(MRPMainSearchCriteria mRPMainSearchCriteria, List<MRPDetail> mrpDetailList);
	}
}
