/*
 * The query builder's main window. On the left the user connects to SQL Server, Oracle, MySQL or
 * a DSN, picks a database and drags its tables onto the designer of the open tab. Each tab holds
 * one DesignerCanvas, kept in _dc under the number its header shows ("Query Designer 1", ...). The
 * field grid sets each chosen field's output, alias, aggregate or clause, criteria, grouping and
 * order. QueryBuilder writes the designer's SQL into queryText, and QueryParser reads that text
 * back into the designer. The query runs into _currentData, which the result grid shows and which
 * can go to Excel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using VisualQueryBuilder.Components;
using VisualQueryBuilder.DesignerItems;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;
using VisualQueryBuilder.Interfaces;
using VisualQueryBuilder.Managers;
using VisualQueryBuilder.Model;
using VisualQueryBuilder.SqlQueryParser;
using VisualQueryBuilder.Windows;

namespace VisualQueryBuilder
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both workspace dialogs use this filter, so only .vqb files are offered for saving and
        /// loading.
        /// </summary>
        private const string WorkspaceFilter = "Query workspace (*.vqb)|*.vqb";

        /// <summary>
        /// Static, so every window shares it. Connect_Click disposes the previous connection before
        /// replacing it, and OnClosed disposes the last one.
        /// </summary>
        public static ConnectionModel Connection;
        /// <summary>
        /// Keyed by the number stored in each tab's Tag. The shown code only adds entries, and the
        /// Designer property reads the entry for the selected tab.
        /// </summary>
        public static Dictionary<int, DesignerCanvas> _dc = new Dictionary<int, DesignerCanvas>();
        public DataTable _currentData = new DataTable();
        private IDataManager _dataManager;

        public DataBaseEntity DataBase { get; private set; }

        public MainWindow()
        {
            InitializeComponent();
            // Distinct is needed because Enum.GetValues returns every declared member, so
            // ClauseType members that share a value (None and Where) would otherwise appear twice
            // in the list.
            clauseTypeColumn.ItemsSource = Enum.GetValues(typeof(ClauseType)).Cast<ClauseType>().Distinct().ToList();
            orderByColumn.ItemsSource = Enum.GetValues(typeof(OrderByEnumeration));
            // Opening the first tab here means Designer has a selected tab to read from as soon as
            // the window is shown.
            AddDesigner();
        }

        private DesignerCanvas Designer
        {
            // This assumes a tab is selected and its Tag holds an int key present in _dc; with no
            // selection the cast yields null and reading Tag throws.
            get { return _dc[(int)((TabItem)tabControl.SelectedItem).Tag]; }
        }

        private void AddDesigner()
        {
            // New numbers go one past the highest key, so gaps are not reused: keys {1, 3} give 4,
            // and an empty dictionary gives 1.
            var number = _dc.Count == 0 ? 1 : _dc.Keys.Max() + 1;
            _dc[number] = new DesignerCanvas();
            var tab = new Wpf.Controls.TabItem
            {
                Header = new TextBlock { Text = "Query Designer " + number },
                Tag = number,
                Content = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, Content = _dc[number] }
            };
            tabControl.Items.Add(tab);
            // Selecting the new tab raises TabControl_SelectionChanged, which binds the field grid
            // to the new canvas's records.
            tabControl.SelectedItem = tab;
        }

        /// <summary>
        /// Any exception from the action is shown as an error message with the given text and is
        /// not rethrown, so the UI stays usable.
        /// </summary>
        private void Try(string error, Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessagesManager.Create(MessageType.Error, error, ex);
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so this check ignores selections made
            // in selectors inside the tabs, such as the grid's combo boxes.
            if (e.Source == tabControl && tabControl.SelectedItem != null)
            {
                fieldsGrid.ItemsSource = Designer.Manager.QueryFieldRecords;
            }
        }

        private void Connect_Click(object sender, RoutedEventArgs e)
        {
            Try("Cannot connect to the data source.", () =>
            {
                if (Connection != null)
                {
                    Connection.Dispose();
                }
                Connection = new ConnectionModel
                {
                    ConnectionType = (ConnectionType)Enum.Parse(typeof(ConnectionType), (string)((ComboBoxItem)connectionType.SelectedItem).Tag),
                    DataSource = dataSource.Text,
                    IntegratedSecurity = integratedSecurity.IsChecked == true,
                    Login = login.Text,
                    Password = password.Password,
                    Sys = privilege.SelectedIndex.ToString(),
                    DSN = dsn.Text,
                    InitialCatalog = string.Empty
                };
                Connection.OpenConnection();
                // The data manager is chosen for the connection's type, and it supplies the
                // database list shown on the left.
                _dataManager = DataManager.GetDataManager(Connection);
                databases.ItemsSource = _dataManager.GetDataBaseNames();
            });
        }

        private async void Databases_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, for example after Connect_Click
            // assigns a new list.
            var name = databases.SelectedItem as string;
            if (name == null)
            {
                return;
            }
            // The connection string names the chosen database from here on.
            Connection.InitialCatalog = name;
            // Copying the manager to a local means the background task keeps using the manager
            // that was current when the selection was made.
            var manager = _dataManager;
            progress.Visibility = Visibility.Visible;
            try
            {
                // Reading the database runs off the UI thread; await then resumes on the UI
                // thread, where the tree's ItemsSource can be set.
                DataBase = await Task.Run(() => manager.GetDataBase(name));
                tablesTree.ItemsSource = DataBase.Tables;
            }
            catch (Exception ex)
            {
                MessagesManager.Create(MessageType.Error, "Cannot read the database.", ex);
            }
            finally
            {
                // The progress indicator is hidden whether the read succeeded or failed.
                progress.Visibility = Visibility.Collapsed;
            }
        }

        private void NewQuery_Click(object sender, RoutedEventArgs e)
        {
            AddDesigner();
        }

        private void BuildSql_Click(object sender, RoutedEventArgs e)
        {
            Try("Cannot build the query.", () =>
            {
                var records = Designer.Manager.QueryFieldRecords;
                // Grouping is passed as true as soon as any record has Output_GroupBy set.
                queryText.Text = QueryBuilder.BuildQuery(Designer.Manager, records, records.Any(r => r.Output_GroupBy));
            });
        }

        private void ParseSql_Click(object sender, RoutedEventArgs e)
        {
            Try("Cannot read the SQL text into the designer.", () =>
            {
                // A fresh manager collects the tables and relations the parser finds, and the
                // current canvas is then loaded from them together with the parsed fields.
                var manager = new DataSourcesManager();
                var result = QueryParser.ParseSql(queryText.Text, Connection.ConnectionType, manager, DataBase);
                Designer.Load(manager.Tables, manager.Relations, result.Fields);
            });
        }

        private void Execute_Click(object sender, RoutedEventArgs e)
        {
            Try("The query failed.", () =>
            {
                // A new table on each run keeps columns from an earlier result out of this one.
                _currentData = new DataTable();
                var reader = _dataManager.ExecuteQuery(queryText.Text);
                // When the reader is null, the grid is bound to the new, empty table.
                if (reader != null)
                {
                    // The reader is disposed once Load has copied all of its rows.
                    using (reader)
                    {
                        _currentData.Load(reader);
                    }
                }
                resultGrid.ItemsSource = _currentData.DefaultView;
            });
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            Try("Cannot export the rows to Excel.", () =>
            {
                using (var excel = new ExcelHelper())
                {
                    var sheet = excel.Activate_Excel();
                    // Excel cells are 1-based, with headers in row 1 and data from row 2: column
                    // 0, row 0 goes to cell (2, 1).
                    for (int column = 0; column < _currentData.Columns.Count; column++)
                    {
                        if (_currentData.Columns[column].DataType == typeof(string))
                        {
                            // String columns are formatted as text before their values are
                            // written, so the format applies to those values.
                            excel.FormatColumnText(sheet, column + 1);
                        }
                        excel.AddItemToSpreadsheet(1, column + 1, sheet, _currentData.Columns[column].ColumnName);
                        for (int row = 0; row < _currentData.Rows.Count; row++)
                        {
                            excel.AddItemToSpreadsheet(row + 2, column + 1, sheet, _currentData.Rows[row][column].ToString());
                        }
                        excel.AutoFitColumn(sheet, column + 1);
                    }
                    // The header row is bolded once, after every column has been filled.
                    excel.BoldRow(1, sheet);
                }
            });
        }

        private void SaveWorkspace_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = WorkspaceFilter };
            // ShowDialog returns a nullable bool, which is true only when the user confirms.
            if (dialog.ShowDialog(this) == true)
            {
                // Try sits inside the check, so cancelling the dialog does nothing.
                Try("Cannot save the workspace.", () => new WorkspaceManager().SerializeObject(dialog.FileName));
            }
        }

        private void LoadWorkspace_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = WorkspaceFilter };
            if (dialog.ShowDialog(this) == true)
            {
                Try("Cannot load the workspace.", () =>
                {
                    new WorkspaceManager().DeSerializeObject(dialog.FileName);
                    ((ScrollViewer)((TabItem)tabControl.SelectedItem).Content).Content = Designer;
                    // The field grid is rebound because the canvas for the current tab may have
                    // changed.
                    fieldsGrid.ItemsSource = Designer.Manager.QueryFieldRecords;
                });
            }
        }

        private void Descriptions_Click(object sender, RoutedEventArgs e)
        {
            // The descriptions window opens only after a database has been read.
            if (DataBase != null)
            {
                new MetadataWindow(DataBase) { Owner = this }.ShowDialog();
            }
        }

        private void SwitchWindows_Click(object sender, RoutedEventArgs e)
        {
            var window = new SwitchWindowsWindow { Owner = this };
            // The list leaves out the switcher window itself.
            window.list.ItemsSource = Application.Current.Windows.Cast<Window>().Where(w => w != window).ToList();
            window.ShowDialog();
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // Show, not ShowDialog, so the help window stays open while the user keeps working in
            // the main window.
            new HelpWindow { Owner = this }.Show();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Connection is null here if the user never connected.
            if (Connection != null)
            {
                Connection.Dispose();
            }
        }
    }
}
