/*
 * Maps one row of the dbo.Address table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL maps this class to dbo.Address. Implementing INotifyPropertyChanging lets a
    /// DataContext track changes from these events instead of copying every entity up front.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Address")]
    public class Address : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is sent for every changing event, so
        /// listeners are not told which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _AddressPK;

        /// <summary>
        /// Reads and writes go through AddressPK, so setting Id raises the same change events.
        /// </summary>
        public override int Id
        {
            get { return AddressPK; }
            set { AddressPK = value; }
        }

        /// <summary>
        /// The database assigns the identity value, and AutoSync.OnInsert reads it back after an
        /// insert. UpdateCheck.Never keeps the key out of concurrency checks on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int AddressPK
        {
            get
            {
                return this._AddressPK;
            }
            set
            {
                // Assigning the current value raises no events and so leaves the entity unchanged.
                if ((this._AddressPK != value))
                {
                    // Changing is raised before the field is written, so listeners still see the
                    // old key.
                    this.SendPropertyChanging();
                    this._AddressPK = value;
                    this.SendPropertyChanged("AddressPK");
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
