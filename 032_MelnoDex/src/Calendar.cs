/*
 * Maps one row of the dbo.Calendar table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL mapping of dbo.Calendar. Its notifications let the owning DataContext track
    /// edits as they happen.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Calendar")]
    public class Calendar : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Reused for every PropertyChanging call; its name is String.Empty, so the changing
        /// property is not identified.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CalendarPK;

        /// <summary>
        /// Forwards to CalendarPK, so setting Id raises change events just like setting the key
        /// directly.
        /// </summary>
        public override int Id
        {
            get { return CalendarPK; }
            set { CalendarPK = value; }
        }

        /// <summary>
        /// The identity column is database-generated and synced back after insert.
        /// UpdateCheck.Never keeps it out of the WHERE conflict check on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalendarPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int CalendarPK
        {
            get
            {
                return this._CalendarPK;
            }
            set
            {
                // The same value leaves the entity untouched and silent.
                if ((this._CalendarPK != value))
                {
                    // Changing comes before the assignment and changed comes after it, which keeps
                    // the old key visible to the first event.
                    this.SendPropertyChanging();
                    this._CalendarPK = value;
                    this.SendPropertyChanged("CalendarPK");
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
