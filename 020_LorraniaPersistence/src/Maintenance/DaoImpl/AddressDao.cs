/*
 * Reads Address rows through LINQ to SQL for a party or a division, and eagerly loads related
 * lookup entities so the results stay usable after their data context is closed. Three list
 * lookups use compiled queries. Each is built on its first call, cached in a static property and
 * reused. CompileFunction can build them up front by name. The single-address lookups build plain
 * queries that try one filter and then fall back to others by address type code. Every lookup
 * opens its own data context with tracking off, applies the LoadOptions built in the constructor,
 * and materializes its results before the context is disposed.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    /// <summary>
    /// Address data access built on BaseDao&lt;Address&gt;, which supplies the LoadOptions property
    /// and the CompiledFunctionNameList used below.
    /// </summary>
    public class AddressDao : BaseDao<Address>, IAddressDao
    {
        #region Compiled Query

        /// <summary>
        /// Static, so one compiled query is shared by every AddressDao instance. It stays null
        /// until FindByPartyId first runs or a caller assigns one through the public setter.
        /// </summary>
        public static System.Func<LorraniaDataContext, int?, IQueryable<Address>> FindByPartyIdCompiledQuery { get; set; }
        public static System.Func<LorraniaDataContext, int?, IQueryable<Address>> FindByDivisionIdCompiledQuery { get; set; }
        public static System.Func<LorraniaDataContext, int?, IQueryable<Address>> FindShippingAddressByPartyIdCompiledQuery { get; set; }
        
        #endregion

        public AddressDao()
        {
            // With no argument, SetupLoadOptions eager-loads all twelve associations, so every
            // query from this instance brings back type, state, country, region and all sales tax
            // data.
            LoadOptions = SetupLoadOptions();
        }
        
        /// <summary>
        /// Looks up functionName in the inherited CompiledFunctionNameList and does nothing if it
        /// is already there. Otherwise, for one of the three compiled lookups, it runs that lookup
        /// once with id -1 so its static compiled query gets built, then records the name. Any
        /// other name goes to the base class. The warm-up call really queries the database, and its
        /// result is thrown away.
        /// </summary>
        public override void CompileFunction(string functionName)
        {
            string compiledFunction = (from functionName1 in CompiledFunctionNameList
                                       where functionName1 == functionName
                                       select functionName1).FirstOrDefault();
            if (compiledFunction == null)
            {
                if (functionName == "FindByPartyId")
                {
                    FindByPartyId(-1);
                    // The name is recorded only after the call returns. If the warm-up query
                    // throws, the name stays unrecorded and a later call tries again.
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindByDivisionId")
                {
                    FindByDivisionId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else if (functionName == "FindShippingAddressByPartyId")
                {
                    FindShippingAddressByPartyId(-1);
                    CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    base.CompileFunction(functionName);                 
                }
            }
        }

        /// <summary>
        /// With null, every association is eager-loaded; otherwise only those whose flag is set.
        /// Each sales tax flag is numbered one ahead of the property it loads:
        /// SalesTax1LoadWithAddress loads SalesTax, SalesTax2LoadWithAddress loads SalesTax1, and
        /// so on up to 4 and SalesTax3. The SalesTaxType flags follow the same shift. For example,
        /// with only StateLoadWithAddress and SalesTax2LoadWithAddress true, the result holds
        /// LoadWith for State and SalesTax1 only.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(AddressDataLoadOptions loadOptions = null)
        {
            DataLoadOptions dlo = new DataLoadOptions();
            if (loadOptions != null)
            {
                if (loadOptions.AddressTypeLoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.AddressType);
                }
                if (loadOptions.StateLoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.State);
                }
                if (loadOptions.CountryWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.Country);
                }
                if (loadOptions.RegionWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.Region);
                }
                if (loadOptions.SalesTax1LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTax);                    
                }
                if (loadOptions.SalesTax2LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTax1);                    
                }
                if (loadOptions.SalesTax3LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTax2);                    
                }
                if (loadOptions.SalesTax4LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTax3);
                }
                if (loadOptions.SalesTaxType1LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTaxType);
                }
                if (loadOptions.SalesTaxType2LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTaxType1);
                }
                if (loadOptions.SalesTaxType3LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTaxType2);
                }
                if (loadOptions.SalesTaxType4LoadWithAddress)
                {
                    dlo.LoadWith<Address>(address => address.SalesTaxType3);
                }
            }
            else
            {
                dlo.LoadWith<Address>(address => address.AddressType);
                dlo.LoadWith<Address>(address => address.State);
                dlo.LoadWith<Address>(address => address.Country);
                dlo.LoadWith<Address>(address => address.Region);
                dlo.LoadWith<Address>(address => address.SalesTax);
                dlo.LoadWith<Address>(address => address.SalesTax1);
                dlo.LoadWith<Address>(address => address.SalesTax2);
                dlo.LoadWith<Address>(address => address.SalesTax3);
                dlo.LoadWith<Address>(address => address.SalesTaxType);
                dlo.LoadWith<Address>(address => address.SalesTaxType1);
                dlo.LoadWith<Address>(address => address.SalesTaxType2);
                dlo.LoadWith<Address>(address => address.SalesTaxType3);

            }
            return dlo;
        }

        #region Public Method

        /// <summary>
        /// Returns every address whose PartyFK equals id, in no set order, or an empty list when
        /// none match.
        /// </summary>
        public List<Address> FindByPartyId(int id)
        {
            List<Address> result = null;

            // The first caller compiles and stores the query, and later calls on any instance
            // reuse it.
            if (FindByPartyIdCompiledQuery == null)
            {
                FindByPartyIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                                                       from address in dataContext1.Addresses
                                                       where address.PartyFK == id1
                                                       select address);
            }
            using (var dataContext = new LorraniaDataContext())
            {
                // With tracking off, LINQ to SQL cannot lazy-load associations, so only the
                // associations named in LoadOptions are filled on the returned objects. ToList
                // runs the query while the context is still open.
                dataContext.ObjectTrackingEnabled = false;
                // LoadOptions must be assigned before the context runs its first query, so this
                // comes ahead of the call.
                dataContext.LoadOptions = LoadOptions;
                result = FindByPartyIdCompiledQuery(dataContext, id).ToList();
            }
            return result;
        }

        public List<Address> FindByDivisionId(int id)
        {
            List<Address> result = null;

            if (FindByDivisionIdCompiledQuery == null)
            {
                // Requires PartyFK to be null, so an address tied to both a party and this
                // division is left out.
                FindByDivisionIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                                                           from address in dataContext1.Addresses
                                                           where address.PartyFK == null && address.DivisionFK == id1
                                                           select address);                                           
            }
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = FindByDivisionIdCompiledQuery(dataContext, id).ToList();
            }
            return result;

        }

        public List<Address> FindShippingAddressByPartyId(int id)
        {
            List<Address> result = null;

            if (FindShippingAddressByPartyIdCompiledQuery == null)
            {
                // Returns the party's addresses except those whose type code is 001. The code is
                // read through the AddressType association inside the query itself.
                FindShippingAddressByPartyIdCompiledQuery = CompiledQuery.Compile(
                    (LorraniaDataContext dataContext1, int? id1) =>
                    from address in dataContext1.Addresses
                    where address.PartyFK == id1 && !address.AddressType.Code.Equals("001")
                    select address);
            }
            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                result = FindShippingAddressByPartyIdCompiledQuery(dataContext, id).ToList();
            }
            return result;

        }

        /// <summary>
        /// Tries three filters in order on one context and returns the first hit: an address
        /// flagged DefaultShipping, then one with type code 003, then one with type code 002. It
        /// returns null if none match. Each step is a separate database query, run only when the
        /// one before found nothing. These queries are not compiled, so they are translated on
        /// every call.
        /// </summary>
        public Address FindDefaultShippingAddressByPartyId(int id)
        {
            Address result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                var addressList = from address1 in
                                      dataContext.Addresses
                                  where address1.PartyFK == id && address1.DefaultShipping == true
                                  select address1;
                // With no ordering, FirstOrDefault returns whichever matching row the database
                // yields first when several match.
                result = addressList.Select(address => address).FirstOrDefault();

                if (result == null)
                {
                    var addressList2 = from address1 in
                                           dataContext.Addresses
                                       where address1.PartyFK == id && address1.AddressType.Code.Equals("003")
                                       select address1;
                    result = addressList2.Select(address => address).FirstOrDefault();
                }

                if (result == null)
                {
                    var addressList3 = from address1 in
                                           dataContext.Addresses
                                       where address1.PartyFK == id && address1.AddressType.Code.Equals("002")
                                       select address1;
                    result = addressList3.Select(address => address).FirstOrDefault();
                }

              
            }
            return result;
        }

        /// <summary>
        /// Prefers an address with type code 003 and falls back to type code 001. It returns null
        /// when the party has neither.
        /// </summary>
        public Address FindFirstBillingAddressByPartyId(int id)
        {
            Address result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                var addressList = from address1 in
                                      dataContext.Addresses
                                  where address1.PartyFK == id && address1.AddressType.Code.Equals("003")
                                  select address1;
                result = addressList.Select(address => address).FirstOrDefault();

                if (result == null)
                {
                    var addressList2 = from address1 in
                                           dataContext.Addresses
                                       where address1.PartyFK == id && address1.AddressType.Code.Equals("001")
                                       select address1;
                    result = addressList2.Select(address => address).FirstOrDefault();
                }
            }
            return result;
        }

        /// <summary>
        /// Same fallback as FindFirstBillingAddressByPartyId, but with code 002 as the second
        /// choice. Unlike FindDefaultShippingAddressByPartyId, it ignores the DefaultShipping flag.
        /// </summary>
        public Address FindFirstShippingAddressByPartyId(int id)
        {
            Address result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                var addressList = from address1 in
                                      dataContext.Addresses
                                  where address1.PartyFK == id && address1.AddressType.Code.Equals("003")
                                  select address1;
                result = addressList.Select(address => address).FirstOrDefault();

                if (result == null)
                {
                    var addressList2 = from address1 in
                                           dataContext.Addresses
                                       where address1.PartyFK == id && address1.AddressType.Code.Equals("002")
                                       select address1;
                    result = addressList2.Select(address => address).FirstOrDefault();
                }
            }
            return result;
        }

        /// <summary>
        /// Division version of FindFirstShippingAddressByPartyId. Both filters also require PartyFK
        /// to be null, as in FindByDivisionId, so party-owned addresses in the division never
        /// qualify.
        /// </summary>
        public Address FindFirstShippingAddressByDivisionId(int id)
        {
            Address result = null;

            using (var dataContext = new LorraniaDataContext())
            {
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;
                var addressList = from address1 in
                                      dataContext.Addresses
                                  where address1.DivisionFK == id && address1.PartyFK == null && address1.AddressType.Code.Equals("003")
                                  select address1;
                result = addressList.Select(address => address).FirstOrDefault();

                if (result == null)
                {
                    var addressList2 = from address1 in
                                           dataContext.Addresses
                                       where address1.DivisionFK == id && address1.PartyFK == null && address1.AddressType.Code.Equals("002")
                                       select address1;
                    result = addressList2.Select(address => address).FirstOrDefault();
                }
            }
            return result;
        }
        #endregion
    }
}
