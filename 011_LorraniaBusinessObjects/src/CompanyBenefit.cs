/*
 * Maps one row of dbo.CompanyBenefit to an object that LINQ to SQL can track and save. Every
 * setter raises PropertyChanging before it stores a new value and PropertyChanged after, so the
 * change tracker sees the change before it happens. Three key columns each pair with an entity
 * reference: ContinuesTypeFK with CycleType, EligibilityTypeFK with CycleType1, and DivisionFK
 * with Division. HRBenefits holds the child rows. The reference setters and the set's attach and
 * detach callbacks keep both ends of each link and the key columns in agreement. Only LastAccess
 * takes part in concurrency checks, since every other column opts out.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.CompanyBenefit")]
    public class CompanyBenefit : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// raised by any CompanyBenefit, so a handler learns that the object is about to change but
        /// not which member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _CompanyBenefitPK;
        private System.Nullable<int> _ContinuesTypeFK;
        private System.Nullable<int> _DivisionFK;
        private System.Nullable<int> _EligibilityTypeFK;
        private System.Nullable<int> _ContinuesNumber;
        private System.Nullable<int> _EligibilityNumber;
        private string _Description;
        private string _Comment;
        private string _Notes;
        /// <summary>
        /// Row version filled in by the database; it holds no usable value until the row has been
        /// inserted or loaded.
        /// </summary>
        private System.Data.Linq.Binary _LastAccess;

        /// <summary>
        /// Child HRBenefit rows whose CompanyBenefitFK matches this benefit's key; adding to or
        /// removing from this set runs attach_HRBenefits or detach_HRBenefits.
        /// </summary>
        private EntitySet<HRBenefit> _HRBenefits;

        /// <summary>
        /// Reference side of ContinuesTypeFK; it starts empty and becomes loaded or assigned later.
        /// </summary>
        private EntityRef<CycleType> _CycleType;

        /// <summary>
        /// Second reference into the same CycleType table, for EligibilityTypeFK; it is kept apart
        /// from _CycleType because each key column needs its own reference and its own inverse set
        /// on CycleType.
        /// </summary>
        private EntityRef<CycleType> _CycleType1;

        private EntityRef<Division> _Division;

        public CompanyBenefit()
        {
            // The set is wired to the callbacks here, so every add or remove, including those made
            // by Assign, also updates the child's back-reference.
            this._HRBenefits = new EntitySet<HRBenefit>(new Action<HRBenefit>(this.attach_HRBenefits), new Action<HRBenefit>(this.detach_HRBenefits));
            this._CycleType = default(EntityRef<CycleType>);
            this._CycleType1 = default(EntityRef<CycleType>);
            this._Division = default(EntityRef<Division>);
        }

        /// <summary>
        /// IDENTITY key: it stays 0 on a new object until SubmitChanges inserts the row, and then
        /// AutoSync.OnInsert copies the generated value back through this property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CompanyBenefitPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int CompanyBenefitPK
        {
            get
            {
                return this._CompanyBenefitPK;
            }
            set
            {
                if ((this._CompanyBenefitPK != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyBenefitPK = value;
                    this.SendPropertyChanged("CompanyBenefitPK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ContinuesTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ContinuesTypeFK
        {
            get
            {
                return this._ContinuesTypeFK;
            }
            set
            {
                // The comparison comes first, so writing the value the field already holds never
                // reaches the check below and never raises events.
                if ((this._ContinuesTypeFK != value))
                {
                    // Once CycleType has been loaded or assigned, the key may change only through
                    // that reference. For example, after a CycleType with key 3 is assigned,
                    // setting ContinuesTypeFK to 5 throws, while setting it to 3 does nothing.
                    if (this._CycleType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ContinuesTypeFK = value;
                    this.SendPropertyChanged("ContinuesTypeFK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> DivisionFK
        {
            get
            {
                return this._DivisionFK;
            }
            set
            {
                if ((this._DivisionFK != value))
                {
                    // Same rule as ContinuesTypeFK, tied here to the Division reference.
                    if (this._Division.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._DivisionFK = value;
                    this.SendPropertyChanged("DivisionFK");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EligibilityTypeFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> EligibilityTypeFK
        {
            get
            {
                return this._EligibilityTypeFK;
            }
            set
            {
                if ((this._EligibilityTypeFK != value))
                {
                    // The guard is CycleType1, not CycleType, because EligibilityTypeFK is the key
                    // behind CycleType1.
                    if (this._CycleType1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._EligibilityTypeFK = value;
                    this.SendPropertyChanged("EligibilityTypeFK");
                }
            }
        }

        /// <summary>
        /// Plain nullable counts with no reference attached, so unlike the key columns they can be
        /// set at any time.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ContinuesNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ContinuesNumber
        {
            get
            {
                return this._ContinuesNumber;
            }
            set
            {
                if ((this._ContinuesNumber != value))
                {
                    this.SendPropertyChanging();
                    this._ContinuesNumber = value;
                    this.SendPropertyChanged("ContinuesNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EligibilityNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> EligibilityNumber
        {
            get
            {
                return this._EligibilityNumber;
            }
            set
            {
                if ((this._EligibilityNumber != value))
                {
                    this.SendPropertyChanging();
                    this._EligibilityNumber = value;
                    this.SendPropertyChanged("EligibilityNumber");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL, so Description must hold a value before a new or changed row is
        /// submitted, even though the setter itself accepts null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "NVarChar(100) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Comment", DbType = "Text", UpdateCheck = UpdateCheck.Never)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Notes", DbType = "Text", UpdateCheck = UpdateCheck.Never)]
        public string Notes
        {
            get
            {
                return this._Notes;
            }
            set
            {
                if ((this._Notes != value))
                {
                    this.SendPropertyChanging();
                    this._Notes = value;
                    this.SendPropertyChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Row version used for optimistic concurrency. Because every other column has
        /// UpdateCheck.Never, an update or delete matches the row only if this value is unchanged,
        /// and AutoSync.Always reloads it after each insert and update.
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "CompanyBenefit_HRBenefit", Storage = "_HRBenefits", ThisKey = "CompanyBenefitPK", OtherKey = "CompanyBenefitFK")]
        public EntitySet<HRBenefit> HRBenefits
        {
            get
            {
                return this._HRBenefits;
            }
            set
            {
                // Assign replaces the contents of the existing set rather than the set object, so
                // removed children pass through detach_HRBenefits and new ones through
                // attach_HRBenefits.
                this._HRBenefits.Assign(value);
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "CycleType_CompanyBenefit", Storage = "_CycleType", ThisKey = "ContinuesTypeFK", OtherKey = "CycleTypePK", IsForeignKey = true)]
        public CycleType CycleType
        {
            get
            {
                return this._CycleType.Entity;
            }
            set
            {
                CycleType previousValue = this._CycleType.Entity;
                // The second test lets an assignment through even when it equals the current
                // value, as long as the reference was never loaded or assigned. Example: on a new
                // object, CycleType = null leaves both previousValue and value null, yet the block
                // still runs. It sets ContinuesTypeFK to null and marks the reference assigned, so
                // a later ContinuesTypeFK = 4 throws.
                if (((previousValue != value)
                            || (this._CycleType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this object leaves the old CycleType's
                        // set. If that removal calls back into this setter with null, the call
                        // then sees no change and returns.
                        this._CycleType.Entity = null;
                        previousValue.CompanyBenefits.Remove(this);
                    }
                    // Set before joining the new CycleType's set for the same reason: a callback
                    // into this setter with the same value finds it already in place.
                    this._CycleType.Entity = value;
                    if ((value != null))
                    {
                        value.CompanyBenefits.Add(this);
                        // The key is copied from the referenced row, so a CycleType with
                        // CycleTypePK 3 makes ContinuesTypeFK 3. Writing the field directly skips
                        // the guard in the ContinuesTypeFK setter, which would throw now that the
                        // reference has a value.
                        this._ContinuesTypeFK = value.CycleTypePK;
                    }
                    else
                    {
                        this._ContinuesTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("CycleType");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "CycleType_CompanyBenefit1", Storage = "_CycleType1", ThisKey = "EligibilityTypeFK", OtherKey = "CycleTypePK", IsForeignKey = true)]
        public CycleType CycleType1
        {
            get
            {
                return this._CycleType1.Entity;
            }
            set
            {
                CycleType previousValue = this._CycleType1.Entity;
                // Same steps as CycleType, but through CompanyBenefits1 on the CycleType side and
                // EligibilityTypeFK here, so one CycleType can fill both roles without the two
                // links interfering.
                if (((previousValue != value)
                            || (this._CycleType1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._CycleType1.Entity = null;
                        previousValue.CompanyBenefits1.Remove(this);
                    }
                    this._CycleType1.Entity = value;
                    if ((value != null))
                    {
                        value.CompanyBenefits1.Add(this);
                        this._EligibilityTypeFK = value.CycleTypePK;
                    }
                    else
                    {
                        this._EligibilityTypeFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("CycleType1");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Division_CompanyBenefit", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                Division previousValue = this._Division.Entity;
                // Same pattern as CycleType, linking through Division's CompanyBenefits set and
                // DivisionFK.
                if (((previousValue != value)
                            || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Division.Entity = null;
                        previousValue.CompanyBenefits.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        value.CompanyBenefits.Add(this);
                        this._DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        this._DivisionFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Division");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before a field changes, so the tracker can keep the old values; the event never
        /// names the property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// New args are built on each call because each one carries the name of the property that
        /// changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an HRBenefit is added to HRBenefits. This benefit is reported as changing, and
        /// the child's own CompanyBenefit setter is left to update its side of the link.
        /// </summary>
        private void attach_HRBenefits(HRBenefit entity)
        {
            this.SendPropertyChanging();
            entity.CompanyBenefit = this;
        }

        /// <summary>
        /// Runs on removal; assigning null hands the child's side of the unlinking to its
        /// CompanyBenefit setter.
        /// </summary>
        private void detach_HRBenefits(HRBenefit entity)
        {
            this.SendPropertyChanging();
            entity.CompanyBenefit = null;
        }

        /// <summary>
        /// Id is the primary key under another name; writing it goes through CompanyBenefitPK and
        /// raises the same events.
        /// </summary>
        public override int Id
        {
            get { return CompanyBenefitPK; }
            set { CompanyBenefitPK = value; }
        }
    }
}
