/*
 * Reads QualityControl records through LINQ to SQL by item, purchase order receiving, sales order,
 * sales order line or work order, and builds a combined search list of receiving lines, sales
 * order lines and work orders for a single item. Each FindBy method compiles its query on its
 * first call into a static property, together with its own DataLoadOptions from SetupLoadOptions.
 * It then runs the query in a new data context with object tracking off and returns a materialized
 * list. CompileFunction warms these caches by calling a finder once with -1 and recording its name
 * in CompiledFunctionNameList. The constructor gives the instance LoadOptions that eager-load
 * every association, and FindForADDQC applies them.
 */
using Lorrania.Resources;
using System;
using System.Linq;
using System.Linq.Expressions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using System.Collections.Generic;

namespace Lorrania.Persistence.Maintenance.DaoImpl {
	/// <summary>
	/// The compiled queries and their load options are static, so the first call on any instance
	/// fills them for every instance of this class.
	/// </summary>
	public class QualityControlDao: BaseDao<QualityControl>, IQualityControlDao {

		public QualityControlDao () {
			// Passing null makes SetupLoadOptions take its default branch, which eager-loads all
			// thirty associations.
			this.LoadOptions = this.SetupLoadOptions(null);
		}

		/// <summary>
		/// A name already in CompiledFunctionNameList is skipped. The five finder names are handled
		/// here, and any other name is passed to the base class. For example, the first
		/// "FindByItemId" request calls FindByItemId(-1), which builds the compiled query, runs it
		/// once and discards the result, and then records the name. A second request finds the name
		/// and does nothing.
		/// </summary>
		public override void CompileFunction(string functionName) {
			string functionNameFound;

			// FirstOrDefault on a string sequence yields null when nothing matches, which is the
			// "not yet compiled" signal tested below.
			functionNameFound = (from functionName1
				 in this.CompiledFunctionNameList
												 where
													 functionName1 == functionName
												 select functionName1).FirstOrDefault();

			// If the Function has already been compiled do not try and compile it again
			if (functionNameFound == null)
			{
				// Each handled case adds the name only after its finder returns, so a finder that
				// throws leaves the name unrecorded and a later request tries again.
				switch (functionName) {
					case "FindByItemId":
						this.FindByItemId (-1);
						this.CompiledFunctionNameList.Add (functionName);
						break;
					case "FindByPurchaseOrderReceivingId":
						this.FindByPurchaseOrderReceivingId (-1);
						this.CompiledFunctionNameList.Add (functionName);
						break;
					case "FindBySalesOrderId":
						this.FindBySalesOrderId (-1);
						this.CompiledFunctionNameList.Add (functionName);
						break;
					case "FindBySalesOrderLineId":
						this.FindBySalesOrderLineId (-1);
						this.CompiledFunctionNameList.Add (functionName);
						break;
					case "FindByWorkOrderId":
						this.FindByWorkOrderId (-1);
						this.CompiledFunctionNameList.Add (functionName);
						break;
					default:
						base.CompileFunction (functionName);
						break;
				}
			}
		}

		/// <summary>
		/// Builds a new DataLoadOptions on every call. With no argument it eager-loads every
		/// association, and with a flags object it eager-loads only the associations whose flags
		/// are true. With object tracking off, LINQ to SQL also turns off deferred loading, so an
		/// association left out here stays unloaded on the returned entities.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(QualityControlDataLoadOptions loadOptions) {
			var dataLoadOptions = new DataLoadOptions();


