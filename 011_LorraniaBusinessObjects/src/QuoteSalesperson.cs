/*
 * Maps one row of the dbo.QuoteSalesperson table for LINQ to SQL, holding a quote key, a
 * salesperson key, a commission percentage and a row version. The Quote and Party properties are
 * the links to the related rows, while QuoteFK and SalespersonFK hold their raw key values.
 * Setting a link writes the matching key field directly and adds or removes this row from the
 * other side's QuoteSalespersons collection. Once a link is loaded or assigned, the key can no
 * longer be set on its own. Every setter raises PropertyChanging before the write and
 * PropertyChanged after it, and only when the value really differs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Lorrania.BusinessObjects
{
 /// <summary>
 /// There are no comments for QuoteSalesPersons in the schema.
 /// </summary>

 [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.QuoteSalesperson")]
 public class QuoteSalesperson : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
 {

  /// <summary>
  /// One shared instance with an empty property name is reused for every PropertyChanging event, so
  /// listeners are not told which property is about to change.
  /// </summary>
  private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
  
  private int _QuoteSalespersonPK;
  
  private System.Nullable<int> _QuoteFK;
  
  private System.Nullable<int> _SalespersonFK;
  
  private System.Nullable<decimal> _CommissionPercent;
  
  private Binary _LastAccess;
  
  private EntityRef<Party> _Party;
  
  private EntityRef<Quote> _Quote;
    #region Model Properties

  #region QuoteSalespersonPK: No comments in the schema.

  /// <summary>
  /// The key is an identity column, so after insert the database-generated value is read back into
  /// this field.
  /// </summary>
  [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteSalespersonPK", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
  public int QuoteSalespersonPK
  {
   get
   {
    return this._QuoteSalespersonPK;
   }
   set
   {
    // Assigning the same value again does nothing and raises no events.
    if ((this._QuoteSalespersonPK != value))
    {
     this.SendPropertyChanging();
     this._QuoteSalespersonPK = value;
     this.SendPropertyChanged("QuoteSalespersonPK");
    }
   }
  }

  #endregion

  #region QuoteFK: No comments in the schema.

  [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuoteFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
  public System.Nullable<int> QuoteFK
  {
   get
   {
    return this._QuoteFK;
   }
   set
   {
    if ((this._QuoteFK != value))
    {
     // Once the Quote link has been loaded or assigned, the key may only change through the Quote
     // property, which keeps the link and the key in step.
     if (this._Quote.HasLoadedOrAssignedValue)
     {
      throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
     }
     this.SendPropertyChanging();
     this._QuoteFK = value;
     this.SendPropertyChanged("QuoteFK");
    }
   }
  }

  #endregion

  #region SalespersonFK: No comments in the schema.

  [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalespersonFK", DbType="Int", UpdateCheck=UpdateCheck.Never)]
  public System.Nullable<int> SalespersonFK
  {
   get
   {
    return this._SalespersonFK;
   }
   set
   {
    if ((this._SalespersonFK != value))
    {
     // Same rule as QuoteFK: after the Party link is loaded or assigned, setting the raw key
     // throws, so change the salesperson through Party instead.
     if (this._Party.HasLoadedOrAssignedValue)
     {
      throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
     }
     this.SendPropertyChanging();
     this._SalespersonFK = value;
     this.SendPropertyChanged("SalespersonFK");
    }
   }
  }

  #endregion

  #region CommissionPercent: No comments in the schema.

  /// <summary>
  /// Decimal(10,3) keeps three digits after the point and seven before it, so a value like 12.5 is
  /// stored as 12.500.
  /// </summary>
  [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommissionPercent", DbType="Decimal(10,3)", UpdateCheck=UpdateCheck.Never)]
  public System.Nullable<decimal> CommissionPercent
  {
   get
   {
    return this._CommissionPercent;
   }
   set
   {
    if ((this._CommissionPercent != value))
    {
     this.SendPropertyChanging();
     this._CommissionPercent = value;
     this.SendPropertyChanged("CommissionPercent");
    }
   }
  }

  #endregion

  #region LastAccess: No comments in the schema.

  /// <summary>
  /// As the rowversion column, LINQ to SQL uses this for optimistic concurrency checks. It is
  /// refreshed from the database after every insert and update.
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


  #endregion

  #region Model Associations

  #region Association: QuoteSalesperson.SalespersonFK = Party.PartyPK
  /// <summary>
  /// FK_QuoteSalesperson_Party (Party: PartyPK &lt; QuoteSalesperson: SalespersonFK)
  /// </summary>
  [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Party_QuoteSalesperson", Storage="_Party", ThisKey="SalespersonFK", OtherKey="PartyPK", IsForeignKey=true)]
  public Party Party
  {
   get
   {
    return this._Party.Entity;
   }
   set
   {
    Party previousValue = this._Party.Entity;
    // The second test lets the first assignment go through even when the value equals the current
    // one (for example null), which marks the link as assigned and sets the key.
    if (((previousValue != value) 
     || (this._Party.HasLoadedOrAssignedValue == false)))
    {
     this.SendPropertyChanging();
     if ((previousValue != null))
     {
      // The link is cleared before Remove. Any call back into this setter during Remove therefore
      // finds null already stored and makes no further change.
      this._Party.Entity = null;
      previousValue.QuoteSalespersons.Remove(this);
     }
     this._Party.Entity = value;
     if ((value != null))
     {
      value.QuoteSalespersons.Add(this);
      // Writes the backing field, not SalespersonFK, because that setter would now throw. For
      // example, a Party with PartyPK 42 gives SalespersonFK 42. No separate SalespersonFK change
      // event is raised.
      this._SalespersonFK = value.PartyPK;
     }
     else
     {
      this._SalespersonFK = default(Nullable<int>);
     }
     this.SendPropertyChanged("Party");
    }
   }
  }
  #endregion

  #region Association: QuoteSalesperson.QuoteFK = Quote.QuotePK
  /// <summary>
  /// FK_QuoteSalesperson_Quote (Quote: QuotePK &lt; QuoteSalesperson: QuoteFK)
  /// </summary>
  [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Quote_QuoteSalesperson", Storage="_Quote", ThisKey="QuoteFK", OtherKey="QuotePK", IsForeignKey=true, DeleteRule="CASCADE")]
  public Quote Quote
  {
   get
   {
    return this._Quote.Entity;
   }
   set
   {
    // Works the same way as the Party setter, but keeps QuoteFK in step with QuotePK.
    Quote previousValue = this._Quote.Entity;
    if (((previousValue != value) 
     || (this._Quote.HasLoadedOrAssignedValue == false)))
    {
     this.SendPropertyChanging();
     if ((previousValue != null))
     {
      this._Quote.Entity = null;
      previousValue.QuoteSalespersons.Remove(this);
     }
     this._Quote.Entity = value;
     if ((value != null))
     {
      value.QuoteSalespersons.Add(this);
      this._QuoteFK = value.QuotePK;
     }
     else
     {
      this._QuoteFK = default(Nullable<int>);
     }
     this.SendPropertyChanged("Quote");
    }
   }
  }
  #endregion

    #endregion

  
    #endregion

  #region Constructor

  /// <summary>
  /// Both links start unloaded and unassigned, so QuoteFK and SalespersonFK can be set directly
  /// until a link is loaded or assigned.
  /// </summary>
  public QuoteSalesperson()
  {
   this._Party = default(EntityRef<Party>);
   this._Quote = default(EntityRef<Quote>);
  }
  #endregion
  #region INotifyPropertyChanging, INotifyPropertyChanged Members

  public event PropertyChangingEventHandler PropertyChanging;
  public event PropertyChangedEventHandler PropertyChanged;
  
  /// <summary>
  /// Called before every field write, so subscribers such as LINQ to SQL change tracking can
  /// capture the old value.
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
  #endregion
      /// <summary>
      /// Exposes the identity key through the base class's Id, so base-class code reads and writes
      /// QuoteSalespersonPK, along with its change events.
      /// </summary>
      public override int Id
    {
      get { return QuoteSalespersonPK; }
      set { QuoteSalespersonPK = value; }
    }
    
  }
}
