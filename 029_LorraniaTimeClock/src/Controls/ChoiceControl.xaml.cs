/*
 * A removable text-entry row. Its owner listens to ChoiceControlChangedEvent, which fires on every
 * text edit and again after the row removes itself, and reads the value through GetText.
 */
namespace Lorrania.TimeClock.Controls {
    /// <summary>
    /// Interaction logic for ChoiceControl.xaml
    /// </summary>
    public partial class ChoiceControl : System.Windows.Controls.UserControl
    {

        public delegate void ChoiceControlChangedDelegate();
        public event ChoiceControlChangedDelegate ChoiceControlChangedEvent;

        public ChoiceControl()
        {
            InitializeComponent(); 
        }

       public string GetText()
        {
            // Leading and trailing spaces are dropped, so "  Yes " is returned as "Yes".
            return textbox.Text.Trim();
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The row must sit directly in a StackPanel. The event is raised only after removal,
            // so handlers already see the row gone.
            var panel = this.Parent as System.Windows.Controls.StackPanel;
            panel.Children.Remove(this);
            if (ChoiceControlChangedEvent != null)
            {
                ChoiceControlChangedEvent();
            }
        }

        private void textbox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (ChoiceControlChangedEvent != null)
            {
                ChoiceControlChangedEvent();
            }
        }
    }
}
