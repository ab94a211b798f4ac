/*
 * Maps one row of the dbo.WatchFile table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps WatchFile objects to dbo.WatchFile rows for LINQ to SQL; the class exposes nothing but
    /// the key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WatchFile")]
    public class WatchFile : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Reused for each PropertyChanging notice, so a change allocates no argument; the empty
        /// name does not say which member changes.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _WatchFilePK;

        public override int Id
        {
            get { return WatchFilePK; }
            set { WatchFilePK = value; }
        }

        /// <summary>
        /// The key is generated by the database IDENTITY column and, with AutoSync.OnInsert, copied
        /// back into _WatchFilePK after each insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WatchFilePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int WatchFilePK
        {
            get
            {
                return this._WatchFilePK;
            }
            set
            {
                // Assigning the current key is a no-op.
                if ((this._WatchFilePK != value))
                {
                    // PropertyChanging runs first while the old key is still stored, then the
                    // write, then PropertyChanged; a change tracker relies on that order to keep
                    // the original value.
                    this.SendPropertyChanging();
                    this._WatchFilePK = value;
                    this.SendPropertyChanged("WatchFilePK");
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
