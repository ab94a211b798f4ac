/*
 * Extends IBaseManager for PurchaseOrder with a search by a criteria object and a search by status
 * code and a date window.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.PurchaseOrders.Service;
using Lorrania.Persistence.PurchaseOrdersParameters;

namespace Lorrania.Services.PurchaseOrders.Service
{
    public interface IPurchaseOrderManager : IBaseManager <PurchaseOrder>
    {
        List<PurchaseOrder> FindByCriteria(PurchaseOrderMainSearchCriteria criteria);

        /// <summary>
        /// statusCode is a string, and both dates are required.
        /// </summary>
        List<PurchaseOrder> FindByStatusAndDates(string statusCode, DateTime start, DateTime end);
    }
}
