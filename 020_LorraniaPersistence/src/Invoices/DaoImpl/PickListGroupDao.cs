/*
 * Reads and saves PickListGroup rows through LINQ to SQL data contexts. The LoadOptions built once
 * in the constructor by SetupLoadOptions is attached to the context of each read, so related
 * Division and Project data loads with the groups. FindByFilter builds one query from optional
 * criteria, and FindByProject runs a query compiled once in the static constructor. Both open a
 * short-lived context with change tracking off and turn the results into a list before the context
 * is disposed. Save gives new groups a number inside a transaction before passing them to the base
 * save.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Invoices.Dao;

namespace Lorrania.Persistence.Invoices.DaoImpl
{
    public class PickListGroupDao : BaseDao<PickListGroup>, IPickListGroupDao
    {
        public PickListGroupDao()
        {
            // Passing null picks the default of eager-loading both Division and Project for every
            // query this instance runs.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads both associations. Otherwise each one is loaded only when its flag
        /// is set, so an options object with both flags false turns eager loading off.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PickListGroupDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PickListGroup_Division)
                    options.LoadWith<PickListGroup>(bo => bo.Division);

                if (loadOptions.PickListGroup_Project)
                    options.LoadWith<PickListGroup>(bo => bo.Project);
            }
            else
            {
                options.LoadWith<PickListGroup>(bo => bo.Division);
                options.LoadWith<PickListGroup>(bo => bo.Project);
            }

            return options;
        }

        /// <summary>
        /// Every criterion except divisionID is optional, and a null or blank one adds no filter.
        /// Results come back sorted by PickListGroupNumber.
        /// </summary>
        public List<PickListGroup> FindByFilter(int divisionID, PickListGroupStatus? status,
            PickListSearchCondition? searchByType, string searchByText, PickListDateSearchCondition? dateType, DateTime? startDate, DateTime? endDate)
        {
            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                // The results are only read, so change tracking is turned off. LoadOptions must be
                // assigned before the context runs its first query.
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;

                // The division filter is always applied, and any further criteria narrow this base
                // query.
                IQueryable<PickListGroup> query = dc.PickListGroups.Where(plg => plg.DivisionFK == divisionID);

                if (status.HasValue)
                    query = query.Where(plg => plg.PickListGroupStatus == (int)status.Value);


                if (searchByType.HasValue)
                {
                    // A search type given without non-whitespace text is ignored, so it does not
                    // match nothing.
                    if (searchByType.HasValue && !string.IsNullOrWhiteSpace(searchByText))
                    {
                        switch (searchByType.Value)
                        {
                            // The join gives one row per matching pick list. Distinct is needed so
                            // that a group with several pick lists on the same sales order appears
                            // only once.
                            case PickListSearchCondition.SONumber:
                                int searchInt = 0;
                                // If the text is not a whole number, no sales-order filter is
                                // added, so "12a" leaves the query unchanged.
                                if (int.TryParse(searchByText, out searchInt))
                                    query = query
                                        .Join(dc.PickLists, plg => plg.PickListGroupPK, pl => pl.PickListGroupFK, (plg, pl) => new { plg = plg, pl = pl })
                                            .Where(h => h.pl.SalesOrder.SalesOrderNumber == searchInt)
                                                .Select(h => h.plg).Distinct();

                                break;
                            // Both sides are lowercased, so "wo-7" matches "WO-7". The text must
                            // equal the whole value, not just part of it.
                            case PickListSearchCondition.WONumber:
                                query = query
                                    .Join(dc.PickLists, plg => plg.PickListGroupPK, pl => pl.PickListGroupFK, (plg, pl) => new { plg = plg, pl = pl })
                                        .Where(h => h.pl.WorkOrder.WorkOrderNumber.ToLower() == searchByText.ToLower())
                                            .Select(h => h.plg).Distinct();

                                break;
                            case PickListSearchCondition.CustomerName:
                                query = query
                                    .Join(dc.PickLists, plg => plg.PickListGroupPK, pl => pl.PickListGroupFK, (plg, pl) => new { plg = plg, pl = pl })
                                        .Where(h => h.pl.Party.Name.ToLower() == searchByText.ToLower())
                                            .Select(h => h.plg).Distinct();

                                break;
                            // The pick list number filters on the group itself, so no join is
                            // needed. Text that does not parse as a number again adds no filter.
                            case PickListSearchCondition.PLNumber:
                                searchInt = 0;
                                if (int.TryParse(searchByText, out searchInt))
                                    query = query.Where(plg => plg.PickListGroupNumber == searchInt);

                                break;
                            case PickListSearchCondition.Label:
                                query = query.Where(plg => plg.Label.ToLower().Contains(searchByText));
                                break;
                        }
                    }
                }

                if (dateType.HasValue)
                {
                    // A date type given with neither bound set adds no filter.
                    if (startDate != null || endDate != null)
                    {
                        switch (dateType.Value)
                        {
                            // Both bounds are inclusive. A row whose chosen date is null passes
                            // both bounds, so a group with no CreateDate is still returned when
                            // only startDate is given.
                            case PickListDateSearchCondition.ByPLCreated:
                                if (startDate != null)
                                    query = query.Where(plg => plg.CreateDate == null || plg.CreateDate >= startDate.Value);

                                if (endDate != null)
                                    query = query.Where(plg => plg.CreateDate == null || plg.CreateDate <= endDate.Value);

                                break;
                            case PickListDateSearchCondition.ByPLDue:
                                if (startDate != null)
                                    query = query.Where(plg => plg.DueDate == null || plg.DueDate >= startDate.Value);

                                if (endDate != null)
                                    query = query.Where(plg => plg.DueDate == null || plg.DueDate <= endDate.Value);

                                break;
                            case PickListDateSearchCondition.ByPLClosed:
                                if (startDate != null)
                                    query = query.Where(plg => plg.CloseDate == null || plg.CloseDate >= startDate.Value);

                                if (endDate != null)
                                    query = query.Where(plg => plg.CloseDate == null || plg.CloseDate <= endDate.Value);

                                break;
                        }
                    }
                }

                // ToList runs the query before the context is disposed at the end of the using
                // block. A deferred query returned past that point could no longer run.
                return query.OrderBy(bo => bo.PickListGroupNumber).ToList();
            }
        }

        public override string Save(PickListGroup e)
        {
            // Only new groups get a number. Existing groups keep theirs and are saved without a
            // transaction.
            if (e.IsNew)
            {
                using (LorraniaTransaction transaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dc = transaction.DataContext)
                    {
                        // MAX returns NULL on an empty table, so the first group gets 0. Otherwise
                        // the new number is one above the highest, so 41 becomes 42.
                        int? nextNumber = dc.ExecuteQuery<int?>("SELECT MAX(PickListGroupNumber) FROM PickListGroup;").FirstOrDefault();
                        e.PickListGroupNumber = (nextNumber.HasValue) ? nextNumber.Value + 1 : 0;

                        // The maximum is read and the row is inserted within the same transaction.
                        // If base.Save throws, Complete is never reached.
                        string result = base.Save(e);
                        transaction.Complete();
                        return result;
                    }
                }
            }

            return base.Save(e);
        }

        #region Compiled Queries -------------------------------------------------------

        /// <summary>
        /// This query is compiled once per process and shared by all instances. Each call supplies
        /// its own data context.
        /// </summary>
        private static readonly Func<LorraniaDataContext, int, IQueryable<PickListGroup>>
            compiledQueryFindByProject;

        static PickListGroupDao()
        {
            compiledQueryFindByProject =
                System.Data.Linq.CompiledQuery.Compile<LorraniaDataContext, int, IQueryable<PickListGroup>>
                    ((dc, projectID) => dc.PickListGroups.Where(plg => plg.ProjectFK == projectID));

        }

        public List<PickListGroup> FindByProject(int projectID)
        {
            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;

                // ToList loads the rows into a list before the context is disposed, so the
                // returned list does not depend on the closed context.
                List<PickListGroup> list = compiledQueryFindByProject(dc, projectID).ToList();

                return list;
            }
        }

        #endregion Compiled Queries ----------------------------------------------------
    }
}
