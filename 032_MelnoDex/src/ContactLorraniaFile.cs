/*
 * Maps one row of the dbo.ContactLorraniaFile table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.ContactLorraniaFile through LINQ to SQL. The changing and changed events give a
    /// DataContext per-edit change tracking.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactLorraniaFile")]
    public class ContactLorraniaFile : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A static args object named String.Empty is shared by all changing notifications, so the
        /// property about to change is never identified.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ContactLorraniaFilePK;

        /// <summary>
        /// Forwards to ContactLorraniaFilePK in both directions, so Id assignments notify listeners
        /// too.
        /// </summary>
        public override int Id
        {
            get { return ContactLorraniaFilePK; }
            set { ContactLorraniaFilePK = value; }
        }

        /// <summary>
        /// A database-generated identity: AutoSync.OnInsert reads the new value back after insert.
        /// UpdateCheck.Never means it is not compared when updates check for conflicts.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactLorraniaFilePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ContactLorraniaFilePK
        {
            get
            {
                return this._ContactLorraniaFilePK;
            }
            set
            {
                // An unchanged value is skipped, so neither event fires and nothing is marked
                // dirty.
                if ((this._ContactLorraniaFilePK != value))
                {
                    // Ordered changing, then assign, then changed, so the first event's listeners
                    // still see the old key.
                    this.SendPropertyChanging();
                    this._ContactLorraniaFilePK = value;
                    this.SendPropertyChanged("ContactLorraniaFilePK");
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
