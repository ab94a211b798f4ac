/*
 * The window a pick list opens to take its items from a sales order or a work order (UIManager's
 * ShowPickListItemSelectionWindow). The order is found by the number typed or handed in; its open
 * lines with their kits, or its releases with their assemblies, are listed selected, and the user
 * leaves out entries or changes their quantities. OK hands back the order and the entries listed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services;
using Lorrania.Services.SalesOrders.Service;
using Lorrania.Services.WorkOrders.Service;

namespace Lorrania.Invoices.PickListControls
{
    public partial class PickListItemSelectionWindow : LorraniaWindow
    {
        private readonly PickListItemSelectionType _windowType;

        public SalesOrder theSalesOrder;
        public WorkOrder theWorkOrder;

        /// <summary>The entries as listed: each line or release, then the kits or assemblies under it.</summary>
        public ObservableCollection<PickListItemSelection> AllPickListItemSelections { get; private set; }

        public PickListItemSelectionWindow(int? searchValue, PickListItemSelectionType windowType)
        {
            _windowType = windowType;
            InitializeComponent();

            string orderText = LorraniaGUILanguage.GetGUIText("Common", windowType == PickListItemSelectionType.SalesOrder ? "SalesOrder" : "WorkOrder");
            Title = orderText;
            searchLabel.Content = orderText;
            AllPickListItemSelections = new ObservableCollection<PickListItemSelection>();

            if (searchValue != null)
            {
                searchValueTextBox.Text = searchValue.ToString();
                Search();
            }
        }

        /// <summary>
        /// A sales order by its number (the order's key, as the sales order search takes it), a work
        /// order by its number; each with the entries its lines or releases give for picking.
        /// </summary>
        private void Search()
        {
            string value = searchValueTextBox.Text.Trim();
            List<PickListItemSelection> selections = new List<PickListItemSelection>();
            theSalesOrder = null;
            theWorkOrder = null;

            int salesOrderNumber;
            if (_windowType == PickListItemSelectionType.SalesOrder && int.TryParse(value, out salesOrderNumber))
            {
                theSalesOrder = ManagerFactory.GetInstance().GetManager<ISalesOrderManager>().FindById(salesOrderNumber);
                if (theSalesOrder != null)
                {
                    selections = ManagerFactory.GetInstance().GetManager<ISalesOrderLineManager>().FindForPickList(theSalesOrder.Id)
                        .Select(line => new PickListItemSelection(line)).ToList();
                }
            }
            else if (_windowType == PickListItemSelectionType.WorkOrder && value.Length > 0)
            {
                theWorkOrder = ManagerFactory.GetInstance().GetManager<IWorkOrderManager>().FindByWorkOrderNumber(value);
                if (theWorkOrder != null)
                {
                    selections = ManagerFactory.GetInstance().GetManager<IWorkOrderReleaseManager>().FindForPickList(theWorkOrder.Id)
                        .Select(release => new PickListItemSelection(release)).ToList();
                }
            }

            AllPickListItemSelections = PickListItemSelection.BuildTree(selections);
            selectionDataGrid.ItemsSource = AllPickListItemSelections;
            okButton.IsEnabled = theSalesOrder != null || theWorkOrder != null;
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void SearchValueTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Search();
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            selectionDataGrid.CommitEdit();
            DialogResult = true;
        }
    }
}