			// Flags map to the numbered properties exactly as written. For example,
			// CorrectiveActionTypeTwo loads CorrectiveActionType2 but CorrectiveActionTypeThree
			// loads CorrectiveActionType1, and DispositionTwo loads DispositionType1. Check this
			// mapping before adding or renaming a flag.
			if (loadOptions != null) {
				if (loadOptions.ApprovedByLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User);
				}
				if (loadOptions.AssignedEmplyeeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User1);
				}
				if (loadOptions.CorrectiveActionApprovedByLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User2);
				}
				if (loadOptions.CorrectiveActionTypeOneLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.CorrectiveActionType);
				}
				if (loadOptions.CorrectiveActionTypeTwoLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.CorrectiveActionType2);
				}
				if (loadOptions.CorrectiveActionTypeThreeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.CorrectiveActionType1);
				}
				if (loadOptions.CustomerLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party1);
				}
				if (loadOptions.CustomerInspectedByLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User3);
				}
				if (loadOptions.CustomerRejectionTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.RejectionType);
				}
				if (loadOptions.CustomerResponsiblePartyLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party);
				}
				if (loadOptions.CustomerWorkCenterLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.WorkCenter);
				}
				if (loadOptions.DispositionOneTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.DispositionType);
				}
				if (loadOptions.DispositionTwoTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.DispositionType1);
				}
				if (loadOptions.DispositionThreeTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.DispositionType2);
				}
				if (loadOptions.DivisionLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Division);
				}
				if (loadOptions.FailureTypeOneTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.FailureType);
				}
				if (loadOptions.FailureTypeTwoTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.FailureType1);
				}
				if (loadOptions.FailureTypeThreeTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.FailureType2);
				}
				if (loadOptions.InspectedByLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User4);
				}
				if (loadOptions.ItemLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Item);
				}
				if (loadOptions.PurchaseOrderReceivingLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.PurchaseOrderReceiving);
				}
				if (loadOptions.PurchaseOrderReceivingLineLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.PurchaseOrderReceivingLine);
				}
				if (loadOptions.QualityControlStatusLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.QualityControlStatus);
				}
				if (loadOptions.RejectionTypeLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.RejectionType1);
				}
				if (loadOptions.ResponsiblePartyLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party2);
				}
				if (loadOptions.VendorPartyLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party3);
				}

				if (loadOptions.RouterLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Router);
				}

				if (loadOptions.SalesOrderLineLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.SalesOrderLine);
				}
				if (loadOptions.WorkCenterLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.WorkCenter1);
				}
				if (loadOptions.WorkOrderLoadWithQualityControl) {
					dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.WorkOrder);
				}

			} else {
				// Default set used by the constructor: the same thirty associations that the flags
				// can select, all loaded together.
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.CorrectiveActionType);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.CorrectiveActionType1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.CorrectiveActionType2);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.DispositionType);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.DispositionType1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.DispositionType2);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Division);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.FailureType);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.FailureType1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.FailureType2);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Item);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.PurchaseOrderReceiving);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.PurchaseOrderReceivingLine);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.QualityControlStatus);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party2);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Party3);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.RejectionType);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.RejectionType1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.Router);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.SalesOrderLine);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.WorkCenter);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.WorkCenter1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.WorkOrder);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User1);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User2);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User3);
				dataLoadOptions.LoadWith<QualityControl> (qualityControl1 => qualityControl1.User4);
			}

			return dataLoadOptions;

		}

		/// <summary>
		/// Null until the first FindByItemId call or a CompileFunction request. The parameter is
		/// int? so it compares directly with the nullable foreign key. The public setter lets other
		/// code replace or reset the cached query.
		/// </summary>
		public static Func<LorraniaDataContext, int?, IQueryable<QualityControl>> FindByItemIdCompiledQuery { get; set; }
		/// <summary>
		/// Kept beside the compiled query so that every execution uses the options chosen when it
		/// was compiled.
		/// </summary>
		public static DataLoadOptions FindByItemIdCompiledQueryLoadOptions { get; set; }

		/// <summary>
		/// Returns the quality control records for one item, loading only QualityControlStatus.
		/// Unlike the other finders, it applies no ordering.
		/// </summary>
		public List<QualityControl> FindByItemId(int id) {
			List<QualityControl> result = null;

			// The query and its options are built only when the property is still null, so later
			// calls reuse both.
			if (FindByItemIdCompiledQuery == null)
			{
				QualityControlDataLoadOptions loadOptions = new QualityControlDataLoadOptions();
				loadOptions.QualityControlStatusLoadWithQualityControl = true;
				FindByItemIdCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);
				FindByItemIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? id1) =>
