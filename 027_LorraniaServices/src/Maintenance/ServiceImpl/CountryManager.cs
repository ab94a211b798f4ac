/*
 * Service-layer manager for Country records that keeps a concrete CountryDao reference next to the
 * inherited base DAO and adds no operations yet.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class CountryManager : BaseManager<Country>, ICountryManager
    {
        /// <summary>
        /// The factory result is cast to the concrete CountryDao class, so the constructor throws
        /// InvalidCastException if ICountryDao is implemented by another class.
        /// </summary>
        private CountryDao _dao;

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public CountryManager()
        {
            //Set Dao
            this._dao = (CountryDao)DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.ICountryDao>();
            // Unlike the managers that assign Dao, this one hands the same instance to the
            // inherited _baseDao field.
            _baseDao = this._dao;
        }
        #endregion

        #region Implementation

        #endregion
    }
}
