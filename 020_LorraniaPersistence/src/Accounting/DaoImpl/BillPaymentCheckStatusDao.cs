#region

using System.Data.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Accounting.Dao;
using LinqKit;

#endregion

namespace Lorrania.Persistence.Accounting.DaoImpl
{
    /// <summary>
    /// The bill payment check status impl class.
    /// </summary>
    public partial class BillPaymentCheckStatusDao : BaseDao<BillPaymentCheckStatus>, IBillPaymentCheckStatusDao
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="BillPaymentCheckStatusDao" /> class.
        /// </summary>
        public BillPaymentCheckStatusDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        #endregion
    }
}
