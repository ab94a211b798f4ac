/*
 * Tests the work-order search, the MRP sales-order select, and the common-part release fill. The
 * search tests take choices offered by the client dictionary and put each into a
 * WorkOrderMainSearchCriteria. They render the SQL of WorkOrderDao.FindByCriteria through an
 * offline context and look for the date range or LIKE condition that the choice's branch must
 * produce. The MRP test checks the aliased key columns of MRPQueryDao's select. The last test runs
 * ManageFabQuantitiesForCommonParts on a two-level release tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.Query.DaoImpl;
using Lorrania.Persistence.WorkOrders.DaoImpl;
using Lorrania.Persistence.WorkOrdersParameters;
using Lorrania.Tests.Persistence;
using Lorrania.WorkOrders.Util;
using Xunit;
using SearchType = Lorrania.BusinessObjects.Enums.WorkOrderDictionary.WorkOrderSearchTypeEnum;

namespace Lorrania.Tests.WorkOrders
{
    /// <summary>
    /// The work order screen's search: the combo offers 012's choices, WorkOrderMain's
    /// ValidateSearchData/CorrectSearchData branch on other spellings; a choice must take the branch
    /// that hands the DAO what its condition needs.
    /// </summary>
    public class WorkOrderSearchChoiceTests
    {
        /// <summary>
        /// These nine choices must reach the branch that searches the date range; the first test
        /// asserts that all nine are offered.
        /// </summary>
        private static readonly SearchType[] DateOnlyBranch =
        {
            SearchType.JOB_NUMBER_START_WITH, SearchType.PART_NUMBER_START_WITH, SearchType.SALES_ORDER_NUMBER_START_WITH,
            SearchType.PURCHASE_ORDER_NUMBER_START_WITH, SearchType.ORIGINAL_SALES_ORDER_NUMBER_START_WITH,
            SearchType.ORIGINAL_PURCHASE_ORDER_NUMBER_START_WITH, SearchType.RELEASED_DATE, SearchType.COMPLETION_DATE,
            SearchType.BACKUP_QUANTITY_SHORTAGE_SEARCH
        };

        /// <summary>
        /// A choice in this list must lead to a LIKE on a text column at the search position.
        /// </summary>
        private static readonly SearchType[] TextAtPositionBranch = { SearchType.OPERATIONREF, SearchType.PROBLEMDESCRIPTION };

        private static IEnumerable<SearchType> Choices
        {
            get { return Lorrania.Client.Dictionary.WorkOrderDictionary.WorkOrderSearchType.Keys; }
        }

        /// <summary>
        /// ResetAll runs first so that only the fields set here shape the query. SearchAt Beginning
        /// is what puts the trailing % on the LIKE pattern. The context is disposed once the SQL
        /// text is produced.
        /// </summary>
        private static string Sql(SearchType choice, string value, DateTime from, DateTime to)
        {
            WorkOrderMainSearchCriteria criteria = new WorkOrderMainSearchCriteria();
            criteria.ResetAll();
            criteria.Search = choice;
            criteria.SeachValue = value;
            criteria.SearchAt = SearchDictionary.SearchAtEnumAdv.Beginning;
            criteria.DateRangeFrom = from;
            criteria.DateRangeTo = to;
            using (LorraniaDataContext dataContext = Offline.Context())
                return Offline.Sql(dataContext, WorkOrderDao.FindByCriteria(dataContext, criteria, 7));
        }

        [Fact]
        public void DateChoicesTakeTheDateBranchAndSearchTheirRange()
        {
            // A count of 9 proves that every date-branch choice appears in the dictionary.
            List<SearchType> dateChoices = Choices.Where(choice => DateOnlyBranch.Contains(choice)).ToList();
            Assert.Equal(9, dateChoices.Count);
            foreach (SearchType choice in dateChoices)
            {
                string sql = Sql(choice, string.Empty, new DateTime(2024, 3, 1), new DateTime(2024, 4, 1));
                // The range is inclusive at the from date and exclusive at the to date.
                Assert.Contains(">= '03/01/2024 00:00:00'", sql);
                Assert.Contains("< '04/01/2024 00:00:00'", sql);
            }
        }

        [Fact]
        public void PartNumberAndDescriptionTakeTheTextBranch()
        {
            // The offered choices that match OPERATIONREF and PROBLEMDESCRIPTION must equal
            // PartDescription and PartNumber, so these assertions hold only if the paired names
            // carry the same enum values.
            Assert.Equal(new[] { SearchType.PartDescription, SearchType.PartNumber },
                Choices.Where(choice => TextAtPositionBranch.Contains(choice)).OrderBy(choice => choice).ToArray());
            Assert.Contains("[t0].[PartNumber] LIKE 'BRKT%'", Sql(SearchType.OPERATIONREF, "BRKT", DateTime.MinValue, DateTime.MinValue));
            Assert.Contains("[t0].[ItemDescription] LIKE 'BRKT%'", Sql(SearchType.PROBLEMDESCRIPTION, "BRKT", DateTime.MinValue, DateTime.MinValue));
        }
    }

    /// <summary>The MRP run's sales order rows: MRPQueryOptions reads the keys it stores as foreign keys.</summary>
    public class MrpQueryKeyTests
    {
        [Fact]
        public void SalesOrderLineQuerySelectsTheSalesOrderAndRouterKeys()
        {
            // Each selected column is aliased as Table_Column; the test pins the two key aliases.
            string select = new MRPQueryDao().SetSQLSSelect();
            Assert.Contains("so.SalesOrderPK AS SalesOrder_SalesOrderPK", select);
            Assert.Contains("rt.RouterPK AS Router_RouterPK", select);
        }
    }

    /// <summary>The fill of "Manage Fab Quantities For Common Parts" against the release save's pruning.</summary>
    public class CommonAssemblyFabQuantityTests
    {
        [Fact]
        public void CommonAssemblyKeepsItsFabricationWhileItsCommonChildIsFabricatedOnce()
        {
            // Router 2 hangs under the work order's router 1 twice, and router 3 hangs under
            // router 2 twice, with quantities 10 and 20 at each level.
            WorkOrderRelease workOrder = new WorkOrderRelease { RouterFK = 1, QuantityToFabricate = 10 };
            WorkOrderRelease assembly1 = new WorkOrderRelease { RouterFK = 2, ParentRouterFK = 1, QuantityToFabricate = 10 };
            WorkOrderRelease assembly2 = new WorkOrderRelease { RouterFK = 2, ParentRouterFK = 1, QuantityToFabricate = 20 };
            WorkOrderRelease child1 = new WorkOrderRelease { RouterFK = 3, ParentRouterFK = 2, QuantityToFabricate = 10 };
            WorkOrderRelease child2 = new WorkOrderRelease { RouterFK = 3, ParentRouterFK = 2, QuantityToFabricate = 20 };

            WorkOrderReleaseUtil.ManageFabQuantitiesForCommonParts(new List<WorkOrderRelease> { workOrder, assembly1, child1, assembly2, child2 });

            // The repeated assembly keeps both of its own quantities, 10 and 20, and is not
            // merged.
            Assert.Equal(new decimal?[] { 10, 20 }, new[] { assembly1.QuantityToFabricate, assembly2.QuantityToFabricate });
            // The repeated child is merged: the first gets 10 + 20 = 30 to fabricate, and the
            // second fabricates 0 and pulls its 20 instead.
            Assert.Equal(new decimal?[] { 30, 0, 20 }, new[] { child1.QuantityToFabricate, child2.QuantityToFabricate, child2.QuantityToPull });
        }
    }
}
