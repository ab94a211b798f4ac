/*
 * Sends one purchase order to an accounting company file through the QBFC SDK and returns a text
 * report of what happened. QBFC_AddPO opens a connection and a session, then gets a request set
 * from getLatestMsgSetRequest. That method calls QBFCLatestVersion, which runs a host query so the
 * highest supported qbXML version can be picked, capped at 6.0. Before building the order,
 * QBFC_AddPO checks the session's error-recovery store and may resubmit a saved request. The
 * returned string gathers recovery notes, the request XML and the response status, or is replaced
 * by the exception text on failure.
 */
using System;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Interop.QBFC8;


namespace Lorrania.ImportExport
{
    /// <summary>
    /// Stateless helpers: each call creates or receives its own session manager, so nothing is
    /// shared between calls.
    /// </summary>
    public static class QuickBookHelper
    {
        /// <summary>
        /// Returns a human-readable log rather than throwing, because every exception is caught and
        /// turned into text, so callers must read the string to tell success from failure.
        /// </summary>
        public static string QBFC_AddPO(PurchaseOrder po)
        {
            string retValue = "";

            IMsgSetRequest requestSet;
            IMsgSetResponse responseSet;
            QBSessionManager sessionManager = new QBSessionManager();
            // Tracks whether EndSession is owed, so the catch block only ends a session that
            // BeginSession actually started.
            bool bSessionBegun = false;

            try
            {

                sessionManager.OpenConnection("", "LORRANIA-Solutions PO Export");
                sessionManager.BeginSession("", ENOpenMode.omDontCare);

                bSessionBegun = true;

                // Must come after BeginSession, because picking the version sends a host query
                // over the open session.
                requestSet = getLatestMsgSetRequest(sessionManager);

                // Initialize the message set request object.
                requestSet.Attributes.OnError = ENRqOnError.roeContinue;

                // In order to demonstrate ErrorRecovery, Saving the requestID.
                // In true recovery situation, following steps are performed
                // 1) App gets crashed while processing qbXML request
                // 2) After restarting the app, do following
                // 3) Save the last messageset's requestID before calling
                //    required qbXML functions to commit the transaction (add, modify and delete)
                // 4) If your application crashes after committing a
                //    transaction, you can use the Error Recovery feature to
                //    discover the last request ID completed automatically 
                //    when your application restarts

                // For this sample code, we hard code the Request ID of last executed request
                string oldRequestId = "{E74068B5-0D6D-454d-B0FD-BDDF93CE67C3}";
                // Use the below method to reintialize the requestset and session with the previously saved request ID
                sessionManager.ErrorRecoveryID.SetValue(oldRequestId);
                // Recovery must be enabled and request saving switched on before DoRequests runs,
                // otherwise a later run has no saved message set for GetSavedMsgSetRequest to
                // return.
                sessionManager.EnableErrorRecovery = true;
                sessionManager.SaveAllMsgSetRequestInfo = true;
                // Check for Recovery Info and execute IsErrorRecoveryInfo sample; and proceed if recovery successfull.
                if (sessionManager.IsErrorRecoveryInfo())
                {
                    IMsgSetRequest errRequestSet = null;
                    IMsgSetResponse errResponseSet = null;
                    // Asks the SDK for the outcome of the message set stored under the recovery
                    // ID. The codes checked below are set-level codes, separate from the
                    // per-response codes handled in the final branch.
                    errResponseSet = sessionManager.GetErrorRecoveryStatus();
                    if (errResponseSet.Attributes.MessageSetStatusCode == "600") // SDK can not find any stored IDs
                    {
                        retValue += "The oldMessageSetID does not match any stored IDs, and no newMessageSetID is provided.";
                    }
                    else if (errResponseSet.Attributes.MessageSetStatusCode == "9001")
                    // SDK can not retrieve the request history for the oldMessageSetID because the checksum for the stored version of the message did not match the checksum of the stored message.
                    {
                        retValue += "Invalid checksum. The newMessageSetID specified, matches the currently stored ID, but checksum fails.";
                    }
                    else if (errResponseSet.Attributes.MessageSetStatusCode == "9002") // No stored response was found
                    {
                        retValue += "No stored response was found.";
                    }
                    else if (errResponseSet.Attributes.MessageSetStatusCode == "9004") // Invalid MessageSetID, greater than 24 character was given.
                    {
                        retValue += "Invalid MessageSetID, greater than 24 character was given.";
                    }
                    else if (errResponseSet.Attributes.MessageSetStatusCode == "9005") // Unable to store response
                    {
                        retValue += "Unable to store response.";
                    }
                    else
                    {
                        // Only the first response is read, matching the single request each run
                        // appends.
                        IResponse response = errResponseSet.ResponseList.GetAt(0);
                        int statusCode = response.StatusCode;
                        // Per-response codes work this way: zero means success, a positive code is
                        // a warning with the request still processed, and a negative code is an
                        // error, the only case that resubmits.
                        if (statusCode == 0)
                        {
                            retValue += "Last request was processed and PO was added successfully!";
                        }
                        else if (statusCode > 0)
                        {
                            retValue += "There was a warning but last request was processed successfully!";
                        }
                        else
                        {

                            retValue += "It seems that there was an error in processing last request";
                            // This belows resubmits the saved request.
                            //
                            // Note: The app should perform analysis of the result returned in the response
                            // to determine if the recovered transaction should be resubmitted.
                            errRequestSet = sessionManager.GetSavedMsgSetRequest();
                            // Resubmits the saved request set unchanged, and its result is
                            // examined only when the status is zero.
                            errResponseSet = sessionManager.DoRequests(errRequestSet);
                            IResponse errResponse = errResponseSet.ResponseList.GetAt(0);
                            int errStatusCode = errResponse.StatusCode;

                            if (errStatusCode == 0)
                            {
                                string resMsg = null;
                                IPurchaseOrderRet PurchaseOrderRet = errResponse.Detail as IPurchaseOrderRet;
                                resMsg += "Following PO has been successfully submitted to QuickBooks:\n\n\n";
                                if (null != PurchaseOrderRet.TxnNumber)
                                {
                                    resMsg += "Txn Number = " + Convert.ToString(PurchaseOrderRet.TxnNumber.GetValue()) + "\n";
                                }
                                
                            }
                        }
                    }
                    // Clears the stored recovery state so the same outcome is not reported again.
                    // Processing then continues with the new order whichever branch ran.
                    sessionManager.ClearErrorRecovery();
                    retValue += "Proceeding with current transaction.";
                }

                // Only this one request is appended to the set, so the single response read after
                // DoRequests belongs to it.
                IPurchaseOrderAdd purchaseOrderAddRq = requestSet.AppendPurchaseOrderAddRq();

                string custFullName = po.Party1.Name;
                // The vendor is set only when Party1.Name is non-empty, and a null name throws and
                // ends in the catch block.
                if (!custFullName.Equals(""))
                {
                    purchaseOrderAddRq.VendorRef.FullName.SetValue("Northwind Supply Co");
                }

                // Optional Fields
                string txndate_1 = po.CreateDate.ToString();
                if (!txndate_1.Equals(""))
                {
                    // The create date is turned into text and parsed back with Convert.ToDateTime,
                    // so both steps depend on the current culture.
                    purchaseOrderAddRq.TxnDate.SetValue(System.Convert.ToDateTime(txndate_1));
                }
                string dueDate_1 = po.PurchaseOrderNumber.ToString();
                if (!dueDate_1.Equals(""))
                {
                    // The purchase order number becomes the transaction reference number and is
                    // skipped only when its text is empty.
                    purchaseOrderAddRq.RefNumber.SetValue(dueDate_1);
                }


                // line fields
                string itemName = "";
                string lineRef = "";
                string qty = "";
                string rate_1 = "";
                string amount_1 = "";

                // Each order line becomes one line-add entry, in list order, and an empty list
                // sends an order with no lines.
                for (int idx = 0; idx < po.PurchaseOrderLineList.Count; idx++)
                {
                    PurchaseOrderLine pol = po.PurchaseOrderLineList[idx];
                    itemName = "Cabinets";
                    lineRef = pol.LineReferenceNumber.ToString();
                    rate_1 = pol.Price.ToString();
                    // LORRANIA Price is Decimal Type
                    // The Price((10.25) would be formated to 10.25
                    //                      This price is a total price , cannot setValue directly
                    amount_1 = pol.Price.ToString();
                    qty = pol.Quantity.ToString();
                    // itemName gets a fixed non-empty value on each pass, so this test passes for
                    // every line.
                    if (itemName.Equals("")==false || lineRef.Equals("")==false)
                    {
                        IPurchaseOrderLineAdd purchaseOrderLineAdd = purchaseOrderAddRq.ORPurchaseOrderLineAddList.Append().PurchaseOrderLineAdd;
                        purchaseOrderLineAdd.ItemRef.FullName.SetValue(itemName);
                        purchaseOrderLineAdd.Desc.SetValue(lineRef);
                        // Quantity and price go through strings and back to double, so a decimal
                        // 10.25 becomes the double 10.25, with parsing done in the current
                        // culture.
                        purchaseOrderLineAdd.Quantity.SetValue(Convert.ToDouble(qty));
                        purchaseOrderLineAdd.Amount.SetValue(Convert.ToDouble(amount_1));
                    }
                                   
                }


                // Debugging

                responseSet = sessionManager.DoRequests(requestSet);

                // The raw request XML is added to the report ahead of the status lines.
                string requestXML = requestSet.ToXMLString();
                retValue += requestXML;

                IResponse response_1 = responseSet.ResponseList.GetAt(0);
                int statusCode_1 = response_1.StatusCode;
                string statusMessage = response_1.StatusMessage;
                string statusSeverity = response_1.StatusSeverity;
                retValue += "\n\nStatus:\nCode = " + statusCode_1 + "\nMessage = " + statusMessage + "\nSeverity = " + statusSeverity;

                // Details of the created order are added only on status zero, so warnings and
                // errors leave just the status lines.
                if (statusCode_1 == 0)
                {
                    string resMsg_1 = null;
                    IPurchaseOrderRet PurchaseOrderRet_1 = response_1.Detail as IPurchaseOrderRet;

                    //// Extract only few field values from the response
                    //// For complete list, look at QBXMLRP2 Spec document
                    resMsg_1 += "Following invoice has been successfully submitted to QuickBooks:\n\n\n";
                    // Each returned field is optional, so each one is null-checked before
                    // GetValue.
                    if (null != PurchaseOrderRet_1.TimeCreated)
                    {
                        resMsg_1 += "Time Created = " + Convert.ToString(PurchaseOrderRet_1.TimeCreated.GetValue()) + "\n";
                    }
                    if (null != PurchaseOrderRet_1.TxnNumber)
                    {
                        resMsg_1 += "Txn Number = " + Convert.ToString(PurchaseOrderRet_1.TxnNumber.GetValue()) + "\n";
                    }
                    if (null != PurchaseOrderRet_1.TxnDate)
                    {
                        resMsg_1 += "Txn Date = " + Convert.ToString(PurchaseOrderRet_1.TxnDate.GetValue()) + "\n";
                    }
                    if (null != PurchaseOrderRet_1.RefNumber)
                    {
                        resMsg_1 += "Reference Number = " + PurchaseOrderRet_1.RefNumber.GetValue() + "\n";
                    }

                    retValue += "\n\n" + resMsg_1;
                    
                }

                // On success the recovery data is cleared before the session ends.
                sessionManager.ClearErrorRecovery();
                sessionManager.EndSession();
                // The flag is reset before CloseConnection, so if closing throws, the catch block
                // does not end the session a second time.
                bSessionBegun = false;
                sessionManager.CloseConnection();

            }
            catch (Exception e)
            {
                // Everything gathered so far is discarded and replaced by the exception message
                // and stack trace.
                retValue = e.Message.ToString() + "\nStack Trace: \n" + e.StackTrace +
                "\nExiting the application";
                if (bSessionBegun)
                {
                    sessionManager.EndSession();
                    sessionManager.CloseConnection();
                }

            }

            return retValue;
        }

