/*
 * Maps one row of the dbo.ZalteVexStatus table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// This attribute maps ZalteVexStatus to dbo.ZalteVexStatus for LINQ to SQL, with the identity
    /// key as its one column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZalteVexStatus")]
    public class ZalteVexStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One static, empty-named argument is passed with every PropertyChanging event of the
        /// type, so no argument is allocated per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ZalteVexStatusPK;

        public override int Id
        {
            get { return ZalteVexStatusPK; }
            set { ZalteVexStatusPK = value; }
        }

        /// <summary>
        /// The database IDENTITY column supplies the key; AutoSync.OnInsert refreshes
        /// _ZalteVexStatusPK with it once the insert completes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZalteVexStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ZalteVexStatusPK
        {
            get
            {
                return this._ZalteVexStatusPK;
            }
            set
            {
                // Writing the value already held is skipped entirely.
                if ((this._ZalteVexStatusPK != value))
                {
                    // Changing comes before the write and Changed after, so listeners see the old
                    // key first and then the new one.
                    this.SendPropertyChanging();
                    this._ZalteVexStatusPK = value;
                    this.SendPropertyChanged("ZalteVexStatusPK");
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
        /// Skipped when no handler is attached.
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
