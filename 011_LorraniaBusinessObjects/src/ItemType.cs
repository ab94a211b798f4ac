/*
 * Maps rows of dbo.ItemType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.ItemType")]
	public partial class ItemType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, nameless changing args, reused by every SendPropertyChanging call, including
		/// those raised from the attach and detach callbacks.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// These are const copies of ItemTypeCode values, so their values are compiled into any
		/// caller; callers must be rebuilt to see a changed ItemTypeCode value.
		/// </summary>
		public const string ITEM_TYPE_HARD = Lorrania.BusinessObjects.Code.ItemTypeCode.HardwareSupplies;
		public const string ITEM_TYPE_INVE = Lorrania.BusinessObjects.Code.ItemTypeCode.Standard;
		public const string ITEM_TYPE_SERV = Lorrania.BusinessObjects.Code.ItemTypeCode.OutsideProcessing;
		public const string ITEM_TYPE_WOOD = Lorrania.BusinessObjects.Code.ItemTypeCode.Material;
		/// <summary>
		/// Assembly is an int, not a code string, and equals ItemTypeCode.StandardPK.
		/// </summary>
		public const int Assembly = Lorrania.BusinessObjects.Code.ItemTypeCode.StandardPK;

		private int _ItemTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		private EntitySet<CalculationType> _CalculationTypes;

		public ItemType()
		{
			// The set is wired to attach_CalculationTypes and detach_CalculationTypes, so adding
			// or removing a CalculationType here also sets or clears that entity's ItemType.
			_CalculationTypes = new EntitySet<CalculationType>(new Action<CalculationType>(attach_CalculationTypes), new Action<CalculationType>(detach_CalculationTypes));
		}

		[Column(Storage = "_ItemTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int ItemTypePK
		{
			get { return _ItemTypePK; }
			set { if (_ItemTypePK != value) { SendPropertyChanging(); _ItemTypePK = value; SendPropertyChanged("ItemTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		/// <summary>
		/// This is the parent side of the link: each CalculationType whose ItemTypeFK equals
		/// ItemTypePK belongs here. There is no key field on this side to keep in step.
		/// </summary>
		[Association(Name = "ItemType_CalculationType", Storage = "_CalculationTypes", ThisKey = "ItemTypePK", OtherKey = "ItemTypeFK")]
		public EntitySet<CalculationType> CalculationTypes
		{
			get { return _CalculationTypes; }
			// Assign replaces the contents of the existing set instead of swapping the instance,
			// so the callbacks stay attached and each added or removed entity passes through them.
			set { _CalculationTypes.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_CalculationTypes(CalculationType entity)
		{
			// Raises the changing notice on this parent before pointing the child at it, so
			// listeners on this entity hear of the change too.
			SendPropertyChanging();
			entity.ItemType = this;
		}

		private void detach_CalculationTypes(CalculationType entity)
		{
			SendPropertyChanging();
			// Clears the child's reference when it leaves the set.
			entity.ItemType = null;
		}

		/// <summary>
		/// Id maps onto ItemTypePK through its notifying setter.
		/// </summary>
		public override int Id
		{
			get { return ItemTypePK; }
			set { ItemTypePK = value; }
		}
	}
}
