/*
 * Maps one row of the dbo.FileType table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.FileType to a LINQ to SQL entity carrying just its identity key and the two
    /// notification events.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileType")]
    public class FileType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so a single instance is shared by every FileType object and every changing
        /// notification.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _FileTypePK;

        public override int Id
        {
            get { return FileTypePK; }
            set { FileTypePK = value; }
        }

        /// <summary>
        /// IsPrimaryKey makes this the value the DataContext's identity cache keys objects on, so
        /// two reads of one row within a context yield one instance.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int FileTypePK
        {
            get
            {
                return this._FileTypePK;
            }
            set
            {
                if ((this._FileTypePK != value))
                {
                    // Order matters here: changing is raised, then the field is written, then
                    // changed is raised with the property name.
                    this.SendPropertyChanging();
                    this._FileTypePK = value;
                    this.SendPropertyChanged("FileTypePK");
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
        /// Skipped when no handler is attached.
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
