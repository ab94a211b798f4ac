/*
 * Exposes the DRAMETEC database to the business layer as a LINQ to SQL data context. It offers
 * Table<T> properties for the mapped entity types, a helper that reads the server clock, and typed
 * wrappers around stored procedures. Every member goes through the base DataContext, so one
 * instance owns one connection setting, one identity cache and one set of pending changes. Queries
 * built from its tables run on that connection, and entity edits are written only when
 * SubmitChanges is called. The stored procedure wrappers skip that change set and run at once, so
 * callers that mix them with pending edits must submit first. Mapping comes from attributes read
 * through a shared mapping source, unless a caller passes its own.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Utilities;

namespace Lorrania.BusinessObjects
{
	/// <summary>
	/// DatabaseAttribute names the default database, which is used only when the connection itself
	/// does not name one.
	/// </summary>
	[Database(Name="DRAMETEC")]
	public class LorraniaDataContext : DataContext, IDataContext
	{
		/// <summary>
		/// Shared by every instance built through the first three constructors.
		/// AttributeMappingSource caches the model it derives from the Table, Column and Function
		/// attributes, so reusing this one object avoids rebuilding that model by reflection for
		/// each new context. It is built once, when the class is first used, and nothing in this
		/// class reassigns it.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// The connection string comes from Config.GetDBConnectionString(), which is called again
		/// for each new instance. Any exception it throws surfaces from this constructor, before
		/// the base DataContext is built.
		/// </summary>
		public LorraniaDataContext() : 
				base(Config.GetDBConnectionString(), mappingSource)
		{
		}
		
		/// <summary>
		/// The string goes straight to DataContext, which accepts a connection string, a server
		/// name or a database file path. The context creates and owns that connection, opening it
		/// when a command needs it and closing it afterwards.
		/// </summary>
		public LorraniaDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Reuses a connection built elsewhere. If it is already open, the context leaves it open.
		/// If it is closed, the context opens it per command and closes it again, so disposing it
		/// stays with the caller. If the connection already has a local transaction, the context's
		/// Transaction property must be set to that transaction, or its commands fail.
		/// </summary>
		public LorraniaDataContext(IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Inside this constructor the parameter named mappingSource hides the static field, so the
		/// caller's source is used and the shared attribute source is bypassed. With an
		/// XmlMappingSource, the Database, Function and Parameter attributes in this class are
		/// ignored, and GetServerDate and the procedure wrappers work only if the XML maps them as
		/// well.
		/// </summary>
		public LorraniaDataContext(string connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Combines the two rules above: the caller's mapping source replaces the static one, and a
		/// connection passed in already open is left open.
		/// </summary>
		public LorraniaDataContext(IDbConnection connection, MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		#region HELPERS
		/// <summary>
		/// IsComposable marks GetDate as a scalar SQL function. When GetServerDate appears inside a
		/// query against these tables, it is translated into GetDate() in the generated SQL and
		/// this body does not run. The body below runs only when the method is called directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="GetDate", IsComposable=true)]
		public DateTime GetServerDate()
		{
			// A direct call asks the database server for its clock through ExecuteMethodCall, so
			// the result follows the server's clock and time zone, not the local machine's.
			try {
				// GetCurrentMethod must be evaluated inside the attributed method itself. LINQ to
				// SQL reads the Function and Parameter attributes from the MethodInfo it is given.
				// Moving this line into a shared helper would pass the helper's method, which
				// carries no mapping. The same holds for every procedure wrapper below.
				IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
				// ReturnValue arrives boxed as object, and the cast unboxes it to DateTime.
				return ((DateTime)(result.ReturnValue));
			} catch {
				// Any exception, from a lost connection to a missing mapping, is caught and
				// reported as DateTime.MinValue, so callers must compare against that value to
				// tell failure from a real timestamp. DateTime.MinValue also lies below the lowest
				// value a SQL Server datetime column accepts, so storing it unchecked in such a
				// column makes SubmitChanges fail.
				return DateTime.MinValue;
			}
		}
		#endregion		
		
		/// <summary>
		/// GetTable returns the same Table&lt;T&gt; object for a given entity type within one
		/// context, so reading this property repeatedly is cheap and every use shares one change
		/// tracker. The table is an IQueryable: Where, Select and joins build SQL that runs only
		/// when the result is enumerated. GetTable throws InvalidOperationException if the entity
		/// type has no Table mapping.
		/// </summary>
		public Table<AccountingMethod> AccountingMethods
		{
			get
			{
				return this.GetTable<AccountingMethod>();
			}
		}
		
		/// <summary>
		/// Its place among the A entries changes nothing. Each property is an independent accessor,
		/// and LINQ to SQL maps entity types through their attributes, not through the order or
		/// names of these properties.
		/// </summary>
		public Table<WorkOrderTypeOfHour> WorkOrderTypeOfHours
		{
			get
			{
				return this.GetTable<WorkOrderTypeOfHour>();
			}
		}
		
		/// <summary>
		/// Rows added with InsertOnSubmit on this table stay in memory until SubmitChanges runs. A
		/// query against the table before then does not return them, because the database has not
		/// seen them yet.
		/// </summary>
		public Table<ActivityLog> ActivityLogs
		{
			get
			{
				return this.GetTable<ActivityLog>();
			}
		}
		
		public Table<ActivityLogType> ActivityLogTypes
		{
			get
			{
				return this.GetTable<ActivityLogType>();
			}
		}
		
		/// <summary>
		/// Objects read through any table here are cached by primary key in the context. Querying
		/// the same row twice yields the same object, and its in-memory values, including unsaved
		/// edits, are kept even if a later query reads newer values from the database.
		/// </summary>
		public Table<Address> Addresses
		{
			get
			{
				return this.GetTable<Address>();
			}
		}
		
		public Table<AddressType> AddressTypes
		{
			get
			{
				return this.GetTable<AddressType>();
			}
		}
		
		public Table<ApplicationType> ApplicationTypes
		{
			get
			{
				return this.GetTable<ApplicationType>();
			}
		}
		
		/// <summary>
		/// usp_PostBillPayment takes keys of rows from this table. The key must belong to a row
		/// already saved, because the procedure reads the database and not this context's pending
		/// inserts.
		/// </summary>
		public Table<BillPayment> BillPayments
		{
			get
			{
				return this.GetTable<BillPayment>();
			}
		}
		
		public Table<BillPaymentApply> BillPaymentApplies
		{
			get
			{
				return this.GetTable<BillPaymentApply>();
			}
		}
		
		public Table<BillPaymentApplyCredit> BillPaymentApplyCredits
		{
			get
			{
				return this.GetTable<BillPaymentApplyCredit>();
			}
		}
		
		/// <summary>
		/// usp_VoidBillPaymentCheck acts on rows of this table by key. Check objects already loaded
		/// here keep their old values after that call until they are refreshed or read by a new
		/// context.
		/// </summary>
		public Table<BillPaymentCheck> BillPaymentChecks
		{
			get
			{
				return this.GetTable<BillPaymentCheck>();
			}
		}
		
		/// <summary>
		/// The property has the same name as its entity type. Inside the getter the type argument
		/// still resolves to the type, because a type-argument position looks up only types. In
		/// ordinary expressions within this class, the bare name refers to the property.
		/// </summary>
		public Table<BillPaymentCheckStatus> BillPaymentCheckStatus
		{
			get
			{
				return this.GetTable<BillPaymentCheckStatus>();
			}
		}
		
		public Table<BillPaymentStatus> BillPaymentStatus
		{
			get
			{
				return this.GetTable<BillPaymentStatus>();
			}
		}
		
		public Table<BulletinMessage> BulletinMessages
		{
			get
			{
				return this.GetTable<BulletinMessage>();
			}
		}
		
		public Table<BulletinMessageFor> BulletinMessageFors
		{
			get
			{
				return this.GetTable<BulletinMessageFor>();
			}
		}
		
		public Table<CachedTable> CachedTables
		{
			get
			{
				return this.GetTable<CachedTable>();
			}
		}
		
		public Table<CalculationType> CalculationTypes
		{
			get
			{
				return this.GetTable<CalculationType>();
			}
		}
		
		public Table<CalendarPeriod> CalendarPeriods
		{
			get
			{
				return this.GetTable<CalendarPeriod>();
			}
		}
		
		public Table<Catalog> Catalogs
		{
			get
			{
				return this.GetTable<Catalog>();
			}
		}
		
		public Table<CatalogCategory> CatalogCategories
		{
			get
			{
				return this.GetTable<CatalogCategory>();
			}
		}
		
		public Table<CatalogType> CatalogTypes
		{
			get
			{
				return this.GetTable<CatalogType>();
			}
		}
		
		public Table<Cell> Cells
		{
			get
			{
				return this.GetTable<Cell>();
			}
		}
		
		public Table<CellMachine> CellMachines
		{
			get
			{
				return this.GetTable<CellMachine>();
			}
		}
		
		public Table<CertificationType> CertificationTypes
		{
			get
			{
				return this.GetTable<CertificationType>();
			}
		}
		
		public Table<Comment> Comments
		{
			get
			{
				return this.GetTable<Comment>();
			}
		}
		
		public Table<CommentType> CommentTypes
		{
			get
			{
				return this.GetTable<CommentType>();
			}
		}
		
		public Table<Commodity> Commodities
		{
			get
			{
				return this.GetTable<Commodity>();
			}
		}
		
		public Table<CompanyBenefit> CompanyBenefits
		{
			get
			{
				return this.GetTable<CompanyBenefit>();
			}
		}
		
		public Table<ConfirmingStatement> ConfirmingStatements
		{
			get
			{
				return this.GetTable<ConfirmingStatement>();
			}
		}
		
		public Table<CorrectiveActionType> CorrectiveActionTypes
		{
			get
			{
				return this.GetTable<CorrectiveActionType>();
			}
		}
		
		public Table<Country> Countries
		{
			get
			{
				return this.GetTable<Country>();
			}
		}
		
		public Table<CurrencyCode> CurrencyCodes
		{
			get
			{
				return this.GetTable<CurrencyCode>();
			}
		}
		
		public Table<CustomerAging> CustomerAgings
		{
			get
			{
				return this.GetTable<CustomerAging>();
			}
		}
		
		/// <summary>
		/// usp_PostCustomerDeposit takes keys from this table. Edits to a deposit or its lines must
		/// be submitted before posting, or the procedure works from the values stored before those
		/// edits.
		/// </summary>
		public Table<CustomerDeposit> CustomerDeposits
		{
			get
			{
				return this.GetTable<CustomerDeposit>();
			}
		}
		
		public Table<CustomerDepositLine> CustomerDepositLines
		{
			get
			{
				return this.GetTable<CustomerDepositLine>();
			}
		}
		
		public Table<CustomerDepositStatus> CustomerDepositStatus
		{
			get
			{
				return this.GetTable<CustomerDepositStatus>();
			}
		}
		
		public Table<CustomerGroup> CustomerGroups
		{
			get
			{
				return this.GetTable<CustomerGroup>();
			}
		}
		
		/// <summary>
		/// usp_PostCustomerPayment takes keys from this table. If keys are generated by the
		/// database, a payment added with InsertOnSubmit has no usable key on its object until
		/// SubmitChanges has run, so submit first and then pass the key.
		/// </summary>
		public Table<CustomerPayment> CustomerPayments
		{
			get
			{
				return this.GetTable<CustomerPayment>();
			}
		}
		
		public Table<CustomerPaymentApply> CustomerPaymentApplies
		{
			get
			{
				return this.GetTable<CustomerPaymentApply>();
			}
		}
		
		public Table<CustomerPaymentApplyCredit> CustomerPaymentApplyCredits
		{
			get
			{
				return this.GetTable<CustomerPaymentApplyCredit>();
			}
		}
		
		public Table<CustomerPaymentStatus> CustomerPaymentStatus
		{
			get
			{
				return this.GetTable<CustomerPaymentStatus>();
			}
		}
		
		public Table<CustomerPaymentType> CustomerPaymentTypes
		{
			get
			{
				return this.GetTable<CustomerPaymentType>();
			}
		}
		
		public Table<CycleType> CycleTypes
		{
			get
			{
				return this.GetTable<CycleType>();
			}
		}
		
		public Table<DaysOff> DaysOffs
		{
			get
			{
				return this.GetTable<DaysOff>();
			}
		}
		
		public Table<DaysOffDivision> DaysOffDivisions
		{
			get
			{
				return this.GetTable<DaysOffDivision>();
			}
		}
		
		public Table<DefaultPropertyValue> DefaultPropertyValues
		{
			get
			{
				return this.GetTable<DefaultPropertyValue>();
			}
		}
		
		public Table<Department> Departments
		{
			get
			{
				return this.GetTable<Department>();
			}
		}
		
		public Table<Discount> Discounts
		{
			get
			{
				return this.GetTable<Discount>();
			}
		}
		
		public Table<DispositionType> DispositionTypes
		{
			get
			{
				return this.GetTable<DispositionType>();
			}
		}
		
		public Table<Division> Divisions
		{
			get
			{
				return this.GetTable<Division>();
			}
		}
		
		public Table<DivisionParameter> DivisionParameters
		{
			get
			{
				return this.GetTable<DivisionParameter>();
			}
		}
		
		public Table<Document> Documents
		{
			get
			{
				return this.GetTable<Document>();
			}
		}
		
		public Table<DocumentType> DocumentTypes
		{
			get
			{
				return this.GetTable<DocumentType>();
			}
		}
		
		public Table<DropShipment> DropShipments
		{
			get
			{
				return this.GetTable<DropShipment>();
			}
		}
		
		public Table<EmploymentType> EmploymentTypes
		{
			get
			{
				return this.GetTable<EmploymentType>();
			}
		}
		
		public Table<EmploymentTypeAccrual> EmploymentTypeAccruals
		{
			get
			{
				return this.GetTable<EmploymentTypeAccrual>();
			}
		}
		
		public Table<FailureType> FailureTypes
		{
			get
			{
				return this.GetTable<FailureType>();
			}
		}
		
		public Table<FiscalCalendar> FiscalCalendars
		{
			get
			{
				return this.GetTable<FiscalCalendar>();
			}
		}
		
		public Table<FixedAsset> FixedAssets
		{
			get
			{
				return this.GetTable<FixedAsset>();
			}
		}
		
		public Table<FreightCode> FreightCodes
		{
			get
			{
				return this.GetTable<FreightCode>();
			}
		}
		
		/// <summary>
		/// usp_PostGeneralJournalEntry takes keys from this table. It runs as a separate command,
		/// so entry and line edits still pending in this context are not part of what it posts.
		/// </summary>
		public Table<GeneralJournalEntry> GeneralJournalEntries
		{
			get
			{
				return this.GetTable<GeneralJournalEntry>();
			}
		}
		
		public Table<GeneralJournalEntryLine> GeneralJournalEntryLines
		{
			get
			{
				return this.GetTable<GeneralJournalEntryLine>();
			}
		}
		
		public Table<GeneralJournalEntryStatus> GeneralJournalEntryStatus
		{
			get
			{
				return this.GetTable<GeneralJournalEntryStatus>();
			}
		}
		
		/// <summary>
		/// The two ledger checks near the end, usp_CheckGeneralLedgerAccountBalanceTotalIntegrity
		/// and usp_CheckGeneralLedgerSummaryTotalIntegrity, take no arguments. Nothing loaded
		/// through this table narrows what they examine.
		/// </summary>
		public Table<GeneralLedgerAccount> GeneralLedgerAccounts
		{
			get
			{
				return this.GetTable<GeneralLedgerAccount>();
			}
		}
		
		public Table<GeneralLedgerAccountType> GeneralLedgerAccountTypes
		{
			get
			{
				return this.GetTable<GeneralLedgerAccountType>();
			}
		}
		
		public Table<GeneralLedgerDetail> GeneralLedgerDetails
		{
			get
			{
				return this.GetTable<GeneralLedgerDetail>();
			}
		}
		
		public Table<GeneralLedgerSummaryTotal> GeneralLedgerSummaryTotals
		{
			get
			{
				return this.GetTable<GeneralLedgerSummaryTotal>();
			}
		}
		
		/// <summary>
		/// Tables from one context can be joined in one query that runs as a single SQL statement.
		/// A query that mixes in a table from another context instance throws, so a query spanning
		/// several of these HR tables must take all of them from this instance.
		/// </summary>
		public Table<HRAdditionalInfo> HRAdditionalInfos
		{
			get
			{
				return this.GetTable<HRAdditionalInfo>();
			}
		}
		
		public Table<HRAdditionalInfoType> HRAdditionalInfoTypes
		{
			get
			{
				return this.GetTable<HRAdditionalInfoType>();
			}
		}
		
		public Table<HRAddress> HRAddresses
		{
			get
			{
				return this.GetTable<HRAddress>();
			}
		}
		
		public Table<HRAward> HRAwards
		{
			get
			{
				return this.GetTable<HRAward>();
			}
		}
		
		public Table<HRBenefit> HRBenefits
		{
			get
			{
				return this.GetTable<HRBenefit>();
			}
		}
		
		public Table<HRCertificate> HRCertificates
		{
			get
			{
				return this.GetTable<HRCertificate>();
			}
		}
		
		public Table<HRDependent> HRDependents
		{
			get
			{
				return this.GetTable<HRDependent>();
			}
		}
		
		public Table<HREducation> HREducations
		{
			get
			{
				return this.GetTable<HREducation>();
			}
		}
		
		public Table<HREmergencyInfo> HREmergencyInfos
		{
			get
			{
				return this.GetTable<HREmergencyInfo>();
			}
		}
		
		public Table<HREvaluation> HREvaluations
		{
			get
			{
				return this.GetTable<HREvaluation>();
			}
		}
		
		public Table<HREvaluationCategory> HREvaluationCategories
		{
			get
			{
				return this.GetTable<HREvaluationCategory>();
			}
		}
		
		public Table<HREvaluationScore> HREvaluationScores
		{
			get
			{
				return this.GetTable<HREvaluationScore>();
			}
		}
		
		public Table<HREvaluationType> HREvaluationTypes
		{
			get
			{
				return this.GetTable<HREvaluationType>();
			}
		}
		
		public Table<HRPersonalInfo> HRPersonalInfos
		{
			get
			{
				return this.GetTable<HRPersonalInfo>();
			}
		}
		
		public Table<HRTraining> HRTrainings
		{
			get
			{
				return this.GetTable<HRTraining>();
			}
		}
		
		public Table<HRWarning> HRWarnings
		{
			get
			{
				return this.GetTable<HRWarning>();
			}
		}
		
		public Table<HRWorkHistory> HRWorkHistories
		{
			get
			{
				return this.GetTable<HRWorkHistory>();
			}
		}
		
		public Table<ImportExportScript> ImportExportScripts
		{
			get
			{
				return this.GetTable<ImportExportScript>();
			}
		}
		
		public Table<ImportExportType> ImportExportTypes
		{
			get
			{
				return this.GetTable<ImportExportType>();
			}
		}
		
		public Table<IntegrationTransaction> IntegrationTransactions
		{
			get
			{
				return this.GetTable<IntegrationTransaction>();
			}
		}
		
		public Table<IntegrityCheck> IntegrityChecks
		{
			get
			{
				return this.GetTable<IntegrityCheck>();
			}
		}
		
		/// <summary>
		/// usp_PostInvoice and usp_UnpostInvoice both take keys from this table. They change only
		/// the database, so Invoice objects already loaded keep their old values until Refresh is
		/// called or a new context reads them.
		/// </summary>
		public Table<Invoice> Invoices
		{
			get
			{
				return this.GetTable<Invoice>();
			}
		}
		
		public Table<InvoiceLine> InvoiceLines
		{
			get
			{
				return this.GetTable<InvoiceLine>();
			}
		}
		
		public Table<InvoiceLineItemType> InvoiceLineItemTypes
		{
			get
			{
				return this.GetTable<InvoiceLineItemType>();
			}
		}
		
		public Table<InvoicePayment> InvoicePayments
		{
			get
			{
				return this.GetTable<InvoicePayment>();
			}
		}
		
		public Table<InvoiceSalesperson> InvoiceSalespersons
		{
			get
			{
				return this.GetTable<InvoiceSalesperson>();
			}
		}
		
		public Table<InvoiceStatus> InvoiceStatus
		{
			get
			{
				return this.GetTable<InvoiceStatus>();
			}
		}
		
		/// <summary>
		/// usp_CheckItemIntegrity takes a DivisionPK, not an item key, so its scope is a division.
		/// Passing null sends SQL NULL, and the outcome is then up to the procedure.
		/// </summary>
		public Table<Item> Items
		{
			get
			{
				return this.GetTable<Item>();
			}
		}
		
		public Table<ItemCatalogCategory> ItemCatalogCategories
		{
			get
			{
				return this.GetTable<ItemCatalogCategory>();
			}
		}
		
		public Table<ItemClass> ItemClasses
		{
			get
			{
				return this.GetTable<ItemClass>();
			}
		}
		
		public Table<ItemDivision> ItemDivisions
		{
			get
			{
				return this.GetTable<ItemDivision>();
			}
		}
		
		public Table<ItemInventory> ItemInventories
		{
			get
			{
				return this.GetTable<ItemInventory>();
			}
		}
		
		public Table<ItemInventoryLocation> ItemInventoryLocations
		{
			get
			{
				return this.GetTable<ItemInventoryLocation>();
			}
		}
		
		/// <summary>
		/// Count(), Any() and Sum() on these tables are translated into SQL aggregates, so the
		/// server computes them without pulling the rows into memory.
		/// </summary>
		public Table<ItemInventoryTransaction> ItemInventoryTransactions
		{
			get
			{
				return this.GetTable<ItemInventoryTransaction>();
			}
		}
		
		public Table<ItemInventoryTransactionType> ItemInventoryTransactionTypes
		{
			get
			{
				return this.GetTable<ItemInventoryTransactionType>();
			}
		}
		
		public Table<ItemInventoryWorkSheet> ItemInventoryWorkSheets
		{
			get
			{
				return this.GetTable<ItemInventoryWorkSheet>();
			}
		}
		
		public Table<ItemInventoryWorkSheetItem> ItemInventoryWorkSheetItems
		{
			get
			{
				return this.GetTable<ItemInventoryWorkSheetItem>();
			}
		}
		
		public Table<ItemKit> ItemKits
		{
			get
			{
				return this.GetTable<ItemKit>();
			}
		}
		
		public Table<ItemMasterProductionSchedule> ItemMasterProductionSchedules
		{
			get
			{
				return this.GetTable<ItemMasterProductionSchedule>();
			}
		}
		
		public Table<ItemMPSForecast> ItemMPSForecasts
		{
			get
			{
				return this.GetTable<ItemMPSForecast>();
			}
		}
		
		public Table<ItemMPSType> ItemMPSTypes
		{
			get
			{
				return this.GetTable<ItemMPSType>();
			}
		}
		
		public Table<ItemNumber> ItemNumbers
		{
			get
			{
				return this.GetTable<ItemNumber>();
			}
		}
		
		public Table<ItemPackaging> ItemPackagings
		{
			get
			{
				return this.GetTable<ItemPackaging>();
			}
		}
		
		public Table<ItemSerialNumber> ItemSerialNumbers
		{
			get
			{
				return this.GetTable<ItemSerialNumber>();
			}
		}
		
		public Table<ItemSubstitution> ItemSubstitutions
		{
			get
			{
				return this.GetTable<ItemSubstitution>();
			}
		}
		
		public Table<ItemType> ItemTypes
		{
			get
			{
				return this.GetTable<ItemType>();
			}
		}
		
		public Table<ItemUsageReading> ItemUsageReadings
		{
			get
			{
				return this.GetTable<ItemUsageReading>();
			}
		}
		
		public Table<ItemVendor> ItemVendors
		{
			get
			{
				return this.GetTable<ItemVendor>();
			}
		}
		
		public Table<Kit> Kits
		{
			get
			{
				return this.GetTable<Kit>();
			}
		}
		
		public Table<KitComponentsShowType> KitComponentsShowTypes
		{
			get
			{
				return this.GetTable<KitComponentsShowType>();
			}
		}
		
		public Table<KitType> KitTypes
		{
			get
			{
				return this.GetTable<KitType>();
			}
		}
		
		/// <summary>
		/// usp_UpdateFullLocation and usp_UpdateChildrenFullLocation take a ParentLocationPK from
		/// this table and return object, not int. Location objects already tracked here are not
		/// updated by either call.
		/// </summary>
		public Table<Location> Locations
		{
			get
			{
				return this.GetTable<Location>();
			}
		}
		
		public Table<LocationType> LocationTypes
		{
			get
			{
				return this.GetTable<LocationType>();
			}
		}
		
		public Table<LockedFile> LockedFiles
		{
			get
			{
				return this.GetTable<LockedFile>();
			}
		}
		
		public Table<LockedFileType> LockedFileTypes
		{
			get
			{
				return this.GetTable<LockedFileType>();
			}
		}
		
		public Table<LookupTable> LookupTables
		{
			get
			{
				return this.GetTable<LookupTable>();
			}
		}
		
		public Table<LookupTableType> LookupTableTypes
		{
			get
			{
				return this.GetTable<LookupTableType>();
			}
		}
		
		public Table<LookupTableValue> LookupTableValues
		{
			get
			{
				return this.GetTable<LookupTableValue>();
			}
		}
		
		/// <summary>
		/// Enumerating a query over any table here reads from an open data reader. Starting a
		/// second query on the same context while that enumeration is still running needs MARS on
		/// the connection, so call ToList() first to avoid the overlap.
		/// </summary>
		public Table<Machine> Machines
		{
			get
			{
				return this.GetTable<Machine>();
			}
		}
		
		public Table<MachineAvailability> MachineAvailabilities
		{
			get
			{
				return this.GetTable<MachineAvailability>();
			}
		}
		
		public Table<MachineCategory> MachineCategories
		{
			get
			{
				return this.GetTable<MachineCategory>();
			}
		}
		
		public Table<MachineDepreciation> MachineDepreciations
		{
			get
			{
				return this.GetTable<MachineDepreciation>();
			}
		}
		
		public Table<MachineMaintenanceCycleType> MachineMaintenanceCycleTypes
		{
			get
			{
				return this.GetTable<MachineMaintenanceCycleType>();
			}
		}
		
		public Table<MachineMaintenancePriority> MachineMaintenancePriorities
		{
			get
			{
				return this.GetTable<MachineMaintenancePriority>();
			}
		}
		
		public Table<MachineMaintenanceReminder> MachineMaintenanceReminders
		{
			get
			{
				return this.GetTable<MachineMaintenanceReminder>();
			}
		}
		
		public Table<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItems
		{
			get
			{
				return this.GetTable<MachineMaintenanceRequiredItem>();
			}
		}
		
		public Table<MachineMaintenanceSchedule> MachineMaintenanceSchedules
		{
			get
			{
				return this.GetTable<MachineMaintenanceSchedule>();
			}
		}
		
		public Table<MachineMaintenanceScheduleRequest> MachineMaintenanceScheduleRequests
		{
			get
			{
				return this.GetTable<MachineMaintenanceScheduleRequest>();
			}
		}
		
		public Table<MachineMaintenanceScheduleRequestStatus> MachineMaintenanceScheduleRequestStatus
		{
			get
			{
				return this.GetTable<MachineMaintenanceScheduleRequestStatus>();
			}
		}
		
		public Table<MachineMaintenanceScheduleType> MachineMaintenanceScheduleTypes
		{
			get
			{
				return this.GetTable<MachineMaintenanceScheduleType>();
			}
		}
		
		public Table<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrders
		{
			get
			{
				return this.GetTable<MachineMaintenanceScheduleWorkOrder>();
			}
		}
		
		public Table<MachineMaintenanceScheduleWorkOrderActivity> MachineMaintenanceScheduleWorkOrderActivities
		{
			get
			{
				return this.GetTable<MachineMaintenanceScheduleWorkOrderActivity>();
			}
		}
		
		public Table<MachineMaintenanceScheduleWorkOrderStatus> MachineMaintenanceScheduleWorkOrderStatus
		{
			get
			{
				return this.GetTable<MachineMaintenanceScheduleWorkOrderStatus>();
			}
		}
		
		public Table<MachineSetup> MachineSetups
		{
			get
			{
				return this.GetTable<MachineSetup>();
			}
		}
		
		public Table<MachineSetupType> MachineSetupTypes
		{
			get
			{
				return this.GetTable<MachineSetupType>();
			}
		}
		
		public Table<MachineStatus> MachineStatus
		{
			get
			{
				return this.GetTable<MachineStatus>();
			}
		}
		
		public Table<MachineType> MachineTypes
		{
			get
			{
				return this.GetTable<MachineType>();
			}
		}
		
		public Table<MachineUsageReading> MachineUsageReadings
		{
			get
			{
				return this.GetTable<MachineUsageReading>();
			}
		}
		
		public Table<MachineUsageReadingType> MachineUsageReadingTypes
		{
			get
			{
				return this.GetTable<MachineUsageReadingType>();
			}
		}
		
		public Table<Manifest> Manifests
		{
			get
			{
				return this.GetTable<Manifest>();
			}
		}
		
		public Table<ManifestDropLocation> ManifestDropLocations
		{
			get
			{
				return this.GetTable<ManifestDropLocation>();
			}
		}
		
		public Table<ManifestLine> ManifestLines
		{
			get
			{
				return this.GetTable<ManifestLine>();
			}
		}
		
		public Table<ManifestStatus> ManifestStatus
		{
			get
			{
				return this.GetTable<ManifestStatus>();
			}
		}
		
		public Table<MaterialSource> MaterialSources
		{
			get
			{
				return this.GetTable<MaterialSource>();
			}
		}
		
		public Table<ZalteVexData> ZalteVexDatas
		{
			get
			{
				return this.GetTable<ZalteVexData>();
			}
		}
		
		public Table<ZalteVexStatus> ZalteVexStatus
		{
			get
			{
				return this.GetTable<ZalteVexStatus>();
			}
		}
		
		public Table<Module> Modules
		{
			get
			{
				return this.GetTable<Module>();
			}
		}
		
		public Table<ModulePermission> ModulePermissions
		{
			get
			{
				return this.GetTable<ModulePermission>();
			}
		}
		
		/// <summary>
		/// The property name only adds a plural ending. The SQL table that is queried comes from
		/// the entity type's mapping, not from this property.
		/// </summary>
		public Table<MRP> MRPs
		{
			get
			{
				return this.GetTable<MRP>();
			}
		}
		
		public Table<MRPDetail> MRPDetails
		{
			get
			{
				return this.GetTable<MRPDetail>();
			}
		}
		
		public Table<Operation> Operations
		{
			get
			{
				return this.GetTable<Operation>();
			}
		}
		
		public Table<OperationFormula> OperationFormulas
		{
			get
			{
				return this.GetTable<OperationFormula>();
			}
		}
		
		public Table<OperationFormulaType> OperationFormulaTypes
		{
			get
			{
				return this.GetTable<OperationFormulaType>();
			}
		}
		
		public Table<OperationFormulaVariable> OperationFormulaVariables
		{
			get
			{
				return this.GetTable<OperationFormulaVariable>();
			}
		}
		
		public Table<OperationFormulaVariableType> OperationFormulaVariableTypes
		{
			get
			{
				return this.GetTable<OperationFormulaVariableType>();
			}
		}
		
		public Table<OperationOperationRelation> OperationOperationRelations
		{
			get
			{
				return this.GetTable<OperationOperationRelation>();
			}
		}
		
		public Table<Organization> Organizations
		{
			get
			{
				return this.GetTable<Organization>();
			}
		}
		
		public Table<Party> Parties
		{
			get
			{
				return this.GetTable<Party>();
			}
		}
		
		public Table<PartyBuyer> PartyBuyers
		{
			get
			{
				return this.GetTable<PartyBuyer>();
			}
		}
		
		public Table<PartyCustomerGroup> PartyCustomerGroups
		{
			get
			{
				return this.GetTable<PartyCustomerGroup>();
			}
		}
		
		public Table<PartyDivision> PartyDivisions
		{
			get
			{
				return this.GetTable<PartyDivision>();
			}
		}
		
		public Table<PartySalesperson> PartySalespersons
		{
			get
			{
				return this.GetTable<PartySalesperson>();
			}
		}
		
		public Table<PartySupplier> PartySuppliers
		{
			get
			{
				return this.GetTable<PartySupplier>();
			}
		}
		
		public Table<PaymentMethod> PaymentMethods
		{
			get
			{
				return this.GetTable<PaymentMethod>();
			}
		}
		
		public Table<PayPeriod> PayPeriods
		{
			get
			{
				return this.GetTable<PayPeriod>();
			}
		}
		
		public Table<PayrollCycle> PayrollCycles
		{
			get
			{
				return this.GetTable<PayrollCycle>();
			}
		}
		
		public Table<PickList> PickLists
		{
			get
			{
				return this.GetTable<PickList>();
			}
		}
		
		public Table<PickListGroup> PickListGroups
		{
			get
			{
				return this.GetTable<PickListGroup>();
			}
		}
		
		public Table<PickListItem> PickListItems
		{
			get
			{
				return this.GetTable<PickListItem>();
			}
		}
		
		public Table<Picture> Pictures
		{
			get
			{
				return this.GetTable<Picture>();
			}
		}
		
		public Table<PriceType> PriceTypes
		{
			get
			{
				return this.GetTable<PriceType>();
			}
		}
		
		public Table<Project> Projects
		{
			get
			{
				return this.GetTable<Project>();
			}
		}
		
		public Table<ProjectStatus> ProjectStatus
		{
			get
			{
				return this.GetTable<ProjectStatus>();
			}
		}
		
		public Table<PurchaseOrder> PurchaseOrders
		{
			get
			{
				return this.GetTable<PurchaseOrder>();
			}
		}
		
		public Table<PurchaseOrderBidStatus> PurchaseOrderBidStatus
		{
			get
			{
				return this.GetTable<PurchaseOrderBidStatus>();
			}
		}
		
		public Table<PurchaseOrderLine> PurchaseOrderLines
		{
			get
			{
				return this.GetTable<PurchaseOrderLine>();
			}
		}
		
		public Table<PurchaseOrderLineRequirement> PurchaseOrderLineRequirements
		{
			get
			{
				return this.GetTable<PurchaseOrderLineRequirement>();
			}
		}
		
		public Table<PurchaseOrderLineStatus> PurchaseOrderLineStatus
		{
			get
			{
				return this.GetTable<PurchaseOrderLineStatus>();
			}
		}
		
		/// <summary>
		/// usp_PostPurchaseOrderReceiving and usp_UnpostPurchaseOrderReceiving take keys from this
		/// table. Neither call changes receiving objects already tracked, so re-read them before
		/// acting on their status.
		/// </summary>
		public Table<PurchaseOrderReceiving> PurchaseOrderReceivings
		{
			get
			{
				return this.GetTable<PurchaseOrderReceiving>();
			}
		}
		
		public Table<PurchaseOrderReceivingLine> PurchaseOrderReceivingLines
		{
			get
			{
				return this.GetTable<PurchaseOrderReceivingLine>();
			}
		}
		
		public Table<PurchaseOrderReceivingLineRequirement> PurchaseOrderReceivingLineRequirements
		{
			get
			{
				return this.GetTable<PurchaseOrderReceivingLineRequirement>();
			}
		}
		
		public Table<PurchaseOrderReceivingLineStatus> PurchaseOrderReceivingLineStatus
		{
			get
			{
				return this.GetTable<PurchaseOrderReceivingLineStatus>();
			}
		}
		
		public Table<PurchaseOrderReceivingStatus> PurchaseOrderReceivingStatus
		{
			get
			{
				return this.GetTable<PurchaseOrderReceivingStatus>();
			}
		}
		
		public Table<PurchaseOrderRequest> PurchaseOrderRequests
		{
			get
			{
				return this.GetTable<PurchaseOrderRequest>();
			}
		}
		
		public Table<PurchaseOrderRequestStatus> PurchaseOrderRequestStatus
		{
			get
			{
				return this.GetTable<PurchaseOrderRequestStatus>();
			}
		}
		
		public Table<PurchaseOrderStatus> PurchaseOrderStatus
		{
			get
			{
				return this.GetTable<PurchaseOrderStatus>();
			}
		}
		
		public Table<PurchaseOrderSupplier> PurchaseOrderSuppliers
		{
			get
			{
				return this.GetTable<PurchaseOrderSupplier>();
			}
		}
		
		public Table<PurchaseRFQ> PurchaseRFQs
		{
			get
			{
				return this.GetTable<PurchaseRFQ>();
			}
		}
		
		public Table<PurchaseRFQLine> PurchaseRFQLines
		{
			get
			{
				return this.GetTable<PurchaseRFQLine>();
			}
		}
		
		public Table<PurchaseRFQStatus> PurchaseRFQStatus
		{
			get
			{
				return this.GetTable<PurchaseRFQStatus>();
			}
		}
		
		public Table<PurchaseRFQSupplier> PurchaseRFQSuppliers
		{
			get
			{
				return this.GetTable<PurchaseRFQSupplier>();
			}
		}
		
		public Table<PurchaseRFQSupplierLine> PurchaseRFQSupplierLines
		{
			get
			{
				return this.GetTable<PurchaseRFQSupplierLine>();
			}
		}
		
		public Table<QualityControl> QualityControls
		{
			get
			{
				return this.GetTable<QualityControl>();
			}
		}
		
		public Table<QualityControlStatus> QualityControlStatus
		{
			get
			{
				return this.GetTable<QualityControlStatus>();
			}
		}
		
		public Table<QualityLevel> QualityLevels
		{
			get
			{
				return this.GetTable<QualityLevel>();
			}
		}
		
		public Table<Quote> Quotes
		{
			get
			{
				return this.GetTable<Quote>();
			}
		}
		
		/// <summary>
		/// usp_DeleteChildQuoteAssembly takes a parent key from this table. Child assemblies it
		/// removes stay in this context's cache if they were loaded. A later SubmitChanges that
		/// updates or deletes one of them then finds no row, which LINQ to SQL reports as a
		/// ChangeConflictException.
		/// </summary>
		public Table<QuoteAssembly> QuoteAssemblies
		{
			get
			{
				return this.GetTable<QuoteAssembly>();
			}
		}
		
		public Table<QuoteAssemblyFormulaVariable> QuoteAssemblyFormulaVariables
		{
			get
			{
				return this.GetTable<QuoteAssemblyFormulaVariable>();
			}
		}
		
		public Table<QuoteAssemblyMachine> QuoteAssemblyMachines
		{
			get
			{
				return this.GetTable<QuoteAssemblyMachine>();
			}
		}
		
		public Table<QuoteBuyer> QuoteBuyers
		{
			get
			{
				return this.GetTable<QuoteBuyer>();
			}
		}
		
		public Table<QuoteQuantity> QuoteQuantities
		{
			get
			{
				return this.GetTable<QuoteQuantity>();
			}
		}
		
		public Table<QuoteSalesperson> QuoteSalespersons
		{
			get
			{
				return this.GetTable<QuoteSalesperson>();
			}
		}
		
		public Table<QuoteStatus> QuoteStatus
		{
			get
			{
				return this.GetTable<QuoteStatus>();
			}
		}
		
		public Table<Region> Regions
		{
			get
			{
				return this.GetTable<Region>();
			}
		}
		
		public Table<RejectionType> RejectionTypes
		{
			get
			{
				return this.GetTable<RejectionType>();
			}
		}
		
		public Table<ReminderType> ReminderTypes
		{
			get
			{
				return this.GetTable<ReminderType>();
			}
		}
		
		public Table<ReorderPolicy> ReorderPolicies
		{
			get
			{
				return this.GetTable<ReorderPolicy>();
			}
		}
		
		public Table<Report> Reports
		{
			get
			{
				return this.GetTable<Report>();
			}
		}
		
		public Table<ReportDivision> ReportDivisions
		{
			get
			{
				return this.GetTable<ReportDivision>();
			}
		}
		
		public Table<ReportDivisionUser> ReportDivisionUsers
		{
			get
			{
				return this.GetTable<ReportDivisionUser>();
			}
		}
		
		public Table<ReportFilterCriteria> ReportFilterCriterias
		{
			get
			{
				return this.GetTable<ReportFilterCriteria>();
			}
		}
		
		public Table<ReportGroup> ReportGroups
		{
			get
			{
				return this.GetTable<ReportGroup>();
			}
		}
		
		public Table<ReportType> ReportTypes
		{
			get
			{
				return this.GetTable<ReportType>();
			}
		}
		
		/// <summary>
		/// usp_UpdateRequestForQuoteSurcharge takes a key from this table together with a freight
		/// rate.
		/// </summary>
		public Table<RequestForQuote> RequestForQuotes
		{
			get
			{
				return this.GetTable<RequestForQuote>();
			}
		}
		
		/// <summary>
		/// usp_CalculateRequestForQuoteLine takes one key from this table per call, so calculating
		/// several lines costs one round trip per line.
		/// </summary>
		public Table<RequestForQuoteLine> RequestForQuoteLines
		{
			get
			{
				return this.GetTable<RequestForQuoteLine>();
			}
		}
		
		public Table<RequestForQuoteLineQuantity> RequestForQuoteLineQuantities
		{
			get
			{
				return this.GetTable<RequestForQuoteLineQuantity>();
			}
		}
		
		public Table<RequestForQuoteStatus> RequestForQuoteStatus
		{
			get
			{
				return this.GetTable<RequestForQuoteStatus>();
			}
		}
		
		public Table<Router> Routers
		{
			get
			{
				return this.GetTable<Router>();
			}
		}
		
		public Table<RouterStatus> RouterStatus
		{
			get
			{
				return this.GetTable<RouterStatus>();
			}
		}
		
		public Table<RouterWorkCenter> RouterWorkCenters
		{
			get
			{
				return this.GetTable<RouterWorkCenter>();
			}
		}
		
		public Table<RouterWorkCenterMachine> RouterWorkCenterMachines
		{
			get
			{
				return this.GetTable<RouterWorkCenterMachine>();
			}
		}
		
		/// <summary>
		/// DeleteOnSubmit on this table removes only the objects marked for deletion. Related rows
		/// such as sales order lines go only if they are marked as well or the database cascades
		/// the delete.
		/// </summary>
		public Table<SalesOrder> SalesOrders
		{
			get
			{
				return this.GetTable<SalesOrder>();
			}
		}
		
		public Table<SalesOrderCorrespondance> SalesOrderCorrespondances
		{
			get
			{
				return this.GetTable<SalesOrderCorrespondance>();
			}
		}
		
		public Table<SalesOrderCorrespondanceType> SalesOrderCorrespondanceTypes
		{
			get
			{
				return this.GetTable<SalesOrderCorrespondanceType>();
			}
		}
		
		public Table<SalesOrderLine> SalesOrderLines
		{
			get
			{
				return this.GetTable<SalesOrderLine>();
			}
		}
		
		public Table<SalesOrderLineItemInventoryLocation> SalesOrderLineItemInventoryLocations
		{
			get
			{
				return this.GetTable<SalesOrderLineItemInventoryLocation>();
			}
		}
		
		public Table<SalesOrderLineItemType> SalesOrderLineItemTypes
		{
			get
			{
				return this.GetTable<SalesOrderLineItemType>();
			}
		}
		
		public Table<SalesOrderLineLot> SalesOrderLineLots
		{
			get
			{
				return this.GetTable<SalesOrderLineLot>();
			}
		}
		
		public Table<SalesOrderLineLotStatus> SalesOrderLineLotStatus
		{
			get
			{
				return this.GetTable<SalesOrderLineLotStatus>();
			}
		}
		
		public Table<SalesOrderSalesperson> SalesOrderSalespersons
		{
			get
			{
				return this.GetTable<SalesOrderSalesperson>();
			}
		}
		
		public Table<SalesOrderStatus> SalesOrderStatus
		{
			get
			{
				return this.GetTable<SalesOrderStatus>();
			}
		}
		
		public Table<SalesTax> SalesTaxes
		{
			get
			{
				return this.GetTable<SalesTax>();
			}
		}
		
		public Table<SalesTaxRoundingType> SalesTaxRoundingTypes
		{
			get
			{
				return this.GetTable<SalesTaxRoundingType>();
			}
		}
		
		public Table<SalesTaxType> SalesTaxTypes
		{
			get
			{
				return this.GetTable<SalesTaxType>();
			}
		}
		
		public Table<Schedule> Schedules
		{
			get
			{
				return this.GetTable<Schedule>();
			}
		}
		
		public Table<ScheduleDetail> ScheduleDetails
		{
			get
			{
				return this.GetTable<ScheduleDetail>();
			}
		}
		
		public Table<ScheduleDetailPredecessor> ScheduleDetailPredecessors
		{
			get
			{
				return this.GetTable<ScheduleDetailPredecessor>();
			}
		}
		
		public Table<ScheduleResource> ScheduleResources
		{
			get
			{
				return this.GetTable<ScheduleResource>();
			}
		}
		
		public Table<ScheduleResourceException> ScheduleResourceExceptions
		{
			get
			{
				return this.GetTable<ScheduleResourceException>();
			}
		}
		
		public Table<ScheduleType> ScheduleTypes
		{
			get
			{
				return this.GetTable<ScheduleType>();
			}
		}
		
		public Table<SchedulingMode> SchedulingModes
		{
			get
			{
				return this.GetTable<SchedulingMode>();
			}
		}
		
		public Table<SecurityGroup> SecurityGroups
		{
			get
			{
				return this.GetTable<SecurityGroup>();
			}
		}
		
		public Table<SecurityGroupModule> SecurityGroupModules
		{
			get
			{
				return this.GetTable<SecurityGroupModule>();
			}
		}
		
		public Table<SecurityGroupModulePermission> SecurityGroupModulePermissions
		{
			get
			{
				return this.GetTable<SecurityGroupModulePermission>();
			}
		}
		
		public Table<Shift> Shifts
		{
			get
			{
				return this.GetTable<Shift>();
			}
		}
		
		public Table<ShiftBreak> ShiftBreaks
		{
			get
			{
				return this.GetTable<ShiftBreak>();
			}
		}
		
		public Table<ShippingMethodType> ShippingMethodTypes
		{
			get
			{
				return this.GetTable<ShippingMethodType>();
			}
		}
		
		public Table<ShipVia> ShipVias
		{
			get
			{
				return this.GetTable<ShipVia>();
			}
		}
		
		public Table<Site> Sites
		{
			get
			{
				return this.GetTable<Site>();
			}
		}
		
		public Table<SparePart> SpareParts
		{
			get
			{
				return this.GetTable<SparePart>();
			}
		}
		
		public Table<StartupWidget> StartupWidgets
		{
			get
			{
				return this.GetTable<StartupWidget>();
			}
		}
		
		/// <summary>
		/// Setting ObjectTrackingEnabled to false before the first query makes reads through these
		/// tables skip the identity cache and change tracking. SubmitChanges on that context then
		/// throws.
		/// </summary>
		public Table<State> States
		{
			get
			{
				return this.GetTable<State>();
			}
		}
		
		public Table<SupplierAging> SupplierAgings
		{
			get
			{
				return this.GetTable<SupplierAging>();
			}
		}
		
		public Table<Term> Terms
		{
			get
			{
				return this.GetTable<Term>();
			}
		}
		
		public Table<TermType> TermTypes
		{
			get
			{
				return this.GetTable<TermType>();
			}
		}
		
		/// <summary>
		/// An entity read through a context that has since been disposed can be saved again only by
		/// calling Attach on a new context. Attaching it as modified requires the entity to have a
		/// version member or no update checks on its columns.
		/// </summary>
		public Table<TimeCard> TimeCards
		{
			get
			{
				return this.GetTable<TimeCard>();
			}
		}
		
		public Table<TimeCardTotal> TimeCardTotals
		{
			get
			{
				return this.GetTable<TimeCardTotal>();
			}
		}
		
		public Table<TimeClockAccrual> TimeClockAccruals
		{
			get
			{
				return this.GetTable<TimeClockAccrual>();
			}
		}
		
		public Table<TimeClockEntry> TimeClockEntries
		{
			get
			{
				return this.GetTable<TimeClockEntry>();
			}
		}
		
		public Table<TimeClockEntryType> TimeClockEntryTypes
		{
			get
			{
				return this.GetTable<TimeClockEntryType>();
			}
		}
		
		public Table<TrackingComment> TrackingComments
		{
			get
			{
				return this.GetTable<TrackingComment>();
			}
		}
		
		public Table<TrainingHelp> TrainingHelps
		{
			get
			{
				return this.GetTable<TrainingHelp>();
			}
		}
		
		public Table<TransactionLog> TransactionLogs
		{
			get
			{
				return this.GetTable<TransactionLog>();
			}
		}
		
		public Table<UnitOfMeasure> UnitOfMeasures
		{
			get
			{
				return this.GetTable<UnitOfMeasure>();
			}
		}
		
		public Table<UnitOfMeasureSet> UnitOfMeasureSets
		{
			get
			{
				return this.GetTable<UnitOfMeasureSet>();
			}
		}
		
		public Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}
		
		public Table<UserAccrual> UserAccruals
		{
			get
			{
				return this.GetTable<UserAccrual>();
			}
		}
		
		public Table<UserAccrualLog> UserAccrualLogs
		{
			get
			{
				return this.GetTable<UserAccrualLog>();
			}
		}
		
		public Table<UserCodeCategory> UserCodeCategories
		{
			get
			{
				return this.GetTable<UserCodeCategory>();
			}
		}
		
		public Table<UserCodeItem> UserCodeItems
		{
			get
			{
				return this.GetTable<UserCodeItem>();
			}
		}
		
		public Table<UserDivision> UserDivisions
		{
			get
			{
				return this.GetTable<UserDivision>();
			}
		}
		
		public Table<UserStartupWidget> UserStartupWidgets
		{
			get
			{
				return this.GetTable<UserStartupWidget>();
			}
		}
		
		public Table<ViewLog> ViewLogs
		{
			get
			{
				return this.GetTable<ViewLog>();
			}
		}
		
		public Table<WhiteBoard> WhiteBoards
		{
			get
			{
				return this.GetTable<WhiteBoard>();
			}
		}
		
		public Table<WorkCenter> WorkCenters
		{
			get
			{
				return this.GetTable<WorkCenter>();
			}
		}
		
		public Table<WorkCenterEmployee> WorkCenterEmployees
		{
			get
			{
				return this.GetTable<WorkCenterEmployee>();
			}
		}
		
		public Table<WorkCenterType> WorkCenterTypes
		{
			get
			{
				return this.GetTable<WorkCenterType>();
			}
		}
		
		/// <summary>
		/// usp_BackFillWorkOrder, usp_CalculateWorkOrder, usp_CalculateWorkOrderTotal,
		/// usp_ReleaseWorkOrder and usp_UnreleaseWorkOrder take keys from this table. Each runs its
		/// own command at once, so pending work order edits must be submitted first if the
		/// procedure should see them.
		/// </summary>
		public Table<WorkOrder> WorkOrders
		{
			get
			{
				return this.GetTable<WorkOrder>();
			}
		}
		
		/// <summary>
		/// usp_CalculateWorkOrderAssembly and usp_CleanupWorkOrderAssembly take keys from this
		/// table, one assembly per call.
		/// </summary>
		public Table<WorkOrderAssembly> WorkOrderAssemblies
		{
			get
			{
				return this.GetTable<WorkOrderAssembly>();
			}
		}
		
		public Table<WorkOrderAssemblyBOMStatus> WorkOrderAssemblyBOMStatus
		{
			get
			{
				return this.GetTable<WorkOrderAssemblyBOMStatus>();
			}
		}
		
		public Table<WorkOrderAssemblyLaborStatus> WorkOrderAssemblyLaborStatus
		{
			get
			{
				return this.GetTable<WorkOrderAssemblyLaborStatus>();
			}
		}
		
		public Table<WorkOrderCollection> WorkOrderCollections
		{
			get
			{
				return this.GetTable<WorkOrderCollection>();
			}
		}
		
		public Table<WorkOrderCompletion> WorkOrderCompletions
		{
			get
			{
				return this.GetTable<WorkOrderCompletion>();
			}
		}
		
		public Table<WorkOrderIssuing> WorkOrderIssuings
		{
			get
			{
				return this.GetTable<WorkOrderIssuing>();
			}
		}
		
		public Table<WorkOrderJob> WorkOrderJobs
		{
			get
			{
				return this.GetTable<WorkOrderJob>();
			}
		}
		
		public Table<WorkOrderNest> WorkOrderNests
		{
			get
			{
				return this.GetTable<WorkOrderNest>();
			}
		}
		
		public Table<WorkOrderNestStatus> WorkOrderNestStatus
		{
			get
			{
				return this.GetTable<WorkOrderNestStatus>();
			}
		}
		
		public Table<WorkOrderProgram> WorkOrderPrograms
		{
			get
			{
				return this.GetTable<WorkOrderProgram>();
			}
		}
		
		public Table<WorkOrderProgramCollection> WorkOrderProgramCollections
		{
			get
			{
				return this.GetTable<WorkOrderProgramCollection>();
			}
		}
		
		public Table<WorkOrderProgramWorkOrder> WorkOrderProgramWorkOrders
		{
			get
			{
				return this.GetTable<WorkOrderProgramWorkOrder>();
			}
		}
		
		/// <summary>
		/// usp_CalculateWorkOrderRelease takes keys from this table.
		/// </summary>
		public Table<WorkOrderRelease> WorkOrderReleases
		{
			get
			{
				return this.GetTable<WorkOrderRelease>();
			}
		}
		
		public Table<WorkOrderStatus> WorkOrderStatus
		{
			get
			{
				return this.GetTable<WorkOrderStatus>();
			}
		}
		
		/// <summary>
		/// usp_CalculateWorkOrderTotal takes a work order key, not a key from this table. Total
		/// rows already loaded here keep their old numbers after that call until Refresh with
		/// RefreshMode.OverwriteCurrentValues is called or a new context reads them.
		/// </summary>
		public Table<WorkOrderTotal> WorkOrderTotals
		{
			get
			{
				return this.GetTable<WorkOrderTotal>();
			}
		}
		
		/// <summary>
		/// Each wrapper from here on maps one stored procedure. The Function attribute names the
		/// procedure, each Parameter attribute names a SQL parameter and its type, and
		/// ExecuteMethodCall pairs the method's arguments with those attributes by position.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_BackFillWorkOrder")]
		public int usp_BackFillWorkOrder([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderPK", DbType="Int")] System.Nullable<int> workOrderPK)
		{
			// Runs at once as its own command on this context's connection, inside the context's
			// Transaction if one is set. It does not call SubmitChanges, so pending inserts and
			// edits are invisible to the procedure. A null workOrderPK is sent as SQL NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderPK);
			// For a stored procedure, ReturnValue is its RETURN status, which SQL Server sets to 0
			// when the procedure ends without returning a value. The cast works only when
			// ReturnValue holds a boxed int: unboxing null throws NullReferenceException, and
			// unboxing any other type throws InvalidCastException.
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CalculateRequestForQuoteLine")]
		public int usp_CalculateRequestForQuoteLine([global::System.Data.Linq.Mapping.ParameterAttribute(Name="RequestForQuoteLinePK", DbType="Int")] System.Nullable<int> requestForQuoteLinePK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), requestForQuoteLinePK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CalculateWorkOrder")]
		public int usp_CalculateWorkOrder([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderPK", DbType="Int")] System.Nullable<int> workOrderPK)
		{
			// SQL receives the parameter under the name WorkOrderPK, taken from the attribute, not
			// from the C# argument. Renaming workOrderPK in C# is harmless, but changing the
			// attribute string changes what the procedure is sent.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Uses the same WorkOrderAssemblyPK parameter name as usp_CleanupWorkOrderAssembly below.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CalculateWorkOrderAssembly")]
		public int usp_CalculateWorkOrderAssembly([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderAssemblyPK", DbType="Int")] System.Nullable<int> workOrderAssemblyPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderAssemblyPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// DbType Int sends the value to SQL Server as a 32-bit integer, which matches
		/// System.Nullable&lt;int&gt; on the C# side.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CalculateWorkOrderRelease")]
		public int usp_CalculateWorkOrderRelease([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderReleasePK", DbType="Int")] System.Nullable<int> workOrderReleasePK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderReleasePK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The int returned is the procedure's status code, not a computed total. Any values the
		/// procedure writes must be read back through the tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CalculateWorkOrderTotal")]
		public int usp_CalculateWorkOrderTotal([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderPK", DbType="Int")] System.Nullable<int> workOrderPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// With no Parameter attributes, ExecuteMethodCall receives no arguments beyond the method,
		/// and the procedure is called with none. Since the wrapper returns int, only the RETURN
		/// status reaches the caller, and any result sets the procedure produces are not surfaced
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckGeneralLedgerAccountBalanceTotalIntegrity")]
		public int usp_CheckGeneralLedgerAccountBalanceTotalIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same no-argument form: the status integer is the only result the caller sees.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckGeneralLedgerSummaryTotalIntegrity")]
		public int usp_CheckGeneralLedgerSummaryTotalIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckItemIntegrity")]
		public int usp_CheckItemIntegrity([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DivisionPK", DbType="Int")] System.Nullable<int> divisionPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), divisionPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// This check and the next four each run as a separate round trip. Each is bounded by the
		/// context's CommandTimeout like any other command.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckQuantityOnDemandIntegrity")]
		public int usp_CheckQuantityOnDemandIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckQuantityOrderedIntegrity")]
		public int usp_CheckQuantityOrderedIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckQuantityReceivedIntegrity")]
		public int usp_CheckQuantityReceivedIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckQuantityWorkInProgressIntegrity")]
		public int usp_CheckQuantityWorkInProgressIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CheckQuoteIntegrity")]
		public int usp_CheckQuoteIntegrity()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Takes the same assembly key as usp_CalculateWorkOrderAssembly. Neither wrapper calls the
		/// other, so the order of the two calls is up to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_CleanupWorkOrderAssembly")]
		public int usp_CleanupWorkOrderAssembly([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderAssemblyPK", DbType="Int")] System.Nullable<int> workOrderAssemblyPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderAssemblyPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Declared as object, so ReturnValue is passed back without unboxing. A caller that casts
		/// it must handle null and the actual type itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_DeleteChildQuoteAssembly")]
		public object usp_DeleteChildQuoteAssembly([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentQuoteAssemblyPK", DbType="Int")] System.Nullable<int> parentQuoteAssemblyPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), parentQuoteAssemblyPK);
			return result.ReturnValue;
		}

		/// <summary>
		/// The posting wrappers share one shape: a nullable key in, the status integer out. The
		/// wrapper adds no transaction, so several posts are separate units of work unless the
		/// caller opens a TransactionScope or sets the context's Transaction.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_PostBillPayment")]
		public int usp_PostBillPayment([global::System.Data.Linq.Mapping.ParameterAttribute(Name="BillPaymentPK", DbType="Int")] System.Nullable<int> billPaymentPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), billPaymentPK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_PostCustomerDeposit")]
		public int usp_PostCustomerDeposit([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerDepositPK", DbType="Int")] System.Nullable<int> customerDepositPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), customerDepositPK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_PostCustomerPayment")]
		public int usp_PostCustomerPayment([global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerPaymentPK", DbType="Int")] System.Nullable<int> customerPaymentPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), customerPaymentPK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_PostGeneralJournalEntry")]
		public int usp_PostGeneralJournalEntry([global::System.Data.Linq.Mapping.ParameterAttribute(Name="GeneralJournalEntryPK", DbType="Int")] System.Nullable<int> generalJournalEntryPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), generalJournalEntryPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Paired with usp_UnpostInvoice further down, which takes the same InvoicePK parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_PostInvoice")]
		public int usp_PostInvoice([global::System.Data.Linq.Mapping.ParameterAttribute(Name="InvoicePK", DbType="Int")] System.Nullable<int> invoicePK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), invoicePK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Paired with usp_UnpostPurchaseOrderReceiving, which takes the same
		/// PurchaseOrderReceivingPK parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_PostPurchaseOrderReceiving")]
		public int usp_PostPurchaseOrderReceiving([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PurchaseOrderReceivingPK", DbType="Int")] System.Nullable<int> purchaseOrderReceivingPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), purchaseOrderReceivingPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Paired with usp_UnreleaseWorkOrder, which takes the same WorkOrderPK parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_ReleaseWorkOrder")]
		public int usp_ReleaseWorkOrder([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderPK", DbType="Int")] System.Nullable<int> workOrderPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderPK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_UnpostInvoice")]
		public int usp_UnpostInvoice([global::System.Data.Linq.Mapping.ParameterAttribute(Name="InvoicePK", DbType="Int")] System.Nullable<int> invoicePK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), invoicePK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_UnpostPurchaseOrderReceiving")]
		public int usp_UnpostPurchaseOrderReceiving([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PurchaseOrderReceivingPK", DbType="Int")] System.Nullable<int> purchaseOrderReceivingPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), purchaseOrderReceivingPK);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_UnreleaseWorkOrder")]
		public int usp_UnreleaseWorkOrder([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderPK", DbType="Int")] System.Nullable<int> workOrderPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), workOrderPK);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Returns ReturnValue uncast, as usp_UpdateFullLocation does, and takes the same
		/// ParentLocationPK parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_UpdateChildrenFullLocation")]
		public object usp_UpdateChildrenFullLocation([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentLocationPK", DbType="Int")] System.Nullable<int> parentLocationPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), parentLocationPK);
			return result.ReturnValue;
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_UpdateFullLocation")]
		public object usp_UpdateFullLocation([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentLocationPK", DbType="Int")] System.Nullable<int> parentLocationPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), parentLocationPK);
			return result.ReturnValue;
		}
		
		/// <summary>
		/// Both arguments go to ExecuteMethodCall in the order of the method's parameters, and
		/// swapping them would mismatch the Parameter attributes. FreightPerPound is sent as
		/// Decimal(17,5): five decimal places and at most twelve digits before the point. So
		/// 999999999999.99999 is the largest value it can hold, 1.234567 loses its sixth decimal
		/// place, and a thirteen-digit whole part does not fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_UpdateRequestForQuoteSurcharge")]
		public int usp_UpdateRequestForQuoteSurcharge([global::System.Data.Linq.Mapping.ParameterAttribute(Name="RequestForQuotePK", DbType="Int")] System.Nullable<int> requestForQuotePK, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FreightPerPound", DbType="Decimal(17,5)")] System.Nullable<decimal> freightPerPound)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), requestForQuotePK, freightPerPound);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Keys come from BillPaymentChecks. The status integer is the only feedback, so a caller
		/// that needs the check's new state must read it again.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.usp_VoidBillPaymentCheck")]
		public int usp_VoidBillPaymentCheck([global::System.Data.Linq.Mapping.ParameterAttribute(Name="BillPaymentCheckPK", DbType="Int")] System.Nullable<int> billPaymentCheckPK)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), billPaymentCheckPK);
			return ((int)(result.ReturnValue));
		}
	}
}
