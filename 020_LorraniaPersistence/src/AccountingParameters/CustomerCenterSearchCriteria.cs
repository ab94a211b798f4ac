/*
 * Holds the filters for a customer center search: a customer, a show type, a filter value of any
 * type and an optional date range.
 */
using System;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.AccountingParameters
{
    public class CustomerCenterSearchCriteria
    {
        #region Custom Properties

        public Party Customer { get; set; }
        public BusinessObjects.Enums.AccountingDictionary.CustomerCenterShowTypeEnum ShowType { get; set; }
        public object FilterBy { get; set; }
        public DateTime? DateRangeFrom { get; set; }
        public DateTime? DateRangeTo { get; set; }

        #endregion

        #region Custom Methods

        public void ResetAll()
        {
            Customer = null;
            // A new enum value is its zero value, whichever member that maps to.
            ShowType = new BusinessObjects.Enums.AccountingDictionary.CustomerCenterShowTypeEnum();
            FilterBy = null;
            DateRangeFrom = null;
            DateRangeTo = null;
        }

        #endregion
    }
}
