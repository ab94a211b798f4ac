/*
 * Maps one row of the dbo.TaskLink table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL maps this class to the dbo.TaskLink table through this attribute; the key column
    /// is the only mapped member.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaskLink")]
    public class TaskLink : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single static argument with an empty property name serves every PropertyChanging
        /// notice, so raising one allocates nothing and names no member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _TaskLinkPK;

        public override int Id
        {
            get { return TaskLinkPK; }
            set { TaskLinkPK = value; }
        }

        /// <summary>
        /// The database assigns this IDENTITY value; AutoSync.OnInsert copies it back into
        /// _TaskLinkPK after an insert, and UpdateCheck.Never leaves it out of update conflict
        /// checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskLinkPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int TaskLinkPK
        {
            get
            {
                return this._TaskLinkPK;
            }
            set
            {
                if ((this._TaskLinkPK != value))
                {
                    // Changing fires before the field changes so a change tracker can still record
                    // the old value; an equal value skips both events.
                    this.SendPropertyChanging();
                    this._TaskLinkPK = value;
                    this.SendPropertyChanged("TaskLinkPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
