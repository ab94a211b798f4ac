/*
 * Event handlers for the sales order maintenance window. Most of them hand button clicks and
 * selection changes straight to the matching _viewModel method. The bill-to and ship-to combo
 * handlers instead write the chosen address into their text boxes directly. The search handlers
 * copy the picked dates and status into _viewModel.SalesOrderSearch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Lorrania.BusinessObjects;

using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Foundation;
using Lorrania.Controls;
using Lorrania.Persistence;
using Lorrania.Resources;
using System.Windows;
using Lorrania.Services;
using Lorrania.SalesOrders.Controls;
using Lorrania.SalesOrders.SearchControls;
using Lorrania.SalesOrders.SearchViewModels;
using Lorrania.SalesOrders.SearchWindows;
using Lorrania.SalesOrders.SearchWindows.SalesOrderHoldSearch;

namespace Lorrania.SalesOrders
{
    public partial class SalesOrderMain : LorraniaMaintenanceWindowUserControl
    {
        #region Command Binding Handlers

        private void DocumentButton_Click(Object sender, RoutedEventArgs e)
        {
            _viewModel.LoadSalesOrderPreview();
        }

        private void EditCustomerButton_Click(Object sender, RoutedEventArgs e)
        {
            _viewModel.EditCustomer();
        }

        private void CreateWorkOrderButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.CreateWorkOrder();
        }

        private void CreateNewRMAMenuItem_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.CreateRMA();
        }

        #endregion

        #region Grids View Handlers

        private void SalesOrderLinesDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Casting sender to LorraniaDataGrid means this handler can only be attached to that
            // grid type.
            var selectedItem = ((LorraniaDataGrid)sender).SelectedItem;

            // Only a SalesOrderLine changes the view model. A null selection or an item of another
            // type keeps the previously selected line.
            if (selectedItem != null && selectedItem is SalesOrderLine)
            {
                _viewModel.SelectedSalesOrderLine = (SalesOrderLine)selectedItem;
            }
        }

        #endregion

        #region Sales Order Header ComboBox Selection Changed Event
        
        private void BillToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The "as" cast gives null when nothing is selected or the item is not a BillTo, which
            // sends control to the else branch.
            BillTo billTo = billToComboBox.SelectedItem as BillTo;
            
            if (billTo != null)
            {
                billToTextBox.Text = billTo.Address.AddressText;
            }
            else
            {
                // With no bill-to chosen, the text box shows the customer's non-default address
                // text from ModelMetaData instead of going blank.
                billToTextBox.Text = ModelMetaData.Customer.AddressNonDefault;
            }
        }

        private void ShipToComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShipTo shipTo = shipToComboBox.SelectedItem as ShipTo;

            if (shipTo != null)
            {
                shipToTextBox.Text = shipTo.Address.AddressText;
            }
            else
            {
                // Unlike the bill-to handler, clearing the ship-to selection empties the text box.
                shipToTextBox.Text = null;
            }
        }

        #endregion

        #region Search Date Events
        
        private void SearchDateRangePicker_StartDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DateTime date;
            // The new value goes through a string and is parsed with the current culture. A null
            // or unparseable value keeps the existing OrderDateFrom rather than clearing it.
            if (DateTime.TryParse(Convert.ToString(e.NewValue), out date))
            {
                _viewModel.SalesOrderSearch.OrderDateFrom = date;
            }
        }

        private void SearchDateRangePicker_EndDateChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            DateTime date;
            // Same parsing as the start date, so clearing the picker keeps the old OrderDateUpTo.
            if (DateTime.TryParse(Convert.ToString(e.NewValue), out date))
            {
                _viewModel.SalesOrderSearch.OrderDateUpTo = date;
            }
        }

        #endregion

        #region Search Status ComboBox Selection Changed Event

        private void SearchSalesOrderStatusComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The item is read through dynamic, so Id is looked up at run time on whatever type
            // the combo box holds.
            var o = (dynamic)searchSalesOrderStatusComboBox.SelectedItem;
            _viewModel.SalesOrderSearch.SalesOrderStatus = o.Id;
        }

        #endregion

        #region Lorrania Contact Section

        #region New Form

        private void AddSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.AddSalesperson();
        }

        #endregion

        #region Edit Form

        private void EditSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.EditSalesperson();
        }

        #endregion

        #region Delete Form

        private void DeleteSalespersonButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.DeleteSalesperson();
        }

        #endregion

        #region Salesperson List View Selection Changed Event

        private void SalespersonsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void SalespersonsListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click starts an edit only for a managed salesperson; any other list row
            // does nothing here.
            if (_viewModel.IsSelectedSalespersonManaged)
            {
                // The attempt to close the current form runs before the edit starts. Its outcome
                // is not checked, so EditSalesperson is called either way.
                _viewModel.TryToCloseForm();
                _viewModel.EditSalesperson();
            }
        }

        #endregion

        #endregion
    }
}
