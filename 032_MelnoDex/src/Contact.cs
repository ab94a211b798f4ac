/*
 * Maps one row of the dbo.Contact table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL mapping for dbo.Contact. Its change events let a DataContext register edits as
    /// they occur.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Contact")]
    public class Contact : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every PropertyChanging call reuses this empty-named args object instead of naming the
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ContactPK;

        /// <summary>
        /// Backed by ContactPK, so setting Id raises the same notifications.
        /// </summary>
        public override int Id
        {
            get { return ContactPK; }
            set { ContactPK = value; }
        }

        /// <summary>
        /// The database creates the identity key on insert, and it is synced back afterwards.
        /// UpdateCheck.Never leaves it out of optimistic concurrency.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int ContactPK
        {
            get
            {
                return this._ContactPK;
            }
            set
            {
                // Setting an identical key is ignored and raises no events.
                if ((this._ContactPK != value))
                {
                    // The changing event precedes the write so the previous key can be captured.
                    this.SendPropertyChanging();
                    this._ContactPK = value;
                    this.SendPropertyChanged("ContactPK");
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
