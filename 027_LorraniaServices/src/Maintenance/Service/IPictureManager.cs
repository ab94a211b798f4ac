/*
 * Manager contract for Picture entities, adding no members to IBaseManager.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IPictureManager : IBaseManager<Picture>
    {
    }
}
