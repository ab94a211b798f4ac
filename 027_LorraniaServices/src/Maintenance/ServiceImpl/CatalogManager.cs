/*
 * Service-layer manager for Catalog records with no operations beyond those inherited from
 * BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    /// <summary>
    /// The constructor takes the ICatalogDao implementation from the DaoFactory singleton and
    /// stores it in the inherited Dao member.
    /// </summary>
    public class CatalogManager : BaseManager<Catalog>, ICatalogManager
    {

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public CatalogManager()
        {
            //Set Dao
            this.Dao = DaoFactory.GetInstance().GetDao<Lorrania.Persistence.Maintenance.Dao.ICatalogDao>();
        }
        #endregion

        #region Implementation
        #endregion
    }
}
