/*
 * Maps one row of the dbo.Email table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Entity class that LINQ to SQL maps onto dbo.Email; only the identity key is mapped, so an
    /// instance carries that key plus the change events the DataContext listens to for tracking.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Email")]
    public class Email : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name serves every PropertyChanging raise,
        /// so no allocation is made per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _EmailPK;

        public override int Id
        {
            get { return EmailPK; }
            set { EmailPK = value; }
        }

        /// <summary>
        /// The server assigns this value on insert and AutoSync.OnInsert copies it back after
        /// SubmitChanges, so a new unsaved instance reads 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int EmailPK
        {
            get
            {
                return this._EmailPK;
            }
            set
            {
                // Writing the value already held raises nothing, so the tracker sees no change.
                if ((this._EmailPK != value))
                {
                    this.SendPropertyChanging();
                    this._EmailPK = value;
                    this.SendPropertyChanged("EmailPK");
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
