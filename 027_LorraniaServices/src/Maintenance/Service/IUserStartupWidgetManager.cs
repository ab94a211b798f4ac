/*
 * Manager contract for UserStartupWidget entities that adds one lookup returning a user's widgets
 * by user id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IUserStartupWidgetManager : IBaseManager<UserStartupWidget>
    {
        List<UserStartupWidget> FindByUserId(int userId);
    }
}
