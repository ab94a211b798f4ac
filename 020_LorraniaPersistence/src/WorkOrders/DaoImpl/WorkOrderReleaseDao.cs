/*
 * Reads, deletes and updates work order release rows through two routes. Four finder methods build
 * LINQ expression trees by hand on their first call, compile them with CompiledQuery, and cache
 * the delegates in static properties shared by every instance. Two of them also cache their load
 * options there. Later calls only open a fresh read-only LorraniaDataContext and run the cached
 * delegate. Two report methods instead assemble SQL text with SqlParameter values and map the
 * result columns into WorkOrderReleaseData objects by alias name. Two further methods delete
 * releases one at a time and write edited cell assignments back inside a single
 * LorraniaTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.WorkOrders.Dao;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
    /// <summary>
    /// Inherits LoadOptions and CompiledFunctionNameList from BaseDao&lt;WorkOrderRelease&gt;. The
    /// finders below read the first and CompileFunction maintains the second.
    /// </summary>
    public class WorkOrderReleaseDao : BaseDao<WorkOrderRelease>, IWorkOrderReleaseDao
    {
        #region Properties

        /// <summary>
        /// Load options paired with FindForMRPCompiledQuery. FindForMRP builds them once, just
        /// before that query is first compiled, and assigns them to every context the query runs
        /// on. Being static, they are shared by all instances of the class.
        /// </summary>
        public static DataLoadOptions FindForMRPCompiledQueryLoadOptions { get; set; }
        /// <summary>
        /// Load options paired with FindForPickListCompiledQuery. FindForPickList builds them under
        /// the same first-call condition and reapplies them on every call.
        /// </summary>
        public static DataLoadOptions FindForPickListCompiledQueryLoadOptions { get; set; }

        #endregion Properties

        #region Methods

        public WorkOrderReleaseDao()
            : base()
        {
            // Passing null selects the default association set in SetupLoadOptions.
            // FindByWorkOrderId and FindByRouterId run under these instance options.
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Warms up a query by name. If the name is not yet in CompiledFunctionNameList, the two
        /// finders handled here are called once with -1 so their trees get built and compiled, and
        /// the name is recorded so a later call does nothing. Any other unrecorded name is passed
        /// to base.CompileFunction without being added to the list here.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            // Linear search of the recorded names. A null result means the name has not been
            // warmed yet; a match makes the whole method a no-op.
            var name = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (name == null)
            {
                if (functionName == "FindByWorkOrderId")
                {
                    // The -1 argument only triggers the first-call compile. The call also runs a
                    // real database query for -1, and its result list is discarded.
                    this.FindByWorkOrderId(-1);
                    this.CompiledFunctionNameList.Add(functionName);
                    return;
                }
                else if (functionName == "FindByRouterId")
                {
                    this.FindByRouterId(-1);
                    this.CompiledFunctionNameList.Add(functionName);
                    return;
                }
                base.CompileFunction(functionName);
            }
        }

        /// <summary>
        /// Translates the flag object into a LINQ to SQL DataLoadOptions that fetches the chosen
        /// associations together with the releases. A null argument gives a fixed default of six
        /// associations. Otherwise only flags equal to true add a LoadWith, so a fresh flag object
        /// with nothing set yields options that eager-load nothing. A new options object is created
        /// on every call, and nothing is cached here.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(WorkOrderReleaseDataLoadOptions loadOptions)
        {
            DataLoadOptions options = new DataLoadOptions();
            #region Setup Data Load in Advance

            if (loadOptions != null)
            {
                // As coded, ItemLoadWithWorkOrderRelease loads Item2,
                // ParentRouterLoadWithWorkOrderRelease loads Router, and
                // RouterLoadWithWorkOrderRelease loads Router1.
                if (loadOptions.ItemLoadWithWorkOrderRelease == true)
                {
                    options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Item2);
                }
                if (loadOptions.ParentRouterLoadWithWorkOrderRelease == true)
                {
                    options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Router);
                }
                if (loadOptions.RouterLoadWithWorkOrderRelease == true)
                {
                    options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Router1);
                }
                // LoadWith on Router, Item, WorkOrderAssembly or WorkOrder applies to every entity
                // of that type loaded by the query, not just one path. For example,
                // Item.ItemInventory is fetched for each Item reached through any loaded
                // association.
                if (loadOptions.ItemLoadWithRouter == true)
                {
                    options.LoadWith<Router>(router1 => router1.Item);
                }
                if (loadOptions.ItemInventoryLoadWithItem == true)
                {
                    options.LoadWith<Item>(item1 => item1.ItemInventory);
                }
                if (loadOptions.RouterWorkCenterLoadWithWorkOrderRelease == true)
                {
                    options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.RouterWorkCenter);
                }
                if (loadOptions.WorkOrderAssembliesLoadWithWorkOrderRelease == true)
                {
                    options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.WorkOrderAssemblies);
                }
                if (loadOptions.ItemLoadWithWorkOrderAssembly == true)
                {
                    options.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Item2);
                }
                if (loadOptions.RouterLoadWithWorkOrderAssembly == true)
                {
                    options.LoadWith<WorkOrderAssembly>(workOrderAssembly1 => workOrderAssembly1.Router2);
                }
                if (loadOptions.ItemTypeLoadWithItem == true)
                {
                    options.LoadWith<Item>(item1 => item1.ItemType);
                }
                if (loadOptions.WorkOrderLoadWithWorkOrderRelease == true)
                {
                    options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.WorkOrder);
                }
                if (loadOptions.PartyLoadWithWorkOrder == true)
                {
                    options.LoadWith<WorkOrder>(workOrder1 => workOrder1.Party);
                }
            }
            else
            {
                // Default set used by the constructor: the release's Item2, Router, Router1 and
                // RouterWorkCenter, each Router's Item, and each Item's ItemInventory.
                options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Item2);
                options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Router);
                options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.Router1);
                options.LoadWith<Router>(router1 => router1.Item);
                options.LoadWith<Item>(item1 => item1.ItemInventory);
                options.LoadWith<WorkOrderRelease>(workOrderRelease1 => workOrderRelease1.RouterWorkCenter);
            }
            #endregion Setup Data Load in Advance

            return options;
        }

        /// <summary>
        /// Cached compiled form of the FindByWorkOrderId query, built lazily and shared by all
        /// instances. It is public, so setting it to null makes the next call rebuild it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>> FindByWorkOrderIdCompiledQuery { get; set; }
        /// <summary>
        /// Returns every release whose WorkOrderFK equals id, as a detached list. The hand-built
        /// tree is equivalent to dc.WorkOrderReleases.Where(r =&gt; r.WorkOrderFK == id1).Select(r
        /// =&gt; r) with an int? parameter id1. The int argument is widened to int? when the
        /// delegate is invoked. An id with no releases yields an empty list, not null.
        /// </summary>
        public List<WorkOrderRelease> FindByWorkOrderId(int id)
        {
            List<WorkOrderRelease> results = null;

            // Only the first call, or a call after the static is cleared, pays for the reflection
            // lookups and the compilation below.
            if (WorkOrderReleaseDao.FindByWorkOrderIdCompiledQuery == null)
            {
                var dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                var id1 = Expression.Parameter(typeof(int?), "id1");

                // Despite its name, orderByMethod holds Queryable.Select<WorkOrderRelease,
                // WorkOrderRelease>. Queryable has more than one Select overload, so the filter
                // requires two type arguments and an Expression<Func<T, TResult>> second
                // parameter, which rules out the index-taking Func<T, int, TResult> form. Single
                // throws if the filter matches no method or several.
                var orderByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(WorkOrderRelease), typeof(WorkOrderRelease));

                // Likewise, thenByMethod holds Queryable.Where<WorkOrderRelease>. The exact
                // parameter-type comparison picks the Expression<Func<T, bool>> predicate overload
                // over the index-taking one.
                var thenByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(WorkOrderRelease));

                // Builds the predicate workOrderRelease1 => workOrderRelease1.WorkOrderFK == id1
                // and applies it to the context's WorkOrderReleases table. Expression.Equal does
                // not convert between int and int?, so this relies on the getter returning the
                // same type as the int? parameter. Quote hands the lambda to Where as an
                // expression tree rather than a delegate, which LINQ to SQL needs in order to
                // translate it.
                var workOrderRelease1 = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease1");
                var thenBy = Expression.Call(null, thenByMethod,
                    new Expression[] { 
                        Expression.Property(dataContext1, typeof(LorraniaDataContext).GetMethod("get_WorkOrderReleases", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)),
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, bool>>(Expression.Equal(Expression.Property(workOrderRelease1, typeof(WorkOrderRelease).GetMethod("get_WorkOrderFK", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)), id1), new ParameterExpression[] { workOrderRelease1 })
                        )
                    }
                );

                // Identity projection: Select(r => r) leaves the rows unchanged and adds no
                // ordering, so the result order is whatever the database returns.
                var workOrderRelease = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease");
                var orderBy = Expression.Call(null, orderByMethod,
                    new Expression[] { 
                        thenBy,
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, WorkOrderRelease>>(workOrderRelease, new ParameterExpression[] { workOrderRelease })
                        )
                    }
                );
                // Wraps the tree in a lambda over (dataContext1, id1), so the context and the id
                // are supplied at each call. The compiled delegate keeps the translated query and
                // reuses it on every later call.
                WorkOrderReleaseDao.FindByWorkOrderIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>>>(orderBy, new ParameterExpression[] { 
                        dataContext1, 
                        id1 
                    })
                );
            }
            // A new context per call, disposed before returning. ToList forces the query to run
            // while the context is still open, so callers get materialized entities rather than a
            // deferred query.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, the entities are read-only snapshots this context will not
                // submit. LINQ to SQL also treats deferred loading as off, so only associations
                // named in LoadOptions are filled. The setting has to be made before the query
                // runs.
                dataContext.ObjectTrackingEnabled = false;
                // Uses the instance options assigned by the constructor.
                dataContext.LoadOptions = this.LoadOptions;
                results = WorkOrderReleaseDao.FindByWorkOrderIdCompiledQuery(dataContext, id).ToList<WorkOrderRelease>();
            }

            return results;
        }

        /// <summary>
        /// Cached compiled form of the FindByRouterId query. Unlike FindByWorkOrderIdCompiledQuery
        /// it is private, and it is likewise built on first use.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>> FindByRouterIdCompiledQuery { get; set; }
        /// <summary>
        /// Same construction as FindByWorkOrderId, except that the predicate compares
        /// ParentRouterFK with routerId. It therefore returns the releases whose ParentRouterFK is
        /// routerId, loaded with the instance options.
        /// </summary>
        public List<WorkOrderRelease> FindByRouterId(int routerId)
        {
            List<WorkOrderRelease> results = null;

            if (WorkOrderReleaseDao.FindByRouterIdCompiledQuery == null)
            {
                var dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                var routerId1 = Expression.Parameter(typeof(int?), "routerId1");

                // Resolves Queryable.Select<WorkOrderRelease, WorkOrderRelease> with the same
                // overload filter as in FindByWorkOrderId.
                var orderByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(WorkOrderRelease), typeof(WorkOrderRelease));

                // Resolves the expression-predicate Queryable.Where<WorkOrderRelease> overload, as
                // above.
                var thenByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(WorkOrderRelease));

                var workOrderRelease1 = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease1");
                // Predicate ParentRouterFK == routerId1 over WorkOrderReleases. As with
                // WorkOrderFK, Expression.Equal accepts it only if the getter's type equals int?.
                var thenBy = Expression.Call(null, thenByMethod,
                    new Expression[] { 
                        Expression.Property(dataContext1, typeof(LorraniaDataContext).GetMethod("get_WorkOrderReleases", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)),
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, bool>>(Expression.Equal(Expression.Property(workOrderRelease1, typeof(WorkOrderRelease).GetMethod("get_ParentRouterFK", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)), routerId1), new ParameterExpression[] { workOrderRelease1 })
                        )
                    }
                );

                var workOrderRelease = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease");
                var orderBy = Expression.Call(null, orderByMethod,
                    new Expression[] { 
                        thenBy,
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, WorkOrderRelease>>(workOrderRelease, new ParameterExpression[] { workOrderRelease })
                        )
                    }
                );
                WorkOrderReleaseDao.FindByRouterIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>>>(orderBy, new ParameterExpression[] { 
                        dataContext1, 
                        routerId1 
                    })
                );
            }
            // Same fresh, read-only context and immediate ToList as FindByWorkOrderId.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                results = WorkOrderReleaseDao.FindByRouterIdCompiledQuery(dataContext, routerId).ToList<WorkOrderRelease>();
            }

            return results;
        }

        /// <summary>
        /// The filter is fixed, so this compiled delegate takes only the LorraniaDataContext.
        /// </summary>
        private static Func<LorraniaDataContext, IQueryable<WorkOrderRelease>> FindForMRPCompiledQuery { get; set; }
        /// <summary>
        /// Returns all releases whose Released equals true. Each comes with its WorkOrder and that
        /// order's Party, both routers, the release's Item2 and the ItemInventory of each loaded
        /// Item. Unlike the two id finders, it ignores the instance LoadOptions and uses its own
        /// static options.
        /// </summary>
        public List<WorkOrderRelease> FindForMRP()
        {
            List<WorkOrderRelease> results = null;

            #region Setup Data Load in Advance

            // The load options are built under the same null test as the query. They therefore
            // exist by the time the query first runs and are not rebuilt afterwards; clearing the
            // query rebuilds both.
            if (FindForMRPCompiledQuery == null)
            {
                // Six flags give six LoadWith calls: WorkOrder with its Party, Router and Router1,
                // Item2, and Item.ItemInventory.
                WorkOrderReleaseDataLoadOptions loadOptions = new WorkOrderReleaseDataLoadOptions();
                loadOptions.WorkOrderLoadWithWorkOrderRelease = true;
                loadOptions.PartyLoadWithWorkOrder = true;
                loadOptions.ParentRouterLoadWithWorkOrderRelease = true;
                loadOptions.RouterLoadWithWorkOrderRelease = true;
                loadOptions.ItemLoadWithWorkOrderRelease = true;
                loadOptions.ItemInventoryLoadWithItem = true;

                WorkOrderReleaseDao.FindForMRPCompiledQueryLoadOptions = SetupLoadOptions(loadOptions);
            }
            #endregion Setup Data Load in Advance

            if (WorkOrderReleaseDao.FindForMRPCompiledQuery == null)
            {
                var dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");

                // Here the predicate is an ordinary C# lambda, which the compiler turns into an
                // expression tree. It references no outside value, so nothing needs to be passed
                // in at run time.
                Expression<Func<WorkOrderRelease, bool>> whereExpression = workOrderRelease1 => workOrderRelease1.Released == true;

                var orderByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(WorkOrderRelease), typeof(WorkOrderRelease));

                var thenByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(WorkOrderRelease));

                // Applies the fixed predicate to the WorkOrderReleases table through the reflected
                // Where method.
                var thenBy = Expression.Call(null, thenByMethod,
                    new Expression[] { 
                        Expression.Property(dataContext1, typeof(LorraniaDataContext).GetMethod("get_WorkOrderReleases", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)),
                        Expression.Quote(whereExpression)
                    }
                );

                var workOrderRelease = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease");
                var orderBy = Expression.Call(null, orderByMethod,
                    new Expression[] { 
                        thenBy,
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, WorkOrderRelease>>(workOrderRelease, new ParameterExpression[] { workOrderRelease })
                        )
                    }
                );
                // Compile overload with only the context parameter, matching the
                // Func<LorraniaDataContext, IQueryable<WorkOrderRelease>> type of the cache
                // property.
                WorkOrderReleaseDao.FindForMRPCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, IQueryable<WorkOrderRelease>>(
                    Expression.Lambda<Func<LorraniaDataContext, IQueryable<WorkOrderRelease>>>(orderBy, new ParameterExpression[] { 
                        dataContext1
                    })
                );
            }
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                // Assigns the static MRP options rather than this.LoadOptions. With tracking off,
                // associations outside those options, such as RouterWorkCenter, stay unloaded.
                dataContext.LoadOptions = WorkOrderReleaseDao.FindForMRPCompiledQueryLoadOptions;
                results = WorkOrderReleaseDao.FindForMRPCompiledQuery(dataContext).ToList<WorkOrderRelease>();
            }

            return results;
        }

        /// <summary>
        /// Cached compiled form of the pick-list query. It takes the work order id as int?, like
        /// FindByWorkOrderIdCompiledQuery.
        /// </summary>
        private static Func<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>> FindForPickListCompiledQuery { get; set; }
        /// <summary>
        /// Returns the releases of one work order (WorkOrderFK == workOrderId) for a pick list.
        /// Each release comes with its WorkOrder, Item2 and WorkOrderAssemblies, and each assembly
        /// with its Item2 and Router2. After loading, assemblies are pruned from the in-memory
        /// lists only; the database is not changed.
        /// </summary>
        public List<WorkOrderRelease> FindForPickList(int workOrderId)
        {
            List<WorkOrderRelease> results = null;

            #region Setup Data Load in Advance

            // Same pattern as FindForMRP: the options are created alongside the first compilation
            // and then reused.
            if (FindForPickListCompiledQuery == null)
            {
                WorkOrderReleaseDataLoadOptions loadOptions = new WorkOrderReleaseDataLoadOptions();
                loadOptions.ItemLoadWithWorkOrderRelease = true;
                loadOptions.WorkOrderAssembliesLoadWithWorkOrderRelease = true;
                loadOptions.WorkOrderLoadWithWorkOrderRelease = true;
                loadOptions.ItemLoadWithWorkOrderAssembly = true;
                loadOptions.RouterLoadWithWorkOrderAssembly = true;
                loadOptions.ItemLoadWithRouter = true;
                // ItemLoadWithRouter and ItemTypeLoadWithItem reach past the assemblies: every
                // loaded Router gets its Item, and every loaded Item gets its ItemType.
                loadOptions.ItemTypeLoadWithItem = true;

                WorkOrderReleaseDao.FindForPickListCompiledQueryLoadOptions = SetupLoadOptions(loadOptions);
            }
            #endregion Setup Data Load in Advance

            if (WorkOrderReleaseDao.FindForPickListCompiledQuery == null)
            {
                var dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                var workOrderId1 = Expression.Parameter(typeof(int?), "workOrderId1");

                var orderByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(WorkOrderRelease), typeof(WorkOrderRelease));

                var thenByMethod = typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 &&
                                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(WorkOrderRelease));

                var workOrderRelease1 = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease1");
                // Predicate WorkOrderFK == workOrderId1, the same filter as FindByWorkOrderId. The
                // two methods differ only in load options and in the pruning below.
                var thenBy = Expression.Call(null, thenByMethod,
                    new Expression[] { 
                        Expression.Property(dataContext1, typeof(LorraniaDataContext).GetMethod("get_WorkOrderReleases", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)),
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, bool>>(Expression.Equal(Expression.Property(workOrderRelease1, typeof(WorkOrderRelease).GetMethod("get_WorkOrderFK", (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), null, new Type[0], null)), workOrderId1), new ParameterExpression[] { workOrderRelease1 })
                        )
                    }
                );

                var workOrderRelease = Expression.Parameter(typeof(WorkOrderRelease), "workOrderRelease");
                var orderBy = Expression.Call(null, orderByMethod,
                    new Expression[] { 
                        thenBy,
                        Expression.Quote(
                            Expression.Lambda<Func<WorkOrderRelease, WorkOrderRelease>>(workOrderRelease, new ParameterExpression[] { workOrderRelease })
                        )
                    }
                );
                WorkOrderReleaseDao.FindForPickListCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<WorkOrderRelease>>>(orderBy, new ParameterExpression[] { 
                        dataContext1, 
                        workOrderId1
                    })
                );
            }
            // Runs under the static pick-list options. ToList materializes the releases and their
            // eager-loaded assemblies before the context closes, and the pruning loop below
            // depends on that.
            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = WorkOrderReleaseDao.FindForPickListCompiledQueryLoadOptions;
                results = WorkOrderReleaseDao.FindForPickListCompiledQuery(dataContext, workOrderId).ToList<WorkOrderRelease>();
            }

            // Remove non relevant BOM items
            int len1 = results.Count;
            // For each release, drops assemblies whose CurrentItem is null or whose
            // CurrentItem.ItemType.Code equals "005". An assembly whose item has a null ItemType
            // is kept.
            for (int i = 0; i < len1; i++)
            {
                var wor = results[i];
                // Matches are collected first and removed afterwards. Removing during the scan
                // would shift later assemblies down while len2 stays fixed. Example: assemblies
                // [A, B, C] with B matching give removeList [B], then leave [A, C].
                List<WorkOrderAssembly> removeList = new List<WorkOrderAssembly>();
                int len2 = wor.WorkOrderAssemblies.Count;
                for (int j = 0; j < len2; j++)
                {
                    var woa = wor.WorkOrderAssemblies[j];
                    if (woa.CurrentItem == null || (woa.CurrentItem.ItemType != null && woa.CurrentItem.ItemType.Code == "005"))
                    {
                        removeList.Add(woa);
                    }
                }

                // len2 is reused as the number of assemblies to remove. Each one is removed from
                // the release's list by reference.
                len2 = removeList.Count;
                for (int j = 0; j < len2; j++)
                {
                    var woa = removeList[j];
                    wor.WorkOrderAssemblies.Remove(woa);
                }
            }

            // A release stays in the result even if all its assemblies were pruned.
            return results;
        }


        /// <summary>
        /// Deletes each given release by its WorkOrderReleasePK, using one context and one
        /// SubmitChanges per release. Each deletion is therefore committed on its own, and earlier
        /// ones stay in place whatever happens to later ones. Only the key of each passed object is
        /// used; the row is reloaded so LINQ to SQL has an attached entity to delete.
        /// </summary>
        public void DeleteMultipeWorkOrderReleases(List<WorkOrderRelease> releases)
        {
            for (int i = 0; i < releases.Count; i++)
            {
                try
                {
                    using (LorraniaDataContext db = new LorraniaDataContext())
                    {
                        // First throws when no row has that key, for example one already deleted.
                        // releases[i] is read when the query runs inside the same iteration, so it
                        // sees the current index.
                        var rrr = (from ra in db.WorkOrderReleases
                                   where (ra.WorkOrderReleasePK == releases[i].WorkOrderReleasePK)
                                   select ra).First();
                        db.WorkOrderReleases.DeleteOnSubmit(rrr);
                        db.SubmitChanges();
                    }
                }
                catch (Exception) { }
            }
        }


        /// <summary>
        /// Builds and runs one parameterized SQL query that lists releases with their work order,
        /// customer, router and item part numbers. It filters by division and cell plus whichever
        /// optional filters are given, and maps each row to a WorkOrderReleaseData. Null optional
        /// arguments add no condition. bomSorting does not affect the SQL and is only copied onto
        /// every result. No matching rows yield an empty list.
        /// </summary>
        public List<WorkOrderReleaseData> FindWorkOrderReleaseDataByCondition(int divisionID,int cellID, WorkOrderStatus woStatus, bool? isReleased, DateTime? woDueDateStart, DateTime? woDueDateEnd, BOMSorting? bomSorting, int? expediter)
        {
            string sql;
            // Only fixed SQL fragments are concatenated; every caller-supplied value reaches SQL
            // Server through a SqlParameter. DISTINCT removes rows that are identical in all
            // selected columns.
            string select = "SELECT DISTINCT ";
            string from = " FROM WorkOrderRelease wor";
            string where = " WHERE ";
            List<string> selectItems = new List<string>();
            List<string> whereItems = new List<string>();
            List<string> fromItems = new List<string>();
            List<SqlParameter> lstPara = new List<SqlParameter>();

            // These AS aliases are the keys the mapping switch below looks up. Renaming one here
            // without its case leaves that field at its default, with no error.
            selectItems.Add("wor.WorkOrderReleasePK AS WorkOrderRelease_WorkOrderReleasePK");
            selectItems.Add("wor.DueDate AS WorkOrderRelease_DueDate");
            selectItems.Add("wor.QuantityToFabricate AS WorkOrderRelease_QuantityToFabricate");
            selectItems.Add("wor.CellFK AS WorkOrderRelease_CellFK");
            selectItems.Add("worItem.PartNumber AS WorkOrderReleaseItem_PartNumber");
            // The three ...Description aliases carry the PartNumber of the material, hardware and
            // outside processing items.
            selectItems.Add("mItem.PartNumber AS WorkOrderRelease_MaterialDescription");
            selectItems.Add("hItem.PartNumber AS WorkOrderRelease_HardwareDescription");
            selectItems.Add("oItem.PartNumber AS WorkOrderRelease_OutsideProcessingDescription");

            selectItems.Add("wo.DueDate AS WorkOrder_DueDate");
            selectItems.Add("wo.WorkOrderNumber AS WorkOrder_WorkOrderNumber");
            selectItems.Add("wo.Priority AS WorkOrder_Priority");

            selectItems.Add("customer.Name AS Customer_Name");

            selectItems.Add("router.RouterNumber AS Router_RouterNumber");


            // Joins the select items with " , ", omitting the separator at the last index. With 13
            // items lenCls is 12, so items 0 to 11 are followed by a comma and item 12 is not.
            // Empty entries are skipped.
            int lenCls = selectItems.Count - 1;
            for (int i = 0; i < selectItems.Count; i++)
            {
                if (selectItems[i] != String.Empty)
                {
                    if (i == lenCls)
                    {
                        select += selectItems[i];
                    }
                    else
                    {
                        select += selectItems[i] + " , ";
                    }
                }
            }

            // Build From

            from += " LEFT OUTER JOIN WorkOrder wo ON wor.WorkOrderFK = wo.WorkOrderPK ";
            // All joins are LEFT OUTER, so a release with no router or item still appears, with
            // those columns NULL. A missing work order, however, drops the row: wo.DivisionFK is
            // then NULL and never equals @divisionID.
            from += " LEFT OUTER JOIN Party customer ON wo.CustomerFK = customer.PartyPK ";
            from += " LEFT OUTER JOIN Router router ON wor.RouterFK = router.RouterPK ";
            from += " LEFT OUTER JOIN Item worItem ON wor.ItemFK = worItem.ItemPK ";
            from += " LEFT OUTER JOIN Item mItem ON wor.MaterialItemFK = mItem.ItemPK ";
            from += " LEFT OUTER JOIN Item hItem ON wor.HardwareItemFK = hItem.ItemPK ";
            from += " LEFT OUTER JOIN Item oItem ON wor.OutsideProcessingItemFK = oItem.ItemPK ";



            // Build where
            lstPara.Add(new SqlParameter("divisionID", divisionID));
            // The division and cell conditions are always added, so WHERE is never empty. The cell
            // test also accepts releases with no cell; cellID 3 matches CellFK 3 or NULL.
            whereItems.Add(" wo.DivisionFK = @divisionID ");
            lstPara.Add(new SqlParameter("cellID", cellID));
            whereItems.Add(" (wor.CellFK IS NULL OR wor.CellFK = @cellID) ");

            // woStatus is an object reference; only its WorkOrderStatusPK is sent as a parameter.
            if (woStatus != null)
            {
                lstPara.Add(new SqlParameter("woStatusID", woStatus.WorkOrderStatusPK));
                whereItems.Add(" wo.WorkOrderStatusFK = @woStatusID ");
            }
            if (isReleased.HasValue)
            {
                lstPara.Add(new SqlParameter("isReleased", isReleased.Value));
                whereItems.Add(" wor.Released = @isReleased ");
            }
            // Both date bounds are inclusive and typed explicitly as DateTime. Either can be given
            // alone for an open-ended range.
            if (woDueDateStart.HasValue)
            {
                SqlParameter prm = new SqlParameter("startDue", woDueDateStart.Value);
                prm.SqlDbType = SqlDbType.DateTime;
                lstPara.Add(prm);

                whereItems.Add(" wo.DueDate >= @startDue ");
            }

            if (woDueDateEnd.HasValue)
            {
                SqlParameter prm = new SqlParameter("endDue", woDueDateEnd.Value);
                prm.SqlDbType = SqlDbType.DateTime;
                lstPara.Add(prm);

                whereItems.Add(" wo.DueDate <= @endDue ");
            } 
            if (expediter.HasValue)
            {
                // The expediter number is sent as a string parameter, so wo.ExpediterNumber is
                // compared with its text form; 42 becomes '42'.
                lstPara.Add(new SqlParameter("expediter", expediter.Value.ToString()));
                whereItems.Add(" wo.ExpediterNumber = @expediter ");
            }


            // Joins the conditions with AND using the same last-index rule as the select list.
            // With only the two required items the clause is " WHERE  wo.DivisionFK = @divisionID
            // AND  (wor.CellFK IS NULL OR wor.CellFK = @cellID) ".
            lenCls = whereItems.Count - 1;
            for (int i = 0; i < whereItems.Count; i++)
            {
                if (whereItems[i] != String.Empty)
                {
                    if (i == lenCls)
                    {
                        where += whereItems[i];
                    }
                    else
                    {
                        where += whereItems[i] + " AND ";
                    }
                }
            }

            sql = select + from + where;
            List<WorkOrderReleaseData> results = new List<WorkOrderReleaseData>();
            // Runs through plain ADO.NET on a connection string from Config rather than through
            // LorraniaDataContext. The using block closes the connection on every exit, including
            // the return inside the try.
            using (SqlConnection con = new SqlConnection(Config.GetDBConnectionString()))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddRange(lstPara.ToArray());

                    SqlDataAdapter adap = new SqlDataAdapter(cmd);

                    con.Open();

                    DataSet ds = new DataSet();
                    // Fill loads the whole result into memory; ds.Tables[0] is the single result
                    // set of the SELECT.
                    adap.Fill(ds);

                    DataTable dt = ds.Tables[0];

                    foreach (DataRow row in dt.Rows)
                    {
                        WorkOrderReleaseData result = new WorkOrderReleaseData();
                        result.SortingBOM = bomSorting;

                        // Each column is matched to a field by its alias, and unknown aliases are
                        // ignored. NULL cells are skipped, so nullable fields such as
                        // WorkOrderRelease_CellFK stay null and strings stay at their default.
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (row[column] != null && row[column] != System.DBNull.Value)
                            {
                                switch (column.ColumnName)
                                {
                                    case "WorkOrderRelease_WorkOrderReleasePK":
                                        // Unboxing casts need the exact CLR type. This one assumes
                                        // the key column is int, and the cast below assumes
                                        // QuantityToFabricate is decimal; any other column type
                                        // throws InvalidCastException.
                                        result.WorkOrderRelease_WorkOrderReleasePK = (int)row[column];
                                        break;
                                    case "WorkOrderRelease_CellFK":
                                        result.WorkOrderRelease_CellFK = (int?)row[column];
                                        break;
                                    case "WorkOrderRelease_DueDate":
                                        result.WorkOrderRelease_DueDate = (DateTime?)row[column];
                                        break;
                                    case "WorkOrderRelease_QuantityToFabricate":
                                        result.WorkOrderRelease_QuantityToFabricate = (decimal)row[column];
                                        break;
                                    case "WorkOrderReleaseItem_PartNumber":
                                        result.WorkOrderReleaseItem_PartNumber = (String)row[column];
                                        break;
                                    case "WorkOrderRelease_MaterialDescription":
                                        result.Material_MaterialDescription = (String)row[column];
                                        break;
                                    case "WorkOrderRelease_HardwareDescription":
                                        result.Material_HardwareDescription = (String)row[column];
                                        break;
                                    case "WorkOrderRelease_OutsideProcessingDescription":
                                        result.Material_OutsideProcessingDescription = (String)row[column];
                                        break;
                                    case "WorkOrder_DueDate":
                                        result.WorkOrder_DueDate = (DateTime?)row[column];
                                        break;
                                    case "WorkOrder_WorkOrderNumber":
                                        result.WorkOrder_WorkOrderNumber = (String)row[column];
                                        break;
                                    case "WorkOrder_Priority":
                                        result.WorkOrder_Priority = (int?)row[column];
                                        break;
                                    case "Customer_Name":
                                        result.Customer_Name = (String)row[column];
                                        break;
                                    case "Router_RouterNumber":
                                        result.Router_RouterNumber = (String)row[column];
                                        break;
                                }
                            }
                        }

                        results.Add(result);
                    }

                    return results;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }


        /// <summary>
        /// Runs the same column list and joins as FindWorkOrderReleaseDataByCondition, restricted
        /// to one release key, and returns the first mapped row. It throws
        /// InvalidOperationException when no release has that key. SortingBOM is left unset here.
        /// </summary>
        public WorkOrderReleaseData FindWorkOrderReleaseDataById(int woReleaseID)
        {
            string sql;
            string select = "SELECT DISTINCT ";
            string from = " FROM WorkOrderRelease wor";
            string where = " WHERE ";
            List<string> selectItems = new List<string>();
            List<string> whereItems = new List<string>();
            List<string> fromItems = new List<string>();

            selectItems.Add("wor.WorkOrderReleasePK AS WorkOrderRelease_WorkOrderReleasePK");
            selectItems.Add("wor.DueDate AS WorkOrderRelease_DueDate");
            selectItems.Add("wor.QuantityToFabricate AS WorkOrderRelease_QuantityToFabricate");
            selectItems.Add("wor.CellFK AS WorkOrderRelease_CellFK");
            selectItems.Add("worItem.PartNumber AS WorkOrderReleaseItem_PartNumber");
            selectItems.Add("mItem.PartNumber AS WorkOrderRelease_MaterialDescription");
            selectItems.Add("hItem.PartNumber AS WorkOrderRelease_HardwareDescription");
            selectItems.Add("oItem.PartNumber AS WorkOrderRelease_OutsideProcessingDescription");

            selectItems.Add("wo.DueDate AS WorkOrder_DueDate");
            selectItems.Add("wo.WorkOrderNumber AS WorkOrder_WorkOrderNumber");
            selectItems.Add("wo.Priority AS WorkOrder_Priority");

            selectItems.Add("customer.Name AS Customer_Name");

            selectItems.Add("router.RouterNumber AS Router_RouterNumber");


            int lenCls = selectItems.Count - 1;
            for (int i = 0; i < selectItems.Count; i++)
            {
                if (selectItems[i] != String.Empty)
                {
                    if (i == lenCls)
                    {
                        select += selectItems[i];
                    }
                    else
                    {
                        select += selectItems[i] + " , ";
                    }
                }
            }

            // Build From
            from += " LEFT OUTER JOIN WorkOrder wo ON wor.WorkOrderFK = wo.WorkOrderPK ";
            from += " LEFT OUTER JOIN Party customer ON wo.CustomerFK = customer.PartyPK ";
            from += " LEFT OUTER JOIN Router router ON wor.RouterFK = router.RouterPK ";
            from += " LEFT OUTER JOIN Item worItem ON wor.ItemFK = worItem.ItemPK ";
            from += " LEFT OUTER JOIN Item mItem ON wor.MaterialItemFK = mItem.ItemPK ";
            from += " LEFT OUTER JOIN Item hItem ON wor.HardwareItemFK = hItem.ItemPK ";
            from += " LEFT OUTER JOIN Item oItem ON wor.OutsideProcessingItemFK = oItem.ItemPK ";

            // Build where

            whereItems.Add(" wor.WorkOrderReleasePK = @woReleaseID ");

            // With the single key condition, the loop yields " WHERE  wor.WorkOrderReleasePK =
            // @woReleaseID ".
            lenCls = whereItems.Count - 1;
            for (int i = 0; i < whereItems.Count; i++)
            {
                if (whereItems[i] != String.Empty)
                {
                    if (i == lenCls)
                    {
                        where += whereItems[i];
                    }
                    else
                    {
                        where += whereItems[i] + " AND ";
                    }
                }
            }

            sql = select + from + where;
            List<WorkOrderReleaseData> results = new List<WorkOrderReleaseData>();
            using (SqlConnection con = new SqlConnection(Config.GetDBConnectionString()))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand(sql, con);
                    // The parameter name matches @woReleaseID in the WHERE text.
                    cmd.Parameters.Add(new SqlParameter("woReleaseID", woReleaseID));
                    SqlDataAdapter adap = new SqlDataAdapter(cmd);

                    con.Open();

                    DataSet ds = new DataSet();
                    adap.Fill(ds);

                    DataTable dt = ds.Tables[0];

                    foreach (DataRow row in dt.Rows)
                    {
                        WorkOrderReleaseData result = new WorkOrderReleaseData();
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (row[column] != null && row[column] != System.DBNull.Value)
                            {
                                switch (column.ColumnName)
                                {
                                    case "WorkOrderRelease_WorkOrderReleasePK":
                                        result.WorkOrderRelease_WorkOrderReleasePK = (int)row[column];
                                        break;
                                    case "WorkOrderRelease_CellFK":
                                        result.WorkOrderRelease_CellFK = (int?)row[column];
                                        break;
                                    case "WorkOrderRelease_DueDate":
                                        result.WorkOrderRelease_DueDate = (DateTime?)row[column];
                                        break;
                                    case "WorkOrderRelease_QuantityToFabricate":
                                        result.WorkOrderRelease_QuantityToFabricate = (decimal)row[column];
                                        break;
                                    case "WorkOrderReleaseItem_PartNumber":
                                        result.WorkOrderReleaseItem_PartNumber = (String)row[column];
                                        break;
                                    case "WorkOrderRelease_MaterialDescription":
                                        result.Material_MaterialDescription = (String)row[column];
                                        break;
                                    case "WorkOrderRelease_HardwareDescription":
                                        result.Material_HardwareDescription = (String)row[column];
                                        break;
                                    case "WorkOrderRelease_OutsideProcessingDescription":
                                        result.Material_OutsideProcessingDescription = (String)row[column];
                                        break;
                                    case "WorkOrder_DueDate":
                                        result.WorkOrder_DueDate = (DateTime?)row[column];
                                        break;
                                    case "WorkOrder_WorkOrderNumber":
                                        result.WorkOrder_WorkOrderNumber = (String)row[column];
                                        break;
                                    case "WorkOrder_Priority":
                                        result.WorkOrder_Priority = (int?)row[column];
                                        break;
                                    case "Customer_Name":
                                        result.Customer_Name = (String)row[column];
                                        break;
                                    case "Router_RouterNumber":
                                        result.Router_RouterNumber = (String)row[column];
                                        break;
                                }
                            }
                        }

                        results.Add(result);
                    }
                    // Only results[0] is returned; any further rows are mapped but discarded.
                    if (results.Count > 0)
                        return results[0];
                    else
                        throw new InvalidOperationException("WorkOrder Assembly not found");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }


        /* Save List */
        public bool SaveFromCellMain(List<WorkOrderReleaseData> worList, List<ScheduleDetail> saveScheduleDetailList, List<ScheduleDetail> deleteScheduleDetailList)
        {
            // Applies cell reassignments and schedule detail changes under one
            // LorraniaTransaction. Only releases with ChangesMade set are touched, and of those
            // only CellFK is copied from the data object. The schedule detail lists are passed
            // unchanged to the IScheduleDetailDao obtained from DaoFactory. The method returns
            // true whenever it returns; failures surface as exceptions.
            using (LorraniaTransaction trans = new LorraniaTransaction())
            {
                // Works on the transaction's DataContext, which this using disposes before
                // trans.Complete runs.
                using (LorraniaDataContext db = trans.DataContext)
                {
                    foreach (WorkOrderReleaseData worData in worList)
                    {
                        if (worData.ChangesMade)
                        {
                            // Single throws if no release, or more than one, has the key. That
                            // ends the whole save before SubmitChanges or Complete is reached.
                            WorkOrderRelease wor = (from mfg in db.WorkOrderReleases
                                                    where (mfg.WorkOrderReleasePK == worData.WorkOrderRelease_WorkOrderReleasePK)
                                                    select mfg).Single();
                            // Only the tracked in-memory entity changes here; nothing is written
                            // until SubmitChanges below.
                            wor.CellFK = worData.WorkOrderRelease_CellFK;
                        }
                    }

                    var dao = DaoFactory.GetInstance().GetDao<IScheduleDetailDao>();
                    // Schedule details are saved after the CellFK changes are staged and before
                    // they are submitted.
                    dao.SaveScheduleDetailList(saveScheduleDetailList,deleteScheduleDetailList);
                    // One SubmitChanges sends all staged CellFK updates together.
                    db.SubmitChanges();
                } // end of using db
                // Complete is reached only when every earlier step finished without an exception.
                trans.Complete();
            } // end of using trans
            return true;
        }

        #endregion Methods
    }
}
