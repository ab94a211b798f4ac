/*
 * Moves a maintenance schedule request to the status named by a code, then saves it. For code
 * "002" on a request that has no work order yet, it also builds and saves a new work order copied
 * from the request. Managers come from ManagerFactory. If a required manager, the status or the
 * stored request is missing, the method returns false before anything is saved. The work order
 * save and the request save share one LorraniaTransaction, and any exception shows an error box
 * and returns false.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services;
using Lorrania.Resources;
using Lorrania.Client.UIManager;

namespace Lorrania.PreventiveMaintenance.WorkFlow
{
    public static class MachineMaintenanceScheduleRequestWorkFlow
    {
        /// <summary>
        /// Only the Id of the passed request is read. The status, the items and the save all apply
        /// to the copy reloaded by FindById, so unsaved edits on the passed object are not stored.
        /// </summary>
        public static bool SetRequestStatus(
            MachineMaintenanceScheduleRequest currentMachineMaintenanceScheduleRequest
            , string currentMachineMaintenanceScheduleRequestStatusCode)
        {
            // Get manager
            IMachineMaintenanceScheduleRequestStatusManager machineMaintenanceScheduleRequestStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestStatusManager>();
            if (machineMaintenanceScheduleRequestStatusManager == null) { return false; }
            
            MachineMaintenanceScheduleRequestStatus machineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatusManager.FindByCode(currentMachineMaintenanceScheduleRequestStatusCode);
            if (machineMaintenanceScheduleRequestStatus == null) { return false; }

            IMachineMaintenanceScheduleRequestManager machineMaintenanceScheduleRequestManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleRequestManager>();
            if (machineMaintenanceScheduleRequestManager == null) { return false; }

            MachineMaintenanceScheduleRequest machineMaintenanceScheduleRequest = machineMaintenanceScheduleRequestManager.FindById(currentMachineMaintenanceScheduleRequest.Id);
            if (machineMaintenanceScheduleRequest == null) { return false; }

            IMachineMaintenanceScheduleWorkOrderManager machineMaintenanceScheduleWorkOrderManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderManager>();
            if (machineMaintenanceScheduleWorkOrderManager == null) { return false; }

            IMachineMaintenanceScheduleWorkOrderStatusManager machineMaintenanceScheduleWorkOrderStatusManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceScheduleWorkOrderStatusManager>();
            if (machineMaintenanceScheduleWorkOrderStatusManager == null) { return false; }

            IMachineMaintenanceRequiredItemManager machineMaintenanceRequiredItemManager = ManagerFactory.GetInstance().GetManager<IMachineMaintenanceRequiredItemManager>();
            // This manager is optional: without it the item list is not reloaded and the method
            // goes on.
            if (machineMaintenanceRequiredItemManager != null)
            {
                // Reloads the required items from storage before the request is copied into a work
                // order and saved.
                machineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList = new System.Collections.ObjectModel.ObservableCollection<MachineMaintenanceRequiredItem>(machineMaintenanceRequiredItemManager.FindByMachineMaintenanceScheduleRequestId(machineMaintenanceScheduleRequest.Id));
            }

            machineMaintenanceScheduleRequest.MachineMaintenanceScheduleRequestStatus = machineMaintenanceScheduleRequestStatus;

            // The request is flagged as changed before the transaction below saves it.
            machineMaintenanceScheduleRequest.IsChanged = true;

            // Create work order
            MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder = null;
            // A work order is only created when the new code is "002" and the request has none
            // yet, so calling again with "002" does not make a second one.
            if (currentMachineMaintenanceScheduleRequestStatusCode == "002"
                && machineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder == null)
            {
                machineMaintenanceScheduleWorkOrder = new MachineMaintenanceScheduleWorkOrder();
                machineMaintenanceScheduleWorkOrder.CopyIncludeChildrenFrom(machineMaintenanceScheduleRequest, machineMaintenanceScheduleRequest.CycleStartFromDateTime);
                // New work orders start at work order status code "001".
                machineMaintenanceScheduleWorkOrder.MachineMaintenanceScheduleWorkOrderStatus = machineMaintenanceScheduleWorkOrderStatusManager.FindByCode("001");

                List<MachineMaintenanceRequiredItem> machineMaintenanceRequiredItemList = new List<MachineMaintenanceRequiredItem>();
                machineMaintenanceRequiredItemList.AddRange(machineMaintenanceScheduleRequest.MachineMaintenanceRequiredItemList);
                // Clears both the request reference and the request foreign key on every copied
                // required item, so the copies on the work order point at no request.
                for (int i = 0; i < machineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList.Count; i++)
                {
                    machineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList[i].MachineMaintenanceScheduleRequest = null;
                    machineMaintenanceScheduleWorkOrder.MachineMaintenanceRequiredItemList[i].MachineMaintenanceScheduleRequestFK = null;
                }
            }


            // The work order is saved first and only then attached to the request, so the request
            // is saved with the new work order set. Complete is reached only when both saves
            // succeed.
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                try
                {
                    if (machineMaintenanceScheduleWorkOrder != null)
                    {
                        machineMaintenanceScheduleWorkOrderManager.Save(machineMaintenanceScheduleWorkOrder);

                        machineMaintenanceScheduleRequest.MachineMaintenanceScheduleWorkOrder = machineMaintenanceScheduleWorkOrder;
                    }

                    machineMaintenanceScheduleRequestManager.Save(machineMaintenanceScheduleRequest);
                    lorraniaTransaction.Complete();
                }
                catch (Exception ex)
                {
                    // The exception text fills the message argument. Returning leaves the using
                    // block without Complete being called.
                    UIManager.UIManager.ShowErrorMessageBox(
                        LorraniaGUILanguage.GetGUIText(
                        "MachineMaintenanceScheduleRequestWorkFlow"
                        , "SetWorkOrderStatusErrorDialogMessage"
                        , new string[] { ex.ToString() })
                        );
                    return false;
                }
            }

            // True means the request, and any new work order, were saved in the completed
            // transaction.
            return true;
        }
    }
}
