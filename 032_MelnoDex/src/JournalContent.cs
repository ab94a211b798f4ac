/*
 * Maps one row of the dbo.JournalContent table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.JournalContent for LINQ to SQL with just its generated key; Journal refers to it
    /// through the plain nullable JournalContentFK column, so no association is held here.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.JournalContent")]
    public class JournalContent : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _JournalContentPK;

        public override int Id
        {
            get { return JournalContentPK; }
            set { JournalContentPK = value; }
        }

        /// <summary>
        /// The server fills this on insert and AutoSync.OnInsert copies it back; until then a new
        /// object reads 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JournalContentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int JournalContentPK
        {
            get
            {
                return this._JournalContentPK;
            }
            set
            {
                // Same-value writes are ignored without events.
                if ((this._JournalContentPK != value))
                {
                    this.SendPropertyChanging();
                    this._JournalContentPK = value;
                    this.SendPropertyChanged("JournalContentPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with the shared args, which carry an empty property name.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after the write with the property's name, so listeners can read the new value.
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
