/*
 * Builds a static map from the two MRP date options, due date and start date, to their localized
 * labels on first read. The same map is reused afterwards, so the labels come from the GUI text
 * looked up at first access.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects.Enums;

namespace Lorrania.Client.Dictionary
{
  public static class MRPDictionary
  {
    #region Fields 

    #region MRPDateOptions

    private static Dictionary<WorkOrderDictionary.MRPDateOptionsEnum, string> _mrpDateOptionsEnum;

    public static Dictionary<WorkOrderDictionary.MRPDateOptionsEnum, string> MRPDateOptions {
      get {
        // This null check makes construction lazy. Every read after the first returns the same
        // instance.
        if (_mrpDateOptionsEnum == null) {
          _mrpDateOptionsEnum = new Dictionary<WorkOrderDictionary.MRPDateOptionsEnum, string>();
          _mrpDateOptionsEnum.Add(WorkOrderDictionary.MRPDateOptionsEnum.DueDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "DueDate"));
          _mrpDateOptionsEnum.Add(WorkOrderDictionary.MRPDateOptionsEnum.StartDate, Lorrania.Resources.LorraniaGUILanguage.GetGUIText("Common", "StartDate"));
        }
        return _mrpDateOptionsEnum;
      }
    }


    #endregion

    #endregion
  }
}
