/*
 * Data access object for PaymentMethod records; the constructor passes null to SetupLoadOptions,
 * which picks the default of eager-loading each payment method's GeneralLedgerAccountType.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System.Data.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.Persistence.Maintenance.Dao;
    
    public class PaymentMethodDao : BaseDao<PaymentMethod>, IPaymentMethodDao
    {
        public PaymentMethodDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// Sets up the load options.
        /// </summary>
        /// <param name="loadOptions">The load options.</param>
        /// <returns></returns>
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.PaymentMethodDataLoadOptions loadOptions)
        {
            DataLoadOptions dlo = new DataLoadOptions();

            // With an options object, GeneralLedgerAccountType is loaded only when its flag is
            // true; false yields an empty DataLoadOptions.
            if (loadOptions != null)
            {
                if (loadOptions.GeneralLedgerAccountTypeLoadWithPaymentMethod)
                {
                    dlo.LoadWith<PaymentMethod>(
                            paymentMethod1 => paymentMethod1.GeneralLedgerAccountType);
                }
            }
            else
            {
                // Null means defaults, and the default includes the association, so the null path
                // and the flag-true path build the same options.
                dlo.LoadWith<PaymentMethod>(
                            paymentMethod1 => paymentMethod1.GeneralLedgerAccountType);
            }

            return dlo;
        }
    }
}
