/*
 * Data-access contract for ReportDivision rows, mostly keyed by division id and report group code.
 * It supports count, delete and list operations on that key, with list variants narrowed by a
 * visible flag and by user id, plus a lookup by report id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.Dao
{
    public interface IReportDivisionDao : IBaseDao<ReportDivision>
    {
        int CountByDivisionIdAndReportGroupCode(int divisionId, string code);
        void DeleteMasterByDivisionIdAndReportGroupCode(int divisionId, string code);
        List<ReportDivision> FindByReportId(int id);
        List<ReportDivision> FindByDivisionIdAndReportGroupCode(int divisionId, string code, bool visible);
        List<ReportDivision> FindByDivisionIdAndReportGroupCodeAndUserId(int divisionId, string code, int userId, bool visible);        
    }
}
