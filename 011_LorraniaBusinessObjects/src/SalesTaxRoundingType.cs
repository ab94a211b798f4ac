/*
 * Maps rows of dbo.SalesTaxRoundingType for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.SalesTaxRoundingType")]
	public partial class SalesTaxRoundingType : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Single empty-named args object used for each PropertyChanging this class raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _SalesTaxRoundingTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;

		public SalesTaxRoundingType()
		{
		}

		/// <summary>
		/// The key comes from the database identity and is copied into the field after insert;
		/// before that it stays at 0 unless set.
		/// </summary>
		[Column(Storage = "_SalesTaxRoundingTypePK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int SalesTaxRoundingTypePK
		{
			get { return _SalesTaxRoundingTypePK; }
			set { if (_SalesTaxRoundingTypePK != value) { SendPropertyChanging(); _SalesTaxRoundingTypePK = value; SendPropertyChanged("SalesTaxRoundingTypePK"); } }
		}

		[Column(Storage = "_Code", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			// Setting the same string again raises no events; the length limit of 100 is enforced
			// by the column only.
			set { if (_Code != value) { SendPropertyChanging(); _Code = value; SendPropertyChanged("Code"); } }
		}

		[Column(Storage = "_Description", DbType = "NVarChar(100)", UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set { if (_Description != value) { SendPropertyChanging(); _Description = value; SendPropertyChanged("Description"); } }
		}

		/// <summary>
		/// Read back after each insert and update; LINQ to SQL compares it when updating or
		/// deleting, which is why the other columns need no per-column check.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				// Every setter calls this before changing its field, so listeners see the old
				// value still in place.
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// A new args object is created per call, carrying the name of the property that
				// changed.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public override int Id
		{
			// Lets code typed to the base class read and write the key through Id.
			get { return SalesTaxRoundingTypePK; }
			set { SalesTaxRoundingTypePK = value; }
		}
	}
}
