/*
 * Extends the business-object WorkOrderNestDictionary with a static map from its four search types
 * (closed, create and due date, plus nest number) to localized labels. The map is built on the
 * first read of WorkOrderNestSearchType and then shared by every caller.
 */
using System;
using System.Collections.Generic;

namespace Lorrania.Client.Dictionary
{
  public class WorkOrderNestDictionary : Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary
  {
    #region Fields 
    #region WorkOrderNestSearchType

    /// <summary>
    /// Stays null until the WorkOrderNestSearchType getter first runs.
    /// </summary>
    private static Dictionary<Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum, string> _workOrderNestSearchType;

    #endregion

    #endregion

    #region Enum Properties
    #region WorkOrderNestSearchType

    public static Dictionary<Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum, string> WorkOrderNestSearchType
    {
      get {
        // The map is filled only once. Later reads keep the labels from the first lookup, even if
        // the GUI text would now differ.
        if (_workOrderNestSearchType == null) {
          _workOrderNestSearchType = new Dictionary<Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum, string>();
          _workOrderNestSearchType.Add(Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum.ClosedDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "ClosedDate"));
          _workOrderNestSearchType.Add(Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum.CreateDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "CreateDate"));
          _workOrderNestSearchType.Add(Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum.DueDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
          // The nest-number entry uses the short label key, WorkOrderNestNumberShort, not a key
          // matching the enum name.
          _workOrderNestSearchType.Add(Lorrania.BusinessObjects.Enums.WorkOrderNestDictionary.WorkOrderNestSearchTypeEnum.WorkOrderNestNumber, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNestNumberShort"));
        }
        return _workOrderNestSearchType;
      }
    }

    #endregion
    #endregion
  }
}
