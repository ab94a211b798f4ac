/*
 * Holds one dependency link between two schedule tasks. It stores key columns for the link, its
 * task and its predecessor, the dependency kind as an int and the lag in whole minutes. Each key
 * setter acts only on a real change, in this order: OnXChanging hook, PropertyChanging, field
 * write, PropertyChanged, OnXChanged hook. TaskItem, DependencyType and Lag are typed views over
 * PredecessorTaskRelation, DependencyTypeInt and LagMinutes, so they store nothing themselves.
 * Their changes are reported under the underlying property's name.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using DlhSoft.Windows.Data;

namespace Lorrania.Client.GanttChart
{
    public class GanttTaskPredecessor : INotifyPropertyChanging
        , INotifyPropertyChanged
    {
        #region Private Property

        private int _ID;
        private int _TaskID;
        private int _PredecessorID;
        private int _DependencyTypeInt;
        private int _LagMintues;

        private GanttTask _SuccessorTaskRelation;
        private GanttTask _PredecessorTaskRelation;

        #endregion
        
        #region Public Property

        /// <summary>
        /// Alias for PredecessorTaskRelation; assigning it raises PropertyChanged for
        /// "PredecessorTaskRelation", not "TaskItem".
        /// </summary>
        public GanttTask TaskItem
        {
            get
            {
                return this.PredecessorTaskRelation;
            }
            set
            {
                this.PredecessorTaskRelation = value;
            }
        }
        
        public DependencyType DependencyType
        {
            get
            {
                // The cast does no range check: an int that matches no DependencyType member comes
                // back as that raw number.
                return (DependencyType)this.DependencyTypeInt;
            }
            set
            {
                this.DependencyTypeInt = (int)value;
            }
        }
        
        /// <summary>
        /// Stored as whole minutes. A value of 90 reads back as 1 h 30 min. Setting 90.5 minutes
        /// keeps 90 because the int cast truncates toward zero, so seconds are dropped and -1.5
        /// minutes becomes -1.
        /// </summary>
        public TimeSpan Lag
        {
            get
            {
                return TimeSpan.FromMinutes(LagMinutes);
            }
            set
            {
                this.LagMinutes = (int)value.TotalMinutes;
            }
        }

        #endregion

        #region Default Property

        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Because of the equality guard, assigning the current value raises no events and
                // calls no hooks; the same pattern repeats in the four setters below.
                if ((this._ID != value))
                {
                    this.OnIDChanging(value);
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                    this.OnIDChanged();
                }
            }
        }

        public int TaskID
        {
            get
            {
                return this._TaskID;
            }
            set
            {
                if ((this._TaskID != value))
                {
                    this.OnTaskIDChanging(value);
                    this.SendPropertyChanging();
                    this._TaskID = value;
                    this.SendPropertyChanged("TaskID");
                    this.OnTaskIDChanged();
                }
            }
        }

        public int PredecessorID
        {
            get
            {
                return this._PredecessorID;
            }
            set
            {
                if ((this._PredecessorID != value))
                {
                    this.OnPredecessorIDChanging(value);
                    this.SendPropertyChanging();
                    this._PredecessorID = value;
                    this.SendPropertyChanged("PredecessorID");
                    this.OnPredecessorIDChanged();
                }
            }
        }

        public int DependencyTypeInt
        {
            get
            {
                return this._DependencyTypeInt;
            }
            set
            {
                if ((this._DependencyTypeInt != value))
                {
                    this.OnDependencyTypeIntChanging(value);
                    this.SendPropertyChanging();
                    this._DependencyTypeInt = value;
                    this.SendPropertyChanged("DependencyTypeInt");
                    this.OnDependencyTypeIntChanged();
                }
            }
        }

        public int LagMinutes
        {
            get
            {
                return this._LagMintues;
            }
            set
            {
                if ((this._LagMintues != value))
                {
                    this.OnLagMinutesChanging(value);
                    this.SendPropertyChanging();
                    this._LagMintues = value;
                    this.SendPropertyChanged("LagMinutes");
                    this.OnLagMinutesChanged();
                }
            }
        }

        #endregion

        #region Navigation Property

        /// <summary>
        /// Unlike the key setters, the navigation setters have no equality check, so assigning the
        /// same task again still raises both change events.
        /// </summary>
        public GanttTask SuccessorTaskRelation
        {
            get
            {
                return this._SuccessorTaskRelation;
            }
            set
            {
                this.SendPropertyChanging();
                this._SuccessorTaskRelation = value;
                this.SendPropertyChanged("SuccessorTaskRelation");
            }
        }

        public GanttTask PredecessorTaskRelation
        {
            get
            {
                return this._PredecessorTaskRelation;
            }
            set
            {
                this.SendPropertyChanging();
                this._PredecessorTaskRelation = value;
                this.SendPropertyChanged("PredecessorTaskRelation");
            }
        }

        #endregion

        #region Event Handler

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Protected Method

        /// <summary>
        /// Empty virtual hooks that a subclass can override to act before a key changes or after it
        /// has changed. The Changing hook receives the new value while the field still holds the
        /// old one.
        /// </summary>
        protected virtual void OnIDChanging(int value)
        {
        }

        protected virtual void OnIDChanged()
        {
        }

        protected virtual void OnTaskIDChanging(int value)
        {
        }

        protected virtual void OnTaskIDChanged()
        {
        }

        protected virtual void OnPredecessorIDChanging(int value)
        {
        }

        protected virtual void OnPredecessorIDChanged()
        {
        }

        protected virtual void OnDependencyTypeIntChanging(int value)
        {
        }

        protected virtual void OnDependencyTypeIntChanged()
        {
        }

        protected virtual void OnLagMinutesChanging(int value)
        {
        }

        protected virtual void OnLagMinutesChanged()
        {
        }

        /// <summary>
        /// Raised before every change with one shared args object whose name is empty, so listeners
        /// learn that something is changing but not which property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
                this.PropertyChanging(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// A new args object is created on each call so that it carries the specific property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Static and shared by every instance, which works because its empty name never varies.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    }
}
