/*
 * Maps one row of the dbo.CalendarEvent table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.CalendarEvent for LINQ to SQL. The two change interfaces let a DataContext follow
    /// edits through events.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CalendarEvent")]
    public class CalendarEvent : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The static, empty-named args are shared by all changing notifications, so the affected
        /// property is not reported.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CalendarEventPK;

        /// <summary>
        /// Goes through CalendarEventPK, so assigning Id fires the notifications as well.
        /// </summary>
        public override int Id
        {
            get { return CalendarEventPK; }
            set { CalendarEventPK = value; }
        }

        /// <summary>
        /// The key is an identity value set by the database on insert and copied back by
        /// AutoSync.OnInsert. It plays no part in update concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalendarEventPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int CalendarEventPK
        {
            get
            {
                return this._CalendarEventPK;
            }
            set
            {
                // Re-setting the current key does nothing, so no spurious change is recorded.
                if ((this._CalendarEventPK != value))
                {
                    // Notifies before the field changes, giving listeners the old value, then
                    // notifies again after the write.
                    this.SendPropertyChanging();
                    this._CalendarEventPK = value;
                    this.SendPropertyChanged("CalendarEventPK");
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
