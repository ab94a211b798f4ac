/*
 * Manager contract for ZalteVexStatus entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IZalteVexStatusManager : IBaseManager<ZalteVexStatus>
    {
    }
}
