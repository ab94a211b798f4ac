/*
 * Maps one row of the dbo.CalendarEventUser table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity for dbo.CalendarEventUser. Its PropertyChanging and PropertyChanged
    /// events feed DataContext change tracking.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CalendarEventUser")]
    public class CalendarEventUser : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static instance named String.Empty is sent with each changing event, so receivers
        /// cannot tell which property it concerns.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CalendarEventUserPK;

        /// <summary>
        /// Delegates both ways to CalendarEventUserPK, so Id writes raise the key's notifications.
        /// </summary>
        public override int Id
        {
            get { return CalendarEventUserPK; }
            set { CalendarEventUserPK = value; }
        }

        /// <summary>
        /// The database generates the identity value at insert, and it is synced back into
        /// _CalendarEventUserPK. UpdateCheck.Never keeps it out of concurrency comparisons.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalendarEventUserPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int CalendarEventUserPK
        {
            get
            {
                return this._CalendarEventUserPK;
            }
            set
            {
                // An equal value skips both events, leaving the entity unmodified.
                if ((this._CalendarEventUserPK != value))
                {
                    // PropertyChanging runs while the old key is still stored; PropertyChanged
                    // runs after the new one is written.
                    this.SendPropertyChanging();
                    this._CalendarEventUserPK = value;
                    this.SendPropertyChanged("CalendarEventUserPK");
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
