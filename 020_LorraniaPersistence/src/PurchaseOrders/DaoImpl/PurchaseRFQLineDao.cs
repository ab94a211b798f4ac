using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.PurchaseOrders.Dao;

namespace Lorrania.Persistence.PurchaseOrders.DaoImpl
{
	public class PurchaseRFQLineDao : BaseDao<PurchaseRFQLine>, IPurchaseRFQLineDao
	{
		#region Compiled Queries

		public static Func<LorraniaDataContext, Int32?, IQueryable<PurchaseRFQLine>> FindByPurchaseRFQIdCompiledQuery { get; set; }

		#endregion

		#region Constructor

		public PurchaseRFQLineDao()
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
				// if we are looking for "FindByPurchaseRFQId"
				if (functionName == "FindByPurchaseRFQId")
				{
					FindByPurchaseRFQId(-1);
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

		public DataLoadOptions SetupLoadOptions(PurchaseRFQLineDataLoadOptions loadOptions)
		{
			var dataLoadOptions = new DataLoadOptions();

			if (loadOptions != null)
			{
				if (loadOptions.ItemLoadWithPurchaseRFQLine)
				{
					dataLoadOptions.LoadWith<PurchaseRFQLine>(purchaseRFQLine1 => purchaseRFQLine1.Item);
				}

				if (loadOptions.PurchaseRFQLoadWithPurchaseRFQLine)
				{
					dataLoadOptions.LoadWith<PurchaseRFQLine>(purchaseRFQLine1 => purchaseRFQLine1.PurchaseRFQ);
				}
			}
			else
			{
				dataLoadOptions.LoadWith<PurchaseRFQLine>(purchaseRFQLine1 => purchaseRFQLine1.Item);
			}

			return dataLoadOptions;
		}

		#endregion

		#region Compiled Queries

		#region FindByPurchaseRFQId

		/// <summary>
		/// Find all PurchaseRFQLine defined by PurchaseRFQId
		/// </summary>
		/// <param name="id">the PurchaseRFQId</param>
		/// <returns>A List of PurchaseRFQLines</returns>
		public List<PurchaseRFQLine> FindByPurchaseRFQId(int id)
		{
			List<PurchaseRFQLine> resultList = null;
			if (FindByPurchaseRFQIdCompiledQuery == null)
			{
				FindByPurchaseRFQIdCompiledQuery = CompiledQuery.Compile<LorraniaDataContext, int?, IQueryable<PurchaseRFQLine>>(
					(dataContext1, id1) =>
					dataContext1.PurchaseRFQLines.Where(purchaseRFQLine1 => purchaseRFQLine1.PurchaseRFQFK== id1)
					.Select(purchaseRFQLine => purchaseRFQLine));
			}

			// use using so that dataContext gets properly disposed
			using (var dataContext = new LorraniaDataContext())
			{
				// change change tracking to false so that modified entities will not be tracked, which speeds up performance
				dataContext.ObjectTrackingEnabled = false;

				dataContext.LoadOptions = LoadOptions;

				resultList = FindByPurchaseRFQIdCompiledQuery(dataContext, id).ToList();
			}

			return resultList;
		}

		#endregion

		#endregion

		#endregion
	}
}
