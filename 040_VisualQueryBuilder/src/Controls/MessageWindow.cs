/*
 * Shows a modal message whose buttons and keys depend on MessageType: Ask shows Yes and No, while
 * every other type shows a single OK button. XAML DataTriggers bound to the MessageType dependency
 * property do that switching. Answers leave the window two ways: DialogResult for the caller of
 * ShowDialog, and static flags shared by every instance that keep their value after the window
 * closes. On load the window centres itself over the main window.
 */
using System.Windows;
using System.Windows.Controls;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Controls
{
    public partial class MessageWindow : Window
    {
        /// <summary>
        /// Static, so one value is shared by all dialogs and outlives each one; only Yes_Click and
        /// No_Click write it.
        /// </summary>
        public static bool IsYes = false;
        public static bool IsYesToAll = false;
        public static bool IsNotToAll = false;
        /// <summary>
        /// Read when field initializers run, before the constructor; null when the application's
        /// main window isn't a MainWindow.
        /// </summary>
        MainWindow WndMain = Application.Current.MainWindow as MainWindow;
        public MessageWindow()
        {
            InitializeComponent();
        }

        private void MessageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (WndMain != null)
            {
                // ActualWidth is known only after layout, hence Loaded; e.g. main Left 100, width
                // 800 and dialog width 300 give Left 350.
                Left = WndMain.Left + (WndMain.ActualWidth - ActualWidth) / 2;
                Top = WndMain.Top + (WndMain.ActualHeight - ActualHeight) / 2;
            }
            else
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void MessageWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // For Ask, Return or Space answers yes and Escape answers no; other types close on any
            // of the three keys.
            if (MessageType == MessageType.Ask)
            {
                if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Space)
                {
                    Yes_Click(sender, e);
                }
                else if (e.Key == System.Windows.Input.Key.Escape)
                {
                    No_Click(sender, e);
                }
            }
            else
            {
                if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Escape ||
                    e.Key == System.Windows.Input.Key.Space)
                {
                    Error_Click(sender, e);
                }
            }
        }

        public MessageWindow(MessageType type)
        {
            InitializeComponent();
            if (type == MessageType.Error)
                Title = "Error";
            else if (type == MessageType.Informal)
                Title = "Information";
            else if (type == MessageType.Ask)
                Title = "Question";
            else if (type == MessageType.Warning)
                Title = "Warning";
            else if (type == MessageType.Congratulation)
                Title = "Congratulations!";


            // Set after InitializeComponent so the XAML triggers show the matching buttons; types
            // not matched above leave Title unset.
            MessageType = type;
        }

        static readonly DependencyProperty MessageTypeProperty = DependencyProperty.Register("MessageType",
            typeof (MessageType), typeof (MessageWindow));

        public MessageType MessageType
        {
            get { return (MessageType) GetValue(MessageTypeProperty); }
            set { SetValue(MessageTypeProperty, value); }
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            IsYes = false;
            // Setting DialogResult requires the window to have been opened with ShowDialog, which
            // then returns this value.
            DialogResult = false;
            Close();
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            IsYes = true;
            DialogResult = true;
            Close();
        }

        private void No_ToAll_Click(object sender, RoutedEventArgs e)
        {
            IsNotToAll = true;
            DialogResult = false;
            Close();
        }

        private void Yes_ToAll_Click(object sender, RoutedEventArgs e)
        {
            IsYesToAll = true;
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Closes without touching DialogResult or any static flag.
        /// </summary>
        private void Error_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
