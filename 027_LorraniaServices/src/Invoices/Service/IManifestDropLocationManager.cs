/*
 * Declares a manager contract for ManifestDropLocation records, adding one list lookup by manifest
 * id to the IBaseManager members.
 */
using System.Collections.Generic;
using Lorrania.Persistence.InvoicesParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Invoices.Service
{
    public interface IManifestDropLocationManager : IBaseManager<ManifestDropLocation>
    {
        List<ManifestDropLocation> FindByManifestId(int manifestId);
    }
}
