/*
 * Checks the preventive maintenance rules through their public methods: due dates by cycle type,
 * work orders built from schedules, work order cost, and the status workflows of work orders and
 * requests. The workflow tests swap the manager factory's private table of managers for Fake
 * proxies. Every FindById, FindByCode and Save the workflows make is then answered in memory, and
 * each Save is recorded for the asserts. The table and the transaction connection are process-wide
 * state, so the constructor captures them before any replacement and Dispose puts them back. xUnit
 * creates a new instance for each test, so the fakes and sample entities start fresh every time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Transactions;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.PreventiveMaintenance.WorkFlow;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Xunit;

namespace Lorrania.Tests.PreventiveMaintenance
{
    /// <summary>
    /// Due dates of the maintenance cycle types (hours, days, weeks, months, quarters, years) that
    /// schedules, work order generation and machine down time are computed with.
    /// </summary>
    public class CycleTypeDueDateTests
    {
        /// <summary>
        /// Builds a throwaway cycle type with only its code set, so the code alone picks the unit
        /// that is added to the start.
        /// </summary>
        private static DateTime? Due(string code, DateTime? start, int? value)
        {
            return new MachineMaintenanceCycleType { Code = code }.GetDueByDateTime(start, value);
        }

        [Fact]
        public void EachCycleTypeAddsItsOwnUnit()
        {
            DateTime start = new DateTime(2011, 1, 31, 6, 0, 0);
            // 36 from 31 Jan 06:00 gives 1 Feb 18:00, so code 001 counts hours; the next lines
            // show 002 counting days and 003 counting weeks (3 weeks is 21 Feb).
            Assert.Equal(new DateTime(2011, 2, 1, 18, 0, 0), Due("001", start, 36));
            Assert.Equal(new DateTime(2011, 2, 3, 6, 0, 0), Due("002", start, 3));
            Assert.Equal(new DateTime(2011, 2, 21, 6, 0, 0), Due("003", start, 3));
            // One month from 31 Jan is expected on 28 Feb, so the day is held to the shorter
            // month's last day instead of running into March.
            Assert.Equal(new DateTime(2011, 2, 28, 6, 0, 0), Due("004", start, 1));
            // Two of code 005 move the date six months, so it counts quarters; 006 counts years.
            Assert.Equal(new DateTime(2011, 7, 31, 6, 0, 0), Due("005", start, 2));
            Assert.Equal(new DateTime(2013, 1, 31, 6, 0, 0), Due("006", start, 2));
        }

        [Fact]
        public void NoDueDateWithoutStartOrValueOrForAnUnknownCycleType()
        {
            // A null start, a null count or an unlisted code such as 007 each give null rather
            // than an exception.
            Assert.Null(Due("002", null, 3));
            Assert.Null(Due("002", new DateTime(2011, 1, 1), null));
            Assert.Null(Due("007", new DateTime(2011, 1, 1), 3));
        }
    }

    /// <summary>
    /// A work order generated from a schedule: its due date follows the schedule's cycle, and the
    /// schedule's required items become new, unpriced rows of the work order.
    /// </summary>
    public class WorkOrderFromScheduleTests
    {
        [Fact]
        public void WeeklyScheduleGivesDueDateAndCopiesRequiredItems()
        {
            // CycleDueBy is the number of cycle units, and the cycle type's code picks the unit;
            // 003 makes this two weeks.
            MachineMaintenanceSchedule schedule = new MachineMaintenanceSchedule { CycleDueBy = 2, Name = "Lube" };
            schedule.MachineMaintenanceCycleType = new MachineMaintenanceCycleType { Code = "003" };
            schedule.MachineMaintenanceRequiredItemList = new ObservableCollection<MachineMaintenanceRequiredItem>
            {
                new MachineMaintenanceRequiredItem { MachineMaintenanceRequiredItemPK = 4, Name = "Oil", Quantity = 2m, ExtendedPrice = 30m }
            };

            MachineMaintenanceScheduleWorkOrder workOrder = new MachineMaintenanceScheduleWorkOrder();
            // The date passed in becomes the projected start, and the due date is counted from it.
            workOrder.CopyIncludeChildrenFrom(schedule, new DateTime(2011, 3, 1));

            Assert.Equal("Lube", workOrder.Name);
            Assert.Equal(new DateTime(2011, 3, 1), workOrder.ProjectedStartDate);
            // 1 March plus two weeks is 15 March; the expected 09:00 is set by the work order even
            // though the start date has no time of day.
            Assert.Equal(new DateTime(2011, 3, 15, 9, 0, 0), workOrder.DueDateTime);
            MachineMaintenanceRequiredItem item = Assert.Single(workOrder.MachineMaintenanceRequiredItemList);
            Assert.True(item.IsNew);
            Assert.Equal("Oil", item.Name);
            Assert.Equal(2m, item.Quantity);
            // The copied row is new and unpriced: the quantity stays at 2, the extended price
            // drops from 30 to 0, and its link moves from the schedule to the work order.
            Assert.Equal(0m, item.ExtendedPrice);
            Assert.Null(item.MachineMaintenanceSchedule);
            Assert.Same(workOrder, item.MachineMaintenanceScheduleWorkOrder);
        }

        [Fact]
        public void DailyScheduleIsDueInTheMachinesWorkDays()
        {
            // Only weekday flags are set, so Saturday and Sunday are not working days for this
            // machine.
            Machine machine = new Machine { Monday = true, Tuesday = true, Wednesday = true, Thursday = true, Friday = true };
            MachineMaintenanceSchedule schedule = new MachineMaintenanceSchedule { CycleDueBy = 3, Machine = machine };
            schedule.MachineMaintenanceCycleType = new MachineMaintenanceCycleType { Code = "002" };

            MachineMaintenanceScheduleWorkOrder workOrder = new MachineMaintenanceScheduleWorkOrder();
            // From Thursday, three days with the weekend skipped end on Monday morning.
            workOrder.CopyIncludeChildrenFrom(schedule, new DateTime(2024, 1, 4));

            // Three plain days from 4 January would fall on Sunday the 7th; skipping the weekend
            // moves the due date to Monday the 8th.
            Assert.Equal(new DateTime(2024, 1, 8, 9, 0, 0), workOrder.DueDateTime);
        }
    }

    /// <summary>
    /// The total cost the work order screen shows: work hours at the work hour rate plus the
    /// required items' extended prices.
    /// </summary>
    public class WorkOrderCostTests
    {
        [Fact]
        public void TotalIsLabourPlusRequiredItems()
        {
            // 2.5 hours at 40 give 100 of labour.
            MachineMaintenanceScheduleWorkOrder workOrder = new MachineMaintenanceScheduleWorkOrder { WorkHours = 2.5m, WorkHourRate = 40m };
            workOrder.MachineMaintenanceRequiredItemList.Add(new MachineMaintenanceRequiredItem { ExtendedPrice = 12.25m });
            // A row with no extended price adds nothing to the sum instead of failing it.
            workOrder.MachineMaintenanceRequiredItemList.Add(new MachineMaintenanceRequiredItem());
            Assert.Equal(112.25m, workOrder.CalculateTotalCost());

            // With no rate the labour part falls to zero and only the items' 12.25 remain; the
            // total does not become null.
            workOrder.WorkHourRate = null;
            Assert.Equal(12.25m, workOrder.CalculateTotalCost());
        }
    }

    /// <summary>
    /// The status changes of maintenance work orders and requests, run against managers of the
    /// tests' own in the manager factory (and an ambient transaction, so no database is opened).
    /// </summary>
    public class WorkFlowTests : IDisposable
    {
        /// <summary>
        /// Reaches the singleton factory's private table of managers by reflection; replacing an
        /// entry changes what later lookups of that interface return.
        /// </summary>
        private readonly Hashtable _managers = (Hashtable)typeof(ManagerFactory).GetField("_managers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ManagerFactory.GetInstance());
        /// <summary>
        /// A copy taken before any fake is installed, which Dispose uses to write the real managers
        /// back.
        /// </summary>
        private readonly Hashtable _originalManagers;
        /// <summary>
        /// The transaction class's static connection field; it holds an unopened SqlConnection for
        /// the length of a test and is cleared in Dispose.
        /// </summary>
        private readonly FieldInfo _connection = typeof(LorraniaTransaction).GetField("_connection", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Ambient transaction for each test, disposed without Complete, so anything enlisted in it
        /// is rolled back.
        /// </summary>
        private readonly TransactionScope _ambient = new TransactionScope();

        private readonly Fake<IMachineMaintenanceScheduleWorkOrderManager> _workOrders = new Fake<IMachineMaintenanceScheduleWorkOrderManager>();
        private readonly Fake<IMachineManager> _machines = new Fake<IMachineManager>();
        private readonly Fake<IMachineMaintenanceScheduleRequestManager> _requests = new Fake<IMachineMaintenanceScheduleRequestManager>();
        private readonly Fake<IMachineMaintenanceRequiredItemManager> _requiredItems = new Fake<IMachineMaintenanceRequiredItemManager>();

        private readonly Machine _machine = new Machine { MachinePK = 3 };
        /// <summary>
        /// A down time of 2 with the day cycle type set in the constructor is what keeps the
        /// machine out for two days once work starts.
        /// </summary>
        private readonly MachineMaintenanceScheduleWorkOrder _workOrder = new MachineMaintenanceScheduleWorkOrder { MachineMaintenanceScheduleWorkOrderPK = 5, CycleEstimateDownTime = 2 };
        private readonly MachineMaintenanceScheduleRequest _request = new MachineMaintenanceScheduleRequest { MachineMaintenanceScheduleRequestPK = 9, NeededByDate = new DateTime(2011, 5, 2) };

        public WorkFlowTests()
        {
            // Must run before the Use calls below; a clone taken afterwards would capture the
            // fakes, and Dispose would leave them in place.
            _originalManagers = (Hashtable)_managers.Clone();
            _connection.SetValue(null, new System.Data.SqlClient.SqlConnection());
            _workOrder.Machine = _machine;
            _workOrder.CycleEstimateDownTimeType = new MachineMaintenanceCycleType { Code = "002" };
            // Each lookup by id returns the same shared instance, so the asserts can inspect the
            // objects the workflow changed.
            _workOrders.On["FindById"] = a => _workOrder;
            _machines.On["FindById"] = a => _machine;
            _requests.On["FindById"] = a => _request;
            // The workflow reaches the work order's request through this call, which ties _request
            // to _workOrder in the status tests.
            _requests.On["FindFirstByMachineMaintenanceScheduleWorkOrderId"] = a => _request;
            // An empty list means a request approval copies no required items, unless a test
            // replaces this answer.
            _requiredItems.On["FindByMachineMaintenanceScheduleRequestId"] = a => new List<MachineMaintenanceRequiredItem>();
            Use(_workOrders);
            Use(_machines);
            Use(_requests);
            Use(_requiredItems);
            // Status managers answer FindByCode with a new status that carries the requested code,
            // so every lookup succeeds and its Code can be asserted.
            UseCodes<IMachineMaintenanceScheduleWorkOrderStatusManager>(c => new MachineMaintenanceScheduleWorkOrderStatus { Code = c });
            UseCodes<IMachineStatusManager>(c => new MachineStatus { Code = c });
            UseCodes<IMachineMaintenanceScheduleRequestStatusManager>(c => new MachineMaintenanceScheduleRequestStatus { Code = c });
        }

        public void Dispose()
        {
            // Ends the ambient scope first, while the fakes are still installed.
            _ambient.Dispose();
            _connection.SetValue(null, null);
            // Writes each original entry back over the fake stored under the same interface key.
            foreach (DictionaryEntry manager in _originalManagers)
                _managers[manager.Key] = manager.Value;
        }

        private void Use<T>(Fake<T> fake) where T : class
        {
            // A later Use of the same type replaces the earlier fake; this is how a test overrides
            // the constructor's setup.
            _managers[typeof(T)] = fake.Object;
        }

        private void UseCodes<T>(Func<string, object> findByCode) where T : class
        {
            Fake<T> fake = new Fake<T>();
            // Casts FindByCode's first argument to the code string and returns whatever the given
            // function makes of it, null included.
            fake.On["FindByCode"] = a => findByCode((string)a[0]);
            Use(fake);
        }

        [Fact]
        public void StartingPutsTheMachineInMaintenanceForItsDownTime()
        {
            DateTime before = DateTime.Now;
            // Status 003 starts the work.
            Assert.True(MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(_workOrder, "003"));

            Assert.Equal("003", _workOrder.MachineMaintenanceScheduleWorkOrderStatus.Code);
            // The start time is expected one minute before the call, so the window runs from a
            // minute and a second before the call began to a minute before it ended.
            Assert.InRange(_workOrder.StartDateTime.Value, before.AddMinutes(-1).AddSeconds(-1), DateTime.Now.AddMinutes(-1));
            Assert.Null(_workOrder.EndDateTime);
            Assert.Equal("005", _machine.MachineStatus.Code);
            // AvailableIn is now plus the work order's down time: 2 of cycle type 002, two days.
            Assert.InRange(_machine.AvailableIn.Value, before.AddDays(2), DateTime.Now.AddDays(2));
            Assert.Equal("004", _request.MachineMaintenanceScheduleRequestStatus.Code);
            // The work order, the machine and the request are each saved exactly once.
            Assert.Same(_workOrder, Assert.Single(_workOrders.Saved));
            Assert.Same(_machine, Assert.Single(_machines.Saved));
            Assert.Same(_request, Assert.Single(_requests.Saved));
        }

        [Fact]
        public void DoneEndsTheWorkOrderFreesTheMachineAndCompletesTheRequest()
        {
            DateTime before = DateTime.Now;
            // Status 005 finishes the work order.
            Assert.True(MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(_workOrder, "005"));

            Assert.NotNull(_workOrder.EndDateTime);
            Assert.Equal("001", _machine.MachineStatus.Code);
            // The machine is free from the moment of completion, so AvailableIn falls inside the
            // call's own time window.
            Assert.InRange(_machine.AvailableIn.Value, before, DateTime.Now);
            Assert.Equal("005", _request.MachineMaintenanceScheduleRequestStatus.Code);
        }

        [Fact]
        public void CancellingCancelsTheRequestAndLeavesTheMachineStatus()
        {
            // The end date is set beforehand so the assert below can show that cancelling clears
            // it.
            _workOrder.EndDateTime = new DateTime(2011, 1, 1);
            Assert.True(MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(_workOrder, "007"));

            Assert.Null(_workOrder.EndDateTime);
            // Null shows that the machine's status was never assigned, as opposed to being reset.
            Assert.Null(_machine.MachineStatus);
            Assert.Equal("006", _request.MachineMaintenanceScheduleRequestStatus.Code);
        }

        [Fact]
        public void AnUnknownStatusChangesAndSavesNothing()
        {
            // Replaces the status manager so that every code lookup returns null.
            UseCodes<IMachineMaintenanceScheduleWorkOrderStatusManager>(c => null);
            Assert.False(MachineMaintenanceScheduleWorkOrderWorkFlow.SetWorkOrderStatus(_workOrder, "099"));

            // Nothing is set or saved: the workflow returns false before it changes anything.
            Assert.Null(_workOrder.MachineMaintenanceScheduleWorkOrderStatus);
            Assert.Empty(_workOrders.Saved);
            Assert.Empty(_machines.Saved);
        }

        [Fact]
        public void ApprovingARequestRaisesANewWorkOrderWithItsRequiredItems()
        {
            // The item still points at the request; the approval has to clear that link on the
            // copy.
            _requiredItems.On["FindByMachineMaintenanceScheduleRequestId"] = a => new List<MachineMaintenanceRequiredItem> { new MachineMaintenanceRequiredItem { Name = "Belt", MachineMaintenanceScheduleRequest = _request } };
            // Only the primary keys are set; the asserts below check that both are carried into
            // the foreign key fields of the request and of the new work order.
            _request.CycleRepeatType = new MachineMaintenanceCycleType { MachineMaintenanceCycleTypePK = 3 };
            _request.CycleDueByType = new MachineMaintenanceCycleType { MachineMaintenanceCycleTypePK = 4 };

            // Request status 002 approves the request.
            Assert.True(MachineMaintenanceScheduleRequestWorkFlow.SetRequestStatus(_request, "002"));

            Assert.Equal("002", _request.MachineMaintenanceScheduleRequestStatus.Code);
            MachineMaintenanceScheduleWorkOrder workOrder = (MachineMaintenanceScheduleWorkOrder)Assert.Single(_workOrders.Saved);
            Assert.Same(workOrder, _request.MachineMaintenanceScheduleWorkOrder);
            Assert.Equal("001", workOrder.MachineMaintenanceScheduleWorkOrderStatus.Code);
            // The new work order is due at 01:00 on the request's needed-by date.
            Assert.Equal(new DateTime(2011, 5, 2, 1, 0, 0), workOrder.DueDateTime);
            Assert.Equal(3, _request.CycleRepeatTypeFK);
            Assert.Equal(4, _request.CycleDueByTypeFK);
            Assert.Equal(3, workOrder.CycleRepeatTypeFK);
            Assert.Equal(4, workOrder.CycleDueByTypeFK);
            MachineMaintenanceRequiredItem item = Assert.Single(workOrder.MachineMaintenanceRequiredItemList);
            Assert.Equal("Belt", item.Name);
            // The copied item no longer points at the request.
            Assert.Null(item.MachineMaintenanceScheduleRequest);
            Assert.Same(_request, Assert.Single(_requests.Saved));
        }

        [Fact]
        public void DecliningARequestRaisesNoWorkOrder()
        {
            // Request status 003 declines the request; it is saved, but no work order is created
            // or linked.
            Assert.True(MachineMaintenanceScheduleRequestWorkFlow.SetRequestStatus(_request, "003"));

            Assert.Equal("003", _request.MachineMaintenanceScheduleRequestStatus.Code);
            Assert.Null(_request.MachineMaintenanceScheduleWorkOrder);
            Assert.Empty(_workOrders.Saved);
            Assert.Same(_request, Assert.Single(_requests.Saved));
        }
    }

    /// <summary>
    /// A manager of the tests' own: answers the calls named in On (Save records its entity) and
    /// null to the others.
    /// </summary>
    public class Fake<T> : RealProxy where T : class
    {
        /// <summary>
        /// Answers are keyed by method name only, so overloads with the same name share one entry;
        /// each answer receives the call's arguments as an object array.
        /// </summary>
        public readonly Dictionary<string, Func<object[], object>> On = new Dictionary<string, Func<object[], object>>();
        /// <summary>
        /// Entities handed to Save, in call order.
        /// </summary>
        public readonly List<object> Saved = new List<object>();

        public Fake() : base(typeof(T))
        {
            // Every fake records saves by default; a test can replace this entry.
            On["Save"] = a => { Saved.Add(a[0]); return null; };
        }

        public T Object
        {
            // The transparent proxy implements T and sends every call into Invoke.
            get { return (T)GetTransparentProxy(); }
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Func<object[], object> answer;
            // A method with no entry returns null.
            object result = On.TryGetValue(call.MethodName, out answer) ? answer(call.Args) : null;
            // Wraps the result in a return message that has no out arguments and carries the
            // caller's call context.
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
