/*
 * Maps rows of the dbo.ReminderType table to objects that LINQ to SQL can track and edit. Each
 * column property keeps its value in a private field. When the incoming value differs, the setter
 * raises PropertyChanging before the write and PropertyChanged with the property name after it.
 * Six EntitySet collections hold the MachineMaintenanceReminder rows that point at this reminder
 * type through six different foreign key columns. Each set's attach and detach callbacks keep the
 * child's matching back-reference in step. Concurrency is checked only through the LastAccess
 * rowversion, because every other column is marked UpdateCheck.Never.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReminderType")]
	public class ReminderType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// raising it allocates nothing. Listeners therefore learn that the object is about to
		/// change, but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ReminderTypePK;

		private string _Code;
		
		private string _Name;
		
		private string _Description;
		
		private string _Notes;
		
		/// <summary>
		/// Stored as a nullable int, so a row with no value in this column reads back as null
		/// rather than 0.
		/// </summary>
		private System.Nullable<int> _ReminderFlags;
		
		private System.Nullable<int> _ReminderFlagsProgress;
		
		private string _ReminderTarget1;
		
		private string _ReminderTarget2;
		
		private string _ReminderTarget3;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each of these six sets gathers the reminders whose own foreign key column holds this
		/// ReminderTypePK. The numeric suffix of the set matches the suffix of the back-reference
		/// property that its callbacks set on the child.
		/// </summary>
		private EntitySet<MachineMaintenanceReminder> _MachineMaintenanceReminders;
		
		private EntitySet<MachineMaintenanceReminder> _MachineMaintenanceReminders1;
		
		private EntitySet<MachineMaintenanceReminder> _MachineMaintenanceReminders2;
		
		private EntitySet<MachineMaintenanceReminder> _MachineMaintenanceReminders3;
		
		private EntitySet<MachineMaintenanceReminder> _MachineMaintenanceReminders4;
		
		private EntitySet<MachineMaintenanceReminder> _MachineMaintenanceReminders5;
		
		public ReminderType()
		{
			// The attach and detach delegates run whenever an entity is added to or removed from
			// the set. This is what keeps both ends of each association consistent without callers
			// setting them by hand.
			this._MachineMaintenanceReminders = new EntitySet<MachineMaintenanceReminder>(new Action<MachineMaintenanceReminder>(this.attach_MachineMaintenanceReminders), new Action<MachineMaintenanceReminder>(this.detach_MachineMaintenanceReminders));
			this._MachineMaintenanceReminders1 = new EntitySet<MachineMaintenanceReminder>(new Action<MachineMaintenanceReminder>(this.attach_MachineMaintenanceReminders1), new Action<MachineMaintenanceReminder>(this.detach_MachineMaintenanceReminders1));
			this._MachineMaintenanceReminders2 = new EntitySet<MachineMaintenanceReminder>(new Action<MachineMaintenanceReminder>(this.attach_MachineMaintenanceReminders2), new Action<MachineMaintenanceReminder>(this.detach_MachineMaintenanceReminders2));
			this._MachineMaintenanceReminders3 = new EntitySet<MachineMaintenanceReminder>(new Action<MachineMaintenanceReminder>(this.attach_MachineMaintenanceReminders3), new Action<MachineMaintenanceReminder>(this.detach_MachineMaintenanceReminders3));
			this._MachineMaintenanceReminders4 = new EntitySet<MachineMaintenanceReminder>(new Action<MachineMaintenanceReminder>(this.attach_MachineMaintenanceReminders4), new Action<MachineMaintenanceReminder>(this.detach_MachineMaintenanceReminders4));
			this._MachineMaintenanceReminders5 = new EntitySet<MachineMaintenanceReminder>(new Action<MachineMaintenanceReminder>(this.attach_MachineMaintenanceReminders5), new Action<MachineMaintenanceReminder>(this.detach_MachineMaintenanceReminders5));
		}

		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert reads it back
		/// into the field after SubmitChanges. A new object therefore holds 0 until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ReminderTypePK
		{
			get
			{
				return this._ReminderTypePK;
			}
			set
			{
				// Events fire only on a real change: assigning the same value again raises
				// nothing, and the object is not marked as modified.
				if ((this._ReminderTypePK != value))
				{
					// PropertyChanging must come before the field write so the change tracker can
					// capture the original value while it is still in place.
					this.SendPropertyChanging();
					this._ReminderTypePK = value;
					this.SendPropertyChanged("ReminderTypePK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderFlags", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ReminderFlags
		{
			get
			{
				return this._ReminderFlags;
			}
			set
			{
				// The comparison is lifted for nullable values: null compared with null counts as
				// equal, and null compared with 0 counts as different, so clearing a value does
				// raise the events.
				if ((this._ReminderFlags != value))
				{
					this.SendPropertyChanging();
					this._ReminderFlags = value;
					this.SendPropertyChanged("ReminderFlags");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderFlagsProgress", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ReminderFlagsProgress
		{
			get
			{
				return this._ReminderFlagsProgress;
			}
			set
			{
				if ((this._ReminderFlagsProgress != value))
				{
					this.SendPropertyChanging();
					this._ReminderFlagsProgress = value;
					this.SendPropertyChanged("ReminderFlagsProgress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderTarget1", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string ReminderTarget1
		{
			get
			{
				return this._ReminderTarget1;
			}
			set
			{
				if ((this._ReminderTarget1 != value))
				{
					this.SendPropertyChanging();
					this._ReminderTarget1 = value;
					this.SendPropertyChanged("ReminderTarget1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderTarget2", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string ReminderTarget2
		{
			get
			{
				return this._ReminderTarget2;
			}
			set
			{
				if ((this._ReminderTarget2 != value))
				{
					this.SendPropertyChanging();
					this._ReminderTarget2 = value;
					this.SendPropertyChanged("ReminderTarget2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReminderTarget3", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string ReminderTarget3
		{
			get
			{
				return this._ReminderTarget3;
			}
			set
			{
				if ((this._ReminderTarget3 != value))
				{
					this.SendPropertyChanging();
					this._ReminderTarget3 = value;
					this.SendPropertyChanged("ReminderTarget3");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this rowversion the optimistic concurrency token, and AutoSync.Always
		/// refreshes it after every insert and update. An update whose stored version no longer
		/// matches the row fails with a conflict rather than overwriting newer data.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Holds reminders whose BeforeTaskDueReminderFK equals this ReminderTypePK. Its callbacks
		/// set the child's ReminderType property.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder", Storage="_MachineMaintenanceReminders", ThisKey="ReminderTypePK", OtherKey="BeforeTaskDueReminderFK")]
		public EntitySet<MachineMaintenanceReminder> MachineMaintenanceReminders
		{
			get
			{
				return this._MachineMaintenanceReminders;
			}
			set
			{
				// Assign replaces the set's contents instead of the field, so the property never
				// returns null. Removed and added items pass through the detach and attach
				// callbacks.
				this._MachineMaintenanceReminders.Assign(value);
			}
		}
		
		/// <summary>
		/// Links through BeforeTaskReminderFK, and its callbacks set ReminderType1 on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder1", Storage="_MachineMaintenanceReminders1", ThisKey="ReminderTypePK", OtherKey="BeforeTaskReminderFK")]
		public EntitySet<MachineMaintenanceReminder> MachineMaintenanceReminders1
		{
			get
			{
				return this._MachineMaintenanceReminders1;
			}
			set
			{
				this._MachineMaintenanceReminders1.Assign(value);
			}
		}
		
		/// <summary>
		/// Links through TaskDuedReminderFK, and its callbacks set ReminderType2 on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder2", Storage="_MachineMaintenanceReminders2", ThisKey="ReminderTypePK", OtherKey="TaskDuedReminderFK")]
		public EntitySet<MachineMaintenanceReminder> MachineMaintenanceReminders2
		{
			get
			{
				return this._MachineMaintenanceReminders2;
			}
			set
			{
				this._MachineMaintenanceReminders2.Assign(value);
			}
		}
		
		/// <summary>
		/// Links through TaskEndedReminderFK, and its callbacks set ReminderType3 on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder3", Storage="_MachineMaintenanceReminders3", ThisKey="ReminderTypePK", OtherKey="TaskEndedReminderFK")]
		public EntitySet<MachineMaintenanceReminder> MachineMaintenanceReminders3
		{
			get
			{
				return this._MachineMaintenanceReminders3;
			}
			set
			{
				this._MachineMaintenanceReminders3.Assign(value);
			}
		}
		
		/// <summary>
		/// Links through TaskPassedDueReminderFK, and its callbacks set ReminderType4 on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder4", Storage="_MachineMaintenanceReminders4", ThisKey="ReminderTypePK", OtherKey="TaskPassedDueReminderFK")]
		public EntitySet<MachineMaintenanceReminder> MachineMaintenanceReminders4
		{
			get
			{
				return this._MachineMaintenanceReminders4;
			}
			set
			{
				this._MachineMaintenanceReminders4.Assign(value);
			}
		}
		
		/// <summary>
		/// Links through TaskStartedReminderFK, and its callbacks set ReminderType5 on the child.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReminderType_MachineMaintenanceReminder5", Storage="_MachineMaintenanceReminders5", ThisKey="ReminderTypePK", OtherKey="TaskStartedReminderFK")]
		public EntitySet<MachineMaintenanceReminder> MachineMaintenanceReminders5
		{
			get
			{
				return this._MachineMaintenanceReminders5;
			}
			set
			{
				this._MachineMaintenanceReminders5.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// The null check skips raising the event when nobody has subscribed, which would
			// otherwise throw.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event-args object is built on each call because, unlike the changing event, it
		/// carries the specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this parent first, then points the child's back-reference
		/// here. The child's own setter is expected to update its foreign key column to match.
		/// </summary>
		private void attach_MachineMaintenanceReminders(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType = this;
		}
		
		/// <summary>
		/// Clearing the child's back-reference to null detaches it from this type through the
		/// BeforeTaskDueReminderFK association.
		/// </summary>
		private void detach_MachineMaintenanceReminders(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType = null;
		}
		
		private void attach_MachineMaintenanceReminders1(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType1 = this;
		}
		
		private void detach_MachineMaintenanceReminders1(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType1 = null;
		}
		
		private void attach_MachineMaintenanceReminders2(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType2 = this;
		}
		
		private void detach_MachineMaintenanceReminders2(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType2 = null;
		}
		
		private void attach_MachineMaintenanceReminders3(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType3 = this;
		}
		
		private void detach_MachineMaintenanceReminders3(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType3 = null;
		}
		
		private void attach_MachineMaintenanceReminders4(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType4 = this;
		}
		
		private void detach_MachineMaintenanceReminders4(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType4 = null;
		}
		
		private void attach_MachineMaintenanceReminders5(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType5 = this;
		}
		
		private void detach_MachineMaintenanceReminders5(MachineMaintenanceReminder entity)
		{
			this.SendPropertyChanging();
			entity.ReminderType5 = null;
		}

		/// <summary>
		/// Exposes the primary key under the base class's common Id name.
		/// </summary>
		public override int Id
		{
			get { return _ReminderTypePK; }
			// Writes the field directly, so setting Id raises neither change event, unlike setting
			// ReminderTypePK.
			set { _ReminderTypePK = value; }
		}

	}
}
