using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Resources;

#pragma warning disable 1591, 1587

//!!!!!!!!!!!!WARNING WARNING WARNING WARNING WARNING WARNING WARNING WARNING!!!!!!!!!!
//Manual Changes to this file will be lost when the system regenerates it!
//If you make any changes to this file, make sure you are not up against the Big Red Line!
//!!!!!!!!!!!!WARNING WARNING WARNING WARNING WARNING WARNING WARNING WARNING!!!!!!!!!!

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// This is the Data Access Object (Dao) concrete implementing class
    /// for the Kit class. Add additional methods specific to this class in
    /// this file.
    ///
    /// Please observe the following conventions:
    /// (1) All methods are named to start with a capital letter.
    /// (2) Private/Protected Methods start with two leading underscores (__);
    ///     static private/protected methods end with two trailing underscores (__).
    /// (3) Do not change the name of any methods.  You are allowed to change
    ///     method parameters and return types as long as you change the interface
    ///     files as well to stay in sync with this file, assuming you even need
    ///     to make any changes.
    /// </summary>
	public class KitDao : BaseDao<Kit>, IKitDao
	{
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindByKitTypeIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindByRequestForQuoteLineIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindByRequestForQuoteIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindBySalesOrderLineIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindBySalesOrderIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindByInvoiceLineIdCompiledQuery { get; set; }
        public static Func<LorraniaDataContext, int?, IQueryable<Kit>> FindByInvoiceIdCompiledQuery { get; set; }
        public static DataLoadOptions FindByRequestForQuoteLineIdCompiledQueryLoadOptions { get; set; }

        #region Constructor
        /// <summary>
        /// Constructs a new KitDao
        /// </summary>
        public KitDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }
        #endregion

        /// <summary>
        /// Compiles a specific query in the DAO class on startup after login
        /// to make the first time call times much faster.
        /// </summary>
        /// <param name="functionName">Name of the function to Compile</param>
        public override void CompileFunction(string functionName)
        {
            string functionName1 =
				this.CompiledFunctionNameList.Where(name => name == functionName).FirstOrDefault();

            if (functionName1 == null)
            {
                if (functionName == "FindBySalesOrderLineId")
                {
                    FindBySalesOrderLineId(-1);
                    this.CompiledFunctionNameList.Add(functionName);
                    return;
                }
                else
                    base.CompileFunction(functionName);
            }
        }

        #region Load Data
        /// <summary>
        /// This function sets up the DataLoadOptions to allow the user to retrieve whatever
        /// associated data they want with the Kit.
        /// </summary>
        /// <param name="loadOptions">Load Options that allow you to have Linq-to-SQL bring over associated data for this class.</param>
        /// <returns>DataLoadOptions to be used when retrieving data.</returns>
        public DataLoadOptions SetupLoadOptions(KitDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.KitTypeLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.KitType);
        
                if (loadOptions.RequestForQuoteLineLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.RequestForQuoteLine);
        
                if (loadOptions.SalesOrderLineLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.SalesOrderLine);
        
                if (loadOptions.InvoiceLineLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.InvoiceLine);
        
                if (loadOptions.ItemKitLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.Item1);
        
                if (loadOptions.ComponentLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.Item);
        
                if (loadOptions.OriginalComponentLoadWithKit)
                    dataLoadOptions.LoadWith<Kit>(kit1 => kit1.Item2);

            }
            else
            {
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.KitType);			
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.RequestForQuoteLine);			
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.SalesOrderLine);			
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.InvoiceLine);			
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.Item1);			
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.Item);			
                dataLoadOptions.LoadWith<Kit>(kit1 => kit1.Item2);			
            }
            return dataLoadOptions;
        }

        #endregion

        #region Find By Methods

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key KitTypeId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindByKitTypeId(int id)
        {
            List<Kit> results = null;
            LorraniaDataContext dataContext; 
            if (FindByKitTypeIdCompiledQuery == null)
            {
                FindByKitTypeIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where kit1.KitTypeFK == id1
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
            	results = FindByKitTypeIdCompiledQuery(dataContext, id).ToList();            	
            }
            return results;
        }

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key RequestForQuoteLineId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindByRequestForQuoteLineId(int id)
        {
            List<Kit> results = null;
            KitDataLoadOptions kitDataLoadOptions;
            LorraniaDataContext dataContext; 
            if (FindByRequestForQuoteLineIdCompiledQuery == null)
            {
                kitDataLoadOptions = new KitDataLoadOptions();
                kitDataLoadOptions.KitTypeLoadWithKit = true;
                kitDataLoadOptions.ItemKitLoadWithKit = true;
                kitDataLoadOptions.ComponentLoadWithKit = true;
                kitDataLoadOptions.OriginalComponentLoadWithKit = true;
                FindByRequestForQuoteLineIdCompiledQueryLoadOptions = SetupLoadOptions(kitDataLoadOptions);

                FindByRequestForQuoteLineIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where kit1.RequestForQuoteLineFK == id1
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = FindByRequestForQuoteLineIdCompiledQueryLoadOptions;
            	results = FindByRequestForQuoteLineIdCompiledQuery(dataContext, id).ToList();            	
            }
            return results;
        }

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key RequestForQuoteId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindByRequestForQuoteId(int id)
        {
            List<Kit> results = null;
            LorraniaDataContext dataContext; 
            if (FindByRequestForQuoteIdCompiledQuery == null)
            {
                FindByRequestForQuoteIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where kit1.RequestForQuoteLine.RequestForQuoteFK == id1
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
            	results = FindByRequestForQuoteIdCompiledQuery(dataContext, id).ToList();            	
            }
            return results;
        }

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key SalesOrderLineId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindBySalesOrderLineId(int id)
        {
            List<Kit> results = null;
            LorraniaDataContext dataContext; 
            if (FindBySalesOrderLineIdCompiledQuery == null)
            {
                FindBySalesOrderLineIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where kit1.SalesOrderLineFK == id1
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                results =
                		(from kit1 in dataContext.Kits
                		where kit1.SalesOrderLineFK == id
                		select kit1).ToList();
            }
            return results;
        }

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key SalesOrderId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindBySalesOrderId(int id)
        {
            List<Kit> results = null;
            LorraniaDataContext dataContext; 
            if (FindBySalesOrderIdCompiledQuery == null)
            {
                FindBySalesOrderIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where 
                            kit1.SalesOrderLineFK != null
                            && (from salesOrderLine in dataContext1.SalesOrderLines
                                where salesOrderLine.SalesOrderFK == id1
                                select salesOrderLine.SalesOrderLinePK).Distinct().Contains(kit1.SalesOrderLineFK.Value) 
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
            	results = FindBySalesOrderIdCompiledQuery(dataContext, id).ToList();            	
            }
            return results;
        }

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key InvoiceLineId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindByInvoiceLineId(int id)
        {
            List<Kit> results = null;
            LorraniaDataContext dataContext; 
            if (FindByInvoiceLineIdCompiledQuery == null)
            {
                FindByInvoiceLineIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where kit1.InvoiceLineFK == id1
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
            	results = FindByInvoiceLineIdCompiledQuery(dataContext, id).ToList();            	
            }
            return results;
        }

        /// <summary>
        /// This function finds a list of Kits based on the foreign
        /// key InvoiceId in the Kit table.
        /// </summary>
        /// <param name="id">Key to search for</param>
        /// <returns>List of Kits</returns>
        public List<Kit> FindByInvoiceId(int id)
        {
            List<Kit> results = null;
            LorraniaDataContext dataContext; 
            if (FindByInvoiceIdCompiledQuery == null)
            {
                FindByInvoiceIdCompiledQuery =
                    CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<Kit>>(
                        (dataContext1, id1) =>
                            from kit1 in dataContext1.Kits
                            where 
                            kit1.InvoiceLineFK != null
                            && (from invoiceLine in dataContext1.InvoiceLines
                                where invoiceLine.InvoiceFK == id1
                                select invoiceLine.InvoiceLinePK).Distinct().Contains(kit1.InvoiceLineFK.Value) 
                            select kit1);
            }

            using (dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
            	results = FindByInvoiceIdCompiledQuery(dataContext, id).ToList();            	
            }
            return results;
        }

        #endregion

        #region Additional Public Methods
        /// <summary>
        /// This function should only be used when you want to delete Kit
        /// rows coming from empty children lists from the database.
        /// It will first attempt to delete the kitResults from the database
        /// by looking up the kit rows.  If this fails, it will attempt to
        /// delete them on the clientside.
        /// </summary>
        /// <param name="kitResults">List of rows to be deleted</param>
        /// <returns>null for successful/ Exception for a failure</returns>
        public Exception DeleteMultipleKits(List<Kit> kitResults)
		{
            try
            {
                using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
                {
                    using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                    {
                        foreach (Kit kitLookup in kitResults)
                        {
                            Kit kit = (from tc in dataContext.Kits
                                            where tc.KitPK == kitLookup.KitPK
                                            select tc).Single();

                            dataContext.Kits.DeleteOnSubmit(kit);
                        }
                        dataContext.SubmitChanges();
                    }
                    lorraniaTransaction.Complete();
                }
            }
            catch (Exception theException)
            {
                throw theException;
            }

            try
            {
                using (LorraniaDataContext dataContext = new LorraniaDataContext())
                {
                    dataContext.Kits.DeleteAllOnSubmit(kitResults);
                    dataContext.SubmitChanges();
                }

                return null;
            }
            catch (Exception exception)
            {
                return exception;
            }
		}
        #endregion
	}
}
