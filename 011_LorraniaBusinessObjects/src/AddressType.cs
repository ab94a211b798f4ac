/*
 * Maps rows of dbo.AddressType to objects that LINQ to SQL can track. Each column setter raises a
 * changing event before it writes and a changed event after it, which lets a tracking context see
 * the edit as it happens. The Addresses set calls back into this class whenever an Address is
 * added or removed, so the back-reference on each Address stays in step. Id exposes the key to the
 * base class.
 */
namespace Lorrania.BusinessObjects {


	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = @"dbo.AddressType")]
	public class AddressType : BusinessEntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{

		/// <summary>
		/// A single shared instance with an empty name is reused for every changing event, so no
		/// object is created per set, but listeners are not told which property is changing.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private int _AddressTypePK;
		private string _Code;
		private string _Description;
		private Binary _LastAccess;

		private EntitySet<Address> _Addresses;

		public AddressType()
		{
			// These callbacks run on every add to or removal from the set.
			_Addresses = new EntitySet<Address>(new Action<Address>(attach_Addresses), new Action<Address>(detach_Addresses));
		}

		/// <summary>
		/// The database assigns the key, and AutoSync.OnInsert copies it back after an insert is
		/// submitted.
		/// </summary>
		[Column(Storage = "_AddressTypePK", AutoSync = AutoSync.OnInsert, DbType = @"Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int AddressTypePK
		{
			get { return _AddressTypePK; }
			set
			{
				// Setting the same value raises no events, so the entity is not marked as
				// modified.
				if ((_AddressTypePK != value))
				{
					SendPropertyChanging();
					_AddressTypePK = value;
					SendPropertyChanged("AddressTypePK");
				}
			}
		}

		[Column(Storage = "_Code", DbType = @"NVarChar(20) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public string Code
		{
			get { return _Code; }
			set
			{
				if ((_Code != value))
				{
					SendPropertyChanging();
					_Code = value;
					SendPropertyChanged("Code");
				}
			}
		}

		[Column(Storage = "_Description", DbType = @"NVarChar(100) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public string Description
		{
			get { return _Description; }
			set
			{
				if ((_Description != value))
				{
					SendPropertyChanging();
					_Description = value;
					SendPropertyChanged("Description");
				}
			}
		}

		/// <summary>
		/// A rowversion changes on every update; AutoSync.Always reloads it after each submit, and
		/// IsVersion makes it the concurrency check in place of the other columns.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = @"rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set
			{
				if ((_LastAccess != value))
				{
					SendPropertyChanging();
					_LastAccess = value;
					SendPropertyChanged("LastAccess");
				}
			}
		}

		[Association(Name = @"AddressType_Address", Storage = "_Addresses", ThisKey = "AddressTypePK", OtherKey = "AddressTypeFK")]
		public EntitySet<Address> Addresses
		{
			get { return _Addresses; }
			// Assign replaces the contents rather than the set itself, so the attach and detach
			// callbacks still fire for each entity.
			set { _Addresses.Assign(value); }
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging.Invoke(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}


		private void attach_Addresses(Address entity)
		{
			this.SendPropertyChanging();
			entity.AddressType = this;
		}

		private void detach_Addresses(Address entity)
		{
			this.SendPropertyChanging();
			entity.AddressType = null;
		}
		/// <summary>
		/// Reading or writing Id goes through AddressTypePK, so a write raises the same change
		/// events.
		/// </summary>
		public override int Id {
			get { return this.AddressTypePK; }
			set { this.AddressTypePK = value; }
		}
	}
}
