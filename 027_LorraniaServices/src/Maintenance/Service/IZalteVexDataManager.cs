/*
 * Manager contract for ZalteVexData entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IZalteVexDataManager : IBaseManager<ZalteVexData>
    {
    }
}
