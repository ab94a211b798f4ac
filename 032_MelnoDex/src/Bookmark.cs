/*
 * Maps one row of the dbo.Bookmark table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.Bookmark through LINQ to SQL. Its change events allow a DataContext to notice edits
    /// without an up-front snapshot.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Bookmark")]
    public class Bookmark : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Changing notifications all reuse this one empty-named instance, so no property name is
        /// carried.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _BookmarkPK;

        /// <summary>
        /// Routed through BookmarkPK so that Id writes trigger the same notifications.
        /// </summary>
        public override int Id
        {
            get { return BookmarkPK; }
            set { BookmarkPK = value; }
        }

        /// <summary>
        /// The database assigns the key at insert and it is read back into _BookmarkPK. It is never
        /// compared during update checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BookmarkPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int BookmarkPK
        {
            get
            {
                return this._BookmarkPK;
            }
            set
            {
                // An unchanged value short-circuits, raising neither event.
                if ((this._BookmarkPK != value))
                {
                    // Raised before the write so a listener can record the previous key.
                    this.SendPropertyChanging();
                    this._BookmarkPK = value;
                    this.SendPropertyChanged("BookmarkPK");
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
