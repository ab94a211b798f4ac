/*
 * Maps one row of the dbo.ProductGroup table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity with a generated key and a required Name; the setters for both follow the
    /// same order of guard, changing, assign, changed.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductGroup")]
    public class ProductGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ProductGroupPK;

        private string _Name;

        /// <summary>
        /// Forwards to ProductGroupPK in both directions, so Id and ProductGroupPK always hold the
        /// same value.
        /// </summary>
        public override int Id
        {
            get { return ProductGroupPK; }
            set { ProductGroupPK = value; }
        }

        /// <summary>
        /// IDENTITY key filled by the database on insert and copied back by AutoSync.OnInsert;
        /// UpdateCheck.Never keeps it out of update concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductGroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ProductGroupPK
        {
            get
            {
                return this._ProductGroupPK;
            }
            set
            {
                if ((this._ProductGroupPK != value))
                {
                    this.SendPropertyChanging();
                    this._ProductGroupPK = value;
                    this.SendPropertyChanged("ProductGroupPK");
                }
            }
        }

        /// <summary>
        /// NVarChar(255) NOT NULL with CanBeNull=false: the mapping declares a non-null name of at
        /// most 255 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // String != compares contents, so renaming "Tools" to "Tools" raises nothing,
                // while "Tools" to "tools" raises both events.
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    // Listeners receive the name "Name" here, unlike the changing notice, which
                    // carries an empty name.
                    this.SendPropertyChanged("Name");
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
