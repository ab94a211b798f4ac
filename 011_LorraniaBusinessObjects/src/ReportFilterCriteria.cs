/*
 * Maps one row of dbo.ReportFilterCriteria to a LINQ to SQL entity. Each scalar property guards a
 * private field, raises PropertyChanging before and PropertyChanged after a real change, and does
 * nothing when the new value equals the old one. Three nullable foreign-key ints sit beside three
 * EntityRef links. Once a link has been loaded or assigned, its raw key can no longer be set
 * directly and must be changed through the Division, ReportType or User property, which also moves
 * this record between the parents' ReportFilterCriterias collections and copies the parent's key.
 * Every column opts out of update checks, so the database-generated LastAccess row version is the
 * only optimistic concurrency token.
 */
namespace Lorrania.BusinessObjects {
    using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Binds the class to the table so a DataContext can query, insert, update and delete
	/// instances. Because the class implements INotifyPropertyChanging, the context can track edits
	/// through events rather than by keeping a copy of every loaded object to compare later.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReportFilterCriteria")]
	public class ReportFilterCriteria : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so a change allocates nothing here. Listeners learn only that some property of
		/// this object is about to change, not which one; the name arrives afterwards through
		/// PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identity key, which stays 0 on a new instance until the insert runs and the generated
		/// value is copied back.
		/// </summary>
		private int _ReportFilterCriteriaPK;
		
		private string _ReportFilterName;
		
		/// <summary>
		/// Null in any of the three key fields means no report type, user or division is linked;
		/// the Bit and Int columns behind them all allow NULL.
		/// </summary>
		private System.Nullable<int> _ReportTypeFK;
		
		private System.Nullable<int> _UserFK;
		
		private System.Nullable<int> _DivisionFK;
		
		/// <summary>
		/// Nullable, so a filter can be public, private or unset, and null is saved as NULL rather
		/// than as false.
		/// </summary>
		private System.Nullable<bool> _PublicFlag;
		
		/// <summary>
		/// First of sixty free-text criteria slots, each mapped to an unbounded NVarChar(MAX)
		/// column. Nothing in this class gives a slot a meaning, so the code that writes a filter
		/// and the code that reads it back must agree on which slot holds what.
		/// </summary>
		private string _Criteria01;
		
		private string _Criteria02;
		
		private string _Criteria03;
		
		private string _Criteria04;
		
		private string _Criteria05;
		
		private string _Criteria06;
		
		private string _Criteria07;
		
		private string _Criteria08;
		
		private string _Criteria09;
		
		private string _Criteria10;
		
		private string _Criteria11;
		
		private string _Criteria12;
		
		private string _Criteria13;
		
		private string _Criteria14;
		
		private string _Criteria15;
		
		private string _Criteria16;
		
		private string _Criteria17;
		
		private string _Criteria18;
		
		private string _Criteria19;
		
		private string _Criteria20;
		
		private string _Criteria21;
		
		private string _Criteria22;
		
		private string _Criteria23;
		
		private string _Criteria24;
		
		private string _Criteria25;
		
		private string _Criteria26;
		
		private string _Criteria27;
		
		private string _Criteria28;
		
		private string _Criteria29;
		
		private string _Criteria30;
		
		private string _Criteria31;
		
		private string _Criteria32;
		
		private string _Criteria33;
		
		private string _Criteria34;
		
		private string _Criteria35;
		
		private string _Criteria36;
		
		private string _Criteria37;
		
		private string _Criteria38;
		
		private string _Criteria39;
		
		private string _Criteria40;
		
		private string _Criteria41;
		
		private string _Criteria42;
		
		private string _Criteria43;
		
		private string _Criteria44;
		
		private string _Criteria45;
		
		private string _Criteria46;
		
		private string _Criteria47;
		
		private string _Criteria48;
		
		private string _Criteria49;
		
		private string _Criteria50;
		
		private string _Criteria51;
		
		private string _Criteria52;
		
		private string _Criteria53;
		
		private string _Criteria54;
		
		private string _Criteria55;
		
		private string _Criteria56;
		
		private string _Criteria57;
		
		private string _Criteria58;
		
		private string _Criteria59;
		
		private string _Criteria60;
		