dataContext1.QualityControls.Where(qualityControl1 => qualityControl1.ItemFK == id1).Select(qualityControl => qualityControl));
			}
			// A new context is created for each call and disposed when the call ends. LINQ to SQL
			// accepts LoadOptions only before a context runs its first query, so they are set
			// right after construction.
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindByItemIdCompiledQueryLoadOptions;
				// ToList runs the query inside the using block, because the results cannot be
				// enumerated once the context is disposed.
				result = FindByItemIdCompiledQuery(dataContext, id).ToList();
			}
			return result;
		}

		/// <summary>
		/// Compiled query for receiving lookups. It returns an ordered queryable because it sorts
		/// by DueDate.
		/// </summary>
		public static Func<LorraniaDataContext, int?, IOrderedQueryable<QualityControl>> FindByPurchaseOrderReceivingIdCompiledQuery { get; set; }
		public static DataLoadOptions FindByPurchaseOrderReceivingIdCompiledQueryLoadOptions { get; set; }

		/// <summary>
		/// Returns the records for one purchase order receiving, earliest DueDate first. It
		/// eager-loads status, receiving, receiving line and Party3 through the VendorParty flag.
		/// </summary>
		public List<QualityControl> FindByPurchaseOrderReceivingId(int id) {
			List<QualityControl> result = null;

			if (FindByPurchaseOrderReceivingIdCompiledQuery == null)
			{
				QualityControlDataLoadOptions loadOptions = new QualityControlDataLoadOptions();
				loadOptions.QualityControlStatusLoadWithQualityControl = true;
				loadOptions.PurchaseOrderReceivingLoadWithQualityControl = true;
				loadOptions.PurchaseOrderReceivingLineLoadWithQualityControl = true;

				// VendorPartyLoadWithQualityControl maps to Party3 in SetupLoadOptions.
				loadOptions.VendorPartyLoadWithQualityControl = true;

				FindByPurchaseOrderReceivingIdCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);
				FindByPurchaseOrderReceivingIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? id1) =>
dataContext1.QualityControls.Where(qualityControl1 => qualityControl1.PurchaseOrderReceivingFK == id1).Select(qualityControl => qualityControl).OrderBy(qualityControl => qualityControl.DueDate));
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindByPurchaseOrderReceivingIdCompiledQueryLoadOptions;
				result = FindByPurchaseOrderReceivingIdCompiledQuery(dataContext, id).ToList();
			}
			return result;
		}

		public static Func<LorraniaDataContext, int?, IOrderedQueryable<QualityControl>> FindBySalesOrderIdCompiledQuery { get; set; }
		public static DataLoadOptions FindBySalesOrderIdCompiledQueryLoadOptions { get; set; }

		public List<QualityControl> FindBySalesOrderId(int id) {
			List<QualityControl> result = null;

			if (FindBySalesOrderIdCompiledQuery == null)
			{
				QualityControlDataLoadOptions loadOptions = new QualityControlDataLoadOptions();
				loadOptions.QualityControlStatusLoadWithQualityControl = true;
				// SalesOrderLine is eager-loaded so callers can read line details without a second
				// query.
				loadOptions.SalesOrderLineLoadWithQualityControl = true;
				FindBySalesOrderIdCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);
				FindBySalesOrderIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? id1) =>
dataContext1.QualityControls.Where(qualityControl1 => qualityControl1.SalesOrderLineFK != null && dataContext1.SalesOrderLines.Where(salesOrderLine1 => salesOrderLine1.SalesOrderFK == id1).Select(salesOrderLine => salesOrderLine.SalesOrderLinePK).ToList().Contains((int)qualityControl1.SalesOrderLineFK)).Select(qualityControl => qualityControl).OrderBy(qualityControl => qualityControl.DueDate));
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindBySalesOrderIdCompiledQueryLoadOptions;
				result = FindBySalesOrderIdCompiledQuery(dataContext, id).ToList();
			}
			return result;
		}

		public static Func<LorraniaDataContext, int?, IOrderedQueryable<QualityControl>> FindBySalesOrderLineIdCompiledQuery { get; set; }
		public static DataLoadOptions FindBySalesOrderLineIdCompiledQueryLoadOptions { get; set; }

		/// <summary>
		/// Same pattern as the sales order finder, but it matches the foreign key directly against
		/// one sales order line id, sorted by DueDate.
		/// </summary>
		public List<QualityControl> FindBySalesOrderLineId(int id) {
			List<QualityControl> result = null;

			if (FindBySalesOrderLineIdCompiledQuery == null)
			{
				QualityControlDataLoadOptions loadOptions = new QualityControlDataLoadOptions();
				loadOptions.QualityControlStatusLoadWithQualityControl = true;
				loadOptions.SalesOrderLineLoadWithQualityControl = true;
				FindBySalesOrderLineIdCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);
				FindBySalesOrderLineIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? id1) =>
