/*
 * Provides LINQ to SQL data access for RouterWorkCenter rows, the links from a router to items,
 * work centers and sub-routers. Each lookup opens its own LorraniaDataContext, sets eager-load
 * options and, for most reads, turns object tracking off, so the returned entities are read-only
 * snapshots. Static compiled-query delegates are built the first time they are needed and are then
 * shared by every instance; CompileFunction lets a startup loader build them ahead of time. The
 * tree methods follow ItemRouterFK recursively, downward to sub-routers or upward to the routers
 * that use a given router.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.WorkOrders.Dao;
using System.Data.Linq;

namespace Lorrania.Persistence.WorkOrders.DaoImpl
{
	public class RouterWorkCenterDao : BaseDao<RouterWorkCenter>, IRouterWorkCenterDao
	{
		/// <summary>
		/// Compiled-query delegates are static, so once one is compiled, every RouterWorkCenterDao
		/// instance reuses it instead of compiling again.
		/// </summary>
		public static Func<LorraniaDataContext, int?, int?, RouterWorkCenter> FindByRouterIdAndItemRouterCompiledQuery { get; set; }
		public static Func<LorraniaDataContext, int?, IQueryable<RouterWorkCenter>> FindByRouterIdWithItemCompiledQuery { get; set; }
		public static Func<LorraniaDataContext, int?, IQueryable<RouterWorkCenter>> FindByRouterIdWithItemRouterCompiledQuery { get; set; }
		public static Func<LorraniaDataContext, int?, IQueryable<RouterWorkCenter>> FindByRouterIdWithItemAndItemRouterCompiledQuery { get; set; }
		public static Func<LorraniaDataContext, int?, IQueryable<RouterWorkCenter>> FindByRouterIdWithWorkCenterCompiledQuery { get; set; }
		public static Func<LorraniaDataContext, int?, IQueryable<RouterWorkCenter>> FindByRouterIdCompiledQuery { get; set; }
		public static Func<LorraniaDataContext, int?, IQueryable<RouterWorkCenter>> FindByItemIdCompiledQuery { get; set; }

		#region constructor

		public RouterWorkCenterDao()
		{
			// The default eager-load set (null argument) is stored in the inherited LoadOptions
			// property, which the Find methods copy onto each new data context.
			LoadOptions = SetupLoadOptions(null);
		}

		/// <summary>
		/// Marks a name in CompiledFunctionNameList once its queries are built, so later calls with
		/// the same name do nothing; names this class does not handle go to the base class.
		/// </summary>
		public override void CompileFunction(string functionName)
		{
			//Questo metodo viene chiamato dal loader che compila le query all'avvio dell'applicazione
			var result = CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
			if (result == null)
			{
				if (functionName == "FindByRouterId")
				{
					// Querying with router id -1 runs each of the five switch branches, and each
					// call fills any null static delegate along the way.
					FindByRouterId(-1, FindByRouterTypeId.RouterWorkCenters);
					FindByRouterId(-1, FindByRouterTypeId.RouterWorkCentersWithItem);
					FindByRouterId(-1, FindByRouterTypeId.RouterWorkCentersWithItemAndItemRouter);
					FindByRouterId(-1, FindByRouterTypeId.RouterWorkCentersWithItemRouter);
					FindByRouterId(-1, FindByRouterTypeId.RouterWorkCentersWithWorkCenter);
					CompiledFunctionNameList.Add(functionName);
				}
				else if (functionName == "FindByItemId")
				{
					FindByItemId(-1);
					CompiledFunctionNameList.Add(functionName);
				}
				else
				{
					// Any other function name is left for BaseDao to handle.
					base.CompileFunction(functionName);
				}
			}
		}

		#endregion

		#region Metodi del Dao

		/// <summary>
		/// A null argument gives the fixed default graph. Otherwise each flag adds one association;
		/// for example, ItemLoadWithRouterWorkCenter alone eager-loads only RouterWorkCenter.Item.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(RouterWorkCenterDataLoadOptions loadOptions)
		{
			DataLoadOptions dlo = new DataLoadOptions();
			if (loadOptions == null)
			{
				// LoadWith makes LINQ to SQL fetch the association in the same query, which
				// matters because the entities are read after their data context is disposed.
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Router);
				dlo.LoadWith<Router>(router1 => router1.RouterStatus);
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Item);
				dlo.LoadWith<Item>(item1 => item1.ItemInventory);
				dlo.LoadWith<Item>(item1 => item1.ItemType);
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Operation);
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Party);
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.UnitOfMeasureSet);
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.WorkCenter);
				dlo.LoadWith<WorkCenter>(workCenter1 => workCenter1.Division);
			}
			else
			{
				// The Router flag maps to the Router1 association and the ItemRouter flag maps to
				// Router; the mapping follows the code as written.
				if (loadOptions.RouterLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Router1);
				if (loadOptions.ItemRouterLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Router);
				if (loadOptions.ItemLoadWithRouter) dlo.LoadWith<Router>(router1 => router1.Item);
				if (loadOptions.RouterStatusLoadWithRouter) dlo.LoadWith<Router>(router1 => router1.RouterStatus);
				if (loadOptions.ItemLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Item);
				if (loadOptions.ItemInventoryLoadWithItem) dlo.LoadWith<Item>(item1 => item1.ItemInventory);
				if (loadOptions.ItemTypeLoadWithItem) dlo.LoadWith<Item>(item1 => item1.ItemType);
				if (loadOptions.OperationLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Operation);
				if (loadOptions.PartyLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Party);
				if (loadOptions.UnitOfMeasureSetLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.UnitOfMeasureSet);
				if (loadOptions.WorkCenterLoadWithRouterWorkCenter) dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.WorkCenter);
				if (loadOptions.DivisionLoadWithWorkCenter) dlo.LoadWith<WorkCenter>(workCenter1 => workCenter1.Division);
			}
			return dlo;
		}

		/// <summary>
		/// Runs in two steps. The first collects TreeItem pairs for the router's sub-router links,
		/// recursively when includeChild is true. The second loads the matching RouterWorkCenter
		/// rows with their routers, items and inventory.
		/// </summary>
		public List<RouterWorkCenter> FindByRouterId2(int id, bool includeChild)
		{
			var routerWorkCenterList = new List<RouterWorkCenter>();
			var treeItemList = new List<TreeItem>();

			#region step 1 - individuo child routers in treeItem

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				// The first context is used only to gather ids, and it is disposed before the
				// second query runs.
				FindChildByRouterId(dataContext, id, includeChild, treeItemList);
			}

			#endregion

			#region step 2 - selezione routerWorkCenter

			// The list is created above and never reset, so this check always passes; an empty
			// list simply produces an empty result.
			if (treeItemList != null)
			{
				using (LorraniaDataContext dataContext = new LorraniaDataContext())
				{
					dataContext.ObjectTrackingEnabled = false;

					#region step 3 - load options

					RouterWorkCenterDataLoadOptions rwlo = new RouterWorkCenterDataLoadOptions();
					rwlo.RouterLoadWithRouterWorkCenter = true;
					rwlo.ItemRouterLoadWithRouterWorkCenter = true;
					rwlo.ItemLoadWithRouter = true;
					rwlo.ItemLoadWithRouterWorkCenter = true;
					rwlo.ItemInventoryLoadWithItem = true;
					// Load options must be assigned before the context runs its first query, so
					// they are set here, right after the context is created.
					dataContext.LoadOptions = SetupLoadOptions(rwlo);

					#endregion

					// The in-memory id list is translated into a SQL IN list, and each TreeItem.Id
					// is compared with RouterWorkCenterPK.
					routerWorkCenterList = (from routerWorkCenter in dataContext.RouterWorkCenters
											where treeItemList.Select(treeItem => treeItem.Id).Contains(routerWorkCenter.RouterWorkCenterPK)
											select routerWorkCenter).ToList();
				}
			}

			#endregion

			return routerWorkCenterList;

		}

		/// <summary>
		/// Only FindChildByRouterId uses this delegate. It is private to this class and shared by
		/// all its instances.
		/// </summary>
		private static Func<LorraniaDataContext, int, bool, IQueryable<TreeItem>> compiledQueryFindChildByRouterId { get; set; }

		/// <summary>
		/// Appends to treeItemList in depth-first order. For each row of router id whose
		/// ItemRouterFK is set, it adds the row's Id and its ItemRouterFK; when includeChild is
		/// true, it then repeats the search using that ItemRouterFK as the next router id.
		/// </summary>
		private void FindChildByRouterId(LorraniaDataContext dataContext, int id, bool includeChild, List<TreeItem> treeItemList)
		{
			//compilo la query
			if (compiledQueryFindChildByRouterId == null)
			{
				// The includeChild2 parameter appears in the lambda signature but is not used in
				// the filter; recursion is controlled only by the C# includeChild argument.
				compiledQueryFindChildByRouterId = CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, int id2, bool includeChild2) =>
					from routerWorkCenter in dataContext2.RouterWorkCenters
					where routerWorkCenter.RouterFK == id2 && routerWorkCenter.ItemRouterFK != null
					select new TreeItem
					{
						// ItemId holds the sub-router key (ItemRouterFK), not an item key, and
						// becomes the router id for the next level of recursion.
						Id = routerWorkCenter.Id,
						ItemId = routerWorkCenter.ItemRouterFK
					});
			}
			//faccio la query
			var childTreeItemList = compiledQueryFindChildByRouterId(dataContext, id, includeChild).ToList();
			//aggiungo tutti gli item trovati 
			treeItemList.AddRange(childTreeItemList);
			//se devo trovare gli item figli ricorsivamente
			if (includeChild)
			{
				// The count is taken from this level's own result list, not from the shared
				// treeItemList, so deeper additions do not change which rows are recursed here.
				var nTreeItem = childTreeItemList.Count;
				for (int i = 0; i < nTreeItem; i++)
				{
					TreeItem childTreeItem = childTreeItemList[i];
					if (childTreeItem.ItemId != null)
						FindChildByRouterId(dataContext, (int)childTreeItem.ItemId, true, treeItemList);
				}

			}
		}

		/// <summary>
		/// Each deletion is submitted on its own. If a later lookup or submit fails, rows removed
		/// before it stay deleted.
		/// </summary>
		public void DeleteRouterWorkCenterList(List<RouterWorkCenter> routerWorkCenterList)
		{
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				for (int i = 0; i < routerWorkCenterList.Count; i++)
				{
					RouterWorkCenter currentRouterWorkCenter = routerWorkCenterList[i];
					var rwc = dataContext.RouterWorkCenters;
					// First throws InvalidOperationException when no row matches the entity's Id,
					// which stops the rest of the loop.
					RouterWorkCenter routerWorkCenter = rwc.Where(r => r.RouterWorkCenterPK == currentRouterWorkCenter.Id).First();
					dataContext.RouterWorkCenters.DeleteOnSubmit(routerWorkCenter);
					dataContext.SubmitChanges();
				}
			}
		}

		/// <summary>
		/// Returns the single link between a router and a sub-router, or null when none exists,
		/// because the compiled query ends in FirstOrDefault.
		/// </summary>
		public RouterWorkCenter FindByRouterIdAndItemRouter(int routerId, int itemRouterId)
		{
			RouterWorkCenter routerWorkCenter = null;
			if (FindByRouterIdAndItemRouterCompiledQuery == null)
			{
				FindByRouterIdAndItemRouterCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? routerId1, int? itemRouterId1) =>
					(from routerWorkCenter1 in dataContext1.RouterWorkCenters
					 where
						routerWorkCenter1.RouterFK == routerId1 &&
						routerWorkCenter1.ItemRouterFK == itemRouterId1
					 select routerWorkCenter1).FirstOrDefault());
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				routerWorkCenter = FindByRouterIdAndItemRouterCompiledQuery(dataContext, routerId, itemRouterId);
			}
			return routerWorkCenter;
		}

		/// <summary>
		/// Compiles any of the five delegates that are still null, then runs the one chosen by
		/// routerTypeId and materializes it with ToList before the context is disposed.
		/// </summary>
		public List<RouterWorkCenter> FindByRouterId(int routerId, FindByRouterTypeId routerTypeId)
		{
			List<RouterWorkCenter> routerWorkCenterList = null;

			if (FindByRouterIdWithItemCompiledQuery == null)
			{
				FindByRouterIdWithItemCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? routerId1) =>
						(from routerWorkCenter1 in dataContext1.RouterWorkCenters
						 where
							routerWorkCenter1.RouterFK == routerId1 &&
							routerWorkCenter1.ItemFK != null
						 select routerWorkCenter1));
			}

			if (FindByRouterIdWithItemRouterCompiledQuery == null)
			{
				FindByRouterIdWithItemRouterCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? routerId1) =>
						(from routerWorkCenter1 in dataContext1.RouterWorkCenters
						 where
							routerWorkCenter1.RouterFK == routerId1 &&
							routerWorkCenter1.ItemRouterFK != null
						 select routerWorkCenter1));
			}

			// Despite its name, this variant selects the rows whose WorkCenterFK is null, that is,
			// the item and sub-router lines.
			if (FindByRouterIdWithItemAndItemRouterCompiledQuery == null)
			{
				FindByRouterIdWithItemAndItemRouterCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? routerId1) =>
						(from routerWorkCenter1 in dataContext1.RouterWorkCenters
						 where
							routerWorkCenter1.RouterFK == routerId1 &&
							routerWorkCenter1.WorkCenterFK == null
						 select routerWorkCenter1));
			}
			if (FindByRouterIdWithWorkCenterCompiledQuery == null)
			{
				// This is the only variant with an explicit order, by SequenceNumber; the others
				// return rows in whatever order the database gives.
				FindByRouterIdWithWorkCenterCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? routerId1) =>
						from r in dataContext1.RouterWorkCenters
						where
						   r.RouterFK == routerId1 &&
						   r.WorkCenterFK != null
						orderby r.SequenceNumber
						select r
				);
			}
			if (FindByRouterIdCompiledQuery == null)
			{
				FindByRouterIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? routerId1) =>
						(from routerWorkCenter1 in dataContext1.RouterWorkCenters
						 where
							routerWorkCenter1.RouterFK == routerId1
						 select routerWorkCenter1));
			}

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				switch (routerTypeId)
				{
					case FindByRouterTypeId.RouterWorkCenters:
					// Any enum value not listed below falls back to all rows of the router.
					default:
						routerWorkCenterList = FindByRouterIdCompiledQuery(dataContext, routerId).ToList();
						break;
					case FindByRouterTypeId.RouterWorkCentersWithItem:
						routerWorkCenterList = FindByRouterIdWithItemCompiledQuery(dataContext, routerId).ToList();
						break;
					case FindByRouterTypeId.RouterWorkCentersWithItemRouter:
						routerWorkCenterList = FindByRouterIdWithItemRouterCompiledQuery(dataContext, routerId).ToList();
						break;
					case FindByRouterTypeId.RouterWorkCentersWithItemAndItemRouter:
						routerWorkCenterList = FindByRouterIdWithItemAndItemRouterCompiledQuery(dataContext, routerId).ToList();
						break;

					case FindByRouterTypeId.RouterWorkCentersWithWorkCenter:

						routerWorkCenterList = FindByRouterIdWithWorkCenterCompiledQuery(dataContext, routerId).ToList();
						break;
				}
			}
			return routerWorkCenterList;
		}

		/// <summary>
		/// Finds every router line that uses the item through ItemFK, with the instance's
		/// eager-load options applied.
		/// </summary>
		public List<RouterWorkCenter> FindByItemId(int id)
		{
			List<RouterWorkCenter> routerWorkCenterList = null;
			if (FindByItemIdCompiledQuery == null)
			{
				FindByItemIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? id1) =>
						(from routerWorkCenter1 in dataContext1.RouterWorkCenters
						 where
						   routerWorkCenter1.ItemFK == id1
						 select routerWorkCenter1));
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				routerWorkCenterList = FindByItemIdCompiledQuery(dataContext, id).ToList();
			}
			return routerWorkCenterList;
		}

		#endregion

		#region CUSTOM FOR TREES
		/// <summary>
		/// Shared delegate used only for the first level in ReturnCompleteTreeRouter; deeper levels
		/// use the uncompiled query in GetChildrenForTree.
		/// </summary>
		public static Func<LorraniaDataContext, int, IQueryable<RouterWorkCenter>> compiledQueryFindByRouterIdForTrees { get; set; }

		/// <summary>
		/// Returns the router's sub-router rows followed by all their descendants. For example, if
		/// router 10 has row A with ItemRouterFK 20, and router 20 has row B with ItemRouterFK 30,
		/// and router 30 has no such rows, the result is [A, B].
		/// </summary>
		public List<RouterWorkCenter> ReturnCompleteTreeRouter(int routerId)
		{
			List<RouterWorkCenter> routerWorkCenterList = null;
			if (compiledQueryFindByRouterIdForTrees == null)
			{
				compiledQueryFindByRouterIdForTrees = CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, int routerId2) =>
					(from routerWorkCenter1 in dataContext2.RouterWorkCenters
					 where
						routerWorkCenter1.RouterFK == routerId2 &&
						routerWorkCenter1.ItemRouterFK != null
					 select routerWorkCenter1));
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				routerWorkCenterList = compiledQueryFindByRouterIdForTrees(dataContext, routerId).ToList();
			}

			// Descendants are collected separately and appended only after the loop, so the loop
			// bound never sees the rows it adds.
			List<RouterWorkCenter> children = new List<RouterWorkCenter>();
			for (int i = 0; i < routerWorkCenterList.Count; i++)
			{
				if (routerWorkCenterList[i].ItemRouterFK != null)
				{
					children.AddRange(GetChildrenForTree((int)routerWorkCenterList[i].ItemRouterFK));
				}
			}
			routerWorkCenterList.AddRange(children);
			return routerWorkCenterList;

		}

		/// <summary>
		/// Recursive step for ReturnCompleteTreeRouter. It keeps the rows of routerId that point to
		/// a sub-router, then appends each sub-router's own subtree.
		/// </summary>
		public List<RouterWorkCenter> GetChildrenForTree(int routerId)
		{
			// This context keeps the default object tracking and load options, unlike the contexts
			// used by the Find methods.
			LorraniaDataContext db = new LorraniaDataContext();
			List<RouterWorkCenter> routerWorkCenterList = null;
			routerWorkCenterList = (from ra in db.RouterWorkCenters
									where ra.RouterFK == routerId
									&& ra.ItemRouterFK != null
									select ra).ToList<RouterWorkCenter>();

			List<RouterWorkCenter> children = new List<RouterWorkCenter>();
			for (int i = 0; i < routerWorkCenterList.Count; i++)
			{
				if (routerWorkCenterList[i].ItemRouterFK != null)
				{
					children.AddRange(GetChildrenForTree((int)routerWorkCenterList[i].ItemRouterFK));
				}
			}
			routerWorkCenterList.AddRange(children);
			return routerWorkCenterList;
		}

		public static Func<LorraniaDataContext, int, IQueryable<RouterWorkCenter>> compiledQueryGetRouterWorkCenterAndParents { get; set; }

		/// <summary>
		/// Walks upward. It first finds the rows whose ItemRouterFK equals routerId, meaning
		/// routers that use this one, then the rows that use each of those routers, and so on
		/// through GetParent.
		/// </summary>
		public List<RouterWorkCenter> GetRouterWorkCenterAndParents(int routerId)
		{
			LorraniaDataContext db = new LorraniaDataContext();
			List<RouterWorkCenter> rwlist = new List<RouterWorkCenter>();

			if (compiledQueryGetRouterWorkCenterAndParents == null)
			{
				compiledQueryGetRouterWorkCenterAndParents = CompiledQuery.Compile(
					(LorraniaDataContext dataContext2, int routerId2) =>
					(from routerWorkCenter1 in dataContext2.RouterWorkCenters
					 where
						routerWorkCenter1.ItemRouterFK == routerId2
					 select routerWorkCenter1));
			}
			// The same context db is reused for every level, including the recursive GetParent
			// calls.
			List<RouterWorkCenter> fatherRWC = (compiledQueryGetRouterWorkCenterAndParents(db, routerId)).ToList();
			rwlist.AddRange(fatherRWC);
			for (int i = 0; i < fatherRWC.Count; i++)
			{
				RouterWorkCenter rwc = fatherRWC[i];
				List<RouterWorkCenter> parentsRWC = (compiledQueryGetRouterWorkCenterAndParents(db, (int)rwc.RouterFK)).ToList();
				if (parentsRWC.Count > 0)
				{
					rwlist.AddRange(parentsRWC);
					for (int j = 0; j < parentsRWC.Count; j++)
					{
						RouterWorkCenter rwc1 = parentsRWC[j];
						rwlist.AddRange(GetParent(db, rwc1));
					}
				}
			}
			// Keeps only the first row for each RouterFK. For example, if parent router 5 uses
			// this router through two rows, only the row added first remains.
			rwlist = rwlist.GroupBy(r => r.RouterFK).Select(r => r.First()).ToList();
			return rwlist;
		}

		/// <summary>
		/// Returns rows whose ItemRouterFK equals rwc1.RouterFK, followed by their ancestors found
		/// recursively.
		/// </summary>
		private List<RouterWorkCenter> GetParent(LorraniaDataContext db, RouterWorkCenter rwc1)
		{
			List<RouterWorkCenter> rwlist = (compiledQueryGetRouterWorkCenterAndParents(db, (int)rwc1.RouterFK)).ToList();
			if (rwlist.Count > 0)
			{
				// n is fixed before the loop, so only the rows from this query are recursed on,
				// not the ancestors appended during the loop.
				for (int i = 0, n = rwlist.Count; i < n; i++)
				{
					RouterWorkCenter rwc2 = rwlist[i];
					rwlist.AddRange(GetParent(db, rwc2));
				}
			}
			if (rwlist == null)
			{
				rwlist = new List<RouterWorkCenter>();
			}
			return rwlist;
		}



		#endregion

		/// <summary>
		/// Uses its own load options, which eager-load only Router1, instead of the instance-wide
		/// LoadOptions.
		/// </summary>
		public List<RouterWorkCenter> GetRouterWorkCenterFindByItemId(int itemId)
		{
			List<RouterWorkCenter> routerWorkCenterList = null;
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				DataLoadOptions dlo = new DataLoadOptions();
				dlo.LoadWith<RouterWorkCenter>(routerWorkCenter1 => routerWorkCenter1.Router1);
				dataContext.LoadOptions = dlo;
				routerWorkCenterList = (from routerWorkCenters in dataContext.RouterWorkCenters
										where routerWorkCenters.ItemFK == itemId
										select routerWorkCenters).ToList();

			}
			return routerWorkCenterList;
		}
	}
}
