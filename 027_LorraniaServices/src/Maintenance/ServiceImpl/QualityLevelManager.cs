/*
 * Manager for QualityLevel entities with no members of its own; the constructor binds the
 * inherited Dao to IQualityLevelDao from DaoFactory.
 */
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class QualityLevelManager : BaseManager<QualityLevel>,  IQualityLevelManager
    {

        #region IQualityLevelManager Members

        public QualityLevelManager()
        {
            Dao = DaoFactory.GetInstance().GetDao<IQualityLevelDao>();
        }

        #endregion
    }
}
