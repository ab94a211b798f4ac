/*
 * Command handlers that open reports into the editor's tab control and close them again, each tab
 * holding a ReportPanel for one Report. Loading goes from Open() to Open(filename), which reads
 * the report through a Shifter and hands it to Edit to add a selected tab. The sinks taking a bool
 * return false when no tab is open and act only when iExecute is true. Closing routes any save
 * through the shared Router by focusing the panel before issuing r:Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
namespace Atom.Report
{
    // ==================================================================================
    public partial class ReportEditor
    {
        /// <summary>
        /// Yields the report of each open tab in tab order, read afresh on every enumeration.
        /// </summary>
        public IEnumerable<Report> Reports { get { foreach (TabItem i in tab.Items) yield return ((ReportPanel)i.Content).Report; } }

        // ---------------------------------------------------------------------------
        #region Command Sinks
        [CmdSink("r:Open")]
        private void Open()
        {
            var dlg = new OpenFileDialog() { Filter = "Report files (*.rep)|*.rep" };
            Report oReport = null;
            if (dlg.ShowDialog() == true)
            {
                oReport = Report.FromFile(dlg.FileName);
                Open(dlg.FileName);
            }
        }
        private void Edit(Report r)
        {
            // The tab strip is collapsed when the last tab closes, so it is shown again here.
            tab.Visibility = Visibility.Visible;
            var p = new ReportPanel(r, Router);
            var t = new TabItem()
            {
                Content = p,
                IsSelected = true,
                Background = Brushes.LightGray,
            };
            // A report that has never been saved has no filename, so its tab reads Untitled.
            if (String.IsNullOrEmpty(r.Filename))
                t.Header = "Untitled";
            else
                t.Header = System.IO.Path.GetFileName(r.Filename);
            tab.Items.Add(t);
        }
        private void Open(string filename)
        {
            using (Shifter sh = new Shifter(filename, ShiftMode.Load, "Atom.Report.Shifter", 1))
            {
                Report rpt = null;
                sh.Shift(ref rpt);
                // Set after loading so that the tab header shows the file's name.
                rpt.Filename = filename;
                Edit(rpt);
            }
        }
        private bool CanCloseTabItem(TabItem ti)
        {
            var panel = ti.Content as ReportPanel;
            if (!panel.IsModified)
                return true;
            var result = MessageBox.Show(String.Format("Do you want to save the changes to '{0}'?", ti.Header.ToString()), "Report Writer", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel)
                return false;
            if (result == MessageBoxResult.Yes)
            {
                // Selecting the tab and focusing its panel first makes the r:Save command act on
                // this report rather than on whichever one was active; answering No skips saving
                // and still lets the tab close.
                ti.IsSelected = true;
                Router.SetFocus(panel);
                Router.IssueCmd("r:Save");
            }
            return true;
        }
        [CmdSink("r:Close")]
        bool CloseReport(bool iExecute)
        {
            if (tab.Items.Count == 0)
                return false;
            if (iExecute)
            {
                var ti = tab.SelectedItem as TabItem;
                if (ti != null)
                {
                    if (CanCloseTabItem(ti))
                        tab.Items.Remove(ti);
                    else
                        return false;
                }
                // After the last tab is removed, the strip is hidden and command focus moves back
                // to the editor window.
                if (tab.Items.Count == 0)
                {
                    tab.Visibility = Visibility.Collapsed;
                    Router.SetFocus(this);
                }
            }
            return true;
        }

        [CmdSink("r:PageSetUp")]
        private bool EditPageSetup(bool iExecute)
        {
            if (tab.Items.Count == 0)
                return false;
            if (iExecute)
            {
                var item = tab.SelectedItem as TabItem;
                var panel = item.Content as ReportPanel;

                // The modal dialog edits the selected tab's report, with measurements in the
                // editor's DefaultUnit.
                var dlg = new PageSetUpDialog(panel.Report)
                {
                    Owner = this,
                    UnitType = DefaultUnit,
                };
                dlg.ShowDialog();
            }
            return true;
        }

        [CmdSink("r:GridSettings")]
        private bool EditGridSettings(bool iExecute)
        {
            if (tab.Items.Count == 0)
                return false;
            if (iExecute)
            {
                var item = tab.SelectedItem as TabItem;
                var panel = item.Content as ReportPanel;
                var oEnabled = panel.Report.DisplayGrid;
                var oGridSize = panel.Report.GridSize;

                var dlg = new ReportGridEditor(panel.Report)
                {
                    Owner = this,
                    UnitType = DefaultUnit,
                };
                dlg.ShowDialog();
            }
            return true;
        }
        #endregion
    }
}
