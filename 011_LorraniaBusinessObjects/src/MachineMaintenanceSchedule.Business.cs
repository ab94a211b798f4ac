/*
 * Extends the mapped maintenance-schedule entity with friendlier aliases and with two editable
 * in-memory lists, required items and work orders, each paired with a list of pending deletions.
 * The aliases read and write the generated associations, so their foreign-key columns stay in
 * step. Add, Replace and Delete change only the in-memory lists, except that an item whose Id is 0
 * is also dropped from the mapped EntitySet. Reassigning a list discards that list's pending
 * deletions.
 */
using CysaVio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lorrania.BusinessObjects
{
    public partial class MachineMaintenanceSchedule
    {
        // Backing field for MachineMaintenanceRequiredItemList
        private ObservableCollection<MachineMaintenanceRequiredItem> _machineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();
        // Backing field for DeleteMachineMaintenanceRequiredItemList
        private ObservableCollection<MachineMaintenanceRequiredItem> _deleteMachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();

        /// <summary>
        /// Reads and writes the key field directly, skipping the MachineSchedulePK setter, so no
        /// change events are raised.
        /// </summary>
        public override Int32 Id
        {
            get { return _MachineMaintenanceSchedulePK; }
            set { _MachineMaintenanceSchedulePK = value; }
        }

        /// <summary>
        /// Wraps the association keyed by CycleRepeatTypeFK; setting it also updates that key.
        /// </summary>
        public MachineMaintenanceCycleType CycleRepeatType
        {
            get { return MachineMaintenanceCycleType2; }
            set { MachineMaintenanceCycleType2 = value; }
        }

        /// <summary>
        /// Wraps the association keyed by CycleDueByTypeFK.
        /// </summary>
        public MachineMaintenanceCycleType CycleDueByType
        {
            get { return MachineMaintenanceCycleType; }
            set { MachineMaintenanceCycleType = value; }
        }

        /// <summary>
        /// Wraps the association keyed by CycleEstimateDownTimeTypeFK.
        /// </summary>
        public MachineMaintenanceCycleType CycleEstimateDownTimeType
        {
            get { return MachineMaintenanceCycleType1; }
            set { MachineMaintenanceCycleType1 = value; }
        }

        /// <summary>
        /// Wraps the User association keyed by CreatorFK.
        /// </summary>
        public User Creator
        {
            get { return User; }
            set { User = value; }
        }

        /// <summary>
        /// Wraps the User2 association keyed by SupervisorFK.
        /// </summary>
        public User Supervisor
        {
            get { return User2; }
            set { User2 = value; }
        }

        /// <summary>
        /// Wraps the User1 association keyed by InternalWorkerFK.
        /// </summary>
        public User InternalWorker
        {
            get { return User1; }
            set { User1 = value; }
        }

        public DateTime CycleStartFromDateTime
        {
            // Joins the short date of CycleStartFrom, a space and the CycleStartAt text, then
            // parses the result using the current culture; for example, CycleStartAt "08:30"
            // yields that day at 08:30. A null CycleStartFrom gives DateTime.MinValue's date, a
            // null CycleStartAt parses as midnight, and text that cannot be parsed throws
            // FormatException.
            get { return DateTime.Parse(CycleStartFrom.GetValueOrDefault().ToShortDateString() + " " + CycleStartAt); }
        }

        public DateTime LastWorkOrderDateTime
        {
            get 
            { 
                // Uses the last work order by list position, not the latest date; an empty list
                // falls back to the cycle start. A null ProjectedStartDate on that entry makes
                // .Value throw InvalidOperationException.
                if (MachineMaintenanceScheduleWorkOrderList.Count > 0)
                    return MachineMaintenanceScheduleWorkOrderList[MachineMaintenanceScheduleWorkOrderList.Count - 1].ProjectedStartDate.Value;
                return CycleStartFromDateTime;
            }
        }

        public ObservableCollection<MachineMaintenanceRequiredItem> MachineMaintenanceRequiredItemList
        {
            get { return _machineMaintenanceRequiredItemList; }
            set 
            {
                _machineMaintenanceRequiredItemList = value;
                // A new list starts with an empty deletion list; assigning null also makes the
                // deletion list null, and later Delete calls then throw.
                if (_machineMaintenanceRequiredItemList != null)
                    _deleteMachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>();
                else
                    _deleteMachineMaintenanceRequiredItemList = null;
            }
        }

        public ObservableCollection<MachineMaintenanceRequiredItem> DeleteMachineMaintenanceRequiredItemList
        {
            get { return _deleteMachineMaintenanceRequiredItemList; }
        }

        public void AddMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            MachineMaintenanceRequiredItemList.Add(machineMaintenanceRequiredItem);
        }

        public void ReplaceMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem oldMachineMaintenanceRequiredItem, MachineMaintenanceRequiredItem newMachineMaintenanceRequiredItem)
        {
            // The index is captured before removal so that the new item takes the old item's
            // place: for [A,B,C], replacing B with D removes index 1 to give [A,C], then inserts
            // to give [A,D,C]. If the old item is absent, IndexOf returns -1 and RemoveAt throws
            // before anything changes.
            Int32 index = MachineMaintenanceRequiredItemList.IndexOf(oldMachineMaintenanceRequiredItem);
            MachineMaintenanceRequiredItemList.RemoveAt(index);

            // Id 0 marks an unsaved item, so it is only dropped from the mapped set and never
            // queued in the deletion list.
            if (oldMachineMaintenanceRequiredItem.Id == 0 && MachineMaintenanceRequiredItems != null)
                MachineMaintenanceRequiredItems.Remove(oldMachineMaintenanceRequiredItem);

            MachineMaintenanceRequiredItemList.Insert(index, newMachineMaintenanceRequiredItem);
        }

        public void DeleteMachineMaintenanceRequiredItem(MachineMaintenanceRequiredItem machineMaintenanceRequiredItem)
        {
            // Queues the item for deletion before removing it, even when it is unsaved or not in
            // the list.
            DeleteMachineMaintenanceRequiredItemList.Add(machineMaintenanceRequiredItem);
            MachineMaintenanceRequiredItemList.Remove(machineMaintenanceRequiredItem);

            if (machineMaintenanceRequiredItem.Id == 0 && MachineMaintenanceRequiredItems != null)
                MachineMaintenanceRequiredItems.Remove(machineMaintenanceRequiredItem);
        }

        // Backing field for MachineMaintenanceScheduleWorkOrderList
        private ObservableCollection<MachineMaintenanceScheduleWorkOrder> _machineMaintenanceScheduleWorkOrderList = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>();
        // Backing field for DeleteMachineMaintenanceScheduleWorkOrderList
        private ObservableCollection<MachineMaintenanceScheduleWorkOrder> _deleteMachineMaintenanceScheduleWorkOrderList = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>();

        public ObservableCollection<MachineMaintenanceScheduleWorkOrder> MachineMaintenanceScheduleWorkOrderList
        {
            get { return _machineMaintenanceScheduleWorkOrderList; }
            set 
            {
                // Same reset rule as the required-item list: reassignment clears pending
                // work-order deletions.
                _machineMaintenanceScheduleWorkOrderList = value;
                if (_machineMaintenanceScheduleWorkOrderList != null)
                    _deleteMachineMaintenanceScheduleWorkOrderList = new ObservableCollection<MachineMaintenanceScheduleWorkOrder>();
                else
                    _deleteMachineMaintenanceScheduleWorkOrderList = null;
            }
        }

        public ObservableCollection<MachineMaintenanceScheduleWorkOrder> DeleteMachineMaintenanceScheduleWorkOrderList
        {
            get { return _deleteMachineMaintenanceScheduleWorkOrderList; }
        }

        public void AddMachineMaintenanceScheduleWorkOrder(MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            MachineMaintenanceScheduleWorkOrderList.Add(machineMaintenanceScheduleWorkOrder);
        }

        public void ReplaceMachineMaintenanceScheduleWorkOrder(MachineMaintenanceScheduleWorkOrder oldMachineMaintenanceScheduleWorkOrder, MachineMaintenanceScheduleWorkOrder newMachineMaintenanceScheduleWorkOrder)
        {
            // Keeps the replaced work order at its original position, and throws if the old one is
            // not in the list.
            Int32 index = MachineMaintenanceScheduleWorkOrderList.IndexOf(oldMachineMaintenanceScheduleWorkOrder);
            MachineMaintenanceScheduleWorkOrderList.RemoveAt(index);

            // Unsaved work orders are dropped from the mapped set.
            if (oldMachineMaintenanceScheduleWorkOrder.Id == 0 && MachineMaintenanceScheduleWorkOrders != null)
                MachineMaintenanceScheduleWorkOrders.Remove(oldMachineMaintenanceScheduleWorkOrder);

            MachineMaintenanceScheduleWorkOrderList.Insert(index, newMachineMaintenanceScheduleWorkOrder);
        }

        public void DeleteMachineMaintenanceScheduleWorkOrder(MachineMaintenanceScheduleWorkOrder machineMaintenanceScheduleWorkOrder)
        {
            // Adds to the deletion list regardless of Id, then removes from the working list,
            // which changes LastWorkOrderDateTime.
            DeleteMachineMaintenanceScheduleWorkOrderList.Add(machineMaintenanceScheduleWorkOrder);
            MachineMaintenanceScheduleWorkOrderList.Remove(machineMaintenanceScheduleWorkOrder);

            if (machineMaintenanceScheduleWorkOrder.Id == 0 && MachineMaintenanceScheduleWorkOrders != null)
                MachineMaintenanceScheduleWorkOrders.Remove(machineMaintenanceScheduleWorkOrder);
        }
    }
}
