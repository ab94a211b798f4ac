/*
 * Reads RequestForQuoteLine rows with LINQ to SQL compiled queries, one filtering lines by their
 * request-for-quote key and one by their item key. Each finder builds its expression tree and its
 * DataLoadOptions on first use and keeps both in static properties, so every instance of the DAO
 * shares one compiled delegate and one options object per query. Each call opens a fresh
 * LorraniaDataContext with tracking off, applies the stored options, runs the delegate and copies
 * the results into a list before the context is disposed. CompileFunction forces the first build
 * ahead of time, and SetupLoadOptions turns a flags object into the eager-load graph used by the
 * constructor and both finders.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using LinqKit;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class RequestForQuoteLineDao : BaseDao<RequestForQuoteLine>, IRequestForQuoteLineDao
    {
        #region findByRequestForQuoteId

        #region Compiled Query

        /// <summary>
        /// Null until FindByRequestForQuoteId first runs; after that it maps a context and a
        /// request-for-quote key to the matching lines. The int? key type matches
        /// RequestForQuoteFK, so the equality in the tree needs no conversion.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<RequestForQuoteLine>> FindByRequestForQuoteIdCompiledQuery { get; set; }

        /// <summary>
        /// Options the compiled query above is always run with; reusing this one instance keeps
        /// every run on the options of the first run, to which LINQ to SQL ties a compiled query.
        /// </summary>
        public static DataLoadOptions FindByRequestForQuoteIdCompiledQueryLoadOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Serialises the check-and-build in FindByRequestForQuoteId so that concurrent first
        /// callers compile the query once.
        /// </summary>
        private static readonly object FindByRequestForQuoteIdCompiledQueryLock = new object();

        #endregion

        public RequestForQuoteLineDao()
        {
            // Instance default options load the full graph (SetupLoadOptions with null); the
            // finders below run with their own static options instead.
            LoadOptions = SetupLoadOptions(null);
        }


        /// <summary>
        /// Precompiles a named query once. A name already in CompiledFunctionNameList is ignored,
        /// FindByRequestForQuoteId is handled here, and any other name, FindByItemId included, goes
        /// to the base class.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string _value = CompiledFunctionNameList.Where(
                functionName1 => functionName1 == functionName
                ).
                FirstOrDefault();

            if (null == _value)
            {
                if (functionName == "FindByRequestForQuoteId")
                {
                    // Calling the finder builds and caches the compiled query as a side effect; -1
                    // is only a placeholder key and the list is discarded, though a context is
                    // still opened and the query still runs.
                    FindByRequestForQuoteId(-1);
                    // Reached only if the call above returns, so a failed build leaves the name
                    // unrecorded and a later call retries.
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }


                base.CompileFunction(functionName);
            }
        }

        /// <summary>
        /// Builds the eager-load graph: with null every association below is loaded, otherwise only
        /// those whose flag equals true. Options on Item and Kit apply to any Item or Kit the
        /// context materialises, so they matter only when items or kits are loaded. For example,
        /// setting only ItemLoadWithRequestForQuoteLine and ItemTypeLoadWithItem loads each line's
        /// Item and that Item's ItemType, but not its ItemInventory.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(RequestForQuoteLineDataLoadOptions loadOptions)
        {
            DataLoadOptions _dataLoadOptions = new DataLoadOptions();

            if (null != loadOptions)
            {

                if (loadOptions.ItemLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.Item
                            );

                if (loadOptions.ItemInventoryLoadWithItem == true)
                    _dataLoadOptions.LoadWith<Item>(
                        item1 => item1.ItemInventory
                        );

                if (loadOptions.ItemTypeLoadWithItem == true)
                    _dataLoadOptions.LoadWith<Item>(
                        item1 => item1.ItemType
                        );

                if (loadOptions.PriceTypeLoadWithItem == true)
                    _dataLoadOptions.LoadWith<Item>(
                        item1 => item1.PriceType
                        );

                if (loadOptions.KitComponentsShowTypeLoad == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.KitComponentsShowType);

                if (loadOptions.QuoteLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.Quote);

                // This flag loads the UnitOfMeasureSet association; the next flag loads
                // UnitOfMeasureSet1.
                if (loadOptions.AlternativeUnitOfMeasureSetLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.UnitOfMeasureSet);

                if (loadOptions.UnitOfMeasureSetLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.UnitOfMeasureSet1);

                if (loadOptions.UserLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.User);

                if (loadOptions.PriceTypeLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.PriceType);

                if (loadOptions.KitsLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.Kits);

                if (loadOptions.ItemLoadWithKits == true)
                    _dataLoadOptions.LoadWith<Kit>(
                        kits => kits.Item
                        );

                if (loadOptions.RequestForQuoteLoadWithRequestForQuoteLine == true)
                    _dataLoadOptions.LoadWith<RequestForQuoteLine>
                        (requestForQuoteLine1 => requestForQuoteLine1.RequestForQuote);

            }
            else
            {
                // Null means the full graph, the same result as a flags object with every flag
                // true.
                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.Item
                        );

                _dataLoadOptions.LoadWith<Item>(
                    item1 => item1.ItemInventory
                    );


                _dataLoadOptions.LoadWith<Item>(
                    item1 => item1.ItemType
                    );


                _dataLoadOptions.LoadWith<Item>(
                    item1 => item1.PriceType
                    );

                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.KitComponentsShowType);

                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.Quote);

                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.UnitOfMeasureSet);

                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.UnitOfMeasureSet1);


                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.User);

                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.PriceType);

                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.Kits);


                _dataLoadOptions.LoadWith<Kit>(
                    kits1 => kits1.Item
                    );


                _dataLoadOptions.LoadWith<RequestForQuoteLine>
                    (requestForQuoteLine1 => requestForQuoteLine1.RequestForQuote);


            }

            // A new DataLoadOptions is made per call; once assigned to a context, LINQ to SQL
            // freezes it against further LoadWith calls.
            return _dataLoadOptions;
        }

        /// <summary>
        /// Returns lines whose RequestForQuoteFK equals id, with UnitOfMeasureSet,
        /// UnitOfMeasureSet1, Item, PriceType and Quote loaded eagerly but none of Item's own
        /// children. An unmatched id yields an empty list, not null.
        /// </summary>
        public List<RequestForQuoteLine> FindByRequestForQuoteId(int id)
        {
            List<RequestForQuoteLine> _returnList = null;

            // The lock covers only the build; the query itself runs outside it, so calls made
            // after compilation run in parallel.
            lock (FindByRequestForQuoteIdCompiledQueryLock)
            if (FindByRequestForQuoteIdCompiledQuery == null)
            {
                RequestForQuoteLineDataLoadOptions _dataLoadOptions =
                    new RequestForQuoteLineDataLoadOptions()
                    {
                        AlternativeUnitOfMeasureSetLoadWithRequestForQuoteLine = true,
                        UnitOfMeasureSetLoadWithRequestForQuoteLine = true,
                        ItemLoadWithRequestForQuoteLine = true,
                        PriceTypeLoadWithRequestForQuoteLine = true,
                        QuoteLoadWithRequestForQuoteLine = true
                    };

                FindByRequestForQuoteIdCompiledQueryLoadOptions = SetupLoadOptions(_dataLoadOptions);

                // Parameters of the outer lambda (context and key) and of the Where and Select
                // lambdas; each must be the same instance wherever the tree references it.
                ParameterExpression _parameterExpression = Expression.Parameter
                    (typeof(LorraniaDataContext), "dataContext1");

                ParameterExpression _parameterExpressionId = Expression.Parameter
                        (typeof(int?), "id1");

                ParameterExpression _parameterExpressionWhere = Expression.Parameter
                        (typeof(RequestForQuoteLine), "requestForQuoteLine1");

                ParameterExpression _parameterExpressionSelect = Expression.Parameter
                        (typeof(RequestForQuoteLine), "requestForQuoteLine");

                // Hand-built form of dataContext1.RequestForQuoteLines.Where(l =>
                // l.RequestForQuoteFK == id1).Select(l => l). The reflection predicates pick the
                // Queryable overloads taking Expression<Func<T,TResult>> and
                // Expression<Func<T,bool>>, excluding those whose lambda also receives an int
                // index; Single throws unless exactly one overload matches. Expression.Quote keeps
                // the inner lambdas as trees so they can be translated to SQL.
                FindByRequestForQuoteIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<RequestForQuoteLine>>(
                Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<RequestForQuoteLine>>>
                (
                Expression.Call(null,
                typeof(Queryable).GetMethods().Single
                (m => m.Name == "Select" &&
                    m.IsGenericMethodDefinition &&
                    m.IsStatic &&
                    m.GetGenericArguments().Length == 2 &&
                    m.GetParameters().Length == 2 &&
                    m.ReturnType == typeof(IQueryable<>).MakeGenericType(
                    m.GetGenericArguments()[1]) &&
                    m.GetParameters().Select(p => p.ParameterType).SequenceEqual(
                    new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) }))
                    .MakeGenericMethod(typeof(RequestForQuoteLine), typeof(RequestForQuoteLine)),

                    new Expression[] { Expression.Call(null, typeof(Queryable).GetMethods().Single
                    (m => m.Name == "Where" &&
                        m.IsGenericMethodDefinition &&
                        m.IsStatic &&
                        m.GetGenericArguments().Length == 1 &&
                        m.GetParameters().Length == 2 &&
                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(
                        m.GetGenericArguments()[0]) &&
                        m.GetParameters().Select(p => p.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(
                            m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(
                            typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(RequestForQuoteLine)),
                            new Expression[] { Expression.Property(_parameterExpression, typeof(LorraniaDataContext).GetMethod("get_RequestForQuoteLines")),
                                Expression.Quote(Expression.Lambda<Func<RequestForQuoteLine, bool>>(Expression.Equal(Expression.Property(_parameterExpressionWhere, typeof(RequestForQuoteLine).GetMethod("get_RequestForQuoteFK")), _parameterExpressionId), _parameterExpressionWhere)) }),
                            Expression.Quote(Expression.Lambda<Func<RequestForQuoteLine, RequestForQuoteLine>>(_parameterExpressionSelect, _parameterExpressionSelect)) }),
                            _parameterExpression, _parameterExpressionId
                ));
            }


            // A context per call; ToList runs inside the using block because the deferred query
            // cannot execute once the context is disposed.
            using (LorraniaDataContext _dataContext = new LorraniaDataContext())
            {
                // Returned entities are not change-tracked, and with tracking off deferred loading
                // is disabled too, so associations outside the load options stay unloaded.
                _dataContext.ObjectTrackingEnabled = false;

                // Must be set before the query runs on this context.
                _dataContext.LoadOptions = FindByRequestForQuoteIdCompiledQueryLoadOptions;

                // id converts implicitly to the delegate's int? parameter, so the key is never
                // null here.
                _returnList = FindByRequestForQuoteIdCompiledQuery(_dataContext, id).ToList();
            }

            return _returnList;
        }

        #endregion

        #region findByItemId

        #region Compiled Query

        /// <summary>
        /// Null until FindByItemId first runs; its key is int, so the tree converts it to int? to
        /// compare with ItemFK.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<RequestForQuoteLine>> FindByItemIdCompiledQuery { get; set; }

        public static DataLoadOptions FindByItemIdCompiledQueryLoadOptions
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Returns lines whose ItemFK equals itemId, each with its RequestForQuote loaded; the
        /// delegate and options are built on first call and shared afterwards. Lines with no item
        /// never match, and an unmatched id yields an empty list.
        /// </summary>
        public List<RequestForQuoteLine> FindByItemId(int itemId)
        {
            List<RequestForQuoteLine> _returnList = null;

            if (FindByItemIdCompiledQuery == null)
            {
                RequestForQuoteLineDataLoadOptions _dataLoadOptions =
                    new RequestForQuoteLineDataLoadOptions()
                    {
                        RequestForQuoteLoadWithRequestForQuoteLine = true
                    };

                FindByItemIdCompiledQueryLoadOptions = SetupLoadOptions(_dataLoadOptions);

                ParameterExpression _parameterExpression = Expression.Parameter
                    (typeof(LorraniaDataContext), "dataContext1");

                ParameterExpression _parameterExpressionId = Expression.Parameter
                        (typeof(int), "itemId1");

                ParameterExpression _parameterExpressionWhere = Expression.Parameter
                        (typeof(RequestForQuoteLine), "requestForQuoteLine1");

                ParameterExpression _parameterExpressionSelect = Expression.Parameter
                        (typeof(RequestForQuoteLine), "requestForQuoteLine");

                // Same Where/Select shape as the request-for-quote query; Expression.Convert lifts
                // the int key because Expression.Equal needs operands of one type.
                FindByItemIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int, IQueryable<RequestForQuoteLine>>(
                Expression.Lambda<Func<LorraniaDataContext, int, IQueryable<RequestForQuoteLine>>>
                (
                Expression.Call(null,
                typeof(Queryable).GetMethods().Single
                (m => m.Name == "Select" &&
                    m.IsGenericMethodDefinition &&
                    m.IsStatic &&
                    m.GetGenericArguments().Length == 2 &&
                    m.GetParameters().Length == 2 &&
                    m.ReturnType == typeof(IQueryable<>).MakeGenericType(
                    m.GetGenericArguments()[1]) &&
                    m.GetParameters().Select(p => p.ParameterType).SequenceEqual(
                    new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) }))
                    .MakeGenericMethod(typeof(RequestForQuoteLine), typeof(RequestForQuoteLine)),

                    new Expression[] { Expression.Call(null, typeof(Queryable).GetMethods().Single
                    (m => m.Name == "Where" &&
                        m.IsGenericMethodDefinition &&
                        m.IsStatic &&
                        m.GetGenericArguments().Length == 1 &&
                        m.GetParameters().Length == 2 &&
                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(
                        m.GetGenericArguments()[0]) &&
                        m.GetParameters().Select(p => p.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(
                            m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(
                            typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(RequestForQuoteLine)),
                            new Expression[] { Expression.Property(_parameterExpression, typeof(LorraniaDataContext).GetMethod("get_RequestForQuoteLines")),
                                Expression.Quote(Expression.Lambda<Func<RequestForQuoteLine, bool>>(Expression.Equal(Expression.Property(_parameterExpressionWhere, typeof(RequestForQuoteLine).GetMethod("get_ItemFK")), Expression.Convert(_parameterExpressionId, typeof(int?))), _parameterExpressionWhere)) }),
                            Expression.Quote(Expression.Lambda<Func<RequestForQuoteLine, RequestForQuoteLine>>(_parameterExpressionSelect, _parameterExpressionSelect)) }),
                            _parameterExpression, _parameterExpressionId
                ));
            }


            // Same per-call pattern: fresh untracked context, stored options, list materialised
            // before disposal.
            using (LorraniaDataContext _dataContext = new LorraniaDataContext())
            {
                _dataContext.ObjectTrackingEnabled = false;

                _dataContext.LoadOptions = FindByItemIdCompiledQueryLoadOptions;

                _returnList = FindByItemIdCompiledQuery(_dataContext, itemId).ToList();
            }

            return _returnList;
        }

        #endregion

    }
}
