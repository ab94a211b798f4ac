/*
 * Manages the permissions attached to security group modules and adds three lookups: all
 * permissions of one security group module, the single permission of a module matching a
 * permission code, and all permissions of a security group. The constructor asks the factory for
 * the data access object twice, storing one result in the inherited Dao and the other in _dao and
 * _baseDao. Each lookup casts Dao to the concrete SecurityGroupModulePermissionDao and returns its
 * answer unchanged.
 */
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using System.Collections.Generic;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class SecurityGroupModulePermissionManager : BaseManager<SecurityGroupModulePermission>, ISecurityGroupModulePermissionManager
    {
        SecurityGroupModulePermissionDao _dao;

        public SecurityGroupModulePermissionManager()
        {
            // Both casts here name the concrete class, so the factory must return a
            // SecurityGroupModulePermissionDao for this interface or construction throws
            // InvalidCastException.
            Dao = (SecurityGroupModulePermissionDao)DaoFactory.GetInstance().GetDao<ISecurityGroupModulePermissionDao>();
            _dao = (SecurityGroupModulePermissionDao)DaoFactory.GetInstance().GetDao<ISecurityGroupModulePermissionDao>();
            _baseDao = _dao;
        }

        public List<SecurityGroupModulePermission> FindBySecurityGroupModuleId(int securityGroupModuleId)
        {
            List<SecurityGroupModulePermission> results = null;
            // Casting to the class rather than the interface means Dao must still hold that
            // concrete type whenever a lookup runs.
            var dao = (SecurityGroupModulePermissionDao)Dao;
            results = dao.FindBySecurityGroupModuleId(securityGroupModuleId);
            return results;
        }

        public SecurityGroupModulePermission FindBySecurityGroupModuleIdAndModulePermissionCode(int securityGroupModuleId, string modulePermissionCode)
        {
            SecurityGroupModulePermission result = null;
            // Returns one object rather than a list; the permission code string is passed on as
            // given, with no trimming or null check here.
            var dao = (SecurityGroupModulePermissionDao)Dao;
            result = dao.FindBySecurityGroupModuleIdAndModulePermissionCode(securityGroupModuleId, modulePermissionCode);
            return result;
        }

        public List<SecurityGroupModulePermission> FindBySecurityGroupId(int securityGroupId)
        {
            List<SecurityGroupModulePermission> results = null;
            // Same pattern as the module lookup, but keyed by the security group id, so it spans
            // every module of that group.
            var dao = (SecurityGroupModulePermissionDao)Dao;
            results = dao.FindBySecurityGroupId(securityGroupId);
            return results;
        }
    }
}
