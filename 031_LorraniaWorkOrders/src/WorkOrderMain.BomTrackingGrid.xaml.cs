/*
 * Builds the BOM tracking grid's columns and fills the labor detail grid with work order
 * collection records that belong to assemblies shown in the labor grid. SetupBomTrackingDataGrid
 * rebuilds every column from scratch. Each column gets a localized header and a binding path into
 * the row object. It then sets the grid's buttons from the maintenance permissions and applies
 * saved user preferences. LoadAllLaborDetail and LoadLaborDetail both filter the shared
 * _workOrderCollectionCollection by matching each record's WorkOrderAssemblyNumber to an assembly
 * Id, for every assembly or only the selected one, then hand the result to LoadLaborDetailDataGrid
 * and select the first row when there is one. IsProcessing is raised during these steps and
 * cleared at the end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Client.Controls;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace Lorrania.WorkOrders
{
	/// <summary>
	/// Interaction logic for WorkOrderMain.xaml
	/// </summary>
	public partial class WorkOrderMain  : LorraniaMaintenanceWindowUserControl
	{

		#region BOM Tracking

		/// <summary>
		/// Rebuilds the BOM tracking columns in a fixed order: status, identifiers, quantities,
		/// dimensions, price, date, location and free-text columns. Because the column list is
		/// cleared first, calling this again replaces the columns instead of adding duplicates.
		/// </summary>
		private void SetupBomTrackingDataGrid()
		{
			bomTrackingDataGrid.Columns.Clear();
			// Running insert position. After the Clear, inserting at this index and then
			// incrementing it is the same as appending, so on-screen order follows the order of
			// the blocks below. Swapping two blocks swaps their default column positions.
			int columnIndex = 0;

			// Status
			var statusColumn = new LorraniaDataGridTextColumn();
			statusColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_Status));
			statusColumn.ColumnMode = ColumnMode.Default;
			// A nested path reads Description from the row's WorkOrderAssemblyBOMStatus. In WPF,
			// if any step of the path is null the binding yields no value and the cell shows empty
			// instead of throwing.
			statusColumn.Binding = new System.Windows.Data.Binding("WorkOrderAssemblyBOMStatus.Description");
			statusColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, statusColumn);
			columnIndex++;

			// PartNumber
			var partNumberColumn = new LorraniaDataGridTextColumn();
			partNumberColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_PartNumber));
			partNumberColumn.ColumnMode = ColumnMode.Default;
			// Part number comes through the row's CurrentItem, so rows whose CurrentItem is null
			// show an empty part number cell.
			partNumberColumn.Binding = new System.Windows.Data.Binding("CurrentItem.PartNumber");
			partNumberColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, partNumberColumn);
			columnIndex++;

			// RouterNumber
			var routeColumn = new LorraniaDataGridTextColumn();
			// The header key here is a string literal rather than a LocalizationStringConstants
			// member. It must match the resource key in the Common section exactly, or the lookup
			// will not find the text.
			routeColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "RouterNumberShort1"));
			routeColumn.ColumnMode = ColumnMode.Default;
			routeColumn.Binding = new System.Windows.Data.Binding("Router.RouterNumber");
			routeColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, routeColumn);
			columnIndex++;

			// Quantity Required
			var quantityRequiredColumn = new LorraniaDataGridQuantityColumn();
			quantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_QuantityRequiredShort));
			quantityRequiredColumn.ColumnMode = ColumnMode.Default;
			quantityRequiredColumn.Binding = new System.Windows.Data.Binding("QuantityRequired");
			quantityRequiredColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, quantityRequiredColumn);
			columnIndex++;

			// Total Quantity Required 
			var totaQuantityRequiredColumn = new LorraniaDataGridQuantityColumn();
			// Unlike most headers, this one is looked up in the WorkOrderMain section instead of
			// the Common section.
			totaQuantityRequiredColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_WorkOrderMain, LocalizationStringConstants.Control_TotalQuantityRequiredDataColumn));
			totaQuantityRequiredColumn.ColumnMode = ColumnMode.Default;
			totaQuantityRequiredColumn.Binding = new System.Windows.Data.Binding("TotalQuantityRequired");
			totaQuantityRequiredColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, totaQuantityRequiredColumn);
			columnIndex++;

			// Quantity Ordered
			var quantityOrderedColumn = new LorraniaDataGridQuantityColumn();
			quantityOrderedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_QuantityOrderedShort));
			quantityOrderedColumn.ColumnMode = ColumnMode.Default;
			quantityOrderedColumn.Binding = new System.Windows.Data.Binding("QuantityOrdered");
			quantityOrderedColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, quantityOrderedColumn);
			columnIndex++;

			// Quantity Pull
			var quantityPullColumn = new LorraniaDataGridQuantityColumn();
			quantityPullColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_QuantityToPullShort));
			quantityPullColumn.ColumnMode = ColumnMode.Default;
			quantityPullColumn.Binding = new System.Windows.Data.Binding("QuantityPull");
			quantityPullColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, quantityPullColumn);
			columnIndex++;

			// Quantity Fabricated
			var quantityFabricatedColumn = new LorraniaDataGridQuantityColumn();
			quantityFabricatedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_QuantityFabricatedShort));
			quantityFabricatedColumn.ColumnMode = ColumnMode.Default;
			quantityFabricatedColumn.Binding = new System.Windows.Data.Binding("QuantityToFabricate");
			quantityFabricatedColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, quantityFabricatedColumn);
			columnIndex++;

			// Quantity Issued
			var quantityIssuedColumn = new LorraniaDataGridQuantityColumn();
			// Another literal resource key. Renaming the resource entry requires changing this
			// string as well.
			quantityIssuedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "QuantityIssued"));
			quantityIssuedColumn.ColumnMode = ColumnMode.Default;
			quantityIssuedColumn.Binding = new System.Windows.Data.Binding("QuantityIssued");
			quantityIssuedColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, quantityIssuedColumn);
			columnIndex++;

			// Quantity Received
			var quantityReceivedColumn = new LorraniaDataGridQuantityColumn();
			quantityReceivedColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_QuantityReceivedShort));
			quantityReceivedColumn.ColumnMode = ColumnMode.Default;
			quantityReceivedColumn.Binding = new System.Windows.Data.Binding("QuantityReceived");
			quantityReceivedColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, quantityReceivedColumn);
			columnIndex++;

			// Stock Width
			var stockWidthPropertyNameColumn = new LorraniaDataGridQuantityColumn();
			stockWidthPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "StockWidthShort"));
			stockWidthPropertyNameColumn.ColumnMode = ColumnMode.Default;
			stockWidthPropertyNameColumn.Binding = new System.Windows.Data.Binding("StockWidth");
			stockWidthPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, stockWidthPropertyNameColumn);
			columnIndex++;

			// Stock Length
			var stockLengthPropertyNameColumn = new LorraniaDataGridQuantityColumn();
			stockLengthPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "StockLengthShort"));
			stockLengthPropertyNameColumn.ColumnMode = ColumnMode.Default;
			stockLengthPropertyNameColumn.Binding = new System.Windows.Data.Binding("StockLength");
			stockLengthPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, stockLengthPropertyNameColumn);
			columnIndex++;

			// Days Out
			var daysOutPropertyNameColumn = new LorraniaDataGridIntegerColumn();
			daysOutPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_DaysOut));
			daysOutPropertyNameColumn.ColumnMode = ColumnMode.Default;
			daysOutPropertyNameColumn.Binding = new System.Windows.Data.Binding("DaysOut");
			daysOutPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, daysOutPropertyNameColumn);
			columnIndex++;

			// Part Width
			var partWidthPropertyNameColumn = new LorraniaDataGridQuantityColumn();
			partWidthPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "PartWidth"));
			partWidthPropertyNameColumn.ColumnMode = ColumnMode.Default;
			partWidthPropertyNameColumn.Binding = new System.Windows.Data.Binding("PartWidth");
			partWidthPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, partWidthPropertyNameColumn);
			columnIndex++;

			// Part Length
			var partLengthPropertyNameColumn = new LorraniaDataGridQuantityColumn();
			partLengthPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "PartLength"));
			partLengthPropertyNameColumn.ColumnMode = ColumnMode.Default;
			partLengthPropertyNameColumn.Binding = new System.Windows.Data.Binding("PartLength");
			partLengthPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, partLengthPropertyNameColumn);
			columnIndex++;

			// Blank Width
			var blankWidthPropertyNameColumn = new LorraniaDataGridQuantityColumn();
			blankWidthPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "BlankWidth"));
			blankWidthPropertyNameColumn.ColumnMode = ColumnMode.Default;
			blankWidthPropertyNameColumn.Binding = new System.Windows.Data.Binding("BlankWidth");
			blankWidthPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, blankWidthPropertyNameColumn);
			columnIndex++;

			// Blank Length
			var blankLengthPropertyNameColumn = new LorraniaDataGridQuantityColumn();
			blankLengthPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "BlankLength"));
			blankLengthPropertyNameColumn.ColumnMode = ColumnMode.Default;
			blankLengthPropertyNameColumn.Binding = new System.Windows.Data.Binding("BlankLength");
			blankLengthPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, blankLengthPropertyNameColumn);
			columnIndex++;

			// Price
			var pricePropertyNameColumn = new LorraniaDataGridQuantityColumn();
			pricePropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_Price));
			pricePropertyNameColumn.ColumnMode = ColumnMode.Default;
			pricePropertyNameColumn.Binding = new System.Windows.Data.Binding("Price");
			pricePropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, pricePropertyNameColumn);
			columnIndex++;

			// On Dock Date
			var onDockDatePropertyNameColumn = new LorraniaDataGridDateColumn();
			onDockDatePropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, LocalizationStringConstants.PropertyDisplay_CustomerOnDockDate));
			onDockDatePropertyNameColumn.ColumnMode = ColumnMode.Default;
			onDockDatePropertyNameColumn.Binding = new System.Windows.Data.Binding("OnDockDate");
			onDockDatePropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, onDockDatePropertyNameColumn);
			columnIndex++;

			// Movement Location
			var movementLocationPropertyNameColumn = new LorraniaDataGridTextColumn();
			// The header text comes from the WorkOrderMain section. The column binds to
			// WIPMovementLocation as text.
			movementLocationPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_WorkOrderMain, LocalizationStringConstants.Control_WIPMovementLocationDataColumn));
			movementLocationPropertyNameColumn.ColumnMode = ColumnMode.Default;
			movementLocationPropertyNameColumn.Binding = new System.Windows.Data.Binding("WIPMovementLocation");
			movementLocationPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, movementLocationPropertyNameColumn);
			columnIndex++;

			// Comments
			var commentsPropertyNameColumn = new LorraniaDataGridTextColumn();
			commentsPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "Comments"));
			commentsPropertyNameColumn.ColumnMode = ColumnMode.Default;
			commentsPropertyNameColumn.Binding = new System.Windows.Data.Binding("Comment");
			// Comments is the only column with a fixed width. Casting 100 to DataGridLength gives
			// a width of 100 device-independent units, so long comments do not widen the column
			// the way Auto sizing would.
			commentsPropertyNameColumn.Width = (DataGridLength)100;
			bomTrackingDataGrid.Columns.Insert(columnIndex, commentsPropertyNameColumn);
			columnIndex++;

			// Tooling
			var toolingCommentPropertyNameColumn = new LorraniaDataGridTextColumn();
			toolingCommentPropertyNameColumn.Header = new LorraniaDataGridColumnHeader(LorraniaGUILanguage.GetGUIText(LocalizationStringConstants.Section_Common, "Tooling"));
			toolingCommentPropertyNameColumn.ColumnMode = ColumnMode.Default;
			toolingCommentPropertyNameColumn.Binding = new System.Windows.Data.Binding("ToolingComment");
			toolingCommentPropertyNameColumn.Width = DataGridLength.Auto;
			bomTrackingDataGrid.Columns.Insert(columnIndex, toolingCommentPropertyNameColumn);
			columnIndex++;

			// The first and third arguments follow the add and delete privileges of
			// MaintenancePermission. The second argument is always passed as true, whatever the
			// permissions are.
			bomTrackingDataGrid.ShowButtons((bool)MaintenancePermission.AddPrivilege, true, (bool)MaintenancePermission.DeletePrivilege);
			// Preferences are loaded last, after every column has been inserted, so they are
			// applied to the complete column set built above.
			bomTrackingDataGrid.LoadUserPreferences();
		}

		#endregion BOM Tracking

		#region Labor Details

		/// <summary>
		/// Gathers records for every assembly in the labor grid, in grid order and then in source
		/// order. For example, with assemblies whose Ids are 5 and 7, and records numbered 5, 7, 5
		/// and null, the result holds the two 5 records and then the 7 record. The result stays
		/// null if _workOrderCollectionCollection is null, if the labor grid's ItemsSource is not
		/// an ObservableCollection&lt;WorkOrderAssembly&gt;, or if the grid has no rows.
		/// </summary>
		private void LoadAllLaborDetail()
		{
			IsProcessing = true;
			ObservableCollection<WorkOrderCollection> resultCollection = null;
			if (_workOrderCollectionCollection != null)
			{
				ObservableCollection<WorkOrderAssembly> observableCollection = laborDataGrid.ItemsSource as ObservableCollection<WorkOrderAssembly>;
				if (observableCollection != null)
				{
					// The count is read once before the loop, so the assembly collection must not
					// change while records are being gathered.
					int collectionCount = observableCollection.Count;
					for (int i = 0; i < collectionCount; i++)
					{
						WorkOrderAssembly currentWorkOrderAssembly = observableCollection[i];
						// Records whose WorkOrderAssemblyNumber is null are excluded explicitly.
						// If two assemblies share an Id, their matching records are gathered once
						// per assembly and so appear twice in the result.
						var workOrderCollectionLinq = _workOrderCollectionCollection.Where(workOrderCollection1 => (workOrderCollection1.WorkOrderAssemblyNumber == currentWorkOrderAssembly.Id && workOrderCollection1.WorkOrderAssemblyNumber != null)).ToList();

						if (workOrderCollectionLinq != null)
						{
							if (resultCollection == null)
							{
								// The first assembly's list creates the result, even when that
								// list is empty. After this point the grid receives an empty
								// collection rather than null whenever at least one assembly
								// exists.
								resultCollection = new ObservableCollection<WorkOrderCollection>(workOrderCollectionLinq);
							}
							else
							{
								// Later assemblies' records are appended one at a time to the same
								// collection, which keeps them after the records already gathered.
								int currentCount = workOrderCollectionLinq.Count;
								for (int j = 0; j < currentCount; j++)
								{
									WorkOrderCollection workOrderCollection1 = workOrderCollectionLinq[j];
									resultCollection.Add(workOrderCollection1);
								}
							}
						}
					}
				}
			}
			IsProcessing = true;
			LoadLaborDetailDataGrid(resultCollection);

			IsProcessing = true;
			// Selection is cleared first and row 0 is chosen only when rows exist. An empty result
			// therefore leaves the grid with nothing selected, and a non-empty one always starts
			// on its first record.
			laborDetailDataGrid.SelectedIndex = -1;
			if (laborDetailDataGrid.Items.Count > 0)
			{
				laborDetailDataGrid.SelectedIndex = 0;
			}
			IsProcessing = false;
		}

		/// <summary>
		/// Shows records only for the labor grid's selected assembly. If nothing is selected, the
		/// selection is not a WorkOrderAssembly, or _workOrderCollectionCollection is null, the
		/// result is null and the detail grid is emptied.
		/// </summary>
		private void LoadLaborDetail()
		{
			IsProcessing = true;
			ObservableCollection<WorkOrderCollection> resultCollection = null;
			var currentWorkOrderAssembly = this.laborDataGrid.SelectedItem as WorkOrderAssembly;
			if (currentWorkOrderAssembly != null && _workOrderCollectionCollection != null)
			{
				// Uses the same filter as LoadAllLaborDetail, matching assembly Id and skipping
				// records with no assembly number, but applied to one assembly only.
				List<WorkOrderCollection> workOrderCollectionLinq = _workOrderCollectionCollection.Where(workOrderCollection1 => (workOrderCollection1.WorkOrderAssemblyNumber == currentWorkOrderAssembly.Id && workOrderCollection1.WorkOrderAssemblyNumber != null)).ToList();
				if (workOrderCollectionLinq != null)
				{
					resultCollection = new ObservableCollection<WorkOrderCollection>(workOrderCollectionLinq);
				}
			}
			IsProcessing = false;
			// LoadLaborDetailDataGrid raises IsProcessing again itself, so the flag is still true
			// while the detail grid is rebound.
			LoadLaborDetailDataGrid(resultCollection);

			IsProcessing = true;
			laborDetailDataGrid.SelectedIndex = -1;
			if (laborDetailDataGrid.Items.Count > 0)
			{
				laborDetailDataGrid.SelectedIndex = 0;
			}
			IsProcessing = false;
		}

		/// <summary>
		/// Shared by both loaders. A null collection leaves the grid with no rows.
		/// </summary>
		private void LoadLaborDetailDataGrid(ObservableCollection<WorkOrderCollection> resultCollection)
		{
			IsProcessing = true;
			// Setting ItemsSource to null first makes the grid drop its current rows even when the
			// same collection instance is passed in again. Assigning an identical reference to the
			// dependency property would not register as a change.
			laborDetailDataGrid.ItemsSource = null;
			laborDetailDataGrid.ItemsSource = resultCollection;
			// Column setup runs after the new source is assigned, so the detail grid's columns are
			// rebuilt on every reload.
			SetupLaborDetailDataGrid();
			IsProcessing = false;
		}
		#endregion Labor Details
	}
}
