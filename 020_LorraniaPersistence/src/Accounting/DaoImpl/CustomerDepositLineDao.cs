/*
 * Returns the CustomerDepositLine rows whose CustomerDepositFK equals a given id, through a LINQ
 * to SQL compiled query held in a static property that every instance shares. The first call to
 * FindByCustomerDepositId builds the query as a hand-made expression tree, compiles it and stores
 * it; later calls reuse it. CompileFunction can trigger that first build early, and records the
 * name so it is not triggered twice. Each lookup opens its own short-lived data context with the
 * instance's eager-load settings, so every returned line arrives with the related objects those
 * settings name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Accounting.Dao;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Transactions;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    /// <summary>
    /// The DaoImpl class corresponding to the 'CustomerDepositLine' domain class.
    /// </summary>
    public class CustomerDepositLineDao : BaseDao<CustomerDepositLine>, ICustomerDepositLineDao
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDepositLineDao" /> class.
        /// </summary>
        public CustomerDepositLineDao()
        {
            // Passing null picks the branch that eager-loads all three associations, so a default
            // instance always fetches Party, GeneralLedgerAccount and PaymentMethod with each
            // line.
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Gets or sets the compiled query used by FindByCustomerDepositId.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<CustomerDepositLine>> FindByCustomerDepositIdCompiledQuery { get; set; }

        #region FindBy(...) Functions

        /// <summary>
        /// Checks if it is safe to compile function.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        public override void CompileFunction(string functionName)
        {
            // CompiledFunctionNameList is shared state from the base class; a name already present
            // means the work was done, and the call does nothing.
            string functionToExecute = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (functionToExecute == null)
            {
                if (functionName == "FindByCustomerDepositId")
                {
                    // Running the lookup once with -1 forces the expression tree to be built and
                    // compiled; the list it returns is discarded. This also runs one query against
                    // the database.
                    FindByCustomerDepositId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    // Any other name is left to the base class to handle.
                    base.CompileFunction(functionName);
                }
            }
        }

        /// <summary>
        /// Sets up the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(CustomerDepositLineDataLoadOptions loadOptions)
        {
            DataLoadOptions newLoadOptions = new DataLoadOptions();
            // With options given, only the associations whose flag is true are eager-loaded; with
            // all three flags false the result loads nothing eagerly.
            if (loadOptions != null)
            {
                if (loadOptions.CustomerLoadWithCustomerDepositLine)
                {
                    newLoadOptions.LoadWith<CustomerDepositLine>(customerDepositLine1 => customerDepositLine1.Party);
                }

                if (loadOptions.FromAccountLoadWithCustomerDepositLine)
                {
                    newLoadOptions.LoadWith<CustomerDepositLine>(customerDepositLine1 => customerDepositLine1.GeneralLedgerAccount);
                }

                if (loadOptions.PaymentMethodLoadWithCustomerDepositLine)
                {
                    newLoadOptions.LoadWith<CustomerDepositLine>(customerDepositLine1 => customerDepositLine1.PaymentMethod);
                }
            }
            else
            {
                newLoadOptions.LoadWith<CustomerDepositLine>(customerDepositLine1 => customerDepositLine1.Party);
                newLoadOptions.LoadWith<CustomerDepositLine>(customerDepositLine1 => customerDepositLine1.GeneralLedgerAccount);
                newLoadOptions.LoadWith<CustomerDepositLine>(customerDepositLine1 => customerDepositLine1.PaymentMethod);
            }

            return newLoadOptions;
        }

        /// <summary>
        /// Finds CustomerDepositLine by customer deposit id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public List<CustomerDepositLine> FindByCustomerDepositId(int id)
        {
            List<CustomerDepositLine> results = null;

            // Only the first call, or a call after a failed compile, enters here; once the static
            // property is set, every instance skips the build.
            if (CustomerDepositLineDao.FindByCustomerDepositIdCompiledQuery == null)
            {
                // The two parameters become the inputs of the compiled delegate: the data context
                // to query and the id to match, typed int? so the delegate signature matches the
                // stored property.
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression id1 = Expression.Parameter(typeof(int?), "id1");

                // Create the call to Queryable.Select method.
                MethodInfo selectMethodInfo = typeof(Queryable)
                            .GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                            .Single(m => m.Name == "Select" &&
                                    m.IsGenericMethodDefinition &&
                                    m.IsStatic == true &&
                                    m.GetGenericArguments().Length == 2 &&
                                    m.GetParameters().Length == 2 &&
                                    m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) &&
                                    m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).
                            MakeGenericMethod(typeof(CustomerDepositLine), typeof(CustomerDepositLine));

                // Create the call to Queryable.Where method.
                MethodInfo whereMethodInfo = typeof(Queryable)
                            .GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static)
                            .Single(m => m.Name == "Where" &&
                                    m.IsGenericMethodDefinition &&
                                    m.IsStatic == true &&
                                    m.GetGenericArguments().Length == 1 &&
                                    m.GetParameters().Length == 2 &&
                                    m.ReturnType == typeof(IQueryable<>).MakeGenericType(new Type[] { m.GetGenericArguments()[0] }) &&
                                    m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).
                            MakeGenericMethod(typeof(CustomerDepositLine));

                // Create the call to get the property.
                MemberExpression customerDepositLines1 = Expression.Property(dataContext1, typeof(LorraniaDataContext).GetMethod("get_CustomerDepositLines", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null));

                // Create the param for the first lambda.
                ParameterExpression customerDepositLine1 = Expression.Parameter(typeof(CustomerDepositLine), "customerDepositLine1");

                // Create an expression for the first lambda.
                MethodCallExpression whereExpression = Expression.Call(null, whereMethodInfo, new Expression[] { customerDepositLines1, Expression.Quote(Expression.Lambda<Func<CustomerDepositLine, bool>>(Expression.Equal(Expression.Property(customerDepositLine1, typeof(CustomerDepositLine).GetMethod("get_CustomerDepositFK", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)), id1), new ParameterExpression[] { customerDepositLine1 })) });

                // Create the param for the second lambda.
                ParameterExpression customerDepositLine = Expression.Parameter(typeof(CustomerDepositLine), "customerDepositLine");

                // Create an expression for the second lambda.
                MethodCallExpression selectExpression = Expression.Call(null, selectMethodInfo, new Expression[] { whereExpression, Expression.Quote(Expression.Lambda<Func<CustomerDepositLine, CustomerDepositLine>>(customerDepositLine, new ParameterExpression[] { customerDepositLine })) });

                // Create an expression for the entire query.
                Expression<Func<LorraniaDataContext, int?, IQueryable<CustomerDepositLine>>> callExpression = Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<CustomerDepositLine>>>(selectExpression, new ParameterExpression[] { dataContext1, id1 });

                 // Workaround an issue in LINQ compiler.
                TransactionScope tran = null;
                // The tree built above is dataContext1.CustomerDepositLines.Where(l =>
                // l.CustomerDepositFK == id1).Select(l => l). The reflection lookups compare
                // parameter types so Single picks the overloads taking Expression<Func<T,
                // TResult>> and not the ones with an index argument; Single throws if no overload,
                // or more than one, fits.
                try
                {
                    // Suppress makes the compile run outside any ambient transaction the caller
                    // holds.
                    tran = new TransactionScope(TransactionScopeOption.Suppress);
                    // If Compile throws, the property stays null and the next call tries the build
                    // again.
                    CustomerDepositLineDao.FindByCustomerDepositIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<CustomerDepositLine>>(callExpression);
                }
                finally
                {
                    // The finally block disposes the scope whether or not Compile succeeded, so
                    // the suppression never outlives this block.
                    if (tran != null)
                        tran.Dispose();
                }
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // Tracking is off, so the returned entities are read-only snapshots that this
                // context will not submit changes for.
                dataContext.ObjectTrackingEnabled = false;
                // Load options must be set before the context runs any query, which is why this
                // comes before the compiled query is invoked.
                dataContext.LoadOptions = this.LoadOptions;

                // The int id converts implicitly to the int? the delegate takes. ToList runs the
                // query now, while the context is still open; deferred enumeration after the using
                // block would hit a disposed context.
                results = CustomerDepositLineDao.FindByCustomerDepositIdCompiledQuery(dataContext, id).ToList();
            }

            // An id with no matching lines gives an empty list, not null.
            return results;
        }
        #endregion
    }
}