        /// <summary>
        /// Runs a host query and returns the largest version in the host's supported list, or 0
        /// when the list is empty. For example, a list of 2.0, 6.0 and 7.0 yields 7.0.
        /// </summary>
        public static double QBFCLatestVersion(QBSessionManager SessionManager)
        {
            // Built at version 1.0, the lowest, so the query can be sent before the supported
            // versions are known.
            IMsgSetRequest testSet = SessionManager.CreateMsgSetRequest("US", 1, 0);
            IHostQueryRq testHost = testSet.AppendHostQueryRq();
            IMsgSetResponse responseSet = SessionManager.DoRequests(testSet);
            IResponse response = responseSet.ResponseList.GetAt(0);
            IHostRet retHost = response.Detail as IHostRet;
            IBSTRList sList = retHost.SupportedQBXMLVersionList;
            int i;
            double qbsdkVersion;
            double qbsdkMax = 0;
            string qbsdkString = null;
            for (i = 0; i <= sList.Count - 1; i++)
            {
                qbsdkString = sList.GetAt(i);
                // Each entry is parsed with the current culture's number format.
                qbsdkVersion = System.Convert.ToDouble(qbsdkString);
                if (qbsdkVersion > qbsdkMax)
                {
                    qbsdkMax = qbsdkVersion;
                }
            }
            return (qbsdkMax);
        }

