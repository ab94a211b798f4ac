/*
 * Maps one bulletin message row to the database and keeps its foreign keys, related entities and
 * change notifications consistent. Each column setter acts only when the value really differs,
 * raising PropertyChanging before the field is written and PropertyChanged with the property name
 * after it. The Department, Shift and User setters update the related entity, that entity's
 * BulletinMessages collection and the matching foreign key field together. The raw foreign key
 * setters refuse changes once their related entity has been loaded or assigned. Id forwards to the
 * primary key so base-class code reaches the same notifying setter.
 */
namespace Lorrania.BusinessObjects {
    using System.Data.Linq.Mapping;
    using System.Data.Linq;
    using System;
    using System.ComponentModel;


    [Table(Name="dbo.BulletinMessage")]
    public class BulletinMessage : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// One shared instance with an empty property name is reused for every changing
        /// notification, so no allocation happens per set. Handlers therefore cannot tell which
        /// property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _BulletinMessagePK;
        
        private System.Nullable<int> _DepartmentFK;
        
        private System.Nullable<int> _UserFK;
        
        private System.Nullable<int> _ShiftFK;
        
        private string _Message;
        
        private System.Nullable<System.DateTime> _PostedDate;
        
        private System.Nullable<System.DateTime> _EndDate;
        
        /// <summary>
        /// Row version written by the database; it is the version column for optimistic concurrency
        /// and is refreshed after every insert and update.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;
        
        /// <summary>
        /// Holds the related department; its HasLoadedOrAssignedValue flag decides whether
        /// DepartmentFK may still be set directly.
        /// </summary>
        private EntityRef<Department> _Department;
        
        private EntityRef<Shift> _Shift;
        
        private EntityRef<User> _User;
        
        /// <summary>
        /// Reads and writes go through BulletinMessagePK, so setting Id raises the same change
        /// notifications as setting the key itself.
        /// </summary>
        public override int Id {
            get {
                return BulletinMessagePK;
            }
            set {
                BulletinMessagePK = value;
            }
        }

        public string ShortenMessage
        {
            get 
            {
                string message = Message ?? String.Empty;
                // "\r\n" is replaced before "\n" so a Windows line break becomes one space rather
                // than two; a lone "\r" is left as it is.
                message = message.Replace("\r\n", " ");
                message = message.Replace("\n", " ");

                // Only text longer than 100 characters is cut, and then down to its first 30
                // characters plus "...". A 120-character message becomes 33 characters, while a
                // 100-character one is returned whole.
                if (message.Length > 100)
                {
                    message = message.Substring(0, 30) + "...";
                }
                return message; 
            }
        }
        
        /// <summary>
        /// Default references start with nothing loaded or assigned, so the foreign key properties
        /// can be set freely until an association is touched.
        /// </summary>
        public BulletinMessage() {
            this._Department = default(EntityRef<Department>);
            this._Shift = default(EntityRef<Shift>);
            this._User = default(EntityRef<User>);
        }
        
