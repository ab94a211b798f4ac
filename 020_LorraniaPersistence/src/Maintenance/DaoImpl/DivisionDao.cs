/*
 * Reads Division rows through LINQ to SQL and returns detached lists or a single entity.
 * SetupLoadOptions turns a set of flags, or null meaning everything, into a DataLoadOptions
 * eager-load plan covering a division's parameter record, its organization and the many lookups
 * hanging off the parameter. Each finder compiles its query on first use and stores it in a static
 * property, so all instances share one compiled delegate. Each call then opens a short-lived
 * context, switches off tracking, assigns load options and materializes the results before the
 * context is disposed. Because tracking is off and the context is gone, returned objects carry
 * only the associations named in the load options.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using System.Linq;
using LinqKit;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Data access for Division that combines the inherited BaseDao&lt;Division&gt; members with
    /// the shared static query cache declared below.
    /// </summary>
    public class DivisionDao : BaseDao<Division>, IDivisionDao
    {
        /// <summary>
        /// Cached compiled query for FindAll2, built on that method's first call. Because it is
        /// public and settable, assigning null makes the next FindAll2 call rebuild both it and
        /// FindAll2CompiledQueryLoadOptions.
        /// </summary>
        public static Func<LorraniaDataContext, IQueryable<Division>> FindAll2CompiledQuery
        {
            get;
            set;
        }

        /// <summary>
        /// Load options paired with FindAll2CompiledQuery and assigned to every context that runs
        /// it, so each execution sees the same DataLoadOptions instance.
        /// </summary>
        public static DataLoadOptions FindAll2CompiledQueryLoadOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Load options paired with FindDefaultDivisionByUserIdCompiledQuery, built from
        /// SetupLoadOptions(null) the first time that query is compiled.
        /// </summary>
        public static DataLoadOptions FindDefaultDivisionByUserId2
        {
            get;
            set;
        }

        /// <summary>
        /// Cached compiled query for FindDefaultDivisionByUserId; it returns one Division or null
        /// rather than a sequence.
        /// </summary>
        public static Func<LorraniaDataContext, int?, Division> FindDefaultDivisionByUserIdCompiledQuery
        {
            get;
            set;
        }

        /// <summary>
        /// Cached compiled query for FindByUserId, taking the user key and the enabled flag as
        /// nullable parameters.
        /// </summary>
        public static Func<LorraniaDataContext, int?, bool?, IQueryable<Division>> FindByUserIdCompiledQuery
        {
            get;
            set;
        }


        #region Methods

        /// <summary>
        /// Every instance starts with the full eager-load plan from a null argument, stored in the
        /// LoadOptions member it inherits. FindByUserId uses that plan directly.
        /// </summary>
        public DivisionDao()
        {
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds a fresh DataLoadOptions on each call. LoadWith&lt;T&gt; rules apply per entity
        /// type wherever that type is loaded. The Organization and Address rules therefore matter
        /// only when an Organization or Address is itself being loaded: reaching
        /// Division→Organization→CurrencyCode needs both OrganizationLoadWithDivision and
        /// CurrencyCodeLoadWithOrganization.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(DivisionDataLoadOptions loadOptions)
        {
            var dlo = new DataLoadOptions();

            // With an options object, each true flag adds its association and each false flag adds
            // nothing. If every flag is false, the plan is empty and returned divisions carry no
            // related objects.
            if (loadOptions != null)
            {
                if (loadOptions.DivisionParameterLoadWithDivision)
                    dlo.LoadWith<Division>(division => division.DivisionParameter);
                if (loadOptions.OrganizationLoadWithDivision)
                    dlo.LoadWith<Division>(division => division.Organization);
                if (loadOptions.CurrencyCodeLoadWithOrganization)
                    dlo.LoadWith<Organization>(organization => organization.CurrencyCode);
                if (loadOptions.StateLoadWithAddress)
                    dlo.LoadWith<Address>(address => address.State);
                // The numbered CalculationType, UnitOfMeasureSet, ImportExportScript, Address and
                // GeneralLedgerAccount properties are separate associations on DivisionParameter,
                // and the flag names tie each suffix to its role. For example, CalculationType1 is
                // loaded by the Kit flag and GeneralLedgerAccount4 by the Freight flag.
                if(loadOptions.HardwareCalculationTypeLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType);
                if (loadOptions.KitCalculationTypeLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType1);
                if (loadOptions.MaterialCalculationTypeLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType2);
                if (loadOptions.MiscellaneousCalculationTypeLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType3);
                if (loadOptions.OutsideProcessCalculationTypeLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType4);
                if (loadOptions.StandardCalculationTypetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType5);
                if (loadOptions.HardwareUnitOfMeasureSetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet);
                if (loadOptions.KitUnitOfMeasureSetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet1);
                if (loadOptions.MaterialUnitOfMeasureSetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet2);
                if (loadOptions.MiscellaneousUnitOfMeasureSetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet3);
                if (loadOptions.OutsideProcessUnitOfMeasureSetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet4);
                if (loadOptions.StandardUnitOfMeasureSetLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet5);
                if (loadOptions.InvoiceImportExportLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.ImportExportScript);
                if (loadOptions.POReceivingImportExportLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.ImportExportScript1);
                //address loads
                if (loadOptions.InvoiceAddressLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address);
                // Address1 to Address3 are further DivisionParameter addresses. Each one picks up
                // its State only when StateLoadWithAddress is also set.
                if (loadOptions.SalesOrderAddressLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address1);
                if (loadOptions.PurchaseOrderAddressLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address2);
                if (loadOptions.RequestForQuoteAddressLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address3);
                //end
                if (loadOptions.AccountsReceivableTradeAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount);
                if (loadOptions.CashAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount1);
                if (loadOptions.CommissionAccruedAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount2);
                if (loadOptions.CommissionExpenseAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount3);
                if (loadOptions.FreightAccountLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount4);
                if (loadOptions.HardwareGeneralLedgerAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount5);
                if (loadOptions.MaterialGeneralLedgerAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount6);
                if (loadOptions.OutsideProcessingGeneralLedgerAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount7);
                if (loadOptions.PurchaseGeneralLedgerAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount8);
                if (loadOptions.RevenueGeneralLedgerAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount9);
                if (loadOptions.SalesTax1AccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount10);
                if (loadOptions.SalesTax2AccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount11);
                if (loadOptions.SalesTax3AccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount12);
                if (loadOptions.SalesTax4AccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount13);
                if (loadOptions.StandardGeneralLedgerAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount14);
                if (loadOptions.UndepositedAccountLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount15);
                if (loadOptions.AccountingMethodLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.AccountingMethod);
                if (loadOptions.KitComponentsShowLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.KitComponentsShowType);
                if (loadOptions.QuoteDefaultApprovalByLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.User);
                if (loadOptions.LocationLoadWithDivisionParameter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Location);
                if (loadOptions.DefaultRequestForQuotePriceTypeLoadWithDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.PriceType);
                if (loadOptions.QuoteDefaultApprovalByLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.User);
                if (loadOptions.CalendarPeriodLoadWithDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalendarPeriod);
                if (loadOptions.FiscalCalendarLoadWidthDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.FiscalCalendar);
                if (loadOptions.CurrencyCodeLoadWithDivisionParamter)
                    dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CurrencyCode);
            }
            else
            {
                // With a null argument, everything is loaded: the same associations the flag
                // branch would add if every flag were true.
                dlo.LoadWith<Division>(division => division.DivisionParameter);
                dlo.LoadWith<Division>(division => division.Organization);
                dlo.LoadWith<Organization>(organization => organization.CurrencyCode);
                dlo.LoadWith<Address>(address => address.State);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType1);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType2);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType3);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType4);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalculationType5);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet1);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet2);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet3);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet4);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.UnitOfMeasureSet5);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.ImportExportScript);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.ImportExportScript1);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address1);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address2);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Address3);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount1);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount2);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount3);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount4);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount5);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount6);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount7);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount8);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount9);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount10);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount11);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount12);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount13);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount14);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.GeneralLedgerAccount15);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.AccountingMethod);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.KitComponentsShowType);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.Location);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.PriceType);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.User);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CalendarPeriod);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.FiscalCalendar);
                dlo.LoadWith<DivisionParameter>(divisionParameter => divisionParameter.CurrencyCode);
            }
            // The caller assigns this to a context before its first query, because a context's
            // load options cannot change after a query has run.
            return dlo;
        }


        /// <summary>
        /// Returns every division with no filter, eager-loading whatever a default-constructed
        /// DivisionDataLoadOptions enables. This is separate from the instance LoadOptions set in
        /// the constructor.
        /// </summary>
        public List<Division> FindAll2()
        {
            List<Division> divisions = null;

            // Only the first call builds the statics; later calls reuse them. The load options are
            // created once and kept beside the compiled query, so every run uses the same
            // DataLoadOptions instance.
            if (DivisionDao.FindAll2CompiledQuery == null)
            {
                // The flags keep whatever defaults DivisionDataLoadOptions gives them, so those
                // defaults decide what FindAll2 eager-loads.
                DivisionDataLoadOptions loadOptions = new DivisionDataLoadOptions();

                DivisionDao.FindAll2CompiledQueryLoadOptions = this.SetupLoadOptions(loadOptions);

                // The compiled delegate takes only the context. The identity Select returns the
                // whole Divisions table.
                DivisionDao.FindAll2CompiledQuery = CompiledQuery.Compile
                   ((LorraniaDataContext dataContext1) =>
                      dataContext1.Divisions.Select(division =>  division));
            }

            // A new context is created for each call and disposed at the end of the using block,
            // so the results must be materialized inside it.
            using (var dataContext1 = new LorraniaDataContext())
            {
                // With tracking off, the returned entities are not change-tracked and deferred
                // loading is disabled. Associations missing from the load options therefore stay
                // unloaded instead of being fetched later through a disposed context.
                dataContext1.ObjectTrackingEnabled = false;

                //the load option must be set before the query is executed.
                dataContext1.LoadOptions = DivisionDao.FindAll2CompiledQueryLoadOptions;

                // ToList runs the SQL now, while the context is still open. An empty table yields
                // an empty list, not null.
                divisions = DivisionDao.FindAll2CompiledQuery(dataContext1).ToList<Division>();
            }

            return divisions;
        }

        /// <summary>
        /// Returns the divisions linked to a user through UserDivisions rows whose Enabled equals
        /// isEnabled. For example, with id 7 and isEnabled true, matching rows with DivisionFK 3, 3
        /// and 5 give the distinct set {3, 5}, so divisions 3 and 5 come back. With isEnabled
        /// false, only divisions whose link to the user is disabled are returned.
        /// </summary>
        public List<Division> FindByUserId(int id, bool isEnabled)
        {
            List<Division> divisions = null;

            // The compiled query is built once and shared by all instances. Unlike FindAll2, its
            // load options come from each instance rather than from a static.
            if (DivisionDao.FindByUserIdCompiledQuery == null)
            {
                // The UserDivisions subquery runs on the server as part of a single SQL statement
                // through Contains. Distinct only removes repeated keys; each division appears
                // once either way, because the filter runs over Divisions.
                DivisionDao.FindByUserIdCompiledQuery = CompiledQuery.Compile
                    ((LorraniaDataContext dataContext1, int? id1, bool? isEnabled1) =>
                        dataContext1.Divisions
                            .Where(division =>  dataContext1.UserDivisions
                                .Where(userDivision =>  userDivision.UserFK == id1 && userDivision.Enabled == isEnabled1).Select(userDivision => userDivision.DivisionFK)
                                .Distinct().Contains(division.DivisionPK)).Select(division => division));
            }

            using (var dataContext1 = new LorraniaDataContext())
            {
                // Turning tracking off here has the same effect as in FindAll2: read-only results,
                // with no lazy loading after the context is disposed.
                dataContext1.ObjectTrackingEnabled = false;
                // This is the full plan built in the constructor, so returned divisions carry
                // their parameter record and all of its lookups.
                dataContext1.LoadOptions = this.LoadOptions;

                // The int and bool arguments convert to the compiled query's nullable parameters.
                // Since they are never null, the comparisons act as plain equality.
                divisions = DivisionDao.FindByUserIdCompiledQuery(dataContext1, id, isEnabled).ToList<Division>();
            }

            return divisions;
        }

        /// <summary>
        /// Returns the user's default division, meaning a link that is both IsDefault and Enabled,
        /// or null when there is none.
        /// </summary>
        public Division FindDefaultDivisionByUserId(int id)
        {
            Division division = null;

            // On the first call, the compiled query and its static load options are built
            // together.
            if (DivisionDao.FindDefaultDivisionByUserIdCompiledQuery == null)
            { 
                // A null argument gives the full eager-load plan, the same set the constructor
                // gives each instance.
                DivisionDao.FindDefaultDivisionByUserId2 = this.SetupLoadOptions(null);

                // FirstOrDefault sits inside the compiled expression, so the delegate returns a
                // single entity. There is no ordering, so if a user has several enabled default
                // links, the row chosen is whichever the database returns first.
                DivisionDao.FindDefaultDivisionByUserIdCompiledQuery = CompiledQuery.Compile
                (
                    (LorraniaDataContext dataContext1, int? id1) =>
                       dataContext1.Divisions.Where(division1 => dataContext1.UserDivisions.Where(userDivision =>  userDivision.UserFK == id1 && userDivision.IsDefault == true && userDivision.Enabled == true).Select(userDivision => userDivision.DivisionFK).Distinct().Contains(division1.DivisionPK)).Select(division2 => division2).FirstOrDefault()
                );
            }

            using (var dataContext1 = new LorraniaDataContext())
            {

                // turn off object tracking ...
                dataContext1.ObjectTrackingEnabled = false;

                // load options can not be changed after the first query executes 
                dataContext1.LoadOptions = this.LoadOptions;

                // This second assignment is the one in effect. The static full plan replaces the
                // instance options set just above, before any query runs on this context, so this
                // method always uses the same DataLoadOptions instance.
                dataContext1.LoadOptions = DivisionDao.FindDefaultDivisionByUserId2;

                // The query executes immediately because it ends in FirstOrDefault. It yields null
                // when no UserDivisions row matches id with IsDefault and Enabled both true.
                division = DivisionDao.FindDefaultDivisionByUserIdCompiledQuery(dataContext1, id);
                
            }

            
            // The division is detached, with only its eager-loaded associations filled in, and
            // callers must handle null.
            return division;
        }

        #endregion
    }
}
