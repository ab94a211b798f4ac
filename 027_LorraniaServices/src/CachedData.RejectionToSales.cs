/*
 * Keeps static, lazily loaded lookup lists, one per entity type, and reloads each list when its
 * timestamp record in LatestCachedTableList is newer than the one in CachedTableList. Each
 * property getter finds the record for its own code string in both lists and decides whether the
 * backing field is stale. If it is, the getter calls the matching Load method before returning the
 * field. Each Load method gets a manager from ManagerFactory, copies FindAll results into the
 * backing field, then fetches the code's record again and puts it back into CachedTableList at the
 * same position. Every Load method raises the shared IsLoading flag while it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using Lorrania.Services.SalesOrders.Service;

namespace Lorrania.Services.Cache
{
    public partial class CachedData : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Returns the rejection types, refreshing them first when needed. Both table lists are
        /// searched for the record with code "119", so this property and LoadRejectionTypeList must
        /// use the same code.
        /// </summary>
        public static ObservableCollection<RejectionType> RejectionTypeList
        {
            get
            {
                // FirstOrDefault gives null when no record carries the code; that null is handled
                // by the check below rather than throwing.
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("119")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("119")).FirstOrDefault();
                // isDirty stays false unless one of the branches below proves the list missing or
                // out of date.
                var isDirty = false;
                // A null backing field means the list was never loaded or was cleared through the
                // setter, so the else branch always forces a load.
                if (_rejectionTypeList != null)
                {
                    // When either record is missing, an already loaded list is returned as is,
                    // because there is no timestamp to compare.
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        // Refreshable is compared with true, so a null or false value is treated
                        // the same way: the loaded list is never refreshed, whatever the
                        // timestamps say.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // The cast cannot fail here because LastUpdate was checked for null in
                            // the condition above.
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                // Only a strictly newer latest timestamp marks the list dirty. For
                                // example, latest 10:05 against cached 10:00 gives CompareTo 1 and
                                // a reload. Equal times give 0, and an older latest time gives -1,
                                // so neither reloads.
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                // A cached record with no timestamp cannot be compared, so a
                                // refreshable latest record with a timestamp always wins and
                                // forces a reload.
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    // The reload runs synchronously inside the getter, so a read of this property
                    // can wait on the manager calls in LoadRejectionTypeList.
                    LoadRejectionTypeList();
                }
                // If the load returned early because a manager was unavailable, this is whatever
                // the field held before, which is null on a first read.
                return _rejectionTypeList;
            }
            // Assigning here skips every staleness check, and assigning null makes the next read
            // load the list again.
            set { _rejectionTypeList = value; }
        }

        /// <summary>
        /// Replaces the rejection type list with the manager's FindAll result. It then replaces the
        /// "119" record in CachedTableList with a freshly fetched copy, so the getter's next
        /// comparison uses the record just read from the manager.
        /// </summary>
        public static void LoadRejectionTypeList()
        {
            // IsLoading is raised before any manager lookup, so the flag is already true if a
            // lookup below returns early.
            IsLoading = true;

            // A null manager ends the method before the list or the table record is touched.
            var service = ManagerFactory.GetInstance().GetManager<IRejectionTypeManager>();

            if (service == null)
            {
                return;
            }

            // Both managers are checked before FindAll runs, so the list is not replaced unless
            // the table record can also be fetched afterwards.
            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // The field is passed by ref, which lets the helper assign a new collection to it as
            // well as fill it.
            ManagerUtil<RejectionType>.ListToObsCollection(ref _rejectionTypeList, list);

            // Without a CachedTableList there is no position to update, so only the list itself is
            // refreshed.
            if (CachedTableList != null)
            {
                var cachedTable = cachedTableService.FindByCode("119");
                if (cachedTable != null)
                {
                    // IndexOf uses the element type's equality. A result of -1 means no matching
                    // record was found, and CachedTableList is left unchanged.
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        // Removing and then inserting at the same index swaps in the fetched
                        // instance while keeping the list order. Observers of the
                        // ObservableCollection get a remove notification followed by an add.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            // IsLoading is cleared only at the end of a run that reached this point.
            IsLoading = false;
        }

        /// <summary>
        /// Reminder types, tracked under code "059". The rules are the same as for
        /// RejectionTypeList: a null field, a missing cached timestamp, or a newer refreshable
        /// latest timestamp triggers LoadReminderTypeList.
        /// </summary>
        public static ObservableCollection<ReminderType> ReminderTypeList
        {
            get
            {
                // Both lookups must use "059" because the comparison only makes sense when they
                // find records for the same table.
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("059")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("059")).FirstOrDefault();
                var isDirty = false;
                if (_reminderTypeList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        // If the latest record is refreshable but has no LastUpdate, nothing is
                        // compared and the loaded list is kept.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                // For example, latest 2:00 against cached 1:59 reloads the
                                // reminder types, while latest 1:59 against cached 2:00 does not.
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadReminderTypeList();
                }
                return _reminderTypeList;
            }
            set { _reminderTypeList = value; }
        }

        /// <summary>
        /// Loads reminder types from IReminderTypeManager and refreshes the "059" record in
        /// CachedTableList.
        /// </summary>
        public static void LoadReminderTypeList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IReminderTypeManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            // If ICachedTableManager is unavailable, the method stops before calling FindAll, so
            // the previously loaded reminder types remain in place.
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // After this call the property's backing field holds the FindAll result.
            ManagerUtil<ReminderType>.ListToObsCollection(ref _reminderTypeList, list);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableService.FindByCode("059");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        // The remove and insert only happen when IndexOf found the "059" record,
                        // so the record's index is unchanged afterwards.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Reorder policies, keyed by code "129", are reloaded through LoadReorderPolicyList under
        /// the same staleness rules as the other lists.
        /// </summary>
        public static ObservableCollection<ReorderPolicy> ReorderPolicyList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("129")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("129")).FirstOrDefault();
                var isDirty = false;
                // The first read after start-up always loads, because the field begins as null.
                if (_reorderPolicyList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        // A record that is not refreshable freezes the loaded reorder policies
                        // until the setter clears them.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                // A dirty result reloads before returning, so callers get the refreshed collection
                // from this same read.
                if (isDirty)
                {
                    LoadReorderPolicyList();
                }
                return _reorderPolicyList;
            }
            set { _reorderPolicyList = value; }
        }

        /// <summary>
        /// Loads reorder policies from IReorderPolicyManager, then swaps in a freshly fetched "129"
        /// record.
        /// </summary>
        public static void LoadReorderPolicyList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IReorderPolicyManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // The result of FindAll goes straight into the shared static field that the getter
            // returns.
            ManagerUtil<ReorderPolicy>.ListToObsCollection(ref _reorderPolicyList, list);

            if (CachedTableList != null)
            {
                // This is a second manager call, separate from FindAll, that returns the table
                // record used for later timestamp checks.
                var cachedTable = cachedTableService.FindByCode("129");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Reports, keyed by code "060". Stale or missing data triggers LoadReportList before the
        /// field is returned.
        /// </summary>
        public static ObservableCollection<Report> ReportList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("060")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("060")).FirstOrDefault();
                var isDirty = false;
                if (_reportList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        // Both conditions must hold before any timestamps are compared: the record
                        // must be refreshable and must carry a LastUpdate.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                // Times are compared as plain DateTime values, and any positive
                                // CompareTo result counts as newer.
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadReportList();
                }
                return _reportList;
            }
            set { _reportList = value; }
        }

        /// <summary>
        /// Fetches reports through IReportManager and refreshes the "060" record in
        /// CachedTableList.
        /// </summary>
        public static void LoadReportList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IReportManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // The collection is typed on Report, which must match the backing field passed by ref.
            ManagerUtil<Report>.ListToObsCollection(ref _reportList, list);

            if (CachedTableList != null)
            {
                // A null record from FindByCode leaves CachedTableList as it was.
                var cachedTable = cachedTableService.FindByCode("060");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Report types, keyed by code "097", are refreshed through LoadReportTypeList using the
        /// same timestamp comparison.
        /// </summary>
        public static ObservableCollection<ReportType> ReportTypeList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("097")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("097")).FirstOrDefault();
                var isDirty = false;
                // When the field is already populated and both records exist with refreshable
                // timestamps, the timestamps alone decide whether to reload.
                if (_reportTypeList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadReportTypeList();
                }
                return _reportTypeList;
            }
            set { _reportTypeList = value; }
        }

        /// <summary>
        /// Loads report types from IReportTypeManager, then refreshes the "097" record.
        /// </summary>
        public static void LoadReportTypeList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IReportTypeManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // From here on the getter returns this collection until a newer timestamp, the setter,
            // or another Load call replaces it.
            ManagerUtil<ReportType>.ListToObsCollection(ref _reportTypeList, list);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableService.FindByCode("097");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Report groups, keyed by code "061", are reloaded by LoadReportGroupList when stale.
        /// </summary>
        public static ObservableCollection<ReportGroup> ReportGroupList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("061")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("061")).FirstOrDefault();
                var isDirty = false;
                if (_reportGroupList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                // For example, a latest record stamped a day after the cached one
                                // gives a positive CompareTo result and triggers a reload.
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadReportGroupList();
                }
                return _reportGroupList;
            }
            set { _reportGroupList = value; }
        }

        /// <summary>
        /// Loads report groups through IReportGroupManager and refreshes the "061" table record.
        /// </summary>
        public static void LoadReportGroupList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IReportGroupManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // The ReportGroup type argument selects the helper specialisation that matches this
            // field.
            ManagerUtil<ReportGroup>.ListToObsCollection(ref _reportGroupList, list);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableService.FindByCode("061");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Request-for-quote statuses, keyed by code "062". They are checked and reloaded in the
        /// same way as the other lists in this class.
        /// </summary>
        public static ObservableCollection<RequestForQuoteStatus> RequestForQuoteStatusList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("062")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("062")).FirstOrDefault();
                var isDirty = false;
                if (_requestForQuoteStatusList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadRequestForQuoteStatusList();
                }
                return _requestForQuoteStatusList;
            }
            set { _requestForQuoteStatusList = value; }
        }

        /// <summary>
        /// Loads request-for-quote statuses from IRequestForQuoteStatusManager, then refreshes the
        /// "062" record.
        /// </summary>
        public static void LoadRequestForQuoteStatusList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IRequestForQuoteStatusManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            ManagerUtil<RequestForQuoteStatus>.ListToObsCollection(ref _requestForQuoteStatusList, list);

            if (CachedTableList != null)
            {
                // The record is fetched after the list has been replaced, so it reflects the state
                // at the end of the load.
                var cachedTable = cachedTableService.FindByCode("062");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Router statuses, keyed by code "063", are reloaded through LoadRouterStatusList when the
        /// comparison marks them dirty.
        /// </summary>
        public static ObservableCollection<RouterStatus> RouterStatusList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("063")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("063")).FirstOrDefault();
                var isDirty = false;
                if (_routerStatusList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadRouterStatusList();
                }
                return _routerStatusList;
            }
            set { _routerStatusList = value; }
        }

        /// <summary>
        /// Loads router statuses from IRouterStatusManager and refreshes the "063" record in
        /// CachedTableList.
        /// </summary>
        public static void LoadRouterStatusList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<IRouterStatusManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            // The helper receives the RouterStatus results together with the backing field by ref.
            ManagerUtil<RouterStatus>.ListToObsCollection(ref _routerStatusList, list);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableService.FindByCode("063");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Sales order correspondence types, keyed by code "064". The member names keep the
        /// "Correspondance" spelling of the entity type.
        /// </summary>
        public static ObservableCollection<SalesOrderCorrespondanceType> SalesOrderCorrespondanceTypeList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("064")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("064")).FirstOrDefault();
                var isDirty = false;
                if (_salesOrderCorrespondanceTypeList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadSalesOrderCorrespondanceTypeList();
                }
                return _salesOrderCorrespondanceTypeList;
            }
            set { _salesOrderCorrespondanceTypeList = value; }
        }

        /// <summary>
        /// Loads correspondence types from ISalesOrderCorrespondanceTypeManager, then refreshes the
        /// "064" record.
        /// </summary>
        public static void LoadSalesOrderCorrespondanceTypeList()
        {
            IsLoading = true;

            var service = ManagerFactory.GetInstance().GetManager<ISalesOrderCorrespondanceTypeManager>();

            if (service == null)
            {
                return;
            }

            var cachedTableService = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if(cachedTableService == null) { return; }

            var list = service.FindAll();

            ManagerUtil<SalesOrderCorrespondanceType>.ListToObsCollection(ref _salesOrderCorrespondanceTypeList, list);

            if (CachedTableList != null)
            {
                // Only the record whose code matches this list is replaced; records for other
                // codes keep their positions and values.
                var cachedTable = cachedTableService.FindByCode("064");
                if (cachedTable != null)
                {
                    var index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Sales order line item types, keyed by code "065". The getter decides staleness the same
        /// way as the others and calls LoadSalesOrderLineItemTypeList when a reload is needed.
        /// </summary>
        public static ObservableCollection<SalesOrderLineItemType> SalesOrderLineItemTypeList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("065")).FirstOrDefault();
                var latestCachedTable = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("065")).FirstOrDefault();
                var isDirty = false;
                if (_salesOrderLineItemTypeList != null)
                {
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            var lastUpdate = (DateTime) latestCachedTable.LastUpdate;
                            if (cachedTable.LastUpdate != null)
                            {
                                var cachedList = (DateTime) cachedTable.LastUpdate;
                                if (lastUpdate.CompareTo(cachedList) > 0)
                                {
                                    isDirty = true;
                                }
                            }
                            else
                            {
                                isDirty = true;
                            }
                        }
                    }
                }
                else
                {
                    // A null field always loads, even when no "065" record exists in either table
                    // list.
                    isDirty = true;
                }

                if (isDirty)
                {
                    LoadSalesOrderLineItemTypeList();
                }
                return _salesOrderLineItemTypeList;
            }
            // Assigning here replaces the shared static collection for every reader, and assigning
            // null forces a reload on the next read.
            set { _salesOrderLineItemTypeList = value; }
        }

        #endregion
    }
}
