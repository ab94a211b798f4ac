/*
 * Maps rows of dbo.MachineCategory for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.MachineCategory")]
	public partial class MachineCategory : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, static changing args with an empty property name. One instance serves every
		/// PropertyChanging raise on every MachineCategory.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _MachineCategoryPK;
		private string _Code;
		private string _Description;
		private string _Notes;
		private Binary _LastAccess;
		/// <summary>
		/// The Machine rows whose MachineCategoryFK equals this MachineCategoryPK.
		/// </summary>
		private EntitySet<Machine> _Machines;

		public MachineCategory()
		{
			// Creates the set once, with callbacks that keep each Machine's MachineCategory
			// reference matching its membership here.
			_Machines = new EntitySet<Machine>(new Action<Machine>(attach_Machines), new Action<Machine>(detach_Machines));
		}

		/// <summary>
		/// Identity key produced by the database. AutoSync.OnInsert fetches it back after insert,
		/// so an entity not yet saved reads 0.
		/// </summary>
		[Column(Storage = "_MachineCategoryPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int MachineCategoryPK
		{
			get { return _MachineCategoryPK; }
			// The guard skips both events when the value is unchanged. Otherwise the order is:
			// changing event, store, then changed event.
			set { if (_MachineCategoryPK != value) { SendPropertyChanging(); _MachineCategoryPK = value; SendPropertyChanged("MachineCategoryPK"); } }
		}

		/// <summary>
		/// Declared as NVarChar(50), half the 100 declared for Description and Notes.
		/// </summary>
		[Column(Storage = "_Code", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_Notes", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Notes
		{
			get { return _Notes; }
			// Same pattern as Code and Description: an equal string raises no events, and a
			// different one raises both.
			set { if (_Notes != value) { SendPropertyChanging(); _Notes = value; SendPropertyChanged("Notes"); } }
		}

		/// <summary>
		/// Rowversion set by the database on each write. IsVersion makes it the concurrency token,
		/// and AutoSync.Always refreshes it after inserts and updates.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// ThisKey MachineCategoryPK is matched against each Machine's MachineCategoryFK.
		/// </summary>
		[Association(Name = "MachineCategory_Machine", Storage = "_Machines", ThisKey = "MachineCategoryPK", OtherKey = "MachineCategoryFK")]
		public EntitySet<Machine> Machines
		{
			get { return _Machines; }
			// Loads the given machines into the existing set instead of replacing the field. The
			// constructor's callbacks therefore stay attached.
			set { _Machines.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// No-op without subscribers; otherwise it raises with the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds fresh args for each raise, so the changed event always carries the property name
		/// the setter passed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs on add. It raises changing on this category, then sets the machine's
		/// MachineCategory to this.
		/// </summary>
		private void attach_Machines(Machine entity)
		{
			SendPropertyChanging();
			entity.MachineCategory = this;
		}

		/// <summary>
		/// Runs on remove. It raises changing on this category, then sets the machine's
		/// MachineCategory to null.
		/// </summary>
		private void detach_Machines(Machine entity)
		{
			SendPropertyChanging();
			entity.MachineCategory = null;
		}

		/// <summary>
		/// Routes the base-class Id through MachineCategoryPK, so reads and writes behave exactly
		/// like the key property.
		/// </summary>
		public override int Id
		{
			get { return MachineCategoryPK; }
			set { MachineCategoryPK = value; }
		}
	}
}
