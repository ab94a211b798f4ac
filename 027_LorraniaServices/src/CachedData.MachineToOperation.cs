/*
 * Keeps static, lazily filled lookup lists for machine maintenance schedule statuses, machine
 * setups, statuses and types, manifest statuses, material sources and operation formulas, shared
 * through the CachedData class. Most list getters pair their list with a code, look that code up
 * in both CachedTableList and LatestCachedTableList, and call the matching Load method when the
 * list is still null or the latest entry is refreshable and newer. Each manager-based Load method
 * fetches every row with FindAll, hands the backing field to ManagerUtil.ListToObsCollection by
 * ref, then reads the entry for the same code from ICachedTableManager and puts it back into
 * CachedTableList at its old position. IsLoading is set to true while a loader runs.
 * MaterialSourceList instead reads through a LINQ to SQL data context and reloads only while its
 * field is null.
 */
namespace Lorrania.Services.Cache
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Lorrania.BusinessObjects;
    using System.Data.Linq;
    using System;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.Invoices.Service;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Encapsulates cached data that needs to be accessible from other classes
    /// </summary>
    public partial class CachedData : INotifyPropertyChanged
    {
        #region Cached Data List
        
        /// <summary>
        /// Refills _machineMaintenanceScheduleTypeList and the CachedTableList entry with code
        /// "041". It is the only loader in this file that wraps its body in try/finally.
        /// </summary>
        public static void LoadMachineMaintenanceScheduleTypeList() 
        {
            // Set before any manager lookup so it stays true for the whole body; the finally block
            // lowers it again.
            IsLoading = true;
            try
            {
            var MachineMaintenanceScheduleTypeManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleTypeManager>();
            // A null manager from the factory ends the load with the list untouched, and the
            // finally block still clears IsLoading.
            if (MachineMaintenanceScheduleTypeManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            // The cached-table manager is resolved before any data is read, so a null one aborts
            // before FindAll runs and the list keeps its old contents.
            if (CachedTableManager == null) return;
            var list = MachineMaintenanceScheduleTypeManager.FindAll();
            // The field is passed by ref so the helper can assign the backing field itself rather
            // than returning a new collection.
            ManagerUtil<MachineMaintenanceScheduleType>.ListToObsCollection(ref _machineMaintenanceScheduleTypeList, list);
            // With no CachedTableList the list is still reloaded; only the cached-table sync is
            // skipped.
            if (CachedTableList != null)
            {

                // Reads the entry from the store instead of reusing the one already in
                // CachedTableList, so the stored LastUpdate is picked up.
                var item2 = CachedTableManager.FindByCode("041");
                if (item2 != null)
                {
                    // IndexOf returns -1 when no equal element is present, and then nothing is
                    // inserted, so a loader never adds a new entry to CachedTableList.
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        // Remove drops the first equal element, which is the one IndexOf found.
                        // Insert at the same index then puts item2 in that slot, so the order of
                        // CachedTableList is kept and later getter checks read the fetched
                        // LastUpdate.
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            }
            finally
            {
                // Runs on the early returns and on exceptions as well as on normal completion.
                IsLoading = false;
            }
        }


        /// <summary>
        /// Request statuses use code "040" for the staleness check; the first get always loads
        /// because the field starts null.
        /// </summary>
        public static ObservableCollection<MachineMaintenanceScheduleRequestStatus> MachineMaintenanceScheduleRequestStatusList
        {
            get
            {
                // cachedTable is the entry as last stored in CachedTableList, and cachedTable2 is
                // the entry in LatestCachedTableList. FirstOrDefault gives null when no code
                // matches and the first match when a code appears twice.
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("040")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("040")).FirstOrDefault();
                // Stays false unless a branch below sets it, so any missing data means the current
                // list is returned as is.
                bool refresh = false;
				
				// Only an already loaded list gets the timestamp comparison; a null list goes
				// straight to the else branch.
				if (_machineMaintenanceScheduleRequestStatusList != null){
						
					// If either table lacks the "040" entry, no reload happens and the existing
					// list is returned.
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						// A Refreshable that is null or false, or a null LastUpdate on the latest
						// entry, leaves refresh false no matter how old the list is.
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// A stored LastUpdate of null counts as older than any latest value.
						// Example: stored 10:00, latest 10:05 gives CompareTo 1, so the list
						// reloads; stored and latest both 10:05 give 0, so no reload.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						// A list that has never been loaded, or was set to null, is always loaded.
						refresh = true;
				}
				
				if(refresh){
						// The loader writes the static field, so the return below reads the
						// refreshed contents.
						LoadMachineMaintenanceScheduleRequestStatusList();
				}
                return _machineMaintenanceScheduleRequestStatusList;
            }
            // Assigns without loading or touching CachedTableList; assigning null makes the next
            // get reload.
            set { _machineMaintenanceScheduleRequestStatusList = value; }
        }

        /// <summary>
        /// Loads the list of MachineMaintenanceScheduleRequestStatus from the database using a MachineMaintenanceScheduleRequestStatusManager.
        /// </summary>
        public static void LoadMachineMaintenanceScheduleRequestStatusList() 
        {
            // Called from the getter above whenever a refresh is needed, and callable directly to
            // force a reload.
            IsLoading = true;
            var MachineMaintenanceScheduleRequestStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestStatusManager>();
            if (MachineMaintenanceScheduleRequestStatusManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            // FindAll supplies every request status row; no filter is applied here.
            var list = MachineMaintenanceScheduleRequestStatusManager.FindAll();
            ManagerUtil<MachineMaintenanceScheduleRequestStatus>.ListToObsCollection(ref _machineMaintenanceScheduleRequestStatusList, list);
            if (CachedTableList != null)
            {

                // The sync uses code "040", the same code the getter compares, so after a reload
                // the stored entry holds the fetched LastUpdate.
                var item2 = CachedTableManager.FindByCode("040");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            // Cleared only on this normal path at the end of the method.
            IsLoading = false;
        }

        /// <summary>
        /// Work order statuses follow the same check as request statuses, keyed on code "042".
        /// </summary>
        public static ObservableCollection<MachineMaintenanceScheduleWorkOrderStatus> MachineMaintenanceScheduleWorkOrderStatusList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("042")).FirstOrDefault();
                // LatestCachedTableList is read on every get, so each access pays for two linear
                // scans before the list is returned.
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("042")).FirstOrDefault();
                bool refresh = false;
				
				if (_machineMaintenanceScheduleWorkOrderStatusList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// Example: a latest entry marked refreshable with LastUpdate 09:30 against
						// a stored 09:00 triggers
						// LoadMachineMaintenanceScheduleWorkOrderStatusList.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadMachineMaintenanceScheduleWorkOrderStatusList();
				}
                return _machineMaintenanceScheduleWorkOrderStatusList;
            }
            // Replacing the collection here does not update the "042" entry, so the next
            // comparison still uses the old stored LastUpdate.
            set { _machineMaintenanceScheduleWorkOrderStatusList = value; }
        }

        /// <summary>
        /// Loads the list of MachineMaintenanceScheduleWorkOrderStatus from the database using a MachineMaintenanceScheduleWorkOrderStatusManager.
        /// </summary>
        public static void LoadMachineMaintenanceScheduleWorkOrderStatusList() 
        {
            IsLoading = true;
            // The status manager is resolved first; if it is null, the cached-table manager is
            // never requested.
            var MachineMaintenanceScheduleWorkOrderStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderStatusManager>();
            if (MachineMaintenanceScheduleWorkOrderStatusManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            var list = MachineMaintenanceScheduleWorkOrderStatusManager.FindAll();
            // The fetched rows go into _machineMaintenanceScheduleWorkOrderStatusList, the field
            // the getter returns.
            ManagerUtil<MachineMaintenanceScheduleWorkOrderStatus>.ListToObsCollection(ref _machineMaintenanceScheduleWorkOrderStatusList, list);
            if (CachedTableList != null)
            {

                // Code "042" has to match the getter's code, or the stored LastUpdate would never
                // advance and every get of a refreshable list could reload it.
                var item2 = CachedTableManager.FindByCode("042");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Machine setups are keyed on code "043"; a null setup list forces a load on get.
        /// </summary>
        public static ObservableCollection<MachineSetup> MachineSetupList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("043")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("043")).FirstOrDefault();
                bool refresh = false;
				
				if (_machineSetupList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// The stored entry's LastUpdate is compared only when both entries exist
						// and the latest one is refreshable.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadMachineSetupList();
				}
                return _machineSetupList;
            }
            // Setting a non-null collection keeps it until the "043" entry in
            // LatestCachedTableList shows a newer refreshable update.
            set { _machineSetupList = value; }
        }

        /// <summary>
        /// Loads the list of MachineSetup from the database using a MachineSetupManager.
        /// </summary>
        public static void LoadMachineSetupList() 
        {
            IsLoading = true;
            var MachineSetupManager = ManagerFactory.GetInstance().GetManager<IMachineSetupManager>();
            if (MachineSetupManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            var list = MachineSetupManager.FindAll();
            // After this call _machineSetupList holds the result of MachineSetupManager.FindAll.
            ManagerUtil<MachineSetup>.ListToObsCollection(ref _machineSetupList, list);
            if (CachedTableList != null)
            {

                // The sync step reads entry "043" from the store and writes it back into
                // CachedTableList only when an equal entry is already there.
                var item2 = CachedTableManager.FindByCode("043");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Machine statuses use code "044" for both the lookup in CachedTableList and the lookup in
        /// LatestCachedTableList.
        /// </summary>
        public static ObservableCollection<MachineStatus> MachineStatusList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("044")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("044")).FirstOrDefault();
                bool refresh = false;
				
				if (_machineStatusList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// CompareTo greater than 0 means strictly newer, so equal timestamps never
						// reload.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadMachineStatusList();
				}
                return _machineStatusList;
            }
            set { _machineStatusList = value; }
        }

        /// <summary>
        /// Loads the list of MachineStatus from the database using a MachineStatusManager.
        /// </summary>
        public static void LoadMachineStatusList() 
        {
            IsLoading = true;
            var MachineStatusManager = ManagerFactory.GetInstance().GetManager<IMachineStatusManager>();
            if (MachineStatusManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            var list = MachineStatusManager.FindAll();
            // The fetched rows replace the machine status cache through the ref parameter.
            ManagerUtil<MachineStatus>.ListToObsCollection(ref _machineStatusList, list);
            if (CachedTableList != null)
            {

                // Entry "044" from the store takes the place of the equal element in
                // CachedTableList.
                var item2 = CachedTableManager.FindByCode("044");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Machine types are keyed on code "045".
        /// </summary>
        public static ObservableCollection<MachineType> MachineTypeList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("045")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("045")).FirstOrDefault();
                bool refresh = false;
				
				if (_machineTypeList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// Example: stored LastUpdate null and latest 08:00 with Refreshable true
						// gives a reload, because a null stored time counts as out of date.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadMachineTypeList();
				}
                return _machineTypeList;
            }
            // Direct assignment skips FindAll and leaves IsLoading alone.
            set { _machineTypeList = value; }
        }

        /// <summary>
        /// Loads the list of MachineType from the database using a MachineTypeManager.
        /// </summary>
        public static void LoadMachineTypeList() 
        {
            IsLoading = true;
            var MachineTypeManager = ManagerFactory.GetInstance().GetManager<IMachineTypeManager>();
            if (MachineTypeManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            var list = MachineTypeManager.FindAll();
            // _machineTypeList receives the full MachineType set from the manager.
            ManagerUtil<MachineType>.ListToObsCollection(ref _machineTypeList, list);
            if (CachedTableList != null)
            {

                // The code here must stay the same as the getter's "045" so the two checks refer
                // to the same entry.
                var item2 = CachedTableManager.FindByCode("045");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Manifest statuses use code "122"; otherwise the check is the same as for the machine
        /// lists.
        /// </summary>
        public static ObservableCollection<ManifestStatus> ManifestStatusList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("122")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("122")).FirstOrDefault();
                bool refresh = false;
				
				if (_manifestStatusList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						// The casts to bool and DateTime are made only after the null checks on
						// the same values.
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadManifestStatusList();
				}
                // Returns the cached field, which may be the list loaded just above.
                return _manifestStatusList;
            }
            set { _manifestStatusList = value; }
        }

        /// <summary>
        /// Loads the list of ManifestStatus from the database using a ManifestStatusManager.
        /// </summary>
        public static void LoadManifestStatusList() 
        {
            IsLoading = true;
            var ManifestStatusManager = ManagerFactory.GetInstance().GetManager<IManifestStatusManager>();
            if (ManifestStatusManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            // All manifest status rows are read in one FindAll call.
            var list = ManifestStatusManager.FindAll();
            ManagerUtil<ManifestStatus>.ListToObsCollection(ref _manifestStatusList, list);
            if (CachedTableList != null)
            {

                // Entry "122" is re-read so CachedTableList carries its current LastUpdate.
                var item2 = CachedTableManager.FindByCode("122");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Unlike the other getters, this one does no cached-table comparison, so material sources
        /// reload only while the field is null.
        /// </summary>
        public static ObservableCollection<MaterialSource> MaterialSourceList
        {
            get
            {
                // Once loaded, the list stays until something assigns null through the setter or
                // calls LoadMaterialSourceList.
                if(_MaterialSourceList == null) LoadMaterialSourceList();
                return _MaterialSourceList;
            }
            set { _MaterialSourceList = value; }
        }

        /// <summary>
        /// Loads the list of MaterialSource from the database using LInQ to SQL.
        /// </summary>
        public static void LoadMaterialSourceList() 
        {
            // Loads material sources straight from the data context, without a manager or a
            // cached-table sync.
            IsLoading = true;
            // The context is disposed when the using block ends, so rows must be read into memory
            // before then.
            using (LorraniaDataContext m = new LorraniaDataContext())
            {
                // Turns off change tracking before the query runs, so the context returns
                // read-only entities that it does not track.
                m.ObjectTrackingEnabled = false;
                // ToList runs the query inside the using block; a new ObservableCollection then
                // replaces the field instead of being filled in place.
                _MaterialSourceList = new ObservableCollection<MaterialSource>(m.MaterialSources.ToList<MaterialSource>());
            }
            IsLoading = false;
        }

        /// <summary>
        /// Operation formulas are keyed on code "047".
        /// </summary>
        public static ObservableCollection<OperationFormula> OperationFormulaList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("047")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("047")).FirstOrDefault();
                bool refresh = false;
				if (_operationFormulaList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// Example: stored 12:00, latest 11:59 gives CompareTo -1, so refresh stays
						// false and the cached formulas are returned.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadOperationFormulaList();
				}
                return _operationFormulaList;
            }
            // Setting null here makes the next get call LoadOperationFormulaList.
            set { _operationFormulaList = value; }
        }

        /// <summary>
        /// Loads the list of OperationFormula from the database using a OperationFormulaManager.
        /// </summary>
        public static void LoadOperationFormulaList() 
        {
            IsLoading = true;
            var OperationFormulaManager = ManagerFactory.GetInstance().GetManager<IOperationFormulaManager>();
            if (OperationFormulaManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            var list = OperationFormulaManager.FindAll();
            // The OperationFormula rows from FindAll become the contents of _operationFormulaList.
            ManagerUtil<OperationFormula>.ListToObsCollection(ref _operationFormulaList, list);
            if (CachedTableList != null)
            {

                // Entry "047" is read again after the formulas are loaded, so the stored timestamp
                // is at least as new as the data just read.
                var item2 = CachedTableManager.FindByCode("047");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Operation formula types are keyed on code "048".
        /// </summary>
        public static ObservableCollection<OperationFormulaType> OperationFormulaTypeList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("048")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("048")).FirstOrDefault();
                bool refresh = false;
				
				if (_operationFormulaTypeList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// A newer refreshable "048" entry is the only trigger for reloading a list
						// that is already filled.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						LoadOperationFormulaTypeList();
				}
                return _operationFormulaTypeList;
            }
            // Assigning does not mark CachedTableList, so a newer "048" entry can still replace
            // the assigned list on a later get.
            set { _operationFormulaTypeList = value; }
        }

        /// <summary>
        /// Loads the list of OperationFormulaType from the database using a OperationFormulaTypeManager.
        /// </summary>
        public static void LoadOperationFormulaTypeList() 
        {
            IsLoading = true;
            var OperationFormulaTypeManager = ManagerFactory.GetInstance().GetManager<IOperationFormulaTypeManager>();
            if (OperationFormulaTypeManager == null) return;
            var CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null) return;
            var list = OperationFormulaTypeManager.FindAll();
            // The helper receives _operationFormulaTypeList by ref and the fetched
            // OperationFormulaType rows.
            ManagerUtil<OperationFormulaType>.ListToObsCollection(ref _operationFormulaTypeList, list);
            if (CachedTableList != null)
            {

                // The "048" entry is synced in place when present and skipped when CachedTableList
                // holds no equal element.
                var item2 = CachedTableManager.FindByCode("048");
                if (item2 != null)
                {
                    var cachedTableIndex = CachedTableList.IndexOf(item2);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(item2);
                        CachedTableList.Insert(cachedTableIndex, item2);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Operation formula variable types are keyed on code "049" and reload through
        /// LoadOperationFormulaVariableTypeList.
        /// </summary>
        public static ObservableCollection<OperationFormulaVariableType> OperationFormulaVariableTypeList
        {
            get
            {
                var cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("049")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code
                    .Equals("049")).FirstOrDefault();
                bool refresh = false;
				
				if (_operationFormulaVariableTypeList != null){
						
					if((cachedTable2 != null)
							&& (cachedTable != null)) {
							
						
						if ((cachedTable2.Refreshable != null && (bool)cachedTable2.Refreshable)
								&& (cachedTable2.LastUpdate != null)) {
						// Example: latest 14:10 and stored 14:00 with Refreshable true gives
						// CompareTo 1, so the getter reloads before returning.
						if (cachedTable.LastUpdate == null
								|| ((DateTime)cachedTable2.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0) {
									refresh = true;
								} else {
									refresh = false;
								}
						}
					}
                }else{
						refresh = true;
				}
				
				if(refresh){
						// The loader is called inside the getter, so the reload happens before the
						// return below.
						LoadOperationFormulaVariableTypeList();
				}
                return _operationFormulaVariableTypeList;
            }
            // The setter only stores the value; a null forces a load on the next get.
            set { _operationFormulaVariableTypeList = value; }
        }

        #endregion

    }
}
