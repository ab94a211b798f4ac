using System.Collections.Generic;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// Summary description for AddressManager
    /// </summary>
    public class AddressManager : BaseManager<Address>, IAddressManager
    {
        public AddressManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IAddressDao>();
        }

        #region Read Functions

        /// <summary>
        /// Search addresses by party Id
        /// </summary>
        /// <param name="id">party Id</param>
        /// <returns>list of address</returns>
        public List<Address> FindByPartyId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindByPartyId(id);
        }

        /// <summary>
        /// Search addresses by Division Id
        /// </summary>
        /// <param name="id">Division Id</param>
        /// <returns>list of address</returns>
        public List<Address> FindByDivisionId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindByDivisionId(id);
        }

        /// <summary>
        /// Search addresses by party Id where party is a customer
        /// </summary>
        /// <param name="id">Party Id</param>
        /// <returns>list of addresses</returns>
        public List<Address> FindShippingAddressByPartyId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindShippingAddressByPartyId(id);
        }

        /// <summary>
        /// Search default shipping addresses by party Id where party is a customer
        /// </summary>
        /// <param name="id">Party Id</param>
        /// <returns>default shipping address</returns>
        public Address FindDefaultShippingAddressByPartyId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindDefaultShippingAddressByPartyId(id);
        }

        /// <summary>
        /// Search first billing addresses by party Id
        /// </summary>
        /// <param name="id">Party Id</param>
        public Address FindFirstBillingAddressByPartyId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindFirstBillingAddressByPartyId(id);
        }

        /// <summary>
        /// Search first shipping addresses by party Id
        /// </summary>
        /// <param name="id">Party Id</param>
        public Address FindFirstShippingAddressByPartyId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindFirstShippingAddressByPartyId(id);
        }

        /// <summary>
        /// Search first shipping addresses by Division Id
        /// </summary>
        /// <param name="id">Division Id</param>
        public Address FindFirstShippingAddressByDivisionId(int id)
        {
            IAddressDao dao = (IAddressDao)this.Dao;
            return dao.FindFirstShippingAddressByDivisionId(id);
        }

        #endregion
    }
}
