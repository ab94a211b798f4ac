/*
 * Keeps static, lazily loaded caches of lookup and machine reference lists, plus a few schedule
 * and schedule-type objects. Each list getter finds the entry with its table code in
 * CachedTableList and in LatestCachedTableList. It calls the matching Load method when the list
 * has never been loaded, or when the latest entry is marked refreshable and carries a newer
 * LastUpdate. Each Load method sets IsLoading and pulls every row through a manager obtained from
 * ManagerFactory. It stores the rows in the static backing field and then puts the freshly fetched
 * CachedTable record into CachedTableList, so later getter calls compare against the new
 * timestamp. The schedule and schedule-type properties are fetched once and kept until they are
 * set to something else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Cache
{
    public partial class CachedData : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Cached list for table code "139". The getter decides between returning the held
        /// collection and reloading it, so every read can trigger a database fetch. Assigning null
        /// through the setter forces the next read to reload.
        /// </summary>
        public static ObservableCollection<LookupTableType> LookupTableTypeList 
        { 
            get 
            {
                // Entry as held locally for this table code; FirstOrDefault yields null when no
                // entry has that code.
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                        {
                            return cachedTable1.Code.Equals("139");
                        }).FirstOrDefault();
                // Entry as most recently reported for the same code; comparing it with the local
                // entry tells whether the data has moved on.
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                        {
                            return cachedTable1.Code.Equals("139");
                        }).FirstOrDefault();

                // Starts as false so a loaded list is returned as is unless one of the branches
                // below proves it stale.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_lookupTableTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // A newer timestamp alone does not cause a reload: the latest entry must
                        // also be refreshable and carry a LastUpdate. If either entry is missing,
                        // the held list is kept.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // A reload happens only when the latest LastUpdate is strictly later.
                            // For example, cached 10:00 and latest 10:05 gives a positive result
                            // and a reload, while equal times give 0 and keep the held list.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {

                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // First access, or access after the setter stored null, loads unconditionally,
                    // whatever the CachedTable entries say.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // The load replaces _lookupTableTypeList, so the return below sees the new
                    // data; if the load bails out early, the field keeps its previous value.
                    LoadLookupTableTypeList();
                }

                // return cached data
                return _lookupTableTypeList;
            }
            // Replaces the cache directly with no freshness bookkeeping; the held CachedTable
            // entry is left as it was.
            set
            {
                _lookupTableTypeList = value;
            }
        }

        /// <summary>
        /// Loads all rows into the static cache and then refreshes the local CachedTable entry for
        /// code "139". Callers can invoke it directly to force a reload regardless of timestamps.
        /// </summary>
        public static void LoadLookupTableTypeList()
        {
            // Shared static flag, so concurrent loads of different lists all write the same value.
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.ILookupTableTypeManager lookupTableTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ILookupTableTypeManager>();

            // Without a manager nothing is fetched, and the cache keeps whatever it held, which is
            // null on first use. The getter will then try again on its next read.
            if (lookupTableTypeManager == null)
            {
                return;
            }

            // The cached-table manager is required before anything is fetched, so a missing one
            // also leaves the list untouched.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<LookupTableType> orderedObj = lookupTableTypeManager.FindAll();

            // store to cached data
            ManagerUtil<LookupTableType>.ListToObsCollection(ref _lookupTableTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // Fetches the current record for this code from the store; its LastUpdate becomes
                // the baseline for later staleness checks in the getter.
                CachedTable cachedTable = cachedTableManager.FindByCode("139");
                if (cachedTable != null)
                {
                    // IndexOf relies on CachedTable's equality to match the fresh record with the
                    // stored entry. When nothing matches (i is -1), CachedTableList is left
                    // unchanged and the old timestamp stays in place.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // Remove and Insert at the same index swap the stored entry for the fresh
                        // object without changing its position. For example, [A, B, C] with fresh
                        // B' at i = 1 becomes [A, C] and then [A, B', C]. The collection raises a
                        // remove and an add notification.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Reached only when both managers were found; the early returns above skip it.
            IsLoading = false;


        }


        /// <summary>
        /// Same staleness scheme for table code "140". Reads reload when the list is null, or when
        /// the latest entry is refreshable and strictly newer than the local one.
        /// </summary>
        public static ObservableCollection<LookupTableValue> LookupTableValueList
        {
            get
            {
                // Null when CachedTableList holds no entry with this code, which then prevents
                // timestamp-driven reloads once the list is loaded.
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("140");
                    }).FirstOrDefault();
                // The latest entry supplies both the refresh permission and the newer timestamp
                // tested below.
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("140");
                    }).FirstOrDefault();

                // Stays false when the held list exists and no newer refreshable entry is found.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_lookupTableValueList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        // Both conditions are needed: the LastUpdate null check guards the .Value
                        // access on the next line.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // A strictly positive comparison is required. An older latest
                            // timestamp, for example 09:00 against a local 10:00, gives a negative
                            // result and no reload.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // A null backing field means never loaded or cleared by the setter.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Refreshes _lookupTableValueList and the local CachedTable entry for "140".
                    LoadLookupTableValueList();
                }

                // return cached data
                return _lookupTableValueList;
            }
            // Setting a value bypasses loading; setting null makes the next get fetch again.
            set
            {
                _lookupTableValueList = value;
            }
        }

        /// <summary>
        /// Fetches every row for code "140" into the cache, then records the fetched CachedTable so
        /// the getter stops seeing the list as stale.
        /// </summary>
        public static void LoadLookupTableValueList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.ILookupTableValueManager lookupTableValueManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ILookupTableValueManager>();

            // An unavailable manager ends the load before any data or entry is touched.
            if (lookupTableValueManager == null)
            {
                return;
            }

            // Both managers are resolved before fetching, so a missing cached-table manager
            // prevents a half-finished refresh.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<LookupTableValue> orderedObj = lookupTableValueManager.FindAll();

            // store to cached data
            ManagerUtil<LookupTableValue>.ListToObsCollection(ref _lookupTableValueList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // The fresh record provides the new local LastUpdate; a null result leaves the
                // local entry as it was.
                CachedTable cachedTable = cachedTableManager.FindByCode("140");
                if (cachedTable != null)
                {
                    // A result of -1 means no stored entry equals the fetched one, so nothing is
                    // swapped.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // Replacing in place keeps the list order stable for anything iterating or
                        // bound to CachedTableList.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Marks the end of a completed load.
            IsLoading = false;

        }

        /// <summary>
        /// Cached list for table code "036", following the same check: load on null, otherwise
        /// reload only for a refreshable, strictly newer latest entry.
        /// </summary>
        public static ObservableCollection<MachineAvailability> MachineAvailabilityList
        {
            get
            {
                // The local entry's LastUpdate is the baseline the latest entry must exceed.
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("036");
                    }).FirstOrDefault();
                // A missing latest entry means the held list is never considered stale.
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("036");
                    }).FirstOrDefault();

                // Defaults to keeping the current list.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineAvailabilityList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // A non-refreshable latest entry keeps the held list even when its
                        // timestamp is newer.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // Only a later timestamp triggers a fetch; an equal one does not.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // An unloaded list is fetched regardless of the cached-table entries.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Updates _machineAvailabilityList before it is returned below.
                    LoadMachineAvailabilityList();
                }

                // return cached data
                return _machineAvailabilityList;
            }
            // Direct assignment; null forces a reload on next read.
            set
            {
                _machineAvailabilityList = value;
            }
        }

        /// <summary>
        /// Loads all rows for code "036" and refreshes the matching CachedTable entry.
        /// </summary>
        public static void LoadMachineAvailabilityList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineAvailabilityManager machineAvailabilityManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineAvailabilityManager>();

            // No manager means no fetch; the field keeps its previous value.
            if (machineAvailabilityManager == null)
            {
                return;
            }

            // Resolved before the fetch so the entry update below has a manager to use.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineAvailability> orderedObj = machineAvailabilityManager.FindAll();

            // store to cached data
            ManagerUtil<MachineAvailability>.ListToObsCollection(ref _machineAvailabilityList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // The newly fetched record's LastUpdate will be compared on the next getter call.
                CachedTable cachedTable = cachedTableManager.FindByCode("036");
                if (cachedTable != null)
                {
                    // Matching depends on CachedTable equality; -1 leaves the list unchanged.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // The swap at index i keeps neighbouring entries in place.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Reached only on the full path through the method.
            IsLoading = false;


        }

        /// <summary>
        /// Cached list for table code "037" with the same load-or-refresh rule as the lists above.
        /// </summary>
        public static ObservableCollection<MachineCategory> MachineCategoryList
        {
            get
            {
                // Local entry for "037", or null if absent.
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("037");
                    }).FirstOrDefault();
                // Latest entry for "037", or null if absent.
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("037");
                    }).FirstOrDefault();

                // False keeps the held list unless proven stale.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineCategoryList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // Requires refreshable and a non-null LastUpdate before comparing.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // Fetches only when the latest timestamp is strictly later than the
                            // local one.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // First read, or a read after the list was set to null, loads it.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Reloads the list and the local entry for "037".
                    LoadMachineCategoryList();
                }

                // return cached data
                return _machineCategoryList;
            }
            // Assigning null here makes the next get load from the store.
            set
            {
                _machineCategoryList = value;
            }
        }

        /// <summary>
        /// Loads all rows for code "037", then swaps in the freshly fetched CachedTable entry.
        /// </summary>
        public static void LoadMachineCategoryList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineCategoryManager machineCategoryManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineCategoryManager>();

            // Returns without fetching when the manager cannot be obtained.
            if (machineCategoryManager == null)
            {
                return;
            }

            // Both managers must exist before any data is read.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineCategory> orderedObj = machineCategoryManager.FindAll();

            // store to cached data
            ManagerUtil<MachineCategory>.ListToObsCollection(ref _machineCategoryList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // The fetched record becomes the new local baseline when it is found in
                // CachedTableList.
                CachedTable cachedTable = cachedTableManager.FindByCode("037");
                if (cachedTable != null)
                {
                    // The swap happens only when an equal entry is already stored.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // Removes and reinserts at the same index so the entry changes but the
                        // order does not.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Cleared after the data and the entry have both been updated.
            IsLoading = false;


        }

        /// <summary>
        /// Cached list for table code "038"; reads reload on null or on a refreshable, strictly
        /// newer latest entry.
        /// </summary>
        public static ObservableCollection<MachineMaintenanceCycleType> MachineMaintenanceCycleTypeList
        {
            get
            {
                // Local entry for this code.
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("038");
                    }).FirstOrDefault();
                // Latest entry for this code.
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("038");
                    }).FirstOrDefault();

                // Assumes the held list is current until shown otherwise.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineMaintenanceCycleTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // Refresh needs both the refreshable flag and a timestamp on the latest
                        // entry.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // Strictly later timestamps only; equal ones keep the cache.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // Nothing is held yet, so a fetch is required.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Replaces _machineMaintenanceCycleTypeList and the entry for "038".
                    LoadMachineMaintenanceCycleTypeList();
                }

                // return cached data
                return _machineMaintenanceCycleTypeList;
            }
            // Setter writes the field directly; null clears the cache.
            set
            {
                _machineMaintenanceCycleTypeList = value;
            }
        }

        /// <summary>
        /// Loads all rows for code "038" and updates the local CachedTable entry afterward.
        /// </summary>
        public static void LoadMachineMaintenanceCycleTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineMaintenanceCycleTypeManager machineMaintenanceCycleTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineMaintenanceCycleTypeManager>();

            // Missing manager: the load stops and the cache is left as it was.
            if (machineMaintenanceCycleTypeManager == null)
            {
                return;
            }

            // Required for the entry refresh below; its absence stops the load before fetching.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineMaintenanceCycleType> orderedObj = machineMaintenanceCycleTypeManager.FindAll();

            // store to cached data
            ManagerUtil<MachineMaintenanceCycleType>.ListToObsCollection(ref _machineMaintenanceCycleTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // Gets the current record for "038" to serve as the new baseline.
                CachedTable cachedTable = cachedTableManager.FindByCode("038");
                if (cachedTable != null)
                {
                    // Swaps only when CachedTableList already holds an equal entry.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // In-place replacement keeps the entry's index unchanged.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Set only after a complete load.
            IsLoading = false;


        }

        /// <summary>
        /// Cached list for table code "039", reloaded on null or when the latest entry is
        /// refreshable and newer.
        /// </summary>
        public static ObservableCollection<MachineMaintenancePriority> MachineMaintenancePriorityList
        {
            get
            {
                // Local entry, used as the timestamp baseline.
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("039");
                    }).FirstOrDefault();
                // Latest entry, supplying the refresh flag and the newer time.
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("039");
                    }).FirstOrDefault();

                // No reload unless a branch below sets this.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineMaintenancePriorityList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // Both conditions are needed before the comparison below can run.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // A positive result means the latest entry is newer, so the list is
                            // reloaded.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // A null list is always loaded.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Fetches fresh rows for "039" and updates the local entry.
                    LoadMachineMaintenancePriorityList();
                }

                // return cached data
                return _machineMaintenancePriorityList;
            }
            // Null clears the cache so the next read reloads it.
            set
            {
                _machineMaintenancePriorityList = value;
            }
        }

        /// <summary>
        /// Loads all rows for code "039", stores them, then refreshes the matching CachedTable
        /// entry.
        /// </summary>
        public static void LoadMachineMaintenancePriorityList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineMaintenancePriorityManager machineMaintenancePriorityManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineMaintenancePriorityManager>();

            // Without the manager nothing is loaded.
            if (machineMaintenancePriorityManager == null)
            {
                return;
            }

            // The cached-table manager is needed to fetch the new baseline record.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineMaintenancePriority> orderedObj = machineMaintenancePriorityManager.FindAll();

            // store to cached data
            ManagerUtil<MachineMaintenancePriority>.ListToObsCollection(ref _machineMaintenancePriorityList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // The fresh record for "039" carries the LastUpdate that later getter calls
                // compare against.
                CachedTable cachedTable = cachedTableManager.FindByCode("039");
                if (cachedTable != null)
                {
                    // The entry is not swapped when no equal entry is found.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // Replaces the entry while keeping its position.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Cleared only when the load ran to the end.
            IsLoading = false;


        }

        /// <summary>
        /// Cached list for table code "147" with the same staleness rule.
        /// </summary>
        public static ObservableCollection<MachineSetupType> MachineSetupTypeList
        {
            get
            {
                // Local entry for "147".
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("147");
                    }).FirstOrDefault();
                // Latest entry for "147".
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("147");
                    }).FirstOrDefault();

                // Held list is kept by default.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineSetupTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // A newer timestamp counts only if the latest entry is refreshable.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // Equal or older timestamps do not reload.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // The first read loads the list.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Replaces _machineSetupTypeList and the "147" entry.
                    LoadMachineSetupTypeList();
                }

                // return cached data
                return _machineSetupTypeList;
            }
            // A direct set; null forces a later reload.
            set
            {
                _machineSetupTypeList = value;
            }
        }

        /// <summary>
        /// Loads every row for code "147" and updates the local CachedTable entry.
        /// </summary>
        public static void LoadMachineSetupTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineSetupTypeManager machineSetupTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineSetupTypeManager>();

            // Exits without changes if the manager is unavailable.
            if (machineSetupTypeManager == null)
            {
                return;
            }

            // Must be present before fetching so the entry update can follow.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineSetupType> orderedObj = machineSetupTypeManager.FindAll();

            // store to cached data
            ManagerUtil<MachineSetupType>.ListToObsCollection(ref _machineSetupTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // New baseline record for "147".
                CachedTable cachedTable = cachedTableManager.FindByCode("147");
                if (cachedTable != null)
                {
                    // Matched through CachedTable equality; -1 skips the swap.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // Keeps the entry at index i.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Reached after a full load.
            IsLoading = false;


        }

        /// <summary>
        /// Cached list for table code "126", following the load-or-refresh rule of the other lists.
        /// </summary>
        public static ObservableCollection<MachineUsageReadingType> MachineUsageReadingTypeList
        {
            get
            {
                // Local entry for "126".
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("126");
                    }).FirstOrDefault();
                // Latest entry for "126".
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("126");
                    }).FirstOrDefault();

                // Defaults to returning the held list.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineUsageReadingTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // The refreshable flag and a non-null LastUpdate are both required.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // Reloads when the latest time is strictly greater than the local one.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // A missing list is fetched immediately.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Refreshes _machineUsageReadingTypeList and the "126" entry.
                    LoadMachineUsageReadingTypeList();
                }

                // return cached data
                return _machineUsageReadingTypeList;
            }
            // Null makes the next get reload.
            set
            {
                _machineUsageReadingTypeList = value;
            }
        }

        /// <summary>
        /// Loads all rows for code "126", then replaces the matching CachedTable entry.
        /// </summary>
        public static void LoadMachineUsageReadingTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineUsageReadingTypeManager machineUsageReadingTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineUsageReadingTypeManager>();

            // Stops if the manager is missing, leaving the cache unchanged.
            if (machineUsageReadingTypeManager == null)
            {
                return;
            }

            // Required before fetching.
            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineUsageReadingType> orderedObj = machineUsageReadingTypeManager.FindAll();

            // store to cached data
            ManagerUtil<MachineUsageReadingType>.ListToObsCollection(ref _machineUsageReadingTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                // Fetched record for "126" becomes the new baseline.
                CachedTable cachedTable = cachedTableManager.FindByCode("126");
                if (cachedTable != null)
                {
                    // Swaps only for an existing equal entry.
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        // Keeps the position of the replaced entry.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            // Cleared after the complete load.
            IsLoading = false;


        }

        /// <summary>
        /// Fetched once by schedule type code "001" and reused; there is no timestamp check. If the
        /// lookup returns null, the query runs again on the next read.
        /// </summary>
        public static Schedule ScheduleWhiteBoard
        {
            get
            {
                if (_scheduleWhiteBoard == null)
                {
                    WorkOrders.Service.IScheduleManager manager = ManagerFactory.GetInstance().GetManager<WorkOrders.Service.IScheduleManager>();
                    // The result is kept until the setter assigns another value.
                    _scheduleWhiteBoard = manager.FindByScheduleType("001");
                }
                return _scheduleWhiteBoard;
            }
            set
            {
                _scheduleWhiteBoard = value;
            }
        }

        /// <summary>
        /// Same lazy pattern as ScheduleWhiteBoard, using schedule type code "003".
        /// </summary>
        public static Schedule ScheduleCell
        {
            get
            {
                if (_scheduleCell == null)
                {
                    WorkOrders.Service.IScheduleManager manager = ManagerFactory.GetInstance().GetManager<WorkOrders.Service.IScheduleManager>();
                    // Stored for later reads; a null result means the next read queries again.
                    _scheduleCell = manager.FindByScheduleType("003");
                }
                return _scheduleCell;
            }
            set
            {
                _scheduleCell = value;
            }
        }

        /// <summary>
        /// Resolved from ScheduleTypeList by matching ScheduleType.WhiteBoardCode and then kept.
        /// When nothing matches, it stays null and the scan repeats on the next read.
        /// </summary>
        public static ScheduleType ScheduleTypeWhiteboard
        {
            get
            {
                if (_scheduleTypeWhiteboard == null)
                {
                    if (ScheduleTypeList != null)
                    {
                        // The loop does not stop at the first match, so when several entries share
                        // the code, the last one is kept.
                        foreach (ScheduleType st in ScheduleTypeList)
                        {
                            if (st.Code == ScheduleType.WhiteBoardCode)
                                _scheduleTypeWhiteboard = st;
                        }
                    }
                }
                return _scheduleTypeWhiteboard;
            }
            set
            {
                _scheduleTypeWhiteboard = value;
            }
        }

        /// <summary>
        /// Same scan as ScheduleTypeWhiteboard, matching ScheduleType.CellScheduleCode.
        /// </summary>
        public static ScheduleType ScheduleTypeCell
        {
            get
            {
                if (_scheduleTypeCell == null)
                {
                    if (ScheduleTypeList != null)
                    {
                        // Scans the whole list; a later match overwrites an earlier one.
                        foreach (ScheduleType st in ScheduleTypeList)
                        {
                            if (st.Code == ScheduleType.CellScheduleCode)
                                _scheduleTypeCell = st;
                        }
                    }
                }
                return _scheduleTypeCell;
            }
            set
            {
                _scheduleTypeCell = value;
            }
        }

        /// <summary>
        /// Same scan, matching ScheduleType.GlobalScheduleCode.
        /// </summary>
        public static ScheduleType ScheduleTypeGlobal
        {
            get
            {
                if (_scheduleTypeGlobal == null)
                {
                    if (ScheduleTypeList != null)
                    {
                        // Without a break, the last matching entry wins.
                        foreach (ScheduleType st in ScheduleTypeList)
                        {
                            if (st.Code == ScheduleType.GlobalScheduleCode)
                                _scheduleTypeGlobal = st;
                        }
                    }
                }
                return _scheduleTypeGlobal;
            }
            set
            {
                _scheduleTypeGlobal = value;
            }
        }

        /// <summary>
        /// Cached list for table code "041". It reloads through
        /// LoadMachineMaintenanceScheduleTypeList when the list is null, or when the latest entry
        /// is refreshable and strictly newer.
        /// </summary>
        public static ObservableCollection<MachineMaintenanceScheduleType> MachineMaintenanceScheduleTypeList
        {
            get
            {
                // Local entry for "041".
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("041");
                    }).FirstOrDefault();
                // Latest entry for "041".
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("041");
                    }).FirstOrDefault();

                // Held list is returned unless a reload is needed.
                bool fetch = false;

                // Check if it already loaded from the database
                if (_machineMaintenanceScheduleTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        // Refreshable flag and LastUpdate must both be present.
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
                            // Only a strictly later timestamp triggers a reload.
                            if (latestCachedTable.LastUpdate.Value.CompareTo(cachedTable.LastUpdate) > 0)
                            {
                                fetch = true;
                            }
                        }
                    }
                }
                // Data is not loaded yet, perform load
                else
                {
                    // A null list is loaded on this read.
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    // Replaces the backing field before it is returned.
                    LoadMachineMaintenanceScheduleTypeList();
                }

                // return cached data
                return _machineMaintenanceScheduleTypeList;
            }
            // Null here forces the next read to load.
            set
            {
                _machineMaintenanceScheduleTypeList = value;
            }
        }
        #endregion
    }
}
