/*
 * Maps one row of the dbo.UserPermission table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// The TableAttribute ties this class to dbo.UserPermission for LINQ to SQL; only the identity
    /// key is mapped.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserPermission")]
    public class UserPermission : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One empty-named argument, created once per type, is passed with every PropertyChanging
        /// event instead of a new object each time.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _UserPermissionPK;

        public override int Id
        {
            get { return UserPermissionPK; }
            set { UserPermissionPK = value; }
        }

        /// <summary>
        /// UpdateCheck.Never means this column is not compared against the stored row when an
        /// update is checked for conflicts; the database generates its value on insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPermissionPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int UserPermissionPK
        {
            get
            {
                return this._UserPermissionPK;
            }
            set
            {
                // Same value, no events: the setter only notifies and writes when the key really
                // differs.
                if ((this._UserPermissionPK != value))
                {
                    this.SendPropertyChanging();
                    this._UserPermissionPK = value;
                    this.SendPropertyChanged("UserPermissionPK");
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
        /// Carries the changed property's name, here always UserPermissionPK, to PropertyChanged
        /// subscribers after the write; skipped when nobody listens.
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
