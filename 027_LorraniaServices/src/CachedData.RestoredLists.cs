/*
 * The lists of CachedData whose pieces were lost, written like their neighbours: each list is
 * loaded through its manager on first read and reloaded when the server's CachedTable entry for
 * its code carries a later LastUpdate than the baseline entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Cache
{
    public partial class CachedData : INotifyPropertyChanged
    {
        /// <summary>
        /// The rule of the list getters: an unloaded list is loaded; a loaded one is reloaded when
        /// the latest entry for code is Refreshable and has a LastUpdate later than the baseline's,
        /// or the baseline entry has none.
        /// </summary>
        private static bool IsOutOfDate(object list, string code)
        {
            // A null field, whether never loaded or set to null through the setter, always needs a
            // load, so this returns before either CachedTable list is read.
            if (list == null)
                return true;
            // Baseline entry: the one in CachedTableList, which RenewBaseline replaces after each
            // load. String Equals is ordinal, so "016" and "16" are different codes, and with
            // duplicate codes FirstOrDefault takes the first. Where needs CachedTableList to be
            // non-null once the field is loaded.
            CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals(code)).FirstOrDefault();
            // Latest entry, taken the same way from LatestCachedTableList. This method only reads
            // that list, so how current that list is decides how soon any getter notices a change.
            CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals(code)).FirstOrDefault();
            // A loaded list is kept when either entry is missing, when Refreshable is false or
            // null (the != true test lets only true through), or when the latest entry has no
            // LastUpdate.
            if (ct1 == null || ct2 == null || ct2.Refreshable != true || ct2.LastUpdate == null)
                return false;
            // Reload when the baseline has no time or the latest time is strictly later. Example:
            // a baseline of 09:00 and a latest of 09:05 give CompareTo 1 and a reload; both at
            // 09:05 give 0 and the list is kept, as does a latest time older than the baseline.
            // The casts rely on the null checks: ct2's in the test above, ct1's through the
            // short-circuit ||.
            return ct1.LastUpdate == null || ((DateTime)ct2.LastUpdate).CompareTo((DateTime)ct1.LastUpdate) > 0;
        }

        /// <summary>
        /// Puts the server's current entry for code into the baseline, at the place of the old one.
        /// </summary>
        private static void RenewBaseline(ICachedTableManager cachedTableManager, string code)
        {
            // Without a baseline list there is nothing to renew; the fetched data stay in place
            // either way.
            if (CachedTableList == null)
                return;
            // The fresh entry comes from the server through FindByCode, not from
            // LatestCachedTableList, so the baseline takes the server's row as it stands after the
            // data were fetched.
            CachedTable ct = cachedTableManager.FindByCode(code);
            // No server row for this code: the baseline keeps its old entry.
            if (ct == null)
                return;
            // IndexOf and Remove match by the entry type's Equals, so the fetched object finds its
            // old place only when that equality treats the two as the same row. With no match, i
            // is -1 and nothing is replaced or added. The next read can then still find the latest
            // entry newer and load again.
            int i = CachedTableList.IndexOf(ct);
            if (i >= 0)
            {
                // Remove drops the first equal item, which is the one at i, and Insert puts the
                // fresh object back at i, so the baseline keeps its order. From now on,
                // IsOutOfDate compares against this object's LastUpdate.
                CachedTableList.Remove(ct);
                CachedTableList.Insert(i, ct);
            }
        }

        /// <summary>
        /// The rule of the Load methods: without the list's manager or the CachedTable manager the
        /// list stays as it is; else it is fetched with find and its baseline entry renewed.
        /// </summary>
        private static void Load<TManager, T>(ref ObservableCollection<T> list, Func<TManager, List<T>> find, string code) where T : BusinessEntityBase
        {
            // The shared static IsLoading flag is raised before any manager is looked up.
            IsLoading = true;
            // GetManager is treated as able to return null. With no manager for TManager, the
            // field passed by ref is left as it was, so a first read returns null.
            TManager manager = ManagerFactory.GetInstance().GetManager<TManager>();
            if (manager == null)
                return;
            // Both managers are looked up before the fetch, so without the CachedTable manager
            // nothing is fetched, even when the list's own manager exists.
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            // find runs the query: FindAll for most lists, FindByUserCodeCategory for the HR ones.
            // ManagerUtil turns its result into the collection held in the caller's static field,
            // which it can reach because the field is passed by ref.
            ManagerUtil<T>.ListToObsCollection(ref list, find(manager));
            // The baseline is renewed only after the fetch returns, so if find throws, the old
            // entry stays and the next read tries the load again.
            RenewBaseline(cachedTableManager, code);
            // Cleared once both the fetch and the baseline renewal have finished.
            IsLoading = false;
        }

        /// <summary>
        /// Each list here is a static property over a static field, shared by every caller in the
        /// application domain, so a reload made for one caller is seen by all of them.
        /// </summary>
        public static ObservableCollection<CatalogCategory> CatalogCategoryList
        {
            get
            {
                // Each read runs IsOutOfDate first, so a read can mean two scans of the
                // CachedTable lists plus a full server fetch. "148" must equal the code in
                // LoadCatalogCategoryList; otherwise the reload would renew another row's baseline
                // and this check would never settle.
                if (IsOutOfDate(_catalogCategoryList, "148"))
                    LoadCatalogCategoryList();
                return _catalogCategoryList;
            }
            // The setter leaves the baseline alone. Setting null forces a load on the next read,
            // and a set list is replaced on the next read whenever the latest "148" entry is newer
            // than the baseline.
            set { _catalogCategoryList = value; }
        }

        public static void LoadCatalogCategoryList()
        {
            // Called directly, this fetches and renews baseline "148" even when IsOutOfDate would
            // have kept the list, since Load itself makes no staleness check.
            Load<Maintenance.Service.ICatalogCategoryManager, CatalogCategory>(ref _catalogCategoryList, manager => manager.FindAll(), "148");
        }

        public static ObservableCollection<CatalogType> CatalogTypeList
        {
            get
            {
                // Code "149" is this list's own CachedTable row, so a newer "148" entry reloads
                // CatalogCategoryList but leaves this list as it is.
                if (IsOutOfDate(_catalogTypeList, "149"))
                    LoadCatalogTypeList();
                return _catalogTypeList;
            }
            // Assigning a list built elsewhere touches neither IsLoading nor the baseline; the
            // getter decides on a later read whether to keep it.
            set { _catalogTypeList = value; }
        }

        public static void LoadCatalogTypeList()
        {
            Load<Maintenance.Service.ICatalogTypeManager, CatalogType>(ref _catalogTypeList, manager => manager.FindAll(), "149");
        }

        public static ObservableCollection<CertificationType> CertificationTypeList
        {
            get
            {
                // On a first read the field is null, so the list loads without either CachedTable
                // entry being consulted.
                if (IsOutOfDate(_certificationTypeList, "150"))
                    LoadCertificationTypeList();
                return _certificationTypeList;
            }
            set { _certificationTypeList = value; }
        }

        public static void LoadCertificationTypeList()
        {
            Load<Maintenance.Service.ICertificationTypeManager, CertificationType>(ref _certificationTypeList, manager => manager.FindAll(), "150");
        }

        public static ObservableCollection<CommentType> CommentTypeList
        {
            get
            {
                // With no "151" row in either CachedTable list, this list loads once and
                // IsOutOfDate then keeps it for the rest of the run.
                if (IsOutOfDate(_commentTypeList, "151"))
                    LoadCommentTypeList();
                return _commentTypeList;
            }
            set { _commentTypeList = value; }
        }

        public static void LoadCommentTypeList()
        {
            // The lambda must return List<CommentType>, so pairing ICommentTypeManager with a
            // different entity type fails at compile time rather than at run time.
            Load<Maintenance.Service.ICommentTypeManager, CommentType>(ref _commentTypeList, manager => manager.FindAll(), "151");
        }

        public static ObservableCollection<Commodity> CommodityList
        {
            get
            {
                // A baseline "152" entry without LastUpdate makes each read reload while the
                // latest entry is Refreshable and timed, until RenewBaseline swaps in the server's
                // timestamped row.
                if (IsOutOfDate(_commodityList, "152"))
                    LoadCommodityList();
                return _commodityList;
            }
            set { _commodityList = value; }
        }

        public static void LoadCommodityList()
        {
            Load<Maintenance.Service.ICommodityManager, Commodity>(ref _commodityList, manager => manager.FindAll(), "152");
        }

        public static ObservableCollection<CompanyBenefit> CompanyBenefitList
        {
            get
            {
                // If the latest "153" entry is not Refreshable, the list read first is kept
                // however its LastUpdate moves.
                if (IsOutOfDate(_companyBenefitList, "153"))
                    LoadCompanyBenefitList();
                return _companyBenefitList;
            }
            set { _companyBenefitList = value; }
        }

        public static void LoadCompanyBenefitList()
        {
            Load<Maintenance.Service.ICompanyBenefitManager, CompanyBenefit>(ref _companyBenefitList, manager => manager.FindAll(), "153");
        }

        public static ObservableCollection<ConfirmingStatement> ConfirmingStatementList
        {
            get
            {
                if (IsOutOfDate(_confirmingStatementList, "154"))
                    LoadConfirmingStatementList();
                // Returns the field even when Load could not run, so callers must allow for null.
                return _confirmingStatementList;
            }
            set { _confirmingStatementList = value; }
        }

        public static void LoadConfirmingStatementList()
        {
            Load<Maintenance.Service.IConfirmingStatementManager, ConfirmingStatement>(ref _confirmingStatementList, manager => manager.FindAll(), "154");
        }

        public static ObservableCollection<CorrectiveActionType> CorrectiveActionTypeList
        {
            get
            {
                // Equal LastUpdate values in the baseline and latest "155" entries give CompareTo
                // 0, so the list is kept.
                if (IsOutOfDate(_correctiveActionTypeList, "155"))
                    LoadCorrectiveActionTypeList();
                return _correctiveActionTypeList;
            }
            set { _correctiveActionTypeList = value; }
        }

        public static void LoadCorrectiveActionTypeList()
        {
            Load<Maintenance.Service.ICorrectiveActionTypeManager, CorrectiveActionType>(ref _correctiveActionTypeList, manager => manager.FindAll(), "155");
        }

        public static ObservableCollection<Country> CountryList
        {
            get
            {
                // A latest "156" entry whose time is earlier than the baseline's keeps the list,
                // since only a strictly later time reloads.
                if (IsOutOfDate(_countryList, "156"))
                    LoadCountryList();
                return _countryList;
            }
            set { _countryList = value; }
        }

        public static void LoadCountryList()
        {
            Load<Maintenance.Service.ICountryManager, Country>(ref _countryList, manager => manager.FindAll(), "156");
        }

        public static ObservableCollection<CurrencyCode> CurrencyCodeList
        {
            get
            {
                // IsOutOfDate only reads the shared CachedTable lists; the baseline for "157"
                // changes only inside LoadCurrencyCodeList.
                if (IsOutOfDate(_currencyCodeList, "157"))
                    LoadCurrencyCodeList();
                return _currencyCodeList;
            }
            set { _currencyCodeList = value; }
        }

        public static void LoadCurrencyCodeList()
        {
            Load<Maintenance.Service.ICurrencyCodeManager, CurrencyCode>(ref _currencyCodeList, manager => manager.FindAll(), "157");
        }

        public static ObservableCollection<CustomerDepositStatus> CustomerDepositStatusList
        {
            get
            {
                if (IsOutOfDate(_customerDepositStatusList, "158"))
                    LoadCustomerDepositStatusList();
                return _customerDepositStatusList;
            }
            set { _customerDepositStatusList = value; }
        }

        public static void LoadCustomerDepositStatusList()
        {
            // ICustomerDepositStatusManager declares no members of its own, so FindAll here is the
            // one inherited from IBaseManager<CustomerDepositStatus>.
            Load<Accounting.Service.ICustomerDepositStatusManager, CustomerDepositStatus>(ref _customerDepositStatusList, manager => manager.FindAll(), "158");
        }

        public static ObservableCollection<CustomerGroup> CustomerGroupList
        {
            get
            {
                // A CustomerGroupList assigned through the setter stays until the latest "159"
                // entry is strictly later than the baseline one.
                if (IsOutOfDate(_customerGroupList, "159"))
                    LoadCustomerGroupList();
                return _customerGroupList;
            }
            set { _customerGroupList = value; }
        }

        public static void LoadCustomerGroupList()
        {
            Load<Maintenance.Service.ICustomerGroupManager, CustomerGroup>(ref _customerGroupList, manager => manager.FindAll(), "159");
        }

        public static ObservableCollection<CustomerPaymentStatus> CustomerPaymentStatusList
        {
            get
            {
                // Payment statuses ("160") and payment types ("161") have separate baseline
                // entries, though both come from Accounting managers.
                if (IsOutOfDate(_customerPaymentStatusList, "160"))
                    LoadCustomerPaymentStatusList();
                return _customerPaymentStatusList;
            }
            set { _customerPaymentStatusList = value; }
        }

        public static void LoadCustomerPaymentStatusList()
        {
            // Another Accounting manager with no members of its own; FindAll comes from
            // IBaseManager<CustomerPaymentStatus>.
            Load<Accounting.Service.ICustomerPaymentStatusManager, CustomerPaymentStatus>(ref _customerPaymentStatusList, manager => manager.FindAll(), "160");
        }

        public static ObservableCollection<CustomerPaymentType> CustomerPaymentTypeList
        {
            get
            {
                if (IsOutOfDate(_customerPaymentTypeList, "161"))
                    LoadCustomerPaymentTypeList();
                return _customerPaymentTypeList;
            }
            set { _customerPaymentTypeList = value; }
        }

        public static void LoadCustomerPaymentTypeList()
        {
            // ICustomerPaymentTypeManager likewise only inherits IBaseManager, which supplies the
            // FindAll returning the List<CustomerPaymentType> that Load expects.
            Load<Accounting.Service.ICustomerPaymentTypeManager, CustomerPaymentType>(ref _customerPaymentTypeList, manager => manager.FindAll(), "161");
        }

        public static ObservableCollection<CycleType> CycleTypeList
        {
            get
            {
                // A set value survives reads only while the "162" entries stay as they are; once
                // the latest entry is newer, the next read replaces it with server data.
                if (IsOutOfDate(_cycleTypeList, "162"))
                    LoadCycleTypeList();
                return _cycleTypeList;
            }
            set { _cycleTypeList = value; }
        }

        public static void LoadCycleTypeList()
        {
            // Cycle types come from a Maintenance manager, while payroll cycles further down use a
            // TimeClock manager.
            Load<Maintenance.Service.ICycleTypeManager, CycleType>(ref _cycleTypeList, manager => manager.FindAll(), "162");
        }

        public static ObservableCollection<DaysOff> DaysOffList
        {
            get
            {
                // Code "016" keeps its leading zero; the ordinal Equals in IsOutOfDate needs the
                // CachedTable row to carry exactly "016".
                if (IsOutOfDate(_daysOffList, "016"))
                    LoadDaysOffList();
                return _daysOffList;
            }
            set { _daysOffList = value; }
        }

        public static void LoadDaysOffList()
        {
            // Loaded through the TimeClock IDaysOffManager rather than a Maintenance manager.
            Load<TimeClock.Service.IDaysOffManager, DaysOff>(ref _daysOffList, manager => manager.FindAll(), "016");
        }

        public static ObservableCollection<Department> DepartmentList
        {
            get
            {
                // Same zero-padded form as "016": "017" and "17" would be separate codes.
                if (IsOutOfDate(_departmentList, "017"))
                    LoadDepartmentList();
                return _departmentList;
            }
            set { _departmentList = value; }
        }

        public static void LoadDepartmentList()
        {
            Load<Maintenance.Service.IDepartmentManager, Department>(ref _departmentList, manager => manager.FindAll(), "017");
        }

        public static ObservableCollection<Discount> DiscountList
        {
            get
            {
                // Two lists must never share a code. The first list's load would renew the shared
                // baseline, and the second would then see no change and keep its old data.
                if (IsOutOfDate(_discountList, "163"))
                    LoadDiscountList();
                return _discountList;
            }
            set { _discountList = value; }
        }

        public static void LoadDiscountList()
        {
            Load<Maintenance.Service.IDiscountManager, Discount>(ref _discountList, manager => manager.FindAll(), "163");
        }

        public static ObservableCollection<DispositionType> DispositionTypeList
        {
            get
            {
                // After one newer "164" entry, the first read loads and renews the baseline from
                // the server. If that row carries the same time as the latest entry, the next read
                // sees CompareTo 0 and keeps the list.
                if (IsOutOfDate(_dispositionTypeList, "164"))
                    LoadDispositionTypeList();
                return _dispositionTypeList;
            }
            set { _dispositionTypeList = value; }
        }

        public static void LoadDispositionTypeList()
        {
            Load<Maintenance.Service.IDispositionTypeManager, DispositionType>(ref _dispositionTypeList, manager => manager.FindAll(), "164");
        }

        public static ObservableCollection<Division> DivisionList
        {
            get
            {
                // Reloading divisions does not clear LorraniaDashboardConnectionString; that
                // value, once found, stays until it is set again.
                if (IsOutOfDate(_divisionList, "165"))
                    LoadDivisionList();
                return _divisionList;
            }
            set { _divisionList = value; }
        }

        public static void LoadDivisionList()
        {
            Load<Maintenance.Service.IDivisionManager, Division>(ref _divisionList, manager => manager.FindAll(), "165");
        }

        public static ObservableCollection<DocumentType> DocumentTypeList
        {
            get
            {
                // LoadDocumentTypeList must renew the same "020" baseline entry, or this check
                // would keep finding the latest entry newer.
                if (IsOutOfDate(_documentTypeList, "020"))
                    LoadDocumentTypeList();
                return _documentTypeList;
            }
            set { _documentTypeList = value; }
        }

        public static ObservableCollection<GeneralLedgerAccount> GeneralLedgerAccountList
        {
            get
            {
                if (IsOutOfDate(_generalLedgerAccountList, "025"))
                    LoadGeneralLedgerAccountList();
                return _generalLedgerAccountList;
            }
            set { _generalLedgerAccountList = value; }
        }

        public static void LoadGeneralLedgerAccountList()
        {
            // General ledger accounts come through the Maintenance IGeneralLedgerAccountManager,
            // not the Accounting managers.
            Load<Maintenance.Service.IGeneralLedgerAccountManager, GeneralLedgerAccount>(ref _generalLedgerAccountList, manager => manager.FindAll(), "025");
        }

        public static ObservableCollection<ItemPackaging> ItemPackagingList
        {
            get
            {
                // Reads before the first successful load return null each time and retry the load,
                // since the null field makes IsOutOfDate true.
                if (IsOutOfDate(_itemPackagingList, "166"))
                    LoadItemPackagingList();
                return _itemPackagingList;
            }
            set { _itemPackagingList = value; }
        }

        public static void LoadItemPackagingList()
        {
            Load<Maintenance.Service.IItemPackagingManager, ItemPackaging>(ref _itemPackagingList, manager => manager.FindAll(), "166");
        }

        public static ObservableCollection<Location> LocationList
        {
            get
            {
                // Between loads, reads of "034" cost only the two list scans in IsOutOfDate.
                if (IsOutOfDate(_locationList, "034"))
                    LoadLocationList();
                return _locationList;
            }
            set { _locationList = value; }
        }

        public static void LoadLocationList()
        {
            // As with every Load, an exception from FindAll is not caught here or in the getter,
            // so it reaches whoever read LocationList.
            Load<Maintenance.Service.ILocationManager, Location>(ref _locationList, manager => manager.FindAll(), "034");
        }

        public static ObservableCollection<Operation> OperationList
        {
            get
            {
                if (IsOutOfDate(_operationList, "046"))
                    LoadOperationList();
                return _operationList;
            }
            set { _operationList = value; }
        }

        public static void LoadOperationList()
        {
            // Operations use "046", while LoadOperationFormulaVariableTypeList below uses "049"
            // and its own baseline entry.
            Load<Maintenance.Service.IOperationManager, Operation>(ref _operationList, manager => manager.FindAll(), "046");
        }

        public static ObservableCollection<Organization> OrganizationList
        {
            get
            {
                // LorraniaDashboardConnectionString reads this property, so resolving the
                // connection string can itself load or reload the organizations.
                if (IsOutOfDate(_organizationList, "050"))
                    LoadOrganizationList();
                return _organizationList;
            }
            set { _organizationList = value; }
        }

        public static void LoadOrganizationList()
        {
            Load<Maintenance.Service.IOrganizationManager, Organization>(ref _organizationList, manager => manager.FindAll(), "050");
        }

        public static ObservableCollection<OverheadRateType> OverheadRateTypeList
        {
            get
            {
                // Calling LoadOverheadRateTypeList directly fetches again and renews "167" even
                // when this getter would have kept the list.
                if (IsOutOfDate(_overheadRateTypeList, "167"))
                    LoadOverheadRateTypeList();
                return _overheadRateTypeList;
            }
            set { _overheadRateTypeList = value; }
        }

        public static void LoadOverheadRateTypeList()
        {
            Load<Maintenance.Service.IOverheadRateTypeManager, OverheadRateType>(ref _overheadRateTypeList, manager => manager.FindAll(), "167");
        }

        public static ObservableCollection<PaymentMethod> PaymentMethodList
        {
            get
            {
                // Payment methods ("168") are a Maintenance list, separate from the Accounting
                // customer payment types ("161").
                if (IsOutOfDate(_paymentMethodList, "168"))
                    LoadPaymentMethodList();
                return _paymentMethodList;
            }
            set { _paymentMethodList = value; }
        }

        public static void LoadPaymentMethodList()
        {
            Load<Maintenance.Service.IPaymentMethodManager, PaymentMethod>(ref _paymentMethodList, manager => manager.FindAll(), "168");
        }

        public static ObservableCollection<PayrollCycle> PayrollCycleList
        {
            get
            {
                if (IsOutOfDate(_payrollCycleList, "169"))
                    LoadPayrollCycleList();
                return _payrollCycleList;
            }
            set { _payrollCycleList = value; }
        }

        public static void LoadPayrollCycleList()
        {
            // Payroll cycles come from the TimeClock IPayrollCycleManager, unlike the Maintenance
            // cycle types.
            Load<TimeClock.Service.IPayrollCycleManager, PayrollCycle>(ref _payrollCycleList, manager => manager.FindAll(), "169");
        }

        public static ObservableCollection<PriceType> PriceTypeList
        {
            get
            {
                // If LatestCachedTableList holds two "170" rows, only the first is compared, so a
                // newer second row does not reload this list.
                if (IsOutOfDate(_priceTypeList, "170"))
                    LoadPriceTypeList();
                return _priceTypeList;
            }
            set { _priceTypeList = value; }
        }

        public static void LoadPriceTypeList()
        {
            Load<Maintenance.Service.IPriceTypeManager, PriceType>(ref _priceTypeList, manager => manager.FindAll(), "170");
        }

        public static ObservableCollection<ProjectStatus> ProjectStatusList
        {
            get
            {
                // A latest "171" entry with no LastUpdate keeps the loaded list, however old the
                // baseline is.
                if (IsOutOfDate(_projectStatusList, "171"))
                    LoadProjectStatusList();
                return _projectStatusList;
            }
            set { _projectStatusList = value; }
        }

        public static void LoadProjectStatusList()
        {
            Load<Maintenance.Service.IProjectStatusManager, ProjectStatus>(ref _projectStatusList, manager => manager.FindAll(), "171");
        }

        public static ObservableCollection<PurchaseOrderBidStatus> PurchaseOrderBidStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseOrderBidStatusList, "172"))
                    LoadPurchaseOrderBidStatusList();
                return _purchaseOrderBidStatusList;
            }
            set { _purchaseOrderBidStatusList = value; }
        }

        public static void LoadPurchaseOrderBidStatusList()
        {
            // The PurchaseOrders lists use codes "172" through "178", one each, so a newer entry
            // for one code reloads only its own list.
            Load<PurchaseOrders.Service.IPurchaseOrderBidStatusManager, PurchaseOrderBidStatus>(ref _purchaseOrderBidStatusList, manager => manager.FindAll(), "172");
        }

        public static ObservableCollection<PurchaseOrderLineStatus> PurchaseOrderLineStatusList
        {
            get
            {
                // Line status ("173") has its own entry apart from order status ("177"), so a
                // newer entry for one does not reload the other.
                if (IsOutOfDate(_purchaseOrderLineStatusList, "173"))
                    LoadPurchaseOrderLineStatusList();
                return _purchaseOrderLineStatusList;
            }
            set { _purchaseOrderLineStatusList = value; }
        }

        public static void LoadPurchaseOrderLineStatusList()
        {
            Load<PurchaseOrders.Service.IPurchaseOrderLineStatusManager, PurchaseOrderLineStatus>(ref _purchaseOrderLineStatusList, manager => manager.FindAll(), "173");
        }

        public static ObservableCollection<PurchaseOrderReceivingLineStatus> PurchaseOrderReceivingLineStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseOrderReceivingLineStatusList, "174"))
                    LoadPurchaseOrderReceivingLineStatusList();
                return _purchaseOrderReceivingLineStatusList;
            }
            set { _purchaseOrderReceivingLineStatusList = value; }
        }

        public static void LoadPurchaseOrderReceivingLineStatusList()
        {
            Load<PurchaseOrders.Service.IPurchaseOrderReceivingLineStatusManager, PurchaseOrderReceivingLineStatus>(ref _purchaseOrderReceivingLineStatusList, manager => manager.FindAll(), "174");
        }

        public static ObservableCollection<PurchaseOrderReceivingStatus> PurchaseOrderReceivingStatusList
        {
            get
            {
                // Receiving status ("175") and receiving line status ("174") are separate rows and
                // reload independently.
                if (IsOutOfDate(_purchaseOrderReceivingStatusList, "175"))
                    LoadPurchaseOrderReceivingStatusList();
                return _purchaseOrderReceivingStatusList;
            }
            set { _purchaseOrderReceivingStatusList = value; }
        }

        public static void LoadPurchaseOrderReceivingStatusList()
        {
            Load<PurchaseOrders.Service.IPurchaseOrderReceivingStatusManager, PurchaseOrderReceivingStatus>(ref _purchaseOrderReceivingStatusList, manager => manager.FindAll(), "175");
        }

        public static ObservableCollection<PurchaseOrderRequestStatus> PurchaseOrderRequestStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseOrderRequestStatusList, "176"))
                    LoadPurchaseOrderRequestStatusList();
                return _purchaseOrderRequestStatusList;
            }
            set { _purchaseOrderRequestStatusList = value; }
        }

        public static void LoadPurchaseOrderRequestStatusList()
        {
            Load<PurchaseOrders.Service.IPurchaseOrderRequestStatusManager, PurchaseOrderRequestStatus>(ref _purchaseOrderRequestStatusList, manager => manager.FindAll(), "176");
        }

        public static ObservableCollection<PurchaseOrderStatus> PurchaseOrderStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseOrderStatusList, "177"))
                    LoadPurchaseOrderStatusList();
                return _purchaseOrderStatusList;
            }
            set { _purchaseOrderStatusList = value; }
        }

        public static void LoadPurchaseOrderStatusList()
        {
            Load<PurchaseOrders.Service.IPurchaseOrderStatusManager, PurchaseOrderStatus>(ref _purchaseOrderStatusList, manager => manager.FindAll(), "177");
        }

        public static ObservableCollection<PurchaseRFQStatus> PurchaseRFQStatusList
        {
            get
            {
                // RFQ status uses "178", the last of the PurchaseOrders codes.
                if (IsOutOfDate(_purchaseRFQStatusList, "178"))
                    LoadPurchaseRFQStatusList();
                return _purchaseRFQStatusList;
            }
            set { _purchaseRFQStatusList = value; }
        }

        public static void LoadPurchaseRFQStatusList()
        {
            Load<PurchaseOrders.Service.IPurchaseRFQStatusManager, PurchaseRFQStatus>(ref _purchaseRFQStatusList, manager => manager.FindAll(), "178");
        }

        public static ObservableCollection<QualityControlStatus> QualityControlStatusList
        {
            get
            {
                // Quality control statuses ("179") and quality levels ("180") are separate
                // Maintenance lists with separate baselines.
                if (IsOutOfDate(_qualityControlStatusList, "179"))
                    LoadQualityControlStatusList();
                return _qualityControlStatusList;
            }
            set { _qualityControlStatusList = value; }
        }

        public static void LoadQualityControlStatusList()
        {
            Load<Maintenance.Service.IQualityControlStatusManager, QualityControlStatus>(ref _qualityControlStatusList, manager => manager.FindAll(), "179");
        }

        public static ObservableCollection<QualityLevel> QualityLevelList
        {
            get
            {
                if (IsOutOfDate(_qualityLevelList, "180"))
                    LoadQualityLevelList();
                return _qualityLevelList;
            }
            set { _qualityLevelList = value; }
        }

        public static void LoadQualityLevelList()
        {
            Load<Maintenance.Service.IQualityLevelManager, QualityLevel>(ref _qualityLevelList, manager => manager.FindAll(), "180");
        }

        public static ObservableCollection<Region> RegionList
        {
            get
            {
                // Regions load on first read and after any strictly newer, Refreshable "181"
                // entry.
                if (IsOutOfDate(_regionList, "181"))
                    LoadRegionList();
                return _regionList;
            }
            set { _regionList = value; }
        }

        public static void LoadRegionList()
        {
            Load<Maintenance.Service.IRegionManager, Region>(ref _regionList, manager => manager.FindAll(), "181");
        }

        public static ObservableCollection<SalesOrderLineLotStatus> SalesOrderLineLotStatusList
        {
            get
            {
                if (IsOutOfDate(_salesOrderLineLotStatusList, "182"))
                    LoadSalesOrderLineLotStatusList();
                return _salesOrderLineLotStatusList;
            }
            set { _salesOrderLineLotStatusList = value; }
        }

        public static void LoadSalesOrderLineLotStatusList()
        {
            // Fetched through the SalesOrders manager rather than a Maintenance one.
            Load<SalesOrders.Service.ISalesOrderLineLotStatusManager, SalesOrderLineLotStatus>(ref _salesOrderLineLotStatusList, manager => manager.FindAll(), "182");
        }

        public static ObservableCollection<SalesOrderStatus> SalesOrderStatusList
        {
            get
            {
                // The order status list ("183") is independent of the line lot status list ("182")
                // above.
                if (IsOutOfDate(_salesOrderStatusList, "183"))
                    LoadSalesOrderStatusList();
                return _salesOrderStatusList;
            }
            set { _salesOrderStatusList = value; }
        }

        public static void LoadSalesOrderStatusList()
        {
            Load<SalesOrders.Service.ISalesOrderStatusManager, SalesOrderStatus>(ref _salesOrderStatusList, manager => manager.FindAll(), "183");
        }

        public static ObservableCollection<SalesTax> SalesTaxList
        {
            get
            {
                // Sales tax ("184"), its rounding types ("185") and its tax types ("186") each
                // hold their own baseline, so one may reload while the others are kept.
                if (IsOutOfDate(_salesTaxList, "184"))
                    LoadSalesTaxList();
                return _salesTaxList;
            }
            set { _salesTaxList = value; }
        }

        public static void LoadSalesTaxList()
        {
            Load<Maintenance.Service.ISalesTaxManager, SalesTax>(ref _salesTaxList, manager => manager.FindAll(), "184");
        }

        public static ObservableCollection<SalesTaxRoundingType> SalesTaxRoundingTypeList
        {
            get
            {
                if (IsOutOfDate(_salesTaxRoundingTypeList, "185"))
                    LoadSalesTaxRoundingTypeList();
                return _salesTaxRoundingTypeList;
            }
            set { _salesTaxRoundingTypeList = value; }
        }

        public static void LoadSalesTaxRoundingTypeList()
        {
            Load<Maintenance.Service.ISalesTaxRoundingTypeManager, SalesTaxRoundingType>(ref _salesTaxRoundingTypeList, manager => manager.FindAll(), "185");
        }

        public static ObservableCollection<SalesTaxType> SalesTaxTypeList
        {
            get
            {
                if (IsOutOfDate(_salesTaxTypeList, "186"))
                    LoadSalesTaxTypeList();
                return _salesTaxTypeList;
            }
            set { _salesTaxTypeList = value; }
        }

        public static void LoadSalesTaxTypeList()
        {
            Load<Maintenance.Service.ISalesTaxTypeManager, SalesTaxType>(ref _salesTaxTypeList, manager => manager.FindAll(), "186");
        }

        public static ObservableCollection<Schedule> ScheduleList
        {
            get
            {
                if (IsOutOfDate(_scheduleList, "187"))
                    LoadScheduleList();
                return _scheduleList;
            }
            set { _scheduleList = value; }
        }

        public static void LoadScheduleList()
        {
            // Schedules and schedule types ("187", "188") come from the WorkOrders managers.
            Load<WorkOrders.Service.IScheduleManager, Schedule>(ref _scheduleList, manager => manager.FindAll(), "187");
        }

        public static ObservableCollection<ScheduleType> ScheduleTypeList
        {
            get
            {
                if (IsOutOfDate(_scheduleTypeList, "188"))
                    LoadScheduleTypeList();
                return _scheduleTypeList;
            }
            set { _scheduleTypeList = value; }
        }

        public static void LoadScheduleTypeList()
        {
            // Schedule types renew "188" only after the fetch returns.
            Load<WorkOrders.Service.IScheduleTypeManager, ScheduleType>(ref _scheduleTypeList, manager => manager.FindAll(), "188");
        }

        public static ObservableCollection<SchedulingMode> SchedulingModeList
        {
            get
            {
                // Scheduling modes come from a Maintenance manager, unlike the schedule lists just
                // above.
                if (IsOutOfDate(_schedulingModeList, "189"))
                    LoadSchedulingModeList();
                return _schedulingModeList;
            }
            set { _schedulingModeList = value; }
        }

        public static void LoadSchedulingModeList()
        {
            Load<Maintenance.Service.ISchedulingModeManager, SchedulingMode>(ref _schedulingModeList, manager => manager.FindAll(), "189");
        }

        public static ObservableCollection<SecurityGroup> SecurityGroupList
        {
            get
            {
                // Security groups ("190") reload on a newer entry like any other list.
                if (IsOutOfDate(_securityGroupList, "190"))
                    LoadSecurityGroupList();
                return _securityGroupList;
            }
            set { _securityGroupList = value; }
        }

        public static void LoadSecurityGroupList()
        {
            Load<Maintenance.Service.ISecurityGroupManager, SecurityGroup>(ref _securityGroupList, manager => manager.FindAll(), "190");
        }

        public static ObservableCollection<ShippingMethodType> ShippingMethodTypeList
        {
            get
            {
                // From here to UnitOfMeasureSet the codes are zero-padded three-digit strings such
                // as "073"; they match only in that exact form.
                if (IsOutOfDate(_shippingMethodTypeList, "073"))
                    LoadShippingMethodTypeList();
                return _shippingMethodTypeList;
            }
            set { _shippingMethodTypeList = value; }
        }

        public static void LoadShippingMethodTypeList()
        {
            Load<Maintenance.Service.IShippingMethodTypeManager, ShippingMethodType>(ref _shippingMethodTypeList, manager => manager.FindAll(), "073");
        }

        public static ObservableCollection<ShipVia> ShipViaList
        {
            get
            {
                if (IsOutOfDate(_shipViaList, "074"))
                    LoadShipViaList();
                return _shipViaList;
            }
            set { _shipViaList = value; }
        }

        public static void LoadShipViaList()
        {
            Load<Maintenance.Service.IShipViaManager, ShipVia>(ref _shipViaList, manager => manager.FindAll(), "074");
        }

        public static ObservableCollection<State> StateList
        {
            get
            {
                // Assigning null to StateList forces a fresh fetch on the next read, since the
                // null test comes before any CachedTable lookup.
                if (IsOutOfDate(_stateList, "076"))
                    LoadStateList();
                return _stateList;
            }
            set { _stateList = value; }
        }

        public static void LoadStateList()
        {
            Load<Maintenance.Service.IStateManager, State>(ref _stateList, manager => manager.FindAll(), "076");
        }

        public static ObservableCollection<Term> TermList
        {
            get
            {
                // Terms ("077") and term types ("078") each keep their own baseline.
                if (IsOutOfDate(_termList, "077"))
                    LoadTermList();
                return _termList;
            }
            set { _termList = value; }
        }

        public static void LoadTermList()
        {
            Load<Maintenance.Service.ITermManager, Term>(ref _termList, manager => manager.FindAll(), "077");
        }

        public static ObservableCollection<TermType> TermTypeList
        {
            get
            {
                if (IsOutOfDate(_termTypeList, "078"))
                    LoadTermTypeList();
                return _termTypeList;
            }
            set { _termTypeList = value; }
        }

        public static void LoadTermTypeList()
        {
            Load<Maintenance.Service.ITermTypeManager, TermType>(ref _termTypeList, manager => manager.FindAll(), "078");
        }

        public static ObservableCollection<TimeClockAccrual> TimeClockAccrualList
        {
            get
            {
                if (IsOutOfDate(_timeClockAccrualList, "079"))
                    LoadTimeClockAccrualList();
                return _timeClockAccrualList;
            }
            set { _timeClockAccrualList = value; }
        }

        public static void LoadTimeClockAccrualList()
        {
            // TimeClock managers again, for accruals ("079") and entry types ("080").
            Load<TimeClock.Service.ITimeClockAccrualManager, TimeClockAccrual>(ref _timeClockAccrualList, manager => manager.FindAll(), "079");
        }

        public static ObservableCollection<TimeClockEntryType> TimeClockEntryTypeList
        {
            get
            {
                if (IsOutOfDate(_timeClockEntryTypeList, "080"))
                    LoadTimeClockEntryTypeList();
                return _timeClockEntryTypeList;
            }
            set { _timeClockEntryTypeList = value; }
        }

        public static void LoadTimeClockEntryTypeList()
        {
            Load<TimeClock.Service.ITimeClockEntryTypeManager, TimeClockEntryType>(ref _timeClockEntryTypeList, manager => manager.FindAll(), "080");
        }

        public static ObservableCollection<TrackingComment> TrackingCommentList
        {
            get
            {
                // When the server's "081" row cannot be matched to the baseline entry,
                // RenewBaseline replaces nothing, so every read while the latest entry is newer
                // fetches tracking comments again.
                if (IsOutOfDate(_trackingCommentList, "081"))
                    LoadTrackingCommentList();
                return _trackingCommentList;
            }
            set { _trackingCommentList = value; }
        }

        public static void LoadTrackingCommentList()
        {
            Load<Maintenance.Service.ITrackingCommentManager, TrackingComment>(ref _trackingCommentList, manager => manager.FindAll(), "081");
        }

        public static ObservableCollection<UnitOfMeasure> UnitOfMeasureList
        {
            get
            {
                // Units of measure ("082") and unit of measure sets ("083") reload independently.
                if (IsOutOfDate(_unitOfMeasureList, "082"))
                    LoadUnitOfMeasureList();
                return _unitOfMeasureList;
            }
            set { _unitOfMeasureList = value; }
        }

        public static void LoadUnitOfMeasureList()
        {
            Load<Maintenance.Service.IUnitOfMeasureManager, UnitOfMeasure>(ref _unitOfMeasureList, manager => manager.FindAll(), "082");
        }

        public static ObservableCollection<UnitOfMeasureSet> UnitOfMeasureSetList
        {
            get
            {
                if (IsOutOfDate(_unitOfMeasureSetList, "083"))
                    LoadUnitOfMeasureSetList();
                return _unitOfMeasureSetList;
            }
            set { _unitOfMeasureSetList = value; }
        }

        public static void LoadUnitOfMeasureSetList()
        {
            Load<Maintenance.Service.IUnitOfMeasureSetManager, UnitOfMeasureSet>(ref _unitOfMeasureSetList, manager => manager.FindAll(), "083");
        }

        public static ObservableCollection<UserCodeCategory> UserCodeCategoryList
        {
            get
            {
                // LoadUserCodeCategoryList must pass "085" for this check to settle after a
                // reload.
                if (IsOutOfDate(_userCodeCategoryList, "085"))
                    LoadUserCodeCategoryList();
                return _userCodeCategoryList;
            }
            set { _userCodeCategoryList = value; }
        }

        public static ObservableCollection<Cell> CellList
        {
            get
            {
                // If the Maintenance ICellManager is not available, reads return null on first use
                // and retry the load on each later read.
                if (IsOutOfDate(_cellList, "123"))
                    LoadCellList();
                return _cellList;
            }
            set { _cellList = value; }
        }

        public static void LoadCellList()
        {
            Load<Maintenance.Service.ICellManager, Cell>(ref _cellList, manager => manager.FindAll(), "123");
        }

        public static ObservableCollection<UserCodeItem> HRDependentTypeList
        {
            get
            {
                // The HR lists all hold UserCodeItem rows from one manager, yet each has its own
                // code ("191" to "202"), so each reloads on its own entry.
                if (IsOutOfDate(_hrDependentsTpyeList, "191"))
                    LoadHRDependentTypeList();
                return _hrDependentsTpyeList;
            }
            // Setting one HR list does not affect the others, though all are UserCodeItem
            // collections.
            set { _hrDependentsTpyeList = value; }
        }

        public static void LoadHRDependentTypeList()
        {
            // The category argument, not the manager, sets what this list holds. A new HR list
            // copied from this line needs its category, field and code all changed together.
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrDependentsTpyeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRDependentsType), "191");
        }

        public static ObservableCollection<UserCodeItem> HRRelationshipTypeList
        {
            get
            {
                // The relationship list reloads only on its own "192" entry, even though a
                // dependents reload fetched from the same manager.
                if (IsOutOfDate(_hrRelationshipsTypeList, "192"))
                    LoadHRRelationshipTypeList();
                return _hrRelationshipsTypeList;
            }
            set { _hrRelationshipsTypeList = value; }
        }

        public static void LoadHRRelationshipTypeList()
        {
            // Same manager as the dependents list, filtered by a different category and renewed
            // under "192".
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrRelationshipsTypeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRRelationshipsType), "192");
        }

        public static ObservableCollection<UserCodeItem> HRSchoolTypeList
        {
            get
            {
                // The school type list reloads on its own "193" entry, independent of the
                // dependents and relationships lists.
                if (IsOutOfDate(_hrSchoolTypeList, "193"))
                    LoadHRSchoolTypeList();
                return _hrSchoolTypeList;
            }
            set { _hrSchoolTypeList = value; }
        }

        public static void LoadHRSchoolTypeList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrSchoolTypeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRSchoolType), "193");
        }

        public static ObservableCollection<UserCodeItem> HRDegreeTypeList
        {
            get
            {
                if (IsOutOfDate(_hrDegreeTypeList, "194"))
                    LoadHRDegreeTypeList();
                return _hrDegreeTypeList;
            }
            set { _hrDegreeTypeList = value; }
        }

        public static void LoadHRDegreeTypeList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrDegreeTypeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRDegreeType), "194");
        }

        public static ObservableCollection<UserCodeItem> HRGradeTypeList
        {
            get
            {
                if (IsOutOfDate(_hrGradeTypeList, "195"))
                    LoadHRGradeTypeList();
                return _hrGradeTypeList;
            }
            set { _hrGradeTypeList = value; }
        }

        public static void LoadHRGradeTypeList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrGradeTypeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRGradeType), "195");
        }

        public static ObservableCollection<UserCodeItem> HRTrainingClassTypeList
        {
            get
            {
                // Training and warning class types use "196" and "197"; each is filtered by its
                // own UserCodeCategories value.
                if (IsOutOfDate(_hrTrainingClassTypeList, "196"))
                    LoadHRTrainingClassTypeList();
                return _hrTrainingClassTypeList;
            }
            set { _hrTrainingClassTypeList = value; }
        }

        public static void LoadHRTrainingClassTypeList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrTrainingClassTypeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRTrainingClassType), "196");
        }

        public static ObservableCollection<UserCodeItem> HRWarningClassTypeList
        {
            get
            {
                if (IsOutOfDate(_hrWarningClassTypeList, "197"))
                    LoadHRWarningClassTypeList();
                return _hrWarningClassTypeList;
            }
            set { _hrWarningClassTypeList = value; }
        }

        public static void LoadHRWarningClassTypeList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _hrWarningClassTypeList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRWarningClassType), "197");
        }

        public static ObservableCollection<UserCodeItem> HRTitleList
        {
            get
            {
                // Getter and LoadHRTitleList must name the same field, _HRTitleList; if they
                // differed, the getter would test a field the load never fills and reload on every
                // read.
                if (IsOutOfDate(_HRTitleList, "198"))
                    LoadHRTitleList();
                return _HRTitleList;
            }
            set { _HRTitleList = value; }
        }

        public static void LoadHRTitleList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _HRTitleList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRTitle), "198");
        }

        public static ObservableCollection<UserCodeItem> HRJobStatusList
        {
            get
            {
                if (IsOutOfDate(_HRJobStatusList, "199"))
                    LoadHRJobStatusList();
                return _HRJobStatusList;
            }
            set { _HRJobStatusList = value; }
        }

        public static void LoadHRJobStatusList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _HRJobStatusList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRJobStatus), "199");
        }

        public static ObservableCollection<UserCodeItem> HRWorkChangeReasonList
        {
            get
            {
                if (IsOutOfDate(_HRWorkChangeReasonList, "200"))
                    LoadHRWorkChangeReasonList();
                return _HRWorkChangeReasonList;
            }
            set { _HRWorkChangeReasonList = value; }
        }

        public static void LoadHRWorkChangeReasonList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _HRWorkChangeReasonList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRWorkChangeReason), "200");
        }

        public static ObservableCollection<UserCodeItem> HRPayRateList
        {
            get
            {
                if (IsOutOfDate(_HRPayRateList, "201"))
                    LoadHRPayRateList();
                return _HRPayRateList;
            }
            set { _HRPayRateList = value; }
        }

        public static void LoadHRPayRateList()
        {
            // Pay rates come from the same UserCodeItem manager, filtered by HRPayRate under code
            // "201".
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _HRPayRateList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRPayRate), "201");
        }

        public static ObservableCollection<UserCodeItem> HRJobPositionList
        {
            get
            {
                // Code "202" closes the HR range; a new HR list would need a code that no other
                // getter uses.
                if (IsOutOfDate(_HRJobPositionList, "202"))
                    LoadHRJobPositionList();
                return _HRJobPositionList;
            }
            set { _HRJobPositionList = value; }
        }

        public static void LoadHRJobPositionList()
        {
            Load<HumanResource.Service.IUserCodeItemManager, UserCodeItem>(ref _HRJobPositionList, manager => manager.FindByUserCodeCategory(UserCodeCategories.HRJobPosition), "202");
        }

        public static void LoadCatalogList()
        {
            // Can be called on its own to refetch _catalogList and renew baseline "007", whether
            // or not anything changed.
            Load<Maintenance.Service.ICatalogManager, Catalog>(ref _catalogList, manager => manager.FindAll(), "007");
        }

        public static void LoadOperationFormulaVariableTypeList()
        {
            // Any staleness check on _operationFormulaVariableTypeList must use the same "049", or
            // its baseline would never be the one renewed here.
            Load<Maintenance.Service.IOperationFormulaVariableTypeManager, OperationFormulaVariableType>(ref _operationFormulaVariableTypeList, manager => manager.FindAll(), "049");
        }

        public static void LoadSalesOrderLineItemTypeList()
        {
            // Sales order line item types are fetched even if the list already holds data; no
            // IsOutOfDate check happens inside Load.
            Load<SalesOrders.Service.ISalesOrderLineItemTypeManager, SalesOrderLineItemType>(ref _salesOrderLineItemTypeList, manager => manager.FindAll(), "065");
        }

        /// <summary>
        /// The Dashboard database of the current division's organization.
        /// </summary>
        public static string LorraniaDashboardConnectionString
        {
            get
            {
                // The lookup runs only while the field is null and the current user context has a
                // current division, so the value, once found, is kept even if the division later
                // changes.
                if (_lorraniaDashboardConnectionString == null && CurrentUserContext != null && CurrentUserContext.CurrentDivision != null)
                {
                    // Reading OrganizationList here may load or reload the organizations. The
                    // match is the organization whose Id equals the division's OrganizationFK,
                    // taking the first if there are several.
                    Organization organization = OrganizationList.Where(organization1 => organization1.Id == CurrentUserContext.CurrentDivision.OrganizationFK).FirstOrDefault();
                    // With no matching organization, or one whose connection is null, the field
                    // stays null and the lookup runs again on the next read.
                    if (organization != null)
                        _lorraniaDashboardConnectionString = organization.LorraniaDashboardConnection;
                }
                // Null when there is no user context or division yet.
                return _lorraniaDashboardConnectionString;
            }
            // Assigning null makes the next read resolve the connection string again from the
            // current division; any other value is returned as it stands.
            set { _lorraniaDashboardConnectionString = value; }
        }

        public static ObservableCollection<Party> PartyConditionList
        {
            // Unlike the lists above, this getter never loads or checks the CachedTable entries;
            // it returns whatever the setter last stored, which is null until then.
            get { return _partyConditionList; }
            set { _partyConditionList = value; }
        }
    }
}
