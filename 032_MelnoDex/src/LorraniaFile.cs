/*
 * Maps one row of the dbo.LorraniaFile table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps the class to dbo.LorraniaFile: a name, a comment, a creation time, five free-text
    /// reference numbers and an optional link to a LorraniaVersion row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LorraniaFile")]
    public class LorraniaFile : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every PropertyChanging raise; its empty property name tells listeners only
        /// that the object is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _LorraniaFilePK;

        private string _Name;

        private string _Comment;

        private System.DateTime _CreatedTime;

        private int? _CurrentVersionFK;

        private string _InvoiceNumber;

        private string _QuoteNumber;

        private string _RouterNumber;

        private string _SalesOrderNumber;

        private string _WorkOrderNumber;

        /// <summary>
        /// Holds the associated LorraniaVersion for LINQ to SQL. Once it has been loaded or
        /// assigned, CurrentVersionFK can no longer be set directly.
        /// </summary>
        private EntityRef<LorraniaVersion> _LorraniaVersion;

        /// <summary>
        /// Exposes LorraniaFilePK through the base type's Id, passing writes through the key
        /// setter.
        /// </summary>
        public override int Id
        {
            get { return LorraniaFilePK; }
            set { LorraniaFilePK = value; }
        }

        /// <summary>
        /// Starts the reference in its default state, with nothing loaded or assigned, so the first
        /// CurrentVersionFK write is allowed.
        /// </summary>
        public LorraniaFile()
        {
            _LorraniaVersion = default(EntityRef<LorraniaVersion>);
        }

        /// <summary>
        /// Identity key produced by the database and synced back after insert; it reads 0 on a file
        /// that has not been submitted. UpdateCheck.Never excludes it from concurrency comparisons.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LorraniaFilePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int LorraniaFilePK
        {
            get
            {
                return this._LorraniaFilePK;
            }
            set
            {
                if ((this._LorraniaFilePK != value))
                {
                    this.SendPropertyChanging();
                    this._LorraniaFilePK = value;
                    this.SendPropertyChanged("LorraniaFilePK");
                }
            }
        }

        /// <summary>
        /// Required column of at most 255 characters; CanBeNull=false matches the NOT NULL
        /// constraint.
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

        /// <summary>
        /// Nullable NVarChar(MAX), so a file may have no comment at all.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string Comment
        {
            get
            {
                return this._Comment;
            }
            set
            {
                if ((this._Comment != value))
                {
                    this.SendPropertyChanging();
                    this._Comment = value;
                    this.SendPropertyChanged("Comment");
                }
            }
        }

        /// <summary>
        /// DateTime NOT NULL; if it is never assigned, the field keeps DateTime.MinValue.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedTime", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public System.DateTime CreatedTime
        {
            get
            {
                return this._CreatedTime;
            }
            set
            {
                if ((this._CreatedTime != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedTime = value;
                    this.SendPropertyChanged("CreatedTime");
                }
            }
        }

        /// <summary>
        /// Nullable key of the current version. Null means no version is linked, and it matches
        /// LorraniaVersionPK through the association below.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentVersionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public int? CurrentVersionFK
        {
            get
            {
                return this._CurrentVersionFK;
            }
            set
            {
                if ((this._CurrentVersionFK != value))
                {
                    // Once the LorraniaVersion reference has been loaded or assigned, writing the
                    // raw key would leave the key and the object out of step, so the write throws.
                    // Change the link through the LorraniaVersion property instead.
                    if (this._LorraniaVersion.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // Reached only while the reference is untouched; the same value never gets
                    // this far because of the equality check above.
                    this.SendPropertyChanging();
                    this._CurrentVersionFK = value;
                    this.SendPropertyChanged("CurrentVersionFK");
                }
            }
        }

        /// <summary>
        /// Like the other number fields below, this is an optional NVarChar(MAX) column with no
        /// length limit and no format check in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string InvoiceNumber
        {
            get
            {
                return this._InvoiceNumber;
            }
            set
            {
                if ((this._InvoiceNumber != value))
                {
                    this.SendPropertyChanging();
                    this._InvoiceNumber = value;
                    this.SendPropertyChanged("InvoiceNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteNumber", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string QuoteNumber
        {
            get
            {
                return this._QuoteNumber;
            }
            set
            {
                if ((this._QuoteNumber != value))
                {
                    this.SendPropertyChanging();
                    this._QuoteNumber = value;
                    this.SendPropertyChanged("QuoteNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RouterNumber", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string RouterNumber
        {
            get
            {
                return this._RouterNumber;
            }
            set
            {
                if ((this._RouterNumber != value))
                {
                    this.SendPropertyChanging();
                    this._RouterNumber = value;
                    this.SendPropertyChanged("RouterNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderNumber", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string SalesOrderNumber
        {
            get
            {
                return this._SalesOrderNumber;
            }
            set
            {
                if ((this._SalesOrderNumber != value))
                {
                    this.SendPropertyChanging();
                    this._SalesOrderNumber = value;
                    this.SendPropertyChanged("SalesOrderNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderNumber", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
        public string WorkOrderNumber
        {
            get
            {
                return this._WorkOrderNumber;
            }
            set
            {
                if ((this._WorkOrderNumber != value))
                {
                    this.SendPropertyChanging();
                    this._WorkOrderNumber = value;
                    this.SendPropertyChanged("WorkOrderNumber");
                }
            }
        }

        /// <summary>
        /// IsForeignKey=true marks this side as the holder of the key: CurrentVersionFK here points
        /// to LorraniaVersionPK on the version row.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="LorraniaVersion_LorraniaFile", Storage="_LorraniaVersion", ThisKey="CurrentVersionFK", OtherKey="LorraniaVersionPK", IsForeignKey=true)]
        public LorraniaVersion LorraniaVersion
        {
            get
            {
                return this._LorraniaVersion.Entity;
            }
            set
            {
                // The old value is captured before the reference is overwritten, so it can be
                // compared with the new one.
                LorraniaVersion previousValue = this._LorraniaVersion.Entity;
                // The second test lets the first assignment through even when previous and new are
                // both null, which marks the reference as assigned from then on.
                if (((previousValue != value) 
                            || (this._LorraniaVersion.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    this._LorraniaVersion.Entity = value;
                    // Keeps the key column in step with the object. For example, assigning a
                    // version whose LorraniaVersionPK is 7 stores 7, and assigning null stores
                    // null.
                    if ((value != null))
                    {
                        // Writes the field directly rather than through CurrentVersionFK, whose
                        // setter would throw now that the reference holds a value. As a result, no
                        // "CurrentVersionFK" event is raised.
                        this._CurrentVersionFK = value.LorraniaVersionPK;
                    }
                    else
                    {
                        // Clearing the link also clears the key to null, since the column is
                        // nullable.
                        this._CurrentVersionFK = default(int?);
                    }
                    // Only "LorraniaVersion" is reported, even though the key field changed as
                    // well. No collection on the version side is updated, so the link is one-way.
                    this.SendPropertyChanged("LorraniaVersion");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when at least one handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Carries the property name, which is "LorraniaVersion" for a link change rather than the
        /// key's name.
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
