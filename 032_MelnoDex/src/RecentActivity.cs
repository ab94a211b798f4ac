/*
 * Maps one row of the dbo.RecentActivity table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity whose one mapped column is a database-generated key with change
    /// notification.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RecentActivity")]
    public class RecentActivity : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static args with an empty property name, created once and handed to every
        /// PropertyChanging subscriber.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _RecentActivityPK;

        /// <summary>
        /// Routes the common Id through RecentActivityPK, keeping one backing field for both names.
        /// </summary>
        public override int Id
        {
            get { return RecentActivityPK; }
            set { RecentActivityPK = value; }
        }

        /// <summary>
        /// Storage targets _RecentActivityPK, so loading sets the field without events;
        /// IsDbGenerated and AutoSync.OnInsert let the server choose the key and return it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RecentActivityPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int RecentActivityPK
        {
            get
            {
                return this._RecentActivityPK;
            }
            set
            {
                // Only a different value gets through; an equal assignment changes nothing and
                // notifies no one.
                if ((this._RecentActivityPK != value))
                {
                    this.SendPropertyChanging();
                    this._RecentActivityPK = value;
                    this.SendPropertyChanged("RecentActivityPK");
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
        /// Creates new args per call carrying the given name, which the setter passes as
        /// RecentActivityPK; it is silent when nobody is subscribed.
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
