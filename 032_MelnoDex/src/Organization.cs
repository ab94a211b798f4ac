/*
 * Maps one row of the dbo.Organization table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity with a generated key and a required name; every real change to either
    /// goes through the changing/changed event pair.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Organization")]
    public class Organization : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static and shared: its empty property name tells listeners nothing about which member is
        /// changing, and one instance serves every raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _OrganizationPK;

        private string _Name;

        /// <summary>
        /// Delegates both ways to OrganizationPK, so code written against the base Id gets this
        /// table's key and its notifications.
        /// </summary>
        public override int Id
        {
            get { return OrganizationPK; }
            set { OrganizationPK = value; }
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert: the server assigns the value on insert and it is
        /// read back into _OrganizationPK afterwards.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int OrganizationPK
        {
            get
            {
                return this._OrganizationPK;
            }
            set
            {
                if ((this._OrganizationPK != value))
                {
                    // Fires before the assignment, so a listener still sees the old value while
                    // the field is unchanged.
                    this.SendPropertyChanging();
                    this._OrganizationPK = value;
                    this.SendPropertyChanged("OrganizationPK");
                }
            }
        }

        /// <summary>
        /// Mapped as NVarChar(255) NOT NULL; the != test compares string contents, so assigning an
        /// equal but separate string raises no events.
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
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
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
