/*
 * Extends BaseDataLoadOptions for AddressLink with seven independent boolean switches. Each public
 * property only reads or writes its own private field, with no checks, and nothing in this class
 * reads the switches itself.
 */
namespace MelnoDex.LoadOptions
{
    public class AddressLinkDLO : BaseDataLoadOptions<AddressLink>
    {
        /// <summary>
        /// Unset bool fields default to false, so a new instance starts with every switch off until
        /// its setter is called.
        /// </summary>
        bool _AddressLinkAddress;
        bool _AddressLinkOrganization;
        bool _AddressLinkContact;
        bool _AddressLinkParty;
        bool _AddressLinkAddressType;
        bool _Address_StateRegion;
        bool _stateProvince_CountryRegion;
        public bool AddressLink_Address { get { return _AddressLinkAddress; } set { _AddressLinkAddress = value; } }
        public bool AddressLink_Organization { get { return _AddressLinkOrganization; } set { _AddressLinkOrganization = value; } }
        public bool AddressLink_Contact { get { return _AddressLinkContact; } set { _AddressLinkContact = value; } }
        public bool AddressLink_Party { get { return _AddressLinkParty; } set { _AddressLinkParty = value; } }
        public bool AddressLink_AddressType { get { return _AddressLinkAddressType; } set { _AddressLinkAddressType = value; } }
        /// <summary>
        /// These last two switches are prefixed Address and StateProvince rather than AddressLink,
        /// unlike the five above.
        /// </summary>
        public bool Address_StateRegion { get { return _Address_StateRegion; } set { _Address_StateRegion = value; } }
        public bool StateProvince_CountryRegion { get { return _stateProvince_CountryRegion; } set { _stateProvince_CountryRegion = value; } }

    }
}
