/*
 * Maps rows of dbo.EmploymentType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.EmploymentType")]
	public partial class EmploymentType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty name serves every Changing notification of this
		/// entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _EmploymentTypePK;
		private string _Name;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<EmploymentTypeAccrual> _EmploymentTypeAccruals;

		public EmploymentType()
		{
			// The attach and detach callbacks keep both sides in step: adding an accrual to the
			// set points its EmploymentType at this instance, and removing it sets that reference
			// to null.
			_EmploymentTypeAccruals = new EntitySet<EmploymentTypeAccrual>(new Action<EmploymentTypeAccrual>(attach_EmploymentTypeAccruals), new Action<EmploymentTypeAccrual>(detach_EmploymentTypeAccruals));
		}

		/// <summary>
		/// The key is generated by the database IDENTITY and copied back after an insert, so it
		/// stays 0 until the row is saved.
		/// </summary>
		[Column(Storage = "_EmploymentTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int EmploymentTypePK
		{
			get { return _EmploymentTypePK; }
			set { if (_EmploymentTypePK != value) { SendPropertyChanging(); _EmploymentTypePK = value; SendPropertyChanged("EmploymentTypePK"); } }
		}

		/// <summary>
		/// The column is NVarChar(50), and UpdateCheck.Never leaves Name out of the concurrency
		/// check; LastAccess alone detects conflicting updates.
		/// </summary>
		[Column(Storage = "_Name", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Name
		{
			get { return _Name; }
			set { if (_Name != value) { SendPropertyChanging(); _Name = value; SendPropertyChanged("Name"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(255)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// The association joins this EmploymentTypePK to the accrual's EmploymentTypeFK.
		/// </summary>
		[Association(Name = "EmploymentType_EmploymentTypeAccrual", Storage = "_EmploymentTypeAccruals", ThisKey = "EmploymentTypePK", OtherKey = "EmploymentTypeFK")]
		public EntitySet<EmploymentTypeAccrual> EmploymentTypeAccruals
		{
			get { return _EmploymentTypeAccruals; }
			// Assign replaces the contents of the existing EntitySet instead of the instance, so
			// the attach and detach callbacks run for the items that move in and out.
			set { _EmploymentTypeAccruals.Assign(value); }
		}

		/// <summary>
		/// These are the editable list of accruals and the list of accruals deleted from it, kept
		/// apart from the EntitySet.
		/// </summary>
		private ObservableCollection<EmploymentTypeAccrual> _employmentTypeAccrualList = new ObservableCollection<EmploymentTypeAccrual>();
		private ObservableCollection<EmploymentTypeAccrual> _deletedEmploymentTypeAccrualList = new ObservableCollection<EmploymentTypeAccrual>();
		public ObservableCollection<EmploymentTypeAccrual> EmploymentTypeAccrualList
		{
			get { return _employmentTypeAccrualList; }
			set
			{
				_employmentTypeAccrualList = value;
				// A new list starts with an empty deleted list, or null when the new list is null,
				// so deletions recorded against the previous list are dropped.
				_deletedEmploymentTypeAccrualList = value != null ? new ObservableCollection<EmploymentTypeAccrual>() : null;
			}
		}

		public ObservableCollection<EmploymentTypeAccrual> DeletedEmploymentTypeAccrualList
		{
			get { return _deletedEmploymentTypeAccrualList; }
		}

		/// <summary>
		/// The old accrual must be in the list; otherwise IndexOf gives -1 and RemoveAt throws. The
		/// replacement takes the same position: an accrual at index 2 is swapped for the new one at
		/// index 2.
		/// </summary>
		public void ReplaceEmploymentTypeAccrual(EmploymentTypeAccrual oldEmploymentTypeAccrual, EmploymentTypeAccrual newEmploymentTypeAccrual)
		{
			int index = EmploymentTypeAccrualList.IndexOf(oldEmploymentTypeAccrual);
			EmploymentTypeAccrualList.RemoveAt(index);
			// An accrual with Id 0 has no database key yet, so it is also dropped from the
			// EntitySet. A saved accrual stays in the EntitySet, and the replacement is not added
			// to it here.
			if (oldEmploymentTypeAccrual.Id == 0 && EmploymentTypeAccruals != null)
			{
				EmploymentTypeAccruals.Remove(oldEmploymentTypeAccrual);
			}
			EmploymentTypeAccrualList.Insert(index, newEmploymentTypeAccrual);
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_EmploymentTypeAccruals(EmploymentTypeAccrual entity)
		{
			// Changing is raised before the back-reference is set, so the tracker sees this entity
			// as touched when an accrual is attached.
			SendPropertyChanging();
			entity.EmploymentType = this;
		}

		private void detach_EmploymentTypeAccruals(EmploymentTypeAccrual entity)
		{
			SendPropertyChanging();
			entity.EmploymentType = null;
		}

		/// <summary>
		/// Writes to the base-class Id go through the notifying EmploymentTypePK setter.
		/// </summary>
		public override int Id
		{
			get { return EmploymentTypePK; }
			set { EmploymentTypePK = value; }
		}
	}
}
