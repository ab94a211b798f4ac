/*
 * Reads PickList rows through LINQ to SQL, filtered either by pick list group key or by sales
 * order key. The constructor builds one DataLoadOptions through SetupLoadOptions with no argument,
 * so every association listed there is eagerly loaded. Each finder opens its own data context,
 * switches off change tracking, applies those shared options and runs a static compiled query.
 * Results are turned into a List before the context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class PickListDao : BaseDao<PickList>, IPickListDao
    {
        //Get all the picklists belonging to a specific picklist group ID
        static readonly Func<LorraniaDataContext, int, IQueryable<PickList>> FindByPickListGroupCompiledQuery =
            CompiledQuery.Compile((LorraniaDataContext dc, int plgID) =>
                from pl in dc.PickLists
                where pl.PickListGroupFK == plgID
                select pl);

        public PickListDao()
        {
            // A null argument takes the load-all branch, so all five associations are fetched with
            // each PickList.
            this.LoadOptions = SetupLoadOptions();
        }

        #region IBaseDao Members

        /// <summary>
        /// Sets up the DataLoadOptions for fetching related objects.
        /// </summary>
        /// <param name="loadOptions">Optional properties/associations to load</param>
        /// <returns>DataLoadOptions object that represents the objects to load from the Data Access Layer</returns>
        public DataLoadOptions SetupLoadOptions(PickListDataLoadOptions loadOptions = null)
        {
            DataLoadOptions dlo = new DataLoadOptions();
            // With options given, only the flags set to true are added; if all are false the
            // result is empty and no association is eagerly loaded.
            if (loadOptions != null)
            {
                if (loadOptions.PickList_Customer)
                {
                    dlo.LoadWith<PickList>(bo => bo.Party);
                }
                if (loadOptions.PickList_Employee)
                {
                    dlo.LoadWith<PickList>(bo => bo.User);
                }
                if (loadOptions.PickList_PickListGroup)
                {
                    dlo.LoadWith<PickList>(bo => bo.PickListGroup);
                }
                if (loadOptions.PickList_SalesOrder)
                {
                    dlo.LoadWith<PickList>(bo => bo.SalesOrder);
                }
                if (loadOptions.PickList_Address)
                {
                    dlo.LoadWith<PickList>(bo => bo.Address);
                }
            }
            else
            {
                //Load all
                dlo.LoadWith<PickList>(bo => bo.Party);
                dlo.LoadWith<PickList>(bo => bo.User);
                dlo.LoadWith<PickList>(bo => bo.PickListGroup);
                dlo.LoadWith<PickList>(bo => bo.SalesOrder);
                dlo.LoadWith<PickList>(bo => bo.Address);
            }
            return dlo;
        }

        #endregion

        #region IPickListDao Members

        public List<PickList> FindByPickListGroup(int pickListGroupID)
        {
            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                // LINQ to SQL requires LoadOptions to be assigned before the context runs any
                // query, so this must stay ahead of the query call.
                dc.LoadOptions = LoadOptions;

                // ToList runs the query while the context is still open; returning the bare query
                // would fail once the using block disposes it.
                return FindByPickListGroupCompiledQuery(dc, pickListGroupID).ToList();
            }
        }

        /// <summary>
        /// The outer select returns the inner rows unchanged, so the result is every PickList whose
        /// SalesOrderFK equals the given number.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<PickList>> CompiledQueryFindBySalesOrderNumber =
        CompiledQuery.Compile((LorraniaDataContext dataContext2, int soNumber2) =>
            from pickList in
                (from pickList1 in dataContext2.PickLists
                 where pickList1.SalesOrderFK == soNumber2
                 select pickList1)
            select pickList);

        public List<PickList> FindBySalesOrderNumbertNumber(int soNumber)
        {
           List<PickList> boList = null;

            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;

                // No matching rows gives an empty list rather than null.
                boList = CompiledQueryFindBySalesOrderNumber(dc, soNumber).ToList();
            }
            return boList;
        }

        #endregion
    }
}
