/*
 * Holds lazily loaded observable lists of reference data. Each list is fetched in full from a
 * manager obtained from ManagerFactory and is reloaded when a server timestamp is newer than the
 * cached one. Two lists of CachedTable entries, matched by a code string, drive this.
 * CachedTableList is the baseline recorded when each list was last loaded, and
 * LatestCachedTableList is a snapshot of the server's current entries. Each list getter compares
 * the two entries for its code and calls its Load method when the list is unloaded or the latest
 * timestamp is later. That Load method then puts a fresh server entry into the baseline, so the
 * next comparison finds nothing newer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Accounting.Service;
using Lorrania.Services.TimeClock.Service;

namespace Lorrania.Services.Cache
{
	public partial class CachedData : INotifyPropertyChanged
	{
		/// <summary>
		/// Set true at the start of each list Load method and false at its end. As an auto-property
		/// it raises no PropertyChanged, so a data binding is not told when it changes.
		/// </summary>
		public static bool IsLoading { get; set; }

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { ad += value; }
			remove { ad -= value; }
		}

		/// <summary>
		/// Notifies subscribers that the named property changed. For a data binding to react, name
		/// must match a public property name such as CatalogList.
		/// </summary>
		protected void RaisePropertyChangedEvent(string name)
		{
			// Reading the handlers into a local first means the null check and the call see the
			// same delegate, so an unsubscribe on another thread in between cannot lead to a call
			// on null.
			PropertyChangedEventHandler te = ad;
			if (te != null)
				te(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// Runs when the object is created.
		/// </summary>
		static CachedData()
		{
			// Loads the baseline timestamps eagerly, so the first list getter already has entries
			// to compare against. The latest snapshot is still fetched lazily on first use.
			LoadCachedTableList();
		}

        #region AccountingMethodList

		/// <summary>
		/// Returns the accounting methods, loading them on first access and reloading them when the
		/// server's entry for code "001" carries a later LastUpdate than the baseline entry.
		/// </summary>
		public static ObservableCollection<AccountingMethod> AccountingMethodList
		{
			get
			{
				// Reading CachedTableList loads it if it is still null. FirstOrDefault yields null
				// when no entry has this code, and a null here turns off the timestamp check
				// further down.
				CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("001")).FirstOrDefault();
				// LatestCachedTableList is fetched only when null. Within these members it is not
				// fetched again afterwards, so a newer server timestamp is noticed only after
				// LoadLatestCachedTableList runs again.
				CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("001")).FirstOrDefault();
				bool refresh = false;
				// A list that was never loaded is always loaded, whatever the timestamps say.
				if (_accountingMethodList != null)
				{
					// With an existing list, a reload needs both entries, a Refreshable latest
					// entry and a non-null latest LastUpdate. If any of these is missing, the
					// cached list is returned unchanged.
					if (ct2 != null && ct1 != null)
						if (ct2.Refreshable == true && ct2.LastUpdate != null)
						{
							DateTime d1 = (DateTime)ct2.LastUpdate;
							// A baseline entry with no LastUpdate counts as older than any latest
							// timestamp, so the list is reloaded.
							if (ct1.LastUpdate != null)
							{
								DateTime d2 = (DateTime)ct1.LastUpdate;
								// Example: baseline 10:00 and latest 10:05 give CompareTo 1 and a
								// reload. Equal times give 0, and a baseline later than the latest
								// gives -1; neither reloads.
								if (d1.CompareTo(d2) > 0)
									refresh = true;
							}
							else
								refresh = true;
						}
				}
                else
                    refresh = true;

                if (refresh)
                {
                    LoadAccountingMethodList();
                }
				// After a reload this returns whatever the Load method left in the field. If Load
				// returned early because a manager was unavailable, the previous value comes back,
				// which is null if nothing was ever loaded.
				return _accountingMethodList;
			}
			// Assigning replaces the field directly and raises no notification. Assigning null
			// makes the next get load from the server again.
			set { _accountingMethodList = value; }
		}

		/// <summary>
		/// Fetches every AccountingMethod through its manager, then refreshes this table's baseline
		/// entry so the getter stops treating the list as out of date.
		/// </summary>
		public static void LoadAccountingMethodList()
		{
            IsLoading = true;
			IAccountingMethodManager manager = ManagerFactory.GetInstance().GetManager<IAccountingMethodManager>();
			// Without a manager the method returns before the list is touched, so the old contents
			// stay in place.
			if (manager == null)
			{
				IsLoading = false;
				return;
			}

            // The cached table manager is checked before any data is read, so a missing one stops
            // the load before the list changes.
            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
            {
                IsLoading = false;
                return;
            }

			var thelist = manager.FindAll();
			// The field is passed by ref so the helper can assign the field itself as well as work
			// with its contents.
			ManagerUtil<AccountingMethod>.ListToObsCollection(ref _accountingMethodList, thelist);

            if (CachedTableList != null)
            {
                // Fetches the server's current entry for this table. Its LastUpdate becomes the
                // new baseline and must be read with the same code the getter uses, or the getter
                // keeps comparing an old entry.
                CachedTable ct = CachedTableManager.FindByCode("001");
                if (ct != null)
                {
                    // IndexOf and Remove find the old entry through CachedTable's equality. The
                    // fresh entry goes back at the same index, so the order of CachedTableList is
                    // kept. If no equal entry is found, the baseline is left as it was.
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region ActivityLogTypeList

        /// <summary>
        /// Applies the same load-or-refresh rule as AccountingMethodList to activity log types,
        /// keyed by code "002".
        /// </summary>
        public static ObservableCollection<ActivityLogType> ActivityLogTypeList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("002")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("002")).FirstOrDefault();
                bool refresh = false;
                // An unloaded list is loaded unconditionally. A loaded one is reloaded only when
                // the latest LastUpdate is strictly later than the baseline's, or when the
                // baseline has none.
                if (_activityLogTypeList != null)
                {
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    LoadActivityLogTypeList();
                }
                return _activityLogTypeList;
            }
            set { _activityLogTypeList = value; }
        }

        /// <summary>
        /// Loads all activity log types and then swaps in the server's current "002" entry as the
        /// baseline.
        /// </summary>
        public static void LoadActivityLogTypeList()
        {
            IsLoading = true;
            IActivityLogTypeManager manager = ManagerFactory.GetInstance().GetManager<IActivityLogTypeManager>();
            if (manager == null)
                return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

            var thelist = manager.FindAll();
            ManagerUtil<ActivityLogType>.ListToObsCollection(ref _activityLogTypeList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("002");
                if (ct != null)
                {
                    // The swap keeps the entry at its index, so code that walks CachedTableList in
                    // order sees the same sequence after a load.
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region AddressTypeList

        /// <summary>
        /// Address types follow the same timestamp rule, using code "003" in both the getter and
        /// its Load method.
        /// </summary>
        public static ObservableCollection<AddressType> AddressTypeList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("003")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("003")).FirstOrDefault();
                bool refresh = false;
                if (_addressTypeList != null)
                {
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                // For example, if the server's "003" entry moves from 09:00 to
                                // 09:30 while the baseline still holds 09:00, the next read
                                // reloads the address types.
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    LoadAddressTypeList();
                }
                return _addressTypeList;
            }
            set { _addressTypeList = value; }
        }

        /// <summary>
        /// Loads all address types, then refreshes the "003" baseline entry so later reads return
        /// the cached list until the server timestamp moves again.
        /// </summary>
        public static void LoadAddressTypeList()
        {
            IsLoading = true;
            IAddressTypeManager manager = ManagerFactory.GetInstance().GetManager<IAddressTypeManager>();
            if (manager == null)
                return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

            var thelist = manager.FindAll();
            ManagerUtil<AddressType>.ListToObsCollection(ref _addressTypeList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("003");
                if (ct != null)
                {
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region BillPaymentCheckStatusList

        /// <summary>
        /// Bill payment check statuses use code "145". Codes do not follow the order of the
        /// properties, so the getter and its Load method must be checked to use the same string.
        /// </summary>
        public static ObservableCollection<BillPaymentCheckStatus> BillPaymentCheckStatusList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("145")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("145")).FirstOrDefault();
                bool refresh = false;
                if (_billPaymentCheckStatusList != null)
                {
                    // A missing "145" entry in either list means the loaded statuses are never
                    // reloaded by timestamp, only when the field is null.
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    LoadBillPaymentCheckStatusList();
                }
                return _billPaymentCheckStatusList;
            }
            set { _billPaymentCheckStatusList = value; }
        }

        /// <summary>
        /// Loads all bill payment check statuses and records the server's "145" entry as the new
        /// baseline.
        /// </summary>
        public static void LoadBillPaymentCheckStatusList()
        {
            IsLoading = true;
            IBillPaymentCheckStatusManager manager = ManagerFactory.GetInstance().GetManager<IBillPaymentCheckStatusManager>();
            if (manager == null)
                return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

            var thelist = manager.FindAll();
            ManagerUtil<BillPaymentCheckStatus>.ListToObsCollection(ref _billPaymentCheckStatusList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("145");
                if (ct != null)
                {
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region BillPaymentStatusList

        /// <summary>
        /// Bill payment statuses are keyed by code "144", one below the check statuses, and follow
        /// the same refresh rule.
        /// </summary>
        public static ObservableCollection<BillPaymentStatus> BillPaymentStatusList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("144")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("144")).FirstOrDefault();
                bool refresh = false;
                if (_billPaymentStatusList != null)
                {
                    // Refreshable must be true on the latest entry, not the baseline one. A table
                    // the server marks as not refreshable keeps its first loaded contents.
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    LoadBillPaymentStatusList();
                }
                return _billPaymentStatusList;
            }
            set { _billPaymentStatusList = value; }
        }

        /// <summary>
        /// Loads all bill payment statuses and then replaces the "144" baseline entry.
        /// </summary>
        public static void LoadBillPaymentStatusList()
        {
            IsLoading = true;
            IBillPaymentStatusManager manager = ManagerFactory.GetInstance().GetManager<IBillPaymentStatusManager>();
            if (manager == null)
                return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

            var thelist = manager.FindAll();
            ManagerUtil<BillPaymentStatus>.ListToObsCollection(ref _billPaymentStatusList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("144");
                if (ct != null)
                {
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region BulletinMessageList

        /// <summary>
        /// Bulletin messages are reloaded under the same rule when the server's "004" entry is
        /// newer than the baseline.
        /// </summary>
        public static ObservableCollection<BulletinMessage> BulletinMessageList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("004")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("004")).FirstOrDefault();
                bool refresh = false;
                if (_bulletinMessageList != null)
                {
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    LoadBulletinMessageList();
                }
                return _bulletinMessageList;
            }
            set { _bulletinMessageList = value; }
        }

        /// <summary>
        /// Loads all bulletin messages and then updates the "004" baseline entry.
        /// </summary>
        public static void LoadBulletinMessageList()
        {
            IsLoading = true;
            IBulletinMessageManager manager = ManagerFactory.GetInstance().GetManager<IBulletinMessageManager>();
            if (manager == null)
                return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

            var thelist = manager.FindAll();
            ManagerUtil<BulletinMessage>.ListToObsCollection(ref _bulletinMessageList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("004");
                if (ct != null)
                {
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region CachedTableList

        /// <summary>
        /// The baseline list: it holds the timestamps as they were when each reference list was
        /// last loaded, and each Load method updates one entry in place.
        /// </summary>
        public static ObservableCollection<CachedTable> CachedTableList
        {
            get
            {
                // Loads the baseline on first read if the constructor's load left it null.
                if (_cachedTableList == null)
                    LoadCachedTableList();
                return _cachedTableList;
            }
            // Replacing the baseline changes what every getter compares against. An entry missing
            // from the new list stops the timestamp check for its table.
            set { _cachedTableList = value; }
        }

        /// <summary>
        /// Fetches every CachedTable entry from the server and stores them as the baseline.
        /// </summary>
        public static void LoadCachedTableList()
        {
            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();

            var thelist = CachedTableManager.FindAll();
            ManagerUtil<CachedTable>.ListToObsCollection(ref _cachedTableList, thelist);
        }

        #endregion

        #region LatestCachedTableList

        /// <summary>
        /// The snapshot of server timestamps that each getter compares with the baseline. It is
        /// loaded once on first read.
        /// </summary>
        public static ObservableCollection<CachedTable> LatestCachedTableList
        {
            get
            {
                if (_latestCachedTableList == null)
                    LoadLatestCachedTableList();
                return _latestCachedTableList;
            }
            set { _latestCachedTableList = value; }
        }

        /// <summary>
        /// Refetches the server's current table entries. Calling this is what lets the getters
        /// notice newer data.
        /// </summary>
        public static void LoadLatestCachedTableList()
        {
            // The baseline is loaded first, so the latest snapshot is never taken before the
            // baseline it is compared with.
            if (_cachedTableList == null)
                LoadCachedTableList();

            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();

            var thelist = cachedTableManager.FindAll();
            // Only the snapshot field is filled here. The baseline keeps its older timestamps
            // until each list's Load method updates its own entry.
            ManagerUtil<CachedTable>.ListToObsCollection(ref _latestCachedTableList, thelist);
        }

        #endregion

        #region CalculationTypeList

		/// <summary>
		/// Calculation types follow the same rule, keyed by code "005".
		/// </summary>
		public static ObservableCollection<CalculationType> CalculationTypeList
		{
			get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("005")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("005")).FirstOrDefault();
                bool refresh = false;
                if (_calculationTypeList != null)
                {
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                // A reload both refills the list and updates the "005" baseline, so two reads in a
                // row reload at most once.
                if (refresh)
                {
                    LoadCalculationTypeList();
                }
                return _calculationTypeList;
			}
			set { _calculationTypeList = value; }
		}

		/// <summary>
		/// Loads all calculation types and then records the server's "005" entry as the baseline.
		/// </summary>
		public static void LoadCalculationTypeList()
		{
            IsLoading = true;
			ICalculationTypeManager manager = ManagerFactory.GetInstance().GetManager<ICalculationTypeManager>();
			if (manager == null)
				return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

			var thelist = manager.FindAll();
			ManagerUtil<CalculationType>.ListToObsCollection(ref _calculationTypeList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("005");
                if (ct != null)
                {
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
		}

        #endregion

        #region CalendarPeriodList

        /// <summary>
        /// Calendar periods follow the same rule, keyed by code "006".
        /// </summary>
        public static ObservableCollection<CalendarPeriod> CalendarPeriodList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("006")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("006")).FirstOrDefault();
                bool refresh = false;
                if (_calendarPeriodList != null)
                {
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                // Example: a baseline of midnight and a latest entry of 00:00:01
                                // the same day give CompareTo 1, so even a one-second difference
                                // triggers a reload.
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    LoadCalendarPeriodList();
                }
                return _calendarPeriodList;
            }
            set { _calendarPeriodList = value; }
        }

        /// <summary>
        /// Loads all calendar periods and then records the server's "006" entry as the baseline.
        /// </summary>
        public static void LoadCalendarPeriodList()
        {
            IsLoading = true;
            ICalendarPeriodManager manager = ManagerFactory.GetInstance().GetManager<ICalendarPeriodManager>();
            if (manager == null)
                return;

            ICachedTableManager CachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (CachedTableManager == null)
                return;

            var thelist = manager.FindAll();
            ManagerUtil<CalendarPeriod>.ListToObsCollection(ref _calendarPeriodList, thelist);

            if (CachedTableList != null)
            {
                CachedTable ct = CachedTableManager.FindByCode("006");
                if (ct != null)
                {
                    int i = CachedTableList.IndexOf(ct);
                    if (i >= 0)
                    {
                        CachedTableList.Remove(ct);
                        CachedTableList.Insert(i, ct);
                    }
                }
            }

            IsLoading = false;
        }

        #endregion

        #region CatalogList

        /// <summary>
        /// Applies the same timestamp rule to the catalog list, keyed by code "007".
        /// </summary>
        public static ObservableCollection<Catalog> CatalogList
        {
            get
            {
                CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("007")).FirstOrDefault();
                CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals("007")).FirstOrDefault();
                bool refresh = false;
                // A null catalog field always leads to a load, so the first read always goes to
                // the server.
                if (_catalogList != null)
                {
                    if (ct2 != null && ct1 != null)
                        if (ct2.Refreshable == true && ct2.LastUpdate != null)
                        {
                            DateTime d1 = (DateTime)ct2.LastUpdate;
                            if (ct1.LastUpdate != null)
                            {
                                DateTime d2 = (DateTime)ct1.LastUpdate;
                                if (d1.CompareTo(d2) > 0)
                                    refresh = true;
                            }
                            else
                                refresh = true;
                        }
                }
                else
                    refresh = true;

                if (refresh)
                {
                    // Called both on first read and whenever the "007" latest timestamp is later
                    // than the baseline.
                    LoadCatalogList();
                }
                return _catalogList;
            }
            // Assigning null here forces the next read to load the catalog again.
            set { _catalogList = value; }
        }
        #endregion

    }
}
