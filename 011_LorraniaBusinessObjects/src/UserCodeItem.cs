/*
 * Maps one row of dbo.UserCodeItem for LINQ to SQL: a code, a sort position and an optional
 * description under a parent category, plus the sets of HR records that point at this row through
 * their own foreign keys. Every column setter compares with the stored value and, only when it
 * differs, raises PropertyChanging before the write and PropertyChanged after it, so a change
 * tracker can note the entity before it is modified. The constructor wires each EntitySet to
 * attach and detach callbacks that set the child's back-reference to this item. The
 * UserCodeCategory setter keeps the category's UserCodeItems collection and the UserCodeCategoryFK
 * column in step, and LastAccess is the rowversion column used as the version for concurrency
 * checks.
 */
#pragma warning disable 1591

namespace Lorrania.BusinessObjects
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserCodeItem")]
	public class UserCodeItem : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every PropertyChanging event, so no allocation happens
		/// per write; it carries no property name, so listeners learn only that something on this
		/// entity is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _UserCodeItemPK;
		
		private int _UserCodeCategoryFK;
		
		private string _Code;
		
		private int _OrderIndex;
		
		private string _Description;

		/// <summary>
		/// Filled by the database as a rowversion; the application only reads it back.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;

		#region Associations
		
		/// <summary>
		/// Each EntitySet below holds the child rows whose foreign key equals UserCodeItemPK; the
		/// column matched is named in the association attribute on the matching property.
		/// </summary>
		private EntitySet<HRAward> _HRAwards;
		
		private EntitySet<HRBenefit> _HRBenefits;
		
		private EntitySet<HRCertificate> _HRCertificates;
		
		private EntitySet<HRDependent> _HRDependents;
		
		/// <summary>
		/// A second set of the same child type, matched on RelationshipFK instead of
		/// DependentTypeFK; its callbacks set the child's UserCodeItem1 rather than UserCodeItem.
		/// </summary>
		private EntitySet<HRDependent> _HRDependents1;
		
		private EntitySet<HREducation> _HREducations;
		
		/// <summary>
		/// Matched on SchoolTypeFK, while _HREducations is matched on DegreeFK.
		/// </summary>
		private EntitySet<HREducation> _HREducations1;
		
		private EntitySet<HREmergencyInfo> _HREmergencyInfos;
		
		private EntitySet<HRTraining> _HRTrainings;
		
		/// <summary>
		/// Matched on TraningClassFK, while _HRTrainings is matched on GradeFK.
		/// </summary>
		private EntitySet<HRTraining> _HRTrainings1;
		
		private EntitySet<HRWarning> _HRWarnings;

		/// <summary>
		/// Holds the parent category object; while it has no loaded or assigned value,
		/// UserCodeCategoryFK may be set directly.
		/// </summary>
		private EntityRef<UserCodeCategory> _UserCodeCategory;
		#endregion

		/// <summary>
		/// Routes Id through UserCodeItemPK, so setting Id raises the same change notifications as
		/// setting the key itself.
		/// </summary>
		public override int Id
		{
			get
			{
				return this.UserCodeItemPK;
			}
			set
			{
				this.UserCodeItemPK = value;
			}
		}
		
		public UserCodeItem()
		{
			this._HRAwards = new EntitySet<HRAward>(new Action<HRAward>(this.attach_HRAwards), new Action<HRAward>(this.detach_HRAwards));
			this._HRBenefits = new EntitySet<HRBenefit>(new Action<HRBenefit>(this.attach_HRBenefits), new Action<HRBenefit>(this.detach_HRBenefits));
			this._HRCertificates = new EntitySet<HRCertificate>(new Action<HRCertificate>(this.attach_HRCertificates), new Action<HRCertificate>(this.detach_HRCertificates));
			this._HRDependents = new EntitySet<HRDependent>(new Action<HRDependent>(this.attach_HRDependents), new Action<HRDependent>(this.detach_HRDependents));
			this._HRDependents1 = new EntitySet<HRDependent>(new Action<HRDependent>(this.attach_HRDependents1), new Action<HRDependent>(this.detach_HRDependents1));
			this._HREducations = new EntitySet<HREducation>(new Action<HREducation>(this.attach_HREducations), new Action<HREducation>(this.detach_HREducations));
			this._HREducations1 = new EntitySet<HREducation>(new Action<HREducation>(this.attach_HREducations1), new Action<HREducation>(this.detach_HREducations1));
			this._HREmergencyInfos = new EntitySet<HREmergencyInfo>(new Action<HREmergencyInfo>(this.attach_HREmergencyInfos), new Action<HREmergencyInfo>(this.detach_HREmergencyInfos));
			this._HRTrainings = new EntitySet<HRTraining>(new Action<HRTraining>(this.attach_HRTrainings), new Action<HRTraining>(this.detach_HRTrainings));
			this._HRTrainings1 = new EntitySet<HRTraining>(new Action<HRTraining>(this.attach_HRTrainings1), new Action<HRTraining>(this.detach_HRTrainings1));
			this._HRWarnings = new EntitySet<HRWarning>(new Action<HRWarning>(this.attach_HRWarnings), new Action<HRWarning>(this.detach_HRWarnings));
			// A default EntityRef reports HasLoadedOrAssignedValue as false, which is what lets
			// the FK setter accept a raw value on a fresh entity.
			this._UserCodeCategory = default(EntityRef<UserCodeCategory>);
		}
		
		/// <summary>
		/// The identity value is produced on insert and read back into this field by
		/// AutoSync.OnInsert; UpdateCheck.Never keeps it out of the update concurrency test, which
		/// relies on LastAccess.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCodeItemPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int UserCodeItemPK
		{
			get
			{
				return this._UserCodeItemPK;
			}
			set
			{
				// The inequality guard means that assigning the current value raises no events and
				// marks nothing as changed.
				if ((this._UserCodeItemPK != value))
				{
					this.SendPropertyChanging();
					this._UserCodeItemPK = value;
					this.SendPropertyChanged("UserCodeItemPK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCodeCategoryFK", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int UserCodeCategoryFK
		{
			get
			{
				return this._UserCodeCategoryFK;
			}
			set
			{
				if ((this._UserCodeCategoryFK != value))
				{
					// Once the category object is loaded or assigned, the key can change only
					// through UserCodeCategory, which keeps object and key consistent; a direct
					// write here throws instead.
					if (this._UserCodeCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserCodeCategoryFK = value;
					this.SendPropertyChanged("UserCodeCategoryFK");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL: saving a null Code fails at the database, and values are
		/// limited to 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderIndex", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int OrderIndex
		{
			get
			{
				return this._OrderIndex;
			}
			set
			{
				if ((this._OrderIndex != value))
				{
					this.SendPropertyChanging();
					this._OrderIndex = value;
					this.SendPropertyChanged("OrderIndex");
				}
			}
		}
		
		/// <summary>
		/// Optional, unlike Code, and limited to 100 characters.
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
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reloads the value after both insert and update, and IsVersion makes it
		/// the column compared when an update checks for concurrent edits.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRAward", Storage="_HRAwards", ThisKey="UserCodeItemPK", OtherKey="UserCodeItemFK")]
		public EntitySet<HRAward> HRAwards
		{
			get
			{
				return this._HRAwards;
			}
			set
			{
				// Assign replaces the set's contents, so entities dropped go through
				// detach_HRAwards and new ones through attach_HRAwards.
				this._HRAwards.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRBenefit", Storage="_HRBenefits", ThisKey="UserCodeItemPK", OtherKey="UserCodeItemFK")]
		public EntitySet<HRBenefit> HRBenefits
		{
			get
			{
				return this._HRBenefits;
			}
			set
			{
				this._HRBenefits.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRCertificate", Storage="_HRCertificates", ThisKey="UserCodeItemPK", OtherKey="UserCodeItemFK")]
		public EntitySet<HRCertificate> HRCertificates
		{
			get
			{
				return this._HRCertificates;
			}
			set
			{
				this._HRCertificates.Assign(value);
			}
		}
		
		/// <summary>
		/// Children here reference this item through DependentTypeFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRDependent", Storage="_HRDependents", ThisKey="UserCodeItemPK", OtherKey="DependentTypeFK")]
		public EntitySet<HRDependent> HRDependents
		{
			get
			{
				return this._HRDependents;
			}
			set
			{
				this._HRDependents.Assign(value);
			}
		}
		
		/// <summary>
		/// Same child type as HRDependents, but linked through RelationshipFK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRDependent1", Storage="_HRDependents1", ThisKey="UserCodeItemPK", OtherKey="RelationshipFK")]
		public EntitySet<HRDependent> HRDependents1
		{
			get
			{
				return this._HRDependents1;
			}
			set
			{
				this._HRDependents1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HREducation", Storage="_HREducations", ThisKey="UserCodeItemPK", OtherKey="DegreeFK")]
		public EntitySet<HREducation> HREducations
		{
			get
			{
				return this._HREducations;
			}
			set
			{
				this._HREducations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HREducation1", Storage="_HREducations1", ThisKey="UserCodeItemPK", OtherKey="SchoolTypeFK")]
		public EntitySet<HREducation> HREducations1
		{
			get
			{
				return this._HREducations1;
			}
			set
			{
				this._HREducations1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HREmergencyInfo", Storage="_HREmergencyInfos", ThisKey="UserCodeItemPK", OtherKey="RelationshipFK")]
		public EntitySet<HREmergencyInfo> HREmergencyInfos
		{
			get
			{
				return this._HREmergencyInfos;
			}
			set
			{
				this._HREmergencyInfos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRTraining", Storage="_HRTrainings", ThisKey="UserCodeItemPK", OtherKey="GradeFK")]
		public EntitySet<HRTraining> HRTrainings
		{
			get
			{
				return this._HRTrainings;
			}
			set
			{
				this._HRTrainings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRTraining1", Storage="_HRTrainings1", ThisKey="UserCodeItemPK", OtherKey="TraningClassFK")]
		public EntitySet<HRTraining> HRTrainings1
		{
			get
			{
				return this._HRTrainings1;
			}
			set
			{
				this._HRTrainings1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeItem_HRWarning", Storage="_HRWarnings", ThisKey="UserCodeItemPK", OtherKey="UserCodeItemFK")]
		public EntitySet<HRWarning> HRWarnings
		{
			get
			{
				return this._HRWarnings;
			}
			set
			{
				this._HRWarnings.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the holder of the key, so UserCodeCategoryFK is the
		/// stored column and UserCodeCategory the navigation to the row it names.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserCodeCategory_UserCodeItem", Storage="_UserCodeCategory", ThisKey="UserCodeCategoryFK", OtherKey="UserCodeCategoryPK", IsForeignKey=true)]
		public UserCodeCategory UserCodeCategory
		{
			get
			{
				return this._UserCodeCategory.Entity;
			}
			set
			{
				UserCodeCategory previousValue = this._UserCodeCategory.Entity;
				// The second test lets the first assignment go through even when it equals the
				// current empty value, so assigning null to an untouched reference still counts as
				// assigned.
				if (((previousValue != value) 
							|| (this._UserCodeCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal, so if Remove re-enters this
						// setter it finds previousValue null and does not loop.
						this._UserCodeCategory.Entity = null;
						previousValue.UserCodeItems.Remove(this);
					}
					this._UserCodeCategory.Entity = value;
					if ((value != null))
					{
						value.UserCodeItems.Add(this);
						// The key is copied from the category's primary key; a category with PK 7
						// leaves UserCodeCategoryFK at 7.
						this._UserCodeCategoryFK = value.UserCodeCategoryPK;
					}
					else
					{
						// With no category the key falls back to 0.
						this._UserCodeCategoryFK = default(int);
					}
					this.SendPropertyChanged("UserCodeCategory");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by each setter before its field is written, so listeners observe the old state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write with the public property name, so bindings can refresh that one
		/// property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an HRAward is added to HRAwards; it signals this entity as changing, then
		/// points the award's UserCodeItem at this item.
		/// </summary>
		private void attach_HRAwards(HRAward entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		/// <summary>
		/// Runs when an HRAward is removed from HRAwards and clears the award's UserCodeItem
		/// reference.
		/// </summary>
		private void detach_HRAwards(HRAward entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		private void attach_HRBenefits(HRBenefit entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		private void detach_HRBenefits(HRBenefit entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		private void attach_HRCertificates(HRCertificate entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		private void detach_HRCertificates(HRCertificate entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		private void attach_HRDependents(HRDependent entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		private void detach_HRDependents(HRDependent entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		/// <summary>
		/// Uses UserCodeItem1 because this set is the RelationshipFK link, separate from the
		/// DependentTypeFK link that uses UserCodeItem.
		/// </summary>
		private void attach_HRDependents1(HRDependent entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem1 = this;
		}
		
		private void detach_HRDependents1(HRDependent entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem1 = null;
		}
		
		private void attach_HREducations(HREducation entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		private void detach_HREducations(HREducation entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		/// <summary>
		/// Uses UserCodeItem1 for the SchoolTypeFK link; the DegreeFK link uses UserCodeItem.
		/// </summary>
		private void attach_HREducations1(HREducation entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem1 = this;
		}
		
		private void detach_HREducations1(HREducation entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem1 = null;
		}
		
		private void attach_HREmergencyInfos(HREmergencyInfo entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		private void detach_HREmergencyInfos(HREmergencyInfo entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		private void attach_HRTrainings(HRTraining entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		private void detach_HRTrainings(HRTraining entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
		
		/// <summary>
		/// Uses UserCodeItem1 for the TraningClassFK link; the GradeFK link uses UserCodeItem.
		/// </summary>
		private void attach_HRTrainings1(HRTraining entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem1 = this;
		}
		
		private void detach_HRTrainings1(HRTraining entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem1 = null;
		}
		
		private void attach_HRWarnings(HRWarning entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = this;
		}
		
		/// <summary>
		/// Like the other detach callbacks, this clears only the child's reference; the child row
		/// itself stays in the set's context.
		/// </summary>
		private void detach_HRWarnings(HRWarning entity)
		{
			this.SendPropertyChanging();
			entity.UserCodeItem = null;
		}
	}
}
#pragma warning restore 1591
