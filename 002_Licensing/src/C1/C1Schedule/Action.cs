/*
 * Defines timed actions attached to appointments and the collection that runs them. Each Action
 * stores a type, command, parameters and enabled flag, and every real change to these through a
 * property notifies the owning appointment under the name "Action". Turning Enabled on or off adds
 * the action to, or removes it from, the Actions collection of the appointment's parent
 * collection. That ActionCollection registers a thread-pool wait that times out at the
 * appointment's start. When it fires, the collection reports the action to the appointment's
 * parent collection and removes it. Removing, clearing or disposing unregisters the pending waits.
 */
using System;
using System.Threading;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using System.Text;


namespace C1.C1Schedule
{
    /// <summary>
    /// Represents the data bound to the scheduler for inner Action.
    /// </summary>
    
    [Serializable()]
    public class Action : ISerializable
    {

		#region Backing Fields

        /// <summary>
        /// Owning appointment; every property setter raises its change notification, and it leads
        /// to the shared action collection.
        /// </summary>
        private Appointment _parent;
        private ActionTypeEnum _type;
        private string _command;
        private string _parameters;
        /// <summary>
        /// Thread-pool registration set by ActionCollection.InsertItem and unregistered when the
        /// action leaves that collection.
        /// </summary>
        private RegisteredWaitHandle _handle;
        /// <summary>
        /// This is the Actions collection of the appointment's parent collection, not a
        /// per-appointment list; Enabled adds to or removes from it.
        /// </summary>
        internal ActionCollection parentCollection;
        private bool _enabled = true;

        #endregion Backing Fields

		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Action"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public Action(Appointment owner)
        {
            // The owner must not be null here, since its ParentCollection is read at once. The
            // constructor only remembers the collection and does not add itself to it.
            _parent = owner;
            if (_parent.ParentCollection != null)
            {
                parentCollection = _parent.ParentCollection.Actions;
            }
        }

        /// <summary>
        /// Initializes a new instance of an <see cref="Action"/> class.
        /// </summary>
        public Action()
        {
        }

        #endregion

        #region Properties

        #region Parent Appointment

        /// <summary>
        /// Gets or sets the parent appointment.
        /// </summary>
        /// <value>The parent appointment.</value>

        public Appointment ParentAppointment
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
                // Re-points parentCollection at the new appointment's collection, or clears it
                // when there is none. The action is not added to or removed from either collection
                // here.
                if (_parent != null && _parent.ParentCollection != null)
                {
                    parentCollection = _parent.ParentCollection.Actions;
                }
                else
                    parentCollection = null;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>

