/*
 * Maps one row of dbo.OperationFormula to an object that LINQ to SQL can track and save. Each
 * column setter does nothing on an equal value; otherwise it calls its partial hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged, then calls the Changed hook, so the
 * change tracker sees every edit. Five EntitySets hold the rows that point back at this formula
 * through run or setup keys, and their attach and detach callbacks set or clear the back-reference
 * on each child. The type reference keeps its foreign key and the type's own collection in step.
 * Beside the mapped data, an unmapped ObservableCollection of variables is edited through Add,
 * Replace and Delete, and deleted entries are recorded in a second list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
    [Table(Name="dbo.OperationFormula")]
	public partial class OperationFormula : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so PropertyChanging never says which
		/// property is about to change and no allocation happens per call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OperationFormulaPK;
		
		private System.Nullable<int> _OperationFormulaTypeFK;
		
		private System.Nullable<int> _PictureFK;
		
		private string _Name;
		
		private string _Formula;
		
		/// <summary>
		/// Row version kept by the database; it is the only column marked IsVersion, and every
		/// other column has UpdateCheck.Never, so concurrency conflicts on update are found through
		/// this value alone.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Unsuffixed sets follow RunFormulaFK and the sets ending in 1 follow SetupFormulaFK, per
		/// their Association attributes below.
		/// </summary>
		private EntitySet<Operation> _Operations;
		
		private EntitySet<Operation> _Operations1;
		
		private EntitySet<OperationFormulaVariable> _OperationFormulaVariables;
		
		private EntitySet<QuoteAssembly> _QuoteAssemblies;
		
		private EntitySet<QuoteAssembly> _QuoteAssemblies1;
		
		/// <summary>
		/// Stays empty until the type is loaded or assigned; the foreign key setter checks this
		/// state.
		/// </summary>
		private EntityRef<OperationFormulaType> _OperationFormulaType;

        #region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnOperationFormulaPKChanging(int value);
		partial void OnOperationFormulaPKChanged();
		partial void OnOperationFormulaTypeFKChanging(System.Nullable<int> value);
		partial void OnOperationFormulaTypeFKChanged();
		partial void OnPictureFKChanging(System.Nullable<int> value);
		partial void OnPictureFKChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnFormulaChanging(string value);
		partial void OnFormulaChanged();
		partial void OnLastAccessChanging(System.Data.Linq.Binary value);
		partial void OnLastAccessChanged();
		#endregion

        /// <summary>
        /// Each EntitySet is given attach and detach callbacks, so adding a child to a set points
        /// the child back at this formula and removing it clears that link; OnCreated runs last,
        /// after all sets exist.
        /// </summary>
        public OperationFormula()
		{
			_Operations = new EntitySet<Operation>(new Action<Operation>(attach_Operations), new Action<Operation>(detach_Operations));
            _Operations1 = new EntitySet<Operation>(new Action<Operation>(attach_Operations1), new Action<Operation>(detach_Operations1));
            _OperationFormulaVariables = new EntitySet<OperationFormulaVariable>(new Action<OperationFormulaVariable>(attach_OperationFormulaVariables), new Action<OperationFormulaVariable>(detach_OperationFormulaVariables));
            _QuoteAssemblies = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies), new Action<QuoteAssembly>(detach_QuoteAssemblies));
            _QuoteAssemblies1 = new EntitySet<QuoteAssembly>(new Action<QuoteAssembly>(attach_QuoteAssemblies1), new Action<QuoteAssembly>(detach_QuoteAssemblies1));
            _OperationFormulaType = default(EntityRef<OperationFormulaType>);

			OnCreated();
		}

        /// <summary>
        /// The key is an identity column: it stays 0 until an insert, after which AutoSync.OnInsert
        /// copies the generated value back; Replace and Delete below treat Id 0 as not yet
        /// inserted.
        /// </summary>
        [Column(Storage="_OperationFormulaPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int OperationFormulaPK
		{
			get
			{
				return this._OperationFormulaPK;
			}
			set
			{
				if ((this._OperationFormulaPK != value))
				{
					this.OnOperationFormulaPKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaPK = value;
					this.SendPropertyChanged("OperationFormulaPK");
					this.OnOperationFormulaPKChanged();
				}
			}
		}
		
        [Column(Storage="_OperationFormulaTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OperationFormulaTypeFK
		{
			get
			{
				return this._OperationFormulaTypeFK;
			}
			set
			{
				if ((this._OperationFormulaTypeFK != value))
				{
					// Once the type reference has been loaded or assigned, the raw key can no
					// longer be set and this throws; change the type through the
					// OperationFormulaType property instead.
					if (this._OperationFormulaType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOperationFormulaTypeFKChanging(value);
					this.SendPropertyChanging();
					this._OperationFormulaTypeFK = value;
					this.SendPropertyChanged("OperationFormulaTypeFK");
					this.OnOperationFormulaTypeFKChanged();
				}
			}
		}

        [Column(Storage="_PictureFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PictureFK
		{
			get
			{
				return this._PictureFK;
			}
			set
			{
				if ((this._PictureFK != value))
				{
					this.OnPictureFKChanging(value);
					this.SendPropertyChanging();
					this._PictureFK = value;
					this.SendPropertyChanged("PictureFK");
					this.OnPictureFKChanged();
				}
			}
		}
		
        [Column(Storage="_Name", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
        [Column(Storage="_Formula", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Formula
		{
			get
			{
				return this._Formula;
			}
			set
			{
				if ((this._Formula != value))
				{
					this.OnFormulaChanging(value);
					this.SendPropertyChanging();
					this._Formula = value;
					this.SendPropertyChanged("Formula");
					this.OnFormulaChanged();
				}
			}
		}
		
        /// <summary>
        /// AutoSync.Always reads the new row version back after both inserts and updates.
        /// </summary>
        [Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnLastAccessChanging(value);
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
					this.OnLastAccessChanged();
				}
			}
		}
		
		[Association(Name="OperationFormula_Operation", Storage="_Operations", ThisKey="OperationFormulaPK", OtherKey="RunFormulaFK")]
		public EntitySet<Operation> Operations
		{
			get
			{
				return this._Operations;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet instead of swapping in a
				// new object, so the callbacks wired in the constructor stay in place.
				this._Operations.Assign(value);
			}
		}
		
		[Association(Name="OperationFormula_Operation1", Storage="_Operations1", ThisKey="OperationFormulaPK", OtherKey="SetupFormulaFK")]
		public EntitySet<Operation> Operations1
		{
			get
			{
				return this._Operations1;
			}
			set
			{
				this._Operations1.Assign(value);
			}
		}
		
		[Association(Name="OperationFormula_OperationFormulaVariable", Storage="_OperationFormulaVariables", ThisKey="OperationFormulaPK", OtherKey="OperationFormulaFK")]
		public EntitySet<OperationFormulaVariable> OperationFormulaVariables
		{
			get
			{
				return this._OperationFormulaVariables;
			}
			set
			{
				this._OperationFormulaVariables.Assign(value);
			}
		}
		
		[Association(Name="OperationFormula_QuoteAssembly", Storage="_QuoteAssemblies", ThisKey="OperationFormulaPK", OtherKey="RunFormulaFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get
			{
				return this._QuoteAssemblies;
			}
			set
			{
				this._QuoteAssemblies.Assign(value);
			}
		}
		
		[Association(Name="OperationFormula_QuoteAssembly1", Storage="_QuoteAssemblies1", ThisKey="OperationFormulaPK", OtherKey="SetupFormulaFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies1
		{
			get
			{
				return this._QuoteAssemblies1;
			}
			set
			{
				this._QuoteAssemblies1.Assign(value);
			}
		}
		
		[Association(Name="OperationFormulaType_OperationFormula", Storage="_OperationFormulaType", ThisKey="OperationFormulaTypeFK", OtherKey="OperationFormulaTypePK", IsForeignKey=true)]
		public OperationFormulaType OperationFormulaType
		{
			get
			{
				return this._OperationFormulaType.Entity;
			}
			set
			{
				OperationFormulaType previousValue = this._OperationFormulaType.Entity;
				// Also runs when nothing is loaded or assigned yet, even if the value matches, so
				// the first assignment always marks the reference as set.
				if (((previousValue != value) 
							|| (this._OperationFormulaType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old type's collection drops this
						// formula, so anything that removal sets on this side already finds it
						// null and does not loop back.
						this._OperationFormulaType.Entity = null;
						previousValue.OperationFormulas.Remove(this);
					}
					// Example: moving from type A to type B takes this formula out of
					// A.OperationFormulas, adds it to B.OperationFormulas and sets the key to B's
					// OperationFormulaTypePK; assigning null sets the key to null.
					this._OperationFormulaType.Entity = value;
					if ((value != null))
					{
						value.OperationFormulas.Add(this);
						// The field is written directly, bypassing the key setter, so its
						// exception check and key change events are skipped; only
						// OperationFormulaType is reported as changed.
						this._OperationFormulaTypeFK = value.OperationFormulaTypePK;
					}
					else
					{
						this._OperationFormulaTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationFormulaType");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners are told only that this entity is about to change, never which property.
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

        /// <summary>
        /// PropertyChanging is raised on this formula first, so the tracker records it before the
        /// child's reference moves.
        /// </summary>
        private void attach_Operations(Operation entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula = this;
		}
		
		private void detach_Operations(Operation entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula = null;
		}
		
		/// <summary>
		/// Sets the child's OperationFormula1, the counterpart of the setup-keyed set, rather than
		/// OperationFormula.
		/// </summary>
		private void attach_Operations1(Operation entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula1 = this;
		}
		
		private void detach_Operations1(Operation entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula1 = null;
		}
		
		private void attach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula = this;
		}
		
		private void detach_OperationFormulaVariables(OperationFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula = null;
		}
		
		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula = this;
		}
		
		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula = null;
		}
		
		private void attach_QuoteAssemblies1(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula1 = this;
		}
		
		private void detach_QuoteAssemblies1(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.OperationFormula1 = null;
		}

        /// <summary>
        /// Lets code working through BusinessEntityBase read and write the primary key as Id.
        /// </summary>
        public override int Id
        {
            get { return OperationFormulaPK; }
            set { OperationFormulaPK = value; }
        }

        /// <summary>
        /// Unmapped working list, kept apart from the OperationFormulaVariables EntitySet; it
        /// starts empty, and Add, Replace and Delete only touch this list and, for entries with Id
        /// 0, the EntitySet.
        /// </summary>
        private ObservableCollection<OperationFormulaVariable> _operationFormulaVariableList = new ObservableCollection<OperationFormulaVariable>();
        public ObservableCollection<OperationFormulaVariable> OperationFormulaVariableList
        {
            get
            {
                return _operationFormulaVariableList;
            }
            set
            {
                // Assigning a list always starts a fresh, empty deleted list, so earlier deletions
                // are forgotten; assigning null also makes the deleted list null, and Add, Replace
                // and Delete all need a non-null list.
                _operationFormulaVariableList = value;
                if (_operationFormulaVariableList != null)
                {
                    _deletedOperationFormulaVariableList = new ObservableCollection<OperationFormulaVariable>();
                }
                else
                {
                    _deletedOperationFormulaVariableList = null;
                }
            }
        }

        /// <summary>
        /// Read-only from outside; only DeleteOperationFormulaVariable fills it.
        /// </summary>
        private ObservableCollection<OperationFormulaVariable> _deletedOperationFormulaVariableList = new ObservableCollection<OperationFormulaVariable>();
        public ObservableCollection<OperationFormulaVariable> DeletedOperationFormulaVariableList
        {
            get
            {
                return _deletedOperationFormulaVariableList;
            }
        }

        public void AddOperationFormulaVariable(OperationFormulaVariable operationFormulaVariable)
        {
            // Only the working list changes; the EntitySet is not touched.
            OperationFormulaVariableList.Add(operationFormulaVariable);
        }

        public void ReplaceOperationFormulaVariable(OperationFormulaVariable oldOperationFormulaVariable, OperationFormulaVariable newOperationFormulaVariable)
        {
            // The old entry must be in the list: IndexOf then returns -1 and RemoveAt throws
            // ArgumentOutOfRangeException. Example: list [a, b, c], replace b with d gives index
            // 1, then [a, c], then [a, d, c].
            int operationFormulaVariableIndex = OperationFormulaVariableList.IndexOf(oldOperationFormulaVariable);
            OperationFormulaVariableList.RemoveAt(operationFormulaVariableIndex);

            // An entry with Id 0 is also taken out of the EntitySet, whose detach callback clears
            // its OperationFormula; the replaced entry is never put in the deleted list.
            if (oldOperationFormulaVariable.Id == 0 && OperationFormulaVariables != null)
            {
                OperationFormulaVariables.Remove(oldOperationFormulaVariable);
            }

            OperationFormulaVariableList.Insert(operationFormulaVariableIndex, newOperationFormulaVariable);
        }

        public void DeleteOperationFormulaVariable(OperationFormulaVariable operationFormulaVariable)
        {
            // Recorded as deleted before removal, and recorded even if the entry was never in the
            // list, since Remove then just returns false.
            DeletedOperationFormulaVariableList.Add(operationFormulaVariable);
            OperationFormulaVariableList.Remove(operationFormulaVariable);

            // Only entries with Id 0 leave the EntitySet here; an entry with a nonzero Id stays in
            // the EntitySet and is kept only in the deleted list.
            if (operationFormulaVariable.Id == 0 && OperationFormulaVariables != null)
            {
                OperationFormulaVariables.Remove(operationFormulaVariable);
            }
        } 
	}
}
