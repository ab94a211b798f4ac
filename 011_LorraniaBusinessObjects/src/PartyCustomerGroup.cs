/*
 * Maps rows of dbo.PartyCustomerGroup for LINQ to SQL in the style of the other entities: identity key,
 * notifying setters, rowversion LastAccess and the associations that the other entities declare
 * towards it.
 */
namespace Lorrania.BusinessObjects
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	[Table(Name = "dbo.PartyCustomerGroup")]
	public partial class PartyCustomerGroup : BusinessEntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every PartyCustomerGroup. Its empty property name tells
		/// PropertyChanging listeners, such as the LINQ to SQL change tracker, only that the entity
		/// is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PartyCustomerGroupPK;
		private int? _PartyFK;
		private int? _CustomerGroupFK;
		private Binary _LastAccess;
		/// <summary>
		/// The Party reference that PartyFK points at. While it has neither been loaded nor
		/// assigned, the PartyFK setter accepts direct writes; after that it refuses them.
		/// </summary>
		private EntityRef<Party> _Party;
		private EntityRef<CustomerGroup> _CustomerGroup;

		/// <summary>
		/// Both references are reset to the empty default, so PartyFK and CustomerGroupFK are the
		/// only link to the other rows until an association property is set or loaded.
		/// </summary>
		public PartyCustomerGroup()
		{
			_Party = default(EntityRef<Party>);
			_CustomerGroup = default(EntityRef<CustomerGroup>);
		}

		[Column(Storage = "_PartyCustomerGroupPK", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
		public int PartyCustomerGroupPK
		{
			get { return _PartyCustomerGroupPK; }
			// The setter does nothing when the value is unchanged. PropertyChanging is raised
			// before the field is written, so the change tracker can still capture the old value.
			set { if (_PartyCustomerGroupPK != value) { SendPropertyChanging(); _PartyCustomerGroupPK = value; SendPropertyChanged("PartyCustomerGroupPK"); } }
		}

		[Column(Storage = "_PartyFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? PartyFK
		{
			get { return _PartyFK; }
			// The key can change directly only while _Party is neither loaded nor assigned;
			// otherwise ForeignKeyReferenceAlreadyHasValueException is thrown and the Party
			// property must be used instead. The lifted int? comparison treats null and null as
			// equal, so writing null over null raises no events.
			set { if (_PartyFK != value) { if (_Party.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _PartyFK = value; SendPropertyChanged("PartyFK"); } }
		}

		[Column(Storage = "_CustomerGroupFK", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? CustomerGroupFK
		{
			get { return _CustomerGroupFK; }
			set { if (_CustomerGroupFK != value) { if (_CustomerGroup.HasLoadedOrAssignedValue) throw new ForeignKeyReferenceAlreadyHasValueException(); SendPropertyChanging(); _CustomerGroupFK = value; SendPropertyChanged("CustomerGroupFK"); } }
		}

		/// <summary>
		/// As the version member, this column is the one LINQ to SQL compares in its concurrency
		/// check on update and delete. AutoSync.Always reads the server's new value back after each
		/// insert and update.
		/// </summary>
		[Column(Storage = "_LastAccess", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public Binary LastAccess
		{
			get { return _LastAccess; }
			set { if (_LastAccess != value) { SendPropertyChanging(); _LastAccess = value; SendPropertyChanged("LastAccess"); } }
		}

		[Association(Name = "Party_PartyCustomerGroup", Storage = "_Party", ThisKey = "PartyFK", OtherKey = "PartyPK", IsForeignKey = true)]
		public Party Party
		{
			get { return _Party.Entity; }
			set
			{
				Party previousValue = _Party.Entity;
				// The setter also runs when the value equals the current null, provided nothing
				// was loaded or assigned. For example, on a new row with PartyFK 7, setting Party
				// = null reaches the else branch and clears PartyFK to null.
				if (previousValue != value || _Party.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						// The reference is cleared before Remove. If the removal calls back into
						// this setter with null, previousValue is then null and the reference
						// counts as assigned, so the guard above stops the recursion.
						_Party.Entity = null;
						previousValue.PartyCustomerGroups.Remove(this);
					}
					_Party.Entity = value;
					if (value != null)
					{
						// Add runs after _Party.Entity already holds value. A call back into this
						// setter with the same Party therefore finds previousValue equal and does
						// nothing.
						value.PartyCustomerGroups.Add(this);
						_PartyFK = value.PartyPK;
					}
					else
					{
						_PartyFK = default(int?);
					}
					SendPropertyChanged("Party");
				}
			}
		}

		[Association(Name = "CustomerGroup_PartyCustomerGroup", Storage = "_CustomerGroup", ThisKey = "CustomerGroupFK", OtherKey = "CustomerGroupPK", IsForeignKey = true)]
		public CustomerGroup CustomerGroup
		{
			get { return _CustomerGroup.Entity; }
			set
			{
				CustomerGroup previousValue = _CustomerGroup.Entity;
				// This uses the same guard as Party, but the setter touches no collection on
				// CustomerGroup. Only this side's reference and CustomerGroupFK change.
				if (previousValue != value || _CustomerGroup.HasLoadedOrAssignedValue == false)
				{
					SendPropertyChanging();
					if (previousValue != null)
					{
						_CustomerGroup.Entity = null;
					}
					_CustomerGroup.Entity = value;
					if (value != null)
					{
						_CustomerGroupFK = value.CustomerGroupPK;
					}
					else
					{
						_CustomerGroupFK = default(int?);
					}
					SendPropertyChanged("CustomerGroup");
				}
			}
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
				// A new argument object is created on each call so that it carries the property
				// name. Listeners can tell which member changed even though PropertyChanging does
				// not say.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The base class's Id maps onto the identity key. Setting Id goes through
		/// PartyCustomerGroupPK, so both events fire when the value differs.
		/// </summary>
		public override int Id
		{
			get { return PartyCustomerGroupPK; }
			set { PartyCustomerGroupPK = value; }
		}
	}
}
