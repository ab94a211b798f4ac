/*
 * Keeps static lookup lists for work orders and HR codes, each held in a backing field that a
 * property getter returns and reloads on demand. Each getter finds its table code in
 * CachedTableList and in LatestCachedTableList and compares the two entries. It calls its Load
 * method when the field is still null, or when the latest entry is refreshable and carries a newer
 * LastUpdate. Each Load method raises IsLoading and resolves two managers from ManagerFactory. It
 * then pulls the rows into the backing field through ManagerUtil and swaps the matching
 * CachedTable entry for a freshly fetched one, so later getter calls compare against the stored
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lorrania.BusinessObjects.Enums;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Cache
{
    public partial class CachedData : INotifyPropertyChanged
    {
        #region UserCodeCategoryList

        /// <summary>
        /// Reloads the user code categories and the cached table entry with code 085. It follows
        /// the same steps as the other Load methods in this class, but no getter here calls it, so
        /// a caller must run it directly.
        /// </summary>
        public static void LoadUserCodeCategoryList()
        {
            // IsLoading stays raised for the whole fetch and is lowered only at the end, after the
            // list and its cached table entry have both been refreshed.
            IsLoading = true;
            var ucMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.HumanResource.Service.IUserCodeCategoryManager>();
            // If the category manager can't be resolved, the method leaves before reading
            // anything, and the cached collection keeps whatever it held.
            if (ucMgr == null)
                return;
            // The cached table manager is resolved before any fetch, so a missing manager stops
            // the load before the backing field changes.
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var ucCategories = ucMgr.FindAll();
            // The field is passed by ref, so the helper can assign the static field itself, for
            // example on the first load when it is still null.
            ManagerUtil<UserCodeCategory>.ListToObsCollection(ref _userCodeCategoryList, ucCategories);

            // When CachedTableList is null, the categories are still loaded but no cached table
            // entry is touched.
            if (CachedTableList != null)
            {
                // Reads the current row for code 085 from the store, not from the in-memory lists.
                var ctMgrResult = ctMgr.FindByCode("085");
                if (ctMgrResult != null)
                {
                    // IndexOf relies on CachedTable equality. If no entry counts as equal, it
                    // returns -1 and the list is left unchanged.
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Removing and then inserting at the same index swaps in the fresh object
                        // without reordering the list. An entry at index 3 is replaced by the
                        // fetched row at index 3, and every other entry keeps its position.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }

        #endregion

        #region WorkCenterTypeList

        /// <summary>
        /// Returns the work center types and reloads them first when needed, judged by the cached
        /// table entries with code 086.
        /// </summary>
        public static ObservableCollection<WorkCenterType> WorkCenterTypeList
        {
            get
            {
                CachedTable ctWorkCenterTypeList, latestCTWorkCenterTypeList;
                // FirstOrDefault yields null when no entry carries code 086, and that case is
                // handled by the null checks below.
                ctWorkCenterTypeList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("086")).FirstOrDefault();
                latestCTWorkCenterTypeList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("086")).FirstOrDefault();

                // Starts at false, so every path that doesn't set it returns the existing list
                // without touching the store.
                bool loadWorkCenterTypeList = false;
                // A null backing field means nothing has loaded yet, so the first read always goes
                // to the store.
                if (_workCenterTypeList != null)
                {
                    // If either list lacks a 086 entry, the existing collection is returned as is,
                    // because there is nothing to compare.
                    if (latestCTWorkCenterTypeList != null && ctWorkCenterTypeList != null)
                    {
                        // A null Refreshable counts as false. A non-refreshable entry, or a latest
                        // entry with no LastUpdate, never forces a reload of an existing list.
                        if (latestCTWorkCenterTypeList.Refreshable.GetValueOrDefault() && latestCTWorkCenterTypeList.LastUpdate.HasValue)
                        {
                            // A local entry with no LastUpdate can't be compared, so it is treated
                            // as stale and the list reloads.
                            if (ctWorkCenterTypeList.LastUpdate.HasValue)
                            {
                                // Reloads only when the latest stamp is strictly later. For
                                // example, a local stamp of 10:00 and a latest stamp of 10:05 give
                                // CompareTo > 0 and a reload, while two 10:00 stamps give 0 and no
                                // reload.
                                if (latestCTWorkCenterTypeList.LastUpdate.Value.CompareTo(ctWorkCenterTypeList.LastUpdate.Value) > 0)
                                    loadWorkCenterTypeList = true;
                            }
                            else
                                loadWorkCenterTypeList = true;
                        }
                    }
                }
                else
                    loadWorkCenterTypeList = true;

                if (loadWorkCenterTypeList)
                    LoadWorkCenterTypeList();

                // This can still be null if the Load method returned early on the first access.
                return _workCenterTypeList;
            }
            set
            {
                // Assigns the field directly without checking any cached table entry. The next get
                // may still replace this value if the stamps call for a reload.
                _workCenterTypeList = value;
            }
        }
        /// <summary>
        /// Fetches every work center type and then refreshes the 086 entry in CachedTableList,
        /// which the getter above compares against.
        /// </summary>
        public static void LoadWorkCenterTypeList()
        {
            IsLoading = true;
            var wctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.IWorkCenterTypeManager>();
            // Returns before any fetch when the work center type manager can't be resolved.
            if (wctMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var workCenters = wctMgr.FindAll();
            // Hands all fetched rows and the backing field to ManagerUtil. Because the field is
            // passed by ref, the helper can assign it.
            ManagerUtil<WorkCenterType>.ListToObsCollection(ref _workCenterTypeList, workCenters);

            if (CachedTableList != null)
            {
                // The code passed here must match the one the getter searches for (086). Otherwise
                // the reload never updates the entry that the getter compares against.
                var ctMgrResult = ctMgr.FindByCode("086");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Keeps the entry at its old position while swapping in the freshly
                        // fetched object.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region WorkOrderAssemblyBOMStatusList

        /// <summary>
        /// Returns the work order assembly BOM statuses, reloading them when the entry with code
        /// 104 is missing locally or is older than the latest one.
        /// </summary>
        public static ObservableCollection<WorkOrderAssemblyBOMStatus> WorkOrderAssemblyBOMStatusList
        {
            get
            {
                CachedTable ctWorkOrderAssemblyBOMStatusList, latestCTWorkOrderAssemblyBOMStatusList;
                // Reads the entry for code 104 from the local list, and the next line reads the
                // same code from LatestCachedTableList.
                ctWorkOrderAssemblyBOMStatusList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("104")).FirstOrDefault();
                latestCTWorkOrderAssemblyBOMStatusList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("104")).FirstOrDefault();

                bool loadWorkOrderAssemblyBOMStatusList = false;
                // A null field means this list has never been loaded, so the load is forced
                // whatever the stamps say.
                if (_workOrderAssemblyBOMStatusList != null)
                {
                    if (latestCTWorkOrderAssemblyBOMStatusList != null && ctWorkOrderAssemblyBOMStatusList != null)
                    {
                        // Only a latest entry flagged refreshable with a set LastUpdate can
                        // trigger a reload of an already filled list.
                        if (latestCTWorkOrderAssemblyBOMStatusList.Refreshable.GetValueOrDefault() && latestCTWorkOrderAssemblyBOMStatusList.LastUpdate.HasValue)
                        {
                            if (ctWorkOrderAssemblyBOMStatusList.LastUpdate.HasValue)
                            {
                                // Equal stamps give 0, so after a load that stored the same stamp,
                                // later reads stop hitting the store.
                                if (latestCTWorkOrderAssemblyBOMStatusList.LastUpdate.Value.CompareTo(ctWorkOrderAssemblyBOMStatusList.LastUpdate.Value) > 0)
                                    loadWorkOrderAssemblyBOMStatusList = true;
                            }
                            else
                                loadWorkOrderAssemblyBOMStatusList = true;
                        }
                    }
                }
                else
                    loadWorkOrderAssemblyBOMStatusList = true;

                if (loadWorkOrderAssemblyBOMStatusList)
                    LoadWorkOrderAssemblyBOMStatusList();

                // The field is returned even when the load was skipped or left early.
                return _workOrderAssemblyBOMStatusList;
            }
            set
            {
                _workOrderAssemblyBOMStatusList = value;
            }
        }
        /// <summary>
        /// Fetches every BOM status row and then refreshes the 104 entry in CachedTableList.
        /// </summary>
        public static void LoadWorkOrderAssemblyBOMStatusList()
        {
            IsLoading = true;
            var wctqbmstMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IWorkOrderAssemblyBOMStatusManager>();
            // With no BOM status manager, nothing is fetched and the existing collection stays in
            // place.
            if (wctqbmstMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var workOrderAssemblyBOMStatus = wctqbmstMgr.FindAll();
            // Moves the fetched rows into the backing field, which is passed by ref so the helper
            // can create it on first use.
            ManagerUtil<WorkOrderAssemblyBOMStatus>.ListToObsCollection(ref _workOrderAssemblyBOMStatusList, workOrderAssemblyBOMStatus);

            if (CachedTableList != null)
            {
                // Fetches the stored 104 row so it can replace the one held in CachedTableList.
                var ctMgrResult = ctMgr.FindByCode("104");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Replacing the entry in place makes the getter's next comparison use the
                        // stamp just read from the store.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region WorkOrderAssemblyLaborStatusList

        /// <summary>
        /// Returns the work order assembly labor statuses, guarded by the cached table entry with
        /// code 105.
        /// </summary>
        public static ObservableCollection<WorkOrderAssemblyLaborStatus> WorkOrderAssemblyLaborStatusList
        {
            get
            {
                CachedTable ctWorkOrderAssemblyLaborStatusList, latestCTWorkOrderAssemblyLaborStatusList;
                // Both lookups must use the same code (105) as the refresh in the Load method
                // below, or the stamps never line up.
                ctWorkOrderAssemblyLaborStatusList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("105")).FirstOrDefault();
                latestCTWorkOrderAssemblyLaborStatusList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("105")).FirstOrDefault();

                bool loadWorkOrderAssemblyLaborStatusList = false;
                // On the first access the field is null and the branch below is skipped in favour
                // of a forced load.
                if (_workOrderAssemblyLaborStatusList != null)
                {
                    if (latestCTWorkOrderAssemblyLaborStatusList != null && ctWorkOrderAssemblyLaborStatusList != null)
                    {
                        // Refreshable must be true and the latest LastUpdate must be set; a null
                        // LastUpdate on the latest side leaves the list as it is.
                        if (latestCTWorkOrderAssemblyLaborStatusList.Refreshable.GetValueOrDefault() && latestCTWorkOrderAssemblyLaborStatusList.LastUpdate.HasValue)
                        {
                            // A missing local stamp counts as older than any latest stamp and
                            // triggers a reload.
                            if (ctWorkOrderAssemblyLaborStatusList.LastUpdate.HasValue)
                            {
                                if (latestCTWorkOrderAssemblyLaborStatusList.LastUpdate.Value.CompareTo(ctWorkOrderAssemblyLaborStatusList.LastUpdate.Value) > 0)
                                    loadWorkOrderAssemblyLaborStatusList = true;
                            }
                            else
                                loadWorkOrderAssemblyLaborStatusList = true;
                        }
                    }
                }
                else
                    loadWorkOrderAssemblyLaborStatusList = true;

                // The reload runs synchronously inside the getter, so a read blocks until the
                // store query finishes.
                if (loadWorkOrderAssemblyLaborStatusList)
                    LoadWorkOrderAssemblyLaborStatusList();

                return _workOrderAssemblyLaborStatusList;
            }
            set
            {
                _workOrderAssemblyLaborStatusList = value;
            }
        }
        /// <summary>
        /// Fetches every labor status row and then refreshes the 105 entry in CachedTableList.
        /// </summary>
        public static void LoadWorkOrderAssemblyLaborStatusList()
        {
            IsLoading = true;
            var wctqmMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IWorkOrderAssemblyLaborStatusManager>();
            // The early return leaves before FindAll, so no partial list is written.
            if (wctqmMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var workOrderAssemblyLaborStatus = wctqmMgr.FindAll();
            // The field goes by ref so the helper can assign the fetched collection to it.
            ManagerUtil<WorkOrderAssemblyLaborStatus>.ListToObsCollection(ref _workOrderAssemblyLaborStatusList, workOrderAssemblyLaborStatus);

            if (CachedTableList != null)
            {
                // Reads the current 105 row from the store.
                var ctMgrResult = ctMgr.FindByCode("105");
                if (ctMgrResult != null)
                {
                    // A result of -1 skips the swap, so the list only changes when a matching
                    // entry already exists.
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region WorkOrderStatus

        /// <summary>
        /// Returns the work order statuses, checked against the cached table entry with code 087.
        /// </summary>
        public static ObservableCollection<WorkOrderStatus> WorkOrderStatusList
        {
            get
            {
                CachedTable ctWorkOrderStatusList, latestCTWorkOrderStatusList;
                ctWorkOrderStatusList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("087")).FirstOrDefault();
                latestCTWorkOrderStatusList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("087")).FirstOrDefault();

                bool loadWorkOrderStatusList = false;
                // The stamp comparison only runs for a list that is already loaded; a null field
                // always loads.
                if (_workOrderStatusList != null)
                {
                    if (latestCTWorkOrderStatusList != null && ctWorkOrderStatusList != null)
                    {
                        // A Refreshable of null or false disables stamp-driven reloads of this
                        // list.
                        if (latestCTWorkOrderStatusList.Refreshable.GetValueOrDefault() && latestCTWorkOrderStatusList.LastUpdate.HasValue)
                        {
                            if (ctWorkOrderStatusList.LastUpdate.HasValue)
                            {
                                // For example, a latest stamp of 09:30 against a local one of
                                // 09:45 gives CompareTo < 0, so the list is kept.
                                if (latestCTWorkOrderStatusList.LastUpdate.Value.CompareTo(ctWorkOrderStatusList.LastUpdate.Value) > 0)
                                    loadWorkOrderStatusList = true;
                            }
                            else
                                loadWorkOrderStatusList = true;
                        }
                    }
                }
                else
                    loadWorkOrderStatusList = true;

                if (loadWorkOrderStatusList)
                    LoadWorkOrderStatusList();

                return _workOrderStatusList;
            }
            set
            {
                // Direct assignment; no stamps are changed, so the getter's next check works from
                // the old entries.
                _workOrderStatusList = value;
            }
        }
        /// <summary>
        /// Fetches every work order status row and then refreshes the 087 entry in CachedTableList.
        /// </summary>
        public static void LoadWorkOrderStatusList()
        {
            IsLoading = true;
            var wctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IWorkOrderStatusManager>();
            if (wctMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var workOrderStatus = wctMgr.FindAll();
            // Puts the fetched statuses into the static field through the ref parameter.
            ManagerUtil<WorkOrderStatus>.ListToObsCollection(ref _workOrderStatusList, workOrderStatus);

            if (CachedTableList != null)
            {
                // The same code as the getter (087), so the swapped-in row is the one the getter
                // reads next time.
                var ctMgrResult = ctMgr.FindByCode("087");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Remove followed by Insert at the saved index keeps the list order
                        // unchanged.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region WorkOrderNestStatusList

        /// <summary>
        /// Returns the work order nest statuses, checked against the cached table entry with code
        /// 133.
        /// </summary>
        public static ObservableCollection<WorkOrderNestStatus> WorkOrderNestStatusList
        {
            get
            {
                CachedTable ctWorkOrderNestStatusList, latestCTWorkOrderNestStatusList;
                // The two lookups are made on every read, even when no reload follows.
                ctWorkOrderNestStatusList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("133")).FirstOrDefault();
                latestCTWorkOrderNestStatusList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("133")).FirstOrDefault();

                bool loadWorkOrderNestStatusList = false;
                // Forces a load on the first read, when the field is still null.
                if (_workOrderNestStatusList != null)
                {
                    if (latestCTWorkOrderNestStatusList != null && ctWorkOrderNestStatusList != null)
                    {
                        // Skips stamp checks for entries that aren't refreshable or have no latest
                        // LastUpdate.
                        if (latestCTWorkOrderNestStatusList.Refreshable.GetValueOrDefault() && latestCTWorkOrderNestStatusList.LastUpdate.HasValue)
                        {
                            if (ctWorkOrderNestStatusList.LastUpdate.HasValue)
                            {
                                // A strictly later latest stamp is the only case where a filled,
                                // stamped list is reloaded.
                                if (latestCTWorkOrderNestStatusList.LastUpdate.Value.CompareTo(ctWorkOrderNestStatusList.LastUpdate.Value) > 0)
                                    loadWorkOrderNestStatusList = true;
                            }
                            else
                                loadWorkOrderNestStatusList = true;
                        }
                    }
                }
                else
                    loadWorkOrderNestStatusList = true;

                if (loadWorkOrderNestStatusList)
                    LoadWorkOrderNestStatusList();

                return _workOrderNestStatusList;
            }
            set
            {
                _workOrderNestStatusList = value;
            }
        }
        /// <summary>
        /// Fetches every nest status row and then refreshes the 133 entry in CachedTableList.
        /// </summary>
        public static void LoadWorkOrderNestStatusList()
        {
            IsLoading = true;
            var wctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IWorkOrderNestStatusManager>();
            if (wctMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var workOrderNestStatus = wctMgr.FindAll();
            // Fills the static field through ManagerUtil, passing the field by ref.
            ManagerUtil<WorkOrderNestStatus>.ListToObsCollection(ref _workOrderNestStatusList, workOrderNestStatus);

            if (CachedTableList != null)
            {
                // Reads the stored 133 row so the in-memory entry can be replaced.
                var ctMgrResult = ctMgr.FindByCode("133");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Puts the fresh row back where the old one sat, so code that reads
                        // CachedTableList by position is not affected.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region WorkOrderTypeOfHourList

        /// <summary>
        /// Returns the work order types of hour, checked against the cached table entry with code
        /// 106.
        /// </summary>
        public static ObservableCollection<WorkOrderTypeOfHour> WorkOrderTypeOfHourList
        {
            get
            {
                CachedTable ctWorkOrderTypeOfHourList, latestCTWorkOrderTypeOfHourList;
                ctWorkOrderTypeOfHourList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("106")).FirstOrDefault();
                latestCTWorkOrderTypeOfHourList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("106")).FirstOrDefault();

                bool loadWorkOrderTypeOfHourList = false;
                // A null field skips every stamp test and goes straight to a load.
                if (_workOrderTypeOfHourList != null)
                {
                    if (latestCTWorkOrderTypeOfHourList != null && ctWorkOrderTypeOfHourList != null)
                    {
                        // Both conditions must hold; either one failing keeps the current list.
                        if (latestCTWorkOrderTypeOfHourList.Refreshable.GetValueOrDefault() && latestCTWorkOrderTypeOfHourList.LastUpdate.HasValue)
                        {
                            if (ctWorkOrderTypeOfHourList.LastUpdate.HasValue)
                            {
                                // If the local stamp is 08:00 and the latest is 08:01, CompareTo
                                // is positive and the list reloads.
                                if (latestCTWorkOrderTypeOfHourList.LastUpdate.Value.CompareTo(ctWorkOrderTypeOfHourList.LastUpdate.Value) > 0)
                                    loadWorkOrderTypeOfHourList = true;
                            }
                            else
                                loadWorkOrderTypeOfHourList = true;
                        }
                    }
                }
                else
                    loadWorkOrderTypeOfHourList = true;

                if (loadWorkOrderTypeOfHourList)
                    LoadWorkOrderTypeOfHourList();

                return _workOrderTypeOfHourList;
            }
            set
            {
                _workOrderTypeOfHourList = value;
            }
        }
        /// <summary>
        /// Fetches every type of hour row and then refreshes the 106 entry in CachedTableList.
        /// </summary>
        public static void LoadWorkOrderTypeOfHourList()
        {
            IsLoading = true;
            var wctqwohtMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.WorkOrders.Service.IWorkOrderTypeOfHourManager>();
            if (wctqwohtMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var workOrderTypeOfHour = wctqwohtMgr.FindAll();
            // The helper receives the field by ref and the fetched rows, and may assign the field.
            ManagerUtil<WorkOrderTypeOfHour>.ListToObsCollection(ref _workOrderTypeOfHourList, workOrderTypeOfHour);

            if (CachedTableList != null)
            {
                // The row fetched here must carry code 106 to match the getter's lookups.
                var ctMgrResult = ctMgr.FindByCode("106");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Swaps the entry at the same position, so the getter's next comparison
                        // uses the freshly read stamp.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region HRAwardsTypeList

        /// <summary>
        /// Returns the HR award types, which are user code items rather than a dedicated type, and
        /// checks them against the cached table entry with code 089.
        /// </summary>
        public static ObservableCollection<UserCodeItem> HRAwardsTypeList
        {
            get
            {
                CachedTable ctHRAwardsTypeList, latestCTHRAwardsTypeList;
                ctHRAwardsTypeList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("089")).FirstOrDefault();
                latestCTHRAwardsTypeList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("089")).FirstOrDefault();

                bool loadHRAwardsTypeList = false;
                // The first read always loads because the field starts null.
                if (_hrAwardsTypeList != null)
                {
                    if (latestCTHRAwardsTypeList != null && ctHRAwardsTypeList != null)
                    {
                        // Reloads of a filled list need a refreshable latest entry with a set
                        // LastUpdate.
                        if (latestCTHRAwardsTypeList.Refreshable.GetValueOrDefault() && latestCTHRAwardsTypeList.LastUpdate.HasValue)
                        {
                            if (ctHRAwardsTypeList.LastUpdate.HasValue)
                            {
                                // Equal stamps don't reload; only a later latest stamp does.
                                if (latestCTHRAwardsTypeList.LastUpdate.Value.CompareTo(ctHRAwardsTypeList.LastUpdate.Value) > 0)
                                    loadHRAwardsTypeList = true;
                            }
                            else
                                loadHRAwardsTypeList = true;
                        }
                    }
                }
                else
                    loadHRAwardsTypeList = true;

                if (loadHRAwardsTypeList)
                    LoadHRAwardsTypeList();

                return _hrAwardsTypeList;
            }
            set
            {
                _hrAwardsTypeList = value;
            }
        }
        /// <summary>
        /// Fetches only the user code items in the HRAwardsType category, not every item, and then
        /// refreshes the 089 entry.
        /// </summary>
        public static void LoadHRAwardsTypeList()
        {
            IsLoading = true;
            // The user code item manager serves all three HR lists in this class, each filtered by
            // its own category.
            var wctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.HumanResource.Service.IUserCodeItemManager>();
            if (wctMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var HRAwardsTypes = wctMgr.FindByUserCodeCategory(UserCodeCategories.HRAwardsType);
            // Fills the award type field by ref with the filtered items.
            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrAwardsTypeList, HRAwardsTypes);

            if (CachedTableList != null)
            {
                // Code 089 ties this refresh to the lookups in HRAwardsTypeList.
                var ctMgrResult = ctMgr.FindByCode("089");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region HRBenefitTypeList

        /// <summary>
        /// Returns the HR benefit types through the field _hrBenefitsTpyeList, checked against the
        /// cached table entry with code 090.
        /// </summary>
        public static ObservableCollection<UserCodeItem> HRBenefitTypeList
        {
            get
            {
                CachedTable ctHRBenefitTypeList, latestCTHRBenefitTypeList;
                ctHRBenefitTypeList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("090")).FirstOrDefault();
                latestCTHRBenefitTypeList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("090")).FirstOrDefault();

                bool loadHRBenefitTypeList = false;
                // Tests the field _hrBenefitsTpyeList, which is the same field the Load method
                // below fills.
                if (_hrBenefitsTpyeList != null)
                {
                    if (latestCTHRBenefitTypeList != null && ctHRBenefitTypeList != null)
                    {
                        if (latestCTHRBenefitTypeList.Refreshable.GetValueOrDefault() && latestCTHRBenefitTypeList.LastUpdate.HasValue)
                        {
                            if (ctHRBenefitTypeList.LastUpdate.HasValue)
                            {
                                if (latestCTHRBenefitTypeList.LastUpdate.Value.CompareTo(ctHRBenefitTypeList.LastUpdate.Value) > 0)
                                    loadHRBenefitTypeList = true;
                            }
                            else
                                loadHRBenefitTypeList = true;
                        }
                    }
                }
                else
                    loadHRBenefitTypeList = true;

                // The getter is named HRBenefitTypeList but the loader is LoadHRBenefitsTypeList;
                // both spellings refer to this list.
                if (loadHRBenefitTypeList)
                    LoadHRBenefitsTypeList();

                return _hrBenefitsTpyeList;
            }
            set
            {
                _hrBenefitsTpyeList = value;
            }
        }
        /// <summary>
        /// Fetches the user code items in the HRBenefitsType category and then refreshes the 090
        /// entry.
        /// </summary>
        public static void LoadHRBenefitsTypeList()
        {
            IsLoading = true;
            var wctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.HumanResource.Service.IUserCodeItemManager>();
            if (wctMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var HRBenefitsTypes = wctMgr.FindByUserCodeCategory(UserCodeCategories.HRBenefitsType);
            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrBenefitsTpyeList, HRBenefitsTypes);

            if (CachedTableList != null)
            {
                // Refreshes code 090, the entry the getter compares against.
                var ctMgrResult = ctMgr.FindByCode("090");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // The in-place swap keeps the list order and updates the stamp for the
                        // next read.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion

        #region HRCertificateTypeList

        /// <summary>
        /// Returns the HR certificate types through _hrCertificatesTpyeList, checked against the
        /// cached table entry with code 091.
        /// </summary>
        public static ObservableCollection<UserCodeItem> HRCertificateTypeList
        {
            get
            {
                CachedTable ctHRCertificateTypeList, latestHRCertificateTypeList;
                ctHRCertificateTypeList = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("091")).FirstOrDefault();
                latestHRCertificateTypeList = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("091")).FirstOrDefault();

                bool loadHRCertificateTypeList = false;
                // A null field forces the first load; after that, only a newer refreshable stamp
                // reloads the list.
                if (_hrCertificatesTpyeList != null)
                {
                    if (latestHRCertificateTypeList != null && ctHRCertificateTypeList != null)
                    {
                        if (latestHRCertificateTypeList.Refreshable.GetValueOrDefault() && latestHRCertificateTypeList.LastUpdate.HasValue)
                        {
                            if (ctHRCertificateTypeList.LastUpdate.HasValue)
                            {
                                // For example, a latest stamp of 14:10 against a local one of
                                // 14:00 gives CompareTo > 0, so the certificate list reloads.
                                if (latestHRCertificateTypeList.LastUpdate.Value.CompareTo(ctHRCertificateTypeList.LastUpdate.Value) > 0)
                                    loadHRCertificateTypeList = true;
                            }
                            else
                                loadHRCertificateTypeList = true;
                        }
                    }
                }
                else
                    loadHRCertificateTypeList = true;

                if (loadHRCertificateTypeList)
                    LoadHRCertificatesTypeList();

                return _hrCertificatesTpyeList;
            }
            set
            {
                _hrCertificatesTpyeList = value;
            }
        }
        /// <summary>
        /// Fetches the user code items in the HRCertificatesType category and then refreshes the
        /// 091 entry.
        /// </summary>
        public static void LoadHRCertificatesTypeList()
        {
            IsLoading = true;
            var wctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.HumanResource.Service.IUserCodeItemManager>();
            if (wctMgr == null)
                return;
            var ctMgr = ManagerFactory.GetInstance().GetManager<Lorrania.Services.Maintenance.Service.ICachedTableManager>();
            if (ctMgr == null)
                return;

            // get latest data from database
            var HRCertificatesTypes = wctMgr.FindByUserCodeCategory(UserCodeCategories.HRCertificatesType);
            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrCertificatesTpyeList, HRCertificatesTypes);

            if (CachedTableList != null)
            {
                // Code 091 matches the getter's lookups, so the replaced entry is the one checked
                // next time.
                var ctMgrResult = ctMgr.FindByCode("091");
                if (ctMgrResult != null)
                {
                    int index = CachedTableList.IndexOf(ctMgrResult);
                    if (index >= 0)
                    {
                        // Swapping the entry at the same index leaves every other cached table
                        // entry where it was.
                        CachedTableList.Remove(ctMgrResult);
                        CachedTableList.Insert(index, ctMgrResult);
                    }
                }
            }
            IsLoading = false;
        }
        #endregion
    }
}
