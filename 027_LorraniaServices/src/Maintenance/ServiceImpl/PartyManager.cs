/*
 * Party manager that forwards lookups to the party DAO and imports parties from rows. An import
 * saves a new party and, once that party has an id, links it to a division through the division
 * manager. It can also create billing and shipping addresses through the address manager, taking
 * address types, states and the country from cached lookup lists. Some queries cast Dao to the
 * interface and others cast it to the concrete class, so both rely on the constructor storing a
 * concrete party DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Services.Cache;
using Lorrania.BusinessObjects.ImportExport;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class PartyManager : BaseManager<Party>, IPartyManager
    {
        /// <summary>
        /// Concretely typed reference to the same instance stored in the base field.
        /// </summary>
        private PartyDao _dao;

        public PartyManager()
        {
            _dao = (PartyDao)DaoFactory.GetInstance().GetDao<IPartyDao>();
            _baseDao = _dao;
        }

        /// <summary>
        /// Casts to the concrete class, so it would throw if Dao were reassigned to another
        /// implementation of the interface.
        /// </summary>
        public List<Party> FindAllActive()
        {
            return ((PartyDao)Dao).FindAllActive();
        }

        /// <summary>
        /// This overload and the next differ only in whether the parent is a Party or an Item, and
        /// the compiler picks between them by the argument's static type.
        /// </summary>
        public List<Party> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue, Party parentParty, int? divisionId, bool includeArchived)
        {
            List<Party> parties = null;
            parties = ((IPartyDao)Dao).FindByCondition(conditionType, conditionBy, conditionAt, conditionValue, parentParty, divisionId, includeArchived);
            return parties;
        }

        public List<Party> FindByCondition(int conditionType, int conditionBy, int conditionAt, string conditionValue, Item parentItem, int? divisionId, bool includeArchived)
        {
            List<Party> parties = null;
            parties = ((IPartyDao)Dao).FindByCondition(conditionType, conditionBy, conditionAt, conditionValue, parentItem, divisionId, includeArchived);
            return parties;
        }

        public List<Party> FindByCondition(int conditionType, bool includeArchived)
        {
            List<Party> parties = null;
            parties = ((PartyDao)Dao).FindByCondition(conditionType, includeArchived);
            return parties;
        }

        public List<Party> FindByDivisionId(int divisionId)
        {
            return ((PartyDao)Dao).FindByDivisionId(divisionId);
        }

        public List<Party> FindBuyers(int partyId)
        {
            return ((PartyDao)Dao).FindBuyers(partyId);
        }

        public List<Party> IncludeInactive(int divisionId)
        {
            return ((PartyDao)Dao).IncludeInactive(divisionId);
        }

        public Party FindDefaultSalespersonByPartyId(int id)
        {
            return ((PartyDao)Dao).FindDefaultSalespersonByPartyId(id);
        }

        public Party FindDefaultBuyerByPartyId(int id)
        {
            return ((PartyDao)Dao).FindDefaultBuyerByPartyId(id);
        }

        public Party FindCustomerByItemId(int id)
        {
            return ((PartyDao)Dao).FindCustomerByItemId(id);
        }

        /// <summary>
        /// Returns the DAO's error text if the party save fails, and an empty string otherwise,
        /// including when the later division or address saves run.
        /// </summary>
        public string ImportParty(ImportPartyItem c)
        {
            PartyDao dao = (PartyDao)this.Dao;
            // Each manager is cast to its concrete class, so an InvalidCastException is thrown if
            // the factory hands back another implementation.
            PartyDivisionManager pdivMan = (PartyDivisionManager)ManagerFactory.GetInstance().GetManager<IPartyDivisionManager>();
            CountryManager countryMan = (CountryManager)ManagerFactory.GetInstance().GetManager<ICountryManager>();
            AddressManager addressMan = (AddressManager)ManagerFactory.GetInstance().GetManager<IAddressManager>();

            Party p = new Party();
            p.IsChanged = true;
            
            p.Customer = c.IsCustomer;
            p.Supplier = c.IsSupplier;
            p.Salesperson = c.IsSalesPerson;
            // Buyer, visitor and taxable flags are always false for imported parties, whatever the
            // import row holds.
            p.Buyer = false;
            p.Visitor = false;
            p.Taxable = false;
            p.Organization = c.POrganization;
            p.Fax = c.Fax;
            p.Name = c.Name;
            p.Phone = c.Phone;
            p.CellPhone = c.CellPhone;
            p.Website = c.Website;
            p.Notes = c.Notes;

            // On a non-empty result the method returns immediately, so no division link or address
            // is created for a failed party.
            String save = dao.Save(p);
            if (save.Length > 0)
            {
                return save;
            }

            // An empty save result with an id still at zero skips all linking, and the method
            // returns success with a bare party.
            if (p.Id > 0)
            {
                // Reloads the party by id, and the links below use this loaded instance rather
                // than the object that was saved.
                Party thisparty = this.FindById(p.Id);
                
                PartyDivision pDiv = new PartyDivision();
                pDiv.Party = thisparty;
                pDiv.Division = c.PDivision;

                // The save result is not inspected, so the address steps run whether or not the
                // division link was stored.
                pdivMan.Save(pDiv);

                // Billing address is created only when the first billing line is neither null nor
                // empty.
                if (c.BillingAddress1 != null && c.BillingAddress1.Length > 0)
                {
                    Address billingAddress = new Address();
                    billingAddress.IsChanged = true;
                    billingAddress.Division = c.PDivision;
                    // The address type is matched by code in the cached list, and FirstOrDefault
                    // leaves it null when no entry matches.
                    billingAddress.AddressType = CachedData.AddressTypeList.Where(d => d.Code == "001").FirstOrDefault();
                    billingAddress.Party = thisparty;
                    billingAddress.Name = c.BillingName;
                    billingAddress.Address1 = c.BillingAddress1;
                    billingAddress.City = c.BillingCity;
                    // The state is looked up by the import's state code, and an unknown code
                    // leaves State null.
                    billingAddress.State = CachedData.StateList.Where(d => d.Code == c.BillingState).FirstOrDefault();
                    billingAddress.ZipCode = c.BillingZipCode;
                    // The country comes from the cached list by a fixed id, not from the import
                    // row.
                    billingAddress.Country = CachedData.CountryList.Where(d => d.Id == 233).FirstOrDefault();

                    addressMan.Save(billingAddress);
                }

                // This address is created only when the first shipping line is non-empty, and it
                // is flagged as the default shipping address.
                if (c.ShippingAddress1 != null && c.ShippingAddress1.Length > 0)
                {
                    Address shippingAddress = new Address();
                    shippingAddress.IsChanged = true;
                    shippingAddress.DefaultShipping = true;
                    shippingAddress.Division = c.PDivision;
                    shippingAddress.AddressType = CachedData.AddressTypeList.Where(d => d.Code == "002").FirstOrDefault();
                    shippingAddress.Party = thisparty;
                    shippingAddress.Name = c.BillingName;
                    shippingAddress.Address1 = c.BillingAddress1;
                    shippingAddress.City = c.BillingCity;
                    shippingAddress.State = CachedData.StateList.Where(d => d.Code == c.BillingState).FirstOrDefault();
                    shippingAddress.ZipCode = c.BillingZipCode;
                    shippingAddress.Country = CachedData.CountryList.Where(d => d.Id == 233).FirstOrDefault();

                    addressMan.Save(shippingAddress);
                }
            }

            // An empty string is the success value, matching the DAO save convention checked
            // above.
            return "";       
        }
    }

}
