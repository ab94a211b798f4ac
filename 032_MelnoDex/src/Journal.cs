/*
 * Maps one row of the dbo.Journal table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.Journal: identity key, a required name and an optional integer link to journal
    /// content, stored as a plain nullable column with no association object.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Journal")]
    public class Journal : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _JournalPK;

        /// <summary>
        /// Holds up to 255 characters per the column type; CanBeNull=false tells LINQ to SQL the
        /// column does not store null.
        /// </summary>
        private string _Name;

        private int? _JournalContentFK;

        public override int Id
        {
            get { return JournalPK; }
            set { JournalPK = value; }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JournalPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int JournalPK
        {
            get
            {
                return this._JournalPK;
            }
            set
            {
                if ((this._JournalPK != value))
                {
                    this.SendPropertyChanging();
                    this._JournalPK = value;
                    this.SendPropertyChanged("JournalPK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // String != compares text, not references, so assigning an equal string built
                // elsewhere raises no events.
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Plain nullable column with no association, so this class neither checks that the value
        /// matches a JournalContentPK nor loads any related object for it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JournalContentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? JournalContentFK
        {
            get
            {
                return this._JournalContentFK;
            }
            set
            {
                // Lifted comparison on int?: null to null counts as equal and raises nothing,
                // while null to 4 or 4 to null counts as a change.
                if ((this._JournalContentFK != value))
                {
                    this.SendPropertyChanging();
                    this._JournalContentFK = value;
                    this.SendPropertyChanged("JournalContentFK");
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
