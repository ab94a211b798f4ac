/*
 * Maps a row of dbo.CycleType, a coded cycle kind that company benefits refer to through two
 * separate foreign keys. One EntitySet gathers the benefits whose ContinuesTypeFK points here, and
 * the other gathers those whose EligibilityTypeFK does. Each set's hooks keep the matching
 * reference on the benefit in step. Setters raise PropertyChanging before each real change and
 * PropertyChanged after it, and the rowversion column acts as the concurrency token.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace Lorrania.BusinessObjects
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CycleType")]
    public class CycleType : global::Lorrania.BusinessObjects.BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CycleTypePK;
		
		private string _Code;
		
		private string _Description;
		
		private System.Data.Linq.Binary _LastAccess;
		
		private EntitySet<CompanyBenefit> _CompanyBenefits;
		
		private EntitySet<CompanyBenefit> _CompanyBenefits1;
		
		public CycleType()
		{
			// Each set gets its own pair of hooks, so a benefit added to one set has only the
			// reference that belongs to that key updated.
			this._CompanyBenefits = new EntitySet<CompanyBenefit>(new Action<CompanyBenefit>(this.attach_CompanyBenefits), new Action<CompanyBenefit>(this.detach_CompanyBenefits));
			this._CompanyBenefits1 = new EntitySet<CompanyBenefit>(new Action<CompanyBenefit>(this.attach_CompanyBenefits1), new Action<CompanyBenefit>(this.detach_CompanyBenefits1));
		}
		
		/// <summary>
		/// This is not an identity column, because the database does not generate the key, so it
		/// must be set before insert; a new instance reports 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleTypePK", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int CycleTypePK
		{
			get
			{
				return this._CycleTypePK;
			}
			set
			{
				if ((this._CycleTypePK != value))
				{
					this.SendPropertyChanging();
					this._CycleTypePK = value;
					this.SendPropertyChanged("CycleTypePK");
				}
			}
		}
		
		/// <summary>
		/// Optional code of at most 50 characters; Description allows up to 100.
		/// </summary>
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
		/// LINQ to SQL checks this rowversion on update and delete and reloads it after each insert
		/// and update.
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
		/// Holds benefits linked by ContinuesTypeFK; adding one runs attach_CompanyBenefits, which
		/// sets that benefit's CycleType to this instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CycleType_CompanyBenefit", Storage="_CompanyBenefits", ThisKey="CycleTypePK", OtherKey="ContinuesTypeFK")]
		public EntitySet<CompanyBenefit> CompanyBenefits
		{
			get
			{
				return this._CompanyBenefits;
			}
			set
			{
				this._CompanyBenefits.Assign(value);
			}
		}
		
		/// <summary>
		/// Holds benefits linked by EligibilityTypeFK; its hooks set and clear CycleType1 on each
		/// benefit instead of CycleType.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CycleType_CompanyBenefit1", Storage="_CompanyBenefits1", ThisKey="CycleTypePK", OtherKey="EligibilityTypeFK")]
		public EntitySet<CompanyBenefit> CompanyBenefits1
		{
			get
			{
				return this._CompanyBenefits1;
			}
			set
			{
				this._CompanyBenefits1.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// All changing notices share one empty-named args object, while PropertyChanged carries
		/// the property's name.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        private void attach_CompanyBenefits(CompanyBenefit entity)
		{
			this.SendPropertyChanging();
			entity.CycleType = this;
		}
		
		/// <summary>
		/// Removing a benefit from the set clears its CycleType reference.
		/// </summary>
		private void detach_CompanyBenefits(CompanyBenefit entity)
		{
			this.SendPropertyChanging();
			entity.CycleType = null;
		}
		
		private void attach_CompanyBenefits1(CompanyBenefit entity)
		{
			this.SendPropertyChanging();
			entity.CycleType1 = this;
		}
		
		/// <summary>
		/// Does the same for the eligibility set, through CycleType1.
		/// </summary>
		private void detach_CompanyBenefits1(CompanyBenefit entity)
		{
			this.SendPropertyChanging();
			entity.CycleType1 = null;
		}

        #region Implementation
        /// <summary>
        /// Id maps straight to CycleTypePK, so setting Id sets the key and raises its change
        /// notices.
        /// </summary>
        public override int Id
        {
            get { return CycleTypePK; }
            set { CycleTypePK = value; }
        }
        #endregion
    }
}
