/*
 * Prompts for a calendar name. ValidateSaveData rejects blank or whitespace-only input with a
 * warning and moves focus back to the box. Only after that check passes does SaveData store the
 * trimmed text, which callers then read from ReturnData.
 */
using System;
using System.Windows;
using Lorrania.Client.Controls;
using Lorrania.Resources;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.Calendar
{
  public partial class GetCalendarName : LorraniaMaintenanceDialogUserControl
  {
    #region Constructors

    public GetCalendarName()
    {
      InitializeComponent();
    }
    #endregion

    #region Declarations

    /// <summary>
    /// This stays empty until SaveData runs, so ReturnData reads empty if the dialog never saved.
    /// </summary>
    private String _calendarName = String.Empty;

    #endregion

    #region Properties

    public String ReturnData
    {
      get
      {
        return _calendarName;
      }
    }
    #endregion

    #region Methods

    protected override void SetupControls()
    {
      calendarNameTextBox.Focus();
      base.SetupControls();
    }
    protected override Boolean SaveData()
    {
      _calendarName = calendarNameTextBox.Text.Trim();
      return true;
    }

    protected override Boolean ValidateSaveData()
    {
      if (calendarNameTextBox.Text.Trim() == String.Empty)
      {
        UIManager.UIManager.ShowWarningMessageBox(LorraniaGUILanguage.GetGUIText("SaveCalendarName", "CalendarNameBlankValidationDialogMessage"));
        calendarNameTextBox.Focus();
        return false;
      }
      return true;
    }
    #endregion
  }
}
