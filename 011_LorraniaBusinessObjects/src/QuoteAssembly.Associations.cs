/*
 * Maps one row of the dbo.QuoteAssembly table for LINQ to SQL. Each column setter first tests
 * whether the value changed, then raises PropertyChanging before writing the backing field and
 * PropertyChanged after it, which is how a tracking DataContext learns the row is dirty. Reference
 * properties keep both sides of each foreign-key link in step: they drop this row from the old
 * parent's collection, add it to the new parent's collection and copy the parent's key into the
 * matching foreign-key field. The three collection properties and the attach and detach methods
 * handle the other direction by pointing each child back at this row. Concurrency checks rest on
 * the LastAccess rowversion alone, because every other column opts out of update checks.
 */
namespace Lorrania.BusinessObjects {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class QuoteAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise.
		/// Listeners therefore learn that the row is about to change but not which member. LINQ to
		/// SQL change tracking needs only that signal to copy the original values before the first
		/// write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// A nullable bit, so the row can hold three states: null, false and true.
		/// UpdateCheck.Never, repeated on every column, keeps this value out of the WHERE clause of
		/// updates; conflicts are caught through LastAccess instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pull", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Pull
		{
			get
			{
				return this._Pull;
			}
			set
			{
				// The lifted != treats null and a value as different and two nulls as equal.
				// Setting null over null therefore raises no events and leaves the row unmarked.
				if ((this._Pull != value))
				{
					// Raised before the field changes so a tracker can record the old value first;
					// writing the field before this call would lose the original.
					this.SendPropertyChanging();
					this._Pull = value;
					this.SendPropertyChanged("Pull");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItem", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ProductItem
		{
			get
			{
				return this._ProductItem;
			}
			set
			{
				if ((this._ProductItem != value))
				{
					this.SendPropertyChanging();
					this._ProductItem = value;
					this.SendPropertyChanged("ProductItem");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductOrder", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ProductOrder
		{
			get
			{
				return this._ProductOrder;
			}
			set
			{
				if ((this._ProductOrder != value))
				{
					this.SendPropertyChanging();
					this._ProductOrder = value;
					this.SendPropertyChanged("ProductOrder");
				}
			}
		}

		/// <summary>
		/// Decimal(17,5) keeps five fractional digits and up to twelve integer digits, enough for
		/// 123456789012.12345.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PieceCost", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PieceCost
		{
			get
			{
				return this._PieceCost;
			}
			set
			{
				// Decimal equality ignores scale, so replacing 2.50 with 2.5 compares equal,
				// writes nothing and raises no events.
				if ((this._PieceCost != value))
				{
					this.SendPropertyChanging();
					this._PieceCost = value;
					this.SendPropertyChanged("PieceCost");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PiecePrice", DbType="Decimal(17,5)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> PiecePrice
		{
			get
			{
				return this._PiecePrice;
			}
			set
			{
				if ((this._PiecePrice != value))
				{
					this.SendPropertyChanging();
					this._PiecePrice = value;
					this.SendPropertyChanged("PiecePrice");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockPieces", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StockPieces
		{
			get
			{
				return this._StockPieces;
			}
			set
			{
				if ((this._StockPieces != value))
				{
					this.SendPropertyChanging();
					this._StockPieces = value;
					this.SendPropertyChanged("StockPieces");
				}
			}
		}

		/// <summary>
		/// Decimal(9,3) allows three fractional digits and six integer digits, so 12.5 comes back
		/// as 12.500 and values from 1000000 up do not fit the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockPiecesScrapPercentage", DbType="Decimal(9,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> StockPiecesScrapPercentage
		{
			get
			{
				return this._StockPiecesScrapPercentage;
			}
			set
			{
				if ((this._StockPiecesScrapPercentage != value))
				{
					this.SendPropertyChanging();
					this._StockPiecesScrapPercentage = value;
					this.SendPropertyChanged("StockPiecesScrapPercentage");
				}
			}
		}

		/// <summary>
		/// Another three-state flag. Code that reads it must decide how to treat null, since the
		/// mapping supplies no default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotIncludeInPiecePrice", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> NotIncludeInPiecePrice
		{
			get
			{
				return this._NotIncludeInPiecePrice;
			}
			set
			{
				if ((this._NotIncludeInPiecePrice != value))
				{
					this.SendPropertyChanging();
					this._NotIncludeInPiecePrice = value;
					this.SendPropertyChanged("NotIncludeInPiecePrice");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lock", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Lock
		{
			get
			{
				return this._Lock;
			}
			set
			{
				if ((this._Lock != value))
				{
					this.SendPropertyChanging();
					this._Lock = value;
					this.SendPropertyChanged("Lock");
				}
			}
		}

		/// <summary>
		/// The five FabricationQuantity columns share one Decimal(15,3) shape, as do the five
		/// ConcurrentSetups columns: twelve integer digits and three fractional digits, each column
		/// nullable on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity1", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FabricationQuantity1
		{
			get
			{
				return this._FabricationQuantity1;
			}
			set
			{
				if ((this._FabricationQuantity1 != value))
				{
					this.SendPropertyChanging();
					this._FabricationQuantity1 = value;
					this.SendPropertyChanged("FabricationQuantity1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity2", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FabricationQuantity2
		{
			get
			{
				return this._FabricationQuantity2;
			}
			set
			{
				if ((this._FabricationQuantity2 != value))
				{
					this.SendPropertyChanging();
					this._FabricationQuantity2 = value;
					this.SendPropertyChanged("FabricationQuantity2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity3", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FabricationQuantity3
		{
			get
			{
				return this._FabricationQuantity3;
			}
			set
			{
				if ((this._FabricationQuantity3 != value))
				{
					this.SendPropertyChanging();
					this._FabricationQuantity3 = value;
					this.SendPropertyChanged("FabricationQuantity3");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity4", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FabricationQuantity4
		{
			get
			{
				return this._FabricationQuantity4;
			}
			set
			{
				if ((this._FabricationQuantity4 != value))
				{
					this.SendPropertyChanging();
					this._FabricationQuantity4 = value;
					this.SendPropertyChanged("FabricationQuantity4");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationQuantity5", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> FabricationQuantity5
		{
			get
			{
				return this._FabricationQuantity5;
			}
			set
			{
				if ((this._FabricationQuantity5 != value))
				{
					this.SendPropertyChanging();
					this._FabricationQuantity5 = value;
					this.SendPropertyChanged("FabricationQuantity5");
				}
			}
		}

		/// <summary>
		/// Each ConcurrentSetups column is set and tracked separately; nothing here ties
		/// ConcurrentSetups1 to FabricationQuantity1 or checks the values of either.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups1", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConcurrentSetups1
		{
			get
			{
				return this._ConcurrentSetups1;
			}
			set
			{
				if ((this._ConcurrentSetups1 != value))
				{
					this.SendPropertyChanging();
					this._ConcurrentSetups1 = value;
					this.SendPropertyChanged("ConcurrentSetups1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups2", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConcurrentSetups2
		{
			get
			{
				return this._ConcurrentSetups2;
			}
			set
			{
				if ((this._ConcurrentSetups2 != value))
				{
					this.SendPropertyChanging();
					this._ConcurrentSetups2 = value;
					this.SendPropertyChanged("ConcurrentSetups2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups3", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConcurrentSetups3
		{
			get
			{
				return this._ConcurrentSetups3;
			}
			set
			{
				if ((this._ConcurrentSetups3 != value))
				{
					this.SendPropertyChanging();
					this._ConcurrentSetups3 = value;
					this.SendPropertyChanged("ConcurrentSetups3");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups4", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConcurrentSetups4
		{
			get
			{
				return this._ConcurrentSetups4;
			}
			set
			{
				if ((this._ConcurrentSetups4 != value))
				{
					this.SendPropertyChanging();
					this._ConcurrentSetups4 = value;
					this.SendPropertyChanged("ConcurrentSetups4");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConcurrentSetups5", DbType="Decimal(15,3)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ConcurrentSetups5
		{
			get
			{
				return this._ConcurrentSetups5;
			}
			set
			{
				if ((this._ConcurrentSetups5 != value))
				{
					this.SendPropertyChanging();
					this._ConcurrentSetups5 = value;
					this.SendPropertyChanged("ConcurrentSetups5");
				}
			}
		}

		/// <summary>
		/// NVarChar(100) holds up to 100 Unicode characters. The setter passes a string of any
		/// length through, so the limit applies only when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryOfOrigin", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string CountryOfOrigin
		{
			get
			{
				return this._CountryOfOrigin;
			}
			set
			{
				// String != compares content ordinally, so a change of case alone, as from "abc"
				// to "ABC", counts as a change and raises both events.
				if ((this._CountryOfOrigin != value))
				{
					this.SendPropertyChanging();
					this._CountryOfOrigin = value;
					this.SendPropertyChanged("CountryOfOrigin");
				}
			}
		}

		/// <summary>
		/// The database produces this rowversion and it is marked as the version member, so LINQ to
		/// SQL adds it to the WHERE clause of updates and deletes. A stored value that differs
		/// makes the save report a change conflict. AutoSync.Always reads the new value back after
		/// each insert and update, so the next save compares against the current version.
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
				// Binary overloads != to compare contents, so assigning a new Binary with the same
				// bytes raises nothing.
				if ((this._LastAccess != value))
				{
					this.SendPropertyChanging();
					this._LastAccess = value;
					this.SendPropertyChanged("LastAccess");
				}
			}
		}

		/// <summary>
		/// The child end of the self-referencing link named QuoteAssembly_QuoteAssembly: rows whose
		/// ParentQuoteAssemblyFK equals this row's QuoteAssemblyPK. QuoteAssembly1 below is the
		/// other end.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuoteAssembly_QuoteAssembly", Storage="_QuoteAssemblies", ThisKey="QuoteAssemblyPK", OtherKey="ParentQuoteAssemblyFK")]
		public EntitySet<QuoteAssembly> QuoteAssemblies
		{
			get
			{
				return this._QuoteAssemblies;
			}
			set
			{
				// Assign replaces the contents of the existing set with the given sequence rather
				// than swapping out the EntitySet object, so the collection instance stays the
				// same.
				this._QuoteAssemblies.Assign(value);
			}
		}

		/// <summary>
		/// Rows of QuoteAssemblyFormulaVariable whose QuoteAssemblyFK holds this row's key. The
		/// attach and detach methods for variables point each member back here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuoteAssembly_QuoteAssemblyFormulaVariable", Storage="_QuoteAssemblyFormulaVariables", ThisKey="QuoteAssemblyPK", OtherKey="QuoteAssemblyFK")]
		public EntitySet<QuoteAssemblyFormulaVariable> QuoteAssemblyFormulaVariables
		{
			get
			{
				return this._QuoteAssemblyFormulaVariables;
			}
			set
			{
				this._QuoteAssemblyFormulaVariables.Assign(value);
			}
		}

		/// <summary>
		/// Rows of QuoteAssemblyMachine whose QuoteAssemblyFK points at this row, handled by the
		/// machine attach and detach methods in the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuoteAssembly_QuoteAssemblyMachine", Storage="_QuoteAssemblyMachines", ThisKey="QuoteAssemblyPK", OtherKey="QuoteAssemblyFK")]
		public EntitySet<QuoteAssemblyMachine> QuoteAssemblyMachines
		{
			get
			{
				return this._QuoteAssemblyMachines;
			}
			set
			{
				this._QuoteAssemblyMachines.Assign(value);
			}
		}

		/// <summary>
		/// A foreign-key reference: CalculationTypeFK on this row matches CalculationTypePK on the
		/// parent, and the parent lists this row in its QuoteAssemblies. Every reference setter
		/// below follows the same pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CalculationType_QuoteAssembly", Storage="_CalculationType", ThisKey="CalculationTypeFK", OtherKey="CalculationTypePK", IsForeignKey=true)]
		public CalculationType CalculationType
		{
			get
			{
				return this._CalculationType.Entity;
			}
			set
			{
				CalculationType previousValue = this._CalculationType.Entity;
				// The setter also runs when the reference has never been loaded or assigned, even
				// if the values compare equal. A first assignment of null therefore still clears
				// the key and raises the events.
				if (((previousValue != value) 
							|| (this._CalculationType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old parent lets go of this row. Any
						// code that re-enters this setter with null during that Remove then sees
						// no change and returns at once.
						this._CalculationType.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._CalculationType.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new parent's collection keeps the in-memory graph
						// in line with the key copied next.
						value.QuoteAssemblies.Add(this);
						// The key is read from the parent at the moment of assignment: a parent
						// whose CalculationTypePK is 7 sets CalculationTypeFK to 7.
						this._CalculationTypeFK = value.CalculationTypePK;
					}
					else
					{
						// Clearing the reference also clears the key, so the column is saved as
						// NULL.
						this._CalculationTypeFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("CalculationType");
				}
			}
		}
		
		/// <summary>
		/// ItemFK pairs with ItemPK. Assigning an Item whose ItemPK is 42 sets ItemFK to 42, and
		/// assigning null sets ItemFK back to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Item_QuoteAssembly", Storage="_Item", ThisKey="ItemFK", OtherKey="ItemPK", IsForeignKey=true)]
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
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._Item.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						this._ItemFK = value.ItemPK;
					}
					else
					{
						this._ItemFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Item");
				}
			}
		}
		
		/// <summary>
		/// OperationFK pairs with OperationPK on the referenced Operation, which lists this row in
		/// its QuoteAssemblies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Operation_QuoteAssembly", Storage="_Operation", ThisKey="OperationFK", OtherKey="OperationPK", IsForeignKey=true)]
		public Operation Operation
		{
			get
			{
				return this._Operation.Entity;
			}
			set
			{
				Operation previousValue = this._Operation.Entity;
				if (((previousValue != value) 
							|| (this._Operation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Operation.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._Operation.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						this._OperationFK = value.OperationPK;
					}
					else
					{
						this._OperationFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Operation");
				}
			}
		}
		
		/// <summary>
		/// The run formula: RunFormulaFK points at an OperationFormula, which lists this row in its
		/// QuoteAssemblies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormula_QuoteAssembly", Storage="_OperationFormula", ThisKey="RunFormulaFK", OtherKey="OperationFormulaPK", IsForeignKey=true)]
		public OperationFormula OperationFormula
		{
			get
			{
				return this._OperationFormula.Entity;
			}
			set
			{
				OperationFormula previousValue = this._OperationFormula.Entity;
				if (((previousValue != value) 
							|| (this._OperationFormula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationFormula.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._OperationFormula.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						this._RunFormulaFK = value.OperationFormulaPK;
					}
					else
					{
						this._RunFormulaFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationFormula");
				}
			}
		}
		
		/// <summary>
		/// The setup formula is a second link to the same OperationFormula table, made through
		/// SetupFormulaFK. The formula tracks it in QuoteAssemblies1, so the two roles never share
		/// a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OperationFormula_QuoteAssembly1", Storage="_OperationFormula1", ThisKey="SetupFormulaFK", OtherKey="OperationFormulaPK", IsForeignKey=true)]
		public OperationFormula OperationFormula1
		{
			get
			{
				return this._OperationFormula1.Entity;
			}
			set
			{
				OperationFormula previousValue = this._OperationFormula1.Entity;
				if (((previousValue != value) 
							|| (this._OperationFormula1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._OperationFormula1.Entity = null;
						// QuoteAssemblies1, not QuoteAssemblies, is the set filled by the
						// association named OperationFormula_QuoteAssembly1. Using the other set
						// would place a setup link in the run list.
						previousValue.QuoteAssemblies1.Remove(this);
					}
					this._OperationFormula1.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies1.Add(this);
						this._SetupFormulaFK = value.OperationFormulaPK;
					}
					else
					{
						this._SetupFormulaFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("OperationFormula1");
				}
			}
		}
		
		/// <summary>
		/// PartyFK pairs with PartyPK, and the party keeps its linked rows in QuoteAssemblies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QuoteAssembly", Storage="_Party", ThisKey="PartyFK", OtherKey="PartyPK", IsForeignKey=true)]
		public Party Party
		{
			get
			{
				return this._Party.Entity;
			}
			set
			{
				Party previousValue = this._Party.Entity;
				if (((previousValue != value) 
							|| (this._Party.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Party.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._Party.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						this._PartyFK = value.PartyPK;
					}
					else
					{
						this._PartyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Party");
				}
			}
		}
		
		/// <summary>
		/// Quote is linked three times, each through its own key and collection: ItemQuoteFK with
		/// QuoteAssemblies here, ParentQuoteFK with QuoteAssemblies1 in Quote1, and QuoteFK with
		/// QuoteAssemblies2 in Quote2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_QuoteAssembly", Storage="_Quote", ThisKey="ItemQuoteFK", OtherKey="QuotePK", IsForeignKey=true)]
		public Quote Quote
		{
			get
			{
				return this._Quote.Entity;
			}
			set
			{
				Quote previousValue = this._Quote.Entity;
				if (((previousValue != value) 
							|| (this._Quote.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Quote.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._Quote.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						this._ItemQuoteFK = value.QuotePK;
					}
					else
					{
						this._ItemQuoteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Quote");
				}
			}
		}
		
		/// <summary>
		/// ParentQuoteFK is the key behind this reference, and the quote holds this row in
		/// QuoteAssemblies1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_QuoteAssembly1", Storage="_Quote1", ThisKey="ParentQuoteFK", OtherKey="QuotePK", IsForeignKey=true)]
		public Quote Quote1
		{
			get
			{
				return this._Quote1.Entity;
			}
			set
			{
				Quote previousValue = this._Quote1.Entity;
				if (((previousValue != value) 
							|| (this._Quote1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Quote1.Entity = null;
						previousValue.QuoteAssemblies1.Remove(this);
					}
					this._Quote1.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies1.Add(this);
						this._ParentQuoteFK = value.QuotePK;
					}
					else
					{
						this._ParentQuoteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Quote1");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule CASCADE records in the mapping that the database deletes this row with the
		/// Quote named by QuoteFK. This setter behaves the same as the others regardless of the
		/// rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_QuoteAssembly2", Storage="_Quote2", ThisKey="QuoteFK", OtherKey="QuotePK", IsForeignKey=true, DeleteRule="CASCADE")]
		public Quote Quote2
		{
			get
			{
				return this._Quote2.Entity;
			}
			set
			{
				Quote previousValue = this._Quote2.Entity;
				if (((previousValue != value) 
							|| (this._Quote2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Quote2.Entity = null;
						previousValue.QuoteAssemblies2.Remove(this);
					}
					this._Quote2.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies2.Add(this);
						this._QuoteFK = value.QuotePK;
					}
					else
					{
						this._QuoteFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("Quote2");
				}
			}
		}
		
		/// <summary>
		/// The parent end of the self-reference: ParentQuoteAssemblyFK points at another row's
		/// QuoteAssemblyPK, and that row lists this one in QuoteAssemblies. A null value means the
		/// row has no parent line.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="QuoteAssembly_QuoteAssembly", Storage="_QuoteAssembly1", ThisKey="ParentQuoteAssemblyFK", OtherKey="QuoteAssemblyPK", IsForeignKey=true)]
		public QuoteAssembly QuoteAssembly1
		{
			get
			{
				return this._QuoteAssembly1.Entity;
			}
			set
			{
				QuoteAssembly previousValue = this._QuoteAssembly1.Entity;
				if (((previousValue != value) 
							|| (this._QuoteAssembly1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._QuoteAssembly1.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._QuoteAssembly1.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						// For a parent whose QuoteAssemblyPK is 10, this sets
						// ParentQuoteAssemblyFK to 10.
						this._ParentQuoteAssemblyFK = value.QuoteAssemblyPK;
					}
					else
					{
						this._ParentQuoteAssemblyFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("QuoteAssembly1");
				}
			}
		}
		
		/// <summary>
		/// RequestForQuoteLineFK pairs with RequestForQuoteLinePK, and the request line keeps its
		/// linked rows in QuoteAssemblies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="RequestForQuoteLine_QuoteAssembly", Storage="_RequestForQuoteLine", ThisKey="RequestForQuoteLineFK", OtherKey="RequestForQuoteLinePK", IsForeignKey=true)]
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
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._RequestForQuoteLine.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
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
		/// UnitOfMeasureSetFK pairs with UnitOfMeasureSetPK, and the set keeps its linked rows in
		/// QuoteAssemblies.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnitOfMeasureSet_QuoteAssembly", Storage="_UnitOfMeasureSet", ThisKey="UnitOfMeasureSetFK", OtherKey="UnitOfMeasureSetPK", IsForeignKey=true)]
		public UnitOfMeasureSet UnitOfMeasureSet
		{
			get
			{
				return this._UnitOfMeasureSet.Entity;
			}
			set
			{
				UnitOfMeasureSet previousValue = this._UnitOfMeasureSet.Entity;
				if (((previousValue != value) 
							|| (this._UnitOfMeasureSet.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnitOfMeasureSet.Entity = null;
						previousValue.QuoteAssemblies.Remove(this);
					}
					this._UnitOfMeasureSet.Entity = value;
					if ((value != null))
					{
						value.QuoteAssemblies.Add(this);
						this._UnitOfMeasureSetFK = value.UnitOfMeasureSetPK;
					}
					else
					{
						this._UnitOfMeasureSetFK = default(Nullable<int>);
					}
					this.SendPropertyChanged("UnitOfMeasureSet");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-named arguments before any column or reference changes, and
		/// also when a child row is attached or detached.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Carries the property name. For references this is the reference name, such as "Item",
		/// not the name of the key field.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can intercept the notice. The null test skips the raise when
		/// no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new arguments object is built for each raise because the name differs from property to
		/// property, unlike the changing notice.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Signals a change on this parent, then sets the child's QuoteAssembly1. That setter
		/// copies this row's QuoteAssemblyPK into the child's ParentQuoteAssemblyFK.
		/// </summary>
		private void attach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.QuoteAssembly1 = this;
		}
		
		/// <summary>
		/// Signals a change, then sets the child's parent to null, which clears its
		/// ParentQuoteAssemblyFK and leaves it with no parent line.
		/// </summary>
		private void detach_QuoteAssemblies(QuoteAssembly entity)
		{
			this.SendPropertyChanging();
			entity.QuoteAssembly1 = null;
		}
		
		/// <summary>
		/// Signals a change on this row, then points the variable's QuoteAssembly reference at it.
		/// </summary>
		private void attach_QuoteAssemblyFormulaVariables(QuoteAssemblyFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.QuoteAssembly = this;
		}
		
		/// <summary>
		/// Signals a change, then clears the variable's QuoteAssembly reference.
		/// </summary>
		private void detach_QuoteAssemblyFormulaVariables(QuoteAssemblyFormulaVariable entity)
		{
			this.SendPropertyChanging();
			entity.QuoteAssembly = null;
		}
		
		/// <summary>
		/// Signals a change on this row, then points the machine's QuoteAssembly reference at it.
		/// </summary>
		private void attach_QuoteAssemblyMachines(QuoteAssemblyMachine entity)
		{
			this.SendPropertyChanging();
			entity.QuoteAssembly = this;
		}
		
		/// <summary>
		/// Signals a change, then clears the machine's QuoteAssembly reference.
		/// </summary>
		private void detach_QuoteAssemblyMachines(QuoteAssemblyMachine entity)
		{
			this.SendPropertyChanging();
			entity.QuoteAssembly = null;
		}
	}
}
#pragma warning restore 1591
