/*
 * Reads sales order correspondence rows through LINQ to SQL, returning one entity by key or lists
 * filtered by sales order, user, correspondence type and date window. Each query method opens its
 * own data context, turns off object tracking, applies the load options held by the DAO and
 * materializes the results before that context is disposed. The constructor builds those load
 * options by calling SetupLoadOptions with null, so every query fetches the type and user
 * associations eagerly. The key and sales order lookups run through static compiled queries shared
 * by all instances, while the other methods build their query on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Linq.Expressions;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.SalesOrders.Dao;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Persistence.SalesOrders.DaoImpl
{
    /// <summary>
    /// Class for handling all calls to database for the DAO.
    /// </summary>
    public class SalesOrderCorrespondanceDao : BaseDao<SalesOrderCorrespondance>, ISalesOrderCorrespondanceDao
    {
        /// <summary>
        /// Create all the compiled queries for the DAO.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<SalesOrderCorrespondance>> compiledQueryFindById =
            CompiledQuery.Compile((LorraniaDataContext context, int theId) =>
                context.SalesOrderCorrespondances.Where(p => p.SalesOrderCorrespondancePK == theId));
        /// <summary>
        /// Compiled once when the type initializes and shared by every instance. It returns all
        /// rows whose SalesOrderFK equals the given id.
        /// </summary>
        public static Func<LorraniaDataContext, int, IQueryable<SalesOrderCorrespondance>> compiledQueryFindBySalesOrderId =
            CompiledQuery.Compile((LorraniaDataContext context, int theId) =>
                context.SalesOrderCorrespondances.Where(p => p.SalesOrderFK == theId));

        /// <summary>
        /// Default constructor, this will setup the load options for this DAO.
        /// </summary>
        public SalesOrderCorrespondanceDao()
        {
            // Passing null takes the else branch, so each row comes back with its type and user
            // already loaded.
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Setup the load options.  If a load options object is passed in then these options are used.  OTherwise the
        /// load options kept with this DAO are used.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(SalesOrderCorrespondanceDataLoadOptions loadOptions)
        {
            //setup the load options object
            DataLoadOptions returnOptions = new DataLoadOptions();
            // With a caller's options object, only the flagged associations are added, so both
            // flags false yields an empty DataLoadOptions and nothing is eager-loaded. The method
            // returns new options without storing them, so a caller must assign the result to
            // LoadOptions for it to take effect.
            if (loadOptions != null)
            {
                if (loadOptions.SalesOrderCorrespondanceTypeLoadWithSalesOrderCorrespondance)
                {
                    returnOptions.LoadWith<SalesOrderCorrespondance>(SalesOrderCorrespondance1 => SalesOrderCorrespondance1.SalesOrderCorrespondanceType);
                }
                if (loadOptions.UserLoadWithSalesOrderCorrespondance)
                {
                    returnOptions.LoadWith<SalesOrderCorrespondance>(SalesOrderCorrespondance1 => SalesOrderCorrespondance1.User);
                }
                
            }
            else
            {
                returnOptions.LoadWith<SalesOrderCorrespondance>(SalesOrderCorrespondance1 => SalesOrderCorrespondance1.SalesOrderCorrespondanceType);
                returnOptions.LoadWith<SalesOrderCorrespondance>(SalesOrderCorrespondance1 => SalesOrderCorrespondance1.User);
            }
            return returnOptions;
        }

        /// <summary>
        /// Call the compiled query to get one SalesOrderCorrespondance by specific ID.
        /// </summary>
        public override SalesOrderCorrespondance FindById(System.Int32 id)
        {
            SalesOrderCorrespondance returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                // Turning tracking off makes the entities read-only and also stops deferred
                // loading. That means only the associations named in LoadOptions are populated
                // once the context is gone.
                context.ObjectTrackingEnabled = false;
                // Load options have to be set on the context before its first query runs, which is
                // why this line comes before the query.
                context.LoadOptions = this.LoadOptions;
                // FirstOrDefault yields null when no row has this key.
                returnValue = compiledQueryFindById(context, id).FirstOrDefault();
            }
            return returnValue;
        }

        public List<SalesOrderCorrespondance> FindByDateRange(DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Both bounds are exclusive, so a row stamped exactly at fromDate or toDate is
                // left out, and a fromDate not earlier than toDate gives an empty list. ToList
                // runs inside the using block because the context is disposed when the block ends.
                returnValue = context.SalesOrderCorrespondances.Where(salesOrderCorrespondance1 => salesOrderCorrespondance1.DateTime > fromDate && salesOrderCorrespondance1.DateTime < toDate).Select(salesOrderCorrespondance => salesOrderCorrespondance).ToList<SalesOrderCorrespondance>();
            }
            return returnValue;
        }
        
        public List<SalesOrderCorrespondance> FindByDateRangeAndUserID(int userID, DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Uses the same exclusive window as FindByDateRange, narrowed to rows whose UserFK
                // equals userID.
                returnValue = context.SalesOrderCorrespondances.Where(salesOrderCorrespondance1 => salesOrderCorrespondance1.UserFK == userID && salesOrderCorrespondance1.DateTime > fromDate && salesOrderCorrespondance1.DateTime < toDate).Select(salesOrderCorrespondance => salesOrderCorrespondance).ToList<SalesOrderCorrespondance>();
            }
            return returnValue;
        }

        public List<SalesOrderCorrespondance> FindByDateRangeUserIDCorrespondanceType(int userID, DateTime fromDate, DateTime toDate, SalesOrderCorrespondanceType type)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Every condition must hold: the type equals the passed value, UserFK matches, and
                // DateTime falls strictly between the two bounds.
                returnValue = context.SalesOrderCorrespondances.Where(salesOrderCorrespondance1 => salesOrderCorrespondance1.SalesOrderCorrespondanceType == type && salesOrderCorrespondance1.UserFK == userID && salesOrderCorrespondance1.DateTime > fromDate && salesOrderCorrespondance1.DateTime < toDate).Select(salesOrderCorrespondance => salesOrderCorrespondance).ToList<SalesOrderCorrespondance>();
            }
            return returnValue;
        }

        public List<SalesOrderCorrespondance> FindByCorrespondanceType(SalesOrderCorrespondanceType type)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Filters on type alone and applies no date or user limit, so the list can cover
                // every row of that type.
                returnValue = context.SalesOrderCorrespondances.Where(salesOrderCorrespondance1 => salesOrderCorrespondance1.SalesOrderCorrespondanceType == type).Select(salesOrderCorrespondance => salesOrderCorrespondance).ToList<SalesOrderCorrespondance>();
            }
            return returnValue;
        }

        public List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndUserID(SalesOrderCorrespondanceType type, int userID)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Rows must match both the given type and UserFK, with no date limit.
                returnValue = context.SalesOrderCorrespondances.Where(salesOrderCorrespondance1 => salesOrderCorrespondance1.SalesOrderCorrespondanceType == type && salesOrderCorrespondance1.UserFK == userID).Select(salesOrderCorrespondance => salesOrderCorrespondance).ToList<SalesOrderCorrespondance>();
            }
            return returnValue;
        }

        public List<SalesOrderCorrespondance> FindByCorrespondanceTypeAndDateRange(SalesOrderCorrespondanceType type, DateTime fromDate, DateTime toDate)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Combines the type match with the exclusive window, so rows exactly on either
                // bound are excluded.
                returnValue = context.SalesOrderCorrespondances.Where(salesOrderCorrespondance1 => salesOrderCorrespondance1.SalesOrderCorrespondanceType == type && salesOrderCorrespondance1.DateTime > fromDate && salesOrderCorrespondance1.DateTime < toDate).Select(salesOrderCorrespondance => salesOrderCorrespondance).ToList<SalesOrderCorrespondance>();
            }
            return returnValue;
        }

        public List<SalesOrderCorrespondance> FindBySalesOrderId(Int32 id)
        {
            List<SalesOrderCorrespondance> returnValue = null;
            using (LorraniaDataContext context = new LorraniaDataContext())
            {
                context.ObjectTrackingEnabled = false;
                context.LoadOptions = this.LoadOptions;
                // Returns an empty list rather than null when the sales order has no
                // correspondence rows.
                returnValue = compiledQueryFindBySalesOrderId(context, id).ToList();
            }
            return returnValue;
        }
    }
}
