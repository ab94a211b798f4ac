/*
 * Records that a user opened a view. CreateViewLog gets the view-log, user and module managers
 * from ManagerFactory and builds a ViewLog stamped with local time. It saves the record inside a
 * LorraniaTransaction and returns it reloaded by Id, or null when saving throws.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.Maintenance.ServiceImpl;

namespace Lorrania.Client.Log
{
    public static class ViewLog
    {
        public static BusinessObjects.ViewLog CreateViewLog(User user, string moduleCode, string viewId, string description)
        {
            // These casts to concrete manager types throw InvalidCastException if the factory
            // returns another implementation.
            ViewLogManager viewLogManager = (ViewLogManager)ManagerFactory.GetInstance().GetManager<IViewLogManager>();
            UserManager userManager = (UserManager)ManagerFactory.GetInstance().GetManager<IUserManager>(); ;
            ModuleManager moduleManager = (ModuleManager)ManagerFactory.GetInstance().GetManager<IModuleManager>();


            BusinessObjects.ViewLog viewLog = new BusinessObjects.ViewLog();
            // Only user.Id is read, so user must be non-null; the stored user is re-fetched rather
            // than the passed object being reused.
            viewLog.User = userManager.FindById(user.Id);
            viewLog.Module = moduleManager.FindByCode(moduleCode);
            viewLog.ViewId = viewId;
            viewLog.Description = description;
            viewLog.ViewTime = System.DateTime.Now;

            using (LorraniaTransaction transaction = new LorraniaTransaction())
            {
                try
                {
                    viewLogManager.Save(viewLog);
                    transaction.Complete();
                }
                catch (System.Exception ex)
                {
                    string message = ex.Message;
                    return null;
                }
            }

            // The record is looked up by the Id that viewLog holds after Save.
            return viewLogManager.FindById(viewLog.Id);
        }
    }    
}
