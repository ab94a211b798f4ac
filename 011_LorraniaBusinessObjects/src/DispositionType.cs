/*
 * Maps a DispositionType row with its code, description, notes and row version for LINQ to SQL. It
 * also exposes three separate collections of QualityControl rows that point at it through
 * different foreign keys. Column setters raise PropertyChanging before, and PropertyChanged after,
 * a real value change. Each collection is created in the constructor with its own attach and
 * detach callbacks, which set or clear the matching reference on the QualityControl so both sides
 * of each link stay in step as items enter or leave a set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace Lorrania.BusinessObjects
{
	[Table(Name="dbo.DispositionType")]
	public class DispositionType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, nameless instance is reused for every PropertyChanging raise, so listeners
		/// cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DispositionTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private string _Notes;
		
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// There are three sets of the same entity type because each association uses a different
		/// key on QualityControl, and each set tracks only its own key.
		/// </summary>
		private EntitySet<QualityControl> _QualityControls;
		
		private EntitySet<QualityControl> _QualityControls1;
		
		private EntitySet<QualityControl> _QualityControls2;

        /// <summary>
        /// Id reads and writes DispositionTypePK, so setting Id raises the same notifications as
        /// setting the key.
        /// </summary>
        public override int Id
        {
            get
            {
                return this.DispositionTypePK;
            }
            set
            {
                this.DispositionTypePK = value;
            }
        }
		
		/// <summary>
		/// The getters return these fields as they are, so the sets must be built here; each set is
		/// paired with the attach and detach methods for its own key.
		/// </summary>
		public DispositionType()
		{
			this._QualityControls = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls), new Action<QualityControl>(this.detach_QualityControls));
			this._QualityControls1 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls1), new Action<QualityControl>(this.detach_QualityControls1));
			this._QualityControls2 = new EntitySet<QualityControl>(new Action<QualityControl>(this.attach_QualityControls2), new Action<QualityControl>(this.detach_QualityControls2));
		}
		
		/// <summary>
		/// The identity value is read back after insert via AutoSync.OnInsert; before that it is 0.
		/// </summary>
		[Column(Storage="_DispositionTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int DispositionTypePK
		{
			get
			{
				return this._DispositionTypePK;
			}
			set
			{
				if ((this._DispositionTypePK != value))
				{
					this.SendPropertyChanging();
					this._DispositionTypePK = value;
					this.SendPropertyChanged("DispositionTypePK");
				}
			}
		}
		
		[Column(Storage="_Code", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_Description", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_Notes", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// The database supplies this version and reloads it after every insert and update; it is
		/// the only column checked for concurrent edits, since all others use UpdateCheck.Never.
		/// </summary>
		[Column(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
		/// Set numbering does not follow key names: QualityControls uses DispositionTypeOneFK,
		/// QualityControls1 uses DispositionTypeThreeFK and QualityControls2 uses
		/// DispositionTypeTwoFK.
		/// </summary>
		[Association(Name="DispositionType_QualityControl", Storage="_QualityControls", ThisKey="DispositionTypePK", OtherKey="DispositionTypeOneFK")]
		public EntitySet<QualityControl> QualityControls
		{
			get
			{
				return this._QualityControls;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping in the
				// passed object, so the attach and detach callbacks run for each item moved in or
				// out.
				this._QualityControls.Assign(value);
			}
		}
		
		[Association(Name="DispositionType_QualityControl1", Storage="_QualityControls1", ThisKey="DispositionTypePK", OtherKey="DispositionTypeThreeFK")]
		public EntitySet<QualityControl> QualityControls1
		{
			get
			{
				return this._QualityControls1;
			}
			set
			{
				this._QualityControls1.Assign(value);
			}
		}
		
		[Association(Name="DispositionType_QualityControl2", Storage="_QualityControls2", ThisKey="DispositionTypePK", OtherKey="DispositionTypeTwoFK")]
		public EntitySet<QualityControl> QualityControls2
		{
			get
			{
				return this._QualityControls2;
			}
			set
			{
				this._QualityControls2.Assign(value);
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
		/// Runs when an item is added to the first set: it marks this type as changing, then points
		/// the item's DispositionType here so the item's side of the link agrees with the set.
		/// </summary>
		private void attach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.DispositionType = this;
		}
		
		/// <summary>
		/// Runs on removal from the first set and clears the item's DispositionType, leaving the
		/// item with no disposition type in that role.
		/// </summary>
		private void detach_QualityControls(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.DispositionType = null;
		}
		
		/// <summary>
		/// Same pairing for the second set, writing the item's DispositionType1.
		/// </summary>
		private void attach_QualityControls1(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.DispositionType1 = this;
		}
		
		private void detach_QualityControls1(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.DispositionType1 = null;
		}
		
		/// <summary>
		/// Same pairing for the third set, writing the item's DispositionType2.
		/// </summary>
		private void attach_QualityControls2(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.DispositionType2 = this;
		}
		
		private void detach_QualityControls2(QualityControl entity)
		{
			this.SendPropertyChanging();
			entity.DispositionType2 = null;
		}
	}
}
