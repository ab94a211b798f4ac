/*
 * Maps rows of dbo.Country for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.Country")]
	public partial class Country : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _CountryPK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;
		/// <summary>
		/// Children in two tables keyed by CountryFK; each set is created in the constructor with
		/// callbacks that keep the children's Country reference in step.
		/// </summary>
		private EntitySet<Region> _Regions;
		private EntitySet<ItemSerialNumber> _ItemSerialNumbers;

		public Country()
		{
			_Regions = new EntitySet<Region>(new Action<Region>(attach_Regions), new Action<Region>(detach_Regions));
			_ItemSerialNumbers = new EntitySet<ItemSerialNumber>(new Action<ItemSerialNumber>(attach_ItemSerialNumbers), new Action<ItemSerialNumber>(detach_ItemSerialNumbers));
		}

		/// <summary>
		/// Identity key assigned by SQL Server and copied back by AutoSync.OnInsert after the
		/// insert, so it stays 0 on a new Country until then.
		/// </summary>
		[Column(Storage = "_CountryPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int CountryPK
		{
			get { return _CountryPK; }
			set { if (_CountryPK != value) { SendPropertyChanging(); _CountryPK = value; SendPropertyChanged("CountryPK"); } }
		}

		/// <summary>
		/// Code and Description are nullable NVarChar(100); assigning the same string again raises
		/// no events, because string != compares contents.
		/// </summary>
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

		/// <summary>
		/// The rowversion used for concurrency checks on submit, refreshed by AutoSync.Always after
		/// each insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Country_Region", Storage = "_Regions", ThisKey = "CountryPK", OtherKey = "CountryFK")]
		public EntitySet<Region> Regions
		{
			get { return _Regions; }
			// Assign puts the given Regions into this set through its callbacks, so each one's
			// Country ends up pointing here.
			set { _Regions.Assign(value); }
		}

		[Association(Name = "Country_ItemSerialNumber", Storage = "_ItemSerialNumbers", ThisKey = "CountryPK", OtherKey = "CountryFK")]
		public EntitySet<ItemSerialNumber> ItemSerialNumbers
		{
			get { return _ItemSerialNumbers; }
			set { _ItemSerialNumbers.Assign(value); }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies before a field changes; the args name is empty, so listeners learn only that
		/// something on this Country is changing.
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
		/// Adding a Region to Regions sets its Country to this; removing it through detach_Regions
		/// sets its Country to null.
		/// </summary>
		private void attach_Regions(Region entity)
		{
			SendPropertyChanging();
			entity.Country = this;
		}

		private void detach_Regions(Region entity)
		{
			SendPropertyChanging();
			entity.Country = null;
		}

		/// <summary>
		/// Serial numbers are linked the same way: their Country follows membership in
		/// ItemSerialNumbers.
		/// </summary>
		private void attach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			SendPropertyChanging();
			entity.Country = this;
		}

		private void detach_ItemSerialNumbers(ItemSerialNumber entity)
		{
			SendPropertyChanging();
			entity.Country = null;
		}

		/// <summary>
		/// Maps the base class's generic key onto CountryPK, including its change events.
		/// </summary>
		public override int Id
		{
			get { return CountryPK; }
			set { CountryPK = value; }
		}
	}
}
