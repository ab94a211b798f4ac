/*
 * Sets up the ship-to combo box of the purchase order window as a multi-column drop-down. Items
 * display and sort by Name, and the list gets six text columns for the name and address fields.
 * Each header's text is looked up under the "Common" section of the GUI text, so the headers
 * follow the active language.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.Resources;


namespace Lorrania.PurchaseOrders
{
    /// <summary>
    /// Interaction logic for PurchaseOrderMain.xaml
    /// </summary>
    public partial class PurchaseOrderMain : LorraniaMaintenanceWindowUserControl
    {
        private void SetupShippingAddressComboBox()
        {

            shipToComboBox.DisplayMemberPath = "Name";
            // Sorts by the same Name property the box displays, ascending, so entries appear
            // alphabetically by name.
            shipToComboBox.Sort("Name", ListSortDirection.Ascending);

            // Clearing first means that calling this setup again rebuilds the six columns instead
            // of appending duplicates.
            shipToComboBox.Columns.Clear();

            // Insertion index. Each block inserts at i and then increments it, so the columns
            // appear in the order written: Name, Address1, Address2, City, State, ZipCode.
            int i = 0;

            LorraniaDataGridTextColumn column = new LorraniaDataGridTextColumn();

            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Name"));
            // All six columns share this mode and Auto width; only the header and binding path
            // differ.
            column.ColumnMode = ColumnMode.HiddenForUser;
            column.Binding = new Binding("Name");
            column.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, column);
            i++;

            column = new LorraniaDataGridTextColumn();

            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address1"));
            column.ColumnMode = ColumnMode.HiddenForUser;
            column.Binding = new Binding("Address1");
            column.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, column);
            i++;

            column = new LorraniaDataGridTextColumn();

            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Address2"));
            column.ColumnMode = ColumnMode.HiddenForUser;
            column.Binding = new Binding("Address2");
            column.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, column);
            i++;

            column = new LorraniaDataGridTextColumn();

            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "City"));
            column.ColumnMode = ColumnMode.HiddenForUser;
            column.Binding = new Binding("City");
            column.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, column);
            i++;

            column = new LorraniaDataGridTextColumn();

            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "State"));
            column.ColumnMode = ColumnMode.HiddenForUser;
            // The nested path binds the Code of the item's State object rather than the State
            // itself, so this column shows the state code.
            column.Binding = new Binding("State.Code");
            column.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, column);
            i++;

            column = new LorraniaDataGridTextColumn();

            column.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "ZipCode"));
            column.ColumnMode = ColumnMode.HiddenForUser;
            column.Binding = new Binding("ZipCode");
            column.Width = DataGridLength.Auto;
            shipToComboBox.Columns.Insert(i, column);
            i++;

        }
    }
}
