/*
 * Maps rows of dbo.Commodity for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Commodity")]
	public partial class Commodity : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CommodityPK;
		/// <summary>
		/// Both dates are DateTime NOT NULL with no nullable form; a new Commodity holds
		/// default(DateTime), which is outside the SQL datetime range, so set them before
		/// inserting.
		/// </summary>
		private DateTime _CostAsOfDate;
		private DateTime _LastUpdate;
		private string _Code;
		private decimal? _Cost;
		private decimal? _Percentage;
		private string _Description;
		private Binary _LastAccess;

		public Commodity()
		{
		}

		[Column(Storage = "_CommodityPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CommodityPK
		{
			get { return _CommodityPK; }
			set { if (_CommodityPK != value) { SendPropertyChanging(); _CommodityPK = value; SendPropertyChanged("CommodityPK"); } }
		}

		/// <summary>
		/// UpdateCheck.Never on each column leaves LastAccess as the only value compared when an
		/// update or delete is submitted.
		/// </summary>
		[Column(Storage = "_CostAsOfDate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime CostAsOfDate
		{
			get { return _CostAsOfDate; }
			// The check uses DateTime equality, which compares ticks only, so a value that differs
			// only in Kind counts as unchanged and raises no events.
			set { if (_CostAsOfDate != value) { SendPropertyChanging(); _CostAsOfDate = value; SendPropertyChanged("CostAsOfDate"); } }
		}

		[Column(Storage = "_LastUpdate", DbType = "DateTime NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public DateTime LastUpdate
		{
			get { return _LastUpdate; }
			set { if (_LastUpdate != value) { SendPropertyChanging(); _LastUpdate = value; SendPropertyChanged("LastUpdate"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		/// <summary>
		/// Decimal(17,5) allows twelve digits before the point and five after, so the largest
		/// magnitude is 999999999999.99999; null means no cost is recorded.
		/// </summary>
		[Column(Storage = "_Cost", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Cost
		{
			get { return _Cost; }
			set { if (_Cost != value) { SendPropertyChanging(); _Cost = value; SendPropertyChanged("Cost"); } }
		}

		[Column(Storage = "_Percentage", DbType = "Decimal(17,5)", UpdateCheck = UpdateCheck.Never)]
		public decimal? Percentage
		{
			get { return _Percentage; }
			// The setter compares nullable values, so writing null over null raises no events,
			// while null to 0 does.
			set { if (_Percentage != value) { SendPropertyChanging(); _Percentage = value; SendPropertyChanged("Percentage"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Row version compared on submit for optimistic concurrency; AutoSync.Always reloads it
		/// after each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before a field is written; when no handler is attached, the setters just store
		/// the value.
		/// </summary>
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

		/// <summary>
		/// Maps the base class's generic key onto CommodityPK, including its change events.
		/// </summary>
		public override int Id
		{
			get { return CommodityPK; }
			set { CommodityPK = value; }
		}
	}
}