        public string Command
        {
            get
            {
                return _command;
            }
            set
            {
                // Comparing first means assigning the same value raises no notification.
                if (_command != value)
                {
                    _command = value;
                    if (_parent != null)
                    {
                        _parent.RaisePropertyChanged("Action");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>The parameters.</value>

        public string Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                if (_parameters != value)
                {
                    _parameters = value;
                    if (_parent != null)
                    {
                        _parent.RaisePropertyChanged("Action");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the action is enabled.
        /// </summary>
        /// <value>A value indicating whether the action is enabled.</value>

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    if (_parent != null)
                    {
                        _parent.RaisePropertyChanged("Action");
                    }
                    // Enabling calls Add, which goes through ActionCollection.InsertItem and may
                    // still skip the action. Disabling calls Remove, which also unregisters any
                    // pending timer.
                    if(parentCollection != null)
                    {
                        if (_enabled)
                        {
                            parentCollection.Add(this);
                        }
                        else
                        {
                            parentCollection.Remove(this);
                        }
                    }

                }
            }
        }

		/// <summary>
		/// Gets or sets the type of the action.
		/// </summary>
		/// <value>The type.</value>

        public ActionTypeEnum Type
        {
			get
			{
				return _type;
			}
			set
			{
				if (_type != value)
				{
					_type = value;
					if (_parent != null)
					{
						_parent.RaisePropertyChanged("Action");
					}
				}
			}
        }
        internal RegisteredWaitHandle Handle
        {
            get
            {
                return _handle;
            }
            set
            {
                _handle = value;
            }
        }


        #endregion Properties

        #region Xml serialization handling

        /// <summary>
        /// Each child element is optional, and a missing one leaves the current value in place.
        /// Fields are set directly, so no change notification is raised and nothing is added to or
        /// removed from the collection. The method returns true only if at least one value
        /// differed. bool.Parse and int.Parse throw on malformed text.
        /// </summary>
        internal bool LoadFromXml(System.Xml.XmlNode node)
        {
            bool changed = false;
            XmlNode subNode = node.SelectSingleNode("Enabled");
            if (subNode != null)
            {
                bool tempBool = bool.Parse(subNode.InnerText);
                if (_enabled != tempBool)
                {
                    _enabled = tempBool;
                    changed = true;
                }
            }

            subNode = node.SelectSingleNode("Type");
            if (subNode != null)
            {
                // Invariant culture matches the integer text written by WriteXml.
                int tempInt = int.Parse(subNode.InnerText, System.Globalization.CultureInfo.InvariantCulture);
				if ((int)_type != tempInt)
                {
					_type = (ActionTypeEnum)tempInt;
                    changed = true;
                }
            }

            subNode = node.SelectSingleNode("Command");
            if (subNode != null)
            {
                if (subNode.InnerText != _command)
                {
                    _command = subNode.InnerText;
                    changed = true;
                }
            }

            subNode = node.SelectSingleNode("Parameters");
            if (subNode != null)
            {
                if (subNode.InnerText != _parameters)
                {
                    _parameters = subNode.InnerText;
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Writes the element layout that LoadFromXml reads back. Enabled is written as True or
        /// False and Type as its integer value.
        /// </summary>
        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Action");
            writer.WriteElementString("Enabled", _enabled.ToString(CultureInfo.InvariantCulture));
			writer.WriteElementString("Type", ((int)_type).ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("Command", Command);
            writer.WriteElementString("Parameters", Parameters);
            writer.WriteEndElement();
        }

        #endregion

        #region ISerializable Members


        /// <summary>
        /// Restores only the four values written by GetObjectData. The parent, collection and
        /// handle are not serialized, so a deserialized action stays detached until
        /// ParentAppointment is set.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected Action(SerializationInfo info, StreamingContext context)
        {
            _enabled = info.GetBoolean("_enabled");
			_type = (ActionTypeEnum)info.GetValue("_type", typeof(ActionTypeEnum));
            _command = info.GetString("_command");
            _parameters = info.GetString("_parameters");

        }

        /// <summary>
        /// The key names here must match the ones read by the serialization constructor.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("_enabled", _enabled);
			info.AddValue("_type", _type, typeof(ActionTypeEnum));
            info.AddValue("_command", _command);
            info.AddValue("_parameters", _parameters);
        }

        #endregion ISerializable Members

    }

    /// <summary>
    /// Defines a collection of Actions for an Appointment.
    /// </summary>
    public class ActionCollection : C1ObservableCollection<Action> , IDisposable
    {
        /// <summary>
        /// One callback and one event are created per collection and shared by every action it
        /// registers.
        /// </summary>
        internal ActionCollection()
        {
            _callBack = new WaitOrTimerCallback(OnActionTriggered);
            _eventActionsEnded = new AutoResetEvent(false);
        }

        /// <summary>
        /// The action is silently not stored when it has no parent appointment, when the
        /// appointment is recurring, when it is already present, or when the start time has passed.
        /// Example: a start 10 minutes ahead gives a 600000 ms timeout.
        /// </summary>
        protected override void InsertItem(int index, Action item)
        {
            Appointment apt = item.ParentAppointment;
            if (apt == null)
                return;
            if (!apt.IsRecurring && !Items.Contains(item))
            {
                DateTime now = DateTime.Now;
                if (apt.Start < now)
                {
                    return;
                }
                TimeSpan timeToExecute = apt.Start - now;
                
                // int.MaxValue milliseconds is about 24.8 days. A later start is stored without a
                // handle, so it gets a timer only when RebuildItems re-inserts it.
                if (timeToExecute.TotalMilliseconds < int.MaxValue)
                {
                    // The event is private and never signalled in this class, so the wait ends by
                    // timeout at the start time. Passing true makes it fire once.
                    item.Handle = ThreadPool.RegisterWaitForSingleObject(_eventActionsEnded, _callBack, item, timeToExecute, true);
				}
                // Callbacks run on thread-pool threads and remove items, so every change to Items
                // is done under this lock.
                lock(Items)
				{
                    base.InsertItem(index, item);
				}
            }
        }

		/// <summary>
		/// The item is read and removed under the lock. Unregister is then called outside it so the
		/// timer does not fire for an action that is no longer stored.
		/// </summary>
		protected override void RemoveItem(int index)
		{
	        Action act;
            lock(Items)
            {
            	act = Items[index];
            	base.RemoveItem(index);
            }
			if(act.Handle != null)
			{
				// Unregister wait handle
				act.Handle.Unregister(null);
			}
		}
		
		/// <summary>
		/// Unregisters each pending timer before the list is emptied, so no callback fires for the
		/// cleared actions.
		/// </summary>
		protected override void ClearItems()
		{
			Action act;
			lock(Items)
			{
				for(int i = 0; i < Items.Count; i++)
				{
					act = Items[i];
					if(act.Handle != null)
					{
						// Unregister wait handle
						act.Handle.Unregister(null);
					}
				}
			    base.ClearItems();
			}
		}

        /// <summary>
        /// A snapshot is taken because Clear empties the list. Each action is then re-added through
        /// InsertItem, which recomputes its timeout from the current time. Actions whose
        /// appointment has started or become recurring are dropped.
        /// </summary>
        internal void RebuildItems()
        {
            List<Action> actions = new List<Action>();
            actions.AddRange(this);
            Clear();
            foreach (Action act in actions)
            {
                Add(act);
            }
        }

        /// <summary>
        /// This is the timer callback, running on a thread-pool thread. The bool is the timed-out
        /// flag supplied by the thread pool and is not used. The action is reported to the
        /// appointment's parent collection first and removed afterwards.
        /// </summary>
        internal void OnActionTriggered(object act, bool deleteFromFile)
        {
            Action action = (Action)act;
            if (action.ParentAppointment != null && action.ParentAppointment.ParentCollection != null)
            {
                action.ParentAppointment.ParentCollection.OnAppointmentCanceled(action, new CancelAppointmentEventArgs(action.ParentAppointment));
            }
            Remove(action);
        }


        #region Timed execution

        private WaitOrTimerCallback _callBack;
        private AutoResetEvent _eventActionsEnded;
        /// <summary>
        /// Guards Dispose so the event is closed only once.
        /// </summary>
        private bool _isClosed = false;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this <see cref="C1.C1Schedule.ActionCollection"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// force clears the items, unregistering all timers, before the shared event is closed and
        /// released.
        /// </summary>
        private void Dispose(bool force)
        {
            if (!_isClosed)
            {
                if(force)
                {
                    Clear();
                }
                _eventActionsEnded.Close();
                _eventActionsEnded = null;
                _isClosed = true;
            }
        }

        #endregion

    }


}
