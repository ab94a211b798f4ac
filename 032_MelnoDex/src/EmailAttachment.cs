/*
 * Maps one row of the dbo.EmailAttachment table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.EmailAttachment for LINQ to SQL with just an identity key column; Id and
    /// EmailAttachmentPK read and write the same field.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EmailAttachment")]
    public class EmailAttachment : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _EmailAttachmentPK;

        /// <summary>
        /// Id goes through the EmailAttachmentPK property rather than the field, so writes through
        /// Id raise the same notifications.
        /// </summary>
        public override int Id
        {
            get { return EmailAttachmentPK; }
            set { EmailAttachmentPK = value; }
        }

        /// <summary>
        /// IsDbGenerated marks the key as server-assigned; UpdateCheck.Never leaves it out of the
        /// optimistic concurrency comparison on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAttachmentPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int EmailAttachmentPK
        {
            get
            {
                return this._EmailAttachmentPK;
            }
            set
            {
                if ((this._EmailAttachmentPK != value))
                {
                    // The changing event is raised before the write so a listener can still
                    // capture the old value.
                    this.SendPropertyChanging();
                    this._EmailAttachmentPK = value;
                    this.SendPropertyChanged("EmailAttachmentPK");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when a handler is attached; the args name no property.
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
