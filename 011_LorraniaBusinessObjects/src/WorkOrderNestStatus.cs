/*
 * Maps one row of dbo.WorkOrderNestStatus, a code and a description, to an entity that LINQ to SQL
 * can track, and holds the status's side of two one-to-many links, to nests and to programs. Each
 * scalar setter acts only on a real change and always runs in the same order: partial hook,
 * PropertyChanging, field write, PropertyChanged, partial hook. The two child sets call back into
 * this class whenever an item is added or removed. Those callbacks set the child's back reference,
 * so both ends of each link stay in step.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
	///<Summary>
	///WorkOrderNestStatus
	///</Summary>
	[Table(Name="dbo.WorkOrderNestStatus")]
	public partial class WorkOrderNestStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name is raised before every change, so
		/// subscribers learn only that this entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _WorkOrderNestStatusPK;

		private string _Code;

		private string _Description;

		private Binary _LastAccess;

		private EntitySet<WorkOrderNest> _WorkOrderNests;

		private EntitySet<WorkOrderProgram> _WorkOrderPrograms;

		public WorkOrderNestStatus()
		{
			// The add and remove callbacks are wired before OnCreated runs, so any hook body
			// already sees live sets.
			_WorkOrderNests = new EntitySet<WorkOrderNest>(this.attach_WorkOrderNests, this.detach_WorkOrderNests);

			_WorkOrderPrograms = new EntitySet<WorkOrderProgram>(this.attach_WorkOrderPrograms, this.detach_WorkOrderPrograms);

			OnCreated();
		}

		///<Summary>
		///PK, Not Null, Auto Increment 
		///</Summary>
		[Column(Storage="_WorkOrderNestStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int WorkOrderNestStatusPK
		{
			get
			{
				return this._WorkOrderNestStatusPK;
			}
			set
			{
				// Assigning the value already held raises no events and runs no hooks.
				if ((this._WorkOrderNestStatusPK != value))
				{
					this.OnWorkOrderNestStatusPKChanging(value);
					// Raised before the field write, so a listener still sees the old value when
					// it is notified.
					this.SendPropertyChanging();
					this._WorkOrderNestStatusPK = value;
					this.SendPropertyChanged("WorkOrderNestStatusPK");
					this.OnWorkOrderNestStatusPKChanged();
				}

			}
		}

		///<Summary>
		///Not Null
		///</Summary>
		[Column(Storage="_Code", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}

			}
		}

		///<Summary>
		///Not Null
		///</Summary>
		[Column(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}

			}
		}

		///<Summary>
		///Not Primary Key, Not Null, System 
		///</Summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
		{
			// Filled from the database rowversion and refreshed after every insert and update. As
			// the version column, it is the value LINQ to SQL compares to detect concurrent edits,
			// which is why every other column opts out with UpdateCheck.Never.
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

		[Association(Name="WorkOrderNestStatus_WorkOrderNest", Storage="_WorkOrderNests", ThisKey="WorkOrderNestStatusPK", OtherKey="WorkOrderNestStatusFK")]
		public EntitySet<WorkOrderNest> WorkOrderNests
		{
			get
			{
				return this._WorkOrderNests;
			}
			set
			{
				// Assign swaps the set's contents, so each removed item passes through the detach
				// callback and each new item through the attach callback.
				this._WorkOrderNests.Assign(value);
			}
		}

		[Association(Name="WorkOrderNestStatus_WorkOrderProgram", Storage="_WorkOrderPrograms", ThisKey="WorkOrderNestStatusPK", OtherKey="WorkOrderNestStatusFK")]
		public EntitySet<WorkOrderProgram> WorkOrderPrograms
		{
			get
			{
				return this._WorkOrderPrograms;
			}
			set
			{
				this._WorkOrderPrograms.Assign(value);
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_WorkOrderNests(WorkOrderNest entity)
		{
			// Marks this status as changing, then moves the nest here through the nest's own
			// WorkOrderNestStatus setter, which also copies this PK into the nest's foreign key.
			this.SendPropertyChanging();
			entity.WorkOrderNestStatus = this;
		}

		private void detach_WorkOrderNests(WorkOrderNest entity)
		{
			this.SendPropertyChanging();
			// Clearing the back reference also sets the nest's WorkOrderNestStatusFK to null.
			entity.WorkOrderNestStatus = null;
		}

		private void attach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderNestStatus = this;
		}

		private void detach_WorkOrderPrograms(WorkOrderProgram entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrderNestStatus = null;
		}

		#region Facade
		/// <summary>
		/// Id is a wrapper around WorkOrderNestStatusPK and this should be used instead of 
		///  the PK when possible.  the Xaml file does not support binding to a property with a 
		///  different name.  
		/// </summary>
		public override int Id
		{
		   // Reads and writes go through the PK property, so change events and hooks fire just as
		   // they do for a direct PK write.
		   get { return this.WorkOrderNestStatusPK; }
		   set { this.WorkOrderNestStatusPK = value; }
		}

		#endregion

		#region Extensibility Method Definitions
		/// <summary>
		/// Hooks with no body elsewhere in the partial class turn their calls into no-ops.
		/// </summary>
		partial void OnCreated();
		partial void OnWorkOrderNestStatusPKChanged();
		partial void OnWorkOrderNestStatusPKChanging(int value);
		partial void OnCodeChanged();
		partial void OnCodeChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnLastAccessChanged();
		partial void OnLastAccessChanging(Binary value);
		#endregion
	}
}
