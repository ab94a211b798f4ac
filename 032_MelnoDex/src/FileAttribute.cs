/*
 * Maps one row of the dbo.FileAttribute table of the LorraniaDocs database: its key,
 * handed on as Id.
 */
namespace MelnoDex
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Maps dbo.FileAttribute: an identity key plus a non-null foreign key to a FileAttributeType,
    /// kept in step with an EntityRef so the key column and the object reference agree.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileAttribute")]
    public class FileAttribute : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _AttributePK;

        private int _AttributeTypeFK;

        /// <summary>
        /// Holds the referenced FileAttributeType, loaded on demand or set by assignment; its
        /// HasLoadedOrAssignedValue flag decides whether AttributeTypeFK may still be written
        /// directly.
        /// </summary>
        private EntityRef<FileAttributeType> _FileAttributeType;

        public override int Id
        {
            get { return AttributePK; }
            set { AttributePK = value; }
        }

        public FileAttribute()
        {
            // default(EntityRef) starts neither loaded nor assigned, which is what lets
            // AttributeTypeFK be set before any reference is touched.
            _FileAttributeType = default(EntityRef<FileAttributeType>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int AttributePK
        {
            get
            {
                return this._AttributePK;
            }
            set
            {
                if ((this._AttributePK != value))
                {
                    this.SendPropertyChanging();
                    this._AttributePK = value;
                    this.SendPropertyChanged("AttributePK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeTypeFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int AttributeTypeFK
        {
            get
            {
                return this._AttributeTypeFK;
            }
            set
            {
                if ((this._AttributeTypeFK != value))
                {
                    // Once the reference is loaded or assigned, the raw key is locked and this
                    // throws; change the parent through the FileAttributeType property instead,
                    // which updates the key itself.
                    if (this._FileAttributeType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AttributeTypeFK = value;
                    this.SendPropertyChanged("AttributeTypeFK");
                }
            }
        }

        /// <summary>
        /// ThisKey and OtherKey join AttributeTypeFK here to AttributeTypePK on FileAttributeType;
        /// IsForeignKey puts the key on this side of the link.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FileAttributeType_FileAttribute", Storage="_FileAttributeType", ThisKey="AttributeTypeFK", OtherKey="AttributeTypePK", IsForeignKey=true)]
        public FileAttributeType FileAttributeType
        {
            get
            {
                return this._FileAttributeType.Entity;
            }
            set
            {
                FileAttributeType previousValue = this._FileAttributeType.Entity;
                // The second test lets a first assignment through even when the value equals the
                // current null Entity, so assigning null still marks the reference as assigned.
                if (((previousValue != value) 
                            || (this._FileAttributeType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before removal from the old parent's collection, so if
                        // that removal calls back into this setter with null, the setter finds
                        // nothing changed and returns.
                        this._FileAttributeType.Entity = null;
                        previousValue.FileAttributes.Remove(this);
                    }
                    this._FileAttributeType.Entity = value;
                    if ((value != null))
                    {
                        value.FileAttributes.Add(this);
                        // The key is copied from the new parent, e.g. a parent whose
                        // AttributeTypePK is 5 sets _AttributeTypeFK to 5; assigning null instead
                        // leaves 0.
                        this._AttributeTypeFK = value.AttributeTypePK;
                    }
                    else
                    {
                        this._AttributeTypeFK = default(int);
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
