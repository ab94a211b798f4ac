/*
 * Maps one row of the dbo.KitComponentsShowType table for LINQ to SQL and tracks edits to it. Each
 * column setter skips equal values and otherwise raises PropertyChanging, stores the field, then
 * raises PropertyChanged with the property name, so change tracking sees the old state before any
 * write. Three EntitySet collections hold the child rows that point at this row. Their attach and
 * detach callbacks keep each child's back reference in step with its collection. Id forwards the
 * base class identity to the primary key.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using CysaVio;

namespace Lorrania.BusinessObjects
{
    /// <summary>
    /// This class represents a lookup type that controls how kit components are shown.
    /// </summary>
    [Table(Name = "dbo.KitComponentsShowType")]
    public class KitComponentsShowType : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {

        #region Constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        public KitComponentsShowType()
        {
            // Each set is built here with attach and detach callbacks. Adding an entity to the set
            // runs attach, which points the child at this object, and removing one runs detach,
            // which clears that reference. The sets must exist before any getter or setter runs,
            // because both use the field directly.
            _DivisionParameters = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters), new Action<DivisionParameter>(this.detach_DivisionParameters));
            _RequestForQuoteLines = new EntitySet<RequestForQuoteLine>(new Action<RequestForQuoteLine>(this.attach_RequestForQuoteLines), new Action<RequestForQuoteLine>(this.detach_RequestForQuoteLines));
            _SalesOrderLines = new EntitySet<SalesOrderLine>(new Action<SalesOrderLine>(this.attach_SalesOrderLines), new Action<SalesOrderLine>(this.detach_SalesOrderLines));
        }

        #endregion

        #region Table mapping
        /// <summary>
        /// The database generates this identity value. AutoSync.OnInsert reads it back after an
        /// insert, so before the first submit it holds the int default of 0. UpdateCheck.Never
        /// leaves it out of conflict checks.
        /// </summary>
        [Column(Storage = "_KitComponentsShowTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int KitComponentsShowTypePK
        {
            get
            {
                return this._KitComponentsShowTypePK;
            }
            set
            {
                // Assigning the value already held raises no events, so the entity is not marked
                // as modified. For strings this test compares contents, not references.
                if ((this._KitComponentsShowTypePK != value))
                {
                    this.SendPropertyChanging();
                    this._KitComponentsShowTypePK = value;
                    this.SendPropertyChanged("KitComponentsShowTypePK");
                }
            }
        }

        /// <summary>
        /// The column holds at most 20 characters, and the setter does not check the length.
        /// </summary>
        [Column(Storage = "_Code", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// Like Code, this setter stores any length, and the column limit is 100 characters.
        /// </summary>
        [Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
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
        /// IsVersion makes this rowversion the concurrency token for updates and deletes.
        /// AutoSync.Always reloads it from the database after every insert and update, so client
        /// code should not set it.
        /// </summary>
        [Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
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

        [Association(Name = "KitComponentsShowType_DivisionParameter", Storage = "_DivisionParameters", ThisKey = "KitComponentsShowTypePK", OtherKey = "KitComponentsShowTypeFK")]
        public EntitySet<DivisionParameter> DivisionParameters
        {
            get
            {
                return this._DivisionParameters;
            }
            set
            {
                // Assign swaps the contents of the existing set rather than replacing the field.
                // Because of this, the attach and detach callbacks run for every entity that is
                // added or removed.
                this._DivisionParameters.Assign(value);
            }
        }
        [Association(Name = "KitComponentsShowType_RequestForQuoteLine", Storage = "_RequestForQuoteLines", ThisKey = "KitComponentsShowTypePK", OtherKey = "KitComponentsShowTypeFK")]
        public EntitySet<RequestForQuoteLine> RequestForQuoteLines
        {
            get
            {
                return this._RequestForQuoteLines;
            }
            set
            {
                // Same Assign behaviour as DivisionParameters, so each quote line's back reference
                // is updated.
                this._RequestForQuoteLines.Assign(value);
            }
        }
        [Association(Name = "KitComponentsShowType_SalesOrderLine", Storage = "_SalesOrderLines", ThisKey = "KitComponentsShowTypePK", OtherKey = "KitComponentsShowTypeFK")]
        public EntitySet<SalesOrderLine> SalesOrderLines
        {
            get
            {
                return this._SalesOrderLines;
            }
            set
            {
                // Same Assign behaviour as the other sets, applied to sales order lines.
                this._SalesOrderLines.Assign(value);
            }
        }

        #endregion


        #region Private Members
        private int _KitComponentsShowTypePK;
        private string _Code;
        private string _Description;
        private System.Data.Linq.Binary _LastAccess;
        private EntitySet<DivisionParameter> _DivisionParameters;
        private EntitySet<RequestForQuoteLine> _RequestForQuoteLines;
        private EntitySet<SalesOrderLine> _SalesOrderLines;
        /// <summary>
        /// This one shared instance carries an empty property name and is reused for every changing
        /// event. Listeners learn only that some value is about to change, not which one.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        #endregion

        #region INotifyPropertyChanging and INotifyPropertyChanged implementation
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
                
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
                
        /// <summary>
        /// Call this before writing a field, so that a listener can capture the values as they were
        /// before the edit.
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
                // A new args object is made on each call, and it carries the name of the changed
                // property.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Associations
        #region "Associations for collection properties"
        private void attach_DivisionParameters(DivisionParameter entity)
        {
            // Raising changing on the parent first lets a listener see the parent's state before
            // the child's reference is rewritten.
            this.SendPropertyChanging();
            entity.KitComponentsShowType = this;
        }
        private void detach_DivisionParameters(DivisionParameter entity)
        {
            this.SendPropertyChanging();
            // Setting the reference to null ends the link from the child's side as well.
            entity.KitComponentsShowType = null;
        }

        private void attach_RequestForQuoteLines(RequestForQuoteLine entity)
        {
            this.SendPropertyChanging();
            // Same attach pattern as DivisionParameters, applied to quote lines.
            entity.KitComponentsShowType = this;
        }
        private void detach_RequestForQuoteLines(RequestForQuoteLine entity)
        {
            this.SendPropertyChanging();
            entity.KitComponentsShowType = null;
        }

        private void attach_SalesOrderLines(SalesOrderLine entity)
        {
            this.SendPropertyChanging();
            // Same attach pattern, applied to sales order lines.
            entity.KitComponentsShowType = this;
        }
        private void detach_SalesOrderLines(SalesOrderLine entity)
        {
            this.SendPropertyChanging();
            // Same detach pattern, which clears the sales order line's back reference.
            entity.KitComponentsShowType = null;
        }

        #endregion
        #endregion

        #region Inherited base class method overrides
        /// <summary>
        /// Implementation of the BusinessEntityBase.Id
        /// </summary>
        public override int Id
        {
            get
            { 
                // Id reads and writes the primary key, so base class code can treat every entity
                // alike. Setting Id goes through the key's setter, which raises the usual
                // notifications.
                return this.KitComponentsShowTypePK;
            }
            set
            {
                this.KitComponentsShowTypePK = value; 
            }
        }
        #endregion
    }
}
