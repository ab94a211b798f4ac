/*
 * Maps one row of the dbo.CalendarUser table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.CalendarUser via LINQ to SQL. It implements both change interfaces so a DataContext
    /// can track edits by event.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CalendarUser")]
    public class CalendarUser : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A shared args object with an empty name is sent for all changing notifications, so no
        /// property is named.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CalendarUserPK;

        /// <summary>
        /// Reads and writes of Id pass through CalendarUserPK and its notifying setter.
        /// </summary>
        public override int Id
        {
            get { return CalendarUserPK; }
            set { CalendarUserPK = value; }
        }

        /// <summary>
        /// The identity key is generated by the database and read back after insert by
        /// AutoSync.OnInsert. It is excluded from update checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalendarUserPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int CalendarUserPK
        {
            get
            {
                return this._CalendarUserPK;
            }
            set
            {
                // No event is raised when the new value equals the stored one.
                if ((this._CalendarUserPK != value))
                {
                    // The pre-change event fires first, so the old key is still observable.
                    this.SendPropertyChanging();
                    this._CalendarUserPK = value;
                    this.SendPropertyChanged("CalendarUserPK");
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
