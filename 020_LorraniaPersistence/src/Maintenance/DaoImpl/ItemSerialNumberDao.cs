/*
 * Reads ItemSerialNumber rows from the LorraniaDataContext in four ways: by item key, by work
 * order number, by invoice number plus item key, and by item key where the invoice number is
 * blank. Each finder builds its LINQ to SQL query once as a hand-written expression tree of
 * Queryable.Where followed by an identity Queryable.Select, compiles it with
 * CompiledQuery.Compile, and caches the delegate in a static property so every instance reuses it.
 * Each call then opens a fresh data context, switches off object tracking, applies the instance's
 * LoadOptions, runs the cached query and materializes the rows before the context is disposed. The
 * constructor sets those LoadOptions so that all five associated entities are fetched with each
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Entity type and the LoadOptions property come from BaseDao; this class only adds the
    /// load-option setup and the compiled finders that read through it.
    /// </summary>
    public class ItemSerialNumberDao : BaseDao<ItemSerialNumber>, IItemSerialNumberDao
    {
        #region Constructors
        /// <summary>
        /// Passing null to SetupLoadOptions selects the branch that eager-loads every association,
        /// so a default instance returns rows with Country, InvoiceLine, Item, Party and State
        /// already filled in.
        /// </summary>
        public ItemSerialNumberDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Builds a DataLoadOptions from the caller's flags but does not assign it; the caller
        /// decides whether to put the result into LoadOptions. Five associations are handled, and
        /// each LoadWith call adds one of them to the eager-load set.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(ItemSerialNumberDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            // With flags given, only the associations whose flag is true are added; for example,
            // setting only ItemLoadWithItemSerialNumber gives options that join in Item and
            // nothing else. Setting no flags gives an empty option set.
            if (loadOptions != null)
            {
                if (loadOptions.CountryLoadWithItemSerialNumber) { dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.Country); }
                if (loadOptions.CustomerLoadWithItemSerialNumber) { dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.Party); }
                if (loadOptions.InvoiceLineLoadWithItemSerialNumber) { dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.InvoiceLine); }
                if (loadOptions.ItemLoadWithItemSerialNumber) { dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.Item); }
                if (loadOptions.StateLoadWithItemSerialNumber) { dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.State); }
            }
            else
            {
                // A null argument means load everything: the same five associations as the flagged
                // branch, with the customer flag mapping to the Party association.
                dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.Country);
                dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.InvoiceLine);
                dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.Item);
                dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.Party);
                dataLoadOptions.LoadWith<ItemSerialNumber>(itemSerialNumber1 => itemSerialNumber1.State);
            }

            return dataLoadOptions;
        }
        #endregion Methods

        #region FindByItemId
        /// <summary>
        /// Holds the compiled query shared by all instances. It stays null until the first
        /// FindByItemId call builds it, and after that it is reused with each new data context
        /// instead of translating the tree again.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>> FindByItemIdCompiledQuery { get; set; }
        /// <summary>
        /// Returns every row whose ItemFK equals itemId, in whatever order the database sends them,
        /// with an empty list when nothing matches.
        /// </summary>
        public List<ItemSerialNumber> FindByItemId(int itemId)
        {
            List<ItemSerialNumber> result = null;

            // The expression tree below is built and compiled only while the cached delegate is
            // still null; later calls skip straight to running it.
            if (ItemSerialNumberDao.FindByItemIdCompiledQuery == null)
            {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // The key parameter is typed int? so it matches the ItemFK property in the Equal
                // node; the int passed to the method converts to int? implicitly at Invoke.
                ParameterExpression itemId1 = Expression.Parameter(typeof(int?), "itemId1");

                // Finds the generic Queryable.Select definition by exact signature. Two Select
                // overloads take two parameters, and the check that the selector is
                // Expression<Func<T,TResult>> rules out the one whose selector also takes an int
                // index, so Single finds exactly one match. It is then closed over
                // ItemSerialNumber to ItemSerialNumber.
                MethodInfo select = 
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0],m.GetGenericArguments()[1]))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber), typeof(ItemSerialNumber));

                // Same lookup for Queryable.Where: the predicate type Expression<Func<T,bool>>
                // excludes the indexed overload taking Func<T,int,bool>, and the definition is
                // closed over ItemSerialNumber.
                MethodInfo where =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber));

                // Lambda parameter for the Where predicate.
                ParameterExpression itemSerialNumber1 = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber1");

                // A separate parameter for the identity Select lambda, which returns its input
                // unchanged.
                ParameterExpression itemSerialNumber = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber");

                // Assembles dataContext1.ItemSerialNumbers.Where(x => x.ItemFK ==
                // itemId1).Select(x => x), taking the table by reflection from the context's
                // ItemSerialNumbers property. The inner lambdas are wrapped in Expression.Quote
                // because Where and Select take Expression<Func<...>> arguments, so the tree
                // itself is passed on for SQL translation rather than a compiled delegate.
                ItemSerialNumberDao.FindByItemIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>>>(Expression.Call(null, select,
                    new Expression[] { Expression.Call(null, where,
                    new Expression[] { Expression.Property(dataContext1, typeof(LorraniaDataContext).GetProperty("ItemSerialNumbers", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, bool>>(Expression.Equal(Expression.Property(itemSerialNumber1, "ItemFK"), itemId1), new ParameterExpression[] { itemSerialNumber1 })) }), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, ItemSerialNumber>>(itemSerialNumber, new ParameterExpression[] { itemSerialNumber })) }),
                    new ParameterExpression[] { dataContext1, itemId1 }));
            }

            // A new context is created for each call and disposed before returning, so no context
            // or tracked entity outlives the method.
            LorraniaDataContext dataContext = new LorraniaDataContext();
            try
            {
                // Both settings must be made before the first query runs on this context, since
                // LINQ to SQL rejects changes to either once a query has executed. With tracking
                // off the rows are read-only and deferred loading is disabled, which is why
                // associations are only filled in when LoadOptions names them.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // ToList runs the deferred query while the context is still open; enumerating it
                // after the finally block would touch a disposed context.
                result = ItemSerialNumberDao.FindByItemIdCompiledQuery.Invoke(dataContext, itemId).ToList<ItemSerialNumber>();
            }
            finally
            {
                // Runs whether or not the query throws, so the connection held by the context is
                // released on failure too.
                if (dataContext != null) { dataContext.Dispose(); }
            }

            return result;
        }
        #endregion FindByItemId

        #region FindByLastItemId
        /// <summary>
        /// Compiled query cache for FindLastByItemId, built on first use and shared across
        /// instances like the others.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>> FindByLastItemIdCompiledQuery { get; set; }
        /// <summary>
        /// Returns a single row for the item key, or null when the item has no rows. It builds the
        /// same ItemFK equality filter as FindByItemId but keeps its own cache property.
        /// </summary>
        public ItemSerialNumber FindLastByItemId(int itemId)
        {
            ItemSerialNumber result = null;

            if (ItemSerialNumberDao.FindByLastItemIdCompiledQuery == null)
            {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression itemId1 = Expression.Parameter(typeof(int?), "itemId1");

                MethodInfo select =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0],m.GetGenericArguments()[1]))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber), typeof(ItemSerialNumber));

                // Parameter for the identity Select lambda, declared before the Where lookup here
                // but used the same way as in FindByItemId.
                ParameterExpression itemSerialNumber0 = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber");

                MethodInfo where =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber));

                ParameterExpression itemSerialNumber1 = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber1");

                // Produces dataContext1.ItemSerialNumbers.Where(x => x.ItemFK == itemId1).Select(x
                // => x), the same tree shape as FindByItemId.
                ItemSerialNumberDao.FindByLastItemIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>>>(Expression.Call(null, select,
                    new Expression[] { Expression.Call(null, where,
                    new Expression[] { Expression.Property(dataContext1, typeof(LorraniaDataContext).GetProperty("ItemSerialNumbers", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, bool>>(Expression.Equal(Expression.Property(itemSerialNumber1, "ItemFK"), itemId1), new ParameterExpression[] { itemSerialNumber1 })) }), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, ItemSerialNumber>>(itemSerialNumber0, new ParameterExpression[] { itemSerialNumber0 })) }),
                    new ParameterExpression[] { dataContext1, itemId1 }));
            }

            LorraniaDataContext dataContext = new LorraniaDataContext();
            try
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // AsEnumerable moves LastOrDefault into memory, so every matching row is fetched
                // and the final one kept. The query applies no ordering, so the row returned is
                // the last in the order the database sends them; with no matches the result is
                // null.
                result = ItemSerialNumberDao.FindByLastItemIdCompiledQuery.Invoke(dataContext, itemId).AsEnumerable().LastOrDefault<ItemSerialNumber>();
            }
            finally
            {
                if (dataContext != null) { dataContext.Dispose(); }
            }

            return result;
        }
        #endregion FindByLastItemId

        #region FindByLastWorkOrderNumber
        /// <summary>
        /// Compiled query cache keyed by a string parameter; built on first use by
        /// FindLastByWorkOrderNumber.
        /// </summary>
        public static Func<LorraniaDataContext, string, IQueryable<ItemSerialNumber>> FindByLastWorkOrderNumberCompiledQuery { get; set; }
        /// <summary>
        /// Returns every row whose WorkOrderNumber equals the argument, as a list, with an empty
        /// list when nothing matches.
        /// </summary>
        public List<ItemSerialNumber> FindLastByWorkOrderNumber(string workOrderNumber)
        {
            List<ItemSerialNumber> result = null;

            if (ItemSerialNumberDao.FindByLastWorkOrderNumberCompiledQuery == null)
            {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression workOrderNumber1 = Expression.Parameter(typeof(string), "workOrderNumber1");

                MethodInfo select =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0],m.GetGenericArguments()[1]))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber), typeof(ItemSerialNumber));

                MethodInfo where =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber));

                ParameterExpression itemSerialNumber1 = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber1");

                // Finds the static string.op_Equality(string, string) method. Passing it to
                // Expression.Equal makes the node use string value equality, the same operator a
                // C# == on two strings compiles to, rather than reference equality.
                MethodInfo stringEqual =
                    typeof(string).GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Single(
                    m => m.Name == "op_Equality" && m.ReturnType == typeof(bool) &&
                       m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                           new Type[] { typeof(string), typeof(string) }));

                ParameterExpression itemSerialNumber = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber");

                // Builds ItemSerialNumbers.Where(x => x.WorkOrderNumber ==
                // workOrderNumber1).Select(x => x). liftToNull is false, so the comparison yields
                // a plain bool, as Where's Func<T,bool> predicate requires.
                ItemSerialNumberDao.FindByLastWorkOrderNumberCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, string, IQueryable<ItemSerialNumber>>(
                    Expression.Lambda<Func<LorraniaDataContext, string, IQueryable<ItemSerialNumber>>>(Expression.Call(null, select,
                    new Expression[] { Expression.Call(null, where,
                    new Expression[] { Expression.Property(dataContext1, typeof(LorraniaDataContext).GetProperty("ItemSerialNumbers", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, bool>>(Expression.Equal(Expression.Property(itemSerialNumber1, "WorkOrderNumber"), workOrderNumber1, false , stringEqual), new ParameterExpression[] { itemSerialNumber1 })) }), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, ItemSerialNumber>>(itemSerialNumber, new ParameterExpression[] { itemSerialNumber })) }),
                    new ParameterExpression[] { dataContext1, workOrderNumber1 }));
            }

            LorraniaDataContext dataContext = new LorraniaDataContext();
            try
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // Materialized inside the try block for the same reason as in FindByItemId.
                result = ItemSerialNumberDao.FindByLastWorkOrderNumberCompiledQuery.Invoke(dataContext, workOrderNumber).ToList<ItemSerialNumber>();
            }
            finally
            {
                if (dataContext != null) { dataContext.Dispose(); }
            }

            return result;
        }
        #endregion FindByLastWorkOrderNumber

        #region FindByLastInvoiceNumber
        /// <summary>
        /// Compiled query cache taking both an invoice number and a nullable item key.
        /// </summary>
        public static Func<LorraniaDataContext, string, int?, IQueryable<ItemSerialNumber>> FindByLastInvoiceNumberCompiledQuery { get; set; }
        /// <summary>
        /// Returns every row matching both the invoice number and the item key; a row with the
        /// right invoice number but another item is left out.
        /// </summary>
        public List<ItemSerialNumber> FindLastByInvoiceNumber(string invoiceNumber, int itemId)
        {
            List<ItemSerialNumber> result = null;

            if (ItemSerialNumberDao.FindByLastInvoiceNumberCompiledQuery == null)
            {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression invoiceNumber1 = Expression.Parameter(typeof(string), "invoiceNumber1");
                // Nullable item-key parameter, compared with ItemFK in the same way as in the
                // other item filters.
                ParameterExpression item1 = Expression.Parameter(typeof(int?), "item1");

                MethodInfo select =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0],m.GetGenericArguments()[1]))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber), typeof(ItemSerialNumber));

                MethodInfo where =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber));

                ParameterExpression itemSerialNumber1 = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber1");

                MethodInfo stringEqual =
                    typeof(string).GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Single(
                    m => m.Name == "op_Equality" && m.ReturnType == typeof(bool) &&
                       m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                           new Type[] { typeof(string), typeof(string) }));

                ParameterExpression itemSerialNumber = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber");

                // The predicate joins the string equality on InvoiceNumber and the key equality on
                // ItemFK with AndAlso, giving x => x.InvoiceNumber == invoiceNumber1 && x.ItemFK
                // == item1 inside the usual Where-then-identity-Select shape.
                ItemSerialNumberDao.FindByLastInvoiceNumberCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, string, int?, IQueryable<ItemSerialNumber>>(
                    Expression.Lambda<Func<LorraniaDataContext, string, int?, IQueryable<ItemSerialNumber>>>(Expression.Call(null, select,
                    new Expression[] { Expression.Call(null, where,
                    new Expression[] { Expression.Property(dataContext1, typeof(LorraniaDataContext).GetProperty("ItemSerialNumbers", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, bool>>(Expression.AndAlso(Expression.Equal(Expression.Property(itemSerialNumber1, "InvoiceNumber"), invoiceNumber1, false , stringEqual), Expression.Equal(Expression.Property(itemSerialNumber1, "ItemFK"), item1)), new ParameterExpression[] { itemSerialNumber1 })) }), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, ItemSerialNumber>>(itemSerialNumber, new ParameterExpression[] { itemSerialNumber })) }),
                    new ParameterExpression[] { dataContext1, invoiceNumber1, item1 }));
            }

            LorraniaDataContext dataContext = new LorraniaDataContext();
            try
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // The int itemId converts to int? for the compiled delegate's third argument.
                result = ItemSerialNumberDao.FindByLastInvoiceNumberCompiledQuery.Invoke(dataContext, invoiceNumber, itemId).ToList<ItemSerialNumber>();
            }
            finally
            {
                if (dataContext != null) { dataContext.Dispose(); }
            }

            return result;
        }
        #endregion FindByLastInvoiceNumber

        #region FindForInvoiceLineNumber
        /// <summary>
        /// Compiled query cache for rows of an item that have no invoice number, built on first use
        /// by FindForInvoiceLineNumber.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>> FindForInvoiceLineCompiledQuery { get; set; }
        /// <summary>
        /// Takes only an item key and returns that item's rows whose InvoiceNumber is null or an
        /// empty string; for example, rows with InvoiceNumber null, "" and a non-empty value for
        /// the same item give a list of the first two.
        /// </summary>
        public List<ItemSerialNumber> FindForInvoiceLineNumber(int itemId)
        {
            List<ItemSerialNumber> result = null;

            if (ItemSerialNumberDao.FindForInvoiceLineCompiledQuery == null)
            {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression item1 = Expression.Parameter(typeof(int?), "item1");

                MethodInfo select =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0],m.GetGenericArguments()[1]))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber), typeof(ItemSerialNumber));

                MethodInfo where =
                    typeof(System.Linq.Queryable).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                    .Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic == true
                        && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2
                        && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0])
                        && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]),
                                typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))
                    }))
                    .MakeGenericMethod(typeof(ItemSerialNumber));

                ParameterExpression itemSerialNumber1 = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber1");

                // The string operator is used here for the String.Empty comparison; the null test
                // beside it needs no method because it compares against a null constant.
                MethodInfo stringEqual =
                    typeof(string).GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Single(
                    m => m.Name == "op_Equality" && m.ReturnType == typeof(bool) &&
                       m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                           new Type[] { typeof(string), typeof(string) }));

                ParameterExpression itemSerialNumber = Expression.Parameter(typeof(ItemSerialNumber), "itemSerialNumber");

                // Predicate is (x.InvoiceNumber == null || x.InvoiceNumber == string.Empty) &&
                // x.ItemFK == item1. The null side compares against a constant typed object, which
                // is how C# expresses == null on a string in a tree; the empty side reads the
                // static String.Empty field and compares with op_Equality. The OrElse is grouped
                // inside the AndAlso, so both blank forms are limited to the given item.
                ItemSerialNumberDao.FindForInvoiceLineCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<ItemSerialNumber>>>(Expression.Call(null, select,
                    new Expression[] { Expression.Call(null, where,
                    new Expression[] { Expression.Property(dataContext1, typeof(LorraniaDataContext).GetProperty("ItemSerialNumbers", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, bool>>(Expression.AndAlso(Expression.OrElse(Expression.Equal(Expression.Property(itemSerialNumber1, "InvoiceNumber"), Expression.Constant(null, typeof(object))), Expression.Equal(Expression.Property(itemSerialNumber1, "InvoiceNumber"), Expression.Field(null, typeof(string), "Empty"), false , stringEqual)), Expression.Equal(Expression.Property(itemSerialNumber1, "ItemFK"), item1)), new ParameterExpression[] { itemSerialNumber1 })) }), Expression.Quote(Expression.Lambda<Func<ItemSerialNumber, ItemSerialNumber>>(itemSerialNumber, new ParameterExpression[] { itemSerialNumber })) }),
                    new ParameterExpression[] { dataContext1, item1 }));
            }

            LorraniaDataContext dataContext = new LorraniaDataContext();
            try
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;

                // Rows are materialized before disposal; an item with no blank-invoice rows gives
                // an empty list rather than null.
                result = ItemSerialNumberDao.FindForInvoiceLineCompiledQuery.Invoke(dataContext, itemId).ToList<ItemSerialNumber>();
            }
            finally
            {
                if (dataContext != null) { dataContext.Dispose(); }
            }

            return result;
        }
        #endregion FindForInvoiceLineNumber
    }
}
