using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;
using LinqKit;
using System.Data;
using System.Transactions;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
	public class PurchaseOrderReceivingLineDao : BaseDao<PurchaseOrderReceivingLine>, IPurchaseOrderReceivingLineDao
	{

		#region Compiled Queries

		private static Func<LorraniaDataContext, Int32?, IQueryable<PurchaseOrderReceivingLine>> FindByPurchaseOrderReceivingIdCompiledQuery { get; set; }

		#endregion

		#region Constructor

		public PurchaseOrderReceivingLineDao()
		{
			// set default load options
			LoadOptions = this.SetupLoadOptions(null);
		}

		#endregion

		#region Public Methods

		#region Compile Functions
		
		/// <summary>
		/// Pre compiles a certain LINQ function so that it runs faster when it needs to be ran
		/// </summary>
		/// <param name="functionName">Name of the function we want to pre compile</param>
		public override void CompileFunction(string functionName)
		{
			var compiledFunctionName = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
			
			// if function name doesn't exist
			if (compiledFunctionName == null)
			{
				// if we are looking for "FindByPurchaseOrderReceivingId"
				if (functionName == "FindByPurchaseOrderReceivingId")
				{
					FindByPurchaseOrderReceivingId(-1);
					CompiledFunctionNameList.Add(functionName);
				}
				else
				{
					base.CompileFunction(functionName);
				}
			}
		}

		#endregion

		#region Setup Load Options

		/// <summary>
		/// Setups the load options for the PurchaseOrderReceivingLine entity
		/// </summary>
		/// <param name="loadOptions"></param>
		/// <returns></returns>
		public DataLoadOptions SetupLoadOptions(PurchaseOrderReceivingLineDataLoadOptions loadOptions)
		{
			var dataLoadOptions = new DataLoadOptions();

			if (loadOptions != null)
			{
				if (loadOptions.ItemInventoryLoadWithItem)
				{
					dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.Item);
				}

				if (loadOptions.ItemInventoryLoadWithItem)
				{
					dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
				}

				if (loadOptions.UnitOfMeasureSetLoadWithPurchaseOrderReceivingLine)
				{
					dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.UnitOfMeasureSet);
				}
				if (loadOptions.GeneralLedgerLoadWithPurchaseOrderReceivingLine)
				{
				    dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.GeneralLedgerAccount);
				}
				if (loadOptions.ItemInventoryLoadWithItem)
				{
				    dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.ItemInventoryLocation);
				}
				if (loadOptions.LocationLoadWithItemInventoryLocation)
				{
				    dataLoadOptions.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Location);
				}
				if (loadOptions.LocationTypeLoadWithLocation)
				{
				    dataLoadOptions.LoadWith<Location>(location1 => location1.LocationType);
				}
				if (loadOptions.PurchaseOrderLineLoadWithPurchaseOrderReceivingLine)
				{
				    dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.PurchaseOrderLine);
				}

				if (loadOptions.PurchaseOrderReceivingLineStatusLoadWithPurchaseOrderReceivingLine)
				{
					dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.PurchaseOrderReceivingLineStatus);
				}

			}
			else
			{
				dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.Item);
				dataLoadOptions.LoadWith<Item>(item1 => item1.ItemInventory);
				dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.UnitOfMeasureSet);
			    dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.GeneralLedgerAccount);
			    dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.ItemInventoryLocation);
			    dataLoadOptions.LoadWith<ItemInventoryLocation>(itemInventoryLocation1 => itemInventoryLocation1.Location);
			    dataLoadOptions.LoadWith<Location>(location1 => location1.LocationType);
			    dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.PurchaseOrderLine);
				dataLoadOptions.LoadWith<PurchaseOrderReceivingLine>(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.PurchaseOrderReceivingLineStatus);
			}

			return dataLoadOptions;
		}

		#endregion

		#region Compiled Queries

		#region FindByPurchaseOrderReceivingId

		/// <summary>
		/// Find all the PurchaseOrderReceivingLines defined by PurchaseReceivingId
		/// </summary>
		/// <param name="id">The PurchaseReceivingId</param>
		/// <returns>A List of PurchaseReceivingLines</returns>
		public List<PurchaseOrderReceivingLine> FindByPurchaseOrderReceivingId(Int32 id)
		{
			List<PurchaseOrderReceivingLine> resultList = null;
			if (FindByPurchaseOrderReceivingIdCompiledQuery == null)
			{
				FindByPurchaseOrderReceivingIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<PurchaseOrderReceivingLine>>(
					(dataContext1, id1) =>
					dataContext1.PurchaseOrderReceivingLines.Where(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.PurchaseOrderReceivingFK == id1)
					.Select(purchaseOrderReceivingLine => purchaseOrderReceivingLine));
			}

			// use using so that dataContext gets properly disposed
			using (var dataContext = new LorraniaDataContext())
			{
				// change change tracking to false so that modified entities will not be tracked, which speeds up performance
				dataContext.ObjectTrackingEnabled = false;

				dataContext.LoadOptions = LoadOptions;

				resultList = FindByPurchaseOrderReceivingIdCompiledQuery(dataContext, id).ToList();
			}

			return resultList;
		}
		
		#endregion

		#region Find for report Start

		

		/// <summary>
		/// Uses These properties to load the data needed for the daily receiving report
		/// in ItemLedger
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
		/// <returns>A list of purchase order line items</returns>
		public List<PurchaseOrderReceivingLine> FindByDatesAndItemId(int itemId, DateTime fromDate, DateTime toDate)
		{
			List<PurchaseOrderReceivingLine> resultList = null;

			// use using so that dataContext gets properly disposed
			using (var dataContext = new LorraniaDataContext())
			{
				// change change tracking to false so that modified entities will not be tracked, which speeds up performance
				dataContext.ObjectTrackingEnabled = false;

				// Run a more direct query
				// This turns off lazy loading even if a dataload option has been added
            
				var dlo = new DataLoadOptions();

				// easy and direct way to setup dataload options
				dlo.LoadWith<PurchaseOrderReceivingLine>(
					receiving1 => receiving1.PurchaseOrderReceiving);

				dlo.LoadWith<PurchaseOrderReceiving>(
					receiving2 => receiving2.Party);

				dlo.LoadWith<PurchaseOrderReceivingLine>(
					receiving1 => receiving1.PurchaseOrderReceivingLineStatus);
			
				dataContext.LoadOptions = dlo;

				var sr = (from receivingLines1 in dataContext.PurchaseOrderReceivingLines
				          where receivingLines1.ItemFK == itemId
				                && receivingLines1.PurchaseOrderReceiving.ReceiveDate > fromDate
				                && receivingLines1.PurchaseOrderReceiving.ReceiveDate < toDate
				          select receivingLines1);

                resultList = (from receivingLines in sr
                              select receivingLines).ToList();
			}

			return resultList;
		}

		#endregion Find for Report End
        
		#endregion

		#endregion
	}
}
