/*
 * Detaches the scheduler from its storage on dispose and sends weak events to the matching change
 * handlers. Dispose removes every handler the control placed on its storage and appointment
 * collection, clears reminders and resources, disposes the storage, then begins an update inside a
 * deferred refresh. ReceiveWeakEvent routes collection and property changes by sender.
 * OnWalkVisualIntervals lets a subscriber fill request arguments and returns their result.
 */
using System;

using Licensing.WPF;
using CollectionChangedEventManager = System.Collections.Specialized.CollectionChangedEventManager;
using PropertyChangedEventManager = System.ComponentModel.PropertyChangedEventManager;

using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using C1.C1Schedule;
namespace C1.WPF.C1Schedule
{
  /// <summary>
  /// The C1Scheduler control.
  /// </summary>
  public partial class C1Scheduler : Control
    , IAddChild
    , LicenseChecker
    , IDisposable
    , AssemblyProvider
    , IWeakEventListener
    , ICalendarable
  {
	/// <summary>
	/// Each handler removed here is one the control attached to storage or the appointment
	/// collection; Dispose calls this before disposing the storage, so the storage stops calling
	/// back into a torn-down control.
	/// </summary>
	void RemoveDefaultHandlers()
	{
	  _schedulerStorage.Reminders.ReminderAdd -= AddReminder;
	  _schedulerStorage.Reminders.ReminderFire -= FireReminder;
	  _schedulerStorage.Reminders.ReminderChange -= ReminderChange;
	  _schedulerStorage.Reminders.ReminderSnooze -= SnoozeReminder;
	  _schedulerStorage.Reminders.ReminderRemove -= RemoveReminder;
	  _schedulerStorage.Days.RemoveWorkingHoursChanged(WorkingHoursdChanged);

	  _aptCollection.AppointmentAdded -= IntervalCollection_AppointmentAdded;
	  _aptCollection.AppointmentChanged -= IntervalCollection_AppointmentChanged;
	  _aptCollection.AppointmentRemoved -= IntervalCollection_AppointmentRemoved;
	  _aptCollection.AppointmentCustomAction -= IntervalCollection_AppointmentCustomAction;
	  _aptCollection.AppointmentRecurrenceStateChanged -= IntervalCollection_AppointmentRecurrenceStateChanged;

	  _schedulerStorage.AppointmentStorage.DataSourceItemSynchronized -= ApViewsRefreshEventHandler;
	  _schedulerStorage.CategoryStorage.DataSourceItemSynchronized -= ApViewsRefreshEventHandler;
	  _schedulerStorage.ContactStorage.DataSourceItemSynchronized -= ApViewsRefreshEventHandler;
	  _schedulerStorage.LabelStorage.DataSourceItemSynchronized -= ApViewsRefreshEventHandler;
	  _schedulerStorage.ResourceStorage.DataSourceItemSynchronized -= ApViewsRefreshEventHandler;
	  _schedulerStorage.StatusStorage.DataSourceItemSynchronized -= ApViewsRefreshEventHandler;
	}

	internal event C1SchedulerPresenter.IntervalRequestHandler RequestTraverseVisualIntervals;

	/// <summary>
	/// Returns null when args is null or nobody subscribes; otherwise subscribers fill args during
	/// the event and GetResult reads what they stored.
	/// </summary>
	private C1SchedulerPresenter.IntervalContainerEventArgs OnWalkVisualIntervals(C1SchedulerPresenter.IntervalRequestEventArgs args)
	{
	  if (args != null && RequestTraverseVisualIntervals != null)
	  {
		RequestTraverseVisualIntervals(this, args);
		return args.GetResult();
	  }
	  return null;
	}

	#region Event handlers

	#region IDisposable Members

	/// <summary>
	/// Disposes of resources.
	/// </summary>
	public void Dispose()
	{
	  Dispose(true);
	  GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Disposes of resources.
	/// </summary>
	/// <param name="disposing">Specifies whether dispose was started.</param>
	protected virtual void Dispose(bool disposing)
	{
	  // Skipped when called with false or when there is no storage.
	  if (disposing && _schedulerStorage != null)
	  {
		_isDisposing = true;
		VisualIntervalPanel = null;

		RemoveDefaultHandlers();
		_openedReminders.Clear();
		_resources = null;
		_dispatcher = null;

		_dataSourceListener.Clear();
		// Runs after the handlers are removed and the listener is cleared, so the storage is
		// disposed with nothing of this control still hooked to it.
		_schedulerStorage.Dispose();
		

		if (!ImageLoader.HasLicense())
		  SuspendRendering();

		// place it in the very end to prevent multiple events
		using (_visualIntervalsView.DeferRefresh())
		{
		  BeginUpdate();
		}
	  }
	}

	#endregion
	#endregion

	#region IWeakEventListener Members

	/// <summary>
	/// Receives events from the weak event managers.
	/// </summary>
	public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
	{
	  // Returns true for either known manager type, even when the sender matches no handler, and
	  // false for any other manager.
	  if (managerType == typeof(CollectionChangedEventManager))
	  {
		// Visible dates are tested before opened reminders, and each sender is matched with
		// Equals.
		if (VisibleDates.Equals(sender))
		{
		  OnVisibleDatesCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
		}
		else if (_openedReminders.Equals(sender))
		{
		  OnOpenedRemindersCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
		}
	  }
	  else if (managerType == typeof(PropertyChangedEventManager))
	  {
		if (sender is CalendarHelper)
		{
		  OnCalendarableStorePropertyChanged(sender, (PropertyChangedEventArgs)e);
		}
	  }
	  else
		return false;
	  return true;
	}

	#endregion
  }
}
