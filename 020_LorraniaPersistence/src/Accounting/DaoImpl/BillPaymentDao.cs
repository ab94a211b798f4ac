/*
 * Bill payment data access. Most lookups are LINQ to SQL queries over BillPayments,
 * BillPaymentApplies and SupplierAgings, each run in its own short-lived LorraniaDataContext. The
 * payment register is a hand-written SQL query run through ADO.NET and returned as a DataTable.
 * The only state kept between calls is LoadOptions, which the constructor builds once.
 * FindByCriteria is the only method that applies it, and it must do so before its query runs. The
 * status codes "001", "002" and "003" are compared as literal strings throughout.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.SqlClient;
using Lorrania.Persistence.AccountingParameters;
using Lorrania.BusinessObjects.Utilities;
using Lorrania.Persistence.Accounting.Dao;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data.Linq.SqlClient;
using AccountingDictionary = Lorrania.BusinessObjects.Enums.AccountingDictionary;

#endregion

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    public class BillPaymentDao
        : BaseDao<BillPayment>, IBillPaymentDao
    {
        public BillPaymentDao()
        {
            // Passing null selects the branch that eager-loads all five associations, so every
            // FindByCriteria call gets them by default.
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        /// <summary>
        /// Builds eager-load rules. With null, all five associations are loaded. Otherwise only
        /// those whose flag is exactly true are added, and a flag that is false or unset adds
        /// nothing.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(BillPaymentDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.DivisionLoadWithBillPayment == true)
                {
                    dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.Division
                        );
                }

                if (loadOptions.PaymentMethodLoadWithBillPayment == true)
                {
                    dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.PaymentMethod
                        );
                }

                if (loadOptions.GeneralLedgerAccountTypeLoadWithPaymentMethod==true)
                {
                    // This rule is keyed on PaymentMethod, not BillPayment. It applies whenever
                    // PaymentMethod entities are materialized, so together with the PaymentMethod
                    // rule it brings the account type in with the payment.
                    dataLoadOptions.LoadWith<PaymentMethod>(
                            paymentMethod1 => paymentMethod1.GeneralLedgerAccountType
                        );                    
                }
                
                if(loadOptions.GeneralLedgerAccountLoadWithBillPayment==true)
                {
                    dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.GeneralLedgerAccount
                        );
                }

                if (loadOptions.BillPaymentStatusLoadWithBillPayment == true)
                {
                    dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.BillPaymentStatus
                        );
                }            
            }
            else
            {
                // Same five rules as a criteria object with every flag set to true.
                dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.Division
                        );
                    
                dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.PaymentMethod
                        );

                    
                dataLoadOptions.LoadWith<PaymentMethod>(
                            paymentMethod1 => paymentMethod1.GeneralLedgerAccountType
                        );                    
                    
                    
                dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.GeneralLedgerAccount
                        );

                
                dataLoadOptions.LoadWith<BillPayment>(
                            billPayment1 => billPayment1.BillPaymentStatus
                        );
                
            }

            return dataLoadOptions;
        }
        
        /// <summary>
        /// criteria must not be null; its fields are read without checks. Returns a fully
        /// materialized list, or an empty list when nothing matches.
        /// </summary>
        public List<BillPayment> FindByCriteria(BillPaymentSearchCriteria criteria)
        {
            List<BillPayment> lstBillPayment = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, the results cannot be submitted back through this context.
                // Deferred loading is also disabled, so any association not covered by LoadOptions
                // stays unloaded.
                dataContext.ObjectTrackingEnabled = false;
                // A DataContext rejects LoadOptions once it has run a query, so this must stay
                // ahead of any query execution.
                dataContext.LoadOptions = this.LoadOptions;

                // Copied into a local so the lambdas below capture one fixed value for the
                // translated SQL.
                BillPaymentStatus currentBillPaymentStatus = criteria.BillPaymentStatus;

                var resultQuery = from billPayment1 in dataContext.BillPayments select billPayment1;

                // A supplier search keeps payments that have at least one apply row pointing at a
                // SupplierAging of that supplier. Any other SearchBy value skips this filter and
                // SearchValue is ignored.
                if (criteria.SearchBy == AccountingDictionary.BillPaymentSearchByEnum.SupplierPK)
                {
                    // If SearchValue is not a Party, the filter uses -1. It then matches only
                    // agings whose SupplierFK is -1.
                    int id = -1;
                    if (criteria.SearchValue is Party)
                    {
                        id = ((Party)criteria.SearchValue).Id;
                    }

                    // Translated into nested IN-style subqueries: supplier agings, then the apply
                    // rows using those agings, then the payment keys of those rows. Apply rows
                    // with no aging are skipped first.
                    resultQuery = resultQuery.Where(
                            billPayment1 =>
                                (
                                    from billPaymentApply1 in dataContext.BillPaymentApplies
                                    where billPaymentApply1.SupplierAgingFK != null

                                    &&
                                    (
                                        from supplierAging1 in dataContext.SupplierAgings
                                        where supplierAging1.SupplierFK == id
                                        select supplierAging1.SupplierAgingPK
                                    ).Distinct().Contains(
                                            billPaymentApply1.SupplierAgingFK.Value
                                        )


                                    select billPaymentApply1.BillPaymentFK
                                ).Distinct()
                                .Contains(billPayment1.BillPaymentPK)
                            );
                    
                    if (currentBillPaymentStatus != null)
                    {
                        // A status of null, a null code, or code "001" adds no status filter. For
                        // example, code "002" keeps only "002" payments, while code "001" keeps
                        // every status.
                        if (currentBillPaymentStatus.Code != null && currentBillPaymentStatus.Code != "001")
                        {
                            resultQuery = resultQuery.Where(
                                    billPayment1 =>
                                        billPayment1.BillPaymentStatus.Code == currentBillPaymentStatus.Code
                                );
                        }
                    }                    

                    // The date filter applies only when both bounds are set; one bound alone is
                    // ignored. Both ends are inclusive and compared as full DateTime values. A To
                    // value at midnight therefore excludes later times on that day.
                    if (criteria.DateRangeFrom.HasValue == true)
                    {
                        if (criteria.DateRangeTo.HasValue == true)
                        {
                            // Any DateBy other than CreateDate filters on PostDate.
                            if (criteria.DateBy == AccountingDictionary.BillPaymentSearchDateByEnum.CreateDate)
                            {
                                resultQuery = resultQuery.Where(
                                        billPayment1 =>
                                                billPayment1.CreateDate >= (DateTime)criteria.DateRangeFrom
                                            &&
                                                billPayment1.CreateDate <= (DateTime)criteria.DateRangeTo
                                    );
                            }
                            else
                            {
                                resultQuery = resultQuery.Where(
                                        billPayment1 =>
                                                billPayment1.PostDate >= (DateTime)criteria.DateRangeFrom
                                            &&
                                                billPayment1.PostDate <= (DateTime)criteria.DateRangeTo
                                    );
                            }
                        }
                    }
                }
                else
                {
                    if (currentBillPaymentStatus != null)
                    {
                        if (currentBillPaymentStatus.Code != null && currentBillPaymentStatus.Code != "001")
                        {
                            resultQuery = resultQuery.Where(
                                    billPayment1 =>
                                        billPayment1.BillPaymentStatus.Code == currentBillPaymentStatus.Code
                                );
                        }
                    }

                    // These two ifs have no braces. The else below belongs to the inner if, and
                    // the whole block runs only when both bounds are set.
                    if (criteria.DateRangeFrom.HasValue == true && criteria.DateRangeTo.HasValue == true)
                    if (criteria.DateBy == AccountingDictionary.BillPaymentSearchDateByEnum.CreateDate)
                    {
                        resultQuery = resultQuery.Where(
                                billPayment1 =>
                                        billPayment1.CreateDate >= (DateTime)criteria.DateRangeFrom
                                    &&
                                        billPayment1.CreateDate <= (DateTime)criteria.DateRangeTo
                            );
                    }
                    else
                    {
                        resultQuery = resultQuery.Where(
                                billPayment1 =>
                                        billPayment1.PostDate >= (DateTime)criteria.DateRangeFrom
                                    &&
                                        billPayment1.PostDate <= (DateTime)criteria.DateRangeTo
                            );
                    }
                }

                // Sorts by the status description, joined in SQL through the association, then
                // newest CreateDate first within each status.
                resultQuery = resultQuery.OrderBy(
                            billPayment1 => billPayment1.BillPaymentStatus.Description
                        ).ThenByDescending(
                            billPayment1 => billPayment1.CreateDate
                        );

                // The query runs here, inside the using block. It must be materialized before the
                // context is disposed.
                lstBillPayment = resultQuery.ToList<BillPayment>();
            } 

            return lstBillPayment;
        }

        /// <summary>
        /// Returns null, not an empty table, when either date bound is missing.
        /// </summary>
        public DataTable FindPaymentRegisterByCriteria(
            BillPaymentSearchCriteria criteria
        )
        {
            DataTable dtResult = null;

            if (criteria.DateRangeFrom != null && criteria.DateRangeTo != null)
            {
                DateTime dateRangeFrom = (DateTime)criteria.DateRangeFrom;
                DateTime dateRangeTo = (DateTime)criteria.DateRangeTo;
                // The end bound gets one day added, is truncated below, and is compared with "<".
                // So a To of day D at 15:00 becomes midnight starting day D+1, and all of day D is
                // included.
                dateRangeTo = dateRangeTo.AddDays(1);

                // Keeps rows whose payment status is the first status row with code "003" and
                // whose applied amount is non-zero. The dates go in as parameters, not
                // concatenated text.
                string criteriaString = "((BillPayment.BillPaymentStatusFK = (SELECT TOP 1 BillPaymentStatusPK FROM BillPaymentStatus WHERE (BillPaymentStatus.Code = '003')))"
                + " AND (BillPaymentApply.PaymentAmount <> 0)"
                + " AND (BillPayment.PostDate >= @DateRangeFrom"
                + " AND BillPayment.PostDate < @DateRangeTo))";
                        
                // Starting from BillPaymentApply gives one row per apply row, with columns Vendor,
                // Number, Date and Amount. The WHERE on BillPayment columns drops apply rows with
                // no payment. Rows with no check or no aging still appear, with a null Number or
                // Vendor.
                string queryString = "SELECT "
                + "Party.Name AS [Vendor], "
                
                + "BillPaymentCheck.CheckNumber AS [Number], "
                
                + "BillPayment.PostDate AS [Date], "
                
                + "BillPaymentApply.PaymentAmount AS [Amount] "
                                
                + "FROM (((BillPaymentApply "
                + "LEFT JOIN BillPayment ON BillPayment.BillPaymentPK = BillPaymentApply.BillPaymentFK) "
                + "LEFT JOIN BillPaymentCheck ON BillPaymentCheck.BillPaymentCheckPK = BillPaymentApply.BillPaymentCheckFK) "
                + "LEFT JOIN SupplierAging ON SupplierAging.SupplierAgingPK = BillPaymentApply.SupplierAgingFK) "
                + "LEFT JOIN Party ON Party.PartyPK = SupplierAging.SupplierFK "
                + "WHERE (" + criteriaString + ")";

                SqlConnection sqlConnection = null;
                SqlCommand sqlCommand = null;
                SqlDataAdapter sqlDataAdapter = null;

                try
                {
                    // Config supplies the connection string. Any SQL or connection error
                    // propagates after the finally block releases the objects.
                    sqlConnection = new SqlConnection(Config.GetDBConnectionString());
                    sqlConnection.Open();
                    sqlCommand = new SqlCommand(queryString, sqlConnection);
                    // .Date drops the time part, so the range runs from midnight of the From day.
                    sqlCommand.Parameters.Add("@DateRangeFrom", SqlDbType.DateTime).Value = dateRangeFrom.Date;
                    sqlCommand.Parameters.Add("@DateRangeTo", SqlDbType.DateTime).Value = dateRangeTo.Date;
                    sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                    DataTable dataTable = new DataTable();
                    sqlDataAdapter.Fill(dataTable);
                    dtResult = dataTable;
                }
                finally
                {
                    // Each object is released only if it was created, so a failure part-way, such
                    // as in Open, still cleans up whatever exists.
                    if (sqlDataAdapter != null)
                    {
                        sqlDataAdapter.Dispose();
                    }

                    if (sqlCommand != null)
                    {
                        sqlCommand.Dispose();
                    }

                    if (sqlConnection != null)
                    {
                        if (sqlConnection.State == System.Data.ConnectionState.Open)
                        {
                            sqlConnection.Close();
                        }
                    }
                }
            }
            
            return dtResult;
        }

        public Boolean IsOpenExist()
        {
            Boolean result = false;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // True when at least one payment has status code "002". Payments with no status
                // row are excluded.
                result =
                    (
                       (from billPayment1 in dataContext.BillPayments
                        where billPayment1.BillPaymentStatus != null
                        &&
                        billPayment1.BillPaymentStatus.Code == "002"
                        select billPayment1).Count() > 0
                    );
                
            }

            return result;
        }

        /// <summary>
        /// Returns true when no apply row counted below exists. Those rows belong to a payment
        /// other than id whose status code is not "003", and their SupplierAgingFK is not among the
        /// agings used by payment id.
        /// </summary>
        public Boolean CanUnpostBillPayment(int id)
        {
            Boolean result = false;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // The inner set holds the SupplierAgingFKs of payment id's apply rows, and it is
                // empty unless id's status code is "003". Example: if id has code "003" and uses
                // agings 5 and 6, another non-"003" payment applied to aging 7 makes the result
                // false, while one applied only to aging 5 does not.
                result =
                    (
                        from billPaymentApply1 in dataContext.BillPaymentApplies
                        where !(from billPaymentApply3 in dataContext.BillPaymentApplies
                        where billPaymentApply3.BillPaymentFK != null
                        &&
                        (from billPayment in dataContext.BillPayments
                        where billPayment.BillPaymentPK == id
                        && billPayment.BillPaymentStatus.Code == "003"
                        select billPayment.BillPaymentPK).Distinct().Contains((int)billPaymentApply3.BillPaymentFK)
                        select billPaymentApply3.SupplierAgingFK).Distinct().Contains(billPaymentApply1.SupplierAgingFK)
                        && billPaymentApply1.BillPaymentFK != null
                        && (from billPayment in dataContext.BillPayments 
                        where billPayment.BillPaymentPK != id
                        && billPayment.BillPaymentStatus.Code != "003" 
                        select billPayment.BillPaymentPK).Distinct().Contains((int)billPaymentApply1.BillPaymentFK)
                        select billPaymentApply1
                    ).Count() == 0;
            }

            return result;
        }

        
    }
}
