/*
 * Manager contract for Site entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ISiteManager : IBaseManager<Site>
    {
    }
}
