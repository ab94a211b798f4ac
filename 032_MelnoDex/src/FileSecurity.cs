/*
 * Maps one row of the dbo.FileSecurity table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity over dbo.FileSecurity that maps only the identity key column; it has no
    /// associations, so setting the key touches nothing else.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileSecurity")]
    public class FileSecurity : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _FileSecurityPK;

        /// <summary>
        /// Id forwards to FileSecurityPK so callers using the base type's Id get the same change
        /// events.
        /// </summary>
        public override int Id
        {
            get { return FileSecurityPK; }
            set { FileSecurityPK = value; }
        }

        /// <summary>
        /// AutoSync.OnInsert refreshes this property from the database after an insert, since the
        /// value is generated there.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSecurityPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int FileSecurityPK
        {
            get
            {
                return this._FileSecurityPK;
            }
            set
            {
                // The inequality guard keeps a same-value assignment silent.
                if ((this._FileSecurityPK != value))
                {
                    this.SendPropertyChanging();
                    this._FileSecurityPK = value;
                    this.SendPropertyChanged("FileSecurityPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The shared empty-name args tell listeners something is changing without naming what.
        /// </summary>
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
