using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects.LoadOptions;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// This service handles all method invocations for PartySupplier .
    /// </summary>
    public class PartySupplierManager : BaseManager<PartySupplier>, IPartySupplierManager
    {
        /// <summary>
        /// This is an empty constructor that just inherits the base CTOR and sets the DAO.
        /// </summary>
        public PartySupplierManager() : base() 
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IPartySupplierDao>();
        }

        #region IPartySupplierService Methods
        /// <summary>
        /// Returns the list of all Parties filtered by PartyId.
        /// </summary>
        /// <param name="id">PartyId</param>
        /// <returns>Returns a list of all PartySuppliers</returns>
        public List<PartySupplier> FindByPartyId(int id)
        {
            List<PartySupplier> partySuppliersList = null;
            IPartySupplierDao dao = (IPartySupplierDao)this.Dao;
            partySuppliersList = dao.FindByPartyId(id);
            return partySuppliersList;
        }
        #endregion IPartySupplierService Methods

    }
}
