/*
 * Dialog for editing the description aliases of a database's tables and columns, bound to the
 * DataBaseEntity passed in. On construction it records every alias that has a value, keyed by Id.
 * OK or Return saves through MetaDataManager. Cancel or Escape restores the recorded aliases and
 * clears the ones that had none. Setting DialogResult ends the dialog and tells the caller which
 * way it closed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VisualQueryBuilder.Managers;
using VisualQueryBuilder.Entities;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Windows
{
    /// <summary>
    /// Interaction logic for MetaDataWindow.xaml
    /// </summary>
    public partial class MetadataWindow : Window
    {
        # region Variabls

        /// <summary>
        /// Aliases as they stood when the window opened, keyed by alias Id; read only by
        /// RevertAliases.
        /// </summary>
        Dictionary<Guid, EntityAlias> _originalAliases;
        
        #endregion

        #region Constructor

        public MetadataWindow(DataBaseEntity database)
        {
            InitializeComponent();
            DataContext = database;

            //Fill the Data Base Explorer
            dataBaseExplorer.ItemsSource = new DataBaseEntity[] { database };
            this.Loaded += new RoutedEventHandler(MetadataWindow_Loaded);
            // The record is taken before any edit can happen, so cancelling returns to the opening
            // state.
            GetOrignialAliases(database);
        }

        #endregion

        #region Private Methods

        private void GetOrignialAliases(DataBaseEntity database)
        {
            _originalAliases = new Dictionary<Guid, EntityAlias>();
            foreach (var table in database.Tables)
            {
                if (table.Alias.HasValue)
                {
                    // Stores the Clone result rather than the bound alias object; Add throws if
                    // two aliases share an Id.
                    _originalAliases.Add(table.Alias.Id, table.Alias.Clone() as EntityAlias);
                }
                foreach (var column in table.Columns)
                {
                    if (column.Alias.HasValue)
                    {
                        _originalAliases.Add(column.Alias.Id, column.Alias.Clone() as EntityAlias);
                    }
                }
            }
        }

        /// <summary>
        /// Every table and column alias is either restored with ApplyData or, when it had no value
        /// at opening, emptied with ClearData, so descriptions added during the session are
        /// removed.
        /// </summary>
        private void RevertAliases(DataBaseEntity database)
        {
            foreach (var table in database.Tables)
            {
                if (_originalAliases.ContainsKey(table.Alias.Id))
                {
                    table.Alias.ApplyData(_originalAliases[table.Alias.Id]);
                }
                else
                {
                    table.Alias.ClearData();
                }
                foreach (var column in table.Columns)
                {
                    if (_originalAliases.ContainsKey(column.Alias.Id))
                    {
                        column.Alias.ApplyData(_originalAliases[column.Alias.Id]);
                    }
                    else
                    {
                        column.Alias.ClearData();
                    }
                }
            }
        }

        #endregion

        #region Events

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ExecApply();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ExecCancel();
        }

        private void ExecCancel()
        {
            RevertAliases(DataContext as DataBaseEntity);
            DialogResult = false;
        }

        private void ExecApply()
        {
            var manager = new MetaDataManager();
            // Saves the whole bound database, not only the selected entity.
            manager.SaveMetaData(DataContext as DataBaseEntity);
            DialogResult = true;
        }

        private void dataBaseExplorer_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var ent = dataBaseExplorer.SelectedItem as EntityModel;
            // Description fields are editable only when a table or column is selected; the
            // database node, or no selection, makes them read-only.
            txtDescription.IsReadOnly = txtLongDescription.IsReadOnly = ent == null || ent.EntityType == EntityType.Database;
        }

        private void MetadataWindow_Loaded(object sender, RoutedEventArgs e)
        {
            TreeViewItem dbItem;

            // The root item's container is looked up on Loaded, after the tree has been built, and
            // expanded so the tables show at once.
            dbItem = dataBaseExplorer.ItemContainerGenerator.ContainerFromItem(dataBaseExplorer.Items[0]) as TreeViewItem;
            dbItem.IsExpanded = true;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape acts as Cancel and Return as OK, whichever control has focus.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                ExecCancel();
            }
            if (e.Key == System.Windows.Input.Key.Return)
            {
                ExecApply();
            }
        }
        
        #endregion
    }
}
