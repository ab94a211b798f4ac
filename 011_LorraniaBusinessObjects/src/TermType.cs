/*
 * Maps a row of dbo.TermType, holding a code and a description, and keeps two sets of Term rows
 * that point at it: one through DiscountTypeFK and one through DueTypeFK. Each EntitySet is built
 * with attach and detach callbacks that set the matching back-reference on the Term. Adding or
 * removing a Term in either set therefore also updates that Term's own reference. Column setters
 * raise changing and changed notifications around each real change, and the rowversion LastAccess
 * carries the concurrency check.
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
	using System.Threading;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TermType")]
	public class TermType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared empty-name args instance avoids an allocation per PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _TermTypePK;

		private string _Code;

		private string _Description;

		private Binary _LastAccess;

		private EntitySet<Term> _Terms;

		private EntitySet<Term> _Terms1;

		private PropertyChangingEventHandler _propertyChanging;

		private PropertyChangedEventHandler _propertyChanged;

    	/// <summary>
    	/// Unlike the TermTypePK property, this writes the field directly, so setting Id raises no
    	/// change notifications.
    	/// </summary>
    	public override int Id
    	{
    		get
    		{
    			return _TermTypePK;
    		}
    		set
    		{
    		    _TermTypePK = value;
    		}
    	}

		public TermType()
		{
			// The sets are created here so they are never null. The callbacks run whenever a Term
			// is added to or removed from a set, including through Assign.
			this._Terms = new EntitySet<Term>(new Action<Term>(this.attach_Terms), new Action<Term>(this.detach_Terms));
			this._Terms1 = new EntitySet<Term>(new Action<Term>(this.attach_Terms1), new Action<Term>(this.detach_Terms1));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TermTypePK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int TermTypePK
		{
			get
			{
				return this._TermTypePK;
			}
			set
			{
				if ((this._TermTypePK != value))
				{
					this.SendPropertyChanging();
					this._TermTypePK = value;
					this.SendPropertyChanged("TermTypePK");
				}
			}
		}

		/// <summary>
		/// Both text columns are NOT NULL with CanBeNull=false: Code allows up to 20 characters and
		/// Description up to 100.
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
		/// This rowversion is compared on update and delete and reloaded after every insert or
		/// update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastAccess", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary LastAccess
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
		/// Holds the Terms whose DiscountTypeFK equals this row's key. Assign replaces the set's
		/// contents, firing detach for removed Terms and attach for added ones.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TermType_Term", Storage="_Terms", ThisKey="TermTypePK", OtherKey="DiscountTypeFK")]
		public EntitySet<Term> Terms
		{
			get
			{
				return this._Terms;
			}
			set
			{
				this._Terms.Assign(value);
			}
		}

		/// <summary>
		/// Holds the Terms whose DueTypeFK equals this key, so one TermType can serve as both a
		/// discount type and a due type for different Terms.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TermType_Term1", Storage="_Terms1", ThisKey="TermTypePK", OtherKey="DueTypeFK")]
		public EntitySet<Term> Terms1
		{
			get
			{
				return this._Terms1;
			}
			set
			{
				this._Terms1.Assign(value);
			}
		}

		/// <summary>
		/// Lock-free subscription: the handler list is swapped with CompareExchange and retried if
		/// another thread changed it meanwhile.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler useme;
				do {
					useme = h;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Combine(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanging, comp, useme);
				} while ((h != useme));
			}
			remove
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler useme;
				do {
					useme = h;
					PropertyChangingEventHandler comp = (PropertyChangingEventHandler)Delegate.Remove(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanging, comp, useme);
				} while ((h != useme));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler useme;
				do {
					useme = h;
					PropertyChangedEventHandler comp = (PropertyChangedEventHandler)Delegate.Combine(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanged, comp, useme);
				} while ((h != useme));
			}
			remove
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler useme;
				do {
					useme = h;
					PropertyChangedEventHandler comp = (PropertyChangedEventHandler)Delegate.Remove(useme, value);
					h = Interlocked.CompareExchange(ref this._propertyChanged, comp, useme);
				} while ((h != useme));
			}
		}

		protected virtual void SendPropertyChanging()
		{
			if ((this._propertyChanging != null))
			{
				this._propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this._propertyChanged != null))
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Raises PropertyChanging on this type and then points the added Term's TermType reference
		/// here; detach_Terms clears that reference when the Term leaves the set.
		/// </summary>
		private void attach_Terms(Term entity)
		{
			this.SendPropertyChanging();
			entity.TermType = this;
		}

		private void detach_Terms(Term entity)
		{
			this.SendPropertyChanging();
			entity.TermType = null;
		}

		/// <summary>
		/// These callbacks act on TermType1, the Term reference paired with DueTypeFK, keeping
		/// Terms1 and that reference in step.
		/// </summary>
		private void attach_Terms1(Term entity)
		{
			this.SendPropertyChanging();
			entity.TermType1 = this;
		}

		private void detach_Terms1(Term entity)
		{
			this.SendPropertyChanging();
			entity.TermType1 = null;
		}
	}
}
#pragma warning restore 1591
