/*
 * Maps one set of columns of a quote assembly row to nullable properties for LINQ to SQL, and
 * announces each change to the rest of the class and to any listeners. LINQ to SQL fills the
 * backing fields named in each Column attribute directly when it loads a row, and reads them when
 * it saves. Code that assigns a property goes through its setter instead. Every setter follows one
 * fixed order: compare, Changing hook, SendPropertyChanging, assign, SendPropertyChanged with the
 * property's name, Changed hook. The paired partial methods at the end are the hooks that other
 * parts of the class may implement.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using CysaVio;


namespace Lorrania.BusinessObjects
{
	public partial class QuoteAssembly : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
	    /// <summary>
	    /// Storage names the field that LINQ to SQL reads and writes directly, so loading a row
	    /// neither runs this setter nor its hooks. DbType fixes the SQL type: Decimal(15,3) holds
	    /// 15 digits with 3 after the point, so at most 999,999,999,999.999 in either sign.
	    /// UpdateCheck.Never leaves this column's original value out of the WHERE clause LINQ to
	    /// SQL builds for UPDATE and DELETE. All the properties below share this attribute shape.
	    /// </summary>
	    [Column(Storage = "_PartsRequired", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> PartsRequired
		{
			// Returns the field as stored, with no default put in for null, so a NULL column reads
			// back as a null decimal.
			get
			{
				return this._PartsRequired;
			}
			set
			{
				// The lifted != on decimal? treats two nulls as equal and null versus any number
				// as different. Decimal equality ignores trailing zeros, so changing 1.5 to 1.50
				// fires nothing. Only a real change runs the steps below.
				if ((this._PartsRequired != value))
				{
					// The Changing hook gets the new value while the field still holds the old
					// one. If its implementation throws, nothing below runs and the field keeps
					// its old value. With no implementation anywhere in the class, the language
					// drops this call.
					this.OnPartsRequiredChanging(value);
					// Runs before the assignment so that anything notified here, such as a change
					// tracker taking a snapshot of original values, still sees the old value.
					this.SendPropertyChanging();
					this._PartsRequired = value;
					// The name is a string literal, so renaming the property without renaming this
					// literal would send listeners a name that matches no property.
					this.SendPropertyChanged("PartsRequired");
					// Runs last, after the field and the notification hold the new value. If it
					// sets another property, that property's setter runs its own full sequence
					// inside this call.
					this.OnPartsRequiredChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(15,3) range as PartsRequired. A value such as 2.12345 has more than 3
		/// decimal places and cannot be stored as entered.
		/// </summary>
		[Column(Storage = "_QuantityRequired", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityRequired
		{
			get
			{
				return this._QuantityRequired;
			}
			set
			{
				if ((this._QuantityRequired != value))
				{
					this.OnQuantityRequiredChanging(value);
					this.SendPropertyChanging();
					this._QuantityRequired = value;
					this.SendPropertyChanged("QuantityRequired");
					this.OnQuantityRequiredChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored on its own. Nothing in this setter derives it from QuantityRequired or updates
		/// that property when it changes, so any link between the two has to be kept by the code
		/// that assigns them.
		/// </summary>
		[Column(Storage = "_QuantityPerInverse", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> QuantityPerInverse
		{
			get
			{
				return this._QuantityPerInverse;
			}
			set
			{
				if ((this._QuantityPerInverse != value))
				{
					this.OnQuantityPerInverseChanging(value);
					this.SendPropertyChanging();
					this._QuantityPerInverse = value;
					this.SendPropertyChanged("QuantityPerInverse");
					this.OnQuantityPerInverseChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does no rounding itself. A value with more than three decimals keeps them in
		/// memory until it is written to the Decimal(15,3) column.
		/// </summary>
		[Column(Storage = "_EstimatedAmount", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> EstimatedAmount
		{
			get
			{
				return this._EstimatedAmount;
			}
			set
			{
				if ((this._EstimatedAmount != value))
				{
					this.OnEstimatedAmountChanging(value);
					this.SendPropertyChanging();
					this._EstimatedAmount = value;
					this.SendPropertyChanged("EstimatedAmount");
					this.OnEstimatedAmountChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,5) allows 10 integer digits and 5 decimals, so the largest value is
		/// 9,999,999,999.99999. Compared with the (15,3) columns, this trades two integer digits
		/// for two extra decimal places.
		/// </summary>
		[Column(Storage = "_SquareInchesOrLbsEstimate", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> SquareInchesOrLbsEstimate
		{
			get
			{
				return this._SquareInchesOrLbsEstimate;
			}
			set
			{
				if ((this._SquareInchesOrLbsEstimate != value))
				{
					this.OnSquareInchesOrLbsEstimateChanging(value);
					this.SendPropertyChanging();
					this._SquareInchesOrLbsEstimate = value;
					this.SendPropertyChanged("SquareInchesOrLbsEstimate");
					this.OnSquareInchesOrLbsEstimateChanged();
				}
			}
		}
		
		/// <summary>
		/// The scale here is 3 while the numbered Price columns use 5. Copying a price such as
		/// 1.23456 into this property keeps only three decimal places once saved.
		/// </summary>
		[Column(Storage = "_MinimumPiecePrice", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MinimumPiecePrice
		{
			get
			{
				return this._MinimumPiecePrice;
			}
			set
			{
				if ((this._MinimumPiecePrice != value))
				{
					this.OnMinimumPiecePriceChanging(value);
					this.SendPropertyChanging();
					this._MinimumPiecePrice = value;
					this.SendPropertyChanged("MinimumPiecePrice");
					this.OnMinimumPiecePriceChanged();
				}
			}
		}
		
		/// <summary>
		/// BlankWidth and BlankLength share Decimal(15,5), so both hold dimensions with five
		/// decimal places. Neither setter reads or updates the other.
		/// </summary>
		[Column(Storage = "_BlankWidth", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> BlankWidth
		{
			get
			{
				return this._BlankWidth;
			}
			set
			{
				if ((this._BlankWidth != value))
				{
					this.OnBlankWidthChanging(value);
					this.SendPropertyChanging();
					this._BlankWidth = value;
					this.SendPropertyChanged("BlankWidth");
					this.OnBlankWidthChanged();
				}
			}
		}
		
		[Column(Storage = "_BlankLength", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> BlankLength
		{
			get
			{
				return this._BlankLength;
			}
			set
			{
				if ((this._BlankLength != value))
				{
					this.OnBlankLengthChanging(value);
					this.SendPropertyChanging();
					this._BlankLength = value;
					this.SendPropertyChanged("BlankLength");
					this.OnBlankLengthChanged();
				}
			}
		}
		
		/// <summary>
		/// The type is a decimal rather than an int, so the column accepts fractional counts such
		/// as 2.5. Nothing in the setter rounds the value to a whole number.
		/// </summary>
		[Column(Storage = "_PartsPerBlank", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> PartsPerBlank
		{
			get
			{
				return this._PartsPerBlank;
			}
			set
			{
				if ((this._PartsPerBlank != value))
				{
					this.OnPartsPerBlankChanging(value);
					this.SendPropertyChanging();
					this._PartsPerBlank = value;
					this.SendPropertyChanged("PartsPerBlank");
					this.OnPartsPerBlankChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3) leaves 6 integer digits, so values must stay within ±999,999.999. The
		/// setter stores the number as given: 12.5 is kept as 12.5, not turned into the fraction
		/// 0.125.
		/// </summary>
		[Column(Storage = "_PartsPerBlankScrapPercentage", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> PartsPerBlankScrapPercentage
		{
			get
			{
				return this._PartsPerBlankScrapPercentage;
			}
			set
			{
				if ((this._PartsPerBlankScrapPercentage != value))
				{
					this.OnPartsPerBlankScrapPercentageChanging(value);
					this.SendPropertyChanging();
					this._PartsPerBlankScrapPercentage = value;
					this.SendPropertyChanged("PartsPerBlankScrapPercentage");
					this.OnPartsPerBlankScrapPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored independently of BlankWidth. Setting either one fires only its own hooks and
		/// notification.
		/// </summary>
		[Column(Storage = "_SafetyStockWidth", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> SafetyStockWidth
		{
			get
			{
				return this._SafetyStockWidth;
			}
			set
			{
				if ((this._SafetyStockWidth != value))
				{
					this.OnSafetyStockWidthChanging(value);
					this.SendPropertyChanging();
					this._SafetyStockWidth = value;
					this.SendPropertyChanged("SafetyStockWidth");
					this.OnSafetyStockWidthChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(15,5) as SafetyStockWidth, and unlinked to it in this setter.
		/// </summary>
		[Column(Storage = "_SafetyStockLength", DbType = "Decimal(15,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> SafetyStockLength
		{
			get
			{
				return this._SafetyStockLength;
			}
			set
			{
				if ((this._SafetyStockLength != value))
				{
					this.OnSafetyStockLengthChanging(value);
					this.SendPropertyChanging();
					this._SafetyStockLength = value;
					this.SendPropertyChanged("SafetyStockLength");
					this.OnSafetyStockLengthChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5) gives 12 integer digits and 5 decimals, a maximum of
		/// 999,999,999,999.99999. It is the same SQL type as the numbered Price columns.
		/// </summary>
		[Column(Storage = "_ShippingCharge", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> ShippingCharge
		{
			get
			{
				return this._ShippingCharge;
			}
			set
			{
				if ((this._ShippingCharge != value))
				{
					this.OnShippingChargeChanging(value);
					this.SendPropertyChanging();
					this._ShippingCharge = value;
					this.SendPropertyChanged("ShippingCharge");
					this.OnShippingChargeChanged();
				}
			}
		}
		
		/// <summary>
		/// An int? mapped to a SQL Int, so whole numbers only. The lifted != handles null the same
		/// way as the decimal properties.
		/// </summary>
		[Column(Storage = "_DaysOut", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> DaysOut
		{
			get
			{
				return this._DaysOut;
			}
			set
			{
				if ((this._DaysOut != value))
				{
					this.OnDaysOutChanging(value);
					this.SendPropertyChanging();
					this._DaysOut = value;
					this.SendPropertyChanged("DaysOut");
					this.OnDaysOutChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(9,3) range as PartsPerBlankScrapPercentage, and likewise stored as the
		/// entered number with no scaling.
		/// </summary>
		[Column(Storage = "_OveragePercentage", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> OveragePercentage
		{
			get
			{
				return this._OveragePercentage;
			}
			set
			{
				if ((this._OveragePercentage != value))
				{
					this.OnOveragePercentageChanging(value);
					this.SendPropertyChanging();
					this._OveragePercentage = value;
					this.SendPropertyChanged("OveragePercentage");
					this.OnOveragePercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// A bool? on a Bit column has three states: true, false, and null for a NULL column.
		/// </summary>
		[Column(Storage = "_AgainstGrain", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<bool> AgainstGrain
		{
			get
			{
				return this._AgainstGrain;
			}
			set
			{
				// null and false compare as different here, so setting false on a field that holds
				// null still fires the hooks and notifications.
				if ((this._AgainstGrain != value))
				{
					this.OnAgainstGrainChanging(value);
					this.SendPropertyChanging();
					this._AgainstGrain = value;
					this.SendPropertyChanged("AgainstGrain");
					this.OnAgainstGrainChanged();
				}
			}
		}
		
		[Column(Storage = "_DoubleSided", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<bool> DoubleSided
		{
			get
			{
				return this._DoubleSided;
			}
			set
			{
				if ((this._DoubleSided != value))
				{
					this.OnDoubleSidedChanging(value);
					this.SendPropertyChanging();
					this._DoubleSided = value;
					this.SendPropertyChanged("DoubleSided");
					this.OnDoubleSidedChanged();
				}
			}
		}
		
		/// <summary>
		/// Another three-state Bit column. Code reading it has to decide how to treat null, since
		/// the getter passes it through unchanged.
		/// </summary>
		[Column(Storage = "_CertificationsRequired", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<bool> CertificationsRequired
		{
			get
			{
				return this._CertificationsRequired;
			}
			set
			{
				if ((this._CertificationsRequired != value))
				{
					this.OnCertificationsRequiredChanging(value);
					this.SendPropertyChanging();
					this._CertificationsRequired = value;
					this.SendPropertyChanged("CertificationsRequired");
					this.OnCertificationsRequiredChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) has no length limit short of the SQL Server maximum. The string !=
		/// compares content ordinally, so assigning equal text in a new string instance fires
		/// nothing. null and "" count as different values.
		/// </summary>
		[Column(Storage = "_Comment", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// Same three-state Bit mapping as AgainstGrain.
		/// </summary>
		[Column(Storage = "_NonAmortizedItem", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<bool> NonAmortizedItem
		{
			get
			{
				return this._NonAmortizedItem;
			}
			set
			{
				if ((this._NonAmortizedItem != value))
				{
					this.OnNonAmortizedItemChanging(value);
					this.SendPropertyChanging();
					this._NonAmortizedItem = value;
					this.SendPropertyChanged("NonAmortizedItem");
					this.OnNonAmortizedItemChanged();
				}
			}
		}
		
		/// <summary>
		/// Starts eight numbered groups, 1 to 8, each made of a Quantity, a Price and a
		/// MarkupPercentage property built the same way. The setters do not enforce any order
		/// between the groups' quantities and do not require a group to be filled in.
		/// </summary>
		[Column(Storage = "_Quantity1", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity1
		{
			get
			{
				return this._Quantity1;
			}
			set
			{
				if ((this._Quantity1 != value))
				{
					this.OnQuantity1Changing(value);
					this.SendPropertyChanging();
					this._Quantity1 = value;
					this.SendPropertyChanged("Quantity1");
					this.OnQuantity1Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(17,5), the same SQL type as ShippingCharge. This setter does not recompute it
		/// from MarkupPercentage1 or from any other property.
		/// </summary>
		[Column(Storage = "_Price1", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price1
		{
			get
			{
				return this._Price1;
			}
			set
			{
				if ((this._Price1 != value))
				{
					this.OnPrice1Changing(value);
					this.SendPropertyChanging();
					this._Price1 = value;
					this.SendPropertyChanged("Price1");
					this.OnPrice1Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,3) like the other percentage columns, with a maximum of 999,999.999. It does
		/// not change Price1 when set.
		/// </summary>
		[Column(Storage = "_MarkupPercentage1", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage1
		{
			get
			{
				return this._MarkupPercentage1;
			}
			set
			{
				if ((this._MarkupPercentage1 != value))
				{
					this.OnMarkupPercentage1Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage1 = value;
					this.SendPropertyChanged("MarkupPercentage1");
					this.OnMarkupPercentage1Changed();
				}
			}
		}
		
		/// <summary>
		/// Second group. It behaves exactly like group 1, and nothing requires Quantity2 to differ
		/// from Quantity1.
		/// </summary>
		[Column(Storage = "_Quantity2", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity2
		{
			get
			{
				return this._Quantity2;
			}
			set
			{
				if ((this._Quantity2 != value))
				{
					this.OnQuantity2Changing(value);
					this.SendPropertyChanging();
					this._Quantity2 = value;
					this.SendPropertyChanged("Quantity2");
					this.OnQuantity2Changed();
				}
			}
		}
		
		/// <summary>
		/// Holds five decimal places, like every numbered Price property.
		/// </summary>
		[Column(Storage = "_Price2", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price2
		{
			get
			{
				return this._Price2;
			}
			set
			{
				if ((this._Price2 != value))
				{
					this.OnPrice2Changing(value);
					this.SendPropertyChanging();
					this._Price2 = value;
					this.SendPropertyChanged("Price2");
					this.OnPrice2Changed();
				}
			}
		}
		
		[Column(Storage = "_MarkupPercentage2", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage2
		{
			get
			{
				return this._MarkupPercentage2;
			}
			set
			{
				if ((this._MarkupPercentage2 != value))
				{
					this.OnMarkupPercentage2Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage2 = value;
					this.SendPropertyChanged("MarkupPercentage2");
					this.OnMarkupPercentage2Changed();
				}
			}
		}
		
		/// <summary>
		/// Third group. A null here is stored and saved as NULL whether or not groups 1 and 2 are
		/// filled.
		/// </summary>
		[Column(Storage = "_Quantity3", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity3
		{
			get
			{
				return this._Quantity3;
			}
			set
			{
				if ((this._Quantity3 != value))
				{
					this.OnQuantity3Changing(value);
					this.SendPropertyChanging();
					this._Quantity3 = value;
					this.SendPropertyChanged("Quantity3");
					this.OnQuantity3Changed();
				}
			}
		}
		
		[Column(Storage = "_Price3", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price3
		{
			get
			{
				return this._Price3;
			}
			set
			{
				if ((this._Price3 != value))
				{
					this.OnPrice3Changing(value);
					this.SendPropertyChanging();
					this._Price3 = value;
					this.SendPropertyChanged("Price3");
					this.OnPrice3Changed();
				}
			}
		}
		
		[Column(Storage = "_MarkupPercentage3", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage3
		{
			get
			{
				return this._MarkupPercentage3;
			}
			set
			{
				if ((this._MarkupPercentage3 != value))
				{
					this.OnMarkupPercentage3Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage3 = value;
					this.SendPropertyChanged("MarkupPercentage3");
					this.OnMarkupPercentage3Changed();
				}
			}
		}
		
		/// <summary>
		/// Fourth group. The setters in this file do not compare its values against any other
		/// group.
		/// </summary>
		[Column(Storage = "_Quantity4", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity4
		{
			get
			{
				return this._Quantity4;
			}
			set
			{
				if ((this._Quantity4 != value))
				{
					this.OnQuantity4Changing(value);
					this.SendPropertyChanging();
					this._Quantity4 = value;
					this.SendPropertyChanged("Quantity4");
					this.OnQuantity4Changed();
				}
			}
		}
		
		[Column(Storage = "_Price4", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price4
		{
			get
			{
				return this._Price4;
			}
			set
			{
				if ((this._Price4 != value))
				{
					this.OnPrice4Changing(value);
					this.SendPropertyChanging();
					this._Price4 = value;
					this.SendPropertyChanged("Price4");
					this.OnPrice4Changed();
				}
			}
		}
		
		[Column(Storage = "_MarkupPercentage4", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage4
		{
			get
			{
				return this._MarkupPercentage4;
			}
			set
			{
				if ((this._MarkupPercentage4 != value))
				{
					this.OnMarkupPercentage4Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage4 = value;
					this.SendPropertyChanged("MarkupPercentage4");
					this.OnMarkupPercentage4Changed();
				}
			}
		}
		
		/// <summary>
		/// Fifth group, with the same Decimal(15,3) quantity and Decimal(17,5) price pair as the
		/// others.
		/// </summary>
		[Column(Storage = "_Quantity5", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity5
		{
			get
			{
				return this._Quantity5;
			}
			set
			{
				if ((this._Quantity5 != value))
				{
					this.OnQuantity5Changing(value);
					this.SendPropertyChanging();
					this._Quantity5 = value;
					this.SendPropertyChanged("Quantity5");
					this.OnQuantity5Changed();
				}
			}
		}
		
		[Column(Storage = "_Price5", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price5
		{
			get
			{
				return this._Price5;
			}
			set
			{
				if ((this._Price5 != value))
				{
					this.OnPrice5Changing(value);
					this.SendPropertyChanging();
					this._Price5 = value;
					this.SendPropertyChanged("Price5");
					this.OnPrice5Changed();
				}
			}
		}
		
		[Column(Storage = "_MarkupPercentage5", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage5
		{
			get
			{
				return this._MarkupPercentage5;
			}
			set
			{
				if ((this._MarkupPercentage5 != value))
				{
					this.OnMarkupPercentage5Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage5 = value;
					this.SendPropertyChanged("MarkupPercentage5");
					this.OnMarkupPercentage5Changed();
				}
			}
		}
		
		/// <summary>
		/// Sixth group.
		/// </summary>
		[Column(Storage = "_Quantity6", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity6
		{
			get
			{
				return this._Quantity6;
			}
			set
			{
				if ((this._Quantity6 != value))
				{
					this.OnQuantity6Changing(value);
					this.SendPropertyChanging();
					this._Quantity6 = value;
					this.SendPropertyChanged("Quantity6");
					this.OnQuantity6Changed();
				}
			}
		}
		
		[Column(Storage = "_Price6", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price6
		{
			get
			{
				return this._Price6;
			}
			set
			{
				if ((this._Price6 != value))
				{
					this.OnPrice6Changing(value);
					this.SendPropertyChanging();
					this._Price6 = value;
					this.SendPropertyChanged("Price6");
					this.OnPrice6Changed();
				}
			}
		}
		
		[Column(Storage = "_MarkupPercentage6", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage6
		{
			get
			{
				return this._MarkupPercentage6;
			}
			set
			{
				if ((this._MarkupPercentage6 != value))
				{
					this.OnMarkupPercentage6Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage6 = value;
					this.SendPropertyChanged("MarkupPercentage6");
					this.OnMarkupPercentage6Changed();
				}
			}
		}
		
		/// <summary>
		/// Seventh group.
		/// </summary>
		[Column(Storage = "_Quantity7", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity7
		{
			get
			{
				return this._Quantity7;
			}
			set
			{
				if ((this._Quantity7 != value))
				{
					this.OnQuantity7Changing(value);
					this.SendPropertyChanging();
					this._Quantity7 = value;
					this.SendPropertyChanged("Quantity7");
					this.OnQuantity7Changed();
				}
			}
		}
		
		[Column(Storage = "_Price7", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price7
		{
			get
			{
				return this._Price7;
			}
			set
			{
				if ((this._Price7 != value))
				{
					this.OnPrice7Changing(value);
					this.SendPropertyChanging();
					this._Price7 = value;
					this.SendPropertyChanged("Price7");
					this.OnPrice7Changed();
				}
			}
		}
		
		[Column(Storage = "_MarkupPercentage7", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage7
		{
			get
			{
				return this._MarkupPercentage7;
			}
			set
			{
				if ((this._MarkupPercentage7 != value))
				{
					this.OnMarkupPercentage7Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage7 = value;
					this.SendPropertyChanged("MarkupPercentage7");
					this.OnMarkupPercentage7Changed();
				}
			}
		}
		
		/// <summary>
		/// Eighth and last group. No ninth group exists, so any further tier would need new columns
		/// and properties.
		/// </summary>
		[Column(Storage = "_Quantity8", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Quantity8
		{
			get
			{
				return this._Quantity8;
			}
			set
			{
				if ((this._Quantity8 != value))
				{
					this.OnQuantity8Changing(value);
					this.SendPropertyChanging();
					this._Quantity8 = value;
					this.SendPropertyChanged("Quantity8");
					this.OnQuantity8Changed();
				}
			}
		}
		
		[Column(Storage = "_Price8", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> Price8
		{
			get
			{
				return this._Price8;
			}
			set
			{
				if ((this._Price8 != value))
				{
					this.OnPrice8Changing(value);
					this.SendPropertyChanging();
					this._Price8 = value;
					this.SendPropertyChanged("Price8");
					this.OnPrice8Changed();
				}
			}
		}
		
		/// <summary>
		/// Like every numbered markup, it is stored on its own and does not recompute its price.
		/// </summary>
		[Column(Storage = "_MarkupPercentage8", DbType = "Decimal(9,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> MarkupPercentage8
		{
			get
			{
				return this._MarkupPercentage8;
			}
			set
			{
				if ((this._MarkupPercentage8 != value))
				{
					this.OnMarkupPercentage8Changing(value);
					this.SendPropertyChanging();
					this._MarkupPercentage8 = value;
					this.SendPropertyChanged("MarkupPercentage8");
					this.OnMarkupPercentage8Changed();
				}
			}
		}
		
		/// <summary>
		/// Mapped to SQL Server's datetime type, which has a narrower range and coarser precision
		/// than System.DateTime. A value saved and reloaded may therefore not equal the one
		/// assigned.
		/// </summary>
		[Column(Storage = "_GoodUntil", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<System.DateTime> GoodUntil
		{
			get
			{
				return this._GoodUntil;
			}
			set
			{
				// DateTime equality compares ticks only and ignores Kind. Changing only a value's
				// Kind, with the same ticks, fires no hooks.
				if ((this._GoodUntil != value))
				{
					this.OnGoodUntilChanging(value);
					this.SendPropertyChanging();
					this._GoodUntil = value;
					this.SendPropertyChanged("GoodUntil");
					this.OnGoodUntilChanged();
				}
			}
		}
		
		/// <summary>
		/// PieceWeight and CustomPieceWeight are separate Decimal(15,3) columns. Neither setter
		/// reads, copies to or clears the other.
		/// </summary>
		[Column(Storage = "_PieceWeight", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> PieceWeight
		{
			get
			{
				return this._PieceWeight;
			}
			set
			{
				if ((this._PieceWeight != value))
				{
					this.OnPieceWeightChanging(value);
					this.SendPropertyChanging();
					this._PieceWeight = value;
					this.SendPropertyChanged("PieceWeight");
					this.OnPieceWeightChanged();
				}
			}
		}
		
		[Column(Storage = "_CustomPieceWeight", DbType = "Decimal(15,3)", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<decimal> CustomPieceWeight
		{
			get
			{
				return this._CustomPieceWeight;
			}
			set
			{
				if ((this._CustomPieceWeight != value))
				{
					this.OnCustomPieceWeightChanging(value);
					this.SendPropertyChanging();
					this._CustomPieceWeight = value;
					this.SendPropertyChanged("CustomPieceWeight");
					this.OnCustomPieceWeightChanged();
				}
			}
		}
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Defining declarations of the hooks that the setters call. An implementing declaration
		/// may appear in any other part of this partial class. Partial methods return void and are
		/// implicitly private.
		/// </summary>
		partial void OnPartsRequiredChanging(System.Nullable<decimal> value);
		partial void OnPartsRequiredChanged();
		partial void OnQuantityRequiredChanging(System.Nullable<decimal> value);
		partial void OnQuantityRequiredChanged();
		partial void OnQuantityPerInverseChanging(System.Nullable<decimal> value);
		partial void OnQuantityPerInverseChanged();
		partial void OnEstimatedAmountChanging(System.Nullable<decimal> value);
		partial void OnEstimatedAmountChanged();
		partial void OnSquareInchesOrLbsEstimateChanging(System.Nullable<decimal> value);
		partial void OnSquareInchesOrLbsEstimateChanged();
		partial void OnMinimumPiecePriceChanging(System.Nullable<decimal> value);
		partial void OnMinimumPiecePriceChanged();
		partial void OnBlankWidthChanging(System.Nullable<decimal> value);
		partial void OnBlankWidthChanged();
		partial void OnBlankLengthChanging(System.Nullable<decimal> value);
		partial void OnBlankLengthChanged();
		partial void OnPartsPerBlankChanging(System.Nullable<decimal> value);
		partial void OnPartsPerBlankChanged();
		partial void OnPartsPerBlankScrapPercentageChanging(System.Nullable<decimal> value);
		partial void OnPartsPerBlankScrapPercentageChanged();
		partial void OnSafetyStockWidthChanging(System.Nullable<decimal> value);
		partial void OnSafetyStockWidthChanged();
		partial void OnSafetyStockLengthChanging(System.Nullable<decimal> value);
		partial void OnSafetyStockLengthChanged();
		partial void OnShippingChargeChanging(System.Nullable<decimal> value);
		partial void OnShippingChargeChanged();
		/// <summary>
		/// Takes int? to match DaysOut. An implementation must use the same parameter type.
		/// </summary>
		partial void OnDaysOutChanging(System.Nullable<int> value);
		partial void OnDaysOutChanged();
		partial void OnOveragePercentageChanging(System.Nullable<decimal> value);
		partial void OnOveragePercentageChanged();
		partial void OnAgainstGrainChanging(System.Nullable<bool> value);
		partial void OnAgainstGrainChanged();
		partial void OnDoubleSidedChanging(System.Nullable<bool> value);
		partial void OnDoubleSidedChanged();
		partial void OnCertificationsRequiredChanging(System.Nullable<bool> value);
		partial void OnCertificationsRequiredChanged();
		/// <summary>
		/// Takes string, so an implementation receives null when Comment is being cleared.
		/// </summary>
		partial void OnCommentChanging(string value);
		partial void OnCommentChanged();
		partial void OnNonAmortizedItemChanging(System.Nullable<bool> value);
		partial void OnNonAmortizedItemChanged();
		/// <summary>
		/// Hooks for the eight numbered groups follow, one Changing and Changed pair per property.
		/// An implementation that adjusts another group, for example recomputing Price1 from
		/// MarkupPercentage1, runs inside the first setter's call.
		/// </summary>
		partial void OnQuantity1Changing(System.Nullable<decimal> value);
		partial void OnQuantity1Changed();
		partial void OnPrice1Changing(System.Nullable<decimal> value);
		partial void OnPrice1Changed();
		partial void OnMarkupPercentage1Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage1Changed();
		partial void OnQuantity2Changing(System.Nullable<decimal> value);
		partial void OnQuantity2Changed();
		partial void OnPrice2Changing(System.Nullable<decimal> value);
		partial void OnPrice2Changed();
		partial void OnMarkupPercentage2Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage2Changed();
		partial void OnQuantity3Changing(System.Nullable<decimal> value);
		partial void OnQuantity3Changed();
		partial void OnPrice3Changing(System.Nullable<decimal> value);
		partial void OnPrice3Changed();
		partial void OnMarkupPercentage3Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage3Changed();
		partial void OnQuantity4Changing(System.Nullable<decimal> value);
		partial void OnQuantity4Changed();
		partial void OnPrice4Changing(System.Nullable<decimal> value);
		partial void OnPrice4Changed();
		partial void OnMarkupPercentage4Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage4Changed();
		partial void OnQuantity5Changing(System.Nullable<decimal> value);
		partial void OnQuantity5Changed();
		partial void OnPrice5Changing(System.Nullable<decimal> value);
		partial void OnPrice5Changed();
		partial void OnMarkupPercentage5Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage5Changed();
		partial void OnQuantity6Changing(System.Nullable<decimal> value);
		partial void OnQuantity6Changed();
		partial void OnPrice6Changing(System.Nullable<decimal> value);
		partial void OnPrice6Changed();
		partial void OnMarkupPercentage6Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage6Changed();
		partial void OnQuantity7Changing(System.Nullable<decimal> value);
		partial void OnQuantity7Changed();
		partial void OnPrice7Changing(System.Nullable<decimal> value);
		partial void OnPrice7Changed();
		partial void OnMarkupPercentage7Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage7Changed();
		partial void OnQuantity8Changing(System.Nullable<decimal> value);
		partial void OnQuantity8Changed();
		partial void OnPrice8Changing(System.Nullable<decimal> value);
		partial void OnPrice8Changed();
		partial void OnMarkupPercentage8Changing(System.Nullable<decimal> value);
		partial void OnMarkupPercentage8Changed();
		/// <summary>
		/// The Changing hook receives the DateTime? exactly as assigned, before any rounding by the
		/// database type.
		/// </summary>
		partial void OnGoodUntilChanging(System.Nullable<System.DateTime> value);
		partial void OnGoodUntilChanged();
		partial void OnPieceWeightChanging(System.Nullable<decimal> value);
		partial void OnPieceWeightChanged();
		/// <summary>
		/// The last pair. Like every Changing hook, this one sees the incoming value while
		/// CustomPieceWeight still holds the old one.
		/// </summary>
		partial void OnCustomPieceWeightChanging(System.Nullable<decimal> value);
		partial void OnCustomPieceWeightChanged();
		#endregion
	}
}
