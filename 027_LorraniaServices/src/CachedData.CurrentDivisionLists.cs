/*
 * Keeps static, lazily loaded lists of locations, machines, operations, parties, shifts, sites,
 * users and supervisor users, mostly limited to the current user's division. Each property getter
 * compares two cached-table entries that share one code. One comes from CachedTableList and one
 * from LatestCachedTableList. The getter calls its Load method when the backing field is null or
 * when the LatestCachedTableList entry is refreshable and has a newer LastUpdate. Each Load method
 * gets its entity manager and the cached-table manager from ManagerFactory, fills the backing
 * field, and then puts a freshly fetched cached-table record back into CachedTableList at the same
 * position. The next staleness check then compares against that fresh record. IsLoading is set to
 * true at the start of a load and back to false at the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.Cache
{
    public partial class CachedData : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Locations of the current division, cached under code "034". The getter may call the
        /// service, so reading this property can block on a reload.
        /// </summary>
        public static ObservableCollection<Location> LocationFromCurrentDivisionList
        {
            get
            {
                // This code reads CachedTableList and LatestCachedTableList directly, so both
                // lists are expected to be set before the getter runs. Only the party getter
                // checks them for null first. If no entry with the code exists, FirstOrDefault
                // gives null.
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("034")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("034")).FirstOrDefault();
                var  needToLoad = false;
                // A null backing field always forces a load. This covers the first access and any
                // earlier assignment of null through the setter.
                if (_locationFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    // If either list has no entry for this code, an already loaded collection is
                    // kept as it is.
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        // A false or unset Refreshable, or a missing LastUpdate on the newer
                        // entry, never triggers a reload.
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            // A missing LastUpdate on the stored entry counts as older than any
                            // value. For example, 10:05 against 10:00 reloads, while 10:00 against
                            // 10:00 keeps the current list.
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    // The load runs in the getter itself, so the value returned below is the
                    // collection that was just filled.
                    LoadLocationFromCurrentDivisionList();
                }

                return _locationFromCurrentDivisionList;
            }
            // Only the field is assigned here, and no change notification is raised. Assigning
            // null makes the next get reload.
            set
            {
                _locationFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the locations for CurrentUserContext.CurrentDivision and then refreshes the "034"
        /// entry in CachedTableList. The getter above calls it, and it can also be called directly
        /// to force a reload.
        /// </summary>
        public static void LoadLocationFromCurrentDivisionList()
        {
            // IsLoading is raised before any service call, so observers can tell that a load is
            // under way.
            IsLoading = true;

            var locationManager = ManagerFactory.GetInstance().GetManager<ILocationManager>();

            // If no location manager is available, the method returns without touching the backing
            // field, so readers keep the previous collection.
            if (locationManager == null)
            {
                return;
            }

            // The cached-table manager is checked before any data is fetched, so a missing manager
            // also prevents the location list from being replaced.
            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // The division id is read at load time. Changing the current division by itself does
            // not invalidate this collection; only a null field or a newer entry for the code
            // does.
            var locationListFromWS = locationManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);

            // The backing field is passed by ref, so the helper can either fill the existing
            // collection or assign a new one to the field.
            ManagerUtil<Location>.ListToObsCollection(ref _locationFromCurrentDivisionList, locationListFromWS);

            // With no CachedTableList, the loaded data is kept but no cached-table entry is
            // updated.
            if (CachedTableList != null)
            {
                // Gets the current record for code "034" from the cached-table manager. This
                // record's LastUpdate is what the next getter compares against the entry from
                // LatestCachedTableList.
                var cachedTable = cachedTableManager.FindByCode("034");
                if (cachedTable != null)
                {
                    // IndexOf uses the element's equality to locate the matching entry. If it
                    // returns -1, nothing is replaced and no entry is added.
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        // Removing the entry and inserting the fetched one at the same index
                        // replaces it while keeping the order of the other entries.
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;     
        }

        /// <summary>
        /// Machines of the current division, cached under code "035". It uses the same staleness
        /// check as the location list.
        /// </summary>
        public static ObservableCollection<Machine> MachineFromCurrentDivisionList
        {
            get
            {
                // The same rules apply as in the location getter: both cache lists must be set,
                // and a missing entry keeps a loaded list.
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("035")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("035")).FirstOrDefault();
                var needToLoad = false;
                if (_machineFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            // A reload happens only when the newer entry's LastUpdate is later
                            // than the stored one, or when the stored one has no LastUpdate.
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadMachineFromCurrentDivisionList();
                }

                return _machineFromCurrentDivisionList;
            }
            set
            {
                _machineFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's machines and then swaps in the fresh "035" record. If a manager is
        /// missing, it returns early and the old list is kept.
        /// </summary>
        public static void LoadMachineFromCurrentDivisionList()
        {
            IsLoading = true;

            var machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();

            if (machineManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // The machine manager is asked for every machine of the division whose id is current
            // at the moment of the call.
            var machineListFromWS = machineManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<Machine>.ListToObsCollection(ref _machineFromCurrentDivisionList, machineListFromWS);

            if (CachedTableList != null)
            {
                // Swapping in the fetched record makes the next getter see the newer LastUpdate,
                // so a second reload does not happen for the same change.
                var cachedTable = cachedTableManager.FindByCode("035");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Operations of the current division, cached under code "046".
        /// </summary>
        public static ObservableCollection<Operation> OperationFromCurrentDivisionList
        {
            get
            {
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("046")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("046")).FirstOrDefault();
                var needToLoad = false;
                if (_operationFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        // A non-refreshable entry keeps the loaded operations even when its
                        // LastUpdate is newer.
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadOperationFromCurrentDivisionList();
                }

                return _operationFromCurrentDivisionList;
            }
            set
            {
                _operationFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's operations through IOperationManager and then refreshes the "046"
        /// entry in CachedTableList.
        /// </summary>
        public static void LoadOperationFromCurrentDivisionList()
        {
            IsLoading = true;

            var operationManager = ManagerFactory.GetInstance().GetManager<IOperationManager>();

            if (operationManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // The result replaces the cached operations through the ref call on the next line.
            var operationListFromWS = operationManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<Operation>.ListToObsCollection(ref _operationFromCurrentDivisionList, operationListFromWS);

            if (CachedTableList != null)
            {
                // The record is found by the same code the getter uses. A mismatch between the two
                // codes would stop the stored entry from being refreshed.
                var cachedTable = cachedTableManager.FindByCode("046");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Parties of the current division, cached under code "051". Unlike the other getters, this
        /// one first checks that both cache lists exist.
        /// </summary>
        public static ObservableCollection<Party> PartyFromCurrentDivisionList
        {
            get
            {
                var needToLoad = false;
                // If either cache list is missing, a load is forced even when parties are already
                // loaded, so every read reloads until both lists are set.
                if (CachedTableList == null || LatestCachedTableList == null)
                {
                    needToLoad = true;
                }
                
                if (!needToLoad)
                {
                    // These lookups run only when both lists are non-null.
                    var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("051")).FirstOrDefault();
                    var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("051")).FirstOrDefault();

                    // With parties already loaded, the usual rule applies: reload only for a
                    // refreshable entry with a newer LastUpdate.
                    if (_partyFromCurrentDivisionList != null)
                    {
                        if (cachedTableFromWS != null && cachedTableFromInDB != null)
                        {
                            if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                            {
                                if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                                {
                                    needToLoad = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No parties have been loaded yet, so a load is needed whatever the
                        // entries say.
                        needToLoad = true;
                    }
                }

                if (needToLoad)
                {
                    LoadPartyFromCurrentDivisionList();
                }

                return _partyFromCurrentDivisionList;
            }
            set
            {
                _partyFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's parties through IPartyManager and then refreshes the "051" entry. A
        /// missing manager returns early and leaves the current collection.
        /// </summary>
        public static void LoadPartyFromCurrentDivisionList()
        {
            IsLoading = true;

            var partyManager = ManagerFactory.GetInstance().GetManager<IPartyManager>();
            
            if (partyManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // This call is FindByDivisionId, not the FindAllByDivisionId used for locations,
            // machines, operations and sites.
            var partyListFromWS = partyManager.FindByDivisionId(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<Party>.ListToObsCollection(ref _partyFromCurrentDivisionList, partyListFromWS);

            // When CachedTableList is null, as the getter allows, the parties are still loaded but
            // no cached-table entry is refreshed.
            if (CachedTableList != null)
            {
                var cachedTable = cachedTableManager.FindByCode("051");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// All shifts, not filtered by division. This shares code "072" with
        /// ShiftListFromCurrentDivision, so a newer "072" entry marks both as stale.
        /// </summary>
        public static ObservableCollection<Shift> ShiftList
        {
            get
            {
                // Code "072" is also read by the division shift getter. Whichever property reloads
                // first swaps in the fresh record, which can make the other property's next check
                // see no newer update.
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("072")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("072")).FirstOrDefault();
                var needToLoad = false;
                if (_shiftList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadShiftList();
                }

                return _shiftList;
            }
            set
            {
                _shiftList = value;
            }
        }
        /// <summary>
        /// Loads every shift through FindAll and then refreshes the "072" entry in CachedTableList.
        /// </summary>
        public static void LoadShiftList()
        {
            IsLoading = true;

            var shiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();
            
            if (shiftManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // No division id is passed here, so this list stays the same after a division change.
            var shiftListFromWS = shiftManager.FindAll();

            ManagerUtil<Shift>.ListToObsCollection(ref _shiftList, shiftListFromWS);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableManager.FindByCode("072");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Shifts of the current division, kept in a separate field from ShiftList but checked
        /// against the same "072" entries.
        /// </summary>
        public static ObservableCollection<Shift> ShiftListFromCurrentDivision
        {
            get
            {
                // This uses the same code as ShiftList, so both properties follow one update
                // signal.
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("072")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("072")).FirstOrDefault();
                var needToLoad = false;
                if (_shiftFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadShiftListFromCurrentDivision();
                }

                return _shiftFromCurrentDivisionList;
            }
            set
            {
                _shiftFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's shifts through FindByDivision and then swaps in the fresh "072"
        /// record.
        /// </summary>
        public static void LoadShiftListFromCurrentDivision()
        {
            IsLoading = true;

            var shiftManager = ManagerFactory.GetInstance().GetManager<IShiftManager>();
            
            if (shiftManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // The division id is read at call time, as in the other division loads.
            var shiftListFromWS = shiftManager.FindByDivision(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<Shift>.ListToObsCollection(ref _shiftFromCurrentDivisionList, shiftListFromWS);

            if (CachedTableList != null)
            {
                // This refreshes the same entry that LoadShiftList refreshes, so either load
                // updates the LastUpdate that both getters compare.
                var cachedTable = cachedTableManager.FindByCode("072");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Sites of the current division, cached under code "075".
        /// </summary>
        public static ObservableCollection<Site> SiteFromCurrentDivisionList
        {
            get
            {
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("075")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("075")).FirstOrDefault();
                var needToLoad = false;
                if (_siteFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            // A newer LastUpdate in LatestCachedTableList, or none stored locally,
                            // triggers the reload below.
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadSiteFromCurrentDivisionList();
                }

                return _siteFromCurrentDivisionList;
            }
            set
            {
                _siteFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's sites through ISiteManager and then refreshes the "075" entry. It
        /// returns early, keeping the old list, if either manager is missing.
        /// </summary>
        public static void LoadSiteFromCurrentDivisionList()
        {
            IsLoading = true;

            var siteManager = ManagerFactory.GetInstance().GetManager<ISiteManager>();

            if (siteManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // The fetched sites are copied into the backing field by the helper on the next line.
            var siteListFromWS = siteManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<Site>.ListToObsCollection(ref _siteFromCurrentDivisionList, siteListFromWS);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableManager.FindByCode("075");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Users of the current division, cached under code "084".
        /// SupervisorUserFromCurrentDivisionList shares this code, so one newer entry marks both as
        /// stale.
        /// </summary>
        public static ObservableCollection<User> UserFromCurrentDivisionList
        {
            get
            {
                // Reading "084" here and in the supervisor getter means a reload by either one
                // swaps in the fresh record that the other also compares against.
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("084")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("084")).FirstOrDefault();
                var needToLoad = false;
                if (_userFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadUserFromCurrentDivisionList();
                }

                return _userFromCurrentDivisionList;
            }
            set
            {
                _userFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's users through FindByDivisionId and then refreshes the "084" entry
        /// in CachedTableList.
        /// </summary>
        public static void LoadUserFromCurrentDivisionList()
        {
            IsLoading = true;

            var userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            
            if (userManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // The whole user list of the division is fetched here; the supervisor subset comes
            // from a separate call below.
            var userListFromWS = userManager.FindByDivisionId(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<User>.ListToObsCollection(ref _userFromCurrentDivisionList, userListFromWS);

            if (CachedTableList != null)
            {
                var cachedTable = cachedTableManager.FindByCode("084");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Supervisor users of the current division, kept apart from the full user list but
        /// following the same "084" entries.
        /// </summary>
        public static ObservableCollection<User> SupervisorUserFromCurrentDivisionList
        {
            get
            {
                // The same staleness rule as the other getters applies, using the code shared with
                // UserFromCurrentDivisionList.
                var cachedTableFromInDB = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("084")).FirstOrDefault();
                var cachedTableFromWS = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("084")).FirstOrDefault();
                var needToLoad = false;
                if (_supervisorUserFromCurrentDivisionList == null)
                {
                    needToLoad = true;
                }
                else
                {
                    if (cachedTableFromWS != null && cachedTableFromInDB != null)
                    {
                        if (cachedTableFromWS.Refreshable is true && cachedTableFromWS.LastUpdate != null)
                        {
                            if (cachedTableFromInDB.LastUpdate == null || cachedTableFromWS.LastUpdate > cachedTableFromInDB.LastUpdate)
                            {
                                needToLoad = true;
                            }
                        }
                    }
                }

                if (needToLoad)
                {
                    LoadSupervisorUserFromCurrentDivisionList();
                }

                return _supervisorUserFromCurrentDivisionList;
            }
            set
            {
                _supervisorUserFromCurrentDivisionList = value;
            }
        }
        /// <summary>
        /// Loads the division's supervisor users through IUserManager and then swaps in the fresh
        /// "084" record.
        /// </summary>
        public static void LoadSupervisorUserFromCurrentDivisionList()
        {
            IsLoading = true;

            var userManager = ManagerFactory.GetInstance().GetManager<IUserManager>();

            if (userManager == null)
            {
                return;
            }

            var cachedTableManager =
                          ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
            {
                return;
            }

            // FindSupervisorUserByDivisionId returns the supervisor subset, which is stored in its
            // own field so the full user list is not changed.
            var supervisorUserListFromWS = userManager.FindSupervisorUserByDivisionId(CurrentUserContext.CurrentDivision.Id);

            ManagerUtil<User>.ListToObsCollection(ref _supervisorUserFromCurrentDivisionList, supervisorUserListFromWS);

            if (CachedTableList != null)
            {
                // This refreshes the same entry that LoadUserFromCurrentDivisionList refreshes.
                var cachedTable = cachedTableManager.FindByCode("084");
                if (cachedTable != null)
                {
                    int cachedTableIndex = CachedTableList.IndexOf(cachedTable);
                    if (cachedTableIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(cachedTableIndex, cachedTable);
                    }
                }
            }
            // IsLoading is cleared only here, after the entity list and the cached-table entry
            // have both been handled.
            IsLoading = false;
        }              
        #endregion
    }
}
