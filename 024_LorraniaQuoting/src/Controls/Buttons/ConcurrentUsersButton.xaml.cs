/*
 * A user control whose click handler only asks the static client UIManager to show the
 * concurrent-users popup.
 */
namespace Lorrania.Quoting.Controls.Buttons
{
 public partial class ConcurrentUsersButton : Lorrania.Controls.LorraniaUserControl
 {
  public ConcurrentUsersButton()
  {
   // Builds the control's content from its XAML.
   this.InitializeComponent();
  }
  
  private void concurrentUsersButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
  {
   Lorrania.Client.UIManager.UIManager.ShowConcurrentUsersPopup();
  }
 }
}
