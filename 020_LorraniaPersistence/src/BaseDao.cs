/*
 * Generic LINQ to SQL data access for entity type T: it writes entity graphs inside a
 * LorraniaTransaction and reads rows through compiled queries assembled by hand from expression
 * trees. Save hands the root entity to PrepareData, which recursively walks reference properties,
 * ordinary ObservableCollection properties and collections named with a "Delete" prefix,
 * inserting, attaching or deleting each entity, and then Save calls SubmitChanges and Complete.
 * Each finder builds its expression tree while its static cache field is still null, compiles it
 * once per closed type T, and runs it on a fresh non-tracking data context that uses this
 * instance's LoadOptions. Every finder materialises its result before that context is disposed.
 * CompileFunction warms those caches by name, and two helpers copy state between entities either
 * field by field or through mapped column properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Lorrania.BusinessObjects;
using CysaVio.Logger;

namespace Lorrania.Persistence {
    /// <summary>
    /// T is constrained to BusinessEntityBase so Save, Delete and the graph walk can read IsNew,
    /// IsChanged and Id. The static compiled-query properties live in a generic class, so each
    /// closed type such as BaseDao&lt;A&gt; or BaseDao&lt;B&gt; keeps its own cache, and all DAO
    /// instances for the same T share it.
    /// </summary>
    public abstract class BaseDao<T> : IBaseDao<T> where T : BusinessEntityBase {
        #region Private Properties
        /// <summary>
        /// Names already passed to CompileFunction whose query has been warmed. The list only grows
        /// and belongs to this instance, while the compiled queries themselves are static.
        /// </summary>
        private List<String> _compiledFunctionNameList;
        /// <summary>
        /// Load options copied into every read context. They start as the empty set from
        /// SetupLoadOptions and can be replaced through LoadOptions.
        /// </summary>
        private DataLoadOptions _dataLoadOptions;
        /// <summary>
        /// Visited set for a single PrepareData call. It holds every entity already handled in the
        /// graph walk, so a child reachable twice, or a collection pointing back at the root, is
        /// processed only once. It is null outside PrepareData.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<BusinessEntityBase> _attachCollection;
        #endregion

        #region Compiled Functions
        /// <summary>
        /// Cached delegate for Queryable.Count over GetTable&lt;T&gt;(). It stays null until
        /// CountAll first builds it.
        /// </summary>
        static Func<LorraniaDataContext, Int32> CountCompiledQuery { get; set; }

        /// <summary>
        /// Compiled query for WHERE &lt;primary key&gt; = id. FindById fills it only when T has a
        /// property mapped as the primary key column.
        /// </summary>
        static Func<LorraniaDataContext, Int32, IQueryable<T>> FindByIdCompiledQuery { get; set; }

        /// <summary>
        /// Compiled identity Select over the whole table. FindFirst and FindLast build an identical
        /// tree but store it in their own fields.
        /// </summary>
        static Func<LorraniaDataContext, IQueryable<T>> FindAllCompiledQuery { get; set; }

        /// <summary>
        /// Compiled filter on a DivisionFK property. The parameter is Int32? so Expression.Equal
        /// sees matching operand types against a nullable foreign key.
        /// </summary>
        static Func<LorraniaDataContext, Int32?, IQueryable<T>> FindAllByDivisionIdCompiledQuery { get; set; }

        /// <summary>
        /// Compiled filter on a UserFK property, typed Int32? for the same reason as the division
        /// query.
        /// </summary>
        static Func<LorraniaDataContext, Int32?, IQueryable<T>> FindAllByUserIdCompiledQuery { get; set; }

        static Func<LorraniaDataContext, IQueryable<T>> FindFirstCompiledQuery { get; set; }

        static Func<LorraniaDataContext, IQueryable<T>> FindLastCompiledQuery { get; set; }

        /// <summary>
        /// Compiled WHERE Code = code query, built on the first FindByCode call.
        /// </summary>
        static Func<LorraniaDataContext, String, IQueryable<T>> FindByCodeCompiledQuery { get; set; }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns the live list rather than a copy, so a name added here by a caller makes
        /// CompileFunction skip that query.
        /// </summary>
        public List<String> CompiledFunctionNameList { get { return _compiledFunctionNameList; } }

        /// <summary>
        /// Assign this before calling the finders, because every read copies it into its new
        /// DataContext. A LINQ to SQL compiled query keeps the load options of its first run, so
        /// instances that share T should use matching options.
        /// </summary>
        public DataLoadOptions LoadOptions { get { return _dataLoadOptions; } set { _dataLoadOptions = value; } }
        #endregion

        /// <summary>
        /// Starts with no warmed names and with the empty DataLoadOptions from SetupLoadOptions.
        /// </summary>
        public BaseDao() {
            _compiledFunctionNameList = new List<String>();
            LoadOptions = SetupLoadOptions(null);
        }

        #region Public Methods
        /// <summary>
        /// Warms one compiled query by calling its finder once with a dummy argument (-1, or
        /// String.Empty for FindByCode), discarding the result, and then recording the name. The
        /// warm-up runs a real query against the database. A name already recorded, or one outside
        /// the seven handled here, does nothing. CountAll has no entry and compiles on its first
        /// real call.
        /// </summary>
        public virtual void CompileFunction(String functionName) {
            // FirstOrDefault returns null when the name is absent, which means the query has not
            // been warmed yet.
            String compiledFunctionName = CompiledFunctionNameList.Where(
                (functionName1) => functionName1 == functionName).FirstOrDefault();

            if (compiledFunctionName == null) {
                // Each name is recorded only after its finder returns. A finder that throws
                // therefore leaves the name unrecorded, and a later call retries it.
                if (functionName == "FindById") {
                    FindById(-1);
                    CompiledFunctionNameList.Add(functionName);
                } else if (functionName == "FindByCode") {
                    FindByCode(String.Empty);
                    CompiledFunctionNameList.Add(functionName);
                } else if (functionName == "FindAll") {
                    FindAll();
                    CompiledFunctionNameList.Add(functionName);
                } else if (functionName == "FindAllByDivisionId") {
                    FindAllByDivisionId(-1);
                    CompiledFunctionNameList.Add(functionName);
                } else if (functionName == "FindAllByUserId") {
                    FindAllByUserId(-1);
                    CompiledFunctionNameList.Add(functionName);
                } else if (functionName == "FindFirst") {
                    FindFirst();
                    CompiledFunctionNameList.Add(functionName);
                } else if (functionName == "FindLast") {
                    FindLast();
                    CompiledFunctionNameList.Add(functionName);
                }
            }
        }

        /// <summary>
        /// Returns a new DataLoadOptions with no LoadWith or AssociateWith rules. Combined with
        /// object tracking being off in the finders, associations of loaded entities are not
        /// fetched.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.BaseDataLoadOptions<T> loadOptions) {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            return dataLoadOptions;
        }

        /// <summary>
        /// Persists e and every entity reachable through its reference and collection properties in
        /// one LorraniaTransaction. PrepareData queues or submits the graph, and then SubmitChanges
        /// sends whatever is still pending. On a ChangeConflictException the conflicts are resolved
        /// with the in-memory values kept, and the submit is retried once. Any other failure, or a
        /// failed retry, is logged and rethrown. The return value is always String.Empty.
        /// </summary>
        public virtual String Save(T e) {
            String result = String.Empty;

            // IsNew only chooses the log text here. Whether each entity is inserted or updated is
            // decided per entity in PreparePropertiesData.
            if (e.IsNew == true) {
                Log.Info("Save a new object: " + e.ToString());
            } else {
                Log.Info("Save an exist object: " + e.ToString() + " - Id: " + e.Id);
            }

            // Every submit below, including the ones inside PreparePropertiesData, uses this
            // single data context taken from the transaction. Complete is reached only after a
            // submit has succeeded.
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction()) {
                LorraniaDataContext dataContext = lorraniaTransaction.DataContext;
                try {

                    PrepareData(dataContext, e);
                    // ContinueOnConflict attempts every pending change and reports all conflicts
                    // together in one ChangeConflictException, instead of stopping at the first.
                    dataContext.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                    lorraniaTransaction.Complete();

                    Log.Info("Save is successfully!");
                } catch (System.Data.Linq.ChangeConflictException ce) {
                    try {
                        Exception innerEx = ce.GetBaseException();
                        // KeepCurrentValues lets each conflicting object's in-memory values win
                        // over the database values, so the retry overwrites the concurrent change.
                        // The retry uses FailOnFirstConflict, so a second conflict ends it at once
                        // and goes to the inner catch.
                        dataContext.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                        dataContext.SubmitChanges(System.Data.Linq.ConflictMode.FailOnFirstConflict);
                        lorraniaTransaction.Complete();

                        Log.Info("Save is successfully!");
                    } catch (Exception ex2) {
                        Log.Error("Save is failed! Exception: " + ex2.ToString());
                        // The rethrow keeps the original stack trace. A sibling catch clause does
                        // not see exceptions thrown from this block, so the error is logged only
                        // once.
                        throw;
                    }
                } catch (Exception ex) {
                    Log.Error("Save is failed! Exception: " + ex.ToString());
                    throw;
                } finally {
                    // The context is disposed here, before the surrounding using block disposes
                    // the transaction.
                    if (dataContext != null) { dataContext.Dispose(); dataContext = null; }
                }
            }

            return result;
        }

        /// <summary>
        /// Entry point to the recursive walk. It seeds the visited set with the root, so a child
        /// collection that refers back to e does not recurse into it again, then walks from e and
        /// drops the set. A null e does nothing.
        /// </summary>
        protected virtual void PrepareData(LorraniaDataContext dataContext, BusinessEntityBase e) {
            if(e != null) {
                _attachCollection = new System.Collections.ObjectModel.ObservableCollection<BusinessEntityBase>();
                _attachCollection.Add(e);
                PreparePropertiesData(dataContext, e, false);
                _attachCollection.Clear();
                _attachCollection = null;
            }
        }

        /// <summary>
        /// Handles one entity in four ordered steps. First it rewrites stored references to plain
        /// foreign keys, then it inserts, updates or deletes e itself, then it recurses into
        /// ordinary child collections, and finally it recurses into collections whose name starts
        /// with "Delete". Children are always handled after their parent, so a new parent is
        /// already queued for insert when its children reach the context.
        /// </summary>
        private void PreparePropertiesData(LorraniaDataContext dataContext, BusinessEntityBase e, Boolean isDelete) {
            Type entityType = e.GetType();
            PropertyInfo[] propertyInfoArray = entityType.GetProperties();
            List<PropertyInfo> propertyInfoList = null;
            Int32 propertyInfoCount = 0;

            // Step 1 selects properties whose type derives from BusinessEntityBase, that is,
            // single references to another entity.
            propertyInfoList = propertyInfoArray.Where(
                (propertyInfo1) => propertyInfo1.PropertyType.IsSubclassOf(typeof(BusinessEntityBase))).Select(
                (propertyInfo) => propertyInfo).ToList();
            propertyInfoCount = propertyInfoList.Count;
            for (Int32 i = 0; i < propertyInfoCount; i++) {
                PropertyInfo propertyInfo = propertyInfoList[i];

                BusinessEntityBase be = propertyInfo.GetValue(e, null) as BusinessEntityBase;
                // Only references to entities that are already stored are rewritten. A new
                // referenced entity stays on the property untouched.
                if (be != null && be.IsNew == false) {
                    Int32 beId = be.Id;
                    // The backing field is found by naming convention, so property Division maps
                    // to field _Division. If no such field exists, the property is left as it is.
                    String fieldInfoName = "_" + propertyInfo.Name;
                    FieldInfo fieldInfoAssociation = entityType.GetField(fieldInfoName,
                                                                         BindingFlags.Instance | BindingFlags.Public |
                                                                         BindingFlags.NonPublic);
                    if (fieldInfoAssociation != null) {
                        Object[] customAttributeArray = propertyInfo.GetCustomAttributes(true);
                        if (customAttributeArray.Length > 0) {
                            // The first custom attribute is read as the AssociationAttribute. Its
                            // ThisKey names the foreign key member, whose field is found with the
                            // same underscore prefix.
                            AssociationAttribute associationAttribute = customAttributeArray[0] as AssociationAttribute;
                            String foreignKeyFieldInfoName = "_" + associationAttribute.ThisKey;
                            FieldInfo fieldInfoForeignKey = entityType.GetField(foreignKeyFieldInfoName,
                                                                                BindingFlags.Instance |
                                                                                BindingFlags.Public |
                                                                                BindingFlags.NonPublic);
                            // For example, take property Division with ThisKey DivisionFK and a
                            // stored Division whose Id is 7. The property is set to null,
                            // _Division gets a fresh holder, and _DivisionFK receives 7. The key
                            // is written last, using beId captured before the reference was
                            // cleared, so anything the property setter did to the key is
                            // overwritten. e is then attached carrying only the key.
                            if (fieldInfoForeignKey != null) {
                                propertyInfo.SetValue(e, null, null);
                                // Activator.CreateInstance on the field type yields an empty
                                // holder; for a struct field it gives the default value. Either
                                // way the field no longer points at the referenced object.
                                fieldInfoAssociation.SetValue(e, Activator.CreateInstance(fieldInfoAssociation.FieldType));
                                fieldInfoForeignKey.SetValue(e, beId);
                            }
                        }
                    }
                }
            }

            // Step 2 looks the table up by runtime type, because e is typed as BusinessEntityBase
            // here and may be any child entity reached by the recursion.
            ITable table = dataContext.GetTable(e.GetType());
            if (isDelete == false) {
                // New entities are only queued here. They are written by a later SubmitChanges,
                // either one inside this walk or the final one in Save.
                if(e.IsNew) {
                    table.InsertOnSubmit(e);
                    
                } else {
                    // A stored entity that has been modified is attached as modified and submitted
                    // at once. A stored entity that is unchanged is not attached at all, so
                    // nothing is written for it.
                    if(e.IsChanged) {
                        table.Attach(e, true);
                        try {
                            // This submit also sends everything already queued on the context,
                            // such as inserts from earlier parts of the walk. Conflicts are
                            // resolved keeping current values and left for the next submit.
                            dataContext.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                        } catch (System.Data.Linq.ChangeConflictException) {
                            dataContext.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                        }
                    }
                }
            } else {
                // Delete branch, reached from step 4 with stored entities only. The entity is
                // attached as unmodified and marked for deletion, and because it is stored the
                // delete is submitted immediately.
                table.Attach(e, false);
                table.DeleteOnSubmit(e);
                if(e.IsNew == false) {
                    dataContext.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                }
            }

            // Step 3 selects ObservableCollection<> properties whose name does not contain
            // "Delete" anywhere, and each item is saved recursively. The match is case-sensitive,
            // so a name like "Undeleted" still lands in this step.
            propertyInfoList = propertyInfoArray.Where(
                (propertyInfo1) => (propertyInfo1.PropertyType.IsGenericType &&
                    propertyInfo1.PropertyType.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.ObservableCollection<>)) &&
                    propertyInfo1.Name.IndexOf("Delete") < 0).Select(
                    (propertyInfo) => propertyInfo).ToList();
            propertyInfoCount = propertyInfoList.Count;
            for (Int32 i = 0; i < propertyInfoCount; i++) {
                PropertyInfo propertyInfo = propertyInfoList[i];

                IEnumerable ienumerable = propertyInfo.GetValue(e, null) as IEnumerable;
                if (ienumerable != null) {
                    Type oType = ienumerable.GetType().GetGenericArguments()[0];
                    IEnumerator ienumerator = ienumerable.GetEnumerator();
                    while (ienumerator.MoveNext()) {
                        Object objTemp = ienumerator.Current;
                        if (objTemp != null) {
                            BusinessEntityBase e1 = objTemp as BusinessEntityBase;
                            // The entity is marked visited before recursing, which stops cycles.
                            // IndexOf uses equality over the whole visited set, so each check
                            // scans every entity handled so far.
                            if (_attachCollection.IndexOf(e1) < 0) {
                                _attachCollection.Add(e1);
                                PreparePropertiesData(dataContext, e1, false);
                            }
                        }
                    }
                }
            }

            // Step 4 selects collections whose name begins with "Delete". A name with "Delete"
            // elsewhere in it, such as "LastDeleteLog", matches neither this filter nor step 3's,
            // so that collection is skipped entirely.
            propertyInfoList = propertyInfoArray.Where(
                (propertyInfo1) => (propertyInfo1.PropertyType.IsGenericType &&
                    propertyInfo1.PropertyType.GetGenericTypeDefinition() == typeof(System.Collections.ObjectModel.ObservableCollection<>)) &&
                    propertyInfo1.Name.IndexOf("Delete") == 0).Select(
                    (propertyInfo) => propertyInfo).ToList();
            propertyInfoCount = propertyInfoList.Count;
            for (Int32 i = 0; i < propertyInfoCount; i++) {
                PropertyInfo propertyInfo = propertyInfoList[i];

                IEnumerable ienumerable = propertyInfo.GetValue(e, null) as IEnumerable;
                if (ienumerable != null) {
                    Type oType = ienumerable.GetType().GetGenericArguments()[0];
                    IEnumerator ienumerator = ienumerable.GetEnumerator();
                    while (ienumerator.MoveNext()) {
                        Object objTemp = ienumerator.Current;
                        if (objTemp != null) {
                            BusinessEntityBase e1 = objTemp as BusinessEntityBase;
                            // New items in a Delete collection never reached the database, so they
                            // are skipped.
                            if (e1.IsNew == false) { // After that call Attach function to delete an object.
                                if (_attachCollection.IndexOf(e1) < 0) {
                                    _attachCollection.Add(e1);
                                    // Recursing with isDelete true runs all four steps on the
                                    // child. Its references are rewritten, it is deleted, its
                                    // ordinary collections are still saved, and its own Delete
                                    // collections are processed in turn.
                                    PreparePropertiesData(dataContext, e1, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only e itself and walks none of its collections, unlike Save. It submits with
        /// the default mode, which stops at the first conflict. Failures are logged and rethrown,
        /// and the return value is always String.Empty.
        /// </summary>
        public virtual String Delete(T e) {
            String result = String.Empty;

            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction()) {
                Log.Info("Delete an exist object: " + e.ToString() + " - Id: " + e.Id);
                LorraniaDataContext dataContext = lorraniaTransaction.DataContext;
                try {
                    
                    // GetTable<T> uses the static type T here, whereas the graph walk uses each
                    // entity's runtime type.
                    Table<T> table = dataContext.GetTable<T>();

                    try {
                        // Attaching with asModified false hands the context e's current values as
                        // its original state. DeleteOnSubmit then queues the DELETE for that row.
                        table.Attach(e, false);
                        table.DeleteOnSubmit(e);
                        dataContext.SubmitChanges();
                        lorraniaTransaction.Complete();

                        Log.Info("Delete is successfully!");
                    } catch (Exception ex2) {
                        Log.Error("Delete is failed! Exception: " + ex2.ToString());
                        throw;
                    }
                } finally {
                    if (dataContext != null) { dataContext.Dispose(); dataContext = null; }
                }
            }

            return result;
        }

        /// <summary>
        /// Counts all rows of T's table. The first call builds
        /// Queryable.Count&lt;T&gt;(dataContext1.GetTable&lt;T&gt;()) by reflection and compiles it
        /// into the static cache.
        /// </summary>
        public virtual Int32 CountAll() {
            Int32 result = 0;

            if (BaseDao<T>.CountCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // Single picks the Count overload with exactly one IQueryable<TSource> parameter,
                // which excludes the overload that also takes a predicate. Single throws if the
                // filter matches zero methods or several. The inner call is the parameterless
                // generic GetTable<T>, distinct from GetTable(Type).
                MethodCallExpression methodCallExpression1 = Expression.Call(null,
                    typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).
                    Single(
                        m => m.Name == "Count" &&
                        m.IsGenericMethodDefinition &&
                        m.IsStatic == true &&
                        m.GetGenericArguments().Length == 1 &&
                        m.GetParameters().Length == 1 &&
                        m.ReturnType == typeof(Int32) &&
                        m.GetParameters().Select(p => p.ParameterType).SequenceEqual(
                            new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) })
                   ).MakeGenericMethod(typeof(T)), Expression.Call(dataContext1,
                    typeof(DataContext).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).
                    Single(
                        m => m.Name == "GetTable" &&
                        m.IsGenericMethodDefinition &&
                        m.IsStatic == false &&
                        m.GetGenericArguments().Length == 1 &&
                        m.GetParameters().Length == 0 &&
                        m.ReturnType == typeof(Table<>).MakeGenericType(m.GetGenericArguments()[0]) &&
                        m.GetParameters().Select(p => p.ParameterType).SequenceEqual(
                            new Type[] { })
                   ).MakeGenericMethod(typeof(T))));
                // The lambda's only parameter is the data context, so invoking the cached delegate
                // needs nothing more than a fresh context.
                BaseDao<T>.CountCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, Int32>(
                    Expression.Lambda<Func<LorraniaDataContext, Int32>>(methodCallExpression1, new ParameterExpression[] { dataContext1 }));
            }

            // A new context is created for each call. With tracking off it skips identity caching
            // and change tracking. Both ObjectTrackingEnabled and LoadOptions must be set before
            // the context runs its first query.
            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // Count returns a scalar, so the query executes here, before the context is
                // disposed.
                result = BaseDao<T>.CountCompiledQuery(dataContext);
            }

            return result;
        }

        /// <summary>
        /// Returns every row of T as a list, through a compiled Select(be =&gt; be) over
        /// GetTable&lt;T&gt;().
        /// </summary>
        public virtual List<T> FindAll() {
            List<T> result = null;

            if (BaseDao<T>.FindAllCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // The Select overload chosen is the one taking Expression<Func<TSource,TResult>>.
                // The overload whose selector also receives an index uses Func<,,> and fails the
                // parameter check.
                MethodInfo methodInfo1 = typeof(Queryable)
                    .GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(
                        m => m.Name == "Select" && 
                        m.IsGenericMethodDefinition && 
                        m.IsStatic == true && 
                        m.GetGenericArguments().Length == 2 && 
                        m.GetParameters().Length == 2 && 
                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && 
                        m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { 
                                typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), 
                                typeof(Expression<>).MakeGenericType(
                                    typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) 
                            })
                        ).MakeGenericMethod(typeof(T), typeof(T));
                Expression[] expressionArray1 = new Expression[2];
                expressionArray1[0] = Expression.Call(dataContext1,
                    typeof(DataContext).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).
                    Single(
                        m => m.Name == "GetTable" && 
                        m.IsGenericMethodDefinition && 
                        m.IsStatic == false && 
                        m.GetGenericArguments().Length == 1 && 
                        m.GetParameters().Length == 0 && 
                        m.ReturnType == typeof(Table<>).MakeGenericType(m.GetGenericArguments()[0]) && 
                        m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { })
                    ).MakeGenericMethod(typeof(T)));
                // expressionArray2 refers to the same array as expressionArray1, so setting its
                // second element fills the selector argument of the call below.
                Expression[] expressionArray2 = expressionArray1;
                ParameterExpression be = Expression.Parameter(typeof(T), "be");
                // Quote wraps the identity lambda so Queryable.Select receives it as an expression
                // tree, matching its Expression<Func<T,T>> parameter, rather than as a delegate.
                expressionArray2[1] = Expression.Quote(Expression.Lambda<Func<T, T>>(be, new ParameterExpression[] { be }));
                BaseDao<T>.FindAllCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, IQueryable<T>>(
                    Expression.Lambda<Func<LorraniaDataContext, IQueryable<T>>>(
                        Expression.Call(null, methodInfo1, expressionArray1), new ParameterExpression[] { dataContext1 }));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // ToList runs the query and copies the rows while the context is still open. A
                // lazy sequence returned instead could not be enumerated after the using block
                // disposes the context.
                result = BaseDao<T>.FindAllCompiledQuery(dataContext).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns the rows whose DivisionFK equals id, compiled once as
        /// GetTable&lt;T&gt;().Where(be1 =&gt; be1.DivisionFK == id1). T must have a DivisionFK
        /// property of type Int32?, otherwise Expression.Property or Expression.Equal throws while
        /// the tree is built. The Int32 argument converts implicitly to Int32? and is never null,
        /// so rows with a null DivisionFK never match.
        /// </summary>
        public virtual List<T> FindAllByDivisionId(Int32 id) {
            List<T> result = null;

            if (BaseDao<T>.FindAllByDivisionIdCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression id1 = Expression.Parameter(typeof(Int32?), "id1");
                ParameterExpression be1 = Expression.Parameter(typeof(T), "be1");
                MemberExpression divisionFKPropertyMemberExpression = Expression.Property(be1, "DivisionFK");

                BinaryExpression condition = Expression.Equal(
                              divisionFKPropertyMemberExpression,
                              id1);
                Expression<Func<T, bool>> whereExpression = Expression.Lambda<Func<T, bool>>(condition, new ParameterExpression[] { be1 });

                // GetMethod with Type.EmptyTypes finds the parameterless GetTable<TEntity>()
                // inherited from DataContext.
                MethodCallExpression getTableMethodCallExpression = Expression.Call(dataContext1,
                           typeof(LorraniaDataContext).GetMethod("GetTable", Type.EmptyTypes).MakeGenericMethod(typeof(T)));
                // Expression.Call resolves Queryable.Where from the argument types and quotes the
                // lambda itself, because Where's parameter is an Expression<Func<T,bool>>. After
                // this reassignment the variable holds the Where call rather than GetTable.
                getTableMethodCallExpression = Expression.Call(typeof(Queryable), "Where", new[] { typeof(T) }, new Expression[] { getTableMethodCallExpression, whereExpression });

                Expression<Func<LorraniaDataContext, Int32?, IQueryable<T>>> compiledQueryExpression = Expression.Lambda<Func<LorraniaDataContext, Int32?, IQueryable<T>>>(getTableMethodCallExpression, new ParameterExpression[] { dataContext1, id1 });

                BaseDao<T>.FindAllByDivisionIdCompiledQuery = CompiledQuery.Compile(compiledQueryExpression);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // For example, id 3 returns every row with DivisionFK 3, or an empty list when
                // none match.
                result = BaseDao<T>.FindAllByDivisionIdCompiledQuery(dataContext, id).ToList();
            }

            return result;
        }

        /// <summary>
        /// Same shape as FindAllByDivisionId, but it filters on a UserFK property, which must
        /// likewise be Int32? on T.
        /// </summary>
        public virtual List<T> FindAllByUserId(Int32 id) {
            List<T> result = null;

            if (BaseDao<T>.FindAllByUserIdCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression id1 = Expression.Parameter(typeof(Int32?), "id1");
                ParameterExpression be1 = Expression.Parameter(typeof(T), "be1");
                MemberExpression userFKPropertyMemberExpression = Expression.Property(be1, "UserFK");

                BinaryExpression condition = Expression.Equal(
                              userFKPropertyMemberExpression,
                              id1);
                Expression<Func<T, bool>> whereExpression = Expression.Lambda<Func<T, bool>>(condition, new ParameterExpression[] { be1 });

                MethodCallExpression getTableMethodCallExpression = Expression.Call(dataContext1,
                           typeof(LorraniaDataContext).GetMethod("GetTable", Type.EmptyTypes).MakeGenericMethod(typeof(T)));
                getTableMethodCallExpression = Expression.Call(typeof(Queryable), "Where", new[] { typeof(T) }, new Expression[] { getTableMethodCallExpression, whereExpression });

                Expression<Func<LorraniaDataContext, Int32?, IQueryable<T>>> compiledQueryExpression = Expression.Lambda<Func<LorraniaDataContext, Int32?, IQueryable<T>>>(getTableMethodCallExpression, new ParameterExpression[] { dataContext1, id1 });

                BaseDao<T>.FindAllByUserIdCompiledQuery = CompiledQuery.Compile(compiledQueryExpression);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = BaseDao<T>.FindAllByUserIdCompiledQuery(dataContext, id).ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns one row of T, or null when the table is empty, via a compiled identity Select
        /// over GetTable&lt;T&gt;(). The query has no ordering, so which row comes first is left to
        /// the database.
        /// </summary>
        public virtual T FindFirst() {
            T result = null;

            if (BaseDao<T>.FindFirstCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                MethodInfo methodInfo1 = typeof(Queryable)
                    .GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(
                        m => m.Name == "Select" && 
                        m.IsGenericMethodDefinition && 
                        m.IsStatic == true && 
                        m.GetGenericArguments().Length == 2 && 
                        m.GetParameters().Length == 2 && 
                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && 
                        m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { 
                                typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), 
                                typeof(Expression<>).MakeGenericType(
                                    typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) 
                            })
                        ).MakeGenericMethod(typeof(T), typeof(T));
                Expression[] expressionArray1 = new Expression[2];
                expressionArray1[0] = Expression.Call(dataContext1,
                    typeof(DataContext).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).
                    Single(
                        m => m.Name == "GetTable" && 
                        m.IsGenericMethodDefinition && 
                        m.IsStatic == false && 
                        m.GetGenericArguments().Length == 1 && 
                        m.GetParameters().Length == 0 && 
                        m.ReturnType == typeof(Table<>).MakeGenericType(m.GetGenericArguments()[0]) && 
                        m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { })
                    ).MakeGenericMethod(typeof(T)));
                Expression[] expressionArray2 = expressionArray1;
                ParameterExpression be = Expression.Parameter(typeof(T), "be");
                expressionArray2[1] = Expression.Quote(Expression.Lambda<Func<T, T>>(be, new ParameterExpression[] { be }));
                // Cached separately from FindAllCompiledQuery even though the tree is the same.
                BaseDao<T>.FindFirstCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, IQueryable<T>>(
                    Expression.Lambda<Func<LorraniaDataContext, IQueryable<T>>>(
                        Expression.Call(null, methodInfo1, expressionArray1), new ParameterExpression[] { dataContext1 }));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = BaseDao<T>.FindFirstCompiledQuery(dataContext).FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// Same as FindFirst, but takes the last element of the unordered identity Select. It
        /// returns null when the table is empty.
        /// </summary>
        public virtual T FindLast() {
            T result = null;

            if (BaseDao<T>.FindLastCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                MethodInfo methodInfo1 = typeof(Queryable)
                    .GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Single(
                        m => m.Name == "Select" && 
                        m.IsGenericMethodDefinition && 
                        m.IsStatic == true && 
                        m.GetGenericArguments().Length == 2 && 
                        m.GetParameters().Length == 2 && 
                        m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && 
                        m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { 
                                typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), 
                                typeof(Expression<>).MakeGenericType(
                                    typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) 
                            })
                        ).MakeGenericMethod(typeof(T), typeof(T));
                Expression[] expressionArray1 = new Expression[2];
                expressionArray1[0] = Expression.Call(dataContext1,
                    typeof(DataContext).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).
                    Single(
                        m => m.Name == "GetTable" && 
                        m.IsGenericMethodDefinition && 
                        m.IsStatic == false && 
                        m.GetGenericArguments().Length == 1 && 
                        m.GetParameters().Length == 0 && 
                        m.ReturnType == typeof(Table<>).MakeGenericType(m.GetGenericArguments()[0]) && 
                        m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(
                            new Type[] { })
                    ).MakeGenericMethod(typeof(T)));
                Expression[] expressionArray2 = expressionArray1;
                ParameterExpression be = Expression.Parameter(typeof(T), "be");
                expressionArray2[1] = Expression.Quote(Expression.Lambda<Func<T, T>>(be, new ParameterExpression[] { be }));
                BaseDao<T>.FindLastCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, IQueryable<T>>(
                    Expression.Lambda<Func<LorraniaDataContext, IQueryable<T>>>(
                        Expression.Call(null, methodInfo1, expressionArray1), new ParameterExpression[] { dataContext1 }));
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = BaseDao<T>.FindLastCompiledQuery(dataContext).LastOrDefault();
            }

            return result;
        }

        /// <summary>
        /// Returns the row whose primary key equals id, or null when there is none. On first use it
        /// finds the key property by reflection and compiles GetTable&lt;T&gt;().Where(be1 =&gt;
        /// be1.Key == id1). Because id1 is Int32, the key property must be Int32 for
        /// Expression.Equal to accept it.
        /// </summary>
        public virtual T FindById(Int32 id) {
            T result = null;

            if (BaseDao<T>.FindByIdCompiledQuery == null) {
                String columnName = String.Empty;
                PropertyInfo[] propertyInfoArray = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                // The scan stops at the first public instance property whose ColumnAttribute has
                // IsPrimaryKey set, in reflection's property order. With a composite key, only
                // that first column is compared.
                for (Int32 i = 0, l = propertyInfoArray.Count(); i < l; i++) {
                    PropertyInfo propertyInfo = propertyInfoArray[i];
                    Object[] columnAttributeArray = propertyInfo.GetCustomAttributes(typeof(ColumnAttribute), false);
                    if (columnAttributeArray.Count() > 0) {
                        ColumnAttribute columnAttribute = columnAttributeArray[0] as ColumnAttribute;
                        if (columnAttribute.IsPrimaryKey) {
                            columnName = propertyInfo.Name;
                            break;
                        }
                    }
                }

                // The query is built and cached only when a key column was found.
                if(columnName != String.Empty) {
                    ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                    ParameterExpression id1 = Expression.Parameter(typeof(Int32), "id1");
                    ParameterExpression be1 = Expression.Parameter(typeof(T), "be1");
                    MemberExpression primaryKeyPropertyMemberExpression = Expression.Property(be1, columnName);
                                            
                    BinaryExpression condition = Expression.Equal(
                                  primaryKeyPropertyMemberExpression,
                                  id1);
                    Expression<Func<T, bool>> whereExpression = Expression.Lambda<Func<T, bool>>(condition, new ParameterExpression[] { be1 });

                    MethodCallExpression getTableMethodCallExpression = Expression.Call(dataContext1,
                               typeof(LorraniaDataContext).GetMethod("GetTable", Type.EmptyTypes).MakeGenericMethod(typeof(T)));
                    getTableMethodCallExpression = Expression.Call(typeof(Queryable), "Where", new[] { typeof(T) }, new Expression[] { getTableMethodCallExpression, whereExpression });

                    Expression<Func<LorraniaDataContext, Int32, IQueryable<T>>> compiledQueryExpression = Expression.Lambda<Func<LorraniaDataContext, Int32, IQueryable<T>>>(getTableMethodCallExpression, new ParameterExpression[] { dataContext1, id1 });

                    BaseDao<T>.FindByIdCompiledQuery = CompiledQuery.Compile(compiledQueryExpression);
                }   
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                // FirstOrDefault yields null when no row has that key, for example the -1 that
                // CompileFunction passes when the table holds no such key.
                result = BaseDao<T>.FindByIdCompiledQuery(dataContext, id).FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// Returns the first row whose Code equals code, or null when none does. T must have a
        /// String property named Code. The query is compiled once as GetTable&lt;T&gt;().Where(be1
        /// =&gt; be1.Code == code1). When several rows match, which one is returned is not
        /// specified, because no ordering is applied.
        /// </summary>
        public virtual T FindByCode(String code) {
            T result = null;

            if (BaseDao<T>.FindByCodeCompiledQuery == null) {
                ParameterExpression dataContext1 = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression code1 = Expression.Parameter(typeof(String), "code1");
                ParameterExpression be1 = Expression.Parameter(typeof(T), "be1");
                MemberExpression codePropertyMemberExpression = Expression.Property(be1, "Code");

                BinaryExpression condition = Expression.Equal(
                              codePropertyMemberExpression,
                              code1);
                Expression<Func<T, bool>> whereExpression = Expression.Lambda<Func<T, bool>>(condition, new ParameterExpression[] { be1 });

                MethodCallExpression getTableMethodCallExpression = Expression.Call(dataContext1,
                           typeof(LorraniaDataContext).GetMethod("GetTable", Type.EmptyTypes).MakeGenericMethod(typeof(T)));
                getTableMethodCallExpression = Expression.Call(typeof(Queryable), "Where", new[] { typeof(T) }, new Expression[] { getTableMethodCallExpression, whereExpression });

                Expression<Func<LorraniaDataContext, String, IQueryable<T>>> compiledQueryExpression = Expression.Lambda<Func<LorraniaDataContext, String, IQueryable<T>>>(getTableMethodCallExpression, new ParameterExpression[] { dataContext1, code1 });

                BaseDao<T>.FindByCodeCompiledQuery = CompiledQuery.Compile(compiledQueryExpression);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = BaseDao<T>.FindByCodeCompiledQuery(dataContext, code).FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// Shallow copy of every instance field, public or not, declared on p's runtime type, from
        /// p into dest. Reference-typed fields end up shared between the two objects. GetFields on
        /// a derived type does not return private fields declared on its base classes, so those are
        /// not copied.
        /// </summary>
        public void CloneObjectWithReflection(ref T dest, T p) {
            FieldInfo[] fieldInfoArray = p.GetType().GetFields(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            
            foreach (FieldInfo fi in fieldInfoArray) {
                try {
                    // Each field gets its own try, so an exception, such as a null dest or a dest
                    // lacking that field, is swallowed and the loop moves on to the next field.
                    fi.SetValue(dest, fi.GetValue(p));
                } catch {}
            }
        }

        // Copy properties with column mapping support
        public void CopyColumns(ref T destination, T source) {
            // Iterate the Properties of the destination instance and  
            // populate them from their source counterparts
            PropertyInfo[] destinationProperties = typeof(T).GetProperties().Where(
                p => p.GetIndexParameters().Length == 0 &
                     p.GetCustomAttributes(typeof(ColumnAttribute), false).FirstOrDefault() != null).ToArray();
            // Only public, non-indexed properties of the static type T that carry a
            // ColumnAttribute are copied, so properties without that attribute are left as they
            // are. Values pass through the getters and setters, so setter logic runs, and each
            // selected property needs a setter or SetValue throws.
            foreach (PropertyInfo destinationPropertyInfo in destinationProperties) {
                // Reference-typed column values are copied by reference. If a setter throws, the
                // loop stops there and the properties copied before it keep their new values.
                destinationPropertyInfo.SetValue
                    (destination, destinationPropertyInfo.GetValue(source, null), null);
            }
        }
        #endregion
    }
}
