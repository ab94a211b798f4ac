/*
 * Maps one row of dbo.FiscalCalendar to an object that LINQ to SQL can query, track and save. Each
 * mapped property keeps its value in the private field named in its Storage setting. Every setter
 * follows the same path: compare, raise PropertyChanging, write the field, then raise
 * PropertyChanged with the property name. The change tracker relies on that order to snapshot old
 * values before the first edit. The two EntitySet collections hold child rows whose
 * FiscalCalendarFK points at this row, and their attach and detach callbacks keep each child's
 * back-reference in step with membership.
 */
namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Every property marked with ColumnAttribute maps to a column of this table. No Name is given,
	/// so each column takes the property's name.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FiscalCalendar")]
	public class FiscalCalendar : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so an edit allocates nothing here. The empty name tells listeners only that some
		/// property of this object is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 on a new object until an insert completes, because the database generates the
		/// identity value.
		/// </summary>
		private int _FiscalCalendarPK;
		
		private string _Description;
		
		/// <summary>
		/// Each of the thirteen periods is stored as a description plus two nullable dates. A
		/// period that is not in use can leave all three null. Nothing in this class checks that a
		/// period's start precedes its end, or that periods do not overlap.
		/// </summary>
		private string _Period1Description;
		
		private System.Nullable<System.DateTime> _Period1DateFrom;
		
		private System.Nullable<System.DateTime> _Period1DateTo;
		
		private string _Period2Description;
		
		private System.Nullable<System.DateTime> _Period2DateFrom;
		
		private System.Nullable<System.DateTime> _Period2DateTo;
		
		private string _Period3Description;
		
		private System.Nullable<System.DateTime> _Period3DateFrom;
		
		private System.Nullable<System.DateTime> _Period3DateTo;
		
		private string _Period4Description;
		
		private System.Nullable<System.DateTime> _Period4DateFrom;
		
		private System.Nullable<System.DateTime> _Period4DateTo;
		
		private string _Period5Description;
		
		private System.Nullable<System.DateTime> _Period5DateFrom;
		
		private System.Nullable<System.DateTime> _Period5DateTo;
		
		private string _Period6Description;
		
		private System.Nullable<System.DateTime> _Period6DateFrom;
		
		private System.Nullable<System.DateTime> _Period6DateTo;
		
		private string _Period7Description;
		
		private System.Nullable<System.DateTime> _Period7DateFrom;
		
		private System.Nullable<System.DateTime> _Period7DateTo;
		
		private string _Period8Description;
		
		private System.Nullable<System.DateTime> _Period8DateFrom;
		
		private System.Nullable<System.DateTime> _Period8DateTo;
		
		private string _Period9Description;
		
		private System.Nullable<System.DateTime> _Period9DateFrom;
		
		private System.Nullable<System.DateTime> _Period9DateTo;
		
		private string _Period10Description;
		
		private System.Nullable<System.DateTime> _Period10DateFrom;
		
		private System.Nullable<System.DateTime> _Period10DateTo;
		
		private string _Period11Description;
		
		private System.Nullable<System.DateTime> _Period11DateFrom;
		
		private System.Nullable<System.DateTime> _Period11DateTo;
		
		private string _Period12Description;
		
		private System.Nullable<System.DateTime> _Period12DateFrom;
		
		private System.Nullable<System.DateTime> _Period12DateTo;
		
		private string _Period13Description;
		
		private System.Nullable<System.DateTime> _Period13DateFrom;
		
		/// <summary>
		/// LINQ to SQL reaches these private fields through each column's Storage name, so a field
		/// renamed without updating that string breaks the mapping.
		/// </summary>
		private System.Nullable<System.DateTime> _Period13DateTo;
		
		/// <summary>
		/// Holds the rowversion bytes last read from the database. It stays null on an object that
		/// has not been inserted yet.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Created once in the constructor and never replaced, so the association getters never
		/// return null.
		/// </summary>
		private EntitySet<DivisionParameter> _DivisionParameters;
		
		private EntitySet<ItemMasterProductionSchedule> _ItemMasterProductionSchedules;

		/// <summary>
		/// Wires each EntitySet to this object's attach and detach callbacks. Adding a child to a
		/// collection then points the child back at this calendar, and removing it clears that
		/// reference.
		/// </summary>
		public FiscalCalendar()
		{
			this._DivisionParameters = new EntitySet<DivisionParameter>(new Action<DivisionParameter>(this.attach_DivisionParameters), new Action<DivisionParameter>(this.detach_DivisionParameters));
			this._ItemMasterProductionSchedules = new EntitySet<ItemMasterProductionSchedule>(new Action<ItemMasterProductionSchedule>(this.attach_ItemMasterProductionSchedules), new Action<ItemMasterProductionSchedule>(this.detach_ItemMasterProductionSchedules));
		}

		/// <summary>
		/// The column is IDENTITY and IsDbGenerated, so LINQ to SQL leaves it out of the INSERT.
		/// With AutoSync.OnInsert, it then copies the generated key into _FiscalCalendarPK through
		/// the storage field rather than this setter. UpdateCheck.Never keeps the key out of the
		/// concurrency comparison; LastAccess handles concurrency instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FiscalCalendarPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int FiscalCalendarPK
		{
			get
			{
				// When a row is loaded, LINQ to SQL writes the value straight into the Storage
				// field, so materializing an object raises no change events.
				return this._FiscalCalendarPK;
			}
			set
			{
				// Assigning the value already held returns without raising any event, so a
				// redundant write does not mark the entity as changed.
				if ((this._FiscalCalendarPK != value))
				{
					// PropertyChanging must fire before the field is written. The change tracker
					// copies the original values when it sees this event, so writing first would
					// make it record the new value as the original.
					this.SendPropertyChanging();
					this._FiscalCalendarPK = value;
					// The string must match the property name exactly, because bindings look up
					// the changed property by this name. A misspelling would stop their updates
					// without any error.
					this.SendPropertyChanged("FiscalCalendarPK");
				}
			}
		}
		
		/// <summary>
		/// Nothing here shortens or rejects a string longer than 100 characters; the database
		/// checks that limit only on submit. UpdateCheck.Never, used on every column of this class,
		/// leaves old column values out of the update's WHERE clause, so only the key and row
		/// version are compared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				// String != compares content ordinally. A value differing only in case counts as a
				// change, and null and an empty string also count as different.
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period1Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period1Description
		{
			get
			{
				return this._Period1Description;
			}
			set
			{
				if ((this._Period1Description != value))
				{
					this.SendPropertyChanging();
					this._Period1Description = value;
					this.SendPropertyChanged("Period1Description");
				}
			}
		}
		
		/// <summary>
		/// The nullable type lets an unset period boundary be stored as NULL rather than
		/// DateTime.MinValue. The SQL DateTime type cannot hold DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period1DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period1DateFrom
		{
			get
			{
				return this._Period1DateFrom;
			}
			set
			{
				// The lifted != treats two nulls as equal and null versus a date as different.
				// Clearing an already empty date raises nothing, while clearing a set date raises
				// both events.
				if ((this._Period1DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period1DateFrom = value;
					this.SendPropertyChanged("Period1DateFrom");
				}
			}
		}
		
		/// <summary>
		/// The same description, start and end pattern repeats for periods 2 to 13. A period added
		/// to the class would need its own field, column mapping, and setter with a matching name
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period1DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period1DateTo
		{
			get
			{
				return this._Period1DateTo;
			}
			set
			{
				if ((this._Period1DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period1DateTo = value;
					this.SendPropertyChanged("Period1DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period2Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period2Description
		{
			get
			{
				return this._Period2Description;
			}
			set
			{
				if ((this._Period2Description != value))
				{
					this.SendPropertyChanging();
					this._Period2Description = value;
					this.SendPropertyChanged("Period2Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period2DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period2DateFrom
		{
			get
			{
				return this._Period2DateFrom;
			}
			set
			{
				if ((this._Period2DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period2DateFrom = value;
					this.SendPropertyChanged("Period2DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period2DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period2DateTo
		{
			get
			{
				return this._Period2DateTo;
			}
			set
			{
				if ((this._Period2DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period2DateTo = value;
					this.SendPropertyChanged("Period2DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period3Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period3Description
		{
			get
			{
				return this._Period3Description;
			}
			set
			{
				if ((this._Period3Description != value))
				{
					this.SendPropertyChanging();
					this._Period3Description = value;
					this.SendPropertyChanged("Period3Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period3DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period3DateFrom
		{
			get
			{
				return this._Period3DateFrom;
			}
			set
			{
				if ((this._Period3DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period3DateFrom = value;
					this.SendPropertyChanged("Period3DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period3DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period3DateTo
		{
			get
			{
				return this._Period3DateTo;
			}
			set
			{
				if ((this._Period3DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period3DateTo = value;
					this.SendPropertyChanged("Period3DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period4Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period4Description
		{
			get
			{
				return this._Period4Description;
			}
			set
			{
				if ((this._Period4Description != value))
				{
					this.SendPropertyChanging();
					this._Period4Description = value;
					this.SendPropertyChanged("Period4Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period4DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period4DateFrom
		{
			get
			{
				return this._Period4DateFrom;
			}
			set
			{
				if ((this._Period4DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period4DateFrom = value;
					this.SendPropertyChanged("Period4DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period4DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period4DateTo
		{
			get
			{
				return this._Period4DateTo;
			}
			set
			{
				if ((this._Period4DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period4DateTo = value;
					this.SendPropertyChanged("Period4DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period5Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period5Description
		{
			get
			{
				return this._Period5Description;
			}
			set
			{
				if ((this._Period5Description != value))
				{
					this.SendPropertyChanging();
					this._Period5Description = value;
					this.SendPropertyChanged("Period5Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period5DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period5DateFrom
		{
			get
			{
				return this._Period5DateFrom;
			}
			set
			{
				if ((this._Period5DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period5DateFrom = value;
					this.SendPropertyChanged("Period5DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period5DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period5DateTo
		{
			get
			{
				return this._Period5DateTo;
			}
			set
			{
				if ((this._Period5DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period5DateTo = value;
					this.SendPropertyChanged("Period5DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period6Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period6Description
		{
			get
			{
				return this._Period6Description;
			}
			set
			{
				if ((this._Period6Description != value))
				{
					this.SendPropertyChanging();
					this._Period6Description = value;
					this.SendPropertyChanged("Period6Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period6DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period6DateFrom
		{
			get
			{
				return this._Period6DateFrom;
			}
			set
			{
				if ((this._Period6DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period6DateFrom = value;
					this.SendPropertyChanged("Period6DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period6DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period6DateTo
		{
			get
			{
				return this._Period6DateTo;
			}
			set
			{
				if ((this._Period6DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period6DateTo = value;
					this.SendPropertyChanged("Period6DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period7Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period7Description
		{
			get
			{
				return this._Period7Description;
			}
			set
			{
				if ((this._Period7Description != value))
				{
					this.SendPropertyChanging();
					this._Period7Description = value;
					this.SendPropertyChanged("Period7Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period7DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period7DateFrom
		{
			get
			{
				return this._Period7DateFrom;
			}
			set
			{
				if ((this._Period7DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period7DateFrom = value;
					this.SendPropertyChanged("Period7DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period7DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period7DateTo
		{
			get
			{
				return this._Period7DateTo;
			}
			set
			{
				if ((this._Period7DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period7DateTo = value;
					this.SendPropertyChanged("Period7DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period8Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period8Description
		{
			get
			{
				return this._Period8Description;
			}
			set
			{
				if ((this._Period8Description != value))
				{
					this.SendPropertyChanging();
					this._Period8Description = value;
					this.SendPropertyChanged("Period8Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period8DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period8DateFrom
		{
			get
			{
				return this._Period8DateFrom;
			}
			set
			{
				if ((this._Period8DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period8DateFrom = value;
					this.SendPropertyChanged("Period8DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period8DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period8DateTo
		{
			get
			{
				return this._Period8DateTo;
			}
			set
			{
				if ((this._Period8DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period8DateTo = value;
					this.SendPropertyChanged("Period8DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period9Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period9Description
		{
			get
			{
				return this._Period9Description;
			}
			set
			{
				if ((this._Period9Description != value))
				{
					this.SendPropertyChanging();
					this._Period9Description = value;
					this.SendPropertyChanged("Period9Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period9DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period9DateFrom
		{
			get
			{
				return this._Period9DateFrom;
			}
			set
			{
				if ((this._Period9DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period9DateFrom = value;
					this.SendPropertyChanged("Period9DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period9DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period9DateTo
		{
			get
			{
				return this._Period9DateTo;
			}
			set
			{
				if ((this._Period9DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period9DateTo = value;
					this.SendPropertyChanged("Period9DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period10Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period10Description
		{
			get
			{
				return this._Period10Description;
			}
			set
			{
				if ((this._Period10Description != value))
				{
					this.SendPropertyChanging();
					this._Period10Description = value;
					this.SendPropertyChanged("Period10Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period10DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period10DateFrom
		{
			get
			{
				return this._Period10DateFrom;
			}
			set
			{
				if ((this._Period10DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period10DateFrom = value;
					this.SendPropertyChanged("Period10DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period10DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period10DateTo
		{
			get
			{
				return this._Period10DateTo;
			}
			set
			{
				if ((this._Period10DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period10DateTo = value;
					this.SendPropertyChanged("Period10DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period11Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period11Description
		{
			get
			{
				return this._Period11Description;
			}
			set
			{
				if ((this._Period11Description != value))
				{
					this.SendPropertyChanging();
					this._Period11Description = value;
					this.SendPropertyChanged("Period11Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period11DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period11DateFrom
		{
			get
			{
				return this._Period11DateFrom;
			}
			set
			{
				if ((this._Period11DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period11DateFrom = value;
					this.SendPropertyChanged("Period11DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period11DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period11DateTo
		{
			get
			{
				return this._Period11DateTo;
			}
			set
			{
				if ((this._Period11DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period11DateTo = value;
					this.SendPropertyChanged("Period11DateTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period12Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period12Description
		{
			get
			{
				return this._Period12Description;
			}
			set
			{
				if ((this._Period12Description != value))
				{
					this.SendPropertyChanging();
					this._Period12Description = value;
					this.SendPropertyChanged("Period12Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period12DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period12DateFrom
		{
			get
			{
				return this._Period12DateFrom;
			}
			set
			{
				if ((this._Period12DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period12DateFrom = value;
					this.SendPropertyChanged("Period12DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period12DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period12DateTo
		{
			get
			{
				return this._Period12DateTo;
			}
			set
			{
				if ((this._Period12DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period12DateTo = value;
					this.SendPropertyChanged("Period12DateTo");
				}
			}
		}
		
		/// <summary>
		/// Period 13 is the last slot. The class has no array or indexer over periods, so code that
		/// walks all periods must name each property in turn.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period13Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Period13Description
		{
			get
			{
				return this._Period13Description;
			}
			set
			{
				if ((this._Period13Description != value))
				{
					this.SendPropertyChanging();
					this._Period13Description = value;
					this.SendPropertyChanged("Period13Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period13DateFrom", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period13DateFrom
		{
			get
			{
				return this._Period13DateFrom;
			}
			set
			{
				if ((this._Period13DateFrom != value))
				{
					this.SendPropertyChanging();
					this._Period13DateFrom = value;
					this.SendPropertyChanged("Period13DateFrom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period13DateTo", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Period13DateTo
		{
			get
			{
				return this._Period13DateTo;
			}
			set
			{
				if ((this._Period13DateTo != value))
				{
					this.SendPropertyChanging();
					this._Period13DateTo = value;
					this.SendPropertyChanged("Period13DateTo");
				}
			}
		}
		
		/// <summary>
		/// Because this column is marked IsVersion, LINQ to SQL adds it to the WHERE clause of
		/// every update and delete. If another session changed the row after it was read, no row
		/// matches and SubmitChanges raises a ChangeConflictException. AutoSync.Always reloads the
		/// new value after every insert and update, so the next submit compares against the current
		/// version.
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
				// Binary's != compares byte contents, so assigning a new Binary with the same
				// bytes raises no events.
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}
		
		/// <summary>
		/// Links this row's FiscalCalendarPK to FiscalCalendarFK in DivisionParameter rows. For an
		/// object attached to a DataContext, the collection is loaded from the database on first
		/// access unless load options say otherwise.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FiscalCalendar_DivisionParameter", Storage="_DivisionParameters", ThisKey="FiscalCalendarPK", OtherKey="FiscalCalendarFK")]
		public EntitySet<DivisionParameter> DivisionParameters
		{
			get
			{
				return this._DivisionParameters;
			}
			set
			{
				// The setter keeps the same collection object. Assign replaces its contents with
				// the given items, so the attach and detach callbacks run for each child added or
				// taken out.
				this._DivisionParameters.Assign(value);
			}
		}
		
		/// <summary>
		/// Same arrangement as DivisionParameters, keyed to FiscalCalendarFK in
		/// ItemMasterProductionSchedule rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FiscalCalendar_ItemMasterProductionSchedule", Storage="_ItemMasterProductionSchedules", ThisKey="FiscalCalendarPK", OtherKey="FiscalCalendarFK")]
		public EntitySet<ItemMasterProductionSchedule> ItemMasterProductionSchedules
		{
			get
			{
				return this._ItemMasterProductionSchedules;
			}
			set
			{
				this._ItemMasterProductionSchedules.Assign(value);
			}
		}

		/// <summary>
		/// The DataContext change tracker subscribes here. Without any subscriber, the setters
		/// still store values but notify no one.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can hook the notification. The call is skipped when no
		/// handler is attached, since invoking a null delegate would throw.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this allocates new arguments carrying the specific property
		/// name, so listeners know which value changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a DivisionParameter is added. Raising PropertyChanging
		/// first lets the tracker snapshot this calendar before the association changes. The child
		/// then gets a reference to this calendar through its FiscalCalendar property.
		/// </summary>
		private void attach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.FiscalCalendar = this;
		}
		
		/// <summary>
		/// The EntitySet calls this when a DivisionParameter is removed. It raises PropertyChanging
		/// for this calendar, then clears the child's FiscalCalendar reference.
		/// </summary>
		private void detach_DivisionParameters(DivisionParameter entity)
		{
			this.SendPropertyChanging();
			entity.FiscalCalendar = null;
		}
		
		/// <summary>
		/// Same as attach_DivisionParameters, for a schedule added to
		/// ItemMasterProductionSchedules.
		/// </summary>
		private void attach_ItemMasterProductionSchedules(ItemMasterProductionSchedule entity)
		{
			this.SendPropertyChanging();
			entity.FiscalCalendar = this;
		}
		
		/// <summary>
		/// Same as detach_DivisionParameters, for a schedule removed from
		/// ItemMasterProductionSchedules.
		/// </summary>
		private void detach_ItemMasterProductionSchedules(ItemMasterProductionSchedule entity)
		{
			this.SendPropertyChanging();
			entity.FiscalCalendar = null;
		}

		/// <summary>
		/// Lets code written against BusinessEntityBase read and set the key without knowing this
		/// type. Setting Id goes through the FiscalCalendarPK setter, so assigning the current
		/// value raises nothing and a different value raises the usual change events.
		/// </summary>
		public override int Id
		{
			get { return FiscalCalendarPK; }
			set { FiscalCalendarPK = value; }
		}
	}
}
