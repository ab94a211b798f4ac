/*
 * Query manager typed as BaseManager of SalesOrder but bound to an ISalesOrderQueryDao from the
 * DaoFactory singleton. Both methods cast Dao to that interface and return DataTables built by the
 * DAO.
 */
namespace Lorrania.Services.Query.ServiceImpl
{
    using System;
    using System.Data;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence;
    using Lorrania.Persistence.Query.Dao;
    using Lorrania.Persistence.QueryParameters;
    using Lorrania.Services.Query.Service;

    public class SalesOrderQueryManager : BaseManager<SalesOrder>, ISalesOrderQueryManager
    {
        #region Constructors
        public SalesOrderQueryManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<ISalesOrderQueryDao>();
        }
        #endregion


        public DataTable FindByCondition(SalesOrderReportSearchCriteria criteria)
        {
            var dao = (ISalesOrderQueryDao)this.Dao;
            return dao.FindByCondition(criteria);
        }

        /// <summary>
        /// All six arguments are forwarded in order. The calendar period, fiscal calendar, division
        /// and start date go to the DAO unchanged.
        /// </summary>
        public DataTable FindForMPS(string code,
            int itemID, CalendarPeriod calendar, FiscalCalendar fiscal, 
                                     int divisionID, DateTime startDate)
        {
            var dao = (ISalesOrderQueryDao)this.Dao;
            return dao.FindForMPS(code, itemID, calendar, fiscal, divisionID, startDate);
        }
    }
}
