/*
 * Holds the parameters for a purchase order receiving search: a status, a search field and value,
 * a count, two date ranges and a division. ResetAll returns each property to its default.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using static Lorrania.BusinessObjects.Enums.PurchaseOrderDictionary;
using static Lorrania.BusinessObjects.Enums.PurchaseOrderReceivingDictionary;

namespace Lorrania.Persistence.PurchaseOrdersParameters
{
  public class PurchaseOrderReceivingMainSearchCriteria
  {
    public PurchaseOrderReceivingStatus PurchaseOrderReceivingStatus { get; set; }
    public PurchaseOrderReceivingSearchByEnum SearchBy { get; set; }
    public int Count { get; set; }
    public object SearchValue { get; set; }
    public DateTime DateRangeFrom { get; set; }
    public DateTime DateRangeTo { get; set; }
    public DateTime PostDateRangeFrom { get; set; }
    public DateTime PostDateRangeTo { get; set; }
    public Division Division { get; set; }

    /// <summary>
    /// Restores defaults: null status and division, search by receiving number with no value, and a
    /// Count of 1000.
    /// </summary>
    public void ResetAll()
    {
      PurchaseOrderReceivingStatus = null;
      SearchBy = PurchaseOrderReceivingSearchByEnum.PurchaseOrderReceivingNumber;
      Count = 1000;
      SearchValue = null;
      // MinValue to MaxValue spans every representable DateTime, so after a reset both the date
      // range and the post date range cover all dates.
      DateRangeFrom = DateTime.MinValue;
      DateRangeTo = DateTime.MaxValue;
      PostDateRangeFrom = DateTime.MinValue;
      PostDateRangeTo = DateTime.MaxValue;
      Division = null;
    }
  }
}
