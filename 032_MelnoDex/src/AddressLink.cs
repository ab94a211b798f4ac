/*
 * Maps one row of the dbo.AddressLink table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.AddressLink for LINQ to SQL. The changing and changed events let a DataContext
    /// track edits to this entity.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AddressLink")]
    public class AddressLink : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared static args with an empty name: the PropertyChanging event never names the
        /// property about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _AddressLinkPK;

        /// <summary>
        /// Delegates to AddressLinkPK, so code that sets Id goes through the notifying setter.
        /// </summary>
        public override int Id
        {
            get { return AddressLinkPK; }
            set { AddressLinkPK = value; }
        }

        /// <summary>
        /// The identity key is created by the database on insert and synced back into
        /// _AddressLinkPK. UpdateCheck.Never excludes it from update conflict checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AddressLinkPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int AddressLinkPK
        {
            get
            {
                return this._AddressLinkPK;
            }
            set
            {
                // Writing an equal value is a no-op: no PropertyChanging, no PropertyChanged, no
                // tracked change.
                if ((this._AddressLinkPK != value))
                {
                    // The order is changing, then write, then changed, so a tracker can capture
                    // the old value first.
                    this.SendPropertyChanging();
                    this._AddressLinkPK = value;
                    this.SendPropertyChanged("AddressLinkPK");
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
