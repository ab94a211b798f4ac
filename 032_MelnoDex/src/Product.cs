/*
 * Maps one row of the dbo.Product table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity carrying one database-generated key, with notifications around each
    /// change to it.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Product")]
    public class Product : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once for the type and shared; the empty name means the changing notice never
        /// identifies the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ProductPK;

        /// <summary>
        /// Lets code that works with the base type read and write ProductPK under the common Id
        /// name.
        /// </summary>
        public override int Id
        {
            get { return ProductPK; }
            set { ProductPK = value; }
        }

        /// <summary>
        /// Primary key from an IDENTITY column: the server generates it on insert, and
        /// AutoSync.OnInsert writes the new value back into _ProductPK.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ProductPK
        {
            get
            {
                return this._ProductPK;
            }
            set
            {
                // Guards against no-op writes: only a different value raises events and touches
                // the field.
                if ((this._ProductPK != value))
                {
                    this.SendPropertyChanging();
                    this._ProductPK = value;
                    this.SendPropertyChanged("ProductPK");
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