        /// <summary>
        /// Maps the highest supported version onto a fixed set of request versions and creates a US
        /// request set at the chosen version.
        /// </summary>
        public static IMsgSetRequest getLatestMsgSetRequest(QBSessionManager sessionManager)
        {
            double msgSetVersionNumber = QBFCLatestVersion(sessionManager);
            short majorVersion = 0;
            short minorVersion = 0;

            // The ladder picks the highest listed version not above the supported maximum, capped
            // at 6.0. A maximum of 7.0 gives 6.0, 4.5 gives 4.0, 1.5 gives 1.1, and 0 from an
            // empty list gives 1.0.
            if (msgSetVersionNumber >= 6.0)
            {
                majorVersion = 6;
                minorVersion = 0;
            }
            else if (msgSetVersionNumber >= 5.0)
            {
                majorVersion = 5;
                minorVersion = 0;
            }
            else if (msgSetVersionNumber >= 4.0)
            {
                majorVersion = 4;
                minorVersion = 0;
            }
            else if (msgSetVersionNumber >= 3.0)
            {
                majorVersion = 3;
                minorVersion = 0;
            }
            else if (msgSetVersionNumber >= 2.0)
            {
                majorVersion = 2;
                minorVersion = 0;
            }
            else if (msgSetVersionNumber >= 1.1)
            {
                majorVersion = 1;
                minorVersion = 1;
            }
            else
            {
                majorVersion = 1;
                minorVersion = 0;
            }

            IMsgSetRequest requestSet = sessionManager.CreateMsgSetRequest("US", majorVersion, minorVersion);
            return requestSet;
        }   
    }

}
