/*
 * Holds a single settable permission entry for quality control maintenance, with no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Resources;

namespace Lorrania.Client.Util
{
  public class QualityControlPermissions
  {
    #region Properties

    public SecurityGroupModulePermission QualityControlMaintenance { get; set; }
    #endregion
  }
}
