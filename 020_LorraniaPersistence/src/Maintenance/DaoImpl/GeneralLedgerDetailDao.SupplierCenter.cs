/*
 * Finds the general ledger lines tied to one supplier within a date range, for a supplier view
 * that can show receivings, payments, write-offs or all of them. A composable query over the
 * ledger lines is first narrowed by the show type, using nested subqueries that link receivings,
 * payment applications, payments or checks back to the supplier. It is then narrowed to account
 * type code "006" and the date window, and sorted newest first. The query runs only when it is
 * materialized, so that must happen before the data context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// Added References
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using LinqKit;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.AccountingParameters;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class GeneralLedgerDetailDao : BaseDao<GeneralLedgerDetail>, IGeneralLedgerDetailDao
    {
        public List<GeneralLedgerDetail> FindByCriteria(SupplierCenterSearchCriteria criteria)
        {
            List<GeneralLedgerDetail> list = null;
            // A fresh context is created per call and disposed in the finally block, so the
            // returned entities stay detached from it.
            LorraniaDataContext dataContext = new LorraniaDataContext();
            try
            {
                // Tracking is switched off and load options are assigned before any query runs,
                // because the context accepts these settings only until its first query; the
                // results are read-only snapshots.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                // A null range end makes these casts throw before any query is built.
                DateTime fromDate = (DateTime)criteria.DateRangeFrom;
                DateTime toDate = (DateTime)criteria.DateRangeTo;
                //Include end of day time
                toDate = toDate.AddDays(1);

                // Nothing here touches the database yet; each Where below only adds to the
                // expression that runs at ToList.
                var result = dataContext.GeneralLedgerDetails as IQueryable<GeneralLedgerDetail>;

                switch (criteria.ShowType)
                {
                    case AccountingDictionary.SupplierCenterShowTypeEnum.Receiving:
                        // A row counts as a receiving when it has a receiving link and no payment
                        // application link, and that receiving belongs to the selected supplier.
                        // Rows carrying both links are left to the payment and write-off views.
                        result = result.Where(generalLedgerDetail1 => generalLedgerDetail1.PurchaseOrderReceivingFK != default(int?)
                                                           && generalLedgerDetail1.BillPaymentApplyFK == default(int?) &&
                                                           dataContext.PurchaseOrderReceivings.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.SupplierFK != default(int?) && purchaseOrderReceiving1.SupplierFK == criteria.Supplier.Id).Select(purchaseOrderReceiving => purchaseOrderReceiving.PurchaseOrderReceivingPK).Contains((int)generalLedgerDetail1.PurchaseOrderReceivingFK));
                        break;
                    case AccountingDictionary.SupplierCenterShowTypeEnum.Payment:
                        // FilterBy is loosely typed; when it holds no payment method (null or
                        // another type), the unfiltered branch below runs instead.
                        PaymentMethod currentPaymentMethod = criteria.FilterBy as PaymentMethod;
                        if (currentPaymentMethod != null && currentPaymentMethod.Id > 0)
                        {
                            // A payment row is kept when its bill payment uses the chosen method
                            // and at least one application of that payment settles an aging entry
                            // of this supplier. The chain is ledger line to bill payment, to
                            // payment application, to supplier aging, to supplier.
                            result = result.Where(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentApplyFK != default(int?) &&
                                                            dataContext.BillPayments.Where(billPayment1 => billPayment1.PaymentMethodFK == currentPaymentMethod.Id &&
                                                                                                             dataContext.BillPaymentApplies.Where(billPaymentApply1 => billPaymentApply1.SupplierAgingFK != default(int?) &&
                                                                                                                dataContext.SupplierAgings.Where(supplierAging1 => supplierAging1.SupplierFK == criteria.Supplier.Id)
                                                                                                                .Select(supplierAging => supplierAging.SupplierAgingPK).Contains((int)billPaymentApply1.SupplierAgingFK))
                                                                                                             .Select(billPaymentApply => billPaymentApply.BillPaymentFK).Contains(billPayment1.BillPaymentPK))
                                                                .Select(billPayment => billPayment.BillPaymentPK).Contains((int)generalLedgerDetail1.BillPaymentFK));
                        }
                        else
                        {
                            // Same chain as above without the payment method condition, so
                            // payments made by any method are returned.
                            result = result.Where(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentApplyFK != default(int?) &&
                                     dataContext.BillPayments.Where(billPayment1 =>
                                                 dataContext.BillPaymentApplies.Where(billPaymentApply1 => billPaymentApply1.SupplierAgingFK != default(int?) &&
                                                                                         dataContext.SupplierAgings.Where(supplierAging1 => supplierAging1.SupplierFK == criteria.Supplier.Id)
                                                                                         .Select(supplierAging => supplierAging.SupplierAgingPK).Contains((int)billPaymentApply1.SupplierAgingFK))
                                                 .Select(billPaymentApply => billPaymentApply.BillPaymentFK).Contains(billPayment1.BillPaymentPK))
                                         .Select(billPayment => billPayment.BillPaymentPK).Contains((int)generalLedgerDetail1.BillPaymentFK));
                        }


                        break;
                    case AccountingDictionary.SupplierCenterShowTypeEnum.Writeoff:
                        // As with payments, a missing account or one whose Id is not positive
                        // falls through to the unfiltered write-off query.
                        GeneralLedgerAccount currentGeneralLedgerAccount = criteria.FilterBy as GeneralLedgerAccount;
                        if (currentGeneralLedgerAccount != null && currentGeneralLedgerAccount.Id > 0)
                        {
                            // Write-offs follow the check link instead of the payment link. A row
                            // is kept when its check was paid from the chosen account and an
                            // application of that check settles an aging entry of this supplier.
                            result = result.Where(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentApplyFK != default(int?) &&
                                                            dataContext.BillPaymentChecks.Where(billPaymentCheck1 => billPaymentCheck1.PayFromAccountFK == currentGeneralLedgerAccount.Id &&
                                                                                                                 dataContext.BillPaymentApplies.Where(billPaymentApply1 => billPaymentApply1.SupplierAgingFK != default(int?) &&
                                                                                                                        dataContext.SupplierAgings.Where(supplierAging1 => supplierAging1.SupplierFK == criteria.Supplier.Id)
                                                                                                                        .Select(supplierAging => supplierAging.SupplierAgingPK).Contains((int)billPaymentApply1.SupplierAgingFK))
                                                                                                                 .Select(billPaymentApply => billPaymentApply.BillPaymentCheckFK).Contains(billPaymentCheck1.BillPaymentCheckPK))
                                                                .Select(billPaymentCheck => billPaymentCheck.BillPaymentCheckPK).Contains((int)generalLedgerDetail1.BillPaymentCheckFK));
                        }
                        else
                        {
                            // Same check chain without the pay-from account condition.
                            result = result.Where(generalLedgerDetail1 => generalLedgerDetail1.BillPaymentApplyFK != default(int?) && 
                                     dataContext.BillPaymentChecks.Where(billPaymentCheck1 =>
                                                 dataContext.BillPaymentApplies.Where(billPaymentApply1 => billPaymentApply1.SupplierAgingFK != default(int?) &&
                                                                                         dataContext.SupplierAgings.Where(supplierAging1 => supplierAging1.SupplierFK == criteria.Supplier.Id)
                                                                                         .Select(supplierAging => supplierAging.SupplierAgingPK).Contains((int)billPaymentApply1.SupplierAgingFK))
                                                 .Select(billPaymentApply => billPaymentApply.BillPaymentCheckFK).Contains(billPaymentCheck1.BillPaymentCheckPK))
                                         .Select(billPaymentCheck => billPaymentCheck.BillPaymentCheckPK).Contains((int)generalLedgerDetail1.BillPaymentCheckFK));
                        }
                        break;
                    default:
                        // With no specific show type, a row is kept when it is either a receiving
                        // of this supplier or has a payment application against this supplier's
                        // aging. It is matched directly on the application key rather than through
                        // payments or checks, and no FilterBy is applied. Unlike the receiving
                        // branch, a receiving row here may also carry a payment application.
                        result = result.Where(generalLedgerDetail1 => (generalLedgerDetail1.PurchaseOrderReceivingFK != default(int?) &&
                                                                    dataContext.PurchaseOrderReceivings.Where(purchaseOrderReceiving1 => purchaseOrderReceiving1.SupplierFK != default(int?) &&
                                                                                 purchaseOrderReceiving1.SupplierFK == criteria.Supplier.Id).Select(purchaseOrderReceiving => purchaseOrderReceiving.PurchaseOrderReceivingPK).Contains((int)generalLedgerDetail1.PurchaseOrderReceivingFK)) ||
                                     (generalLedgerDetail1.BillPaymentApplyFK != default(int?) &&
                                            dataContext.BillPaymentApplies.Where(billPaymentApply1 => billPaymentApply1.SupplierAgingFK != default(int?) &&
                                                                                         dataContext.SupplierAgings.Where(supplierAging1 => supplierAging1.SupplierFK == criteria.Supplier.Id)
                                                                                         .Select(supplierAging => supplierAging.SupplierAgingPK).Contains((int)billPaymentApply1.SupplierAgingFK))
                                                 .Select(billPaymentApply => billPaymentApply.BillPaymentApplyPK).Contains((int)generalLedgerDetail1.BillPaymentApplyFK)));
                            break;
                }
                // These conditions apply to every show type. Rows lacking an account or account
                // type are excluded rather than failing the comparison. The window is half-open:
                // with toDate moved one day ahead, a row stamped at 23:59 on the last selected day
                // satisfies DateStamp < toDate and is kept, while one stamped at midnight of the
                // following day is not.
                result = result.Where(generalLedgerDetail1 => generalLedgerDetail1.GeneralLedgerAccount != null &&
                                    generalLedgerDetail1.GeneralLedgerAccount.GeneralLedgerAccountType != null &&
                                    generalLedgerDetail1.GeneralLedgerAccount.GeneralLedgerAccountType.Code == "006" &&
                                               generalLedgerDetail1.DateStamp >= (DateTime?)fromDate &&
                                               generalLedgerDetail1.DateStamp < (DateTime?)toDate);

                // Newest entries come first; rows sharing a stamp have no defined relative order.
                result = result.OrderByDescending(generalLedgerDetail1 => generalLedgerDetail1.DateStamp);

                // ToList sends the whole composed query to the database in one round trip; it has
                // to run here, inside the try, while the context is still open.
                list = result.ToList<GeneralLedgerDetail>();
            }
            finally
            {
                if (dataContext != null)
                {
                    dataContext.Dispose();
                }
            }

            // On success this holds a list, empty when nothing matches. If the query throws, the
            // exception propagates after the context is disposed.
            return list;
        }
    }
}
