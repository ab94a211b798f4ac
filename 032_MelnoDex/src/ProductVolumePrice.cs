/*
 * Maps one row of the dbo.ProductVolumePrice table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity with a single database-generated key, announcing each key change through
    /// the standard notification interfaces.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductVolumePrice")]
    public class ProductVolumePrice : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static args with an empty name, allocated once for the type and passed on every changing
        /// notice.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ProductVolumePricePK;

        /// <summary>
        /// Holds the same value as ProductVolumePricePK; assigning Id runs that property's setter,
        /// guard and events included.
        /// </summary>
        public override int Id
        {
            get { return ProductVolumePricePK; }
            set { ProductVolumePricePK = value; }
        }

        /// <summary>
        /// IDENTITY primary key: assigned by the server on insert, synced back by
        /// AutoSync.OnInsert, and excluded from update checks by UpdateCheck.Never.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductVolumePricePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ProductVolumePricePK
        {
            get
            {
                return this._ProductVolumePricePK;
            }
            set
            {
                // With _ProductVolumePricePK at 3, assigning 3 does nothing, while assigning 4
                // raises changing, stores 4, then raises changed.
                if ((this._ProductVolumePricePK != value))
                {
                    this.SendPropertyChanging();
                    this._ProductVolumePricePK = value;
                    this.SendPropertyChanged("ProductVolumePricePK");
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
