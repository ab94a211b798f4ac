/*
 * Serves quality control status records through the inherited base manager operations, adding
 * nothing beyond the data access object choice.
 */
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Services.Maintenance.Service;

using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class QualityControlStatusManager : BaseManager<QualityControlStatus>, IQualityControlStatusManager
    {
        public QualityControlStatusManager()
        {
            // The factory supplies the implementation for IQualityControlStatusDao, stored in the
            // inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IQualityControlStatusDao>();
        }
    }
}