		/// <summary>
		/// First of fourteen optional date slots; null leaves a slot empty and is stored as NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _Date01;
		
		private System.Nullable<System.DateTime> _Date02;
		
		private System.Nullable<System.DateTime> _Date03;
		
		private System.Nullable<System.DateTime> _Date04;
		
		private System.Nullable<System.DateTime> _Date05;
		
		private System.Nullable<System.DateTime> _Date06;
		
		private System.Nullable<System.DateTime> _Date07;
		
		private System.Nullable<System.DateTime> _Date08;
		
		private System.Nullable<System.DateTime> _Date09;
		
		private System.Nullable<System.DateTime> _Date10;
		
		private System.Nullable<System.DateTime> _Date11;
		
		private System.Nullable<System.DateTime> _Date12;
		
		private System.Nullable<System.DateTime> _Date13;
		
		private System.Nullable<System.DateTime> _Date14;
		
		/// <summary>
		/// Row version written by the database on every insert and update; the client never
		/// supplies it on insert.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each EntityRef holds the loaded or assigned parent object for one key, and its
		/// HasLoadedOrAssignedValue flag decides whether the matching key property may still be set
		/// directly.
		/// </summary>
		private EntityRef<Division> _Division;
		
		private EntityRef<ReportType> _ReportType;
		
		private EntityRef<User> _User;
		
