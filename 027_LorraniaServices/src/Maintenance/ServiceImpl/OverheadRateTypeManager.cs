/*
 * Manager for OverheadRateType records with no logic of its own. Its constructor binds the
 * inherited Dao to the IOverheadRateTypeDao from the DaoFactory singleton.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class OverheadRateTypeManager : BaseManager<OverheadRateType>, IOverheadRateTypeManager
    {
        #region Constructors
        public OverheadRateTypeManager()
            : base()
        {
            this.Dao = Persistence.DaoFactory.GetInstance().GetDao<IOverheadRateTypeDao>();
        }
        #endregion
        #region OverheadRateType Logic
        #endregion
    }
}
