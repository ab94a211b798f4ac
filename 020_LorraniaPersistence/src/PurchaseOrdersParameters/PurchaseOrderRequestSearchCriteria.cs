/*
 * Carries the filter values for a purchase order request search, covering status, date option and
 * range, division, item, approving and requesting users, and a division flag. ResetAll returns all
 * nine properties to a blank starting state, so one instance can be reused between searches.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using Lorrania.BusinessObjects;
using static Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary;

namespace Lorrania.Persistence.PurchaseOrdersParameters
{
    public class PurchaseOrderRequestSearchCriteria
    {
       public PurchaseOrderRequestStatus PurchaseOrderRequestStatus {get;set;}
       public PurchaseOrderRequestDateOptionsEnum? PurchaseOrderRequestDateOptionsEnum { get; set; }
       public Division Division { get; set; }
       public Item Item { get; set; }
       public User ApprovedBy { get; set; }
       public User RequestedBy  {get;set;}
         public DateTime? DateRangeFrom { get; set; }
         public DateTime? DateRangeTo { get; set; }
        public bool UsersDivision { get; set; }

        /// <summary>
        /// Entity filters get new empty objects rather than null, so an unset filter is a default
        /// instance.
        /// </summary>
        public void ResetAll()
        {
            PurchaseOrderRequestStatus = new PurchaseOrderRequestStatus();
            PurchaseOrderRequestDateOptionsEnum = global::Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary.PurchaseOrderRequestDateOptionsEnum.None;
            Division = new Division();
            Item = new Item();
            ApprovedBy = new User();
            RequestedBy = new User();
            DateRangeFrom = DateRangeTo = null;
            UsersDivision = false;
        }
    }
}
