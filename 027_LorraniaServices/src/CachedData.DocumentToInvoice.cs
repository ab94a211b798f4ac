/*
 * Part of the static CachedData cache, holding lookup lists such as document types, employment
 * types, failure types, freight codes, fiscal calendars, journal entry statuses, ledger account
 * types, inventory transaction types, invoice statuses and invoice line item types. Each getter
 * decides whether its ObservableCollection is stale by comparing the CachedTable entry with its
 * table code in CachedTableList against the entry with the same code in LatestCachedTableList. A
 * stale list is refetched by the matching Load method. That method gets its managers from
 * ManagerFactory, copies FindAll results into the backing field through
 * ManagerUtil.ListToObsCollection, and swaps the freshly read CachedTable record into
 * CachedTableList at its old position. IsLoading is set true at the start of each load and cleared
 * before each of its returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.Invoices.Service;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.Cache {
	public partial class CachedData : INotifyPropertyChanged {
		#region Document Type List
		/// <summary>
		/// Refetches every document type through IDocumentTypeManager and refreshes the CachedTable
		/// entry coded "020". IsLoading stays true from here until one of the returns below.
		/// </summary>
		public static void LoadDocumentTypeList() {
			IsLoading = true;
			// If the factory yields no manager, the method returns before touching
			// _documentTypeList, so the previous list, or null, stays in place.
			var documentTypeManager = ManagerFactory.GetInstance().GetManager<IDocumentTypeManager>();
			if (documentTypeManager == null) {
				IsLoading = false;
				return;
			}

			// Both managers are resolved before FindAll runs, so a missing cached-table manager
			// also leaves the list unchanged.
			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = documentTypeManager.FindAll();
			// Passing the field by ref lets the helper assign _documentTypeList itself instead of
			// returning a collection.
			ManagerUtil<DocumentType>.ListToObsCollection(ref _documentTypeList, objList);

			// Fetching the "020" record from the store and putting it in place of the matching
			// CachedTableList entry keeps that entry's position. The entry becomes the freshly
			// read instance, whose LastUpdate the getters compare against LatestCachedTableList.
			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("020");
				if (cachedTable != null) {
					// IndexOf and Remove both rely on CachedTable equality. When nothing matches,
					// index is -1 and the list is left alone, so an entry can be replaced but
					// never added.
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			// Cleared only after both the list and its CachedTable entry have been updated.
			IsLoading = false;
		}

		#endregion

		#region EmploymentType List
		/// <summary>
		/// Returns the cached employment types, reloading them first when stale. Code "021" links
		/// this list to its CachedTable entry in both table lists.
		/// </summary>
		public static ObservableCollection<EmploymentType> EmploymentTypeList {
			get {
				// FirstOrDefault yields null when no entry has code "021". That blocks any
				// time-based reload below, so only a null list can then trigger a load.
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("021")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("021")).FirstOrDefault();

				var reload = false;
				// A list never loaded, or set to null, always reloads, whatever the table entries
				// say.
				if (_employmentTypeList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						// Refreshable is a nullable bool. Only an explicit true on the latest
						// entry allows a time-based reload; null or false keeps the cached list as
						// it is.
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								// Example: a latest LastUpdate of 10:05 against a cached one of
								// 10:00 gives CompareTo > 0 and a reload, while equal times give 0
								// and none. A cached entry with no LastUpdate counts as older than
								// any dated latest entry.
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					// Loading replaces the "021" entry in CachedTableList. If the fetched entry
					// carries the newer LastUpdate, the next get finds the times equal and skips
					// the reload.
					LoadEmploymentTypeList();
				}

				// Can still be null when a manager is unavailable, because the load then returns
				// without filling the field.
				return _employmentTypeList;
			}
			// Assigns the field directly with no staleness check, so a later get may still discard
			// the value by reloading.
			set { _employmentTypeList = value; }
		}

		/// <summary>
		/// Same steps as the document type load, using IEmploymentTypeManager and code "021".
		/// Calling it directly forces a refetch regardless of timestamps.
		/// </summary>
		public static void LoadEmploymentTypeList() {
			IsLoading = true;
			var employmentTypeManager = ManagerFactory.GetInstance().GetManager<IEmploymentTypeManager>();
			if (employmentTypeManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = employmentTypeManager.FindAll();
			ManagerUtil<EmploymentType>.ListToObsCollection(ref _employmentTypeList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("021");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region FailureType List
		/// <summary>
		/// Same reload rule as the employment types, keyed on code "022". Both table lists are
		/// scanned on every get, even when no reload follows.
		/// </summary>
		public static ObservableCollection<FailureType> FailureTypeList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("022")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("022")).FirstOrDefault();

				var reload = false;
				if (_failureTypeList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadFailureTypeList();
				}

				return _failureTypeList;
			}
			set { _failureTypeList = value; }
		}

		/// <summary>
		/// Refetches through IFailureTypeManager and refreshes entry "022". It returns early with
		/// the old list if either manager is missing.
		/// </summary>
		public static void LoadFailureTypeList() {
			IsLoading = true;
			var failureTypeManager = ManagerFactory.GetInstance().GetManager<IFailureTypeManager>();
			if (failureTypeManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = failureTypeManager.FindAll();
			ManagerUtil<FailureType>.ListToObsCollection(ref _failureTypeList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("022");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region FreightCode List
		/// <summary>
		/// Freight codes use table code "024". The code here must match the one passed to
		/// FindByCode in LoadFreightCodeList; otherwise the timestamps compared and the entry
		/// refreshed belong to different tables, and the reload can repeat on every get.
		/// </summary>
		public static ObservableCollection<FreightCode> FreightCodeList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("024")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("024")).FirstOrDefault();

				var reload = false;
				if (_freightCodeList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadFreightCodeList();
				}

				return _freightCodeList;
			}
			set { _freightCodeList = value; }
		}

		/// <summary>
		/// Refetches through IFreightCodeManager and moves the fresh "024" record into
		/// CachedTableList at the index of the old one.
		/// </summary>
		public static void LoadFreightCodeList() {
			IsLoading = true;
			var freightCodeManager = ManagerFactory.GetInstance().GetManager<IFreightCodeManager>();
			if (freightCodeManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = freightCodeManager.FindAll();
			ManagerUtil<FreightCode>.ListToObsCollection(ref _freightCodeList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("024");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region FiscalCalendar List
		/// <summary>
		/// Keyed on code "023". A reload happens only when the list is null, or when the latest
		/// "023" entry is refreshable and dated later than the cached one.
		/// </summary>
		public static ObservableCollection<FiscalCalendar> FiscalCalendarList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("023")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("023")).FirstOrDefault();

				var reload = false;
				if (_fiscalCalendarList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadFiscalCalendarList();
				}

				return _fiscalCalendarList;
			}
			set { _fiscalCalendarList = value; }
		}

		/// <summary>
		/// Refetches through IFiscalCalendarManager and refreshes entry "023". IsLoading is reset
		/// on each early return as well as at the end.
		/// </summary>
		public static void LoadFiscalCalendarList() {
			IsLoading = true;
			var fiscalCalendarManager = ManagerFactory.GetInstance().GetManager<IFiscalCalendarManager>();
			if (fiscalCalendarManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = fiscalCalendarManager.FindAll();
			ManagerUtil<FiscalCalendar>.ListToObsCollection(ref _fiscalCalendarList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("023");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region GeneralJournalEntryStatus List
		/// <summary>
		/// Keyed on code "141". Without a "141" entry in either table list, the list loads once and
		/// is then kept until it is set or loaded again.
		/// </summary>
		public static ObservableCollection<GeneralJournalEntryStatus> GeneralJournalEntryStatusList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("141")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("141")).FirstOrDefault();

				var reload = false;
				if (_generalJournalEntryStatusList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadGeneralJournalEntryStatusList();
				}

				return _generalJournalEntryStatusList;
			}
			set { _generalJournalEntryStatusList = value; }
		}

		/// <summary>
		/// Refetches through IGeneralJournalEntryStatusManager and refreshes entry "141".
		/// </summary>
		public static void LoadGeneralJournalEntryStatusList() {
			IsLoading = true;
			var generalJournalEntryStatusManager = ManagerFactory.GetInstance().GetManager<IGeneralJournalEntryStatusManager>();
			if (generalJournalEntryStatusManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = generalJournalEntryStatusManager.FindAll();
			ManagerUtil<GeneralJournalEntryStatus>.ListToObsCollection(ref _generalJournalEntryStatusList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("141");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region GeneralLedgerAccountType List
		/// <summary>
		/// Keyed on code "132". Equal LastUpdate values on both entries leave the cached account
		/// types in use.
		/// </summary>
		public static ObservableCollection<GeneralLedgerAccountType> GeneralLedgerAccountTypeList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("132")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("132")).FirstOrDefault();

				var reload = false;
				if (_generalLedgerAccountTypeList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadGeneralLedgerAccountTypeList();
				}

				return _generalLedgerAccountTypeList;
			}
			set { _generalLedgerAccountTypeList = value; }
		}

		/// <summary>
		/// Refetches through IGeneralLedgerAccountTypeManager and refreshes entry "132" in place.
		/// </summary>
		public static void LoadGeneralLedgerAccountTypeList() {
			IsLoading = true;
			var generalLedgerAccountTypeManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountTypeManager>();
			if (generalLedgerAccountTypeManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = generalLedgerAccountTypeManager.FindAll();
			ManagerUtil<GeneralLedgerAccountType>.ListToObsCollection(ref _generalLedgerAccountTypeList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("132");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region ItemInventoryTransactionType List
		/// <summary>
		/// Keyed on code "029". A latest entry with no LastUpdate never triggers a time-based
		/// reload, even when it is refreshable.
		/// </summary>
		public static ObservableCollection<ItemInventoryTransactionType> ItemInventoryTransactionTypeList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("029")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("029")).FirstOrDefault();

				var reload = false;
				if (_itemInventoryTransactionTypeList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadItemInventoryTransactionTypeList();
				}

				return _itemInventoryTransactionTypeList;
			}
			set { _itemInventoryTransactionTypeList = value; }
		}

		/// <summary>
		/// Refetches through IItemInventoryTransactionTypeManager and refreshes entry "029".
		/// </summary>
		public static void LoadItemInventoryTransactionTypeList() {
			IsLoading = true;
			var itemInventoryTransactionTypeManager = ManagerFactory.GetInstance().GetManager<IItemInventoryTransactionTypeManager>();
			if (itemInventoryTransactionTypeManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = itemInventoryTransactionTypeManager.FindAll();
			ManagerUtil<ItemInventoryTransactionType>.ListToObsCollection(ref _itemInventoryTransactionTypeList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("029");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region InvoiceStatus List
		/// <summary>
		/// Keyed on code "027". The cached entry's timestamp comes from the last load, so the
		/// getter reloads only after LatestCachedTableList reports a later one.
		/// </summary>
		public static ObservableCollection<InvoiceStatus> InvoiceStatusList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("027")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("027")).FirstOrDefault();

				var reload = false;
				if (_invoiceStatusList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadInvoiceStatusList();
				}

				return _invoiceStatusList;
			}
			set { _invoiceStatusList = value; }
		}

		/// <summary>
		/// Refetches through IInvoiceStatusManager and refreshes entry "027".
		/// </summary>
		public static void LoadInvoiceStatusList() {
			IsLoading = true;
			var invoiceStatusManager = ManagerFactory.GetInstance().GetManager<IInvoiceStatusManager>();
			if (invoiceStatusManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = invoiceStatusManager.FindAll();
			ManagerUtil<InvoiceStatus>.ListToObsCollection(ref _invoiceStatusList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("027");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			IsLoading = false;
		}
		#endregion

		#region InvoiceLineItemType List
		/// <summary>
		/// Keyed on code "026". Same checks as the other getters: null list, then refreshable
		/// latest entry, then newer LastUpdate.
		/// </summary>
		public static ObservableCollection<InvoiceLineItemType> InvoiceLineItemTypeList {
			get {
				CachedTable cachedTableSingle = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("026")).FirstOrDefault();
				CachedTable latestCachedTableSingle = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("026")).FirstOrDefault();

				var reload = false;
				if (_invoiceLineItemTypeList == null) {
					reload = true;
				} else {
					if (latestCachedTableSingle != null && cachedTableSingle != null) {
						if (latestCachedTableSingle.Refreshable != null && latestCachedTableSingle.Refreshable.Value == true) {
							if (latestCachedTableSingle.LastUpdate != null) {
								if (cachedTableSingle.LastUpdate == null || latestCachedTableSingle.LastUpdate.Value.CompareTo(cachedTableSingle.LastUpdate.Value) > 0) {
									reload = true;
								}
							}
						}
					}
				}
				if (reload) {
					LoadInvoiceLineItemTypeList();
				}

				return _invoiceLineItemTypeList;
			}
			set { _invoiceLineItemTypeList = value; }
		}

		/// <summary>
		/// Refetches through IInvoiceLineItemTypeManager and refreshes entry "026".
		/// </summary>
		public static void LoadInvoiceLineItemTypeList() {
			IsLoading = true;
			var invoiceLineItemTypeManager = ManagerFactory.GetInstance().GetManager<IInvoiceLineItemTypeManager>();
			if (invoiceLineItemTypeManager == null) {
				IsLoading = false;
				return;
			}

			var cachedTableMgr = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
			if (cachedTableMgr == null) {
				IsLoading = false;
				return;
			}

			var objList = invoiceLineItemTypeManager.FindAll();
			ManagerUtil<InvoiceLineItemType>.ListToObsCollection(ref _invoiceLineItemTypeList, objList);

			if (CachedTableList != null) {
				CachedTable cachedTable = cachedTableMgr.FindByCode("026");
				if (cachedTable != null) {
					int index = CachedTableList.IndexOf(cachedTable);
					if (index >= 0) {
						CachedTableList.Remove(cachedTable);
						CachedTableList.Insert(index, cachedTable);
					}
				}
			}
			// Reached only after both managers were found and the list and the "026" entry were
			// refreshed.
			IsLoading = false;
		}
		#endregion
	}
}
