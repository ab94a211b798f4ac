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

	/// <summary>
	/// Each ColumnAttribute names a Storage field, and LINQ to SQL fills those fields directly when
	/// it materializes a row, so the setters and their events run only when code assigns the
	/// properties.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Kit")]
	public class Kit : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every changing event, so each set
		/// avoids an allocation, but listeners cannot tell from it which property is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _KitPK;
		
		private System.Nullable<int> _KitTypeFK;
		
		private System.Nullable<int> _RequestForQuoteLineFK;
		
		private System.Nullable<int> _SalesOrderLineFK;
		
		private System.Nullable<int> _InvoiceLineFK;
		
		/// <summary>
		/// _KitFK, _ComponentFK and _OriginalComponentFK all hold Item keys; they are guarded by
		/// and synced from _Item1, _Item and _Item2 respectively, so the numbering does not follow
		/// the field order.
		/// </summary>
		private System.Nullable<int> _KitFK;
		
		private System.Nullable<int> _ComponentFK;
		
		private System.Nullable<int> _OriginalComponentFK;
		
		private System.Nullable<decimal> _ComponentQuantity;
		
		private System.Nullable<decimal> _ComponentCost;
		
		private System.Nullable<decimal> _ComponentPrice;
		
		private System.Nullable<bool> _IncludeComponent;
		
		private System.Nullable<bool> _ComponentOptional;
		
		private System.Nullable<bool> _ComponentSubstitutable;
		
		private System.Nullable<bool> _ComponentSubstituted;
		
		/// <summary>
		/// Holds the row's rowversion bytes exactly as the database last returned them; nothing in
		/// this class computes it.
		/// </summary>
		private System.Data.Linq.Binary _LastAccess;
		
		/// <summary>
		/// Each EntityRef holds the related object for one key column. HasLoadedOrAssignedValue
		/// stays false until the object is loaded or assigned, and while it is false the matching
		/// key setter may still change the raw key.
		/// </summary>
		private EntityRef<InvoiceLine> _InvoiceLine;
		
		private EntityRef<Item> _Item;
		
		private EntityRef<Item> _Item1;
		
		private EntityRef<Item> _Item2;
		
		private EntityRef<KitType> _KitType;
		
		private EntityRef<RequestForQuoteLine> _RequestForQuoteLine;
		
		private EntityRef<SalesOrderLine> _SalesOrderLine;
		
    public event PropertyChangingEventHandler PropertyChanging;
		
    public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Resets every reference to an empty EntityRef, which leaves all seven key setters usable
		/// until an association is loaded or assigned.
		/// </summary>
		public Kit()
		{
			this._InvoiceLine = default(EntityRef<InvoiceLine>);
			this._Item = default(EntityRef<Item>);
			this._Item1 = default(EntityRef<Item>);
			this._Item2 = default(EntityRef<Item>);
			this._KitType = default(EntityRef<KitType>);
			this._RequestForQuoteLine = default(EntityRef<RequestForQuoteLine>);
			this._SalesOrderLine = default(EntityRef<SalesOrderLine>);
		}
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name arguments and does nothing when no
		/// handler is attached; every setter calls it before writing its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh arguments carrying the property name on each call, so handlers can tell
		/// which value changed, unlike the changing event.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
        /// <summary>
        /// The database assigns this identity key. AutoSync.OnInsert copies it back into _KitPK
        /// after an insert, so a new Kit holds 0 until it has been submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KitPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int KitPK
		{
			get
			{
                return this._KitPK;
			}
            set
            {
                if ((this._KitPK != value))
                {
                    this.SendPropertyChanging();
                    this._KitPK = value;
                    this.SendPropertyChanged("KitPK");
                }
            }
        }
		
        /// <summary>
        /// Holds the raw key of the related KitType; the KitType association setter writes
        /// _KitTypeFK directly and keeps it in line with the object.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KitTypeFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> KitTypeFK
		{
			get
			{
                return this._KitTypeFK;
			}
            set
            {
                if ((this._KitTypeFK != value))
                {
                    // Once the KitType reference is loaded or assigned, the raw key may not drift
                    // from it, so a different key throws and the change must go through the
                    // KitType property. Assigning the value already held never reaches this check.
                    if (this._KitType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._KitTypeFK = value;
                    this.SendPropertyChanged("KitTypeFK");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestForQuoteLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequestForQuoteLineFK
		{
			get
			{
                return this._RequestForQuoteLineFK;
			}
            set
            {
                if ((this._RequestForQuoteLineFK != value))
                {
                    // Same rule as the other keys: once the quote line object is known, change the
                    // link through RequestForQuoteLine, not the raw key.
                    if (this._RequestForQuoteLine.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._RequestForQuoteLineFK = value;
                    this.SendPropertyChanged("RequestForQuoteLineFK");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesOrderLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesOrderLineFK
		{
			get
			{
                return this._SalesOrderLineFK;
			}
            set
            {
                if ((this._SalesOrderLineFK != value))
                {
                    if (this._SalesOrderLine.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._SalesOrderLineFK = value;
                    this.SendPropertyChanged("SalesOrderLineFK");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceLineFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InvoiceLineFK
		{
			get
			{
                return this._InvoiceLineFK;
			}
            set
            {
                if ((this._InvoiceLineFK != value))
                {
                    if (this._InvoiceLine.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._InvoiceLineFK = value;
                    this.SendPropertyChanged("InvoiceLineFK");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KitFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> KitFK
		{
			get
			{
                return this._KitFK;
			}
            set
            {
                if ((this._KitFK != value))
                {
                    // The guard here is _Item1, the reference mapped to KitFK, so loading or
                    // assigning Item1 or ItemKit locks this key.
                    if (this._Item1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._KitFK = value;
                    this.SendPropertyChanged("KitFK");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ComponentFK
		{
			get
			{
                return this._ComponentFK;
			}
            set
            {
                if ((this._ComponentFK != value))
                {
                    // The guard is _Item, which backs both Item and Component, so once either has
                    // been used this key can only change through them.
                    if (this._Item.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ComponentFK = value;
                    this.SendPropertyChanged("ComponentFK");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalComponentFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OriginalComponentFK
		{
			get
			{
                return this._OriginalComponentFK;
			}
            set
            {
                if ((this._OriginalComponentFK != value))
                {
                    // Locked by _Item2, the reference behind Item2 and OriginalComponent.
                    if (this._Item2.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._OriginalComponentFK = value;
                    this.SendPropertyChanged("OriginalComponentFK");
                }
            }
        }
		
        /// <summary>
        /// Decimal(18,5) stores up to 13 digits before the point and 5 after, so a quantity such as
        /// 2.5 round-trips as 2.50000 and compares equal to 2.5.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentQuantity", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ComponentQuantity
		{
			get
			{
                return this._ComponentQuantity;
			}
            set
            {
                // The comparison is lifted over Nullable<decimal>: null against 3 counts as a
                // change and fires events, while null against null does not.
                if ((this._ComponentQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentQuantity = value;
                    this.SendPropertyChanged("ComponentQuantity");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentCost", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ComponentCost
		{
			get
			{
                return this._ComponentCost;
			}
            set
            {
                if ((this._ComponentCost != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentCost = value;
                    this.SendPropertyChanged("ComponentCost");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentPrice", DbType="Decimal(18,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ComponentPrice
		{
			get
			{
                return this._ComponentPrice;
			}
            set
            {
                if ((this._ComponentPrice != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentPrice = value;
                    this.SendPropertyChanged("ComponentPrice");
                }
            }
        }
		
        /// <summary>
        /// The flag has three states, and null stays distinct from false; going from false to null
        /// counts as a change here and raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludeComponent", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> IncludeComponent
		{
			get
			{
                return this._IncludeComponent;
			}
            set
            {
                if ((this._IncludeComponent != value))
                {
                    this.SendPropertyChanging();
                    this._IncludeComponent = value;
                    this.SendPropertyChanged("IncludeComponent");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentOptional", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ComponentOptional
		{
			get
			{
                return this._ComponentOptional;
			}
            set
            {
                if ((this._ComponentOptional != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentOptional = value;
                    this.SendPropertyChanged("ComponentOptional");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentSubstitutable", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ComponentSubstitutable
		{
			get
			{
                return this._ComponentSubstitutable;
			}
            set
            {
                if ((this._ComponentSubstitutable != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentSubstitutable = value;
                    this.SendPropertyChanged("ComponentSubstitutable");
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComponentSubstituted", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ComponentSubstituted
		{
			get
			{
                return this._ComponentSubstituted;
			}
            set
            {
                if ((this._ComponentSubstituted != value))
                {
                    this.SendPropertyChanging();
                    this._ComponentSubstituted = value;
                    this.SendPropertyChanged("ComponentSubstituted");
                }
            }
        }
		
        /// <summary>
        /// IsVersion makes LINQ to SQL use this rowversion as the concurrency token for updates and
        /// deletes, and AutoSync.Always reads it back after every insert and update. Code should
        /// not need to set it.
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
                // Binary values are compared with the Binary type's own inequality operator, so an
                // unchanged stamp assigned again raises no events.
                if ((this._LastAccess != value))
                {
                    this.SendPropertyChanging();
                    this._LastAccess = value;
                    this.SendPropertyChanged("LastAccess");
                }
            }
        }
		
		/// <summary>
		/// Links through InvoiceLineFK to InvoiceLinePK. The CASCADE rule describes the database
		/// relation, in which deleting the invoice line row deletes this kit row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="InvoiceLine_Kit", Storage="_InvoiceLine", ThisKey="InvoiceLineFK", OtherKey="InvoiceLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public InvoiceLine InvoiceLine
		{
			get
			{
				return this._InvoiceLine.Entity;
			}
			set
			{
				InvoiceLine previousValue = this._InvoiceLine.Entity;
				// The second test lets the first assignment go through even when it matches, for
				// example null over a never-loaded reference, so that the reference becomes marked
				// as assigned.
				if (((previousValue != value) 
							|| (this._InvoiceLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before touching the old line's Kits collection
						// means that if the collection calls back into this setter with null, the
						// guard sees no change and the removal runs once.
						this._InvoiceLine.Entity = null;
						previousValue.Kits.Remove(this);
					}
					// Storing the new object first lets the add below see the kit already pointing
					// at its new line.
					this._InvoiceLine.Entity = value;
					if ((value != null))
					{
						value.Kits.Add(this);
						// Writes the field rather than the InvoiceLineFK property, because that
						// setter would now throw; a line whose InvoiceLinePK is 42 leaves
						// _InvoiceLineFK at 42.
						this._InvoiceLineFK = value.InvoiceLinePK;
					}
					else
					{
						// Detaching the kit clears the key as well, so no stale id is left behind
						// once the reference is null.
						this._InvoiceLineFK = default(Nullable<int>);
					}
					// Only the association name is announced; listeners on InvoiceLineFK get no
					// changed event even though its value moved.
					this.SendPropertyChanged("InvoiceLine");
				}
			}
		}
		
		/// <summary>
		/// The component link, keyed by ComponentFK, which is recorded in the component's Kits
		/// collection. No delete rule is declared, unlike the bundle and document links.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_Kit", Storage="_Item", ThisKey="ComponentFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item
		{
			get
			{
				return this._Item.Entity;
			}
			set
			{
				Item previousValue = this._Item.Entity;
				if (((previousValue != value) 
							|| (this._Item.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item.Entity = null;
						previousValue.Kits.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.Kits.Add(this);
						this._ComponentFK = value.ItemPK;
					}
					else
					{
						this._ComponentFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// The bundle link, keyed by KitFK, which is kept in Item.Kits1, so one Item can hold kits
		/// both as a component and as a bundle. It cascades like the document lines.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_Kit1", Storage="_Item1", ThisKey="KitFK", OtherKey="ItemPK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Item Item1
		{
			get
			{
				return this._Item1.Entity;
			}
			set
			{
				Item previousValue = this._Item1.Entity;
				if (((previousValue != value) 
							|| (this._Item1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item1.Entity = null;
						previousValue.Kits1.Remove(this);
					}
					this._Item1.Entity = value;
					if ((value != null))
					{
						value.Kits1.Add(this);
						this._KitFK = value.ItemPK;
					}
					else
					{
						this._KitFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item1");
				}
			}
		}
		
		/// <summary>
		/// The replaced original, keyed by OriginalComponentFK and tracked in Item.Kits2. A null
		/// value clears the key, as in the other association setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_Kit2", Storage="_Item2", ThisKey="OriginalComponentFK", OtherKey="ItemPK", IsForeignKey=true)]
		public Item Item2
		{
			get
			{
				return this._Item2.Entity;
			}
			set
			{
				Item previousValue = this._Item2.Entity;
				if (((previousValue != value) 
							|| (this._Item2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Item2.Entity = null;
						previousValue.Kits2.Remove(this);
					}
					this._Item2.Entity = value;
					if ((value != null))
					{
						value.Kits2.Add(this);
						this._OriginalComponentFK = value.ItemPK;
					}
					else
					{
						this._OriginalComponentFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item2");
				}
			}
		}
		
		/// <summary>
		/// Follows the same detach, attach and key-copy steps, taking _KitTypeFK from KitTypePK.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="KitType_Kit", Storage="_KitType", ThisKey="KitTypeFK", OtherKey="KitTypePK", IsForeignKey=true)]
		public KitType KitType
		{
			get
			{
				return this._KitType.Entity;
			}
			set
			{
				KitType previousValue = this._KitType.Entity;
				if (((previousValue != value) 
							|| (this._KitType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._KitType.Entity = null;
						previousValue.Kits.Remove(this);
					}
					this._KitType.Entity = value;
					if ((value != null))
					{
						value.Kits.Add(this);
						this._KitTypeFK = value.KitTypePK;
					}
					else
					{
						this._KitTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("KitType");
				}
			}
		}
		
		/// <summary>
		/// Cascade-deletes with its quote line and copies RequestForQuoteLinePK into the key on
		/// assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuoteLine_Kit", Storage="_RequestForQuoteLine", ThisKey="RequestForQuoteLineFK", OtherKey="RequestForQuoteLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public RequestForQuoteLine RequestForQuoteLine
		{
			get
			{
				return this._RequestForQuoteLine.Entity;
			}
			set
			{
				RequestForQuoteLine previousValue = this._RequestForQuoteLine.Entity;
				if (((previousValue != value) 
							|| (this._RequestForQuoteLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RequestForQuoteLine.Entity = null;
						previousValue.Kits.Remove(this);
					}
					this._RequestForQuoteLine.Entity = value;
					if ((value != null))
					{
						value.Kits.Add(this);
						this._RequestForQuoteLineFK = value.RequestForQuoteLinePK;
					}
					else
					{
						this._RequestForQuoteLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("RequestForQuoteLine");
				}
			}
		}
		
		/// <summary>
		/// The sales order counterpart to the quote and invoice links, with the same cascade rule
		/// and the same ordering of steps.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesOrderLine_Kit", Storage="_SalesOrderLine", ThisKey="SalesOrderLineFK", OtherKey="SalesOrderLinePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public SalesOrderLine SalesOrderLine
		{
			get
			{
				return this._SalesOrderLine.Entity;
			}
			set
			{
				SalesOrderLine previousValue = this._SalesOrderLine.Entity;
				if (((previousValue != value) 
							|| (this._SalesOrderLine.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesOrderLine.Entity = null;
						previousValue.Kits.Remove(this);
					}
					this._SalesOrderLine.Entity = value;
					if ((value != null))
					{
						value.Kits.Add(this);
						this._SalesOrderLineFK = value.SalesOrderLinePK;
					}
					else
					{
						this._SalesOrderLineFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesOrderLine");
				}
			}
		}
		/// <summary>
		/// Exposes the identity key through the base class contract; setting Id goes through the
		/// KitPK setter and raises its events.
		/// </summary>
		public override int Id{
			get { return KitPK; }
			set { KitPK = value; }
		}

		/// <summary>
		/// An alias for Item and the ComponentFK key. Assigning it runs the full Item setter, so
		/// the events carry the name Item, not Component.
		/// </summary>
		public Item Component{
			get { return Item; }
			set { Item = value; }
		}

		/// <summary>
		/// An alias for Item1 and the KitFK key; raised events use the name Item1.
		/// </summary>
		public Item ItemKit{
			get { return Item1; }
			set { Item1 = value; }
		}

		/// <summary>
		/// An alias for Item2 and OriginalComponentFK; setting it to null clears that key.
		/// </summary>
		public Item OriginalComponent{
			get { return Item2; }
			set { Item2 = value; }
		}
	}
}
#pragma warning restore 1591
