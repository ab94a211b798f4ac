/*
 * Gives callers a LINQ to SQL data context inside a TransactionScope, where nested instances on
 * the same thread share one connection. The outermost instance, created with no ambient
 * transaction, opens a new context's connection and stores it in a thread-static field. Inner
 * instances build their context over that stored connection. Complete must be called before
 * Dispose for the work to commit. Only the outermost instance closes the connection.
 */
#region using directives

using System;
using System.Transactions;
using Lorrania.BusinessObjects;
using Lorrania.Resources;
using CysaVio;
using System.Data;
using System.Data.Linq;



#endregion

namespace Lorrania.Persistence
{
    /// <summary>
    /// Name: LorraniaTransaction
    /// Description: Initializes transaction
    /// Date:
    ///  May 10, 2011
    /// </summary>
    public class LorraniaTransaction : IDisposable
    {
        #region global variables

        /// <summary>
        /// True when an ambient transaction already existed, so this instance is nested in another.
        /// </summary>
        private bool _isTransaction;

        private TransactionScope _transactionScope;

        private LorraniaDataContext _dataContext;

        /// <summary>
        /// One connection per thread, written by the outermost instance and read by nested ones on
        /// that thread.
        /// </summary>
        [ThreadStatic]
        private static IDbConnection _connection;

        #endregion

        #region constructor

        public LorraniaTransaction()
        {
            // Must be read before the scope below is created, since afterwards Transaction.Current
            // would always be set.
            _isTransaction = Transaction.Current != null;

            _transactionScope = new TransactionScope(TransactionScopeOption.Required,
                new TimeSpan(0, 1, 0));            

            if (!_isTransaction)
            {
                _dataContext = new LorraniaDataContext();
                _connection = _dataContext.Connection;

                if (_connection != null &&
                       _connection.State == ConnectionState.Closed)
                {
                    try
                    {
                        _connection.Open();
                    }
                    catch
                    {
                        // If the connection fails to open, the scope is disposed here, because the
                        // caller never receives an instance to dispose.
                        _transactionScope.Dispose();
                        throw;
                    }
                }
            }
            else
            {
                // Reuses the connection stored by the outer instance, so nested work runs on the
                // same open connection.
                _dataContext = new LorraniaDataContext(_connection);
            }
        }

        #endregion

        #region public method(s)

        public void Dispose()
        {
            // Nested instances leave the shared connection open for the outer one.
            if (!_isTransaction)
            {
                if (_connection != null &&
                    _connection.State == ConnectionState.Open)                    
                    _connection.Close();
            }

            if (_transactionScope != null)
                _transactionScope.Dispose();
        }

        /// <summary>
        /// Without this call, disposing the scope rolls the transaction back.
        /// </summary>
        public void Complete()
        {
            if (_transactionScope != null)
                _transactionScope.Complete();
        }
        #endregion

        #region public properties

        public LorraniaDataContext DataContext
        {
            get { return _dataContext; }
        }

        #endregion

    }
}
