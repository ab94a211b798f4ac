/*
 * Maps one row of dbo.LockedFileType, a code and a description with a database-generated key, to
 * an object that a LINQ to SQL DataContext can track and save. Each setter raises PropertyChanging
 * before it writes and PropertyChanged after, and does so only when the value really differs. The
 * changing event lets the tracker record original values before the first edit. The LockedFiles
 * collection links back through its attach and detach callbacks, so adding or removing a file also
 * sets or clears that file's LockedFileType.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;

namespace Lorrania.BusinessObjects 
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LockedFileType")]
	public class LockedFileType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every changing event, since the event carries no property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LockFileTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<LockedFile> _LockedFiles;
		
		public LockedFileType()
		{
			this._LockedFiles = new EntitySet<LockedFile>(new Action<LockedFile>(this.attach_LockedFiles), new Action<LockedFile>(this.detach_LockedFiles));
		}
		
		/// <summary>
		/// Identity column: the database assigns it on insert and AutoSync.OnInsert copies it back,
		/// so a new object reads 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LockFileTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int LockFileTypePK
		{
			get
			{
				return this._LockFileTypePK;
			}
			set
			{
				if ((this._LockFileTypePK != value))
				{
					this.SendPropertyChanging();
					this._LockFileTypePK = value;
					this.SendPropertyChanged("LockFileTypePK");
				}
			}
		}
		
		/// <summary>
		/// The setter itself accepts null; the NOT NULL rule belongs to the column and is enforced
		/// only when changes are saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		/// Concurrency token: LINQ to SQL puts it in the WHERE clause of updates and deletes, so a
		/// row changed elsewhere since loading makes SubmitChanges report a conflict.
		/// AutoSync.Always reloads it after every insert and update.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LockedFileType_LockedFile", Storage="_LockedFiles", ThisKey="LockFileTypePK", OtherKey="FileTypeFK")]
		public EntitySet<LockedFile> LockedFiles
		{
			get
			{
				return this._LockedFiles;
			}
			set
			{
				this._LockedFiles.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
		/// Runs when a file is added to LockedFiles, including through Assign; pointing the file
		/// back here keeps both ends of the link in step.
		/// </summary>
		private void attach_LockedFiles(LockedFile entity)
		{
			this.SendPropertyChanging();
			entity.LockedFileType = this;
		}
		
		private void detach_LockedFiles(LockedFile entity)
		{
			this.SendPropertyChanging();
			entity.LockedFileType = null;
		}

		/// <summary>
		/// Exposes the key to the base type; the setter writes the field directly, so unlike
		/// LockFileTypePK it raises no change events.
		/// </summary>
		public override int Id
		{
			get
			{
				return _LockFileTypePK;
			}
			set
			{
				_LockFileTypePK = value;
			}
		}
	}
}
