/*
 * Maps one row of dbo.CommentType, a category that Comment rows point to through CommentTypeFK.
 * Setters raise PropertyChanging before and PropertyChanged after each real change so LINQ to SQL
 * can track it. The Comments set keeps each comment's CommentType reference and key in step with
 * its membership, working through Comment's CommentType setter.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CommentType")]
    public class CommentType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances, so PropertyChanging never names the property that is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CommentTypePK;
        private string _Code;
        private string _Description;
        private string _Name;
        private System.Data.Linq.Binary _LastAccess;

        private EntitySet<Comment> _Comments;

        public CommentType()
        {
            this._Comments = new EntitySet<Comment>(new Action<Comment>(this.attach_Comments), new Action<Comment>(this.detach_Comments));
        }

        /// <summary>
        /// Not database-generated, unlike the other keys here: the caller must supply CommentTypePK
        /// before insert, and two new types both left at 0 would clash on the primary key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CommentTypePK", DbType = "Int NOT NULL", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public int CommentTypePK
        {
            get
            {
                return this._CommentTypePK;
            }
            set
            {
                if ((this._CommentTypePK != value))
                {
                    this.SendPropertyChanging();
                    this._CommentTypePK = value;
                    this.SendPropertyChanged("CommentTypePK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// NChar(10) is fixed length, so the database pads shorter values with spaces and cannot
        /// store longer ones. "Note" is read back as "Note" followed by six spaces, which no longer
        /// equals "Note" in the setter's comparison.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Name", DbType = "NChar(10)", UpdateCheck = UpdateCheck.Never)]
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
        /// Row version and the only column checked for concurrency; it is refreshed from the
        /// database after every insert and update.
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "CommentType_Comment", Storage = "_Comments", ThisKey = "CommentTypePK", OtherKey = "CommentTypeFK")]
        public EntitySet<Comment> Comments
        {
            get
            {
                return this._Comments;
            }
            set
            {
                // Replaces the contents item by item, so each removed comment goes through
                // detach_Comments and each added one through attach_Comments.
                this._Comments.Assign(value);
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

        /// <summary>
        /// When a comment is added to Comments, assigning this type to it runs Comment's
        /// CommentType setter. That setter sets CommentTypeFK to this CommentTypePK and calls
        /// Comments.Add again for the entity already being added, which EntitySet does not add
        /// twice.
        /// </summary>
        private void attach_Comments(Comment entity)
        {
            this.SendPropertyChanging();
            entity.CommentType = this;
        }

        /// <summary>
        /// On removal, the comment's CommentType setter clears its reference, sets CommentTypeFK to
        /// null and calls Comments.Remove again for the entity already being removed, which
        /// EntitySet ignores.
        /// </summary>
        private void detach_Comments(Comment entity)
        {
            this.SendPropertyChanging();
            entity.CommentType = null;
        }

        /// <summary>
        /// Id maps to CommentTypePK; setting it raises the same events.
        /// </summary>
        public override int Id
        {
            get { return CommentTypePK; }
            set { CommentTypePK = value; }
        }
    }
}
