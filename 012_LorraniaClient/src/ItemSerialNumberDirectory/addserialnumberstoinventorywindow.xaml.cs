/*
 * Builds one new serial-number record for each unit of a work order completion and shows them in
 * an editable grid. The user can renumber them before saving. On load, CreateSerialNubmerList
 * numbers the records onward from the item's last stored serial number.
 * LoadItemSerialNumbersListViewData then binds a copy of them to the grid as an
 * ObservableCollection. Cell edits and the generate button both change that collection, and
 * CorrectSaveData copies its rows back into ItemSerialNumberList as the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Lorrania.Services;
using Lorrania.Client.Controls;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using CysaVio;
using Lorrania.Resources;

namespace Lorrania.Client.ItemSerialNumberDirectory
{
    /// <summary>
    /// AddSerialNumbersToInventoryWindow.xaml 的互動邏輯
    /// </summary>
    public partial class AddSerialNumbersToInventoryWindow : LorraniaMaintenanceDialogUserControl
    {
        #region Fields
        /// <summary>
        /// Holds the generated records until they are bound to the grid, and after CorrectSaveData
        /// holds the grid's edited rows instead.
        /// </summary>
        public List<ItemSerialNumber> ItemSerialNumberList { get; set; }
         #endregion
        /// <summary>
        /// Set in Initialize and used by CreateSerialNubmerList to find the item's last stored
        /// serial number.
        /// </summary>
        private IItemSerialNumberManager _itemSerialNumberManager;

        private string _lotNumber;
        private WorkOrder _workOrder;
        private WorkOrderCompletion _workOrderCompletion;
        /// <summary>
        /// Only stores its arguments; the serial-number list is built later, when the control's
        /// data is loaded.
        /// </summary>
        public AddSerialNumbersToInventoryWindow(WorkOrderCompletion woCompletion, WorkOrder workOrder, string lotNumber)
        {
            _lotNumber = lotNumber;
            _workOrder = workOrder;
            _workOrderCompletion = woCompletion;

            InitializeComponent();
        }

        #region Early Initialization
        /// <summary>
        /// 初始化变量
        /// </summary>
        public override void Initialize()
        {
            _itemSerialNumberManager = ManagerFactory.GetInstance().GetManager<IItemSerialNumberManager>();

            base.Initialize();
        }

        #endregion

        #region Load Controls's Data

        /// <summary>
        /// 加载所有的显示数据
        /// </summary>
        protected override void LoadControlsData()
        {
            // The list must be built first, because the grid is filled from a copy of it.
            CreateSerialNubmerList();
            LoadItemSerialNumbersListViewData();

            base.LoadControlsData();
        }

        /// <summary>
        /// Numbers the records consecutively after the item's last serial number. If the last
        /// stored serial is "41" and the quantity is 3, the records get "42", "43" and "44". If no
        /// record exists or its serial is not a plain integer, numbering starts at 1. With no item
        /// on the completion the list stays empty.
        /// </summary>
        private void CreateSerialNubmerList()
        {
            ItemSerialNumberList = new List<ItemSerialNumber>();
            ItemSerialNumber last = null;
            int sn = 1;
            if (_workOrderCompletion.ItemFK != null)
            {
                last = _itemSerialNumberManager.FindLastByItemId(_workOrderCompletion.ItemFK.Value);
                sn = 1;
                if (last != null)
                {
                    // A failed TryParse leaves sn at 0, so the else branch resets it to 1.
                    if (int.TryParse(last.SerialNumber, out sn))
                        sn++;
                    else
                        sn = 1;
                }

                int count = 0;

                while (count < _workOrderCompletion.Quantity)
                {
                    ItemSerialNumber itemSerialNumber = new ItemSerialNumber();
                    itemSerialNumber.CreateDate = DateTime.Today;
                    itemSerialNumber.ItemFK = _workOrderCompletion.ItemFK;
                    // Without a work order, customer and work order number stay unset on every
                    // record.
                    if (_workOrder != null)
                    { 
                        itemSerialNumber.CustomerFK = _workOrder.CustomerFK;
                        itemSerialNumber.WorkOrderNumber = _workOrder.WorkOrderNumber;
                    }
                    itemSerialNumber.SerialNumber = sn.ToString();
                    sn++;
                    itemSerialNumber.LotNumber = _lotNumber;
                    ItemSerialNumberList.Add(itemSerialNumber);

                    count++;
                }
            }
        }

        /// <summary>
        /// 加载所有的
        /// </summary>
        private void LoadItemSerialNumbersListViewData()
        {
            IsProcessing = true;
            //清空DataGrid数据
            selectionDataGrid.ItemsSource = null;

            //重新加载DataGrid数据
            ObservableCollection<ItemSerialNumber> tmpCollection = new ObservableCollection<ItemSerialNumber>(ItemSerialNumberList);

            selectionDataGrid.ItemsSource = tmpCollection;

            SetupItemSerialNumberListView();

            IsProcessing = false;
        }

        /// <summary>
        /// 设置选择的product的DataGrid
        /// </summary>
        private void SetupItemSerialNumberListView()
        {
            // Columns are rebuilt on each load, and clearing first keeps them from being added
            // twice.
            selectionDataGrid.Columns.Clear();

            int col = 0;

            //创建列
            LorraniaDataGridTextColumn workOrderCol = new LorraniaDataGridTextColumn();
            workOrderCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "WorkOrderNumberShort"));
            // Work order number is read-only; serial number and notes are editable.
            workOrderCol.ColumnMode = ColumnMode.View;
            workOrderCol.Binding = new Binding("WorkOrderNumber");
            workOrderCol.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(col, workOrderCol);
            col = col + 1;

            LorraniaDataGridTextColumn serialNumberCol = new LorraniaDataGridTextColumn();
            serialNumberCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "SerialNumberShort"));
            serialNumberCol.ColumnMode = ColumnMode.Edit;
            serialNumberCol.Binding = new Binding("SerialNumber");
            serialNumberCol.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(col, serialNumberCol);
            col = col + 1;

            LorraniaDataGridTextColumn notesCol = new LorraniaDataGridTextColumn();
            notesCol.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText("Common", "Notes"));
            notesCol.ColumnMode = ColumnMode.Edit;
            notesCol.Binding = new Binding("Notes");
            notesCol.Width = DataGridLength.Auto;
            selectionDataGrid.Columns.Insert(col, notesCol);
            col = col + 1;
            selectionDataGrid.LoadUserPreferences();
        }

        #endregion

        #region Save Controls's Data

        /// <summary>
        /// 检验输入的数据的合法性
        /// </summary>
        protected override bool ValidateSaveData()
        {
            // Any grid content is accepted, including empty or duplicate serial numbers.
            return true;
        }

        /// <summary>
        /// 保存数据之前，对输入的数据的有效性进行处理
        /// </summary>
        protected override void CorrectSaveData()
        {
            // Reads back the collection bound by LoadItemSerialNumbersListViewData, which holds
            // the user's cell edits.
            ObservableCollection<ItemSerialNumber> tmpList = (selectionDataGrid.ItemsSource as ObservableCollection<ItemSerialNumber>);
            ItemSerialNumberList = new List<ItemSerialNumber>();

            ItemSerialNumberList = tmpList.ToList();
        }

        #endregion

        /// <summary>
        /// Renumbers the first Quantity rows consecutively from the typed start value, so start 100
        /// with quantity 3 gives "100", "101" and "102". An empty box does nothing.
        /// </summary>
        private void GenerateButton_Click(object sender, RoutedEventArgs e)
        {
           
            if (startingSerialNumberTextBox.Value == null)
                return;
            int sn = (int)startingSerialNumberTextBox.Value;

            ObservableCollection<ItemSerialNumber> tmpCollection = (selectionDataGrid.ItemsSource as ObservableCollection<ItemSerialNumber>);

            int count = 0;

            while (count < _workOrderCompletion.Quantity)
            {
                ItemSerialNumber itemSerialNumber = tmpCollection[count];
                itemSerialNumber.SerialNumber = sn.ToString();

                // Removing and reinserting the same record raises collection-change notifications,
                // which make the bound grid redraw that row with the new serial number.
                tmpCollection.RemoveAt(count);
                tmpCollection.Insert(count, itemSerialNumber);
                sn++;
                count++;
            }
        }
    }
}
