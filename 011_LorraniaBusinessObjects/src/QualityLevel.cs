/*
 * Maps rows of dbo.QualityLevel for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.QualityLevel")]
	public partial class QualityLevel : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A shared args instance with an empty property name is reused by every changing event, so
		/// no allocation happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _QualityLevelPK;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// The parties that reference this quality level through their QualityLevelFK column.
		/// </summary>
		private EntitySet<Party> _Parties;

		public QualityLevel()
		{
			// Adding a party to the set runs attach_Parties, and removing one runs detach_Parties.
			// This keeps each party's QualityLevel reference matching the set.
			_Parties = new EntitySet<Party>(new Action<Party>(attach_Parties), new Action<Party>(detach_Parties));
		}

		/// <summary>
		/// Identity key generated by the database. AutoSync.OnInsert copies it back after the
		/// insert, so it reads 0 on a new object until then.
		/// </summary>
		[Column(Storage = "_QualityLevelPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int QualityLevelPK
		{
			get { return _QualityLevelPK; }
			// Equal values raise no events. A real change raises changing before the write and
			// changed after it.
			set { if (_QualityLevelPK != value) { SendPropertyChanging(); _QualityLevelPK = value; SendPropertyChanged("QualityLevelPK"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Server-maintained rowversion, re-read after every insert and update. It is the only
		/// value used to detect update conflicts, since the other columns skip update checks.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "QualityLevel_Party", Storage = "_Parties", ThisKey = "QualityLevelPK", OtherKey = "QualityLevelFK")]
		public EntitySet<Party> Parties
		{
			get { return _Parties; }
			// Assign copies the given parties into the existing set rather than replacing it, so
			// the attach and detach callbacks keep running.
			set { _Parties.Assign(value); }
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

		/// <summary>
		/// Raises changing on this level, then sets the added party's QualityLevel to this
		/// instance.
		/// </summary>
		private void attach_Parties(Party entity)
		{
			SendPropertyChanging();
			entity.QualityLevel = this;
		}

		/// <summary>
		/// Sets a removed party's QualityLevel to null.
		/// </summary>
		private void detach_Parties(Party entity)
		{
			SendPropertyChanging();
			entity.QualityLevel = null;
		}

		/// <summary>
		/// Id forwards to QualityLevelPK through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return QualityLevelPK; }
			set { QualityLevelPK = value; }
		}
	}
}
