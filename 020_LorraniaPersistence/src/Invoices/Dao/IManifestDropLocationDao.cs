/*
 * Extends IBaseDao<ManifestDropLocation> with one query for the drop locations of a manifest id.
 */
namespace Lorrania.Persistence.Invoices.Dao
{
    using System.Collections.Generic;

    using Lorrania.BusinessObjects;

    public interface IManifestDropLocationDao : IBaseDao<ManifestDropLocation>
    {
        List<ManifestDropLocation> FindByManifestId(int manifestId);
    }
}
