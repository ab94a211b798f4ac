/*
 * Maps one row of the dbo.EmailAttachmentData table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// LINQ to SQL entity for dbo.EmailAttachmentData whose single mapped column is the identity
    /// key, with PropertyChanging and PropertyChanged raised around each key change.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EmailAttachmentData")]
    public class EmailAttachmentData : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _EmailAttachmentDataPK;

        public override int Id
        {
            get { return EmailAttachmentDataPK; }
            set { EmailAttachmentDataPK = value; }
        }

        /// <summary>
        /// Storage names the private field, so LINQ to SQL fills _EmailAttachmentDataPK directly
        /// when materialising rows, bypassing this setter and its events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAttachmentDataPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int EmailAttachmentDataPK
        {
            get
            {
                return this._EmailAttachmentDataPK;
            }
            set
            {
                // Equal values short-circuit: setting 7 over 7 raises neither event.
                if ((this._EmailAttachmentDataPK != value))
                {
                    this.SendPropertyChanging();
                    this._EmailAttachmentDataPK = value;
                    this.SendPropertyChanged("EmailAttachmentDataPK");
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
        /// Each call allocates fresh args carrying the property name, such as
        /// "EmailAttachmentDataPK".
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
