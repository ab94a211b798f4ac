/*
 * Provides the generic BaseManager operations for ManifestStatus records, backed by the DAO that
 * the shared DaoFactory instance resolves for IManifestStatusDao when the manager is constructed.
 */
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.DaoImpl;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    /// <summary>
    /// Summary description for ManifestStatusManager
    /// </summary>
    public class ManifestStatusManager : BaseManager<ManifestStatus>, IManifestStatusManager
    {
        public ManifestStatusManager()
        {
            this.Dao = Lorrania.Persistence.DaoFactory.GetInstance().GetDao<IManifestStatusDao>();
        }
    }
}
