/*
 * Maps the dbo.GeneralJournalEntryStatus lookup table through LINQ to SQL: an identity key, a
 * short code, a description, a rowversion and the general journal entries whose
 * GeneralJournalEntryStatusFK points at the row. Setters raise PropertyChanging and
 * PropertyChanged only when the value really changes. The EntitySet callbacks keep each entry's
 * GeneralJournalEntryStatus reference in step with its membership in that set.
 */
using System;
using System.Data.SqlClient;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using CysaVio;

namespace Lorrania.BusinessObjects
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralJournalEntryStatus")]
	public class GeneralJournalEntryStatus : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args reused for every changing event, so raising one allocates
		/// nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _GeneralJournalEntryStatusPK;

		private string _Code;

		private string _Description;

		private System.Data.Linq.Binary _LastAccess;

		private EntitySet<GeneralJournalEntry> _GeneralJournalEntries;

		public GeneralJournalEntryStatus()
		{
			this._GeneralJournalEntries = new EntitySet<GeneralJournalEntry>(new Action<GeneralJournalEntry>(this.attach_GeneralJournalEntries), new Action<GeneralJournalEntry>(this.detach_GeneralJournalEntries));
		}

		/// <summary>
		/// Database identity read back on insert; it is 0 until the row is saved, and Id exposes
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneralJournalEntryStatusPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int GeneralJournalEntryStatusPK
		{
			get
			{
				return this._GeneralJournalEntryStatusPK;
			}
			set
			{
				if ((this._GeneralJournalEntryStatusPK != value))
				{
					this.SendPropertyChanging();
					this._GeneralJournalEntryStatusPK = value;
					this.SendPropertyChanged("GeneralJournalEntryStatusPK");
				}
			}
		}

		/// <summary>
		/// NVarChar(20) limits Code to 20 characters in the table; the setter itself checks no
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string raises no
				// events.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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

		/// <summary>
		/// The rowversion is the only concurrency check, since every other column has
		/// UpdateCheck.Never; it is refreshed after each insert and update.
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

		#region [Custom Code]

		public override int Id
		{
			get { return this.GeneralJournalEntryStatusPK; }
			set { this.GeneralJournalEntryStatusPK = value; }
		}
	
		#endregion

		#region [Linq Custom Code]

		/// <summary>
		/// Entries are matched by their GeneralJournalEntryStatusFK; the setter's Assign replaces
		/// the contents and runs the attach and detach callbacks for each entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="GeneralJournalEntryStatus_GeneralJournalEntry", Storage="_GeneralJournalEntries", ThisKey="GeneralJournalEntryStatusPK", OtherKey="GeneralJournalEntryStatusFK")]
		public EntitySet<GeneralJournalEntry> GeneralJournalEntries
		{
			get
			{
				return this._GeneralJournalEntries;
			}
			set
			{
				this._GeneralJournalEntries.Assign(value);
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet on add: it raises this status's changing event, then points the
		/// entry at this status; the detach callback sets the entry's status to null on removal.
		/// </summary>
		private void attach_GeneralJournalEntries(GeneralJournalEntry entity)
		{
			this.SendPropertyChanging();
			entity.GeneralJournalEntryStatus = this;
		}

		private void detach_GeneralJournalEntries(GeneralJournalEntry entity)
		{
			this.SendPropertyChanging();
			entity.GeneralJournalEntryStatus = null;
		}
		#endregion
	}
}
