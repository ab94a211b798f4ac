/*
 * A user control whose click handler only calls the static client UIManager's ShowTeamViewer
 * action.
 */
namespace Lorrania.Quoting.Controls.Buttons
{
 public partial class TeamViewerButton : Lorrania.Controls.LorraniaUserControl
 {
  public TeamViewerButton()
  {
   this.InitializeComponent();
  }
  
  private void TeamViewerButtonDropDown_Click(object sender, System.Windows.RoutedEventArgs e)
  {
   Lorrania.Client.UIManager.UIManager.ShowTeamViewer();
  }
 }
}
