/*
 * Maps one row of the dbo.CountryRegion table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity mapped to dbo.CountryRegion. Its notifications let a DataContext track
    /// changes without copying the entity up front.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CountryRegion")]
    public class CountryRegion : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One empty-named args instance is shared by all changing events, so listeners are not
        /// told which member is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CountryRegionPK;

        /// <summary>
        /// Routed through CountryRegionPK so that Id writes raise the key's events.
        /// </summary>
        public override int Id
        {
            get { return CountryRegionPK; }
            set { CountryRegionPK = value; }
        }

        /// <summary>
        /// The key is an identity generated by the database at insert and copied back into
        /// _CountryRegionPK. It is never used in update conflict checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryRegionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int CountryRegionPK
        {
            get
            {
                return this._CountryRegionPK;
            }
            set
            {
                // Assigning the stored value again is a no-op with no events.
                if ((this._CountryRegionPK != value))
                {
                    // Raised while the old key is still in place; PropertyChanged follows once the
                    // new value is stored.
                    this.SendPropertyChanging();
                    this._CountryRegionPK = value;
                    this.SendPropertyChanged("CountryRegionPK");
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
