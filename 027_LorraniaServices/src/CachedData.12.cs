/*
 * The lists of CachedData whose pieces were lost, written like their neighbours: each list is
 * loaded through its manager on first read and reloaded when the server's CachedTable entry for
 * its code carries a later LastUpdate than the baseline entry.
 */
using System;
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
            if (list == null)
                return true;
            CachedTable ct1 = CachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals(code)).FirstOrDefault();
            CachedTable ct2 = LatestCachedTableList.Where(cachedTable1 => cachedTable1.Code.Equals(code)).FirstOrDefault();
            if (ct1 == null || ct2 == null || ct2.Refreshable != true || ct2.LastUpdate == null)
                return false;
            return ct1.LastUpdate == null || ((DateTime)ct2.LastUpdate).CompareTo((DateTime)ct1.LastUpdate) > 0;
        }

        /// <summary>
        /// Puts the server's current entry for code into the baseline, at the place of the old one.
        /// </summary>
        private static void RenewBaseline(ICachedTableManager cachedTableManager, string code)
        {
            if (CachedTableList == null)
                return;
            CachedTable ct = cachedTableManager.FindByCode(code);
            if (ct == null)
                return;
            int i = CachedTableList.IndexOf(ct);
            if (i >= 0)
            {
                CachedTableList.Remove(ct);
                CachedTableList.Insert(i, ct);
            }
        }

        public static ObservableCollection<CatalogCategory> CatalogCategoryList
        {
            get
            {
                if (IsOutOfDate(_catalogCategoryList, "148"))
                    LoadCatalogCategoryList();
                return _catalogCategoryList;
            }
            set { _catalogCategoryList = value; }
        }

        public static void LoadCatalogCategoryList()
        {
            IsLoading = true;
            Maintenance.Service.ICatalogCategoryManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICatalogCategoryManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CatalogCategory>.ListToObsCollection(ref _catalogCategoryList, manager.FindAll());
            RenewBaseline(cachedTableManager, "148");
            IsLoading = false;
        }

        public static ObservableCollection<CatalogType> CatalogTypeList
        {
            get
            {
                if (IsOutOfDate(_catalogTypeList, "149"))
                    LoadCatalogTypeList();
                return _catalogTypeList;
            }
            set { _catalogTypeList = value; }
        }

        public static void LoadCatalogTypeList()
        {
            IsLoading = true;
            Maintenance.Service.ICatalogTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICatalogTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CatalogType>.ListToObsCollection(ref _catalogTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "149");
            IsLoading = false;
        }

        public static ObservableCollection<CertificationType> CertificationTypeList
        {
            get
            {
                if (IsOutOfDate(_certificationTypeList, "150"))
                    LoadCertificationTypeList();
                return _certificationTypeList;
            }
            set { _certificationTypeList = value; }
        }

        public static void LoadCertificationTypeList()
        {
            IsLoading = true;
            Maintenance.Service.ICertificationTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICertificationTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CertificationType>.ListToObsCollection(ref _certificationTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "150");
            IsLoading = false;
        }

        public static ObservableCollection<CommentType> CommentTypeList
        {
            get
            {
                if (IsOutOfDate(_commentTypeList, "151"))
                    LoadCommentTypeList();
                return _commentTypeList;
            }
            set { _commentTypeList = value; }
        }

        public static void LoadCommentTypeList()
        {
            IsLoading = true;
            Maintenance.Service.ICommentTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICommentTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CommentType>.ListToObsCollection(ref _commentTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "151");
            IsLoading = false;
        }

        public static ObservableCollection<Commodity> CommodityList
        {
            get
            {
                if (IsOutOfDate(_commodityList, "152"))
                    LoadCommodityList();
                return _commodityList;
            }
            set { _commodityList = value; }
        }

        public static void LoadCommodityList()
        {
            IsLoading = true;
            Maintenance.Service.ICommodityManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICommodityManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Commodity>.ListToObsCollection(ref _commodityList, manager.FindAll());
            RenewBaseline(cachedTableManager, "152");
            IsLoading = false;
        }

        public static ObservableCollection<CompanyBenefit> CompanyBenefitList
        {
            get
            {
                if (IsOutOfDate(_companyBenefitList, "153"))
                    LoadCompanyBenefitList();
                return _companyBenefitList;
            }
            set { _companyBenefitList = value; }
        }

        public static void LoadCompanyBenefitList()
        {
            IsLoading = true;
            Maintenance.Service.ICompanyBenefitManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICompanyBenefitManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CompanyBenefit>.ListToObsCollection(ref _companyBenefitList, manager.FindAll());
            RenewBaseline(cachedTableManager, "153");
            IsLoading = false;
        }

        public static ObservableCollection<ConfirmingStatement> ConfirmingStatementList
        {
            get
            {
                if (IsOutOfDate(_confirmingStatementList, "154"))
                    LoadConfirmingStatementList();
                return _confirmingStatementList;
            }
            set { _confirmingStatementList = value; }
        }

        public static void LoadConfirmingStatementList()
        {
            IsLoading = true;
            Maintenance.Service.IConfirmingStatementManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IConfirmingStatementManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<ConfirmingStatement>.ListToObsCollection(ref _confirmingStatementList, manager.FindAll());
            RenewBaseline(cachedTableManager, "154");
            IsLoading = false;
        }

        public static ObservableCollection<CorrectiveActionType> CorrectiveActionTypeList
        {
            get
            {
                if (IsOutOfDate(_correctiveActionTypeList, "155"))
                    LoadCorrectiveActionTypeList();
                return _correctiveActionTypeList;
            }
            set { _correctiveActionTypeList = value; }
        }

        public static void LoadCorrectiveActionTypeList()
        {
            IsLoading = true;
            Maintenance.Service.ICorrectiveActionTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICorrectiveActionTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CorrectiveActionType>.ListToObsCollection(ref _correctiveActionTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "155");
            IsLoading = false;
        }

        public static ObservableCollection<Country> CountryList
        {
            get
            {
                if (IsOutOfDate(_countryList, "156"))
                    LoadCountryList();
                return _countryList;
            }
            set { _countryList = value; }
        }

        public static void LoadCountryList()
        {
            IsLoading = true;
            Maintenance.Service.ICountryManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICountryManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Country>.ListToObsCollection(ref _countryList, manager.FindAll());
            RenewBaseline(cachedTableManager, "156");
            IsLoading = false;
        }

        public static ObservableCollection<CurrencyCode> CurrencyCodeList
        {
            get
            {
                if (IsOutOfDate(_currencyCodeList, "157"))
                    LoadCurrencyCodeList();
                return _currencyCodeList;
            }
            set { _currencyCodeList = value; }
        }

        public static void LoadCurrencyCodeList()
        {
            IsLoading = true;
            Maintenance.Service.ICurrencyCodeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICurrencyCodeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CurrencyCode>.ListToObsCollection(ref _currencyCodeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "157");
            IsLoading = false;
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
            IsLoading = true;
            Accounting.Service.ICustomerDepositStatusManager manager = ManagerFactory.GetInstance().GetManager<Accounting.Service.ICustomerDepositStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CustomerDepositStatus>.ListToObsCollection(ref _customerDepositStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "158");
            IsLoading = false;
        }

        public static ObservableCollection<CustomerGroup> CustomerGroupList
        {
            get
            {
                if (IsOutOfDate(_customerGroupList, "159"))
                    LoadCustomerGroupList();
                return _customerGroupList;
            }
            set { _customerGroupList = value; }
        }

        public static void LoadCustomerGroupList()
        {
            IsLoading = true;
            Maintenance.Service.ICustomerGroupManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICustomerGroupManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CustomerGroup>.ListToObsCollection(ref _customerGroupList, manager.FindAll());
            RenewBaseline(cachedTableManager, "159");
            IsLoading = false;
        }

        public static ObservableCollection<CustomerPaymentStatus> CustomerPaymentStatusList
        {
            get
            {
                if (IsOutOfDate(_customerPaymentStatusList, "160"))
                    LoadCustomerPaymentStatusList();
                return _customerPaymentStatusList;
            }
            set { _customerPaymentStatusList = value; }
        }

        public static void LoadCustomerPaymentStatusList()
        {
            IsLoading = true;
            Accounting.Service.ICustomerPaymentStatusManager manager = ManagerFactory.GetInstance().GetManager<Accounting.Service.ICustomerPaymentStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CustomerPaymentStatus>.ListToObsCollection(ref _customerPaymentStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "160");
            IsLoading = false;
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
            IsLoading = true;
            Accounting.Service.ICustomerPaymentTypeManager manager = ManagerFactory.GetInstance().GetManager<Accounting.Service.ICustomerPaymentTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CustomerPaymentType>.ListToObsCollection(ref _customerPaymentTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "161");
            IsLoading = false;
        }

        public static ObservableCollection<CycleType> CycleTypeList
        {
            get
            {
                if (IsOutOfDate(_cycleTypeList, "162"))
                    LoadCycleTypeList();
                return _cycleTypeList;
            }
            set { _cycleTypeList = value; }
        }

        public static void LoadCycleTypeList()
        {
            IsLoading = true;
            Maintenance.Service.ICycleTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICycleTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<CycleType>.ListToObsCollection(ref _cycleTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "162");
            IsLoading = false;
        }

        public static ObservableCollection<DaysOff> DaysOffList
        {
            get
            {
                if (IsOutOfDate(_daysOffList, "016"))
                    LoadDaysOffList();
                return _daysOffList;
            }
            set { _daysOffList = value; }
        }

        public static void LoadDaysOffList()
        {
            IsLoading = true;
            TimeClock.Service.IDaysOffManager manager = ManagerFactory.GetInstance().GetManager<TimeClock.Service.IDaysOffManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<DaysOff>.ListToObsCollection(ref _daysOffList, manager.FindAll());
            RenewBaseline(cachedTableManager, "016");
            IsLoading = false;
        }

        public static ObservableCollection<Department> DepartmentList
        {
            get
            {
                if (IsOutOfDate(_departmentList, "017"))
                    LoadDepartmentList();
                return _departmentList;
            }
            set { _departmentList = value; }
        }

        public static void LoadDepartmentList()
        {
            IsLoading = true;
            Maintenance.Service.IDepartmentManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IDepartmentManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Department>.ListToObsCollection(ref _departmentList, manager.FindAll());
            RenewBaseline(cachedTableManager, "017");
            IsLoading = false;
        }

        public static ObservableCollection<Discount> DiscountList
        {
            get
            {
                if (IsOutOfDate(_discountList, "163"))
                    LoadDiscountList();
                return _discountList;
            }
            set { _discountList = value; }
        }

        public static void LoadDiscountList()
        {
            IsLoading = true;
            Maintenance.Service.IDiscountManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IDiscountManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Discount>.ListToObsCollection(ref _discountList, manager.FindAll());
            RenewBaseline(cachedTableManager, "163");
            IsLoading = false;
        }

        public static ObservableCollection<DispositionType> DispositionTypeList
        {
            get
            {
                if (IsOutOfDate(_dispositionTypeList, "164"))
                    LoadDispositionTypeList();
                return _dispositionTypeList;
            }
            set { _dispositionTypeList = value; }
        }

        public static void LoadDispositionTypeList()
        {
            IsLoading = true;
            Maintenance.Service.IDispositionTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IDispositionTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<DispositionType>.ListToObsCollection(ref _dispositionTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "164");
            IsLoading = false;
        }

        public static ObservableCollection<Division> DivisionList
        {
            get
            {
                if (IsOutOfDate(_divisionList, "165"))
                    LoadDivisionList();
                return _divisionList;
            }
            set { _divisionList = value; }
        }

        public static void LoadDivisionList()
        {
            IsLoading = true;
            Maintenance.Service.IDivisionManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IDivisionManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Division>.ListToObsCollection(ref _divisionList, manager.FindAll());
            RenewBaseline(cachedTableManager, "165");
            IsLoading = false;
        }

        public static ObservableCollection<DocumentType> DocumentTypeList
        {
            get
            {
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
            IsLoading = true;
            Maintenance.Service.IGeneralLedgerAccountManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IGeneralLedgerAccountManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<GeneralLedgerAccount>.ListToObsCollection(ref _generalLedgerAccountList, manager.FindAll());
            RenewBaseline(cachedTableManager, "025");
            IsLoading = false;
        }

        public static ObservableCollection<ItemPackaging> ItemPackagingList
        {
            get
            {
                if (IsOutOfDate(_itemPackagingList, "166"))
                    LoadItemPackagingList();
                return _itemPackagingList;
            }
            set { _itemPackagingList = value; }
        }

        public static void LoadItemPackagingList()
        {
            IsLoading = true;
            Maintenance.Service.IItemPackagingManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IItemPackagingManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<ItemPackaging>.ListToObsCollection(ref _itemPackagingList, manager.FindAll());
            RenewBaseline(cachedTableManager, "166");
            IsLoading = false;
        }

        public static ObservableCollection<Location> LocationList
        {
            get
            {
                if (IsOutOfDate(_locationList, "034"))
                    LoadLocationList();
                return _locationList;
            }
            set { _locationList = value; }
        }

        public static void LoadLocationList()
        {
            IsLoading = true;
            Maintenance.Service.ILocationManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ILocationManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Location>.ListToObsCollection(ref _locationList, manager.FindAll());
            RenewBaseline(cachedTableManager, "034");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.IOperationManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IOperationManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Operation>.ListToObsCollection(ref _operationList, manager.FindAll());
            RenewBaseline(cachedTableManager, "046");
            IsLoading = false;
        }

        public static ObservableCollection<Organization> OrganizationList
        {
            get
            {
                if (IsOutOfDate(_organizationList, "050"))
                    LoadOrganizationList();
                return _organizationList;
            }
            set { _organizationList = value; }
        }

        public static void LoadOrganizationList()
        {
            IsLoading = true;
            Maintenance.Service.IOrganizationManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IOrganizationManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Organization>.ListToObsCollection(ref _organizationList, manager.FindAll());
            RenewBaseline(cachedTableManager, "050");
            IsLoading = false;
        }

        public static ObservableCollection<OverheadRateType> OverheadRateTypeList
        {
            get
            {
                if (IsOutOfDate(_overheadRateTypeList, "167"))
                    LoadOverheadRateTypeList();
                return _overheadRateTypeList;
            }
            set { _overheadRateTypeList = value; }
        }

        public static void LoadOverheadRateTypeList()
        {
            IsLoading = true;
            Maintenance.Service.IOverheadRateTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IOverheadRateTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<OverheadRateType>.ListToObsCollection(ref _overheadRateTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "167");
            IsLoading = false;
        }

        public static ObservableCollection<PaymentMethod> PaymentMethodList
        {
            get
            {
                if (IsOutOfDate(_paymentMethodList, "168"))
                    LoadPaymentMethodList();
                return _paymentMethodList;
            }
            set { _paymentMethodList = value; }
        }

        public static void LoadPaymentMethodList()
        {
            IsLoading = true;
            Maintenance.Service.IPaymentMethodManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IPaymentMethodManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PaymentMethod>.ListToObsCollection(ref _paymentMethodList, manager.FindAll());
            RenewBaseline(cachedTableManager, "168");
            IsLoading = false;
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
            IsLoading = true;
            TimeClock.Service.IPayrollCycleManager manager = ManagerFactory.GetInstance().GetManager<TimeClock.Service.IPayrollCycleManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PayrollCycle>.ListToObsCollection(ref _payrollCycleList, manager.FindAll());
            RenewBaseline(cachedTableManager, "169");
            IsLoading = false;
        }

        public static ObservableCollection<PriceType> PriceTypeList
        {
            get
            {
                if (IsOutOfDate(_priceTypeList, "170"))
                    LoadPriceTypeList();
                return _priceTypeList;
            }
            set { _priceTypeList = value; }
        }

        public static void LoadPriceTypeList()
        {
            IsLoading = true;
            Maintenance.Service.IPriceTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IPriceTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PriceType>.ListToObsCollection(ref _priceTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "170");
            IsLoading = false;
        }

        public static ObservableCollection<ProjectStatus> ProjectStatusList
        {
            get
            {
                if (IsOutOfDate(_projectStatusList, "171"))
                    LoadProjectStatusList();
                return _projectStatusList;
            }
            set { _projectStatusList = value; }
        }

        public static void LoadProjectStatusList()
        {
            IsLoading = true;
            Maintenance.Service.IProjectStatusManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IProjectStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<ProjectStatus>.ListToObsCollection(ref _projectStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "171");
            IsLoading = false;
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
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseOrderBidStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseOrderBidStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseOrderBidStatus>.ListToObsCollection(ref _purchaseOrderBidStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "172");
            IsLoading = false;
        }

        public static ObservableCollection<PurchaseOrderLineStatus> PurchaseOrderLineStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseOrderLineStatusList, "173"))
                    LoadPurchaseOrderLineStatusList();
                return _purchaseOrderLineStatusList;
            }
            set { _purchaseOrderLineStatusList = value; }
        }

        public static void LoadPurchaseOrderLineStatusList()
        {
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseOrderLineStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseOrderLineStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseOrderLineStatus>.ListToObsCollection(ref _purchaseOrderLineStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "173");
            IsLoading = false;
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
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseOrderReceivingLineStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseOrderReceivingLineStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseOrderReceivingLineStatus>.ListToObsCollection(ref _purchaseOrderReceivingLineStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "174");
            IsLoading = false;
        }

        public static ObservableCollection<PurchaseOrderReceivingStatus> PurchaseOrderReceivingStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseOrderReceivingStatusList, "175"))
                    LoadPurchaseOrderReceivingStatusList();
                return _purchaseOrderReceivingStatusList;
            }
            set { _purchaseOrderReceivingStatusList = value; }
        }

        public static void LoadPurchaseOrderReceivingStatusList()
        {
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseOrderReceivingStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseOrderReceivingStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseOrderReceivingStatus>.ListToObsCollection(ref _purchaseOrderReceivingStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "175");
            IsLoading = false;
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
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseOrderRequestStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseOrderRequestStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseOrderRequestStatus>.ListToObsCollection(ref _purchaseOrderRequestStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "176");
            IsLoading = false;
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
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseOrderStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseOrderStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseOrderStatus>.ListToObsCollection(ref _purchaseOrderStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "177");
            IsLoading = false;
        }

        public static ObservableCollection<PurchaseRFQStatus> PurchaseRFQStatusList
        {
            get
            {
                if (IsOutOfDate(_purchaseRFQStatusList, "178"))
                    LoadPurchaseRFQStatusList();
                return _purchaseRFQStatusList;
            }
            set { _purchaseRFQStatusList = value; }
        }

        public static void LoadPurchaseRFQStatusList()
        {
            IsLoading = true;
            PurchaseOrders.Service.IPurchaseRFQStatusManager manager = ManagerFactory.GetInstance().GetManager<PurchaseOrders.Service.IPurchaseRFQStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<PurchaseRFQStatus>.ListToObsCollection(ref _purchaseRFQStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "178");
            IsLoading = false;
        }

        public static ObservableCollection<QualityControlStatus> QualityControlStatusList
        {
            get
            {
                if (IsOutOfDate(_qualityControlStatusList, "179"))
                    LoadQualityControlStatusList();
                return _qualityControlStatusList;
            }
            set { _qualityControlStatusList = value; }
        }

        public static void LoadQualityControlStatusList()
        {
            IsLoading = true;
            Maintenance.Service.IQualityControlStatusManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IQualityControlStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<QualityControlStatus>.ListToObsCollection(ref _qualityControlStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "179");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.IQualityLevelManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IQualityLevelManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<QualityLevel>.ListToObsCollection(ref _qualityLevelList, manager.FindAll());
            RenewBaseline(cachedTableManager, "180");
            IsLoading = false;
        }

        public static ObservableCollection<Region> RegionList
        {
            get
            {
                if (IsOutOfDate(_regionList, "181"))
                    LoadRegionList();
                return _regionList;
            }
            set { _regionList = value; }
        }

        public static void LoadRegionList()
        {
            IsLoading = true;
            Maintenance.Service.IRegionManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IRegionManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Region>.ListToObsCollection(ref _regionList, manager.FindAll());
            RenewBaseline(cachedTableManager, "181");
            IsLoading = false;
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
            IsLoading = true;
            SalesOrders.Service.ISalesOrderLineLotStatusManager manager = ManagerFactory.GetInstance().GetManager<SalesOrders.Service.ISalesOrderLineLotStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SalesOrderLineLotStatus>.ListToObsCollection(ref _salesOrderLineLotStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "182");
            IsLoading = false;
        }

        public static ObservableCollection<SalesOrderStatus> SalesOrderStatusList
        {
            get
            {
                if (IsOutOfDate(_salesOrderStatusList, "183"))
                    LoadSalesOrderStatusList();
                return _salesOrderStatusList;
            }
            set { _salesOrderStatusList = value; }
        }

        public static void LoadSalesOrderStatusList()
        {
            IsLoading = true;
            SalesOrders.Service.ISalesOrderStatusManager manager = ManagerFactory.GetInstance().GetManager<SalesOrders.Service.ISalesOrderStatusManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SalesOrderStatus>.ListToObsCollection(ref _salesOrderStatusList, manager.FindAll());
            RenewBaseline(cachedTableManager, "183");
            IsLoading = false;
        }

        public static ObservableCollection<SalesTax> SalesTaxList
        {
            get
            {
                if (IsOutOfDate(_salesTaxList, "184"))
                    LoadSalesTaxList();
                return _salesTaxList;
            }
            set { _salesTaxList = value; }
        }

        public static void LoadSalesTaxList()
        {
            IsLoading = true;
            Maintenance.Service.ISalesTaxManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ISalesTaxManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SalesTax>.ListToObsCollection(ref _salesTaxList, manager.FindAll());
            RenewBaseline(cachedTableManager, "184");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.ISalesTaxRoundingTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ISalesTaxRoundingTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SalesTaxRoundingType>.ListToObsCollection(ref _salesTaxRoundingTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "185");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.ISalesTaxTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ISalesTaxTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SalesTaxType>.ListToObsCollection(ref _salesTaxTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "186");
            IsLoading = false;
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
            IsLoading = true;
            WorkOrders.Service.IScheduleManager manager = ManagerFactory.GetInstance().GetManager<WorkOrders.Service.IScheduleManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Schedule>.ListToObsCollection(ref _scheduleList, manager.FindAll());
            RenewBaseline(cachedTableManager, "187");
            IsLoading = false;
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
            IsLoading = true;
            WorkOrders.Service.IScheduleTypeManager manager = ManagerFactory.GetInstance().GetManager<WorkOrders.Service.IScheduleTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<ScheduleType>.ListToObsCollection(ref _scheduleTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "188");
            IsLoading = false;
        }

        public static ObservableCollection<SchedulingMode> SchedulingModeList
        {
            get
            {
                if (IsOutOfDate(_schedulingModeList, "189"))
                    LoadSchedulingModeList();
                return _schedulingModeList;
            }
            set { _schedulingModeList = value; }
        }

        public static void LoadSchedulingModeList()
        {
            IsLoading = true;
            Maintenance.Service.ISchedulingModeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ISchedulingModeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SchedulingMode>.ListToObsCollection(ref _schedulingModeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "189");
            IsLoading = false;
        }

        public static ObservableCollection<SecurityGroup> SecurityGroupList
        {
            get
            {
                if (IsOutOfDate(_securityGroupList, "190"))
                    LoadSecurityGroupList();
                return _securityGroupList;
            }
            set { _securityGroupList = value; }
        }

        public static void LoadSecurityGroupList()
        {
            IsLoading = true;
            Maintenance.Service.ISecurityGroupManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ISecurityGroupManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SecurityGroup>.ListToObsCollection(ref _securityGroupList, manager.FindAll());
            RenewBaseline(cachedTableManager, "190");
            IsLoading = false;
        }

        public static ObservableCollection<ShippingMethodType> ShippingMethodTypeList
        {
            get
            {
                if (IsOutOfDate(_shippingMethodTypeList, "073"))
                    LoadShippingMethodTypeList();
                return _shippingMethodTypeList;
            }
            set { _shippingMethodTypeList = value; }
        }

        public static void LoadShippingMethodTypeList()
        {
            IsLoading = true;
            Maintenance.Service.IShippingMethodTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IShippingMethodTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<ShippingMethodType>.ListToObsCollection(ref _shippingMethodTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "073");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.IShipViaManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IShipViaManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<ShipVia>.ListToObsCollection(ref _shipViaList, manager.FindAll());
            RenewBaseline(cachedTableManager, "074");
            IsLoading = false;
        }

        public static ObservableCollection<State> StateList
        {
            get
            {
                if (IsOutOfDate(_stateList, "076"))
                    LoadStateList();
                return _stateList;
            }
            set { _stateList = value; }
        }

        public static void LoadStateList()
        {
            IsLoading = true;
            Maintenance.Service.IStateManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IStateManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<State>.ListToObsCollection(ref _stateList, manager.FindAll());
            RenewBaseline(cachedTableManager, "076");
            IsLoading = false;
        }

        public static ObservableCollection<Term> TermList
        {
            get
            {
                if (IsOutOfDate(_termList, "077"))
                    LoadTermList();
                return _termList;
            }
            set { _termList = value; }
        }

        public static void LoadTermList()
        {
            IsLoading = true;
            Maintenance.Service.ITermManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ITermManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Term>.ListToObsCollection(ref _termList, manager.FindAll());
            RenewBaseline(cachedTableManager, "077");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.ITermTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ITermTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<TermType>.ListToObsCollection(ref _termTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "078");
            IsLoading = false;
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
            IsLoading = true;
            TimeClock.Service.ITimeClockAccrualManager manager = ManagerFactory.GetInstance().GetManager<TimeClock.Service.ITimeClockAccrualManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<TimeClockAccrual>.ListToObsCollection(ref _timeClockAccrualList, manager.FindAll());
            RenewBaseline(cachedTableManager, "079");
            IsLoading = false;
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
            IsLoading = true;
            TimeClock.Service.ITimeClockEntryTypeManager manager = ManagerFactory.GetInstance().GetManager<TimeClock.Service.ITimeClockEntryTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<TimeClockEntryType>.ListToObsCollection(ref _timeClockEntryTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "080");
            IsLoading = false;
        }

        public static ObservableCollection<TrackingComment> TrackingCommentList
        {
            get
            {
                if (IsOutOfDate(_trackingCommentList, "081"))
                    LoadTrackingCommentList();
                return _trackingCommentList;
            }
            set { _trackingCommentList = value; }
        }

        public static void LoadTrackingCommentList()
        {
            IsLoading = true;
            Maintenance.Service.ITrackingCommentManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ITrackingCommentManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<TrackingComment>.ListToObsCollection(ref _trackingCommentList, manager.FindAll());
            RenewBaseline(cachedTableManager, "081");
            IsLoading = false;
        }

        public static ObservableCollection<UnitOfMeasure> UnitOfMeasureList
        {
            get
            {
                if (IsOutOfDate(_unitOfMeasureList, "082"))
                    LoadUnitOfMeasureList();
                return _unitOfMeasureList;
            }
            set { _unitOfMeasureList = value; }
        }

        public static void LoadUnitOfMeasureList()
        {
            IsLoading = true;
            Maintenance.Service.IUnitOfMeasureManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IUnitOfMeasureManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UnitOfMeasure>.ListToObsCollection(ref _unitOfMeasureList, manager.FindAll());
            RenewBaseline(cachedTableManager, "082");
            IsLoading = false;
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
            IsLoading = true;
            Maintenance.Service.IUnitOfMeasureSetManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IUnitOfMeasureSetManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UnitOfMeasureSet>.ListToObsCollection(ref _unitOfMeasureSetList, manager.FindAll());
            RenewBaseline(cachedTableManager, "083");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeCategory> UserCodeCategoryList
        {
            get
            {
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
                if (IsOutOfDate(_cellList, "123"))
                    LoadCellList();
                return _cellList;
            }
            set { _cellList = value; }
        }

        public static void LoadCellList()
        {
            IsLoading = true;
            Maintenance.Service.ICellManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICellManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Cell>.ListToObsCollection(ref _cellList, manager.FindAll());
            RenewBaseline(cachedTableManager, "123");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeItem> HRDependentTypeList
        {
            get
            {
                if (IsOutOfDate(_hrDependentsTpyeList, "191"))
                    LoadHRDependentTypeList();
                return _hrDependentsTpyeList;
            }
            set { _hrDependentsTpyeList = value; }
        }

        public static void LoadHRDependentTypeList()
        {
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrDependentsTpyeList, manager.FindByUserCodeCategory(UserCodeCategories.HRDependentsType));
            RenewBaseline(cachedTableManager, "191");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeItem> HRRelationshipTypeList
        {
            get
            {
                if (IsOutOfDate(_hrRelationshipsTypeList, "192"))
                    LoadHRRelationshipTypeList();
                return _hrRelationshipsTypeList;
            }
            set { _hrRelationshipsTypeList = value; }
        }

        public static void LoadHRRelationshipTypeList()
        {
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrRelationshipsTypeList, manager.FindByUserCodeCategory(UserCodeCategories.HRRelationshipsType));
            RenewBaseline(cachedTableManager, "192");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeItem> HRSchoolTypeList
        {
            get
            {
                if (IsOutOfDate(_hrSchoolTypeList, "193"))
                    LoadHRSchoolTypeList();
                return _hrSchoolTypeList;
            }
            set { _hrSchoolTypeList = value; }
        }

        public static void LoadHRSchoolTypeList()
        {
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrSchoolTypeList, manager.FindByUserCodeCategory(UserCodeCategories.HRSchoolType));
            RenewBaseline(cachedTableManager, "193");
            IsLoading = false;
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
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrDegreeTypeList, manager.FindByUserCodeCategory(UserCodeCategories.HRDegreeType));
            RenewBaseline(cachedTableManager, "194");
            IsLoading = false;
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
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrGradeTypeList, manager.FindByUserCodeCategory(UserCodeCategories.HRGradeType));
            RenewBaseline(cachedTableManager, "195");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeItem> HRTrainingClassTypeList
        {
            get
            {
                if (IsOutOfDate(_hrTrainingClassTypeList, "196"))
                    LoadHRTrainingClassTypeList();
                return _hrTrainingClassTypeList;
            }
            set { _hrTrainingClassTypeList = value; }
        }

        public static void LoadHRTrainingClassTypeList()
        {
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrTrainingClassTypeList, manager.FindByUserCodeCategory(UserCodeCategories.HRTrainingClassType));
            RenewBaseline(cachedTableManager, "196");
            IsLoading = false;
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
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _hrWarningClassTypeList, manager.FindByUserCodeCategory(UserCodeCategories.HRWarningClassType));
            RenewBaseline(cachedTableManager, "197");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeItem> HRTitleList
        {
            get
            {
                if (IsOutOfDate(_HRTitleList, "198"))
                    LoadHRTitleList();
                return _HRTitleList;
            }
            set { _HRTitleList = value; }
        }

        public static void LoadHRTitleList()
        {
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _HRTitleList, manager.FindByUserCodeCategory(UserCodeCategories.HRTitle));
            RenewBaseline(cachedTableManager, "198");
            IsLoading = false;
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
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _HRJobStatusList, manager.FindByUserCodeCategory(UserCodeCategories.HRJobStatus));
            RenewBaseline(cachedTableManager, "199");
            IsLoading = false;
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
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _HRWorkChangeReasonList, manager.FindByUserCodeCategory(UserCodeCategories.HRWorkChangeReason));
            RenewBaseline(cachedTableManager, "200");
            IsLoading = false;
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
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _HRPayRateList, manager.FindByUserCodeCategory(UserCodeCategories.HRPayRate));
            RenewBaseline(cachedTableManager, "201");
            IsLoading = false;
        }

        public static ObservableCollection<UserCodeItem> HRJobPositionList
        {
            get
            {
                if (IsOutOfDate(_HRJobPositionList, "202"))
                    LoadHRJobPositionList();
                return _HRJobPositionList;
            }
            set { _HRJobPositionList = value; }
        }

        public static void LoadHRJobPositionList()
        {
            IsLoading = true;
            HumanResource.Service.IUserCodeItemManager manager = ManagerFactory.GetInstance().GetManager<HumanResource.Service.IUserCodeItemManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<UserCodeItem>.ListToObsCollection(ref _HRJobPositionList, manager.FindByUserCodeCategory(UserCodeCategories.HRJobPosition));
            RenewBaseline(cachedTableManager, "202");
            IsLoading = false;
        }

        public static void LoadCatalogList()
        {
            IsLoading = true;
            Maintenance.Service.ICatalogManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.ICatalogManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<Catalog>.ListToObsCollection(ref _catalogList, manager.FindAll());
            RenewBaseline(cachedTableManager, "007");
            IsLoading = false;
        }

        public static void LoadOperationFormulaVariableTypeList()
        {
            IsLoading = true;
            Maintenance.Service.IOperationFormulaVariableTypeManager manager = ManagerFactory.GetInstance().GetManager<Maintenance.Service.IOperationFormulaVariableTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<OperationFormulaVariableType>.ListToObsCollection(ref _operationFormulaVariableTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "049");
            IsLoading = false;
        }

        public static void LoadSalesOrderLineItemTypeList()
        {
            IsLoading = true;
            SalesOrders.Service.ISalesOrderLineItemTypeManager manager = ManagerFactory.GetInstance().GetManager<SalesOrders.Service.ISalesOrderLineItemTypeManager>();
            if (manager == null)
                return;
            ICachedTableManager cachedTableManager = ManagerFactory.GetInstance().GetManager<ICachedTableManager>();
            if (cachedTableManager == null)
                return;

            ManagerUtil<SalesOrderLineItemType>.ListToObsCollection(ref _salesOrderLineItemTypeList, manager.FindAll());
            RenewBaseline(cachedTableManager, "065");
            IsLoading = false;
        }

        /// <summary>
        /// The Dashboard database of the current division's organization.
        /// </summary>
        public static string LorraniaDashboardConnectionString
        {
            get
            {
                if (_lorraniaDashboardConnectionString == null && CurrentUserContext != null && CurrentUserContext.CurrentDivision != null)
                {
                    Organization organization = OrganizationList.Where(organization1 => organization1.Id == CurrentUserContext.CurrentDivision.OrganizationFK).FirstOrDefault();
                    if (organization != null)
                        _lorraniaDashboardConnectionString = organization.LorraniaDashboardConnection;
                }
                return _lorraniaDashboardConnectionString;
            }
            set { _lorraniaDashboardConnectionString = value; }
        }

        public static ObservableCollection<Party> PartyConditionList
        {
            get { return _partyConditionList; }
            set { _partyConditionList = value; }
        }
    }
}
