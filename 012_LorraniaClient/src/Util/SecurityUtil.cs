/*
 * Decides from a module permission whether a business object may be edited: a new object needs the
 * add privilege, and an existing one needs the modify privilege.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Util
{
    public class SecurityUtil
    {
        /// <summary>
        /// Sets controls security related for both new object and existing object.
        /// </summary>
        public static bool SetControlSecurity(BusinessEntityBase businessObject, SecurityGroupModulePermission modulePermission)
        {
            try
            {
                if (businessObject == null)
                    return false;

                if (businessObject.IsNew)
                {
                    // A null privilege counts as false through ??, so only an explicit true grants
                    // access. A null modulePermission throws, and the catch turns that into false.
                    return ((modulePermission.AddPrivilege ?? false) && (modulePermission.AddPrivilege != null));
                }
                else
                {
                    return ((modulePermission.ModifyPrivilege ?? false) && (modulePermission.ModifyPrivilege != null));
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
