/*
 * Maps one row of the dbo.UserGroup table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Through this attribute a LINQ to SQL DataContext reads and writes UserGroup objects as
    /// dbo.UserGroup rows, with the key as the only mapped column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserGroup")]
    public class UserGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so all UserGroup instances share one argument; its empty property name tells
        /// listeners only that some member is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _UserGroupPK;

        /// <summary>
        /// Assigning Id runs the UserGroupPK setter, with its equality check and both change
        /// events.
        /// </summary>
        public override int Id
        {
            get { return UserGroupPK; }
            set { UserGroupPK = value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserGroupPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int UserGroupPK
        {
            get
            {
                return this._UserGroupPK;
            }
            set
            {
                // An equal value returns without events, so writing back the same key leaves the
                // entity looking unchanged to a change tracker.
                if ((this._UserGroupPK != value))
                {
                    this.SendPropertyChanging();
                    this._UserGroupPK = value;
                    this.SendPropertyChanged("UserGroupPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subscribers get the notice before the write; with none, nothing is raised.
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
