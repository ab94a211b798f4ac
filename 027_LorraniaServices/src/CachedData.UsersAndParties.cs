/*
 * Keeps static, lazily loaded caches of users, parties, sites, work centers, cells, days off,
 * departments and general ledger accounts, each tied to a cached-table code. Every property getter
 * compares the locally held entry for its code in CachedTableList with the matching entry in
 * LatestCachedTableList and calls its Load method when the backing field is null or the latest
 * entry is refreshable and newer. Each Load method raises IsLoading, fetches records through a
 * manager from ManagerFactory, copies them into the backing collection, then swaps in a freshly
 * fetched CachedTable for the same code. That swap moves the local timestamp forward, so the next
 * getter call keeps the collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;
using System.Linq;

namespace Lorrania.Services.Cache {
    public partial class CachedData : INotifyPropertyChanged {

        #region Latest Cached Tables
        /// <summary>
        /// Returns the cached users under code "084", reloading first when needed. The getter
        /// decides this itself, so callers need not call LoadUserList; they just read the property
        /// and may trigger a fetch from the manager.
        /// </summary>
        public static ObservableCollection<User> UserList {
            get {
                bool proceed = false;
                // The local entry records when the cache was last filled; the latest entry holds
                // the timestamp to compare it with. FirstOrDefault yields null when a code is
                // absent from either list.
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("084")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("084")).FirstOrDefault();
                // A null backing field always forces a load, whatever the table entries say, so
                // the first read fills the cache.
                if (_userList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        // Refreshable is compared with true, so a false or unset flag keeps the
                        // current collection. A latest entry with no LastUpdate also never
                        // triggers a reload, and neither does a missing entry in either list.
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                // Only a strictly newer latest timestamp triggers a reload. For
                                // example, latest 10:05 against local 10:00 gives CompareTo 1 and
                                // reloads, while equal times give 0 and keep the collection.
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                // A local entry with no timestamp counts as stale, so any
                                // refreshable latest entry with a timestamp forces a load.
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }

                // Runs the loader, which replaces _userList, before the field is returned. The
                // caller therefore gets the refreshed collection on this same call.
                if (proceed) {
                    LoadUserList();
                }

                return _userList;
            }
            // Assigning bypasses the freshness checks. Assigning null makes the next read reload
            // from the manager.
            set {
                _userList = value;
            }
        }//UserList

        /// <summary>
        /// Refills _userList from the user manager and then refreshes the "084" entry in
        /// CachedTableList. The same pattern is used by every loader below.
        /// </summary>
        public static void LoadUserList() {
            IsLoading = true;

            // If either manager cannot be resolved, the method returns early and the collection
            // and table list are left as they were.
            IUserManager userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            if (userManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // Takes every user the manager returns, with no division filter.
            List<User> userList1 = userManager.FindAll();
            // The field is passed by ref, so the helper can fill the existing collection or assign
            // a new one to _userList.
            ManagerUtil<User>.ListToObsCollection(ref _userList, userList1);

            // Re-reads the "084" entry from the cached table manager so the local copy carries the
            // timestamp the data now matches. The getter then compares against that timestamp and
            // does not reload again until the latest timestamp moves past it.
            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("084");
                if (cachedTable != null) {
                    // IndexOf and Remove locate the entry by equality with the freshly fetched
                    // object. The refreshed entry goes back in at the same position; when no match
                    // is found, nothing is changed.
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            // Cleared only on the path that reaches the end of the method.
            IsLoading = false;
        }//LoadUserList


        /// <summary>
        /// Returns all parties under code "051", using the same freshness rules as UserList.
        /// </summary>
        public static ObservableCollection<Party> PartyList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("051")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("051")).FirstOrDefault();
                if (_partyList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadPartyList();
                }
                return _partyList;
            }
            set {
                _partyList = value;
            }
        }
        /// <summary>
        /// Loads every party from the party manager into _partyList and refreshes the "051" entry
        /// in CachedTableList.
        /// </summary>
        public static void LoadPartyList() {
            IsLoading = true;

            IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            if (partyManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // FindAll is used here, so inactive parties are included, unlike PartyActiveList.
            List<Party> partyList1 = partyManager.FindAll();
            ManagerUtil<Party>.ListToObsCollection(ref _partyList, partyList1);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("051");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadPartyList


        /// <summary>
        /// Returns only active parties. It shares code "051" with PartyList, so both getters
        /// compare against the same local entry, and a load through either one moves the timestamp
        /// the other sees.
        /// </summary>
        public static ObservableCollection<Party> PartyActiveList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("051")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("051")).FirstOrDefault();
                if (_partyActiveList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadPartyActiveList();
                }
                return _partyActiveList;
            }
            set {
                _partyActiveList = value;
            }
        }
        /// <summary>
        /// Loads active parties into _partyActiveList and then refreshes the shared "051" entry.
        /// </summary>
        public static void LoadPartyActiveList() {
            IsLoading = true;

            IPartyManager partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            if (partyManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // FindAllActive narrows the result; the filtering is done by the manager, not here.
            List<Party> partyList1 = partyManager.FindAllActive();
            ManagerUtil<Party>.ListToObsCollection(ref _partyActiveList, partyList1);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("051");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadPartyActiveList


        /// <summary>
        /// Returns all sites under code "075", with the same reload rules as the other getters.
        /// </summary>
        public static ObservableCollection<Site> SiteList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("075")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("075")).FirstOrDefault();
                if (_siteList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadSiteList();
                }
                return _siteList;
            }
            set {
                _siteList = value;
            }
        }
        /// <summary>
        /// Loads every site from the site manager into _siteList and refreshes the "075" entry.
        /// </summary>
        public static void LoadSiteList() {
            IsLoading = true;

            ISiteManager siteManager = ManagerFactory.GetInstance().GetManager<ISiteManager>();
            if (siteManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            List<Site> siteList1 = siteManager.FindAll();
            ManagerUtil<Site>.ListToObsCollection(ref _siteList, siteList1);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("075");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadSiteList


        /// <summary>
        /// Returns the work centers of the current division under code "088". Only the table
        /// timestamp drives a reload, so a change of CurrentDivision alone does not refill this
        /// collection.
        /// </summary>
        public static ObservableCollection<WorkCenter> WorkCenterList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("088")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("088")).FirstOrDefault();
                if (_workCenterList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadWorkCenterList();
                }
                return _workCenterList;
            }
            set {
                _workCenterList = value;
            }
        }
        /// <summary>
        /// Loads work centers for CurrentUserContext.CurrentDivision into _workCenterList and
        /// refreshes the "088" entry.
        /// </summary>
        public static void LoadWorkCenterList() {
            IsLoading = true;

            IWorkCenterManager workCenterManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            if (workCenterManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // The division id is read when the load runs, so the collection reflects whichever
            // division was current at that moment.
            List<WorkCenter> workCenterList1 = workCenterManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);
            ManagerUtil<WorkCenter>.ListToObsCollection(ref _workCenterList, workCenterList1);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("088");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadWorkCenterList


        /// <summary>
        /// Returns the cells whose DivisionFK matches the current division, under code "123".
        /// </summary>
        public static ObservableCollection<Cell> CellFromCurrentDivisionList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("123")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("123")).FirstOrDefault();
                if (_cellFromCurrentDivisionList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadCellFromCurrentDivisionList();
                }
                return _cellFromCurrentDivisionList;
            }
            set {
                _cellFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Builds _cellFromCurrentDivisionList from the CellList property rather than from a
        /// manager query, then refreshes the "123" entry. The cell manager is fetched here only for
        /// its null check.
        /// </summary>
        public static void LoadCellFromCurrentDivisionList() {
            IsLoading = true;

            ICellManager cellManager = ManagerFactory.GetInstance().GetManager<ICellManager>();
            if (cellManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // Filters in memory by comparing each cell's DivisionFK with the current division id.
            // For example, cells in divisions 3, 5 and 3 with division 3 current yield the first
            // and third cells, in their original order.
            List<Cell> cellList = CellList.Where(cell1 => cell1.DivisionFK == CurrentUserContext.CurrentDivision.Id).ToList();
            ManagerUtil<Cell>.ListToObsCollection(ref _cellFromCurrentDivisionList, cellList);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("123");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);

                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadCellFromCurrentDivisionList


        /// <summary>
        /// Returns the days off of the current division under code "016".
        /// </summary>
        public static ObservableCollection<DaysOff> DaysOffFromCurrentDivisionList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("016")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("016")).FirstOrDefault();
                if (_daysOffFromCurrentDivisionList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadDaysOffFromCurrentDivisionList();
                }
                return _daysOffFromCurrentDivisionList;
            }
            set {
                _daysOffFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads days off through the days-off manager for the current division and refreshes the
        /// "016" entry.
        /// </summary>
        public static void LoadDaysOffFromCurrentDivisionList() {
            IsLoading = true;

            IDaysOffManager daysOffManager = ManagerFactory.GetInstance().GetManager<IDaysOffManager>();
            if (daysOffManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // The division filter is applied by the manager through FindByDivisionId, not in
            // memory as for cells and departments.
            List<DaysOff> daysOffList1 = daysOffManager.FindByDivisionId(CurrentUserContext.CurrentDivision.Id);
            ManagerUtil<DaysOff>.ListToObsCollection(ref _daysOffFromCurrentDivisionList, daysOffList1);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("016");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadDaysOffFromCurrentDivisionList


        /// <summary>
        /// Returns the departments of the current division under code "017".
        /// </summary>
        public static ObservableCollection<Department> DepartmentFromCurrentDivisionList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("017")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("017")).FirstOrDefault();
                if (_departmentFromCurrentDivisionList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadDepartmentFromCurrentDivisionList();
                }
                return _departmentFromCurrentDivisionList;
            }
            set {
                _departmentFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Builds _departmentFromCurrentDivisionList by filtering the DepartmentList property in
        /// memory, then refreshes the "017" entry. The department manager is fetched only for its
        /// null check.
        /// </summary>
        public static void LoadDepartmentFromCurrentDivisionList() {
            IsLoading = true;

            IDepartmentManager departmentManager = ManagerFactory.GetInstance().GetManager<IDepartmentManager>();
            if (departmentManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            // Keeps the departments whose DivisionFK equals the current division id, in the order
            // DepartmentList holds them.
            List<Department> departmentList = DepartmentList.Where(department1 => department1.DivisionFK == CurrentUserContext.CurrentDivision.Id).ToList();
            ManagerUtil<Department>.ListToObsCollection(ref _departmentFromCurrentDivisionList, departmentList);

            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("017");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadDepartmentFromCurrentDivisionList


        /// <summary>
        /// Returns the general ledger accounts of the current division under code "025", sorted by
        /// account type code.
        /// </summary>
        public static ObservableCollection<GeneralLedgerAccount> GeneralLedgerAccountFromCurrentDivisionList {
            get {
                bool proceed = false;
                CachedTable cachedTable = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("025")).FirstOrDefault();
                CachedTable cachedTableLatest = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("025")).FirstOrDefault();
                if (_generalLedgerAccountFromCurrentDivisionList != null) {
                    if (cachedTableLatest != null && cachedTable != null) {
                        if (cachedTableLatest.Refreshable == true && cachedTableLatest.LastUpdate != null) {
                            if (cachedTable.LastUpdate != null) {
                                if ((((DateTime)cachedTableLatest.LastUpdate).CompareTo((DateTime)cachedTable.LastUpdate) > 0)) {
                                    proceed = true;
                                }
                            }
                            else {
                                proceed = true;
                            }
                        }
                    }
                }
                else {
                    proceed = true;
                }
                if (proceed) {
                    LoadGeneralLedgerAccountFromCurrentDivisionList();
                }
                return _generalLedgerAccountFromCurrentDivisionList;
            }
            set {
                _generalLedgerAccountFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's general ledger accounts, sorts them, copies them into the backing
        /// field and refreshes the "025" entry.
        /// </summary>
        public static void LoadGeneralLedgerAccountFromCurrentDivisionList() {
            IsLoading = true;

            IGeneralLedgerAccountManager generalLedgerAccountManager = ManagerFactory.GetInstance().GetManager<IGeneralLedgerAccountManager>();
            if (generalLedgerAccountManager == null) {
                return;
            }
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) {
                return;
            }
            List<GeneralLedgerAccount> generalLedgerAccountList1 = generalLedgerAccountManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);
            // OrderBy is a stable sort, so accounts with the same type code keep the order the
            // manager returned. For example, types B, A, B come out as A, then both B accounts in
            // their original order.
            generalLedgerAccountList1 = generalLedgerAccountList1.OrderBy(generalLedgerAccount1 => generalLedgerAccount1.GeneralLedgerAccountType.Code).ToList();
            ManagerUtil<GeneralLedgerAccount>.ListToObsCollection(ref _generalLedgerAccountFromCurrentDivisionList, generalLedgerAccountList1);

            // The refresh of the table entry runs after the sorted list is stored, as in the other
            // loaders, so the timestamp only moves once the collection has been replaced.
            if (CachedTableList != null) {
                CachedTable cachedTable = cachedTableManager.FindByCode("025");
                if (cachedTable != null) {
                    int index = CachedTableList.IndexOf(cachedTable);
                    if (index >= 0) {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(index, cachedTable);
                    }
                }
            }

            IsLoading = false;
        }//LoadGeneralLedgerAccountFromCurrentDivisionList
        #endregion Latest Cached Tables
    }
}