		public ReportFilterCriteria()
		{
			// Explicit defaults leave each link empty and marked as neither loaded nor assigned,
			// so on a new instance the three key properties stay writable until a parent object is
			// attached through its navigation property.
			this._Division = default(EntityRef<Division>);
			this._ReportType = default(EntityRef<ReportType>);
			this._User = default(EntityRef<User>);
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of generated inserts, and AutoSync.OnInsert reads
		/// the database's new value back into the property after the insert. Setting the key by
		/// hand on a new object therefore does not choose the stored key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportFilterCriteriaPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ReportFilterCriteriaPK
		{
			get
			{
				return this._ReportFilterCriteriaPK;
			}
			set
			{
				// The comparison comes first, so assigning an equal value raises no events and
				// leaves change tracking untouched. The changing event fires before the field is
				// written so a listener still sees the old value, and the changed event fires
				// after.
				if ((this._ReportFilterCriteriaPK != value))
				{
					this.SendPropertyChanging();
					this._ReportFilterCriteriaPK = value;
					this.SendPropertyChanged("ReportFilterCriteriaPK");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 100 characters, but the setter does no length or null check, so
		/// any string, including null, is accepted here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportFilterName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ReportFilterName
		{
			get
			{
				return this._ReportFilterName;
			}
			set
			{
				// String inequality compares contents, so assigning an equal but separate string
				// instance counts as no change.
				if ((this._ReportFilterName != value))
				{
					this.SendPropertyChanging();
					this._ReportFilterName = value;
					this.SendPropertyChanged("ReportFilterName");
				}
			}
		}
		
		/// <summary>
		/// The plain key for the report type; it changes together with the ReportType property
		/// below, which writes the backing field itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ReportTypeFK
		{
			get
			{
				return this._ReportTypeFK;
			}
			set
			{
				// Lifted comparison on Nullable<int>: moving from null to 2 counts as a change,
				// and setting null when the key is already null does nothing.
				if ((this._ReportTypeFK != value))
				{
					// Once ReportType has been read from the database or assigned, changing only
					// the key would leave the key and the linked object disagreeing, so the setter
					// throws instead. The check runs before SendPropertyChanging, so a refused
					// change raises no event and leaves the field as it was.
					if (this._ReportType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ReportTypeFK = value;
					this.SendPropertyChanged("ReportTypeFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UserFK
		{
			get
			{
				return this._UserFK;
			}
			set
			{
				if ((this._UserFK != value))
				{
					// The same rule applies to the user link, and the check sits inside the
					// inequality test, so assigning the current key again never throws even when
					// the User link is loaded.
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserFK = value;
					this.SendPropertyChanged("UserFK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DivisionFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Worked case: on a new instance, DivisionFK = 4 succeeds because the link is
					// empty. Division = d, where d.DivisionPK is 9, then rewrites the field to 9,
					// and a later DivisionFK = 4 throws because the link now holds d.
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
		
		/// <summary>
		/// The Bit column takes true, false or NULL, matching the three states of the field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PublicFlag", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> PublicFlag
		{
			get
			{
				return this._PublicFlag;
			}
			set
			{
				// Null to false counts as a change and raises both events; null to null does not.
				if ((this._PublicFlag != value))
				{
					this.SendPropertyChanging();
					this._PublicFlag = value;
					this.SendPropertyChanged("PublicFlag");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the WHERE clause of generated updates, so
		/// concurrency rests on LastAccess alone and large text values are never compared when a
		/// row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria01", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria01
		{
			get
			{
				return this._Criteria01;
			}
			set
			{
				// An empty string and null are different values here, so switching between them
				// raises both events and marks the row as changed.
				if ((this._Criteria01 != value))
				{
					this.SendPropertyChanging();
					this._Criteria01 = value;
					this.SendPropertyChanged("Criteria01");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria02", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria02
		{
			get
			{
				return this._Criteria02;
			}
			set
			{
				if ((this._Criteria02 != value))
				{
					this.SendPropertyChanging();
					this._Criteria02 = value;
					this.SendPropertyChanged("Criteria02");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria03", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria03
		{
			get
			{
				return this._Criteria03;
			}
			set
			{
				if ((this._Criteria03 != value))
				{
					this.SendPropertyChanging();
					this._Criteria03 = value;
					this.SendPropertyChanged("Criteria03");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria04", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria04
		{
			get
			{
				return this._Criteria04;
			}
			set
			{
				if ((this._Criteria04 != value))
				{
					this.SendPropertyChanging();
					this._Criteria04 = value;
					this.SendPropertyChanged("Criteria04");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria05", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria05
		{
			get
			{
				return this._Criteria05;
			}
			set
			{
				if ((this._Criteria05 != value))
				{
					this.SendPropertyChanging();
					this._Criteria05 = value;
					this.SendPropertyChanged("Criteria05");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria06", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria06
		{
			get
			{
				return this._Criteria06;
			}
			set
			{
				if ((this._Criteria06 != value))
				{
					this.SendPropertyChanging();
					this._Criteria06 = value;
					this.SendPropertyChanged("Criteria06");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria07", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria07
		{
			get
			{
				return this._Criteria07;
			}
			set
			{
				if ((this._Criteria07 != value))
				{
					this.SendPropertyChanging();
					this._Criteria07 = value;
					this.SendPropertyChanged("Criteria07");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria08", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria08
		{
			get
			{
				return this._Criteria08;
			}
			set
			{
				if ((this._Criteria08 != value))
				{
					this.SendPropertyChanging();
					this._Criteria08 = value;
					this.SendPropertyChanged("Criteria08");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria09", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria09
		{
			get
			{
				return this._Criteria09;
			}
			set
			{
				if ((this._Criteria09 != value))
				{
					this.SendPropertyChanging();
					this._Criteria09 = value;
					this.SendPropertyChanged("Criteria09");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria10", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria10
		{
			get
			{
				return this._Criteria10;
			}
			set
			{
				if ((this._Criteria10 != value))
				{
					this.SendPropertyChanging();
					this._Criteria10 = value;
					this.SendPropertyChanged("Criteria10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria11", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria11
		{
			get
			{
				return this._Criteria11;
			}
			set
			{
				if ((this._Criteria11 != value))
				{
					this.SendPropertyChanging();
					this._Criteria11 = value;
					this.SendPropertyChanged("Criteria11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria12", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria12
		{
			get
			{
				return this._Criteria12;
			}
			set
			{
				if ((this._Criteria12 != value))
				{
					this.SendPropertyChanging();
					this._Criteria12 = value;
					this.SendPropertyChanged("Criteria12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria13", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria13
		{
			get
			{
				return this._Criteria13;
			}
			set
			{
				if ((this._Criteria13 != value))
				{
					this.SendPropertyChanging();
					this._Criteria13 = value;
					this.SendPropertyChanged("Criteria13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria14", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria14
		{
			get
			{
				return this._Criteria14;
			}
			set
			{
				if ((this._Criteria14 != value))
				{
					this.SendPropertyChanging();
					this._Criteria14 = value;
					this.SendPropertyChanged("Criteria14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria15", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria15
		{
			get
			{
				return this._Criteria15;
			}
			set
			{
				if ((this._Criteria15 != value))
				{
					this.SendPropertyChanging();
					this._Criteria15 = value;
					this.SendPropertyChanged("Criteria15");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria16", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria16
		{
			get
			{
				return this._Criteria16;
			}
			set
			{
				if ((this._Criteria16 != value))
				{
					this.SendPropertyChanging();
					this._Criteria16 = value;
					this.SendPropertyChanged("Criteria16");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria17", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria17
		{
			get
			{
				return this._Criteria17;
			}
			set
			{
				if ((this._Criteria17 != value))
				{
					this.SendPropertyChanging();
					this._Criteria17 = value;
					this.SendPropertyChanged("Criteria17");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria18", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria18
		{
			get
			{
				return this._Criteria18;
			}
			set
			{
				if ((this._Criteria18 != value))
				{
					this.SendPropertyChanging();
					this._Criteria18 = value;
					this.SendPropertyChanged("Criteria18");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria19", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria19
		{
			get
			{
				return this._Criteria19;
			}
			set
			{
				if ((this._Criteria19 != value))
				{
					this.SendPropertyChanging();
					this._Criteria19 = value;
					this.SendPropertyChanged("Criteria19");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria20", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria20
		{
			get
			{
				return this._Criteria20;
			}
			set
			{
				if ((this._Criteria20 != value))
				{
					this.SendPropertyChanging();
					this._Criteria20 = value;
					this.SendPropertyChanged("Criteria20");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria21", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria21
		{
			get
			{
				return this._Criteria21;
			}
			set
			{
				if ((this._Criteria21 != value))
				{
					this.SendPropertyChanging();
					this._Criteria21 = value;
					this.SendPropertyChanged("Criteria21");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria22", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria22
		{
			get
			{
				return this._Criteria22;
			}
			set
			{
				if ((this._Criteria22 != value))
				{
					this.SendPropertyChanging();
					this._Criteria22 = value;
					this.SendPropertyChanged("Criteria22");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria23", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria23
		{
			get
			{
				return this._Criteria23;
			}
			set
			{
				if ((this._Criteria23 != value))
				{
					this.SendPropertyChanging();
					this._Criteria23 = value;
					this.SendPropertyChanged("Criteria23");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria24", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria24
		{
			get
			{
				return this._Criteria24;
			}
			set
			{
				if ((this._Criteria24 != value))
				{
					this.SendPropertyChanging();
					this._Criteria24 = value;
					this.SendPropertyChanged("Criteria24");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria25", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria25
		{
			get
			{
				return this._Criteria25;
			}
			set
			{
				if ((this._Criteria25 != value))
				{
					this.SendPropertyChanging();
					this._Criteria25 = value;
					this.SendPropertyChanged("Criteria25");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria26", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria26
		{
			get
			{
				return this._Criteria26;
			}
			set
			{
				if ((this._Criteria26 != value))
				{
					this.SendPropertyChanging();
					this._Criteria26 = value;
					this.SendPropertyChanged("Criteria26");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria27", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria27
		{
			get
			{
				return this._Criteria27;
			}
			set
			{
				if ((this._Criteria27 != value))
				{
					this.SendPropertyChanging();
					this._Criteria27 = value;
					this.SendPropertyChanged("Criteria27");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria28", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria28
		{
			get
			{
				return this._Criteria28;
			}
			set
			{
				if ((this._Criteria28 != value))
				{
					this.SendPropertyChanging();
					this._Criteria28 = value;
					this.SendPropertyChanged("Criteria28");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria29", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria29
		{
			get
			{
				return this._Criteria29;
			}
			set
			{
				if ((this._Criteria29 != value))
				{
					this.SendPropertyChanging();
					this._Criteria29 = value;
					this.SendPropertyChanged("Criteria29");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria30", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria30
		{
			get
			{
				return this._Criteria30;
			}
			set
			{
				if ((this._Criteria30 != value))
				{
					this.SendPropertyChanging();
					this._Criteria30 = value;
					this.SendPropertyChanged("Criteria30");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria31", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria31
		{
			get
			{
				return this._Criteria31;
			}
			set
			{
				if ((this._Criteria31 != value))
				{
					this.SendPropertyChanging();
					this._Criteria31 = value;
					this.SendPropertyChanged("Criteria31");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria32", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria32
		{
			get
			{
				return this._Criteria32;
			}
			set
			{
				if ((this._Criteria32 != value))
				{
					this.SendPropertyChanging();
					this._Criteria32 = value;
					this.SendPropertyChanged("Criteria32");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria33", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria33
		{
			get
			{
				return this._Criteria33;
			}
			set
			{
				if ((this._Criteria33 != value))
				{
					this.SendPropertyChanging();
					this._Criteria33 = value;
					this.SendPropertyChanged("Criteria33");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria34", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria34
		{
			get
			{
				return this._Criteria34;
			}
			set
			{
				if ((this._Criteria34 != value))
				{
					this.SendPropertyChanging();
					this._Criteria34 = value;
					this.SendPropertyChanged("Criteria34");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria35", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria35
		{
			get
			{
				return this._Criteria35;
			}
			set
			{
				if ((this._Criteria35 != value))
				{
					this.SendPropertyChanging();
					this._Criteria35 = value;
					this.SendPropertyChanged("Criteria35");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria36", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria36
		{
			get
			{
				return this._Criteria36;
			}
			set
			{
				if ((this._Criteria36 != value))
				{
					this.SendPropertyChanging();
					this._Criteria36 = value;
					this.SendPropertyChanged("Criteria36");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria37", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria37
		{
			get
			{
				return this._Criteria37;
			}
			set
			{
				if ((this._Criteria37 != value))
				{
					this.SendPropertyChanging();
					this._Criteria37 = value;
					this.SendPropertyChanged("Criteria37");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria38", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria38
		{
			get
			{
				return this._Criteria38;
			}
			set
			{
				if ((this._Criteria38 != value))
				{
					this.SendPropertyChanging();
					this._Criteria38 = value;
					this.SendPropertyChanged("Criteria38");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria39", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria39
		{
			get
			{
				return this._Criteria39;
			}
			set
			{
				if ((this._Criteria39 != value))
				{
					this.SendPropertyChanging();
					this._Criteria39 = value;
					this.SendPropertyChanged("Criteria39");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria40", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria40
		{
			get
			{
				return this._Criteria40;
			}
			set
			{
				if ((this._Criteria40 != value))
				{
					this.SendPropertyChanging();
					this._Criteria40 = value;
					this.SendPropertyChanged("Criteria40");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria41", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria41
		{
			get
			{
				return this._Criteria41;
			}
			set
			{
				if ((this._Criteria41 != value))
				{
					this.SendPropertyChanging();
					this._Criteria41 = value;
					this.SendPropertyChanged("Criteria41");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria42", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria42
		{
			get
			{
				return this._Criteria42;
			}
			set
			{
				if ((this._Criteria42 != value))
				{
					this.SendPropertyChanging();
					this._Criteria42 = value;
					this.SendPropertyChanged("Criteria42");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria43", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria43
		{
			get
			{
				return this._Criteria43;
			}
			set
			{
				if ((this._Criteria43 != value))
				{
					this.SendPropertyChanging();
					this._Criteria43 = value;
					this.SendPropertyChanged("Criteria43");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria44", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria44
		{
			get
			{
				return this._Criteria44;
			}
			set
			{
				if ((this._Criteria44 != value))
				{
					this.SendPropertyChanging();
					this._Criteria44 = value;
					this.SendPropertyChanged("Criteria44");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria45", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria45
		{
			get
			{
				return this._Criteria45;
			}
			set
			{
				if ((this._Criteria45 != value))
				{
					this.SendPropertyChanging();
					this._Criteria45 = value;
					this.SendPropertyChanged("Criteria45");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria46", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria46
		{
			get
			{
				return this._Criteria46;
			}
			set
			{
				if ((this._Criteria46 != value))
				{
					this.SendPropertyChanging();
					this._Criteria46 = value;
					this.SendPropertyChanged("Criteria46");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria47", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria47
		{
			get
			{
				return this._Criteria47;
			}
			set
			{
				if ((this._Criteria47 != value))
				{
					this.SendPropertyChanging();
					this._Criteria47 = value;
					this.SendPropertyChanged("Criteria47");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria48", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria48
		{
			get
			{
				return this._Criteria48;
			}
			set
			{
				if ((this._Criteria48 != value))
				{
					this.SendPropertyChanging();
					this._Criteria48 = value;
					this.SendPropertyChanged("Criteria48");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria49", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria49
		{
			get
			{
				return this._Criteria49;
			}
			set
			{
				if ((this._Criteria49 != value))
				{
					this.SendPropertyChanging();
					this._Criteria49 = value;
					this.SendPropertyChanged("Criteria49");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria50", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria50
		{
			get
			{
				return this._Criteria50;
			}
			set
			{
				if ((this._Criteria50 != value))
				{
					this.SendPropertyChanging();
					this._Criteria50 = value;
					this.SendPropertyChanged("Criteria50");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria51", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria51
		{
			get
			{
				return this._Criteria51;
			}
			set
			{
				if ((this._Criteria51 != value))
				{
					this.SendPropertyChanging();
					this._Criteria51 = value;
					this.SendPropertyChanged("Criteria51");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria52", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria52
		{
			get
			{
				return this._Criteria52;
			}
			set
			{
				if ((this._Criteria52 != value))
				{
					this.SendPropertyChanging();
					this._Criteria52 = value;
					this.SendPropertyChanged("Criteria52");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria53", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria53
		{
			get
			{
				return this._Criteria53;
			}
			set
			{
				if ((this._Criteria53 != value))
				{
					this.SendPropertyChanging();
					this._Criteria53 = value;
					this.SendPropertyChanged("Criteria53");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria54", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria54
		{
			get
			{
				return this._Criteria54;
			}
			set
			{
				if ((this._Criteria54 != value))
				{
					this.SendPropertyChanging();
					this._Criteria54 = value;
					this.SendPropertyChanged("Criteria54");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria55", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria55
		{
			get
			{
				return this._Criteria55;
			}
			set
			{
				if ((this._Criteria55 != value))
				{
					this.SendPropertyChanging();
					this._Criteria55 = value;
					this.SendPropertyChanged("Criteria55");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria56", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria56
		{
			get
			{
				return this._Criteria56;
			}
			set
			{
				if ((this._Criteria56 != value))
				{
					this.SendPropertyChanging();
					this._Criteria56 = value;
					this.SendPropertyChanged("Criteria56");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria57", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria57
		{
			get
			{
				return this._Criteria57;
			}
			set
			{
				if ((this._Criteria57 != value))
				{
					this.SendPropertyChanging();
					this._Criteria57 = value;
					this.SendPropertyChanged("Criteria57");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria58", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria58
		{
			get
			{
				return this._Criteria58;
			}
			set
			{
				if ((this._Criteria58 != value))
				{
					this.SendPropertyChanging();
					this._Criteria58 = value;
					this.SendPropertyChanged("Criteria58");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria59", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria59
		{
			get
			{
				return this._Criteria59;
			}
			set
			{
				if ((this._Criteria59 != value))
				{
					this.SendPropertyChanging();
					this._Criteria59 = value;
					this.SendPropertyChanged("Criteria59");
				}
			}
		}
		
		/// <summary>
		/// Last text slot. The Storage name in each column attribute must name its backing field
		/// exactly, because the mapping reads and writes that field directly when loading rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Criteria60", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Criteria60
		{
			get
			{
				return this._Criteria60;
			}
			set
			{
				if ((this._Criteria60 != value))
				{
					this.SendPropertyChanging();
					this._Criteria60 = value;
					this.SendPropertyChanged("Criteria60");
				}
			}
		}
		
		/// <summary>
		/// The SQL DateTime type accepts only dates from the year 1753 onward. The setter does no
		/// range check, so a value such as DateTime.MinValue is accepted here and fails only when
		/// the change is submitted; null is the way to leave a date empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date01", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date01
		{
			get
			{
				return this._Date01;
			}
			set
			{
				// The comparison includes the time of day, so a value that differs only by seconds
				// or milliseconds still counts as a change.
				if ((this._Date01 != value))
				{
					this.SendPropertyChanging();
					this._Date01 = value;
					this.SendPropertyChanged("Date01");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date02", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date02
		{
			get
			{
				return this._Date02;
			}
			set
			{
				if ((this._Date02 != value))
				{
					this.SendPropertyChanging();
					this._Date02 = value;
					this.SendPropertyChanged("Date02");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date03", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date03
		{
			get
			{
				return this._Date03;
			}
			set
			{
				if ((this._Date03 != value))
				{
					this.SendPropertyChanging();
					this._Date03 = value;
					this.SendPropertyChanged("Date03");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date04", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date04
		{
			get
			{
				return this._Date04;
			}
			set
			{
				if ((this._Date04 != value))
				{
					this.SendPropertyChanging();
					this._Date04 = value;
					this.SendPropertyChanged("Date04");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date05", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date05
		{
			get
			{
				return this._Date05;
			}
			set
			{
				if ((this._Date05 != value))
				{
					this.SendPropertyChanging();
					this._Date05 = value;
					this.SendPropertyChanged("Date05");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date06", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date06
		{
			get
			{
				return this._Date06;
			}
			set
			{
				if ((this._Date06 != value))
				{
					this.SendPropertyChanging();
					this._Date06 = value;
					this.SendPropertyChanged("Date06");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date07", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date07
		{
			get
			{
				return this._Date07;
			}
			set
			{
				if ((this._Date07 != value))
				{
					this.SendPropertyChanging();
					this._Date07 = value;
					this.SendPropertyChanged("Date07");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date08", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date08
		{
			get
			{
				return this._Date08;
			}
			set
			{
				if ((this._Date08 != value))
				{
					this.SendPropertyChanging();
					this._Date08 = value;
					this.SendPropertyChanged("Date08");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date09", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date09
		{
			get
			{
				return this._Date09;
			}
			set
			{
				if ((this._Date09 != value))
				{
					this.SendPropertyChanging();
					this._Date09 = value;
					this.SendPropertyChanged("Date09");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date10", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date10
		{
			get
			{
				return this._Date10;
			}
			set
			{
				if ((this._Date10 != value))
				{
					this.SendPropertyChanging();
					this._Date10 = value;
					this.SendPropertyChanged("Date10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date11", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date11
		{
			get
			{
				return this._Date11;
			}
			set
			{
				if ((this._Date11 != value))
				{
					this.SendPropertyChanging();
					this._Date11 = value;
					this.SendPropertyChanged("Date11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date12", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date12
		{
			get
			{
				return this._Date12;
			}
			set
			{
				if ((this._Date12 != value))
				{
					this.SendPropertyChanging();
					this._Date12 = value;
					this.SendPropertyChanged("Date12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date13", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date13
		{
			get
			{
				return this._Date13;
			}
			set
			{
				if ((this._Date13 != value))
				{
					this.SendPropertyChanging();
					this._Date13 = value;
					this.SendPropertyChanged("Date13");
				}
			}
		}
		
		/// <summary>
		/// Last date slot. Nothing in this class relates a date slot to any text slot, so any
		/// pairing is left to the callers that fill them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date14", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Date14
		{
			get
			{
				return this._Date14;
			}
			set
			{
				if ((this._Date14 != value))
				{
					this.SendPropertyChanging();
					this._Date14 = value;
					this.SendPropertyChanged("Date14");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this the concurrency token: generated updates and deletes include the
		/// version in their WHERE clause, and a row changed elsewhere since loading matches
		/// nothing, which the DataContext reports as a change conflict. AutoSync.Always reads the
		/// new value back after every insert and update, so the object carries the version that its
		/// next save will need.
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
		/// ThisKey and OtherKey pair DivisionFK with Division's DivisionPK, and IsForeignKey marks
		/// this side as the child that holds the key. The association name pairs this end with the
		/// matching association on the Division side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Division_ReportFilterCriteria", Storage="_Division", ThisKey="DivisionFK", OtherKey="DivisionPK", IsForeignKey=true)]
		public Division Division
		{
			get
			{
				return this._Division.Entity;
			}
			set
			{
				// On a record loaded by a DataContext, reading Entity can load the current
				// division from the database, so the previous parent is known before it is
				// detached.
				Division previousValue = this._Division.Entity;
				// The second condition lets an assignment run even when it looks unchanged if the
				// link has never been loaded or assigned. For example, Division = null on a new
				// object whose DivisionFK is 5 still runs, marks the link assigned and resets the
				// key to null.
				if (((previousValue != value) 
							|| (this._Division.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link is cleared before this record is removed from the old parent's
						// collection. If that removal assigns null back to this property, the
						// guard above then finds nothing to change and the nested call does
						// nothing.
						this._Division.Entity = null;
						previousValue.ReportFilterCriterias.Remove(this);
					}
					this._Division.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection keeps both sides consistent in
						// memory without a reload.
						value.ReportFilterCriterias.Add(this);
						// The key field is written directly rather than through DivisionFK, whose
						// setter would now throw because the link is assigned. Example: a division
						// with DivisionPK 7 leaves DivisionFK at 7.
						this._DivisionFK = value.DivisionPK;
					}
					else
					{
						// Detaching clears the key so the saved row carries NULL and no division.
						this._DivisionFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Division");
				}
			}
		}
		
		/// <summary>
		/// Same wiring as the division link, pairing ReportTypeFK with ReportType's ReportTypePK
		/// through the named association.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ReportType_ReportFilterCriteria", Storage="_ReportType", ThisKey="ReportTypeFK", OtherKey="ReportTypePK", IsForeignKey=true)]
		public ReportType ReportType
		{
			get
			{
				return this._ReportType.Entity;
			}
			set
			{
				ReportType previousValue = this._ReportType.Entity;
				// The whole switch raises one PropertyChanging before any step and one
				// PropertyChanged named ReportType after it, with no separate ReportTypeFK
				// notification. Code bound to ReportTypeFK is therefore not told when the key
				// moves through this property.
				if (((previousValue != value) 
							|| (this._ReportType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ReportType.Entity = null;
						previousValue.ReportFilterCriterias.Remove(this);
					}
					this._ReportType.Entity = value;
					if ((value != null))
					{
						value.ReportFilterCriterias.Add(this);
						// This copies ReportTypePK as it stands at the moment of assignment. This
						// setter never refreshes the copy if that key changes later.
						this._ReportTypeFK = value.ReportTypePK;
					}
					else
					{
						this._ReportTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("ReportType");
				}
			}
		}
		
		/// <summary>
		/// Pairs UserFK with User's UserPK; the setter below repeats the division steps for the
		/// owning user.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_ReportFilterCriteria", Storage="_User", ThisKey="UserFK", OtherKey="UserPK", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// A null previous user, as on a new record with no owner, skips this
						// detach step entirely.
						this._User.Entity = null;
						previousValue.ReportFilterCriterias.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.ReportFilterCriterias.Add(this);
						this._UserFK = value.UserPK;
					}
					else
					{
						// Removing the owner leaves UserFK null, which the nullable Int column
						// accepts, so a filter can be saved without a user.
						this._UserFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		
		/// <summary>
		/// Both events are raised only from the two helpers below, and a DataContext tracking this
		/// object listens to PropertyChanging to learn that the object is being edited.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived entity can add work around every change. An override that does not
		/// call this base method stops the event, and the tracking context is then not told about
		/// the edit.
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
				// A fresh event argument carries the name literal that each setter passes.
				// Renaming a property without changing that literal would notify listeners under
				// the old name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Exposes the identity key to BusinessEntityBase callers under the common Id name. Both
		/// accessors go straight through ReportFilterCriteriaPK, so setting Id raises that
		/// property's events, and on a new object Id reads 0 until the insert has run.
		/// </summary>
		public override int Id
		{
			get
			{
				return ReportFilterCriteriaPK;
			}
			set
			{
				ReportFilterCriteriaPK = value;
			}
		}
	}
}
