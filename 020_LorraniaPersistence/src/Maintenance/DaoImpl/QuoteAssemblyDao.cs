/*
 * Reads and deletes QuoteAssembly rows through LINQ to SQL, and decides which related entities
 * come back already loaded with them. Each finder compiles its query once into a static property
 * on first use and reuses it for every later call. Each call then opens a fresh
 * LorraniaDataContext with object tracking off, assigns a DataLoadOptions set built by
 * SetupLoadOptions, and materializes the results before the context is disposed. Finders that take
 * an optional parent id keep two compiled queries and pick one according to whether the parent id
 * is null. Delete is the only write path: a stored procedure runs first, then an entity delete,
 * both inside one LorraniaTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Data access for QuoteAssembly entities. The instance LoadOptions set in the constructor is
    /// the default shape for finders that have no static options of their own.
    /// </summary>
    public class QuoteAssemblyDao : BaseDao<QuoteAssembly>, IQuoteAssemblyDao
    {
        /// <summary>
        /// Passing null to SetupLoadOptions selects every association the method knows. Finders
        /// that use the instance LoadOptions therefore return fully populated graphs.
        /// </summary>
        public QuoteAssemblyDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Returns String.Empty when the delete succeeds. A failure in the procedure, the attach or
        /// SubmitChanges is rethrown to the caller, so callers see an exception rather than a
        /// result string.
        /// </summary>
        public override string Delete(QuoteAssembly e)
        {
            string deleteResult = String.Empty;
            // The context comes from the transaction object, so the procedure call and
            // SubmitChanges share one transaction scope.
            using (LorraniaTransaction tran = new LorraniaTransaction())
            {
                using (LorraniaDataContext dc = tran.DataContext)
                {
                    try
                    {
                        // Removes the child quote assemblies of e by its Id before the row for e
                        // is deleted, so both deletions fall inside the same transaction.
                        dc.ExecuteCommand("exec usp_DeleteChildQuoteAssembly {0}", e.Id);
                        // Entities returned by this class's finders come from contexts with
                        // tracking off, so they are detached. LINQ to SQL requires the entity to
                        // be attached before DeleteOnSubmit will accept it.
                        dc.QuoteAssemblies.Attach(e);
                        dc.QuoteAssemblies.DeleteOnSubmit(e);
                        dc.SubmitChanges();
                        // Reached only after both the procedure and SubmitChanges succeed. If
                        // either throws, Complete is skipped.
                        tran.Complete();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            return deleteResult;
        }

        /// <summary>
        /// Turns the boolean flags of a QuoteAssemblyDataLoadOptions into LINQ to SQL LoadWith
        /// rules. A null argument loads every association listed in the else branch. A non-null
        /// argument loads only the flags set to true, so a fresh options object with no flags set
        /// yields an empty DataLoadOptions.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();
            // Each flag is tested on its own, so any combination is allowed. For example,
            // FindByQuoteId2 sets nine flags and gets nine LoadWith rules.
            if (loadOptions != null)
            {
                if (loadOptions.ParentQuoteLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Quote1);
                }

                if (loadOptions.OperationLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Operation);
                }
                
                // This rule is keyed on Operation, not QuoteAssembly. It only takes effect when
                // Operation objects are loaded, such as when OperationLoadWithQuoteAssembly is
                // also set.
                if (loadOptions.WorkCenterLoadWithOperation)
                {
                    options.LoadWith<Operation>(operation1 => operation1.WorkCenter);
                }

                if (loadOptions.SetupFormulaLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.OperationFormula1);
                }

                if (loadOptions.RunFormulaLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.OperationFormula);
                }

                if (loadOptions.ItemLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Item);
                }

                // The Item-level rules here and below are chained through Item. Without
                // ItemLoadWithQuoteAssembly or ItemLoadWithQuote, no Item is loaded for them to
                // apply to.
                if (loadOptions.ItemInventoryLoadWithItem)
                {
                    options.LoadWith<Item>(item1 => item1.ItemInventory);
                }

                if (loadOptions.ItemTypeLoadWithItem)
                {
                    options.LoadWith<Item>(item1 => item1.ItemType);
                }

                if (loadOptions.PartyLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Party);
                }

                if (loadOptions.ItemQuoteLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Quote);
                }

                // Loads the Item of the Quote reached through the Quote association, a second path
                // to Item besides QuoteAssembly.Item.
                if (loadOptions.ItemLoadWithQuote)
                {
                    options.LoadWith<Quote>(quote1 => quote1.Item);
                }

                if (loadOptions.UnitOfMeasureSetLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.UnitOfMeasureSet);
                }

                if (loadOptions.CalculationTypeLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.CalculationType);
                }

                if (loadOptions.RequestForQuoteLineLoadWithQuoteAssembly)
                {
                    options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.RequestForQuoteLine);
                }
            }
            else
            {
                // Same association set as enabling every flag above, in the same order.
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Quote1);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Operation);
                options.LoadWith<Operation>(operation1 => operation1.WorkCenter);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.OperationFormula1);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.OperationFormula);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Item);
                options.LoadWith<Item>(item1 => item1.ItemInventory);
                options.LoadWith<Item>(item1 => item1.ItemType);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Party);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.Quote);
                options.LoadWith<Quote>(quote1 => quote1.Item);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.UnitOfMeasureSet);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.CalculationType);
                options.LoadWith<QuoteAssembly>(quoteAssembly1 => quoteAssembly1.RequestForQuoteLine);
            }
            return options;
        }

        #region FindFirstByQuoteId Members
        /// <summary>
        /// Static, so the compiled query is shared by all instances of this class. It stays null
        /// until the first call of FindFirstByQuoteId.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<QuoteAssembly>> FindFirstByQuoteIdCompiledQuery { get; set; }
        public QuoteAssembly FindFirstByQuoteId(int id)
        {
            QuoteAssembly quoteAssembly = null;
            // Compiling once avoids translating the LINQ expression to SQL on every call. Later
            // calls skip this block.
            if (FindFirstByQuoteIdCompiledQuery == null)
            {
                FindFirstByQuoteIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == id1
                    select quoteAssembly1);
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, returned entities are read-only snapshots, and LINQ to SQL
                // also disables deferred loading. Only the associations named in the load options
                // are populated.
                dataContext.ObjectTrackingEnabled = false;
                // LINQ to SQL requires load options to be set before the context runs its first
                // query, so this assignment must stay ahead of the query call.
                dataContext.LoadOptions = LoadOptions;
                // The int id converts implicitly to the int? parameter. The query has no ordering,
                // so which matching row comes first is left to the database. The result is null
                // when the quote has no assemblies.
                quoteAssembly = FindFirstByQuoteIdCompiledQuery(dataContext, id).FirstOrDefault<QuoteAssembly>();
            }
            return quoteAssembly;
        }
        #endregion

        #region FindImmediatlyChildernOperationAndBom Members
        public static Func<LorraniaDataContext, int?, IQueryable<QuoteAssembly>> FindImmediatlyChildernOperationAndBomQuery { get; set; }
        /// <summary>
        /// Returns the quote's assemblies that have neither a parent assembly nor an ItemQuoteFK.
        /// The list is empty, not null, when nothing matches.
        /// </summary>
        public List<QuoteAssembly> FindImmediatlyChildernOperationAndBom(int id)
        {
            List<QuoteAssembly> quoteAssemblyList = null;
            if (FindImmediatlyChildernOperationAndBomQuery == null)
            {
                // The null tests are written as literals in the query, so they translate to IS
                // NULL in SQL.
                FindImmediatlyChildernOperationAndBomQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == id1
                    where quoteAssembly1.ParentQuoteAssemblyFK == null
                    where quoteAssembly1.ItemQuoteFK == null
                    select quoteAssembly1);
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query while the context is still open. Deferred enumeration
                // after the using block would fail on a disposed context.
                quoteAssemblyList = FindImmediatlyChildernOperationAndBomQuery(dataContext, id).ToList();

            }
            return quoteAssemblyList;
        }
        #endregion

        #region FindByBOMId Members

        public static Func<LorraniaDataContext, int?, IQueryable<QuoteAssembly>> FindByBOMIdCompiledQuery { get; set; }
        /// <summary>
        /// Static options for FindByBOMId only. They are built in the same first-call block that
        /// compiles the query.
        /// </summary>
        public static DataLoadOptions FindByBOMIdCompiledQueryLoadOptions { get; set; }
        /// <summary>
        /// Looks up a single assembly by its primary key and returns null when no row matches. Only
        /// Item, ItemType, ItemInventory, UnitOfMeasureSet, CalculationType and Party are loaded
        /// with it.
        /// </summary>
        public QuoteAssembly FindByBOMId(int id)
        {
            QuoteAssembly quoteAssembly = null;
            if (FindByBOMIdCompiledQuery == null)
            {
                FindByBOMIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteAssemblyPK == id1
                    select quoteAssembly1);

                // These six flags give a narrower graph than the all-associations default in the
                // instance LoadOptions.
                BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions quoteAssemblyDataLoadOptions = new BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions();
                quoteAssemblyDataLoadOptions.ItemLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.ItemTypeLoadWithItem = true;
                quoteAssemblyDataLoadOptions.ItemInventoryLoadWithItem = true;
                quoteAssemblyDataLoadOptions.UnitOfMeasureSetLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.CalculationTypeLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.PartyLoadWithQuoteAssembly = true;
                FindByBOMIdCompiledQueryLoadOptions = SetupLoadOptions(quoteAssemblyDataLoadOptions);

            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // Uses the static options, not the instance LoadOptions, so this result's shape
                // does not depend on the constructor.
                dataContext.LoadOptions = FindByBOMIdCompiledQueryLoadOptions;
                quoteAssembly = FindByBOMIdCompiledQuery(dataContext, id).FirstOrDefault<QuoteAssembly>();

            }
            return quoteAssembly;
        }
        #endregion
        #region FindByQuoteId Members

        public static Func<LorraniaDataContext, int?, IOrderedQueryable<QuoteAssembly>> FindByQuoteIdCompiledQuery { get; set; }
        /// <summary>
        /// Returns every assembly of the quote with the full default graph, ordered by ItemQuoteFK
        /// then ParentQuoteFK.
        /// </summary>
        public List<QuoteAssembly> FindByQuoteId(int id)
        {
            List<QuoteAssembly> quoteAssemblyList = null;
            if (FindByQuoteIdCompiledQuery == null)
            {
                // SQL Server sorts NULL first in ascending order, so rows with no ItemQuoteFK come
                // before rows that have one.
                FindByQuoteIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == id1
                    orderby quoteAssembly1.ItemQuoteFK, quoteAssembly1.ParentQuoteFK
                    select quoteAssembly1);

            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                quoteAssemblyList = FindByQuoteIdCompiledQuery(dataContext, id).ToList();
            }
            return quoteAssemblyList;
        }
        #endregion
        #region FindByQuoteId2 Members
        public static Func<LorraniaDataContext, int?, IOrderedQueryable<QuoteAssembly>> FindByQuoteId2CompiledQuery { get; set; }
        /// <summary>
        /// Static options for FindByQuoteId2, built once together with its compiled query.
        /// </summary>
        public static DataLoadOptions FindByQuoteId2CompiledQueryLoadOptions { get; set; }
        /// <summary>
        /// Same filter and ordering as FindByQuoteId, but with the loaded associations reduced to
        /// the nine flags set below. Party, RequestForQuoteLine, the parent Quote1, WorkCenter and
        /// ItemInventory are among those left out.
        /// </summary>
        public List<QuoteAssembly> FindByQuoteId2(int id)
        {
            List<QuoteAssembly> quoteAssemblyList = null;
            if (FindByQuoteId2CompiledQuery == null)
            {
                // The options are built before the query is compiled, and both are created inside
                // the one null check on the query.
                BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions quoteAssemblyDataLoadOptions = new BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions();
                quoteAssemblyDataLoadOptions.OperationLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.SetupFormulaLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.RunFormulaLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.ItemLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.ItemLoadWithQuote = true;
                quoteAssemblyDataLoadOptions.ItemTypeLoadWithItem = true;
                quoteAssemblyDataLoadOptions.ItemQuoteLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.UnitOfMeasureSetLoadWithQuoteAssembly = true;
                quoteAssemblyDataLoadOptions.CalculationTypeLoadWithQuoteAssembly = true;
                FindByQuoteId2CompiledQueryLoadOptions = SetupLoadOptions(quoteAssemblyDataLoadOptions);

                FindByQuoteId2CompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == id1
                    orderby quoteAssembly1.ItemQuoteFK, quoteAssembly1.ParentQuoteFK
                    select quoteAssembly1);

            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = FindByQuoteId2CompiledQueryLoadOptions;
                quoteAssemblyList = FindByQuoteId2CompiledQuery(dataContext, id).ToList();

            }
            return quoteAssemblyList;
        }
        #endregion
        #region FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId Members

        public static Func<LorraniaDataContext, int?, IOrderedQueryable<QuoteAssembly>> FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery { get; set; }
        /// <summary>
        /// Two compiled queries are kept for the null and non-null parent cases, because a
        /// parameter holding null compares as "= NULL" in SQL and matches no rows.
        /// </summary>
        public static Func<LorraniaDataContext, int?, int?, IOrderedQueryable<QuoteAssembly>> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdCompiledQuery { get; set; }

        /// <summary>
        /// Returns the operation rows (OperationFK not null) of a quote under one parent assembly,
        /// ordered by SequenceNumber. A null parentQuoteAssemblyId selects the top-level rows.
        /// </summary>
        public List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId)
        {
            List<QuoteAssembly> quoteAssemblyList = null;
            // Each query has its own null check, so either one can be compiled independently of
            // the other.
            if (FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery == null)
            {
                FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? quoteId1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == quoteId1 && quoteAssembly1.ParentQuoteAssemblyFK == null && quoteAssembly1.OperationFK != null
                    orderby quoteAssembly1.SequenceNumber
                    select quoteAssembly1);
            }

            if (FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdCompiledQuery == null)
            {
                FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? quoteId1, int? parentQuoteAssemblyId1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == quoteId1 && quoteAssembly1.ParentQuoteAssemblyFK == parentQuoteAssemblyId1 && quoteAssembly1.OperationFK != null
                    orderby quoteAssembly1.SequenceNumber
                    select quoteAssembly1);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // Example: quoteId 5 with parent null uses the IS NULL query, while quoteId 5 with
                // parent 12 uses the parameter query with ParentQuoteAssemblyFK = 12.
                if (!(parentQuoteAssemblyId.HasValue))
                {
                    quoteAssemblyList = FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery(dataContext, quoteId).ToList();
                }
                else
                {
                    quoteAssemblyList = FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdCompiledQuery(dataContext, quoteId, parentQuoteAssemblyId).ToList();
                }

            }

            return quoteAssemblyList;
        }
        #endregion
        #region FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly Members
        public static Func<LorraniaDataContext, int?, IOrderedQueryable<QuoteAssembly>> FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdSequenceOnlyCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, int?, IOrderedQueryable<QuoteAssembly>> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQuery { get; set; }
        /// <summary>
        /// Static options that load only Operation, kept apart from the instance LoadOptions.
        /// </summary>
        public static DataLoadOptions FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQueryLoadOptions { get; set; }
        /// <summary>
        /// Same filtering, ordering and null-parent split as
        /// FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyId, but each result carries
        /// just its Operation association.
        /// </summary>
        public List<QuoteAssembly> FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnly(int quoteId, int? parentQuoteAssemblyId)
        {
            List<QuoteAssembly> quoteAssemblyList = null;
            // Guarded separately from the two queries, so the options are built on the first call
            // whichever query branch that call needs.
            if (FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQueryLoadOptions == null)
            {
                BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions quoteAssemblyDataLoadOptions = new BusinessObjects.LoadOptions.QuoteAssemblyDataLoadOptions();
                quoteAssemblyDataLoadOptions.OperationLoadWithQuoteAssembly = true;
                FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQueryLoadOptions = SetupLoadOptions(quoteAssemblyDataLoadOptions);
            }
            if (FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdSequenceOnlyCompiledQuery == null)
            {
                FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdSequenceOnlyCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? quoteId1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == quoteId1 && quoteAssembly1.ParentQuoteAssemblyFK == null && quoteAssembly1.OperationFK != null
                    orderby quoteAssembly1.SequenceNumber
                    select quoteAssembly1);
            }

            if (FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQuery == null)
            {
                FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? quoteId1, int? parentQuoteAssemblyId1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == quoteId1 && quoteAssembly1.ParentQuoteAssemblyFK == parentQuoteAssemblyId1 && quoteAssembly1.OperationFK != null
                    orderby quoteAssembly1.SequenceNumber
                    select quoteAssembly1);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // Because tracking is off, every association except Operation stays unloaded on
                // the returned entities.
                dataContext.LoadOptions = FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQueryLoadOptions;
                if (!(parentQuoteAssemblyId.HasValue))
                {
                    quoteAssemblyList = FindQuoteAssemblyOperationByQuoteIdAndNullParentQuoteAssemblyIdSequenceOnlyCompiledQuery(dataContext, quoteId).ToList();
                }
                else
                {
                    quoteAssemblyList = FindQuoteAssemblyOperationByQuoteIdAndParentQuoteAssemblyIdSequenceOnlyCompiledQuery(dataContext, quoteId, parentQuoteAssemblyId).ToList();
                }

            }

            return quoteAssemblyList;
        }
        #endregion
        #region FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId Members

        public static Func<LorraniaDataContext, int?, IOrderedQueryable<QuoteAssembly>> FindQuoteAssemblyBillOfMaterialByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, int?, IOrderedQueryable<QuoteAssembly>> FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyIdCompiledQuery { get; set; }

        /// <summary>
        /// Returns the rows without an operation (OperationFK null) of a quote under one parent
        /// assembly, ordered by ItemQuoteFK then ParentQuoteFK. A null parent id selects the
        /// top-level rows, and the full default graph is loaded.
        /// </summary>
        public List<QuoteAssembly> FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyId(int quoteId, int? parentQuoteAssemblyId)
        {
            List<QuoteAssembly> quoteAssemblyList = null;
            if (FindQuoteAssemblyBillOfMaterialByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery == null)
            {
                // This query and the one below differ only in how the parent is matched.
                // OperationFK == null is the opposite of the operation finders' test, so these
                // results and theirs never share a row for the same quote and parent.
                FindQuoteAssemblyBillOfMaterialByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? quoteId1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == quoteId1 && quoteAssembly1.ParentQuoteAssemblyFK == null && quoteAssembly1.OperationFK == null
                    orderby quoteAssembly1.ItemQuoteFK, quoteAssembly1.ParentQuoteFK
                    select quoteAssembly1);
            }

            if (FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyIdCompiledQuery == null)
            {
                FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? quoteId1, int? parentQuoteAssemblyId1) =>
                    from quoteAssembly1 in dataContext1.QuoteAssemblies
                    where quoteAssembly1.QuoteFK == quoteId1 && quoteAssembly1.ParentQuoteAssemblyFK == parentQuoteAssemblyId1 && quoteAssembly1.OperationFK == null
                    orderby quoteAssembly1.ItemQuoteFK, quoteAssembly1.ParentQuoteFK
                    select quoteAssembly1);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // The same null-parent branching as the operation finders, needed for the same SQL
                // NULL comparison reason.
                if (!(parentQuoteAssemblyId.HasValue))
                {
                    quoteAssemblyList = FindQuoteAssemblyBillOfMaterialByQuoteIdAndNullParentQuoteAssemblyIdCompiledQuery(dataContext, quoteId).ToList();
                }
                else
                {
                    quoteAssemblyList = FindQuoteAssemblyBillOfMaterialByQuoteIdAndParentQuoteAssemblyIdCompiledQuery(dataContext, quoteId, parentQuoteAssemblyId).ToList();
                }

            }

            return quoteAssemblyList;
        }
        #endregion
    }
}
