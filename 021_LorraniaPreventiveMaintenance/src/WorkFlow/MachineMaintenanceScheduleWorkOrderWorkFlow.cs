/*
 * Moves a maintenance work order to the status named by a code, and updates the work order's
 * machine and its request to match. The method loads six managers from ManagerFactory, then the
 * stored work order and the target status, and returns false if any of them is missing. It then
 * stamps start or end times, works out the machine's AvailableIn and MachineStatus, and maps the
 * work order code onto a request status code. The machine, the request and the work order are
 * saved in that order inside one LorraniaTransaction; an exception shows an error box and returns
 * false.
 */
using System;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Client.UIManager;


namespace Lorrania.PreventiveMaintenance.WorkFlow
{
    public static class MachineMaintenanceScheduleWorkOrderWorkFlow
    {
        /// <summary>
        /// Only the Id of the passed work order is read. Every change is made to the copy loaded by
        /// FindById.
        /// </summary>
        public static bool SetWorkOrderStatus(
            MachineMaintenanceScheduleWorkOrder currentMachineMaintenanceScheduleWorkOrder
            , string currentMachineMaintenanceScheduleWorkOrderStatusCode)
        {
            // Get manager
            IMachineMaintenanceScheduleWorkOrderManager machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();
            if (machineMaintenanceScheduleWorkOrderManager == null) { return false; }

            IMachineMaintenanceScheduleWorkOrderStatusManager machineMaintenanceScheduleWorkOrderStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderStatusManager>();
            if (machineMaintenanceScheduleWorkOrderStatusManager == null) { return false; }

            IMachineManager machineManager = ManagerFactory.GetInstance().GetManager<IMachineManager>();
            if (machineManager == null) { return false; }

            IMachineStatusManager machineStatusManager = ManagerFactory.GetInstance().GetManager<IMachineStatusManager>();
            if (machineStatusManager == null) { return false; }

            IMachineMaintenanceScheduleRequestManager machineMaintenanceScheduleRequestManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestManager>();
            if (machineMaintenanceScheduleRequestManager == null) { return false; }

            IMachineMaintenanceScheduleRequestStatusManager machineMaintenanceScheduleRequestStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestStatusManager>();
            if (machineMaintenanceScheduleRequestStatusManager == null) { return false; }

            // Find data
            MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder = machineMaintenanceScheduleWorkOrderManager.FindById(currentMachineMaintenanceScheduleWorkOrder.Id);
            if (machineMaintenanceScheduleWorkOrder == null) { return false; }

            MachineMaintenanceScheduleWorkOrderStatus machineMaintenanceScheduleWorkOrderStatus = machineMaintenanceScheduleWorkOrderStatusManager.FindByCode(currentMachineMaintenanceScheduleWorkOrderStatusCode);
            if (machineMaintenanceScheduleWorkOrderStatus == null) { return false; }

            // Define 
            MachineMaintenanceCycleType machineMaintenanceCycleType = machineMaintenanceScheduleWorkOrder.CycleEstimateDownTimeType;
            // -1 means there is no estimate. The machine update below needs a value above -1, so a
            // null CycleEstimateDownTime skips it while an estimate of 0 still goes through.
            int intCycleEstimateDownTime = -1;
            if (machineMaintenanceScheduleWorkOrder.CycleEstimateDownTime != null)
            {
                intCycleEstimateDownTime = machineMaintenanceScheduleWorkOrder.CycleEstimateDownTime.Value;
            }

            // Set detail into machine maintenance schedule work order data
            if (currentMachineMaintenanceScheduleWorkOrderStatusCode == "003")
            {
                // When work order start, set start date/time
                machineMaintenanceScheduleWorkOrder.StartDateTime = DateTime.Now.AddMinutes(-1);   // Subtraction 1 minute for can check time in detail when cancel work order
            }
            // Every code other than "005" sets EndDateTime to null, so moving a finished work
            // order to another status removes its end time. StartDateTime is only ever set, by
            // "003", and is never cleared in this method.
            if (currentMachineMaintenanceScheduleWorkOrderStatusCode == "005")
            {
                // When work order was completed
                machineMaintenanceScheduleWorkOrder.EndDateTime = DateTime.Now;
            }
            else
            {
                // When work order was NOT completed
                machineMaintenanceScheduleWorkOrder.EndDateTime = null;
            }
            machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus = machineMaintenanceScheduleWorkOrderStatus;


            // Set detail into machine data
            Machine machine = null;
            // If the machine is found but the cycle type or the estimate is missing, it is left
            // unchanged here and is still saved in the transaction below.
            if (machineMaintenanceScheduleWorkOrder.Machine != null)
            {
                machine = machineManager.FindById(machineMaintenanceScheduleWorkOrder.Machine.Id);
                if (machine != null)
                {
                    if (machineMaintenanceCycleType != null && intCycleEstimateDownTime > -1)
                    {
                        // Codes "005" and "006" make the machine available now. Any other code,
                        // including "001" and "007", sets AvailableIn to the time GetDueByDateTime
                        // works out from now and the estimate, even though the switch below leaves
                        // MachineStatus alone for those codes.
                        machine.AvailableIn = (currentMachineMaintenanceScheduleWorkOrderStatusCode == "005" || currentMachineMaintenanceScheduleWorkOrderStatusCode == "006")
                            ? DateTime.Now
                            : machineMaintenanceCycleType.GetDueByDateTime(DateTime.Now, intCycleEstimateDownTime);
                        // Only "003", "005" and "006" change MachineStatus. Machine status codes
                        // are looked up in their own table, so the same string can name different
                        // statuses for machines and for work orders.
                        switch (currentMachineMaintenanceScheduleWorkOrderStatusCode)
                        {
                            case "003":
                                // When user start work order, set data is in "In Maintenance" mode
                                machine.MachineStatus = machineStatusManager.FindByCode("005");
                                break;
                            case "006":
                                // When user cancel work order, set data is "Available" mode
                                machine.MachineStatus = machineStatusManager.FindByCode("001");
                                break;
                            case "005":
                                // When work order was completed, set data is "Available" mode
                                machine.MachineStatus = machineStatusManager.FindByCode("001");
                                break;
                        }
                        machine.IsChanged = true;
                    }
                }
            }


            // Change work order data for save
            machineMaintenanceScheduleWorkOrder.IsChanged = true;

            // Find associated request data
            MachineMaintenanceScheduleRequest currentMachineMaintenanceScheduleRequest = machineMaintenanceScheduleRequestManager.FindFirstByMachineMaintenanceScheduleWorkOrderId(machineMaintenanceScheduleWorkOrder.Id);
            // The request is found through the work order's Id. When none exists, only the machine
            // and the work order are saved.
            if (currentMachineMaintenanceScheduleRequest != null)
            {
                MachineMaintenanceScheduleRequestStatus machineMaintenanceScheduleRequestStatus;
                // Work order "001" and "003" both map to request "004", "005" maps to "005", and
                // "007" maps to "006". Any other code, such as "006", leaves the request status as
                // it was, but the request is still marked changed and saved.
                switch (currentMachineMaintenanceScheduleWorkOrderStatusCode)
                {
                    case "001":
                        // When work order send to workflow
                        machineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatusManager.FindByCode("004");
                        currentMachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatus;
                        break;
                    case "005":
                        // When work order was complete
                        machineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatusManager.FindByCode("005");
                        currentMachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatus;
                        break;
                    case "007":
                        machineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatusManager.FindByCode("006");
                        currentMachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatus;
                        break;
                    case "003":
                        // When work order is in process
                        machineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatusManager.FindByCode("004");
                        currentMachineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatus;
                        break;
                }
                currentMachineMaintenanceScheduleRequest.IsChanged = true;

            }

            // Do transaction
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                // Each save happens inside the try, so an exception from any of the three skips
                // Complete and goes to the error box.
                try
                {
                    if (machine != null)
                    {
                        machineManager.Save(machine);
                    }
                    if (currentMachineMaintenanceScheduleRequest != null)
                    {
                        machineMaintenanceScheduleRequestManager.Save(currentMachineMaintenanceScheduleRequest);
                    }
                    machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);
                    lorraniaTransaction.Complete();
                }
                catch (Exception ex)
                {
                    // The exception text is shown through the localized message, and false tells
                    // the caller the status was not stored.
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText(
                        "MachineMaintenanceScheduleWorkOrderWorkFlow"
                        , "SetWorkOrderStatusErrorDialogMessage"
                        , new string[] { ex.ToString() })
                        );
                    return false;
                }
            }

            // True means the work order, plus the machine and request when present, were saved in
            // the completed transaction.
            return true;
        }
    }
}