        /// <summary>
        /// The database generates the identity, and AutoSync.OnInsert copies the new value back
        /// into the field after insert.
        /// </summary>
        [Column(Storage="_BulletinMessagePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int BulletinMessagePK {
            get {
                return this._BulletinMessagePK;
            }
            set {
                // Equal values return early, so reassigning the same key raises no events.
                if ((this._BulletinMessagePK != value)) {
                    this.SendPropertyChanging();
                    this._BulletinMessagePK = value;
                    this.SendPropertyChanged("BulletinMessagePK");
                }
            }
        }
        
        [Column(Storage="_DepartmentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> DepartmentFK {
            get {
                return this._DepartmentFK;
            }
            set {
                // Nullable comparison is lifted, so assigning null when the key is already null
                // does nothing.
                if ((this._DepartmentFK != value)) {
                    // Once the Department reference is loaded or assigned, changing the raw key
                    // throws; this stops the key and the reference from disagreeing. Change
                    // Department instead.
                    if (this._Department.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DepartmentFK = value;
                    this.SendPropertyChanged("DepartmentFK");
                }
            }
        }
        
        [Column(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> UserFK {
            get {
                return this._UserFK;
            }
            set {
                if ((this._UserFK != value)) {
                    // Same rule as DepartmentFK: after User is loaded or assigned, only the User
                    // property may change this key.
                    if (this._User.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._UserFK = value;
                    this.SendPropertyChanged("UserFK");
                }
            }
        }
        
        [Column(Storage="_ShiftFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> ShiftFK {
            get {
                return this._ShiftFK;
            }
            set {
                if ((this._ShiftFK != value)) {
                    // Same rule for Shift: set the Shift property instead once it is loaded or
                    // assigned.
                    if (this._Shift.HasLoadedOrAssignedValue) {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ShiftFK = value;
                    this.SendPropertyChanged("ShiftFK");
                }
            }
        }
        
        /// <summary>
        /// Like every column here it has UpdateCheck.Never, so concurrency conflicts are detected
        /// by LastAccess alone.
        /// </summary>
        [Column(Storage="_Message", DbType="Text", UpdateCheck=UpdateCheck.Never)]
        public string Message {
            get {
                return this._Message;
            }
            set {
                if ((this._Message != value)) {
                    this.SendPropertyChanging();
                    this._Message = value;
                    this.SendPropertyChanged("Message");
                }
            }
        }
        
        [Column(Storage="_PostedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> PostedDate {
            get {
                return this._PostedDate;
            }
            set {
                if ((this._PostedDate != value)) {
                    this.SendPropertyChanging();
                    this._PostedDate = value;
                    this.SendPropertyChanged("PostedDate");
                }
            }
        }
        
        [Column(Storage="_EndDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> EndDate {
            get {
                return this._EndDate;
            }
            set {
                if ((this._EndDate != value)) {
                    this.SendPropertyChanging();
                    this._EndDate = value;
                    this.SendPropertyChanged("EndDate");
                }
            }
        }
        
        /// <summary>
        /// IsVersion makes this rowversion the concurrency token, and AutoSync.Always reloads it
        /// after each insert and update.
        /// </summary>
        [Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
        public System.Data.Linq.Binary LastAccess {
            get {
                return this._LastAccess;
            }
            set {
                if ((this._LastAccess != value)) {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }
        
        [Association(Name="Department_BulletinMessage", Storage="_Department", ThisKey="DepartmentFK", OtherKey="DepartmentPK", IsForeignKey=true)]
        public Department Department {
            get {
                return this._Department.Entity;
            }
            set {
                Department previousValue = this._Department.Entity;
                // The second condition lets the first assignment run even when it equals the
                // current value, for example null. That still sets the reference as assigned and
                // resets DepartmentFK.
                if (((previousValue != value) 
                            || (this._Department.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        // The reference is cleared before the old department drops this message
                        // from its collection, so both sides stop pointing at each other.
                        this._Department.Entity = null;
                        previousValue.BulletinMessages.Remove(this);
                    }
                    this._Department.Entity = value;
                    if ((value != null)) {
                        value.BulletinMessages.Add(this);
                        // The key field is written directly because the DepartmentFK setter would
                        // throw now that the reference is assigned. For example, assigning a
                        // department whose DepartmentPK is 7 leaves DepartmentFK at 7.
                        this._DepartmentFK = value.DepartmentPK;
                    }
                    else {
                        // Clearing the department also clears the stored key, so the row is saved
                        // with a null DepartmentFK.
                        this._DepartmentFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Department");
                }
            }
        }
        
        [Association(Name="Shift_BulletinMessage", Storage="_Shift", ThisKey="ShiftFK", OtherKey="ShiftPK", IsForeignKey=true)]
        public Shift Shift {
            get {
                return this._Shift.Entity;
            }
            set {
                Shift previousValue = this._Shift.Entity;
                // Same pattern as Department: it detaches from the old shift, attaches to the new
                // one and copies ShiftPK into the key field.
                if (((previousValue != value) 
                            || (this._Shift.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._Shift.Entity = null;
                        previousValue.BulletinMessages.Remove(this);
                    }
                    this._Shift.Entity = value;
                    if ((value != null)) {
                        value.BulletinMessages.Add(this);
                        this._ShiftFK = value.ShiftPK;
                    }
                    else {
                        this._ShiftFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Shift");
                }
            }
        }
        
        [Association(Name="User_BulletinMessage", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
        public User User {
            get {
                return this._User.Entity;
            }
            set {
                User previousValue = this._User.Entity;
                // Same pattern as Department: it detaches from the old user, attaches to the new
                // one and copies UserPK into the key field.
                if (((previousValue != value) 
                            || (this._User.HasLoadedOrAssignedValue == false))) {
                    this.SendPropertyChanging();
                    if ((previousValue != null)) {
                        this._User.Entity = null;
                        previousValue.BulletinMessages.Remove(this);
                    }
                    this._User.Entity = value;
                    if ((value != null)) {
                        value.BulletinMessages.Add(this);
                        this._UserFK = value.UserPK;
                    }
                    else {
                        this._UserFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("User");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called before each field write, always with the shared empty-name arguments.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Creates new arguments on each call; for associations it passes the navigation property's
        /// name, not the foreign key name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
