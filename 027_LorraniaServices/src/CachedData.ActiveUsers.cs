/*
 * Part of the static CachedData cache: it keeps the active-user list and the current division's
 * work-center list and reloads each lazily when read. A getter reloads when its field is null, or
 * when the LatestCachedTableList entry for its table code is refreshable and newer than the
 * CachedTableList entry. Each Load method fetches fresh rows through ManagerFactory and fills the
 * field. It then swaps the refreshed CachedTable into CachedTableList, so later reads compare
 * against the new timestamp.
 */
namespace Lorrania.Services.Cache
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Data;
    using System.Collections.ObjectModel;
    using Lorrania.Services.Maintenance.Service;
    using Lorrania.Services.WorkOrders.Service;
    using Lorrania.BusinessObjects;


    public partial class CachedData : INotifyPropertyChanged
    {
        #region Properties & Indexers

        public static ObservableCollection<User> ActiveUsersList
        {
            get
            {
                // Traced example: the cached entry has LastUpdate T and the latest entry has T
                // plus five minutes, so CompareTo is positive and the list reloads. Equal stamps,
                // a null Refreshable, or a missing entry in either list keep the current
                // collection. A cached entry without LastUpdate forces a reload whenever the
                // latest entry has one.
                bool refreshList = false;
                CachedTable cachedTable1 = (CachedTableList.Where(cachedTable => cachedTable.Code.Equals("103"))).FirstOrDefault();
                CachedTable cachedTable2 = (LatestCachedTableList.Where(cachedTable => cachedTable.Code.Equals("103"))).FirstOrDefault();

                if (_ActiveUsersList == null)
                    refreshList = true;
                else 
                {
                    if ((cachedTable2 != null) && (cachedTable1 != null))
                    {
                        if (cachedTable2.Refreshable.GetValueOrDefault() && (cachedTable2.LastUpdate.HasValue))
                        {
                            if (!cachedTable1.LastUpdate.HasValue || (cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value)> 0))
                                refreshList = true;
                        }
                    }
                }

                if (refreshList)
                    LoadActiveUsersList();
                // If the first read's load returns early because a manager is unavailable, this
                // returns null.
                return _ActiveUsersList;
            }
            set
            {
                // Assigning skips the timestamp check. Assigning null makes the next read reload.
                _ActiveUsersList = value;
            }
            
        }

        /// <summary>
        /// Fetches the active users and copies them into _ActiveUsersList, then replaces the "103"
        /// entry of CachedTableList with a freshly fetched copy. It returns before doing either if
        /// the user or cached-table manager cannot be obtained.
        /// </summary>
        public static void LoadActiveUsersList()
        {
            IsLoading = true;

            IUserManager itemOrderManager = ManagerFactory.GetInstance().GetManager<IUserManager>();
            if (itemOrderManager == null) return;

            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            List<User> users = itemOrderManager.FindActiveUsers();
            // The field is passed by reference, so the helper can assign it itself rather than
            // only fill an existing collection.
            ManagerUtil<User>.ListToObsCollection(ref _ActiveUsersList, users);
            
            if (CachedTableList != null)
            {
                // Update the cached table.
                CachedTable cachedTable = cachedTableManager.FindByCode("103");
                if (cachedTable != null)
                {
                    // Removing and reinserting at the same index keeps the entry's position but
                    // puts the fetched object, with its new LastUpdate, in the list. Without this,
                    // the getter would keep comparing against the older stamp and reload again. If
                    // IndexOf finds no equal entry, nothing changes.
                    int iIndex = CachedTableList.IndexOf(cachedTable);

                    if (iIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(iIndex, cachedTable);                        
                    }
                }
            }
            IsLoading = false;
        }

        public static ObservableCollection<WorkCenter> WorkCenterFromCurrentDivisionList
        {
            get
            {
                // Same refresh rule as ActiveUsersList, for code "088". Only timestamps are
                // checked, so a change of the current division alone does not reload the list.
                bool refreshList = false;
                CachedTable cachedTable1 = (CachedTableList.Where(cachedTable => cachedTable.Code.Equals("088"))).FirstOrDefault();
                CachedTable cachedTable2 = (LatestCachedTableList.Where(cachedTable => cachedTable.Code.Equals("088"))).FirstOrDefault();

                if (_workCenterFromCurrentDivisionList == null)
                    refreshList = true;
                else 
                {
                    if ((cachedTable2 != null) && (cachedTable1 != null))
                    {
                        if (cachedTable2.Refreshable.GetValueOrDefault() && (cachedTable2.LastUpdate.HasValue))
                        {
                            if (!cachedTable1.LastUpdate.HasValue || (cachedTable2.LastUpdate.Value.CompareTo(cachedTable1.LastUpdate.Value) > 0))
                                refreshList = true;
                        }
                    }
                }

                if (refreshList)
                    LoadWorkCenterFromCurrentDivisionList();
                return _workCenterFromCurrentDivisionList;
            }
            set
            {
                _workCenterFromCurrentDivisionList = value;
            }

        }

        public static void LoadWorkCenterFromCurrentDivisionList()
        {
            IsLoading = true;

            IWorkCenterManager itemOrderManager = ManagerFactory.GetInstance().GetManager<IWorkCenterManager>();
            if (itemOrderManager == null) return;

            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null) return;

            // CurrentUserContext.CurrentDivision must be set, and only that division's work
            // centers are loaded.
            List<WorkCenter> workCenterList = itemOrderManager.FindAllByDivisionId(CurrentUserContext.CurrentDivision.Id);
            ManagerUtil<WorkCenter>.ListToObsCollection(ref _workCenterFromCurrentDivisionList, workCenterList);
            
            if (CachedTableList != null)
            {
                // Update the cached table.
                CachedTable cachedTable = cachedTableManager.FindByCode("088");
                if (cachedTable != null)
                {
                    int iIndex = CachedTableList.IndexOf(cachedTable);

                    if (iIndex >= 0)
                    {
                        CachedTableList.Remove(cachedTable);
                        CachedTableList.Insert(iIndex, cachedTable);
                    }
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// The recently-viewed collections are plain auto-properties with no reload logic; they
        /// stay null until assigned.
        /// </summary>
        public static ObservableCollection<global::Lorrania.BusinessObjects.ViewLog> ItemRecentlyViewed { get; set; }

        public static ObservableCollection<global::Lorrania.BusinessObjects.ViewLog> QuoteRecentlyViewed { get; set; }

        public static ObservableCollection<global::Lorrania.BusinessObjects.ViewLog> RouterRecentlyViewed { get; set; }

        public static ObservableCollection<global::Lorrania.BusinessObjects.ViewLog> SalesOrderRecentlyViewed { get; set; }

        public static ObservableCollection<global::Lorrania.BusinessObjects.ViewLog> WorkOrderRecentlyViewed { get; set; }
        #endregion


    }
}
