/*
 * Maps one row of the dbo.AddressType table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity for dbo.AddressType. INotifyPropertyChanging and INotifyPropertyChanged
    /// feed DataContext change tracking.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AddressType")]
    public class AddressType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single static args object with String.Empty as the name is reused for every changing
        /// notification.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _AddressTypePK;

        /// <summary>
        /// Passes through to AddressTypePK, so an Id assignment still raises the change
        /// notifications.
        /// </summary>
        public override int Id
        {
            get { return AddressTypePK; }
            set { AddressTypePK = value; }
        }

        /// <summary>
        /// The database generates the key as an identity; AutoSync.OnInsert copies it back after
        /// insert. UpdateCheck.Never skips it in optimistic concurrency.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int AddressTypePK
        {
            get
            {
                return this._AddressTypePK;
            }
            set
            {
                // Assigning the same key twice raises no events, so the row is not marked
                // modified.
                if ((this._AddressTypePK != value))
                {
                    // The changing event fires while the field still holds the old key; the
                    // changed event follows the write.
                    this.SendPropertyChanging();
                    this._AddressTypePK = value;
                    this.SendPropertyChanged("AddressTypePK");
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
