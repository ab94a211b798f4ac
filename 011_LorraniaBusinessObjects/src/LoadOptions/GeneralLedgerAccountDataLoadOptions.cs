using System.Data.Linq;
using System.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The GeneralLedgerAccountDataLoadOptions class holds the load options for GeneralLedgerAccount objects.
    /// This class is used to build the load option to query the range from the server.
    /// </summary>
    public class GeneralLedgerAccountDataLoadOptions : BaseDataLoadOptions<GeneralLedgerAccount>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to load Division related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load Division; otherwise, <c>false</c>.
        /// </value>
        public bool DivisionLoadWithGeneralLedgerAccount { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to load GeneralLedgerAccountType related object
        /// in the same query or not.
        /// </summary>
        /// <value>
        /// <c>true</c> to load GeneralLedgerAccountType; otherwise, <c>false</c>.
        /// </value>
        public bool GeneralLedgerAccountTypeLoadWithGeneralLedgerAccount { get; set; }

    }
}
