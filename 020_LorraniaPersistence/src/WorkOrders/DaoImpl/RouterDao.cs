/*
 * Reads Router records through LINQ to SQL, with every finder opening its own short-lived data
 * context that has change tracking off and this DAO's eager-load options applied. Five of the
 * finders build their query once as a hand-made expression tree, compile it with CompiledQuery and
 * keep the delegate in a static property, so every RouterDao instance reuses that first
 * compilation. CompileFunction lets callers warm four of those caches in advance by running the
 * finder once with a throwaway key. FindByCondition instead composes an ordinary query on each
 * call from a search field, a match mode and an optional parent item. The constructor fills
 * LoadOptions with the full set of eager loads from SetupLoadOptions, and every finder copies it
 * onto its context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Reflection;
using System.Data.Linq;

using Lorrania.Persistence.WorkOrders.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;
using RouterSearchByEnum = Lorrania.BusinessObjects.Enums.RouterDictionary.RouterSearchByEnum;
using SearchAtEnumAdv = Lorrania.BusinessObjects.Enums.SearchDictionary.SearchAtEnumAdv;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// LoadOptions and CompiledFunctionNameList are not declared here and are assigned or read as
    /// members inherited from the base class.
    /// </summary>
    public class RouterDao : BaseDao<Router>, IRouterDao
    {
        /// <summary>
        /// These compiled delegates are static, so one copy is shared by every instance and thread.
        /// Each stays null until its finder first runs or CompileFunction warms it, and each takes
        /// a data context plus the search key.
        /// </summary>
        public static Func<LorraniaDataContext, string, Router> FindByRouterNumberCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, Router> FindDefaultByItemIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, Router> FindLastByItemIdCompiledQuery { get; set; }
        /// <summary>
        /// Unlike the other delegates, this one returns an unexecuted query, so the caller must
        /// enumerate it before the data context passed in is disposed.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Router>> FindByItemIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, string, Router> CheckForRouterCompiledQuery { get; set; }

        public RouterDao()
            : base()
        {
            // Passing null selects every default eager load, so routers from this DAO arrive with
            // their User, Party, Division, Item (with its ItemInventory), RouterStatus and User1
            // associations filled.
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Forces compilation of a named query by running its finder once with a throwaway key,
        /// then records the name so that later calls for the same name do nothing. Names with no
        /// branch here, CheckForRouter among them, are passed to the base class. The warm-up calls
        /// really query the database, with an empty router number or an item id of -1, and their
        /// results are discarded.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            // The name is added only after the finder returns, so if the warm-up query throws, the
            // name stays unrecorded and a later call tries again.
            if (CompiledFunctionNameList.Where((string functionName1) => functionName1 == functionName).FirstOrDefault() == null)
            {
                if (functionName == "FindByRouterNumber")
                {
                    FindByRouterNumber(string.Empty);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindDefaultByItemId")
                {
                    FindDefaultByItemId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindLastByItemId")
                {
                    FindLastByItemId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindByItemId")
                {
                    FindByItemId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    base.CompileFunction(functionName);
                }
            }
        }

        /// <summary>
        /// Builds the eager-load rules for a data context. A null argument turns on all seven
        /// loads. Otherwise only the flags set to true add a rule, so an options object with every
        /// flag false yields empty rules. Because the finders disable object tracking, which also
        /// switches off deferred loading, associations left out here are not fetched when accessed
        /// later.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.RouterDataLoadOptions loadOptions)
        {
            DataLoadOptions loadOps = new DataLoadOptions();

            if (loadOptions != null)
            {
                // The flag names do not match the association names: CheckedByUserLoadWithRouter
                // loads User, while UserLoadWithRouter further down loads User1.
                if (loadOptions.CheckedByUserLoadWithRouter)
                    loadOps.LoadWith<Router>(router1 => router1.User);

                if (loadOptions.CustomerLoadWithRouter)
                    loadOps.LoadWith<Router>(router1 => router1.Party);

                if (loadOptions.DivisionLoadWithRouter)
                    loadOps.LoadWith<Router>(router1 => router1.Division);

                if (loadOptions.ItemLoadWithRouter)
                {
                    loadOps.LoadWith<Router>(router1 => router1.Item);
                }

                // This rule is keyed on Item rather than Router, so in these router queries it
                // adds data only when the Item association is loaded as well.
                if (loadOptions.ItemInventoryLoadWithItem)
                    loadOps.LoadWith<Item>(item1 => item1.ItemInventory);

                if (loadOptions.RouterStatusLoadWithRouter)
                    loadOps.LoadWith<Router>(router1 => router1.RouterStatus);

                if (loadOptions.UserLoadWithRouter)
                    loadOps.LoadWith<Router>(router1 => router1.User1);
            }
            else
            {
                //Defaults
                loadOps.LoadWith<Router>(router1 => router1.User);
                loadOps.LoadWith<Router>(router1 => router1.Party);
                loadOps.LoadWith<Router>(router1 => router1.Division);
                loadOps.LoadWith<Router>(router1 => router1.Item);
                loadOps.LoadWith<Item>(item1 => item1.ItemInventory);
                loadOps.LoadWith<Router>(router1 => router1.RouterStatus);
                loadOps.LoadWith<Router>(router1 => router1.User1);
            }

            return loadOps;
        }

        /// <summary>
        /// Returns a router whose RouterNumber equals the argument, or null when none matches. The
        /// compiled delegate is equivalent to dataContext1.Routers.Where(r =&gt; r.RouterNumber ==
        /// n).Select(r =&gt; r).FirstOrDefault(), built only on the first call.
        /// </summary>
        public Router FindByRouterNumber(string routerNumber)
        {
            Router router = null;

            // The compiled delegate depends only on the expression tree and not on any context or
            // argument, so one compilation serves all later calls with any router number.
            if (FindByRouterNumberCompiledQuery == null)
            {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression routerNumber1 = Expression.Parameter(typeof(string), "routerNumber1");

                // Reflection picks the single-argument FirstOrDefault<T>(IQueryable<T>) from the
                // Queryable overloads by requiring exactly one parameter, which rules out the
                // predicate overload, and then closes it over Router. Single throws if the filter
                // matches no method or several.
                MethodInfo firstOrDefaultMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "FirstOrDefault" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 1 && m.ReturnType == m.GetGenericArguments()[0] && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) })).Single().MakeGenericMethod(typeof(Router));

                // Keeps only the Select whose selector is Func<TSource,TResult>, ruling out the
                // overload whose selector also takes an int index, and closes it as
                // Select<Router,Router> for an identity projection.
                MethodInfo selectMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Select" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(Router));

                // The same kind of filter for Where: the predicate must be Func<T,bool>, which
                // rules out the indexed Func<T,int,bool> overload.
                MethodInfo whereMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Where" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).Single().MakeGenericMethod(typeof(Router));

                // Two separate parameters are needed because router1 belongs to the Where
                // predicate and router to the identity Select lambda, and each lambda must declare
                // the parameter it uses.
                ParameterExpression router1Parameter = Expression.Parameter(typeof(Router), "router1");
                ParameterExpression routerParameter = Expression.Parameter(typeof(Router), "router");

                // Nesting runs from the inside out: Routers, then Where, then Select, then
                // FirstOrDefault. The equality passes liftToNull false and string.op_Equality
                // explicitly, matching how C# compiles == on strings, and LINQ to SQL turns it
                // into an SQL equality test. Properties are reached through their get_ accessor
                // methods, which Expression.Property accepts in place of a property name.
                FindByRouterNumberCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, string, Router>(Expression.Lambda<Func<LorraniaDataContext, string, Router>>(Expression.Call(null, firstOrDefaultMethodInfo,
                            new Expression[] { Expression.Call(null, selectMethodInfo,
                            new Expression[] { Expression.Call(null, whereMethodInfo, new Expression[] { Expression.Property(dataContext1, typeof(LorraniaDataContext).GetMethod("get_Routers",
                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), Expression.Quote(Expression.Lambda<Func<Router, bool>>(Expression.Equal(Expression.Property(router1Parameter, typeof(Router).GetMethod("get_RouterNumber",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)),
                                    routerNumber1, false, typeof(string).GetMethod("op_Equality", new Type[] { typeof(string), typeof(string) })), router1Parameter)) }), 
                                    Expression.Quote(Expression.Lambda<Func<Router, Router>>(routerParameter, routerParameter)) }) }),
                                    dataContext1, routerNumber1));
            }

            // A fresh context for each call. FirstOrDefault runs the query and materializes the
            // result before Dispose, so the returned Router and its eager-loaded associations stay
            // usable afterwards.
            using (var dataContext = new LorraniaDataContext())
            {
                // Tracking off makes the context read-only and also disables deferred loading, so
                // only associations named in LoadOptions are filled. LoadOptions must be assigned
                // before the first query runs on this context, because LINQ to SQL refuses changes
                // to it after that.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                router = FindByRouterNumberCompiledQuery(dataContext, routerNumber);
            }

            return router;
        }

        /// <summary>
        /// Returns the item's router whose DefaultRouter flag is true, or null if there is none.
        /// The predicate is ItemFK == id &amp;&amp; DefaultRouter == (bool?)true, so rows with
        /// DefaultRouter false or null are skipped. If several rows are flagged, whichever one the
        /// database returns first is used.
        /// </summary>
        public Router FindDefaultByItemId(int id)
        {
            Router router = null;

            if (FindDefaultByItemIdCompiledQuery == null)
            {
                ParameterExpression expressionParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // Declared as int? so that Expression.Equal sees the same type as the ItemFK
                // property. The int argument converts to int? implicitly when the delegate is
                // invoked.
                ParameterExpression id1 = Expression.Parameter(typeof(int?), "id1");

                MethodInfo firstOrDefaultMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "FirstOrDefault" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 1 && m.ReturnType == m.GetGenericArguments()[0] && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) })).Single().MakeGenericMethod(typeof(Router));

                MethodInfo selectMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Select" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(Router));

                MethodInfo whereMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Where" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).Single().MakeGenericMethod(typeof(Router));

                ParameterExpression router1Parameter = Expression.Parameter(typeof(Router), "router1");
                ParameterExpression routerParameter = Expression.Parameter(typeof(Router), "router");

                // DefaultRouter is compared with a constant true converted to bool?, matching the
                // property's nullable type, and in SQL a NULL column fails this test.
                FindDefaultByItemIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, Router>(Expression.Lambda<Func<LorraniaDataContext, int?, Router>>(Expression.Call(null, firstOrDefaultMethodInfo,
                                new Expression[] { Expression.Call(null, selectMethodInfo, new Expression[] { Expression.Call(null, whereMethodInfo,
                                    new Expression[] { Expression.Property(expressionParameter, typeof(LorraniaDataContext).GetMethod("get_Routers",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), 
                                    Expression.Quote(Expression.Lambda<Func<Router, bool>>(Expression.AndAlso(Expression.Equal(Expression.Property(router1Parameter, typeof(Router).GetMethod("get_ItemFK",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)),
                                    id1), Expression.Equal(Expression.Property(router1Parameter, typeof(Router).GetMethod("get_DefaultRouter",
                                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), Expression.Convert(Expression.Constant(true, typeof(bool)), typeof(bool?)))), router1Parameter)) }), 
                                Expression.Quote(Expression.Lambda<Func<Router, Router>>(routerParameter, routerParameter)) }) }), 
                                expressionParameter, id1));
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // Passing -1, as CompileFunction does, matches no row only if no router has that
                // ItemFK, and in that case the result is null.
                router = FindDefaultByItemIdCompiledQuery(dataContext, id);
            }

            return router;
        }

        /// <summary>
        /// Returns the router with the highest RouterPK for the item, or null if the item has none.
        /// Example: routers keyed 5, 9 and 12 for item 7 sort as 12, 9, 5, and FirstOrDefault
        /// returns the one keyed 12.
        /// </summary>
        public Router FindLastByItemId(int id)
        {
            Router router = null;

            if (FindLastByItemIdCompiledQuery == null)
            {
                ParameterExpression expressionParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression id1 = Expression.Parameter(typeof(int?), "id1");

                MethodInfo firstOrDefaultMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "FirstOrDefault" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 1 && m.ReturnType == m.GetGenericArguments()[0] && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) })).Single().MakeGenericMethod(typeof(Router));

                MethodInfo selectMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Select" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(Router));

                // OrderByDescending is closed over Router and int because the key selector below
                // returns RouterPK as an int, and the filter requires the overload that returns
                // IOrderedQueryable<T>.
                MethodInfo orderByDescendingMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "OrderByDescending" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IOrderedQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(int));

                MethodInfo whereMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Where" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).Single().MakeGenericMethod(typeof(Router));

                ParameterExpression router1Parameter = Expression.Parameter(typeof(Router), "router1");
                ParameterExpression routerParameter = Expression.Parameter(typeof(Router), "router");

                // The sort key is written as an ordinary C# lambda cast to an expression and then
                // quoted, while the other lambdas are built by hand. Both forms produce equivalent
                // trees. Nesting runs Where, then OrderByDescending, then Select, then
                // FirstOrDefault.
                FindLastByItemIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, Router>(Expression.Lambda<Func<LorraniaDataContext, int?, Router>>(Expression.Call(null, firstOrDefaultMethodInfo,
                            new Expression[] { Expression.Call(null, selectMethodInfo,
                            new Expression[] { Expression.Call(null, orderByDescendingMethodInfo,
                            new Expression[] { Expression.Call(null, whereMethodInfo, new Expression[] { Expression.Property(expressionParameter, typeof(LorraniaDataContext).GetMethod("get_Routers",
                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), Expression.Quote(Expression.Lambda<Func<Router, bool>>(Expression.Equal(Expression.Property(router1Parameter, typeof(Router).GetMethod("get_ItemFK",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)),
                                    id1), router1Parameter)) }),
                                    Expression.Quote((Expression<Func<Router, int>>)(router1 => router1.RouterPK))}), 
                                Expression.Quote(Expression.Lambda<Func<Router, Router>>(routerParameter, routerParameter)) }) }),
                                expressionParameter, id1));
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                router = FindLastByItemIdCompiledQuery(dataContext, id);
            }

            return router;
        }

        /// <summary>
        /// Returns every router for the item, highest RouterPK first. An item with no routers
        /// yields an empty list rather than null.
        /// </summary>
        public List<Router> FindByItemId(int id)
        {
            List<Router> routerList = null;

            if (FindByItemIdCompiledQuery == null)
            {
                ParameterExpression expressionParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression id1 = Expression.Parameter(typeof(int?), "id1");

                MethodInfo selectMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Select" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(Router));

                // Closed over int for the same reason as in FindLastByItemId: the key is RouterPK.
                MethodInfo orderByDescendingMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "OrderByDescending" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IOrderedQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(int));

                MethodInfo whereMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Where" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).Single().MakeGenericMethod(typeof(Router));

                ParameterExpression router1Parameter = Expression.Parameter(typeof(Router), "router1");
                ParameterExpression routerParameter = Expression.Parameter(typeof(Router), "router");

                // Compiled without FirstOrDefault, so the delegate returns an IQueryable<Router>
                // whose SQL runs only when the query is enumerated.
                FindByItemIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Router>>(Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<Router>>>(
                        Expression.Call(null, selectMethodInfo,
                            new Expression[] { Expression.Call(null, 
                                orderByDescendingMethodInfo, new Expression[] { Expression.Call(null, whereMethodInfo, 
                                    new Expression[] { Expression.Property(expressionParameter, typeof(LorraniaDataContext).GetMethod("get_Routers",
                                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), 
                                        Expression.Quote(Expression.Lambda<Func<Router, bool>>(Expression.Equal(Expression.Property(
                                            router1Parameter, typeof(Router).GetMethod("get_ItemFK",
                                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)),
                                                id1), router1Parameter)) }),
                                    Expression.Quote((Expression<Func<Router, int>>)
                                        (router2 => router2.RouterPK))}), 
                            Expression.Quote(Expression.Lambda<Func<Router, Router>>(routerParameter, routerParameter)) }), 
                                expressionParameter, id1));
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // ToList must run inside the using block, because enumerating the query after its
                // context is disposed would fail.
                routerList = FindByItemIdCompiledQuery(dataContext, id).ToList();
            }

            return routerList;
        }

        /// <summary>
        /// Reports whether any router has the given RouterNumber. It runs the same query as
        /// FindByRouterNumber but under its own static delegate, so warming one does not compile
        /// the other, and it still fetches a whole router with its eager loads before testing the
        /// result for null.
        /// </summary>
        public bool CheckForRouter(string routerNumber)
        {
            Router router = null;

            if (CheckForRouterCompiledQuery == null)
            {
                ParameterExpression expressionParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression routerNumber1 = Expression.Parameter(typeof(string), "routerNumber1");

                MethodInfo firstOrDefaultMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "FirstOrDefault" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 1 && m.ReturnType == m.GetGenericArguments()[0] && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) })).Single().MakeGenericMethod(typeof(Router));

                MethodInfo selectMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Select" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 2
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).Single().MakeGenericMethod(typeof(Router), typeof(Router));

                MethodInfo whereMethodInfo = typeof(Queryable).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                    .Where(m => m.Name == "Where" && m.IsGenericMethodDefinition == true && m.IsStatic == true && m.GetGenericArguments().Length == 1
                        && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType)
                        .SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>)
                        .MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).Single().MakeGenericMethod(typeof(Router));

                ParameterExpression router1Parameter = Expression.Parameter(typeof(Router), "router1");
                ParameterExpression routerParameter = Expression.Parameter(typeof(Router), "router");

                CheckForRouterCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, string, Router>(Expression.Lambda<Func<LorraniaDataContext, string, Router>>(Expression.Call(null, firstOrDefaultMethodInfo,
                            new Expression[] { Expression.Call(null, selectMethodInfo,
                            new Expression[] { Expression.Call(null, whereMethodInfo, new Expression[] { Expression.Property(expressionParameter, typeof(LorraniaDataContext).GetMethod("get_Routers",
                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), Expression.Quote(Expression.Lambda<Func<Router, bool>>(Expression.Equal(Expression.Property(router1Parameter, typeof(Router).GetMethod("get_RouterNumber",
                                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null)), routerNumber1, false, typeof(string).GetMethod("op_Equality", new Type[] { typeof(string), typeof(string) })), router1Parameter)) }), Expression.Quote(Expression.Lambda<Func<Router, Router>>(routerParameter, routerParameter)) }) }), expressionParameter, routerNumber1));
            }

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                router = CheckForRouterCompiledQuery(dataContext, routerNumber);
            }

            // True when FirstOrDefault found a row, false when it returned null.
            return (router != null);
        }

        /// <summary>
        /// Searches routers by part number or router number under the chosen match mode, optionally
        /// within one parent item, and returns them highest RouterPK first. The query is composed
        /// fresh on each call rather than compiled.
        /// </summary>
        public List<Router> FindByCondition(RouterSearchByEnum conditionBy, SearchAtEnumAdv conditionAt, string conditionValue, Item parentItem)
        {
            List<Router> routerList = null;
            
            // An empty conditionValue skips the database and returns null rather than an empty
            // list. A null conditionValue throws when Length is read.
            if (conditionValue.Length > 0)
            {
                using (var dataContext = new LorraniaDataContext())
                {
                    dataContext.ObjectTrackingEnabled = false;
                    dataContext.LoadOptions = LoadOptions;

                    // Each Where added below only extends the query, and nothing reaches the
                    // database until ToList, so all filters end up in one SQL statement.
                    IQueryable<Router> routerQuery = dataContext.Routers;

                    // parentItem.Id is captured by the lambda and sent as a query parameter when
                    // the query runs.
                    if (parentItem != null)
                        routerQuery = routerQuery.Where(router1 => router1.ItemFK == parentItem.Id);

                    // Each mode maps to a string method that LINQ to SQL translates: EndsWith,
                    // Contains and StartsWith become LIKE patterns, and Equals becomes an equality
                    // test. Example: HasAnywhere with RouterNumber and the value 12 keeps routers
                    // whose number contains 12 anywhere.
                    switch (conditionAt)
                    {
                        case SearchAtEnumAdv.EndsWith:
                            switch (conditionBy)
                            {
                                case RouterSearchByEnum.PartNumber:
                                    // Searching by PartNumber goes through the Item association,
                                    // which LINQ to SQL turns into a join in the SQL. This does
                                    // not depend on whether LoadOptions loads Item.
                                    routerQuery = routerQuery.Where(router1 => router1.Item.PartNumber.EndsWith(conditionValue));
                                    break;
                                case RouterSearchByEnum.RouterNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.RouterNumber.EndsWith(conditionValue));
                                    break;
                                // A search field other than these two adds no filter, so every
                                // router is returned, limited only by the parentItem filter.
                                default:
                                    break;
                            }
                            break;
                        case SearchAtEnumAdv.ExactlyEquals:
                            switch (conditionBy)
                            {
                                case RouterSearchByEnum.PartNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.Item.PartNumber.Equals(conditionValue));
                                    break;
                                case RouterSearchByEnum.RouterNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.RouterNumber.Equals(conditionValue));
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case SearchAtEnumAdv.HasAnywhere:
                            switch (conditionBy)
                            {
                                case RouterSearchByEnum.PartNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.Item.PartNumber.Contains(conditionValue));
                                    break;
                                case RouterSearchByEnum.RouterNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.RouterNumber.Contains(conditionValue));
                                    break;
                                default:
                                    break;
                            }
                            break;
                        // BeginningOf shares its body with default, so any match mode not listed
                        // above falls back to a prefix search.
                        case SearchAtEnumAdv.BeginningOf:
                        default:
                            switch (conditionBy)
                            {
                                case RouterSearchByEnum.PartNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.Item.PartNumber.StartsWith(conditionValue));
                                    break;
                                case RouterSearchByEnum.RouterNumber:
                                    routerQuery = routerQuery.Where(router1 => router1.RouterNumber.StartsWith(conditionValue));
                                    break;
                                default:
                                    break;
                            }
                            break;
                    }

                    // Sorting by RouterPK descending returns the highest keys first. Example: keys
                    // 3, 10 and 7 come back as 10, 7, 3. ToList runs the single query before the
                    // context is disposed.
                    routerList = routerQuery.OrderByDescending(router1 => router1.RouterPK).ToList();
                }
            }

            return routerList;
        }
    }
}
