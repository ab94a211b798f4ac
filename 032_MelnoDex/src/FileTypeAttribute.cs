/*
 * Maps one row of the dbo.FileTypeAttribute table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.FileTypeAttribute: an identity key and a required link to a FileAttributeType, held
    /// both as the FileAttributeTypeFK column and as an EntityRef that this class keeps consistent.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileTypeAttribute")]
    public class FileTypeAttribute : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _FileTypeAttributePK;

        /// <summary>
        /// Raw column value for the link; written directly only while the reference is untouched,
        /// otherwise through the FileAttributeType setter.
        /// </summary>
        private int _FileAttributeTypeFK;

        private EntityRef<FileAttributeType> _FileAttributeType;

        public override int Id
        {
            get { return FileTypeAttributePK; }
            set { FileTypeAttributePK = value; }
        }

        public FileTypeAttribute()
        {
            // Starts the reference empty and unloaded.
            _FileAttributeType = default(EntityRef<FileAttributeType>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileTypeAttributePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int FileTypeAttributePK
        {
            get
            {
                return this._FileTypeAttributePK;
            }
            set
            {
                if ((this._FileTypeAttributePK != value))
                {
                    this.SendPropertyChanging();
                    this._FileTypeAttributePK = value;
                    this.SendPropertyChanged("FileTypeAttributePK");
                }
            }
        }

        /// <summary>
        /// Non-null int column; UpdateCheck.Never excludes it from concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileAttributeTypeFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int FileAttributeTypeFK
        {
            get
            {
                return this._FileAttributeTypeFK;
            }
            set
            {
                if ((this._FileAttributeTypeFK != value))
                {
                    // Throws ForeignKeyReferenceAlreadyHasValueException when a loaded or assigned
                    // reference exists, so the key cannot be moved to a different row than the
                    // object points at.
                    if (this._FileAttributeType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._FileAttributeTypeFK = value;
                    this.SendPropertyChanged("FileAttributeTypeFK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FileAttributeType_FileTypeAttribute", Storage="_FileAttributeType", ThisKey="FileAttributeTypeFK", OtherKey="AttributeTypePK", IsForeignKey=true)]
        public FileAttributeType FileAttributeType
        {
            get
            {
                return this._FileAttributeType.Entity;
            }
            set
            {
                // The old parent is captured first because the Entity field is overwritten below.
                FileAttributeType previousValue = this._FileAttributeType.Entity;
                // Runs when the target differs or nothing has been assigned yet; assigning the
                // same already-set parent again does nothing.
                if (((previousValue != value) 
                            || (this._FileAttributeType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The old parent's FileTypeAttributes loses this object, with Entity cleared
                    // beforehand so a callback setting null here is a no-op.
                    if ((previousValue != null))
                    {
                        this._FileAttributeType.Entity = null;
                        previousValue.FileTypeAttributes.Remove(this);
                    }
                    this._FileAttributeType.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the new parent's FileTypeAttributes keeps the reverse side in
                        // step.
                        value.FileTypeAttributes.Add(this);
                        this._FileAttributeTypeFK = value.AttributeTypePK;
                    }
                    else
                    {
                        // Unlinking sets the key to 0 because the column is a non-nullable int;
                        // e.g. clearing a link to key 12 leaves FileAttributeTypeFK at 0.
                        this._FileAttributeTypeFK = default(int);
                    }
                    this.SendPropertyChanged("FileAttributeType");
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
