/*
 * Maps one row of dbo.PickListGroup for LINQ to SQL and raises PropertyChanging before and
 * PropertyChanged after each column or association change, so a DataContext and bound views can
 * follow edits. The Division and Project references are kept in step with their FK columns and
 * with each parent's PickListGroups collection. The PickLists EntitySet keeps each child's
 * back-reference in step through the attach and detach callbacks. Separately, PickListList is an
 * observable working list edited by AddPickList, ReplacePickList and DeletePickList, and removed
 * items are collected in DeletedPickListList for a caller to process. Status wraps the integer
 * status column as an enum, and CalculateTotalWeight rolls a list of pick lists' weights into
 * TotalWeight.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;
using CysaVio;
using System.Data.Linq;

namespace Lorrania.BusinessObjects
{
    [Table(Name = "dbo.PickListGroup")]
    public class PickListGroup : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {

        private int _PickListGroupPK;
        private System.Nullable<int> _DivisionFK;
        private System.Nullable<int> _ProjectFK;
        private System.DateTime _CreateDate;
        private System.Nullable<System.DateTime> _CloseDate;
        private System.Nullable<System.DateTime> _DueDate;
        private System.Nullable<int> _PickListGroupNumber;
        private string _Label;
        private decimal _TotalWeight;
        private int _PickListGroupStatus;
        private string _Comment;
        private string _ProjectID;
        private string _ProjectName;
        private string _ProjectDescription;
        private System.Data.Linq.Binary _LastAccess;
        /// <summary>
        /// The database-backed child set, filled by LINQ to SQL from rows whose PickListGroupFK
        /// equals this PickListGroupPK; it is distinct from the PickListList working collection
        /// further down.
        /// </summary>
        private EntitySet<PickList> _PickLists;
        /// <summary>
        /// EntityRef starts empty and is filled when the parent is loaded or assigned;
        /// HasLoadedOrAssignedValue on these references drives the FK guards and association
        /// setters below.
        /// </summary>
        private EntityRef<Division> _Division;
        private EntityRef<Project> _Project;

        public PickListGroup()
        {
            // The callbacks run whenever a PickList enters or leaves the set, so each child's
            // PickListGroup reference is set or cleared without the caller doing it.
            this._PickLists = new EntitySet<PickList>(new Action<PickList>(this.attach_PickLists), new Action<PickList>(this.detach_PickLists));
            this._Division = default(EntityRef<Division>);
            this._Project = default(EntityRef<Project>);
        }

        /// <summary>
        /// Identity column: the database supplies the value and AutoSync.OnInsert copies it back
        /// into the object after the insert, so a new entity has 0 until it is saved.
        /// </summary>
        [Column(Storage = "_PickListGroupPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int PickListGroupPK
        {
            get
            {
                return this._PickListGroupPK;
            }
            set
            {
                // Assigning the current value again does nothing, so no events fire and the change
                // tracker sees no edit.
                if ((this._PickListGroupPK != value))
                {
                    this.SendPropertyChanging();
                    this._PickListGroupPK = value;
                    this.SendPropertyChanged("PickListGroupPK");
                }
            }
        }

        [Column(Storage = "_DivisionFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
                    // Once the Division object has been loaded or assigned, the key may only
                    // change through the Division property; setting the key directly throws
                    // ForeignKeyReferenceAlreadyHasValueException.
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

        [Column(Storage = "_ProjectFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ProjectFK
        {
            get
            {
                return this._ProjectFK;
            }
            set
            {
                if ((this._ProjectFK != value))
                {
                    if (this._Project.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ProjectFK = value;
                    this.SendPropertyChanged("ProjectFK");
                }
            }
        }

        [Column(Storage = "_CreateDate", DbType = "DateTime NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public System.DateTime CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                if ((this._CreateDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDate = value;
                    this.SendPropertyChanged("CreateDate");
                }
            }
        }

        [Column(Storage = "_CloseDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> CloseDate
        {
            get
            {
                return this._CloseDate;
            }
            set
            {
                if ((this._CloseDate != value))
                {
                    this.SendPropertyChanging();
                    this._CloseDate = value;
                    this.SendPropertyChanged("CloseDate");
                }
            }
        }

        [Column(Storage = "_DueDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DueDate
        {
            get
            {
                return this._DueDate;
            }
            set
            {
                if ((this._DueDate != value))
                {
                    this.SendPropertyChanging();
                    this._DueDate = value;
                    this.SendPropertyChanged("DueDate");
                }
            }
        }

        [Column(Storage = "_PickListGroupNumber", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> PickListGroupNumber
        {
            get
            {
                return this._PickListGroupNumber;
            }
            set
            {
                if ((this._PickListGroupNumber != value))
                {
                    this.SendPropertyChanging();
                    this._PickListGroupNumber = value;
                    this.SendPropertyChanged("PickListGroupNumber");
                }
            }
        }

        [Column(Storage = "_Label", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string Label
        {
            get
            {
                return this._Label;
            }
            set
            {
                if ((this._Label != value))
                {
                    this.SendPropertyChanging();
                    this._Label = value;
                    this.SendPropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Not null, up to 5 decimal places; CalculateTotalWeight keeps it equal to the sum of a
        /// supplied list of pick lists.
        /// </summary>
        [Column(Storage = "_TotalWeight", DbType = "Decimal(18,5) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal TotalWeight
        {
            get
            {
                return this._TotalWeight;
            }
            set
            {
                if ((this._TotalWeight != value))
                {
                    this.SendPropertyChanging();
                    this._TotalWeight = value;
                    this.SendPropertyChanged("TotalWeight");
                }
            }
        }

        /// <summary>
        /// Raw integer behind Status; both properties read and write the same field, so each raises
        /// change notification under this name.
        /// </summary>
        [Column(Storage = "_PickListGroupStatus", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int PickListGroupStatus
        {
            get
            {
                return this._PickListGroupStatus;
            }
            set
            {
                if ((this._PickListGroupStatus != value))
                {
                    this.SendPropertyChanging();
                    this._PickListGroupStatus = value;
                    this.SendPropertyChanged("PickListGroupStatus");
                }
            }
        }

        [Column(Storage = "_Comment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_ProjectID", DbType = "NVarChar(10)", UpdateCheck = UpdateCheck.Never)]
        public string ProjectID
        {
            get
            {
                return this._ProjectID;
            }
            set
            {
                if ((this._ProjectID != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectID = value;
                    this.SendPropertyChanged("ProjectID");
                }
            }
        }

        [Column(Storage = "_ProjectName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string ProjectName
        {
            get
            {
                return this._ProjectName;
            }
            set
            {
                if ((this._ProjectName != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectName = value;
                    this.SendPropertyChanged("ProjectName");
                }
            }
        }

        [Column(Storage = "_ProjectDescription", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
        public string ProjectDescription
        {
            get
            {
                return this._ProjectDescription;
            }
            set
            {
                if ((this._ProjectDescription != value))
                {
                    this.SendPropertyChanging();
                    this._ProjectDescription = value;
                    this.SendPropertyChanged("ProjectDescription");
                }
            }
        }

        /// <summary>
        /// Row version written by the database: IsVersion makes LINQ to SQL compare it in the WHERE
        /// clause of updates and deletes, and AutoSync.Always reloads it after each save. Because
        /// every other column is UpdateCheck.Never, this is the only concurrency check.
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

        [Association(Name = "PickListGroup_PickList", Storage = "_PickLists", ThisKey = "PickListGroupPK", OtherKey = "PickListGroupFK")]
        public EntitySet<PickList> PickLists
        {
            get
            {
                return this._PickLists;
            }
            set
            {
                // Assign replaces the set's contents with the given items, so the detach and
                // attach callbacks run for the removed and added children.
                this._PickLists.Assign(value);
            }
        }

        [Association(Name = "Division_PickListGroup", Storage = "_Division", ThisKey = "DivisionFK", OtherKey = "DivisionPK", IsForeignKey = true)]
        public Division Division
        {
            get
            {
                return this._Division.Entity;
            }
            set
            {
                Division previousValue = this._Division.Entity;
                // The setter also runs for an equal value when the reference was never loaded or
                // assigned, so that the reference becomes assigned.
                if (((previousValue != value)
                            || (this._Division.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove, so that if the removal sets
                        // Division back on this object, the setter sees no change and does not
                        // recurse.
                        this._Division.Entity = null;
                        previousValue.PickListGroups.Remove(this);
                    }
                    this._Division.Entity = value;
                    if ((value != null))
                    {
                        // The FK field is written directly rather than through DivisionFK, which
                        // would throw now that the reference is assigned and would raise a
                        // separate DivisionFK notification.
                        value.PickListGroups.Add(this);
                        this._DivisionFK = value.DivisionPK;
                    }
                    else
                    {
                        // Assigning null detaches from the division and clears the key, so the
                        // column is saved as NULL.
                        this._DivisionFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Division");
                }
            }
        }

        [Association(Name = "Project_PickListGroup", Storage = "_Project", ThisKey = "ProjectFK", OtherKey = "ProjectPK", IsForeignKey = true)]
        public Project Project
        {
            get
            {
                return this._Project.Entity;
            }
            set
            {
                Project previousValue = this._Project.Entity;
                // Same sequence as Division, but against Project.PickListGroups and ProjectFK.
                if (((previousValue != value)
                            || (this._Project.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Project.Entity = null;
                        previousValue.PickListGroups.Remove(this);
                    }
                    this._Project.Entity = value;
                    if ((value != null))
                    {
                        value.PickListGroups.Add(this);
                        this._ProjectFK = value.ProjectPK;
                    }
                    else
                    {
                        this._ProjectFK = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Project");
                }
            }
        }

        //
        // CHANGE NOTIFICATION CODE
        //
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before a field changes so that a listener, such as the LINQ to SQL change
		/// tracker, can record the original state first.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// One shared instance with an empty property name serves every changing notification, so
		/// no allocation is made per change.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Called by the PickLists set on add; setting the child's PickListGroup lets that child's
		/// own setter update its reference and key.
		/// </summary>
		private void attach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.PickListGroup = this;
		}
		
		/// <summary>
		/// Called by the PickLists set on remove; clearing the child's reference detaches it from
		/// this group.
		/// </summary>
		private void detach_PickLists(PickList entity)
		{
			this.SendPropertyChanging();
			entity.PickListGroup = null;
		}

         /// <summary>
         /// Exposes the identity key under the name the base type uses; reading and writing it goes
         /// through PickListGroupPK, including its notifications.
         /// </summary>
         public override int Id
         {
             get
             {
                 return this.PickListGroupPK;
             }
             set
             {
                 this.PickListGroupPK = value;
             }
         }

         #region status
         /// <summary>
         /// Supplied by the caller to map each status to display text; nothing in this class fills
         /// it.
         /// </summary>
         public Dictionary<PickListGroupStatus, string> StatusDictionary { get; set; }

         public PickListGroupStatus Status
         {
             get
             {
                 // The cast does not check the value, so an integer with no matching
                 // PickListGroupStatus member passes through unchanged.
                 return (PickListGroupStatus)this.PickListGroupStatus;
             }
             set
             {
                 this.PickListGroupStatus = (int)value;
             }
         }

         public string StatusText
         {
             get
             {
                 // Returns an empty string when no dictionary has been supplied; if the dictionary
                 // lacks the current status, the indexer throws KeyNotFoundException.
                 if (StatusDictionary != null)
                     return StatusDictionary[this.Status];
                 else
                     return "";
             }
         }
         #endregion
 
         /// <summary>
         /// Sums TotalWeight over the given list, which can differ from both PickLists and
         /// PickListList. For example, items weighing 12.5 and 7.25 give 19.75. An empty list gives
         /// 0.
         /// </summary>
         public static void CalculateTotalWeight(PickListGroup pickListGroup, List<PickList> items)
         {
             decimal totalWeight = 0;
             foreach (var pl in items)
             {
                 totalWeight += pl.TotalWeight;
             }

             // The total is written and IsChanged set only when the sum differs; a group already
             // at 19.75 is left untouched.
             if (pickListGroup.TotalWeight != totalWeight)
             {
                 pickListGroup.TotalWeight = totalWeight;
                 pickListGroup.IsChanged = true;
             }
         }

         #region Lists and Collections

         /// <summary>
         /// Working copy of the children for editing, plus the items removed from it, kept apart
         /// from the PickLists EntitySet.
         /// </summary>
         private ObservableCollection<PickList> _pickListList = new ObservableCollection<PickList>();
         private ObservableCollection<PickList> _deletedPickListList = new ObservableCollection<PickList>();

         public ObservableCollection<PickList> PickListList
         {
             get { return _pickListList; }
             // Replacing the list also starts a fresh empty deleted list, so earlier deletions are
             // dropped. Setting null also nulls DeletedPickListList, after which Add, Replace and
             // Delete throw NullReferenceException.
             set
             {
                 _pickListList = value;

                 if (_pickListList != null)
                 {
                     _deletedPickListList = new ObservableCollection<PickList>();
                 }
                 else
                 {
                     _deletedPickListList = null;
                 }
             }
         }

         public ObservableCollection<PickList> DeletedPickListList
         {
             get { return _deletedPickListList; }
         }

         /// <summary>
         /// Adds to the working list only; the PickLists EntitySet is not touched.
         /// </summary>
         public void AddPickList(PickList pickList)
         {
             PickListList.Add(pickList);
         }

         public void ReplacePickList(PickList oldPickList, PickList newPickList)
         {
             // oldPickList must be in PickListList; otherwise IndexOf returns -1 and RemoveAt
             // throws ArgumentOutOfRangeException.
             var position = PickListList.IndexOf(oldPickList);
             PickListList.RemoveAt(position);

             // An item whose Id is 0 is also taken out of the PickLists set, which through
             // detach_PickLists clears its PickListGroup.
             if (oldPickList.Id == 0 && PickLists != null)
             {
                 PickLists.Remove(oldPickList);
             }

             // Inserting at the saved index keeps the replacement where the old item was; for
             // example, replacing the item at index 2 of 5 leaves the new item at index 2.
             PickListList.Insert(position, newPickList);
         }

         public void DeletePickList(PickList pickList)
         {
             // The item is recorded as deleted whether or not it was in PickListList; Remove just
             // returns false if it was absent.
             DeletedPickListList.Add(pickList);
             PickListList.Remove(pickList);

             // As in ReplacePickList, an item with Id 0 is also removed from the PickLists set,
             // which detaches it from this group.
             if (pickList.Id == 0 && PickLists != null)
             {
                 PickLists.Remove(pickList);
             }
         }

         #endregion
     }
}
