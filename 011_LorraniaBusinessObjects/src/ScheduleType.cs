/*
 * Maps rows of dbo.ScheduleType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ScheduleType")]
	public partial class ScheduleType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This is a single reused argument object, so PropertyChanging never names the property
		/// that is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The codes are strings with leading zeros, so a Code of "1" does not equal
		/// WhiteBoardCode. GlobalScheduleCode is "002" and CellScheduleCode is "003", which is not
		/// the order in which they are declared.
		/// </summary>
		public const string WhiteBoardCode = "001";
		public const string CellScheduleCode = "003";
		public const string GlobalScheduleCode = "002";

		private int _ScheduleTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;

		public ScheduleType()
		{
		}

		/// <summary>
		/// The value is generated by the database on insert and copied back then; until that
		/// happens it stays 0.
		/// </summary>
		[Column(Storage = "_ScheduleTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ScheduleTypePK
		{
			get { return _ScheduleTypePK; }
			set { if (_ScheduleTypePK != value) { SendPropertyChanging(); _ScheduleTypePK = value; SendPropertyChanged("ScheduleTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// C# string inequality compares text, so reassigning equal text raises nothing. Null
			// and an empty string count as different.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// This rowversion is the only column checked for concurrency, because every other mapping
		/// uses UpdateCheck.Never.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This must run before the field is written, because a tracking DataContext listens to
		/// PropertyChanging to keep the original values for its change set.
		/// </summary>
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

		public override int Id
		{
			// Routed through ScheduleTypePK, so the equality guard and the notifications still
			// apply.
			get { return ScheduleTypePK; }
			set { ScheduleTypePK = value; }
		}
	}
}
