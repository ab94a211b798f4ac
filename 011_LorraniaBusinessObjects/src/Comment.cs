/*
 * Maps one row of dbo.Comment, a title and text body filed under a CommentType. CommentTypeFK and
 * the CommentType reference are two views of the same link. The reference setter writes the key
 * and updates the type's Comments set, while the key setter refuses to change once the reference
 * is in use. As in the other records, every real change raises PropertyChanging before and
 * PropertyChanged after, and LastAccess alone guards against concurrent updates.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Comment")]
    public class Comment : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name, so PropertyChanging never says which
        /// member is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CommentPK;
        private System.Nullable<int> _CommentTypeFK;
        private string _SearchById;
        private string _CommentTitle;
        private string _CommentContent;
        private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Reference side of CommentTypeFK; it starts empty and becomes loaded or assigned later.
        /// </summary>
        private EntityRef<CommentType> _CommentType;

        /// <summary>
        /// Id is the primary key under another name; on a new comment it reads 0 until the row is
        /// inserted.
        /// </summary>
        public override int Id
        {
            get { return CommentPK; }
            set { CommentPK = value; }
        }

        public Comment()
        {
            this._CommentType = default(EntityRef<CommentType>);
        }

        /// <summary>
        /// IDENTITY column: the database picks the value on insert and AutoSync.OnInsert copies it
        /// back, so a value set before insert is not sent.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CommentPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int CommentPK
        {
            get
            {
                return this._CommentPK;
            }
            set
            {
                if ((this._CommentPK != value))
                {
                    this.SendPropertyChanging();
                    this._CommentPK = value;
                    this.SendPropertyChanged("CommentPK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CommentTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> CommentTypeFK
        {
            get
            {
                return this._CommentTypeFK;
            }
            set
            {
                // Equal values stop here, so resending the current key never throws.
                if ((this._CommentTypeFK != value))
                {
                    // After CommentType has been loaded or assigned, the key can change only by
                    // assigning a different CommentType, whose setter writes the field directly.
                    if (this._CommentType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CommentTypeFK = value;
                    this.SendPropertyChanged("CommentTypeFK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SearchById", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string SearchById
        {
            get
            {
                return this._SearchById;
            }
            set
            {
                if ((this._SearchById != value))
                {
                    this.SendPropertyChanging();
                    this._SearchById = value;
                    this.SendPropertyChanged("SearchById");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CommentTitle", DbType = "NVarChar(250)", UpdateCheck = UpdateCheck.Never)]
        public string CommentTitle
        {
            get
            {
                return this._CommentTitle;
            }
            set
            {
                if ((this._CommentTitle != value))
                {
                    this.SendPropertyChanging();
                    this._CommentTitle = value;
                    this.SendPropertyChanged("CommentTitle");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CommentContent", DbType = "Text", UpdateCheck = UpdateCheck.Never)]
        public string CommentContent
        {
            get
            {
                return this._CommentContent;
            }
            set
            {
                if ((this._CommentContent != value))
                {
                    this.SendPropertyChanging();
                    this._CommentContent = value;
                    this.SendPropertyChanged("CommentContent");
                }
            }
        }

        /// <summary>
        /// Row version compared on update and delete and refreshed after every insert and update; a
        /// mismatch means the row changed since it was read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public System.Data.Linq.Binary LastAccess
        {
            get
            {
                return this._LastAccess;
            }
            set
            {
                if ((this._LastAccess != value))
                {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "CommentType_Comment", Storage = "_CommentType", ThisKey = "CommentTypeFK", OtherKey = "CommentTypePK", IsForeignKey = true)]
        public CommentType CommentType
        {
            get
            {
                return this._CommentType.Entity;
            }
            set
            {
                CommentType previousValue = this._CommentType.Entity;
                // The block also runs when the value matches but the reference was never loaded or
                // assigned. For example, on a new comment, CommentType = null still sets
                // CommentTypeFK to null and marks the reference assigned, after which setting
                // CommentTypeFK to 2 throws.
                if (((previousValue != value)
                            || (this._CommentType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before the removal because CommentType.detach_Comments assigns
                        // null back to this property; with the reference already null, that call
                        // finds no change and does nothing.
                        this._CommentType.Entity = null;
                        previousValue.Comments.Remove(this);
                    }
                    // Set before the Add because CommentType.attach_Comments assigns this type
                    // back to this property; finding it already in place, that call does nothing.
                    this._CommentType.Entity = value;
                    if ((value != null))
                    {
                        value.Comments.Add(this);
                        // For example, a CommentType with CommentTypePK 2 makes CommentTypeFK 2,
                        // while a null assignment in the branch below clears it.
                        this._CommentTypeFK = value.CommentTypePK;
                    }
                    else
                    {
                        this._CommentTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("CommentType");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fired before each change with the shared empty args, so the tracker can keep the old
        /// values.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Fired after the field is stored, naming the property that changed.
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
