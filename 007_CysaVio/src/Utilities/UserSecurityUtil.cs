/*
 * Treats a user as administrator only when SecurityLevel exactly equals the administrator
 * constant.
 */
using System;
using MelnoDex;
using CysaVio.Configuration;

namespace CysaVio.Utilities
{
    public class UserSecurityUtil
    {
        public static Boolean IsAdministrator(User user)
        {
            return user.SecurityLevel == LorraniaDocsConstants.SECURITY_LEVEL_ADMINISTRATOR;
        }
    }
}
