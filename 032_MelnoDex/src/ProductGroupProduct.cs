/*
 * Maps one row of the dbo.ProductGroupProduct table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity whose only mapped member is its IDENTITY key, with property-change events
    /// around edits to it.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductGroupProduct")]
    public class ProductGroupProduct : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ProductGroupProductPK;

        /// <summary>
        /// Exposes ProductGroupProductPK under the base-class Id name; writes pass through the
        /// key's setter.
        /// </summary>
        public override int Id
        {
            get { return ProductGroupProductPK; }
            set { ProductGroupProductPK = value; }
        }

        /// <summary>
        /// The database generates the key and it is read back after insert; Storage lets loading
        /// fill _ProductGroupProductPK without the setter or its events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductGroupProductPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ProductGroupProductPK
        {
            get
            {
                return this._ProductGroupProductPK;
            }
            set
            {
                if ((this._ProductGroupProductPK != value))
                {
                    // Must come before the assignment, because the changing notice is meant to
                    // arrive while the old key is still in place.
                    this.SendPropertyChanging();
                    this._ProductGroupProductPK = value;
                    this.SendPropertyChanged("ProductGroupProductPK");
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

        /// <summary>
        /// Builds a new args object naming the property on each call, and is skipped entirely when
        /// PropertyChanged has no subscribers.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
