/*
 * Holds one scheduled task's values and raises change notifications from every setter, so bound
 * views and change tracking can follow edits. Each scalar setter ignores an equal value. Otherwise
 * it calls its changing hook, raises PropertyChanging, stores the value, raises PropertyChanged
 * with the property name and then calls its changed hook, always in that order. Start is moved
 * onto working time by the attached Schedule before it is compared and stored. Two EntitySet
 * collections link the task to GanttTaskPredecessor rows, one for each direction, and their attach
 * and detach callbacks keep each row's back-reference pointing at this task. Effort and
 * CompletedEffort expose the stored minute counts as TimeSpan values.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;

namespace Lorrania.Client.GanttChart
{
    public class GanttTask : System.ComponentModel.INotifyPropertyChanging, INotifyPropertyChanged
    {

        private int _ID;

        private int _Index;

        private string _Content;

        private int _Indentation;

        private System.DateTime _Start;

        private System.DateTime _Finish;

        private int _EffortMintues;

        private int _CompletedEffortMintues;

        private EntitySet<GanttTaskPredecessor> _PredecessorsRelation;

        private EntitySet<GanttTaskPredecessor> _SuccessorsRelation;

        /// <summary>
        /// Every PropertyChanging call passes this one shared instance with an empty property name,
        /// so listeners learn that the object is about to change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #region Extensibility Method Definitions
        /// <summary>
        /// These empty virtual hooks let a subclass see a new value before it is stored and react
        /// after it is stored. They run only when the new value differs from the stored one.
        /// </summary>
        protected virtual void OnIDChanging(int value)
        {
        }

        protected virtual void OnIDChanged()
        {
        }

        protected virtual void OnIndexChanging(int value)
        {
        }

        protected virtual void OnIndexChanged()
        {
        }

        protected virtual void OnContentChanging(string value)
        {
        }

        protected virtual void OnContentChanged()
        {
        }

        protected virtual void OnIndentationChanging(int value)
        {
        }

        protected virtual void OnIndentationChanged()
        {
        }

        protected virtual void OnStartChanging(System.DateTime value)
        {
        }

        protected virtual void OnStartChanged()
        {
        }

        protected virtual void OnFinishChanging(System.DateTime value)
        {
        }

        protected virtual void OnFinishChanged()
        {
        }

        protected virtual void OnEffortMintuesChanging(int value)
        {
        }

        protected virtual void OnEffortMintuesChanged()
        {
        }

        protected virtual void OnCompletedEffortMintuesChanging(int value)
        {
        }

        protected virtual void OnCompletedEffortMintuesChanged()
        {
        }
        #endregion

        public GanttTask()
        {
            // The attach and detach callbacks run whenever a link is added to or removed from
            // either set, and they set or clear that link's reference back to this task.
            this._PredecessorsRelation = new EntitySet<GanttTaskPredecessor>(new Action<GanttTaskPredecessor>(this.attach_PredecessorsRelation), new Action<GanttTaskPredecessor>(this.detach_PredecessorsRelation));
            this._SuccessorsRelation = new EntitySet<GanttTaskPredecessor>(new Action<GanttTaskPredecessor>(this.attach_SuccessorsRelation), new Action<GanttTaskPredecessor>(this.detach_SuccessorsRelation));
        }

        private System.ComponentModel.BindingList<GanttTaskPredecessor> _Predecessors = new System.ComponentModel.BindingList<GanttTaskPredecessor>();

        /// <summary>
        /// When this is null, Start stores assigned values unchanged. When it is set, each assigned
        /// start is first shifted to the schedule's next work time.
        /// </summary>
        public DlhSoft.Windows.Data.Schedule Schedule { get; set; }
        /// <summary>
        /// This always reports true and ignores assignments, so every task is treated as expanded.
        /// </summary>
        public bool IsExpanded { get { return true; } set { } }

        public TimeSpan Effort
        {
            get { return TimeSpan.FromMinutes(EffortMintues); }
            // The int cast drops any fractional minutes. For example, 90.75 minutes is stored as
            // 90, and a 30-second effort is stored as 0.
            set { EffortMintues = (int)value.TotalMinutes; }
        }

        public TimeSpan CompletedEffort
        {
            get { return TimeSpan.FromMinutes(CompletedEffortMintues); }
            // This truncates to whole minutes in the same way as Effort, so completed effort below
            // one minute is stored as 0.
            set { CompletedEffortMintues = (int)value.TotalMinutes; }
        }

        public System.ComponentModel.BindingList<GanttTaskPredecessor> Predecessors
        {
            get
            {
                // Returns the list that the EntitySet exposes through IListSource. The as-cast
                // yields null when that list is not a BindingList of links.
                return ((IListSource)PredecessorsRelation).GetList() as System.ComponentModel.BindingList<GanttTaskPredecessor>;
            }
        }

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Returning early on an equal value means a no-op assignment fires no hooks and no
                // events.
                if ((this._ID != value))
                {
                    // The hook runs while the old value is still stored. PropertyChanging is
                    // raised before the field is written, so a listener can still read the
                    // original value.
                    this.OnIDChanging(value);
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                    this.OnIDChanged();
                }
            }
        }

        public int Index
        {
            get
            {
                return this._Index;
            }
            set
            {
                if ((this._Index != value))
                {
                    this.OnIndexChanging(value);
                    this.SendPropertyChanging();
                    this._Index = value;
                    this.SendPropertyChanged("Index");
                    this.OnIndexChanged();
                }
            }
        }

        public string Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                // For strings, != compares contents, so assigning an equal but separate string
                // instance fires nothing.
                if ((this._Content != value))
                {
                    this.OnContentChanging(value);
                    this.SendPropertyChanging();
                    this._Content = value;
                    this.SendPropertyChanged("Content");
                    this.OnContentChanged();
                }
            }
        }

        public int Indentation
        {
            get
            {
                return this._Indentation;
            }
            set
            {
                if ((this._Indentation != value))
                {
                    this.OnIndentationChanging(value);
                    this.SendPropertyChanging();
                    this._Indentation = value;
                    this.SendPropertyChanged("Indentation");
                    this.OnIndentationChanged();
                }
            }
        }

        public System.DateTime Start
        {
            get
            {
                return this._Start;
            }
            set
            {
                // The adjustment happens before the equality check. If a non-working time maps to
                // the start already stored, nothing is raised. Finish gets no such adjustment and
                // stores exactly what it is given.
                if (Schedule != null)
                    value = Schedule.GetNextWorkTime(value);
                if ((this._Start != value))
                {
                    this.OnStartChanging(value);
                    this.SendPropertyChanging();
                    this._Start = value;
                    this.SendPropertyChanged("Start");
                    this.OnStartChanged();
                }
            }
        }

        public System.DateTime Finish
        {
            get
            {
                return this._Finish;
            }
            set
            {
                if ((this._Finish != value))
                {
                    this.OnFinishChanging(value);
                    this.SendPropertyChanging();
                    this._Finish = value;
                    this.SendPropertyChanged("Finish");
                    this.OnFinishChanged();
                }
            }
        }

        public int EffortMintues
        {
            get
            {
                return this._EffortMintues;
            }
            set
            {
                if ((this._EffortMintues != value))
                {
                    this.OnEffortMintuesChanging(value);
                    this.SendPropertyChanging();
                    this._EffortMintues = value;
                    this.SendPropertyChanged("EffortMintues");
                    this.OnEffortMintuesChanged();
                }
            }
        }

        public int CompletedEffortMintues
        {
            get
            {
                return this._CompletedEffortMintues;
            }
            set
            {
                if ((this._CompletedEffortMintues != value))
                {
                    this.OnCompletedEffortMintuesChanging(value);
                    this.SendPropertyChanging();
                    this._CompletedEffortMintues = value;
                    this.SendPropertyChanged("CompletedEffortMintues");
                    this.OnCompletedEffortMintuesChanged();
                }
            }
        }

        public EntitySet<GanttTaskPredecessor> PredecessorsRelation
        {
            get
            {
                return this._PredecessorsRelation;
            }
            set
            {
                // Assign replaces the contents of the existing set rather than swapping the
                // reference, so the attach and detach callbacks still run for every link that is
                // added or removed.
                this._PredecessorsRelation.Assign(value);
            }
        }

        public EntitySet<GanttTaskPredecessor> SuccessorsRelation
        {
            get
            {
                return this._SuccessorsRelation;
            }
            set
            {
                // The same applies here: the set keeps its identity and its callbacks while its
                // contents are replaced.
                this._SuccessorsRelation.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The changing event fires with the shared empty-name arguments, whichever
                // property is about to change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new argument object is created on each call so that it carries the name of the
                // property that changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A link added to PredecessorsRelation gets this task as its successor, so in every link
        /// in that set this task is the later one. PropertyChanging is raised first because adding
        /// the link changes this task.
        /// </summary>
        private void attach_PredecessorsRelation(GanttTaskPredecessor entity)
        {
            this.SendPropertyChanging();
            entity.SuccessorTaskRelation = this;
        }

        /// <summary>
        /// Clearing the back-reference on removal stops the detached link from still pointing at
        /// this task as its successor.
        /// </summary>
        private void detach_PredecessorsRelation(GanttTaskPredecessor entity)
        {
            this.SendPropertyChanging();
            entity.SuccessorTaskRelation = null;
        }

        /// <summary>
        /// In SuccessorsRelation the roles are reversed: each added link records this task as its
        /// predecessor.
        /// </summary>
        private void attach_SuccessorsRelation(GanttTaskPredecessor entity)
        {
            this.SendPropertyChanging();
            entity.PredecessorTaskRelation = this;
        }

        /// <summary>
        /// On removal the link's predecessor reference is cleared, matching the attach step above.
        /// </summary>
        private void detach_SuccessorsRelation(GanttTaskPredecessor entity)
        {
            this.SendPropertyChanging();
            entity.PredecessorTaskRelation = null;
        }
    }
}
