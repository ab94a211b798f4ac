/*
 * Clicks on the drop-down are handed to the static UIManager, which opens the request-for-quote
 * maintenance window; the control keeps no state.
 */
#region System Imports

using System.Windows;
using System.Windows.Controls;

#endregion

#region Lorrania Imports

using Lorrania.Controls;

#endregion

#region Lorrania.Quoting Imports

using Lorrania.Quoting.UIManager;

#endregion

namespace Lorrania.Quoting.Controls.Buttons
{
   /// <summary>
   /// Interaction logic for RequestForQuoteButton.xaml
   /// </summary>
   public partial class RequestForQuoteButton : LorraniaUserControl
   {
       #region Constructors

       public RequestForQuoteButton()
       {
           // Loads the XAML-defined content of the control and must run before the control is
           // used.
           InitializeComponent();
       }

       #endregion

       #region Events

       void RequestForQuoteButtonDropDown_Click(object sender, RoutedEventArgs e)
       {
           // Sender and event arguments are ignored, so every click opens the same window.
           UIManager.UIManager.ShowRequestForQuoteMaintenanceWindow();
       }

       #endregion
   }
}
