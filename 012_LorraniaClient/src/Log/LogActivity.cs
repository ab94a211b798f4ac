/*
 * Builds activity-log records and saves them through the activity log manager from the manager
 * factory. The short CreatedBasicLog overload takes the user id from the UI manager's current user
 * context and passes it to the full overload. The full overload looks up the log type by code in
 * cached data and sets every foreign key to null. Login capture builds a "001" log and saves it
 * without a transaction. The two save helpers wrap one or many saves in a transaction that is
 * completed only after every save returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Cache;
using Lorrania.Persistence;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.Log
{
    public class LogActivity
    {

        public static void CaptureLoginLogEvent(LorraniaUserContext userContext)
        {
            var activityLogManager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();
            // The empty strings leave the new value, old value and comment fields empty.
            var log = CreatedBasicLog("001", String.Empty, String.Empty, String.Empty);

            activityLogManager.Save(log);
        }

        public static ActivityLog CreatedBasicLog(string activityTypeCode, string newValue = "", string oldValue = "", string comments = "")
        {
            // CurrentUserContext and its CurrentUser must be set before this is called, since the
            // user id is read from them before any log is built.
            return CreatedBasicLog(UIManager.UIManager.CurrentUserContext.CurrentUser.Id, activityTypeCode, newValue, oldValue, comments);
        }

        public static ActivityLog CreatedBasicLog(int userID, string activityTypeCode, string newValue, string oldValue, string comments)
        {
            return new ActivityLog
            {
                ActivityLogType = CachedData.ActivityLogTypeList.Where(a => a.Code == activityTypeCode).FirstOrDefault(),
                DateStamp = DateTime.Now,
                UserFK = userID,
                NewVal = newValue,
                OldVal = oldValue,
                Comment = comments,
                ItemFK = null,
                InvoiceFK = null,
                InvoiceLineFK = null,
                ManifestFK = null,
                PurchaseOrderRequestFK = null,
                QuoteFK = null,
                PurchaseOrderFK = null,
                PurchaseOrderLineFK = null,
                RequestForQuoteFK = null,
                RouterFK = null,
                SalesOrderFK = null,
                SalesOrderLineFK = null,
                WorkOrderFK = null,
                WorkOrderNestFK = null,
                CustomerPaymentFK = null,
                CustomerPaymentApplyFK = null,
                CustomerDepositFK = null,
                CustomerDepositLineFK = null,
                GeneralJournalEntryFK = null,
                GeneralJournalEntryLineFK = null
            };
        }

        public static void SaveActivityLogs(List<ActivityLog> logs)
        {
            IActivityLogManager manager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();

            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                // If any Save throws, Complete is skipped before the transaction is disposed.
                foreach (ActivityLog log in logs)
                {
                    manager.Save(log);
                }

                transaction.Complete();
            }
        }
        
        public static void SaveActivityLog(ActivityLog log)
        {
            IActivityLogManager manager = ManagerFactory.GetInstance().GetManager<IActivityLogManager>();

            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                manager.Save(log);
                // Complete runs only after Save returns, so a failed save never reaches it.
                transaction.Complete();
            }
        }
    }
}