dataContext1.QualityControls.Where(qualityControl1 => qualityControl1.SalesOrderLineFK == id1).Select(qualityControl => qualityControl).OrderBy(qualityControl => qualityControl.DueDate));
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindBySalesOrderLineIdCompiledQueryLoadOptions;
				result = FindBySalesOrderLineIdCompiledQuery(dataContext, id).ToList();
			}
			return result;
		}

		public static Func<LorraniaDataContext, int?, IOrderedQueryable<QualityControl>> FindByWorkOrderIdCompiledQuery { get; set; }
		public static DataLoadOptions FindByWorkOrderIdCompiledQueryLoadOptions { get; set; }

		/// <summary>
		/// Returns the records for one work order, sorted by DueDate, eager-loading status,
		/// WorkOrder and Router.
		/// </summary>
		public List<QualityControl> FindByWorkOrderId(int id) {
			List<QualityControl> result = null;

			if (FindByWorkOrderIdCompiledQuery == null)
			{
				QualityControlDataLoadOptions loadOptions = new QualityControlDataLoadOptions();
				loadOptions.QualityControlStatusLoadWithQualityControl = true;
				loadOptions.WorkOrderLoadWithQualityControl = true;
				// Router is loaded together with WorkOrder so both associations are available on
				// the detached results.
				loadOptions.RouterLoadWithQualityControl = true;
				FindByWorkOrderIdCompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);
				FindByWorkOrderIdCompiledQuery = CompiledQuery.Compile(
					(LorraniaDataContext dataContext1, int? id1) =>
dataContext1.QualityControls.Where(qualityControl1 => qualityControl1.WorkOrderFK == id1).Select(qualityControl => qualityControl).OrderBy(qualityControl => qualityControl.DueDate));
			}
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = FindByWorkOrderIdCompiledQueryLoadOptions;
				result = FindByWorkOrderIdCompiledQuery(dataContext, id).ToList();
			}
			return result;
		}
		/// <summary>
		/// Collects search rows for one item from up to three sources, each switched on by its own
		/// flag. Receiving lines come first, then sales order lines, then work orders. If every
		/// flag is false, the result is an empty list. Each row fills only the fields of its own
		/// source, plus Status.
		/// </summary>
		public List<AddQCSearch> FindForADDQC(bool addWorkOrders, bool addSalesOrdes, bool addPOReceiving, bool excludeClosed, int itemId) {
			var addQCSearches = new List<AddQCSearch>();

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				// The instance LoadOptions come from the constructor, so they are the
				// load-everything set.
				dataContext.LoadOptions = LoadOptions;
				// This variable is reused by each source block. Each block materializes its query
				// before the next block reassigns it.
				IQueryable<AddQCSearch> addQCSearchQuery= null;
				if (addPOReceiving) {

					// Base filter for receiving lines of this item.
					var purchaseOrderReceivingLines = dataContext.PurchaseOrderReceivingLines
						.Where(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.ItemFK == itemId);
					// When excludeClosed is set, the filter is rebuilt rather than chained. It
					// keeps the item match and drops lines whose line status code equals "004".
					if (excludeClosed) {
						purchaseOrderReceivingLines= dataContext.PurchaseOrderReceivingLines
							.Where(purchaseOrderReceivingLine1 => purchaseOrderReceivingLine1.ItemFK == itemId && purchaseOrderReceivingLine1.PurchaseOrderReceivingLineStatus.Code != "004");
					}
					// GroupJoin followed by SelectMany over DefaultIfEmpty forms a left outer join
					// against PurchaseOrderReceivingStatus. A receiving line without a matching
					// status row is still returned, and its Status comes from the joined
					// Description.
					addQCSearchQuery = purchaseOrderReceivingLines
						.GroupJoin(
							dataContext.PurchaseOrderReceivingStatus,
							purchaseOrderReceivingLine => purchaseOrderReceivingLine.PurchaseOrderReceivingLineStatusFK,
							purchaseOrderReceivingLineStatus => purchaseOrderReceivingLineStatus.PurchaseOrderReceivingStatusPK,
							(purchaseOrderReceivingLine, purchaseOrderReceivingLineStatus) =>
								new { purchaseOrderReceivingLine , purchaseOrderReceivingLineStatus}
						)
						.SelectMany(
							receivingLineJoin => receivingLineJoin.purchaseOrderReceivingLineStatus.DefaultIfEmpty(), (receivingLineJoin, salespurchaseOrderReceivingStatus) =>
								new AddQCSearch {
									PurchaseOrderReceivingLineNumber = receivingLineJoin.purchaseOrderReceivingLine.PurchaseOrderReceivingLinePK,
									PurchaseOrderReceivingNumber = receivingLineJoin.purchaseOrderReceivingLine.PurchaseOrderReceivingFK,
									Status = salespurchaseOrderReceivingStatus.Description,

				             	}
						);

					// Runs the receiving-line query now, while the context is still open.
					var poReceivingLines = addQCSearchQuery.ToList();

					addQCSearches.AddRange(poReceivingLines);
				}
				if (addSalesOrdes) {

					// Sales order lines for this item always exclude rows whose
					// SalesOrderLineStatusFK is 6, whatever excludeClosed says.
					var salesOrderLines = dataContext.SalesOrderLines
						.Where(salesOrderLine1 => salesOrderLine1.ItemFK == itemId && salesOrderLine1.SalesOrderLineStatusFK != 6);
					// With excludeClosed, the filter also drops lines whose SalesOrderStatus code
					// equals "005", while keeping the status-6 exclusion.
					if (excludeClosed) {
						salesOrderLines = dataContext.SalesOrderLines
							.Where(salesOrderLine1 => salesOrderLine1.ItemFK == itemId && salesOrderLine1.SalesOrderLineStatusFK != 6 && salesOrderLine1.SalesOrderStatus.Code != "005");
					}
					// Left outer join that matches the line's SalesOrderLineStatusFK against
					// SalesOrderStatusPK. Each row carries the sales order and line keys, with
					// Status from the joined Description.
					addQCSearchQuery = salesOrderLines
						.GroupJoin(
							dataContext.SalesOrderStatus,
							salesOrderLine => salesOrderLine.SalesOrderLineStatusFK,
							salesOrderLineStatus => salesOrderLineStatus.SalesOrderStatusPK,
							(salesOrderLine, salesOrderLineStatus) =>
			new { salesOrderLine , salesOrderLineStatus}
						)
						.SelectMany(
							salesOrderLineJoin => salesOrderLineJoin.salesOrderLineStatus.DefaultIfEmpty(), (salesOrderLineJoin, salessalesOrderStatus) =>

						new AddQCSearch {
									SalesOrderNumber = salesOrderLineJoin.salesOrderLine.SalesOrderFK,
									SalesOrderLineNumber = salesOrderLineJoin.salesOrderLine.SalesOrderLinePK,
									Status = salessalesOrderStatus.Description,

			}
					);

					// Materializes the sales order rows before the query variable is reused for
					// work orders.
					var soLines = addQCSearchQuery.ToList();

					addQCSearches.AddRange(soLines);
				}

				if (addWorkOrders) {

					// Work orders are selected by item. With excludeClosed, the rebuilt filter
					// below also drops those whose status code equals "004".
					var workOrders = dataContext.WorkOrders
						.Where(workOrder1 => workOrder1.ItemFK == itemId);
					if (excludeClosed) {
						workOrders = dataContext.WorkOrders
							.Where(workOrder1 => workOrder1.ItemFK == itemId && workOrder1.WorkOrderStatus.Code != "004");
					}
					// Left outer join to WorkOrderStatus. Only WorkOrderNumber and Status are set,
					// so the order and line number fields stay at their defaults for these rows.
					addQCSearchQuery = workOrders
						.GroupJoin(
						    dataContext.WorkOrderStatus,
							    workOrder => workOrder.WorkOrderStatusFK,
							    workOrderStatus => workOrderStatus.WorkOrderStatusPK,
							    (workOrder, workOrderStatus) =>
											new { workOrder , workOrderStatus}
						)
						.SelectMany(
							workOrderJoin => workOrderJoin.workOrderStatus.DefaultIfEmpty(), (workOrderJoin, workworkOrderStatus) =>
												new AddQCSearch {

												WorkOrderNumber = workOrderJoin.workOrder.WorkOrderNumber,

												Status = workworkOrderStatus.Description,

			}
					);
					// Work orders are materialized last and appended after any receiving and sales
					// order rows.
					var woLines = addQCSearchQuery.ToList();

					addQCSearches.AddRange(woLines);
				}
			}
			// The list holds only rows already read from the database, so it stays usable after
			// the context is disposed.
			return addQCSearches;
		}

	}
}
