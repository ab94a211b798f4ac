/*
 * Maps one row of the dbo.Task table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity with a single generated key, announcing each real key change to
    /// subscribers.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Task")]
    public class Task : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Allocated once for the type; the empty name is passed with every PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _TaskPK;

        /// <summary>
        /// Id is another name for TaskPK, so setting either one goes through the same guard and
        /// events.
        /// </summary>
        public override int Id
        {
            get { return TaskPK; }
            set { TaskPK = value; }
        }

        /// <summary>
        /// IDENTITY primary key: the database assigns it on insert, AutoSync.OnInsert writes it
        /// back, and UpdateCheck.Never skips it in update checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaskPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int TaskPK
        {
            get
            {
                return this._TaskPK;
            }
            set
            {
                // With _TaskPK at 5, setting 5 does nothing, while setting 6 raises changing,
                // stores 6, then raises changed naming TaskPK.
                if ((this._TaskPK != value))
                {
                    this.SendPropertyChanging();
                    this._TaskPK = value;
                    this.SendPropertyChanged("TaskPK");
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
