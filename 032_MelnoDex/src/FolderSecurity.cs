/*
 * Maps one row of the dbo.FolderSecurity table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the dbo.FolderSecurity table in LINQ to SQL; only the identity key is mapped, and the
    /// class raises change events so the DataContext can track edits.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FolderSecurity")]
    public class FolderSecurity : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _FolderSecurityPK;

        public override int Id
        {
            get { return FolderSecurityPK; }
            set { FolderSecurityPK = value; }
        }

        /// <summary>
        /// Generated by the database on insert; a not-yet-inserted object holds 0 here, and
        /// AutoSync.OnInsert reads the real value back after SubmitChanges.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderSecurityPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int FolderSecurityPK
        {
            get
            {
                return this._FolderSecurityPK;
            }
            set
            {
                // No events fire when the new key equals the stored one.
                if ((this._FolderSecurityPK != value))
                {
                    // The changing event must precede the assignment so the tracker can keep the
                    // old key.
                    this.SendPropertyChanging();
                    this._FolderSecurityPK = value;
                    this.SendPropertyChanged("FolderSecurityPK");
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
        /// PropertyChanged names the property, here "FolderSecurityPK".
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
