/*
 * Manager for ReportType records that gets its DAO from DaoFactory. It lists the report types in
 * one report group through the DAO.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ReportTypeManager : BaseManager<ReportType>, IReportTypeManager
    {
        public ReportTypeManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IReportTypeDao>();
        }


        public List<ReportType> FindByReportGroupId(int id)
        {
            // The null start is replaced by the DAO's result on every call; nothing here turns a
            // null result into an empty list.
            List<ReportType> types = null;

            IReportTypeDao dao = (IReportTypeDao)Dao;
            types = dao.FindByReportGroupId(id);

            return types;
        }
    }
}
