using System.Windows;
using System.Windows.Controls;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.DailyOperations.Service;
using Lorrania.Services.Parameters.Service;
using Lorrania.Services.Plant.Service;
using Lorrania.Resources;
using Lorrania.Client.UIManager.ParametersManager;
using Lorrania.Client.UIManager.SelectionManager;
using Lorrania.Client.Util.MaintenanceOperationTypeViewOperation;
using Lorrania.Client.Util.MaintenanceTypeViewOperation;
using Lorrania.BusinessObjects.Code.DailyOperations;
using Lorrania.Resources.CustomResourcesTranslations;

namespace Lorrania.Client.Util
{
  public class QualityControlPermissions
  {
    #region Properties

    public SecurityGroupModulePermission QualityControlMaintenance { get; set; }
    #endregion
  }
}
