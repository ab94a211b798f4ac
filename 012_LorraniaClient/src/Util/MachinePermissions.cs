/*
 * Holds one security-group module permission, exposed as FixedAsset.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Util
{
  public class MachinePermissions
  {
    public SecurityGroupModulePermission FixedAsset { get; set; }    
  }
}
