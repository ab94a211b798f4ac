/*
 * Keeps nine static lookup lists in memory and reloads each one only when the cache bookkeeping
 * shows it is stale. Every list follows one pattern. Its property getter compares the entry for
 * the list's code in CachedTableList with the entry for the same code in LatestCachedTableList. It
 * calls the matching Load method when the backing field is null, or when the latest entry is
 * refreshable and newer. That method reads all rows through a manager from ManagerFactory, copies
 * them into the backing ObservableCollection and puts a freshly read entry back at the same
 * position in CachedTableList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.WorkOrders.Service;
using System.Linq;
using System.ComponentModel;

namespace Lorrania.Services.Cache {
    public partial class CachedData : INotifyPropertyChanged {
        /// <summary>
        /// Returns the cached kit component show types, loading them first when none are held yet
        /// or when the latest entry for code "032" is newer than the one recorded at the last load.
        /// </summary>
        public static ObservableCollection<KitComponentsShowType> KitComponentsShowTypeList {
            get {
                // The entry recorded at the last load. This code string must match the one used in
                // LoadKitComponentsShowTypeList, or the getter and the loader track different
                // entries.
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("032")).FirstOrDefault();
                // The most recently known entry for the same code; comparing it with the recorded
                // one is what decides staleness.
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("032")).FirstOrDefault();
                Boolean loadList = false;
                if (_kitComponentsShowTypeList != null) {
                    // Reloads a held list only when both entries exist, the latest is refreshable
                    // and the latest has a timestamp that is the first known one or a later one.
                    // Refreshable must compare equal to true. Example: recorded LastUpdate T and
                    // latest T plus five minutes gives CompareTo a positive result, so the list
                    // reloads. Equal timestamps give zero and keep the held list. If either entry
                    // is missing, a held list is returned unchanged.
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                // The load refills the backing field, so the return below yields the reloaded
                // rows.
                if (loadList)
                    LoadKitComponentsShowTypeList();
                return _kitComponentsShowTypeList;
            }
            // Writes the backing field without loading. Assigning null makes the next get load
            // from the manager; a non-null value is kept until the bookkeeping marks this code
            // stale.
            set {
                _kitComponentsShowTypeList = value;
            }
        }

        /// <summary>
        /// Reads every kit component show type through its manager and records the current cache
        /// entry for code "032". The getter calls it after a positive staleness check, and callers
        /// can also call it directly to force a reload.
        /// </summary>
        public static void LoadKitComponentsShowTypeList() {
            // Set at the start of the load and set back to false as the method's last step.
            IsLoading = true;
            var kitComponentsShowTypeManager = ManagerFactory.GetInstance().GetManager<IKitComponentsShowTypeManager>();
            // Without this manager there is nothing to read, so the method stops before it touches
            // the list or the bookkeeping.
            if (kitComponentsShowTypeManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // Rows keep the order FindAll returns them in; only the import/export type and item
            // type lists are sorted.
            List<KitComponentsShowType> context = kitComponentsShowTypeManager.FindAll();
            // Passed by reference so the helper can fill or replace the static backing field that
            // the property returns.
            ManagerUtil<KitComponentsShowType>.ListToObsCollection(ref _kitComponentsShowTypeList, context);

            // The bookkeeping is updated only when CachedTableList exists; otherwise the rows are
            // loaded and no entry is refreshed.
            if (CachedTableList != null) {
                // Read fresh from the manager, so it carries the current LastUpdate for this code.
                var temp = cachedTableManager.FindByCode("032");
                if (temp != null) {
                    // IndexOf finds the stored entry that is equal to the fresh one. A negative
                    // result means no match is held, and CachedTableList stays as it is.
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        // Removing the stored entry and inserting the fresh one at the same index
                        // brings in its LastUpdate and keeps every position in CachedTableList the
                        // same. The next getter call then compares the latest entry with this one
                        // and does not reload again for the same timestamp.
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the import/export types, tracked under code "146" with the same staleness rule
        /// as the other lists.
        /// </summary>
        public static ObservableCollection<ImportExportType> ImportExportTypeList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("146")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("146")).FirstOrDefault();
                Boolean loadList = false;
                // A null backing field always loads. A held list reloads only under the
                // refreshable, newer-timestamp condition.
                if (_importExportTypeList != null) {
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadImportExportTypeList();

                return _importExportTypeList;
            }
            // Assigns without loading; null forces a load on the next get.
            set {
                _importExportTypeList = value;
            }
        }
        /// <summary>
        /// Reloads the import/export types and refreshes the code "146" entry in CachedTableList.
        /// </summary>
        public static void LoadImportExportTypeList() {
            IsLoading = true;
            var importExportTypeManager = ManagerFactory.GetInstance().GetManager<IImportExportTypeManager>();
            if (importExportTypeManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // Sorted by Description before copying, so the collection holds the rows in
            // description order.
            List<ImportExportType> context = importExportTypeManager.FindAll().OrderBy(r => r.Description).ToList();
            ManagerUtil<ImportExportType>.ListToObsCollection(ref _importExportTypeList, context);

            if (CachedTableList != null) {
                // Must use the same code as the getter, or the recorded entry never catches up and
                // each staleness check can trigger another reload.
                var temp = cachedTableManager.FindByCode("146");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the item classes, tracked under code "028"; loading happens inside the getter on
        /// first access or when the entry is stale.
        /// </summary>
        public static ObservableCollection<ItemClass> ItemClassList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("028")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("028")).FirstOrDefault();
                Boolean loadList = false;
                if (_itemClassList != null) {
                    // Example: recorded LastUpdate null and latest with any timestamp, both
                    // present and refreshable, reloads the held list.
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadItemClassList();
                return _itemClassList;
            }
            // Direct assignment; it does not touch CachedTableList.
            set {
                _itemClassList = value;
            }
        }

        /// <summary>
        /// Reloads the item classes and refreshes the code "028" entry.
        /// </summary>
        public static void LoadItemClassList() {
            IsLoading = true;
            var itemClassManager = ManagerFactory.GetInstance().GetManager<IItemClassManager>();
            if (itemClassManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // No sort is applied; the order FindAll returns is kept.
            List<ItemClass> context = itemClassManager.FindAll();
            ManagerUtil<ItemClass>.ListToObsCollection(ref _itemClassList, context);

            if (CachedTableList != null) {
                var temp = cachedTableManager.FindByCode("028");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the item MPS types, tracked under code "125".
        /// </summary>
        public static ObservableCollection<ItemMPSType> ItemMPSTypeList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("125")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("125")).FirstOrDefault();
                Boolean loadList = false;
                if (_itemMPSTypeList != null) {
                    // A latest entry with no LastUpdate, or one not marked refreshable, never
                    // triggers a reload of a held list.
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadItemMPSTypeList();
                return _itemMPSTypeList;
            }
            // Direct assignment with no load.
            set {
                _itemMPSTypeList = value;
            }
        }

        /// <summary>
        /// Reloads the item MPS types and refreshes the code "125" entry.
        /// </summary>
        public static void LoadItemMPSTypeList() {
            IsLoading = true;
            var itemMPSTypeManager = ManagerFactory.GetInstance().GetManager<IItemMPSTypeManager>();
            if (itemMPSTypeManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            List<ItemMPSType> context = itemMPSTypeManager.FindAll();
            ManagerUtil<ItemMPSType>.ListToObsCollection(ref _itemMPSTypeList, context);

            if (CachedTableList != null) {
                // The fresh entry replaces the stored one only when an equal entry is already in
                // CachedTableList.
                var temp = cachedTableManager.FindByCode("125");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the item numbers, tracked under code "030".
        /// </summary>
        public static ObservableCollection<ItemNumber> ItemNumberList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("030")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("030")).FirstOrDefault();
                Boolean loadList = false;
                if (_itemNumberList != null) {
                    // A latest timestamp earlier than the recorded one gives a negative CompareTo
                    // and keeps the held list.
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadItemNumberList();
                return _itemNumberList;
            }
            // Direct assignment with no load.
            set {
                _itemNumberList = value;
            }
        }

        /// <summary>
        /// Reloads the item numbers and refreshes the code "030" entry.
        /// </summary>
        public static void LoadItemNumberList() {
            IsLoading = true;
            var itemNumberManager = ManagerFactory.GetInstance().GetManager<IItemNumberManager>();
            if (itemNumberManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // Order is whatever FindAll returns.
            List<ItemNumber> context = itemNumberManager.FindAll();
            ManagerUtil<ItemNumber>.ListToObsCollection(ref _itemNumberList, context);

            if (CachedTableList != null) {
                var temp = cachedTableManager.FindByCode("030");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the item types, tracked under code "031".
        /// </summary>
        public static ObservableCollection<ItemType> ItemTypeList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("031")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("031")).FirstOrDefault();
                Boolean loadList = false;
                if (_itemTypeList != null) {
                    // Same rule as the other lists: null backing field, or a refreshable latest
                    // entry with a newer timestamp.
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadItemTypeList();
                return _itemTypeList;
            }
            // Direct assignment with no load.
            set {
                _itemTypeList = value;
            }
        }

        /// <summary>
        /// Reloads the item types and refreshes the code "031" entry.
        /// </summary>
        public static void LoadItemTypeList() {
            IsLoading = true;
            var itemTypeManager = ManagerFactory.GetInstance().GetManager<IItemTypeManager>();
            if (itemTypeManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // Sorted by Description, like the import/export types.
            List<ItemType> context = itemTypeManager.FindAll().OrderBy(r => r.Description).ToList();
            ManagerUtil<ItemType>.ListToObsCollection(ref _itemTypeList, context);

            if (CachedTableList != null) {
                var temp = cachedTableManager.FindByCode("031");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the kit types, tracked under code "033".
        /// </summary>
        public static ObservableCollection<KitType> KitTypeList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("033")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("033")).FirstOrDefault();
                Boolean loadList = false;
                // A missing entry in either list leaves a held list in place.
                if (_kitTypeList != null) {
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadKitTypeList();
                return _kitTypeList;
            }
            // Direct assignment with no load.
            set {
                _kitTypeList = value;
            }
        }

        /// <summary>
        /// Reloads the kit types and refreshes the code "033" entry.
        /// </summary>
        public static void LoadKitTypeList() {
            IsLoading = true;
            var kitTypeManager = ManagerFactory.GetInstance().GetManager<IKitTypeManager>();
            if (kitTypeManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // Order is whatever FindAll returns.
            List<KitType> context = kitTypeManager.FindAll();
            ManagerUtil<KitType>.ListToObsCollection(ref _kitTypeList, context);

            if (CachedTableList != null) {
                var temp = cachedTableManager.FindByCode("033");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the location types, tracked under code "102".
        /// </summary>
        public static ObservableCollection<LocationType> LocationTypeList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("102")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("102")).FirstOrDefault();
                Boolean loadList = false;
                if (_locationTypeList != null) {
                    // Equal timestamps keep the held list.
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadLocationTypeList();
                return _locationTypeList;
            }
            // Direct assignment with no load.
            set {
                _locationTypeList = value;
            }
        }

        /// <summary>
        /// Reloads the location types and refreshes the code "102" entry.
        /// </summary>
        public static void LoadLocationTypeList() {
            IsLoading = true;
            var locationTypeManager = ManagerFactory.GetInstance().GetManager<ILocationTypeManager>();
            if (locationTypeManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            List<LocationType> context = locationTypeManager.FindAll();
            ManagerUtil<LocationType>.ListToObsCollection(ref _locationTypeList, context);

            // The remove-and-insert below keeps the entry's position, so any other list's entry in
            // CachedTableList stays at the same index.
            if (CachedTableList != null) {
                var temp = cachedTableManager.FindByCode("102");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns the lookup tables, tracked under code "138".
        /// </summary>
        public static ObservableCollection<LookupTable> LookupTableList {
            get {
                var cachedTable1 = CachedTableList.Where(table => table.Code.Equals("138")).FirstOrDefault();
                var cachedTable2 = LatestCachedTableList.Where(table => table.Code.Equals("138")).FirstOrDefault();
                Boolean loadList = false;
                // Same staleness rule as the other lists.
                if (_lookupTableList != null) {
                    if (cachedTable2 != null && cachedTable1 != null && cachedTable2.Refreshable == true && cachedTable2.LastUpdate != null &&
                        (cachedTable1.LastUpdate == null || cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                        loadList = true;
                } else
                    loadList = true;

                if (loadList)
                    LoadLookupTableList();
                return _lookupTableList;
            }
            // Direct assignment with no load.
            set {
                _lookupTableList = value;
            }
        }

        /// <summary>
        /// Reloads the lookup tables and refreshes the code "138" entry.
        /// </summary>
        public static void LoadLookupTableList() {
            IsLoading = true;
            var lookupTableManager = ManagerFactory.GetInstance().GetManager<ILookupTableManager>();
            if (lookupTableManager == null) return;

            var cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // Order is whatever FindAll returns.
            List<LookupTable> context = lookupTableManager.FindAll();
            ManagerUtil<LookupTable>.ListToObsCollection(ref _lookupTableList, context);

            // As in the other loaders, the entry is refreshed only when CachedTableList exists and
            // already holds an equal entry.
            if (CachedTableList != null) {
                var temp = cachedTableManager.FindByCode("138");
                if (temp != null) {
                    Int32 indexOf = CachedTableList.IndexOf(temp);
                    if (indexOf >= 0) {
                        CachedTableList.Remove(temp);
                        CachedTableList.Insert(indexOf, temp);
                    }
                }
            }
            IsLoading = false;
        }
    }
}
