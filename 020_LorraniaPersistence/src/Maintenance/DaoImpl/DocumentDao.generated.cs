/*
 * Reads Document rows from the LINQ to SQL context, filtered by a quote or request-for-quote
 * foreign key and optionally by an Active flag. Each lookup builds its query by hand as an
 * expression tree and compiles it with CompiledQuery on the first call that needs that variant.
 * The delegate is kept in a member that later calls reuse, so translation is not repeated on every
 * call. The showOnlyActive flag picks one of two delegates per key. Each call then opens a fresh,
 * non-tracking data context, runs the chosen delegate and copies the rows into a list before the
 * context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.Resources;

namespace Lorrania.Persistence.Maintenance.DaoImpl {
    partial class DocumentDao {

        #region Custom Queries

        /// <summary>
        /// Finds the Documents for a Quote, optionally only the active ones.
        /// </summary>
        public List<Document> FindByQuoteId(int quoteId, bool showOnlyActive) {

            // Starts as null, but every path that reaches the return assigns a ToList result.
            // Callers therefore get an empty list, not null, when no Document matches.
            List<Document> result = null;

            // Only the delegate for the requested variant is built here; the other stays null
            // until a call with the opposite flag arrives. A non-null value, whoever set it, is
            // used unchanged. Two threads reaching this check together may both compile; each
            // produces an equivalent delegate and the later assignment is kept.
            if (showOnlyActive && CompiledQueryFindByActiveQuoteId == null)
            {
                // precompile query on first use for optimization
                ParameterExpression dataContextParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
	            // Typed int? rather than int because Expression.Equal requires both operands to
	            // share one type, so QuoteFK must have this exact type or building the tree
	            // throws. The int argument is widened to int? when the delegate is invoked below.
	            ParameterExpression quoteIdParameter = Expression.Parameter(typeof (int?), "quoteId1");
                // Parameter of the Where predicate. The same instance must be passed as the
                // predicate lambda's parameter, or the body refers to an unbound parameter and
                // compilation fails.
                ParameterExpression documentParameter = Expression.Parameter(typeof(Document), "document1");
                // A separate parameter for the Select lambda, which returns its input unchanged,
                // so the query yields the Document entities themselves.
                ParameterExpression selectDocumentParameter = Expression.Parameter(typeof(Document), "document");
                // The tree is dataContext1.Documents.Where(document1 => document1.QuoteFK ==
                // quoteId1 && document1.Active == (bool?)true).Select(document => document).
                // Queryable.Select and Where are found by reflection; the filters keep the
                // overload taking Func<TSource, TResult> or Func<TSource, bool> and so exclude the
                // overloads that also pass an element index. Single throws unless exactly one
                // overload matches. Expression.Quote gives each lambda the Expression<Func<...>>
                // type that Queryable expects. Rows whose Active is null or false are left out.
                CompiledQueryFindByActiveQuoteId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<Document>>>(
                        Expression.Call(
                            typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] {typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1]))})).MakeGenericMethod(typeof(Document), typeof(Document)),
                            Expression.Call(
                                typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] {typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool)))})).MakeGenericMethod(typeof(Document)),
                                Expression.Property(
                                    dataContextParameter,
                                    typeof(LorraniaDataContext).GetMethod("get_Documents", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] {}, null)
                                ),
                                Expression.Quote(
                                    Expression.Lambda<Func<Document, bool>>(
                                        Expression.AndAlso(
                                            Expression.Equal(
                                                Expression.Property(
                                                    documentParameter, 
                                                    typeof(Document).GetMethod("get_QuoteFK", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] {}, null)
                                                ),
                                                quoteIdParameter
                                            ),
                                            Expression.Equal(
                                                Expression.Property(
                                                    documentParameter,
                                                    typeof (Document).GetMethod("get_Active", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] {}, null)
                                                ),
                                                Expression.Convert(
                                                    Expression.Constant(true, typeof (bool)),
                                                    typeof (bool?)
                                                )
                                            )
                                        ),
                                        documentParameter
                                    )
                                )
                            ),
                            Expression.Quote(
                                Expression.Lambda<Func<Document, Document>>(
                                    selectDocumentParameter,
                                    selectDocumentParameter
                                )
                            )
                        ),
                        dataContextParameter,
						quoteIdParameter
                    )
                );
            }

            // The variant without the Active test: the same tree minus the AndAlso, so every
            // Document whose QuoteFK equals the argument is returned, whatever its Active value,
            // including null.
            if (!showOnlyActive && CompiledQueryFindByQuoteId == null)
            {
                ParameterExpression dataContextParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression quoteIdParameter = Expression.Parameter(typeof(int?), "quoteId1");
                ParameterExpression documentParameter = Expression.Parameter(typeof(Document), "document1");
                ParameterExpression selectDocumentParameter = Expression.Parameter(typeof(Document), "document");
                // Compiled once and reusable with any data context; each invocation takes a
                // context and the id and yields a query that runs against the database only when
                // enumerated.
                CompiledQueryFindByQuoteId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<Document>>>(
                        Expression.Call(
                            typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(Document), typeof(Document)),
                            Expression.Call(
                                typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(Document)),
                                Expression.Property(
                                    dataContextParameter,
                                    typeof(LorraniaDataContext).GetMethod("get_Documents", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                ),
                                Expression.Quote(
                                    Expression.Lambda<Func<Document, bool>>(
                                        Expression.Equal(
                                            Expression.Property(
                                                documentParameter,
                                                typeof(Document).GetMethod("get_QuoteFK", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                            ),
                                            quoteIdParameter
                                        ),
                                        documentParameter
                                    )
                                )
                            ),
                            Expression.Quote(
                                Expression.Lambda<Func<Document, Document>>(
                                    selectDocumentParameter,
                                    selectDocumentParameter
                                )
                            )
                        ),
                        dataContextParameter,
                        quoteIdParameter
                    )
                );
            }

            // A new context per call, disposed by the using block. Because ToList runs inside it,
            // all rows are read before disposal; with tracking off, no deferred loading reaches
            // back to the context afterwards.
            using (var dtx = new LorraniaDataContext())
            {
                // Turning off change tracking also turns off deferred loading in LINQ to SQL. The
                // returned entities cannot be submitted through this context, and related data is
                // present only where LoadOptions asks for it. Both settings must be made before
                // the first query runs on the context.
                dtx.ObjectTrackingEnabled = false;
                // Every context this class creates gets the same load options; they decide which
                // associated rows are fetched together with each Document.
                dtx.LoadOptions = LoadOptions;

                // Picks the delegate that the matching branch above ensured is non-null. Example:
                // FindByQuoteId(42, true) returns only Documents with QuoteFK 42 and Active true,
                // while FindByQuoteId(42, false) also returns those whose Active is false or null.
                if (showOnlyActive)
                {
                    // quoteId converts implicitly to int?. Since an int is never null, the query
                    // always compares QuoteFK with a concrete value.
                    result = CompiledQueryFindByActiveQuoteId(dtx, quoteId).ToList();
                }
                else
                {
                    result = CompiledQueryFindByQuoteId(dtx, quoteId).ToList();
                }
            }

            // An exception from the query or the context leaves the method before this point,
            // after the using block has disposed the context.
            return result;
        }

        /// <summary>
        /// Shared across all DocumentDao instances because it is static. It stays null until the
        /// first FindByRequestForQuoteId call with showOnlyActive true compiles it. The public
        /// setter lets other code preset or replace it, and a non-null value is never rebuilt.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveRequestForQuoteId { get; set; }

        /// <summary>
        /// The counterpart used when showOnlyActive is false; it follows the same lifetime and
        /// sharing rules.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByRequestForQuoteId { get; set; }

        /// <summary>
        /// Finds the Documents for a RequestForQuote, optionally only the active ones.
        /// </summary>
        public List<Document> FindByRequestForQuoteId(int requestForQuoteId, bool showOnlyActive) {

            // As in the quote lookup, the caller receives an empty list rather than null when
            // nothing matches.
            List<Document> result = null;

            // Mirrors the quote lookup, with RequestForQuoteFK in place of QuoteFK. The four trees
            // in this class differ only in the key property and in whether the Active test is
            // present.
            if (showOnlyActive && CompiledQueryFindByActiveRequestForQuoteId == null)
            {
                // precompile query on first use for optimization
                ParameterExpression dataContextParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                // int? for the same reason as the quote lookup: RequestForQuoteFK must have this
                // exact type for Expression.Equal to accept the comparison, otherwise building the
                // tree throws.
                ParameterExpression requestForQuoteIdParameter = Expression.Parameter(typeof(int?), "requestForQuoteId1");
                ParameterExpression documentParameter = Expression.Parameter(typeof(Document), "document1");
                ParameterExpression selectDocumentParameter = Expression.Parameter(typeof(Document), "document");
                // Builds dataContext1.Documents.Where(document1 => document1.RequestForQuoteFK ==
                // requestForQuoteId1 && document1.Active == (bool?)true).Select(document =>
                // document). A misspelled getter name would make GetMethod return null, and the
                // Expression.Property call would then fail at this first use rather than when the
                // program is built.
                CompiledQueryFindByActiveRequestForQuoteId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<Document>>>(
                        Expression.Call(
                            typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(Document), typeof(Document)),
                            Expression.Call(
                                typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(Document)),
                                Expression.Property(
                                    dataContextParameter,
                                    typeof(LorraniaDataContext).GetMethod("get_Documents", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                ),
                                Expression.Quote(
                                    Expression.Lambda<Func<Document, bool>>(
                                        Expression.AndAlso(
                                            Expression.Equal(
                                                Expression.Property(
                                                    documentParameter,
                                                    typeof(Document).GetMethod("get_RequestForQuoteFK", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                                ),
                                                requestForQuoteIdParameter
                                            ),
                                            Expression.Equal(
                                                Expression.Property(
                                                    documentParameter,
                                                    typeof(Document).GetMethod("get_Active", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                                ),
                                                Expression.Convert(
                                                    Expression.Constant(true, typeof(bool)),
                                                    typeof(bool?)
                                                )
                                            )
                                        ),
                                        documentParameter
                                    )
                                )
                            ),
                            Expression.Quote(
                                Expression.Lambda<Func<Document, Document>>(
                                    selectDocumentParameter,
                                    selectDocumentParameter
                                )
                            )
                        ),
                        dataContextParameter,
                        requestForQuoteIdParameter
                    )
                );
            }

            // Without the Active test, Documents for the request are returned regardless of their
            // Active value.
            if (!showOnlyActive && CompiledQueryFindByRequestForQuoteId == null)
            {
                ParameterExpression dataContextParameter = Expression.Parameter(typeof(LorraniaDataContext), "dataContext1");
                ParameterExpression requestForQuoteIdParameter = Expression.Parameter(typeof(int?), "requestForQuoteId1");
                ParameterExpression documentParameter = Expression.Parameter(typeof(Document), "document1");
                ParameterExpression selectDocumentParameter = Expression.Parameter(typeof(Document), "document");
                // The delegate is stored in a static property, so this compiled query also serves
                // later calls made through other DocumentDao instances.
                CompiledQueryFindByRequestForQuoteId = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Document>>(
                    Expression.Lambda<Func<LorraniaDataContext, int?, IQueryable<Document>>>(
                        Expression.Call(
                            typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Select" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 2 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[1]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], m.GetGenericArguments()[1])) })).MakeGenericMethod(typeof(Document), typeof(Document)),
                            Expression.Call(
                                typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Single(m => m.Name == "Where" && m.IsGenericMethodDefinition && m.IsStatic && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]) && m.GetParameters().Select(p1 => p1.ParameterType).SequenceEqual(new Type[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) })).MakeGenericMethod(typeof(Document)),
                                Expression.Property(
                                    dataContextParameter,
                                    typeof(LorraniaDataContext).GetMethod("get_Documents", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                ),
                                Expression.Quote(
                                    Expression.Lambda<Func<Document, bool>>(
                                        Expression.Equal(
                                            Expression.Property(
                                                documentParameter,
                                                typeof(Document).GetMethod("get_RequestForQuoteFK", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null)
                                            ),
                                            requestForQuoteIdParameter
                                        ),
                                        documentParameter
                                    )
                                )
                            ),
                            Expression.Quote(
                                Expression.Lambda<Func<Document, Document>>(
                                    selectDocumentParameter,
                                    selectDocumentParameter
                                )
                            )
                        ),
                        dataContextParameter,
                        requestForQuoteIdParameter
                    )
                );
            }

            // A fresh context per call; the shared compiled delegate is paired with it only for
            // this one query.
            using (var dtx = new LorraniaDataContext())
            {
                // Disabled before running the query, as LINQ to SQL requires, so the Documents
                // come back untracked.
                dtx.ObjectTrackingEnabled = false;
                dtx.LoadOptions = LoadOptions;

                // Example: a first FindByRequestForQuoteId(5, true) compiles the active query and
                // returns rows with RequestForQuoteFK 5 and Active true. A later
                // FindByRequestForQuoteId(9, true) reuses that delegate, with only the argument
                // changed.
                if (showOnlyActive)
                {
                    result = CompiledQueryFindByActiveRequestForQuoteId(dtx, requestForQuoteId).ToList();
                }
                else
                {
                    result = CompiledQueryFindByRequestForQuoteId(dtx, requestForQuoteId).ToList();
                }
            }

            // The list comes from ToList and is not stored anywhere else, so the caller owns it.
            return result;
        }

        /// <summary>
        /// Another shared compiled-query slot with the same delegate shape: a context and a
        /// nullable id yielding Documents. Like the others, it is null until something assigns it.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByActiveRouterId { get; set; }

        /// <summary>
        /// Its counterpart without the Active test, also null until assigned.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IQueryable<Document>> CompiledQueryFindByRouterId { get; set; }

        #endregion
    }
}
