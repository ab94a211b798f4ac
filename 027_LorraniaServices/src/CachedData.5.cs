using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lorrania.BusinessObjects;

namespace Lorrania.Services
{
    public partial class CachedData : INotifyPropertyChanged
    {
        #region Properties

        public ObservableCollection<LookupTableType> LookupTableTypeList 
        { 
            get 
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                        {
                            return cachedTable1.Code.Equals("139");
                        }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                        {
                            return cachedTable1.Code.Equals("139");
                        }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._lookupTableTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadLookupTableTypeList();
                }

                // return cached data
                return _lookupTableTypeList;
            }
            set
            {
                this._lookupTableTypeList = value;
            }
        }

        public void LoadLookupTableTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.ILookupTableTypeManager lookupTableTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ILookupTableTypeManager>();

            if (lookupTableTypeManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<LookupTableType> orderedObj = lookupTableTypeManager.FindAll();

            // store to cached data
            ManagerUtil<LookupTableType>.ListToObsCollection(ref this._lookupTableTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("139");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }


        public ObservableCollection<LookupTableValue> LookupTableValueList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("140");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("140");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._lookupTableValueList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadLookupTableValueList();
                }

                // return cached data
                return _lookupTableValueList;
            }
            set
            {
                this._lookupTableValueList = value;
            }
        }

        public void LoadLookupTableValueList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.ILookupTableValueManager lookupTableValueManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ILookupTableValueManager>();

            if (lookupTableValueManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<LookupTableValue> orderedObj = lookupTableValueManager.FindAll();

            // store to cached data
            ManagerUtil<LookupTableValue>.ListToObsCollection(ref this._lookupTableValueList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("140");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;

        }

        public ObservableCollection<MachineAvailability> MachineAvailabilityList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("036");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("036");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineAvailabilityList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineAvailabilityList();
                }

                // return cached data
                return _machineAvailabilityList;
            }
            set
            {
                this._machineAvailabilityList = value;
            }
        }

        public void LoadMachineAvailabilityList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineAvailabilityManager machineAvailabilityManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineAvailabilityManager>();

            if (machineAvailabilityManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineAvailability> orderedObj = machineAvailabilityManager.FindAll();

            // store to cached data
            ManagerUtil<MachineAvailability>.ListToObsCollection(ref this._machineAvailabilityList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("036");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }

        public ObservableCollection<MachineCategory> MachineCategoryList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("037");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("037");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineCategoryList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineCategoryList();
                }

                // return cached data
                return _machineCategoryList;
            }
            set
            {
                this._machineCategoryList = value;
            }
        }

        public void LoadMachineCategoryList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineCategoryManager machineCategoryManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineCategoryManager>();

            if (machineCategoryManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineCategory> orderedObj = machineCategoryManager.FindAll();

            // store to cached data
            ManagerUtil<MachineCategory>.ListToObsCollection(ref this._machineCategoryList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("037");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }

        public ObservableCollection<MachineMaintenanceCycleType> MachineMaintenanceCycleTypeList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("038");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("038");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineMaintenanceCycleTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineMaintenanceCycleTypeList();
                }

                // return cached data
                return _machineMaintenanceCycleTypeList;
            }
            set
            {
                this._machineMaintenanceCycleTypeList = value;
            }
        }

        public void LoadMachineMaintenanceCycleTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineMaintenanceCycleTypeManager machineMaintenanceCycleTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineMaintenanceCycleTypeManager>();

            if (machineMaintenanceCycleTypeManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineMaintenanceCycleType> orderedObj = machineMaintenanceCycleTypeManager.FindAll();

            // store to cached data
            ManagerUtil<MachineMaintenanceCycleType>.ListToObsCollection(ref this._machineMaintenanceCycleTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("038");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }

        public ObservableCollection<MachineMaintenancePriority> MachineMaintenancePriorityList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("039");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("039");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineMaintenancePriorityList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineMaintenancePriorityList();
                }

                // return cached data
                return _machineMaintenancePriorityList;
            }
            set
            {
                this._machineMaintenancePriorityList = value;
            }
        }

        public void LoadMachineMaintenancePriorityList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineMaintenancePriorityManager machineMaintenancePriorityManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineMaintenancePriorityManager>();

            if (machineMaintenancePriorityManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineMaintenancePriority> orderedObj = machineMaintenancePriorityManager.FindAll();

            // store to cached data
            ManagerUtil<MachineMaintenancePriority>.ListToObsCollection(ref this._machineMaintenancePriorityList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("039");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }

        public ObservableCollection<MachineSetupType> MachineSetupTypeList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("147");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("147");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineSetupTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineSetupTypeList();
                }

                // return cached data
                return _machineSetupTypeList;
            }
            set
            {
                this._machineSetupTypeList = value;
            }
        }

        public void LoadMachineSetupTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineSetupTypeManager machineSetupTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineSetupTypeManager>();

            if (machineSetupTypeManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineSetupType> orderedObj = machineSetupTypeManager.FindAll();

            // store to cached data
            ManagerUtil<MachineSetupType>.ListToObsCollection(ref this._machineSetupTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("147");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }

        public ObservableCollection<MachineUsageReadingType> MachineUsageReadingTypeList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("126");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("126");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineUsageReadingTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineUsageReadingTypeList();
                }

                // return cached data
                return _machineUsageReadingTypeList;
            }
            set
            {
                this._machineUsageReadingTypeList = value;
            }
        }

        public void LoadMachineUsageReadingTypeList()
        {
            IsLoading = true;

            // Fetch new data from database
            Maintenance.Service.IMachineUsageReadingTypeManager machineUsageReadingTypeManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IMachineUsageReadingTypeManager>();

            if (machineUsageReadingTypeManager == null)
            {
                return;
            }

            Maintenance.Service.ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // Finds all from database                
            List<MachineUsageReadingType> orderedObj = machineUsageReadingTypeManager.FindAll();

            // store to cached data
            ManagerUtil<MachineUsageReadingType>.ListToObsCollection(ref this._machineUsageReadingTypeList, orderedObj);

            // Update the cached table                
            if (CachedTableList != null)
            {
                CachedTable cachedTable = cachedTableManager.FindByCode("126");
                if (cachedTable != null)
                {
                    int i = CachedTableList.IndexOf(cachedTable);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(i, cachedTable);
                    }
                }
            }

            IsLoading = false;


        }

        public Schedule ScheduleWhiteBoard
        {
            get
            {
                if (this._scheduleWhiteBoard == null)
                {
                    WorkOrders.Service.IScheduleManager manager = ManagerFactory.GetInstance().GetManager<WorkOrders.Service.IScheduleManager>();
                    this._scheduleWhiteBoard = manager.FindByScheduleType("001");
                }
                return this._scheduleWhiteBoard;
            }
            set
            {
                this._scheduleWhiteBoard = value;
            }
        }

        public Schedule ScheduleCell
        {
            get
            {
                if (this._scheduleCell == null)
                {
                    WorkOrders.Service.IScheduleManager manager = ManagerFactory.GetInstance().GetManager<WorkOrders.Service.IScheduleManager>();
                    this._scheduleCell = manager.FindByScheduleType("003");
                }
                return this._scheduleCell;
            }
            set
            {
                this._scheduleCell = value;
            }
        }

        public ScheduleType ScheduleTypeWhiteboard
        {
            get
            {
                if (this._scheduleTypeWhiteboard == null)
                {
                    if (this.ScheduleTypeList != null)
                    {
                        foreach (ScheduleType st in this.ScheduleTypeList)
                        {
                            if (st.Code == ScheduleType.WhiteBoardCode)
                                this._scheduleTypeWhiteboard = st;
                        }
                    }
                }
                return this._scheduleTypeWhiteboard;
            }
            set
            {
                this._scheduleTypeWhiteboard = value;
            }
        }

        public ScheduleType ScheduleTypeCell
        {
            get
            {
                if (this._scheduleTypeCell == null)
                {
                    if (this.ScheduleTypeList != null)
                    {
                        foreach (ScheduleType st in this.ScheduleTypeList)
                        {
                            if (st.Code == ScheduleType.CellScheduleCode)
                                this._scheduleTypeCell = st;
                        }
                    }
                }
                return this._scheduleTypeCell;
            }
            set
            {
                this._scheduleTypeCell = value;
            }
        }

        public ScheduleType ScheduleTypeGlobal
        {
            get
            {
                if (this._scheduleTypeGlobal == null)
                {
                    if (this.ScheduleTypeList != null)
                    {
                        foreach (ScheduleType st in this.ScheduleTypeList)
                        {
                            if (st.Code == ScheduleType.GlobalScheduleCode)
                                this._scheduleTypeGlobal = st;
                        }
                    }
                }
                return this._scheduleTypeGlobal;
            }
            set
            {
                this._scheduleTypeGlobal = value;
            }
        }

        public ObservableCollection<MachineMaintenanceScheduleType> MachineMaintenanceScheduleTypeList
        {
            get
            {
                CachedTable cachedTable = CachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("041");
                    }).FirstOrDefault();
                CachedTable latestCachedTable = LatestCachedTableList.Where(
                    (cachedTable1) =>
                    {
                        return cachedTable1.Code.Equals("041");
                    }).FirstOrDefault();

                bool fetch = false;

                // Check if it already loaded from the database
                if (this._machineMaintenanceScheduleTypeList != null)
                {
                    // Whenever CachedTable is not the same as the latestCachedTable, fetch from database
                    // Also, checked if the CachedTable is marked as Refreshable, that's if admin forced to reload the data
                    if (latestCachedTable != null && cachedTable != null)
                    {                        
                        if (latestCachedTable.Refreshable == true &&
                            latestCachedTable.LastUpdate != null)
                        {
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
                    fetch = true;
                }

                // Fetch new data from database
                if (fetch == true)
                {
                    LoadMachineMaintenanceScheduleTypeList();
                }

                // return cached data
                return _machineMaintenanceScheduleTypeList;
            }
            set
            {
                this._machineMaintenanceScheduleTypeList = value;
            }
        }
        #endregion
    }
}
