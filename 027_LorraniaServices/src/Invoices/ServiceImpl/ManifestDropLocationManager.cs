/*
 * Forwards ManifestDropLocation lookups to the IManifestDropLocationDao that the constructor
 * stores in the inherited Dao.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Persistence;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class ManifestDropLocationManager : BaseManager<ManifestDropLocation>, IManifestDropLocationManager
    {
        public ManifestDropLocationManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IManifestDropLocationDao>();
        }

        /// <summary>
        /// Passes the manifest id to the DAO unchanged and returns its list with no further
        /// filtering.
        /// </summary>
        public List<ManifestDropLocation> FindByManifestId(int manifestId)
        {
            var dao = (IManifestDropLocationDao)this.Dao;
            return dao.FindByManifestId(manifestId);
        }
    }
}
