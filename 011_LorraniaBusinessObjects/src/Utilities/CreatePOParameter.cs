/*
 * Carries the filter and vendor choices used when purchase orders are built from work orders, as
 * plain settable properties with no checks of their own. ResetAll returns every one to its empty
 * state, so one instance can be reused between searches.
 */
using System;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.BusinessObjects.Utilities
{
    public class CreatePOParameter
    {
        public Item Item { get; set; }
        public BusinessObjects.ItemType ItemType { get; set; }
        public Party Vendor { get; set; }
        public WorkOrderAssemblyBOMStatus WorkOrderAssemblyBOMStatus { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int WONumber { get; set; }

        public CreatePOEnum? DateOptions { get; set; }
        public bool ShowWhereQtyReqGTQtyIssued { get; set; }
        public bool ShowWhenQtyReqEqlsZero { get; set; }

        public Party ReturnVendor { get; set; }
        public bool SendToPrimaryVendor { get; set; }

        /// <summary>
        /// Sets references and nullable values to null, WONumber to 0 and every flag to false.
        /// </summary>
        public void ResetAll()
        {
            Item = null;
            ItemType = null;
            Vendor = null;
            WorkOrderAssemblyBOMStatus = null;

            StartDate = null;
            EndDate = null;
            WONumber = 0;

            DateOptions = null;
            ShowWhereQtyReqGTQtyIssued= false;
            ShowWhenQtyReqEqlsZero = false;

            ReturnVendor = null;
            SendToPrimaryVendor = false;


        }
    }
}
