/*
 * Wires up the editor window: a static CmdRouter shared by every editor and panel, and a File|New
 * menu built on load from the registered report callbacks. Tab selection moves command focus to
 * the chosen panel, and a closing check asks about unsaved changes in each tab.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ExpressionEvaluator;
namespace Atom.Report
{
    // ==================================================================================
    public partial class ReportEditor // Setup
    {
        internal static CmdRouter Router = new CmdRouter();
        void OnClosed()
        {
            Close();
        }
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            ComposeMainMenu();
        }
        void OnClosing(object o, CancelEventArgs e)
        {
            for (int i = 0; i < tab.Items.Count; i++)
            {
                TabItem item = tab.Items[i] as TabItem;
                if (item == null) continue;
                // Tabs are asked in order; the first Cancel stops the loop and keeps the window
                // open, though tabs already answered Yes have had their save issued.
                if (!CanCloseTabItem(item))
                {
                    e.Cancel = true;
                    break;
                }
            }
        }
        void OnSelChanged(object sender, SelectionChangedEventArgs e)
        {
            TabItem item = tab.SelectedItem as TabItem;
            if (item != null)
            {
                ReportPanel panel = item.Content as ReportPanel;
                // Keeps router focus on the visible panel so that report commands act on it.
                Router.SetFocus(panel);
            }
        }

        // Create new items in the File|New menu, one per report callback
        void ComposeMainMenu()
        {
            foreach (IReportCallback c in ReportCallbacks.All)
            {
                MenuItem i = new MenuItem
                {
                    Header = c.FriendlyName,
                    Tag = c,
                };
                i.Click += delegate(object s, RoutedEventArgs e2)
                {
                    // The callback is read back from the clicked item's Tag, and the new report
                    // gets default sections before opening in a new, untitled tab.
                    IReportCallback reportCallback = (s as MenuItem).Tag as IReportCallback;
                    Report r = new Report { Callback = reportCallback };
                    r.MakeDefaultSections();
                    Edit(r);
                };
                menuNew.Items.Add(i);
            }
        }

        void Toolbar_OnLoaded(object sender, RoutedEventArgs e)
        {
            var toolBar = sender as ToolBar;
            if (toolBar == null)
            {
                return;
            }

            // Hides the toolbar template's overflow part, if the template has one, so that the
            // overflow area is not shown.
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }
        }
        public teUnitType DefaultUnit { get { return cm; } set { cm = value; } }
        private teUnitType cm;
    }
}
