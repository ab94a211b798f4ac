/*
 * Reads CustomerPaymentApplyCredit rows in two ways: by the customer payment that owns their
 * CustomerPaymentApply, or by the CustomerPaymentApply itself. On its first call, each finder
 * builds a LINQ to SQL query as a hand-made expression tree. It compiles that tree once into a
 * static delegate shared by every instance of this class. Each call then runs the delegate on a
 * fresh data context, with tracking off and with the LoadOptions the constructor got from
 * SetupLoadOptions. CompileFunction lets callers warm a finder by name ahead of use and hands
 * unknown names to BaseDao.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lorrania.Persistence.Accounting.Dao;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;
using System.Linq.Expressions;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class CustomerPaymentApplyCreditDao : BaseDao<CustomerPaymentApplyCredit>, ICustomerPaymentApplyCreditDao
    {
        #region Property Compiled Query
        //if want cache , compiled linq query and save query command and parameter in static behind to increase performance
        //But must not save datacontext because after cache 1 time and next call method, will not make new connection to db               
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerPaymentApplyCredit>> FindByCustomerPaymentIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerPaymentApplyCredit>> FindByCustomerPaymentApplyIdCompiledQuery { get; set; }

        #endregion

        /**************************************************************************
         * Constructor(s)                                                         * 
         **************************************************************************/
        #region Constructor(s)
        public CustomerPaymentApplyCreditDao()
        {
            // Passing null takes the default branch of SetupLoadOptions, so every instance starts
            // out eagerly loading each credit's CustomerPayment.
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        /**************************************************************************
         * Method(s)                                                              * 
         **************************************************************************/
        #region Method(s)
        public override void CompileFunction(string functionName)
        {
            // CompiledFunctionNameList, from BaseDao, records names already warmed; a name found
            // there makes the whole call a no-op.
            string functonNameTemp = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();

            if (functonNameTemp == null)
            {
                if (functionName == "FindByCustomerPaymentId")
                {
                    // Running the finder with an id of -1 is what builds and compiles the static
                    // query; the rows it returns are discarded. Example: the first
                    // CompileFunction("FindByCustomerPaymentId") compiles and records the name,
                    // and a second call finds it in the list and does nothing.
                    FindByCustomerPaymentId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }
                if (functionName == "FindByCustomerPaymentApplyId")
                {
                    FindByCustomerPaymentApplyId(-1);
                    CompiledFunctionNameList.Add(functionName);
                    return;
                }

                //call method base
                base.CompileFunction(functionName);
            }
        }

        /// <summary>
        /// With no options given, the result eagerly loads CustomerPayment with each credit. With
        /// options given, it does so only when
        /// CreditCustomerPaymentLoadWithCustomerPaymentApplyCredit is true and otherwise returns
        /// empty options. This matters because the finders turn object tracking off, and LINQ to
        /// SQL does no deferred loading without tracking, so an association left out here stays
        /// unloaded.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(CustomerPaymentApplyCreditDataLoadOptions loadOptions)
        {
            var loadOptionsTemp = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.CreditCustomerPaymentLoadWithCustomerPaymentApplyCredit)
                {
                    loadOptionsTemp.LoadWith<CustomerPaymentApplyCredit>(customerPaymentApplyCredit1 => customerPaymentApplyCredit1.CustomerPayment);
                }
            }
            else
            {
                loadOptionsTemp.LoadWith<CustomerPaymentApplyCredit>(customerPaymentApplyCredit1 => customerPaymentApplyCredit1.CustomerPayment);
            }
            return loadOptionsTemp;
        }

        /// <summary>
        /// Runs CustomerPaymentApplyCredits.Where(c =&gt; c.CustomerPaymentApply.CustomerPaymentFK
        /// == id1).Select(c =&gt; c), where the navigation becomes a join in SQL. An id with no
        /// match yields an empty list, not null.
        /// </summary>
        public List<CustomerPaymentApplyCredit> FindByCustomerPaymentId(int id)
        {
            List<CustomerPaymentApplyCredit> result = default(List<CustomerPaymentApplyCredit>);
            if (FindByCustomerPaymentIdCompiledQuery == null)
            {
                var parameterExpressionDataContext = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                var parameterExpressionId = Expression.Parameter(typeof(int?), "id1");
                // Finds by reflection the Queryable.Select overload taking Expression<Func<T,
                // TResult>>; matching the parameter types exactly rules out the overload whose
                // selector also gets an index, and Single throws unless exactly one overload
                // matches.
                var methodSelect = typeof(Queryable).GetMethods().Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(CustomerPaymentApplyCredit), typeof(CustomerPaymentApplyCredit));

                Expression[] expressionSelectParameters = new Expression[2];

                #region Expression Method Where
                var parameterExpressionCustomerPaymentApplyCredit1 = Expression.Parameter(typeof(CustomerPaymentApplyCredit), "customerPaymentApplyCredit1");
                // Builds customerPaymentApplyCredit1.CustomerPaymentApply.CustomerPaymentFK == id1
                // through the property getters; Expression.Equal does not convert its operands, so
                // CustomerPaymentFK must have the same int? type as id1 for this to build.
                var lambdaExpressionExpressionWhereFunction = Expression.Lambda<Func<CustomerPaymentApplyCredit, bool>>(Expression.Equal(Expression.Property(Expression.Property(parameterExpressionCustomerPaymentApplyCredit1, typeof(CustomerPaymentApplyCredit).GetMethod("get_CustomerPaymentApply", new Type[] { })), typeof(CustomerPaymentApply).GetMethod("get_CustomerPaymentFK", new Type[] { })), parameterExpressionId), parameterExpressionCustomerPaymentApplyCredit1);

                // Same lookup as for Select, here excluding the Where overload whose predicate
                // also takes an index.
                var methodWhere = typeof(Queryable).GetMethods().Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(CustomerPaymentApplyCredit));
                #endregion
                // The source is the CustomerPaymentApplyCredits table read off the dataContext1
                // parameter, so the compiled query binds to whatever context is passed at run
                // time; Quote keeps the predicate an expression tree that can be translated to
                // SQL.
                Expression[] expressionWhereParameters = new Expression[]
                {
                    Expression.Property(parameterExpressionDataContext, typeof(LorraniaDataContext).GetMethod("get_CustomerPaymentApplyCredits", new Type[] { })),
                    Expression.Quote(lambdaExpressionExpressionWhereFunction)
                };

                var expressionWhere = Expression.Call(null, methodWhere, expressionWhereParameters);

                expressionSelectParameters[0] = expressionWhere;

                #region Expression Method Select
                var parameterExpressionCustomerPaymentApplyCredit = Expression.Parameter(typeof(CustomerPaymentApplyCredit), "customerPaymentApplyCredit");
                // Identity projection: rows pass through unchanged, giving the same
                // Where-then-Select shape as a query-syntax select.
                var lambdaExpressionSelectFunction = Expression.Lambda<Func<CustomerPaymentApplyCredit, CustomerPaymentApplyCredit>>(parameterExpressionCustomerPaymentApplyCredit, parameterExpressionCustomerPaymentApplyCredit);
                #endregion

                expressionSelectParameters[1] = Expression.Quote(lambdaExpressionSelectFunction);

                var expressionSelect = Expression.Call(null, methodSelect, expressionSelectParameters);

                // Wraps the call chain in a lambda over dataContext1 and id1 and compiles it;
                // later calls skip this whole block.
                FindByCustomerPaymentIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<CustomerPaymentApplyCredit>>(Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<CustomerPaymentApplyCredit>>>(expressionSelect, parameterExpressionDataContext, parameterExpressionId));
            }

            //it must make new datacontext for database connection each time, it must not save datacontext because some case causing error when dispose it
            using (var dataContext = new LorraniaDataContext())
            {
                // With tracking off, the returned entities are not tracked by this context, and
                // changes to them cannot be submitted through it.
                dataContext.ObjectTrackingEnabled = false;
                // Load options must be set before the context runs any query. LINQ to SQL also
                // expects every execution of a compiled query to use the same load options as its
                // first one, so all instances calling this shared delegate need matching
                // LoadOptions.
                dataContext.LoadOptions = LoadOptions;

                // ToList runs the query before the using block disposes the context; a lazy
                // IQueryable returned instead would be bound to a disposed context.
                result = FindByCustomerPaymentIdCompiledQuery(dataContext, id).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns the credits whose own CustomerPaymentApplyFK equals id. It is built and cached
        /// like FindByCustomerPaymentId, but filters on a column of the credit itself, so no join
        /// is needed.
        /// </summary>
        public List<CustomerPaymentApplyCredit> FindByCustomerPaymentApplyId(int id)
        {
            List<CustomerPaymentApplyCredit> result = default(List<CustomerPaymentApplyCredit>);
            if (FindByCustomerPaymentApplyIdCompiledQuery == null)
            {
                var parameterExpressionDataContext = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                var parameterExpressionId = Expression.Parameter(typeof(int?), "id1");
                var methodSelect = typeof(Queryable).GetMethods().Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(CustomerPaymentApplyCredit), typeof(CustomerPaymentApplyCredit));

                Expression[] expressionSelectParameters = new Expression[2];

                #region Expression Method Where
                var parameterExpressionCustomerPaymentApplyCredit1 = Expression.Parameter(typeof(CustomerPaymentApplyCredit), "customerPaymentApplyCredit1");
                // Predicate customerPaymentApplyCredit1.CustomerPaymentApplyFK == id1; as above,
                // the property and id1 must share one type for Expression.Equal.
                var lambdaExpressionExpressionWhereFunction = Expression.Lambda<Func<CustomerPaymentApplyCredit, bool>>(Expression.Equal(Expression.Property(parameterExpressionCustomerPaymentApplyCredit1, typeof(CustomerPaymentApplyCredit).GetMethod("get_CustomerPaymentApplyFK", new Type[] { })), parameterExpressionId), parameterExpressionCustomerPaymentApplyCredit1);

                var methodWhere = typeof(Queryable).GetMethods().Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(CustomerPaymentApplyCredit));
                #endregion
                Expression[] expressionWhereParameters = new Expression[]
                {
                    Expression.Property(parameterExpressionDataContext, typeof(LorraniaDataContext).GetMethod("get_CustomerPaymentApplyCredits", new Type[] { })),
                    Expression.Quote(lambdaExpressionExpressionWhereFunction)
                };

                var expressionWhere = Expression.Call(null, methodWhere, expressionWhereParameters);

                expressionSelectParameters[0] = expressionWhere;

                #region Expression Method Select
                var parameterExpressionCustomerPaymentApplyCredit = Expression.Parameter(typeof(CustomerPaymentApplyCredit), "customerPaymentApplyCredit");
                var lambdaExpressionSelectFunction = Expression.Lambda<Func<CustomerPaymentApplyCredit, CustomerPaymentApplyCredit>>(parameterExpressionCustomerPaymentApplyCredit, parameterExpressionCustomerPaymentApplyCredit);
                #endregion

                expressionSelectParameters[1] = Expression.Quote(lambdaExpressionSelectFunction);

                var expressionSelect = Expression.Call(null, methodSelect, expressionSelectParameters);

                // Kept in its own static, apart from FindByCustomerPaymentIdCompiledQuery, so each
                // finder compiles once.
                FindByCustomerPaymentApplyIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<CustomerPaymentApplyCredit>>(Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<CustomerPaymentApplyCredit>>>(expressionSelect, parameterExpressionDataContext, parameterExpressionId));
            }

            //it must make new datacontext for database connection each time, it must not save datacontext because some case causing error when dispose it
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // id converts implicitly to int?, and the list is materialized inside the using
                // block.
                result = FindByCustomerPaymentApplyIdCompiledQuery(dataContext, id).ToList();
            }

            return result;
        }
        #endregion
    }
}
