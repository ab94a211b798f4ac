/*
 * Reads general ledger detail rows through LINQ to SQL and decides which related records are
 * fetched in the same query as each detail. The constructor builds one set of load options, and
 * both query methods apply it to a new data context with object tracking turned off, so callers
 * get lists that no context holds. FindByGeneralLedgerAccountId compiles its query once, caches it
 * in a static property and sorts oldest first. FindByCriteria builds a new query on each call from
 * an account, a date range and a filter option, and sorts newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.Maintenance.Dao;
using System.Data.Linq;


namespace Lorrania.Persistence.Maintenance.DaoImpl
{
	public partial class GeneralLedgerDetailDao : BaseDao<GeneralLedgerDetail>, IGeneralLedgerDetailDao
	{	
		/// <summary>
		/// Static, so one compiled delegate is shared by every instance; it stays null until the
		/// first FindByGeneralLedgerAccountId call assigns it.
		/// </summary>
		public static Func<LorraniaDataContext, int?, IQueryable<GeneralLedgerDetail>> FindByGeneralLedgerAccountIdCompiledQuery { get; set; }
				
		public GeneralLedgerDetailDao() : base()
		{
			// Passing null takes the default branch, so a new instance eager-loads every
			// association listed there; both query methods read LoadOptions.
			LoadOptions = SetupLoadOptions(null);
		}
		
		/// <summary>
		/// Each true flag adds one LoadWith rule, while null gives the full default set; a flags
		/// object with every flag false gives an empty DataLoadOptions, so no association comes
		/// with the details.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(GeneralLedgerDetailDataLoadOptions loadOptions)
		{
			DataLoadOptions dataLoadOptions = new DataLoadOptions();
			
			if (loadOptions != null )
			{				
				if (loadOptions.GeneralLedgerAccountLoadWithGeneralLedgerDetail)
				{
					// DEVNOTE: LoadWith() is a form of eager loading. In this particular LoadWith
					// It basically mean that as soon as a Detail record is loaded, the
					// appropriate GeneralLedgerAccount associated with it is also loaded
					// simultaneously in prevention of the N+1 problem	
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.GeneralLedgerAccount);
									
				}
				if (loadOptions.InvoiceLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.Invoice);
					
				}
				// This rule applies to any Invoice the context loads, but with tracking off an
				// Invoice is only reached from a detail when the Invoice flag above is also set.
				if (loadOptions.CustomerLoadWithInvoice)
				{
					dataLoadOptions.LoadWith<Invoice>(invoice1 => invoice1.Party1);
					
				}
				if (loadOptions.PurchaseOrderReceivingLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.PurchaseOrderReceiving);
					
				}
				if (loadOptions.SupplierLoadWithPurchaseOrderReceiving)
				{
					dataLoadOptions.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Party);
					
				}
				if (loadOptions.CustomerPaymentLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerPayment);
					
				}
				if (loadOptions.CustomerLoadWithCustomerPayment)
				{
					dataLoadOptions.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.Party);
					
				}
				// This flag adds CustomerPaymentType on the detail itself, not on CustomerPayment.
				if (loadOptions.CustomerPaymentTypeLoadWithCustomerPayment)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerPaymentType);
					
				}
				if (loadOptions.CustomerPaymentApplyLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerPaymentApply);
					
				}
				if (loadOptions.CustomerDepositLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerDeposit);
					
				}
				if (loadOptions.CustomerDepositLineLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerDepositLine);
					
				}
				if (loadOptions.GeneralJournalEntryLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.GeneralJournalEntry);
					
				}
				if (loadOptions.GeneralJournalEntryLineLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.GeneralJournalEntryLine);
					
				}
				if (loadOptions.BillPaymentLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.BillPayment);
					
				}
				if (loadOptions.BillPaymentApplyLoadWithGeneralLedgerDetail)
				{
					dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentApply);
					
				}
				if (loadOptions.BillPaymentCheckLoadWithBillPaymentApply)
				{
					dataLoadOptions.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.BillPaymentCheck);
										
				}		
				
			}			
			else
			{
				// Default load options
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.GeneralLedgerAccount);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.Invoice);
				dataLoadOptions.LoadWith<Invoice>(invoice1 => invoice1.Party1);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.PurchaseOrderReceiving);
				dataLoadOptions.LoadWith<PurchaseOrderReceiving>(purchaseOrderReceiving1 => purchaseOrderReceiving1.Party);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerPayment);
				dataLoadOptions.LoadWith<CustomerPayment>(customerPayment1 => customerPayment1.Party);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerPaymentType);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerPaymentApply);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerDeposit);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.CustomerDepositLine);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.GeneralJournalEntry);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.GeneralJournalEntryLine);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.BillPayment);
				dataLoadOptions.LoadWith<GeneralLedgerDetail>(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentApply);
				dataLoadOptions.LoadWith<BillPaymentApply>(billPaymentApply1 => billPaymentApply1.BillPaymentCheck);
				
			}
			
			// Only builds the options; the caller must assign them to LoadOptions or to a context
			// before it queries.
			return dataLoadOptions;
		
		}
		
		public List<GeneralLedgerDetail> FindByGeneralLedgerAccountId (int id)
		{
			
			// The first call compiles the query and later calls from any instance reuse it; the
			// int argument converts to the int? parameter.
			if (FindByGeneralLedgerAccountIdCompiledQuery == null)
			{
				FindByGeneralLedgerAccountIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) => 
					dataContext1.GeneralLedgerDetails.Where(generalLedgerDetail1 => generalLedgerDetail1.GeneralLedgerAccountFK == id1).Select(generalLedgerDetail => generalLedgerDetail));
			}

			List<GeneralLedgerDetail> generalLedgerDetails = null;
						
			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{			
				// To allow DataLoadOptions to work
				dataContext.ObjectTrackingEnabled = false;
				// Load options must be set before the context runs any query. With tracking off,
				// deferred loading is off too, so associations not named in LoadOptions are not
				// loaded on access.
				dataContext.LoadOptions = LoadOptions;
				
				// ToList runs inside the using block because the context is disposed right after;
				// details whose DateStamp is null sort before dated ones.
				generalLedgerDetails = FindByGeneralLedgerAccountIdCompiledQuery(dataContext, id).OrderBy<GeneralLedgerDetail, DateTime?>(generalLedgerDetail => generalLedgerDetail.DateStamp).ToList();  
			}
			// An account with no details gives an empty list, not null.
			return generalLedgerDetails;
		}
		
		/// <summary>
		/// Returns null, not an empty list, when no account is selected. A null criteria throws,
		/// and so do FromDate or ToDate without a value, through .Value.
		/// </summary>
		public List<GeneralLedgerDetail> FindByCriteria (GeneralLedgerDetailSearchCriteria criteria)
		{
			List<GeneralLedgerDetail> GeneralLedgerDetails = null;
			var selectedGeneralLedgerAccount = criteria.GeneralLedgerAccount;
			
			if (selectedGeneralLedgerAccount != null)
			{
				using (LorraniaDataContext dataContext = new LorraniaDataContext())
				{			
					// To allow DataLoadOptions to work					
					dataContext.ObjectTrackingEnabled = false;
					dataContext.LoadOptions = LoadOptions;
					
					var fromDate = criteria.FromDate.Value;
					var toDate = criteria.ToDate.Value;
					// Adding a day makes ToDate inclusive: a ToDate of day 10 at midnight becomes
					// day 11 at midnight, and the strict less-than below keeps every entry stamped
					// during day 10.
					toDate = toDate.AddDays(1);
					
					// A detail passes the payment type test when it has no payment type, or when
					// its type's Code equals the literal here; the account and date tests apply to
					// every row.
					var query = dataContext.GeneralLedgerDetails
							.Where(generalLedgerDetail1 => generalLedgerDetail1.GeneralLedgerAccountFK == selectedGeneralLedgerAccount.Id &&
									(generalLedgerDetail1.CustomerPaymentTypeFK == null || 
									(generalLedgerDetail1.CustomerPaymentType != null && 
									generalLedgerDetail1.CustomerPaymentType.Code == "001")) &&
									generalLedgerDetail1.DateStamp >= fromDate && 
									generalLedgerDetail1.DateStamp < toDate);
						
									
					// Enum.ToObject does not check the number, so a value with no matching member
					// fails every test below and adds no filter.
					GeneralLedgerDetailFilterByEnum filterByOption = (GeneralLedgerDetailFilterByEnum) Enum.ToObject(typeof(GeneralLedgerDetailFilterByEnum), criteria.FilterBy); 
					
					// This test stands apart from the chain below, but filterByOption holds one
					// value, so at most one extra filter is added.
					if (filterByOption == GeneralLedgerDetailFilterByEnum.Invoice)
					{
						query = query.Where(generalLedgerDetail1 => generalLedgerDetail1.InvoiceFK != null);
					}
					
					if (filterByOption == GeneralLedgerDetailFilterByEnum.PurchaseOrderReceiving)
					{
						query = query.Where(generalLedgerDetail1 => generalLedgerDetail1.PurchaseOrderReceivingFK != null);
					}
					else if (filterByOption == GeneralLedgerDetailFilterByEnum.CustomerPayment)
					{
						query = query.Where(generalLedgerDetail1 => generalLedgerDetail1.CustomerPaymentFK != null);
					}
					else if (filterByOption == GeneralLedgerDetailFilterByEnum.CustomerDeposit)
					{
						query = query.Where(generalLedgerDetail1 => generalLedgerDetail1.CustomerDepositFK != null);
					}
					else if (filterByOption == GeneralLedgerDetailFilterByEnum.GeneralJournalEntry)
					{
						query = query.Where(generalLedgerDetail1 => generalLedgerDetail1.GeneralJournalEntryFK != null);
					}
					else if (filterByOption == GeneralLedgerDetailFilterByEnum.BillPayment)
					{
						query = query.Where(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentFK != null);
					}
					
					// Newest first, the reverse of FindByGeneralLedgerAccountId.
					query = query.OrderByDescending(generalLedgerDetail1 => generalLedgerDetail1.DateStamp);
					
					// The query runs here, inside the context's lifetime, since nothing before
					// this line enumerates it.
					GeneralLedgerDetails = query.ToList();
					
				   
				}
			}
						
			// Still null when no account was selected, so callers must check before using the
			// list.
			return GeneralLedgerDetails;
		}		
		
	}
}
