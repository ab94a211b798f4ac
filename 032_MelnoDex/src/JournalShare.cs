/*
 * Maps one row of the dbo.JournalShare table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.JournalShare; the identity key is its only mapped column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.JournalShare")]
    public class JournalShare : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// This instance is reused for every changing notice, and its empty name means no property
        /// is identified.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _JournalSharePK;

        /// <summary>
        /// Id reads and writes JournalSharePK, so a change made through Id raises the same events.
        /// </summary>
        public override int Id
        {
            get { return JournalSharePK; }
            set { JournalSharePK = value; }
        }

        /// <summary>
        /// The key is generated by the database and synced back on insert, so it is zero before the
        /// row exists. It is never part of update checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JournalSharePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int JournalSharePK
        {
            get
            {
                return this._JournalSharePK;
            }
            set
            {
                if ((this._JournalSharePK != value))
                {
                    // Raised before the assignment, while the field still holds the old key.
                    this.SendPropertyChanging();
                    this._JournalSharePK = value;
                    this.SendPropertyChanged("JournalSharePK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips the raise when nobody is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Passes the changed property's name in a freshly created args object.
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
