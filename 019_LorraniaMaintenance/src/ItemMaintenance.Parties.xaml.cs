/*
 * Handles the item substitutes and the item parties (vendors) of the item maintenance screen, and
 * recalculates the quantity break-out pricing grid when commodity or grid values change. Add and
 * edit follow one path: a maintenance dialog returns an edited object, the Correct method attaches
 * the owning item, and for an item that already exists the Save method persists the object and
 * reloads it. Only then does the in-memory Item list change and the selection move, and the Edit,
 * Status or Buttons refresh runs last. The fields _itemSubstitution and _itemVendor hold the
 * current selections. IsProcessing is raised around programmatic changes so that the change
 * handlers here return early instead of reacting to them.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.UIManager;
using Lorrania.Controls;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Resources;

#endregion Namespaces

namespace Lorrania.Maintenance
{
	public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
	{
		#region Item Substitutes

		/// <summary>
		/// Deletes the item substitutes data.
		/// </summary>
		/// <returns><c>true</c>, if item substitutes data was deleted, <c>false</c> otherwise.</returns>
		private bool DeleteItemSubstitutesData()
		{
			// Without a current substitution or a manager there is nothing to delete, and the
			// method falls through and reports success.
			if ((_itemSubstitution != null) &&
			    (_itemSubstitutionManager != null))
			{
				// IsProcessing stays raised only while the delete runs, and it is lowered on both
				// the error path and the success path.
				IsProcessing = true;

				try
				{
					_itemSubstitutionManager.Delete(_itemSubstitution);
				}
				catch (Exception error)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableDeleteItemDivisionErrorDialogMessage", error.ToString()));

					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			// This returns true both after a successful delete and when the null check skipped the
			// delete. Only a thrown exception gives false.
			return true;
		}

		/// <summary>
		/// Handles the Click event of the EditItemSubstitutesButton control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void EditItemSubstitutesButton_Click(object sender, RoutedEventArgs e)
		{
			EditItemSubstitutes();
		}

		/// <summary>
		/// Edits the item substitutes.
		/// </summary>
		private void EditItemSubstitutes()
		{
			// Editing needs a selected substitution, and it is also passed to the dialog as the
			// original to edit.
			if (_itemSubstitution != null)
			{
				// A null result from the dialog leaves the list, the selection and the edit state
				// unchanged.
				ItemSubstitution itemSubstitution = Maintenance.UIManager.UIManager.ShowItemSubstituteMaintenance(_itemSubstitution, Item);

				if (itemSubstitution != null)
				{
					// This runs before the save, so a persisted substitution already carries its
					// main item.
					CorrectSaveItemSubstitutionData(ref itemSubstitution);

					// A new item has no stored record yet, so only the in-memory list is updated.
					// For an existing item, a failed save aborts before the list changes.
					if (!Item.IsNew && !SaveItemSubstitutionData(ref itemSubstitution))
					{
						return;
					}

					IsProcessing = true;

					// The original entry is replaced by the saved and reloaded instance, which is
					// then selected and remembered.
					Item.ReplaceItemSubstitution(_itemSubstitution, itemSubstitution);
					substitutesListView.SelectedItem = itemSubstitution;
					_itemSubstitution = itemSubstitution;

					IsProcessing = false;

					// A new item is only marked as edited. For an existing item the change is
					// already saved, so only the button states are refreshed.
					if (Item.IsNew)
					{
						ChangeEditStatus();
					}
					else
					{
						// Update buttons status.
						SetMainButtonsStatus();
					}
				}
			}
		}

		/// <summary>
		/// Handles the Click event of the AddItemSubstitutesButton control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void AddItemSubstitutesButton_Click(object sender, RoutedEventArgs e)
		{
			AddItemSubstitutes();
		}

		/// <summary>
		/// Adds the item substitutes.
		/// </summary>
		private void AddItemSubstitutes()
		{
			// Passing null asks the dialog for a new substitution instead of editing one.
			ItemSubstitution itemSubstitution = Maintenance.UIManager.UIManager.ShowItemSubstituteMaintenance(null, Item);

			if (itemSubstitution != null)
			{
				// The same order applies as in EditItemSubstitutes: correct, save if the item
				// exists, then add to the list and select.
				CorrectSaveItemSubstitutionData(ref itemSubstitution);

				if (!Item.IsNew && !SaveItemSubstitutionData(ref itemSubstitution))
				{
					return;
				}

				IsProcessing = true;

				Item.AddItemSubstitution(itemSubstitution);
				substitutesListView.SelectedItem = itemSubstitution;
				_itemSubstitution = itemSubstitution;

				IsProcessing = false;

				if (Item.IsNew)
				{
					ChangeEditStatus();
				}
				else
				{
					// Update buttons status.
					SetMainButtonsStatus();
				}
			}
		}

		/// <summary>
		/// Corrects the save item substitution data.
		/// </summary>
		/// <param name="itemSubstitution">Item substitution.</param>
		private void CorrectSaveItemSubstitutionData(ref ItemSubstitution itemSubstitution)
		{
			IsProcessing = true;

			// The main item is loaded again through the item manager by the current Item's Id. For
			// a new item, that lookup depends on the manager's behavior for an unsaved Id.
			if (itemSubstitution.Item == null)
			{
				itemSubstitution.MainItem = _itemManager.FindById(Item.Id);
			}

			IsProcessing = false;
		}

		/// <summary>
		/// Saves the item substitution data.
		/// </summary>
		/// <returns><c>true</c>, if item substitution data was saved, <c>false</c> otherwise.</returns>
		/// <param name="itemSubstitution">Item substitution.</param>
		private bool SaveItemSubstitutionData(ref ItemSubstitution itemSubstitution)
		{
			if ((itemSubstitution != null) &&
			    (_itemSubstitutionManager != null))
			{
				IsProcessing = true;

				try
				{
					_itemSubstitutionManager.Save(itemSubstitution);
					// Saving is followed by a reload by Id, and through ref the caller receives
					// the stored instance instead of the dialog's object.
					itemSubstitution = _itemSubstitutionManager.FindById(itemSubstitution.Id);
				}
				catch (Exception error)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableSaveItemSubstitutionErrorDialogMessage", error.ToString()));

					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			// True is returned when the save succeeded, and also when a null argument or manager
			// skipped it.
			return true;
		}

		#endregion Item Substitutes


		#region Item Parties

		#region Item Party Breakouts

		/// <summary>
		/// Handles the value changed event of the commodity units
		/// control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void CommodityUnitsTextBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// The guard keeps values that code itself sets while IsProcessing is raised from
			// recalculating the price again.
			if (IsProcessing)
			{
				return;
			}

			// A null commodity field counts as 0, so any missing field gives a commodity price of
			// 0.
			decimal commodityUnits = 0;

			if (Item.CommodityUnits != null)
			{
				commodityUnits = Item.CommodityUnits.Value;
			}

			decimal commodityCost = 0;

			if (Item.CommodityCost != null)
			{
				commodityCost = Item.CommodityCost.Value;
			}

			decimal commodityPercentage = 0;

			if (Item.CommodityPercentage != null)
			{
				commodityPercentage = Item.CommodityPercentage.Value;
			}

			// The price is units × cost × (1 + percentage/100). For example, 10 units at cost 2.50
			// with 20 percent gives 10 × 2.50 × 1.2 = 30.
			decimal commodityPrice = commodityUnits * commodityCost * (1 + commodityPercentage / 100);

			Item.CommodityPrice = commodityPrice;

			// Both grids are reloaded so that they show values derived from the new commodity
			// price.
			LoadBreakOutDataGridData();
			
			LoadPartyBreakOutDataGridData();

			ChangeEditStatus();
		}

		/// <summary>
		/// Handles the selection changed event of the commodityComboBox
		/// control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void CommodityComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			Commodity selectedCommodity = commodityComboBox.SelectedItem as Commodity;

			if (selectedCommodity != null)
			{
				bool useMarkup = false;
				
				if (UserContext.CurrentDivision.DivisionParameter != null)
				{
					// Markup mode applies only when the division parameters exist and UseMarkup is
					// set to true. Null counts as margin mode.
					useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup != null && UserContext.CurrentDivision.DivisionParameter.UseMarkup.Value;
				}
				
				if (Item != null)
				{
					// The cost and percentage are copied from the chosen commodity before the
					// price and the breakouts are recalculated from them.
					Item.CommodityCost = selectedCommodity.Cost;
					Item.CommodityPercentage = selectedCommodity.Percentage;
					Item.CalculateCommodityPrice();
					Item.CalculateBreakOuts(useMarkup);
				}	
				
				// Only the currently selected party's breakouts are recalculated here, not every
				// vendor of the item.
				if (_itemVendor != null)
				{
					_itemVendor.CalculateBreakOuts(Item, useMarkup);
				}

				LoadBreakOutDataGridData();
				
				LoadPartyBreakOutDataGridData();
			}

			// The edit status changes even when the selection is not a Commodity.
			ChangeEditStatus();
		}

		/// <summary>
		/// Handles the cell value changed event of the breakOutDataGrid
		/// control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void BreakOutDataGrid_CellValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			// Without a selected row there is no break-out to update, so the handler returns
			// before raising IsProcessing.
			BreakOut selectedBreakOut = breakOutDataGrid.SelectedItem as BreakOut;

			if (selectedBreakOut == null)
			{
				return;
			}

			// IsProcessing is raised so that the property changes below do not re-enter the grid
			// and commodity handlers.
			IsProcessing = true;

			// A row with a quantity gets defaults for its empty pricing fields: the division
			// markup, the item's commodity price and percentage, and zero price and MSRP. Clearing
			// the quantity blanks every pricing field of the row.
			if (selectedBreakOut.Quantity != null)
			{
				if (selectedBreakOut.MarkupPercentage == null)
				{
					selectedBreakOut.MarkupPercentage = SetMarkupPercentage();
				}

				if (selectedBreakOut.CommodityPrice == null)
				{
					selectedBreakOut.CommodityPrice = Item.CommodityPrice;
				}
				
				if (selectedBreakOut.CommodityPercentage == null)
				{
					selectedBreakOut.CommodityPercentage = Item.CommodityPercentage;
				}

				if (selectedBreakOut.Price == null)
				{
					selectedBreakOut.Price = 0;
				}
				
				if (selectedBreakOut.MSRP == null)
				{
					selectedBreakOut.MSRP = 0;
				}
			}
			else
			{
				selectedBreakOut.Price = null;
				selectedBreakOut.CommodityPrice = null;
				selectedBreakOut.CommodityPercentage = null;
				selectedBreakOut.MarkupPercentage = null;
				selectedBreakOut.SellPrice = null;
				selectedBreakOut.MSRP = null;
			}
			
			decimal commodityPrice = 0;
			
			if (selectedBreakOut.CommodityPrice != null)
			{
				commodityPrice = selectedBreakOut.CommodityPrice.Value;
			}

			decimal commodityPercentage = 0;
			
			if (selectedBreakOut.CommodityPercentage != null)
			{
				commodityPercentage = (selectedBreakOut.CommodityPercentage.Value);
			}
			
			// The edited column is found from the event's original source. Its header text is
			// compared with localized captions to choose what is recalculated.
			LorraniaDataGridBoundColumn dataGridColumn = e.OriginalSource as LorraniaDataGridBoundColumn;
			
			if (dataGridColumn != null)
			{
				LorraniaDataGridColumnHeader columnHeader = dataGridColumn.Header as LorraniaDataGridColumnHeader;
				
				if (columnHeader != null)
				{
					if (selectedBreakOut.Price != null)
					{
						bool useMarkup = false;
						
						if (UserContext.CurrentDivision.DivisionParameter != null)
						{
							useMarkup = UserContext.CurrentDivision.DivisionParameter.UseMarkup != null && UserContext.CurrentDivision.DivisionParameter.UseMarkup.Value;
						}
						
						// Once Price has been defaulted, a row with a quantity always reaches this
						// branch. A row without a quantity has no Price and skips all
						// recalculation.
						decimal basePrice = selectedBreakOut.Price.Value;
						// The cost basis is the base price plus the commodity price raised by its
						// percentage. For example, base 5, commodity price 2 and 10 percent give 5
						// + 2 × 1.1 = 7.2.
						decimal tempPrice = (basePrice + (commodityPrice * (1 + commodityPercentage / 100)));

						// When the base cost changes, a known markup drives a new sell price.
						// Without a markup, the existing sell price is kept and the markup is
						// derived from it.
						if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "BaseCost"))
						{
							if (selectedBreakOut.MarkupPercentage != null)
							{
								decimal markupPercentage = selectedBreakOut.MarkupPercentage.Value;
								
								if (useMarkup)
								{
									// Markup mode adds the percentage on top of the cost. For
									// example, 7.2 with 25 percent gives 7.2 × 1.25 = 9.0.
									selectedBreakOut.SellPrice = tempPrice * (1 + markupPercentage / 100);
								}
								else
								{
									// Margin mode divides by (1 − margin/100). For example, 7.2
									// with 25 percent gives 7.2 / 0.75 = 9.6. A margin of exactly
									// 100 would divide by zero, so the sell price is cleared
									// instead.
									if (markupPercentage != 100)
									{
										selectedBreakOut.SellPrice = tempPrice / (1 - (markupPercentage / 100));
									}
									else
									{
										selectedBreakOut.SellPrice = null;
									}
								}
							}
							else
							{
								if (selectedBreakOut.SellPrice != null)
								{
									decimal sellPrice = selectedBreakOut.SellPrice.Value;
									
									if (useMarkup)
									{
										if (tempPrice != 0)
										{
											// The markup is taken back from the sell price
											// relative to the cost. For example, a sell price of 9
											// over a cost of 7.2 gives 1.8 / 7.2 × 100 = 25. A
											// zero cost leaves the markup null.
											selectedBreakOut.MarkupPercentage = ((sellPrice - tempPrice) / tempPrice) * 100;	
										}
										else
										{
											selectedBreakOut.MarkupPercentage = null;
										}
									}
									else
									{
										if (sellPrice != 0)
										{
											// The margin is taken relative to the sell price. For
											// example, a sell price of 9 over a cost of 7.2 gives
											// 1.8 / 9 × 100 = 20. A zero sell price leaves it
											// null.
											selectedBreakOut.MarkupPercentage = ((sellPrice - tempPrice) / sellPrice) * 100;	
										}
										else
										{
											selectedBreakOut.MarkupPercentage = null;
										}
									}
								}
							}
						}
						else if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarkupPercentage") || 
						         columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "MarginPercentage"))
						{
							if (selectedBreakOut.MarkupPercentage != null)
							{
								decimal markupPercentage = selectedBreakOut.MarkupPercentage.Value;
								
								if (useMarkup)
								{
									selectedBreakOut.SellPrice = tempPrice * (1 + markupPercentage / 100);
								}
								else
								{
									if (markupPercentage != 100)
									{
										selectedBreakOut.SellPrice = tempPrice / (1 - (markupPercentage / 100));
									}
									else
									{
										selectedBreakOut.SellPrice = null;
									}
								}
							}
							else
							{
								// Without a percentage, the sell price falls back to the cost
								// basis, which is a 0 percent markup.
								selectedBreakOut.SellPrice = tempPrice;
							}
						}
						else if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "Quantity"))
						{
							// A quantity edit only fills an empty sell price, using a markup of 0
							// when none is set. An existing sell price is kept.
							if (selectedBreakOut.SellPrice == null)
							{
								decimal markupPercentage = 0;
								
								if (selectedBreakOut.MarkupPercentage != null)
								{
									markupPercentage = selectedBreakOut.MarkupPercentage.Value;
								}
								
								if (useMarkup)
								{
									selectedBreakOut.SellPrice = tempPrice * (1 + markupPercentage / 100);
								}
								else
								{
									if (markupPercentage != 100)
									{
										selectedBreakOut.SellPrice = tempPrice / (1 - (markupPercentage / 100));
									}
									else
									{
										selectedBreakOut.SellPrice = null;
									}
								}
							}
						}
						else if (columnHeader.Content.ToString() == LorraniaGUILanguage.GetGUIText("Common", "SellPrice"))
						{
							// Editing the sell price recalculates only the markup or margin, with
							// the same zero guards as in the base-cost branch.
							if (selectedBreakOut.SellPrice != null)
							{
								decimal sellPrice = selectedBreakOut.SellPrice.Value;
								
								if (useMarkup)
								{
									if (tempPrice != 0)
									{
										selectedBreakOut.MarkupPercentage = ((sellPrice - tempPrice) / tempPrice) * 100;	
									}
									else
									{
										selectedBreakOut.MarkupPercentage = null;
									}
								}
								else
								{
									if (sellPrice != 0)
									{
										selectedBreakOut.MarkupPercentage = ((sellPrice - tempPrice) / sellPrice) * 100;	
									}
									else
									{
										selectedBreakOut.MarkupPercentage = null;
									}
								}
							}
						}
					}
				}
			}

			// Any edit still open in the grid is cancelled before the values are written back to
			// Item, and editing is started again afterwards.
			bool isEditing = breakOutDataGrid.IsEditing;
			
			if (isEditing)
			{
				breakOutDataGrid.CancelEdit();
			}

			#region Update Item Breakouts

			// OrderNumber values 2 to 8 write to the matching numbered fields on Item. Any other
			// value, including 1, goes to the first set.
			switch (selectedBreakOut.OrderNumber)
			{
				case 2:
				{
					Item.Quantity2 = selectedBreakOut.Quantity;
					Item.Price2 = selectedBreakOut.Price;
					Item.MarkupPercentage2 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice2 = selectedBreakOut.SellPrice;
					Item.MSRP2 = selectedBreakOut.MSRP;
					
					break;
				}
				case 3:
				{
					Item.Quantity3 = selectedBreakOut.Quantity;
					Item.Price3 = selectedBreakOut.Price;
					Item.MarkupPercentage3 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice3 = selectedBreakOut.SellPrice;
					Item.MSRP3 = selectedBreakOut.MSRP;
					
					break;
				}
				case 4:
				{
					Item.Quantity4 = selectedBreakOut.Quantity;
					Item.Price4 = selectedBreakOut.Price;
					Item.MarkupPercentage4 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice4 = selectedBreakOut.SellPrice;
					Item.MSRP4 = selectedBreakOut.MSRP;
					
					break;
				}
				case 5:
				{
					Item.Quantity5 = selectedBreakOut.Quantity;
					Item.Price5 = selectedBreakOut.Price;
					Item.MarkupPercentage5 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice5 = selectedBreakOut.SellPrice;
					Item.MSRP5 = selectedBreakOut.MSRP;
					
					break;
				}
				case 6:
				{
					Item.Quantity6 = selectedBreakOut.Quantity;
					Item.Price6 = selectedBreakOut.Price;
					Item.MarkupPercentage6 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice6 = selectedBreakOut.SellPrice;
					Item.MSRP6 = selectedBreakOut.MSRP;
					
					break;
				}
				case 7:
				{
					Item.Quantity7 = selectedBreakOut.Quantity;
					Item.Price7 = selectedBreakOut.Price;
					Item.MarkupPercentage7 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice7 = selectedBreakOut.SellPrice;
					Item.MSRP7 = selectedBreakOut.MSRP;
					
					break;
				}
				case 8:
				{
					Item.Quantity8 = selectedBreakOut.Quantity;
					Item.Price8 = selectedBreakOut.Price;
					Item.MarkupPercentage8 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice8 = selectedBreakOut.SellPrice;
					Item.MSRP8 = selectedBreakOut.MSRP;
					
					break;
				}
				default:
				{
					Item.Quantity1 = selectedBreakOut.Quantity;
					Item.Price1 = selectedBreakOut.Price;
					Item.MarkupPercentage1 = selectedBreakOut.MarkupPercentage;
					Item.SellPrice1 = selectedBreakOut.SellPrice;
					Item.MSRP1 = selectedBreakOut.MSRP;
					
					break;
				}
			}

			#endregion Update Item Breakouts

			if (isEditing)
			{
				breakOutDataGrid.BeginEdit();
			}

			// The item is flagged as changed because the numbered fields were assigned directly.
			Item.IsChanged = true;

			// The selection is moved back to the grid's current row when the two differ.
			if (breakOutDataGrid.SelectedItem != breakOutDataGrid.CurrentItem)
			{
				breakOutDataGrid.SelectedItem = breakOutDataGrid.CurrentItem;
			}

			IsProcessing = false;

			// Unlike the substitute and party flows, a grid edit always marks the screen as edited
			// and only refreshes the buttons.
			IsEdit = true;
		
			// Update buttons status.
			SetMainButtonsStatus();
		}
		
		/// <summary>
		/// Gets the division's default markup percentage for the item type.
		/// </summary>
		/// <returns>The default markup percentage, or <c>null</c> if none applies.</returns>
		private decimal? SetMarkupPercentage()
		{
			// Without a current division or division parameters, no default markup is applied and
			// null is returned.
			if (UserContext.CurrentDivision != null && UserContext.CurrentDivision.DivisionParameter != null)
			{
				// Each known item type code selects one division-level markup property. An
				// unlisted code falls through to null, and so does a null property.
				switch (Item.ItemType.Code)
				{
					case "003":
					{
						return UserContext.CurrentDivision.DivisionParameter.HardwareMarkupPercentage;
					}
					case "006":
					{
						return UserContext.CurrentDivision.DivisionParameter.KitMarkupPercentage;
					}
					case "002":
					{
						return UserContext.CurrentDivision.DivisionParameter.MaterialMarkupPercentage;
					}
					case "004":
					{
						return UserContext.CurrentDivision.DivisionParameter.MiscellaneousMarkupPercentage;
					}
					case "005":
					{
						return UserContext.CurrentDivision.DivisionParameter.OutsideProcessingMarkupPercentage;
					}
					case "001":
					{
						return UserContext.CurrentDivision.DivisionParameter.StandardMarkupPercentage;
					}
				}
			}

			return null;
		}

		#endregion Item Party Breakouts


		#region Item Parties List

		/// <summary>
		/// Handles the SelectionChanged event of the partiesListView control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void PartiesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsProcessing)
			{
				return;
			}

			// The selected party and its index are stored for the edit and delete operations, and
			// the break-out grid is reloaded for the selected party.
			_itemVendor = partiesListView.SelectedItem as ItemVendor;
			_partiesListViewIndex = partiesListView.SelectedIndex;

			LoadPartyBreakOutDataGridData();
		}

		/// <summary>
		/// Handles the MouseDoubleClick event of the partiesListView control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void PartiesListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Double-click editing needs the modify privilege to be explicitly true. A null
			// privilege counts as no permission.
			if ((MaintenancePermission.ModifyPrivilege == null) || (!MaintenancePermission.ModifyPrivilege.Value))
			{
				return;
			}

			EditParty();
		}

		/// <summary>
		/// Edits the item vendor.
		/// </summary>
		private void EditParty()
		{
			if (_itemVendor != null)
			{
				// The dialog gets the current vendor together with the item's type and the item
				// itself. A null result means nothing changes.
				ItemVendor itemVendor = Lorrania.Client.UIManager.UIManager.ShowItemPartyMaintenanceDialog(_itemVendor, Item.ItemType, Item);

				if (itemVendor != null)
				{
					CorrectSaveItemPartyData(ref itemVendor);

					// As with substitutes, only an existing item is saved at once, and a failed
					// save leaves the list and the selection unchanged.
					if (!Item.IsNew)
					{
						if (!SaveItemPartyData(ref itemVendor))
						{
							return;
						}
					}

					IsProcessing = true;

					// The reloaded vendor replaces the original entry, and it is selected under
					// IsProcessing so that the selection handler does not run.
					Item.ReplaceItemVendor(_itemVendor, itemVendor);

					partiesListView.SelectedItem = itemVendor;
					_itemVendor = itemVendor;

					IsProcessing = false;
					
					// The party break-out grid is reloaded explicitly, because the guarded
					// selection change above skipped the handler that would do it.
					LoadPartyBreakOutDataGridData();

					if (Item.IsNew)
					{
						ChangeEditStatus();
					}
					else
					{
						SetMainButtonsStatus();
					}
				}
			}
		}

		/// <summary>
		/// Corrects the save item party data.
		/// </summary>
		/// <param name="itemVendor">ItemVendor.</param>
		private void CorrectSaveItemPartyData(ref ItemVendor itemVendor)
		{
			IsProcessing = true;

			// An item is attached only when the vendor has none, by loading the current Item again
			// by Id.
			if (itemVendor.Item == null)
			{
				itemVendor.Item = _itemManager.FindById(Item.Id);
			}

			if (itemVendor != null)
			{
				// The breakouts are sorted before the vendor is saved or added to the list.
				itemVendor.SortBreakOuts();
			}

			IsProcessing = false;
		}

		/// <summary>
		/// Saves the item party data.
		/// </summary>
		/// <returns><c>true</c>, if item party data was saved, <c>false</c> otherwise.</returns>
		/// <param name="itemVendor">ItemVendor.</param>
		private bool SaveItemPartyData(ref ItemVendor itemVendor)
		{
			if ((itemVendor != null) &&
			    (_itemVendorManager != null))
			{
				IsProcessing = true;

				try
				{
					_itemVendorManager.Save(itemVendor);
					// After the save, the vendor is reloaded by Id and handed back through ref, so
					// the list stores the persisted instance.
					itemVendor = _itemVendorManager.FindById(itemVendor.Id);
				}
				catch (Exception error)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableSaveItemVendorErrorDialogMessage", error.ToString()));

					IsProcessing = false;
					
					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		/// <summary>
		/// Handles the Click event of the AddPartyButton control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void AddPartyButton_Click(object sender, RoutedEventArgs e)
		{
			AddParty();
		}

		/// <summary>
		/// Adds the item vendor.
		/// </summary>
		private void AddParty()
		{
			// Passing null as the vendor opens the dialog for a new party of this item's type.
			ItemVendor itemVendor = Lorrania.Client.UIManager.UIManager.ShowItemPartyMaintenanceDialog(null, Item.ItemType, Item);

			if (itemVendor != null)
			{
				CorrectSaveItemPartyData(ref itemVendor);

				if (!Item.IsNew)
				{
					if (!SaveItemPartyData(ref itemVendor))
					{
						return;
					}
				}

				IsProcessing = true;

				Item.AddItemVendor(itemVendor);

				partiesListView.SelectedItem = itemVendor;
				_itemVendor = itemVendor;
				
				IsProcessing = false;
				
				LoadPartyBreakOutDataGridData();
				
				IsProcessing = true;
				
				IsProcessing = false;

				if (Item.IsNew)
				{
					ChangeEditStatus();
				}
				else
				{
					SetMainButtonsStatus();
				}
			}
		}

		/// <summary>
		/// Handles the Click event of the EditPartyButton control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void EditPartyButton_Click(object sender, RoutedEventArgs e)
		{
			EditParty();
		}

		/// <summary>
		/// Handles the Click event of the DeletePartyButton control.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void DeletePartyButton_Click(object sender, RoutedEventArgs e)
		{
			DeleteParty();
		}

		/// <summary>
		/// Deletes the item vendor.
		/// </summary>
		private void DeleteParty()
		{
			// Deletion needs a selected vendor, the user's confirmation and passing validation.
			// These are checked in that order, so the dialog appears before validation runs.
			if ((_itemVendor != null) && ConfirmDeleteParty() && ValidateDeletePartyData())
			{
				// The position is read before removal, so a neighbour can be selected afterwards.
				int currentIndex = partiesListView.Items.IndexOf(_itemVendor);

				// For an existing item the stored record is deleted first, and a failure leaves
				// the list untouched.
				if (!Item.IsNew)
				{
					if (!DeletePartyData())
					{
						return;
					}
				}

				IsProcessing = true;

				Item.ItemVendorList.Remove(_itemVendor);

				// When entries remain, the selection moves to the previous position, or stays at 0
				// when the first entry was removed. An empty list gives -1 and no selection.
				if (partiesListView.Items.Count > 0)
				{
					if (currentIndex > 0)
					{
						currentIndex--;
					}
				}
				else
				{
					currentIndex = -1;
				}

				ItemVendor selectedItemVendor = null;

				if (currentIndex >= 0)
				{
					selectedItemVendor = partiesListView.Items.GetItemAt(currentIndex) as ItemVendor;
				}

				partiesListView.SelectedItem = selectedItemVendor;
				_itemVendor = selectedItemVendor;

				// The grid is reloaded while IsProcessing is still raised, so that it shows the
				// newly selected party or nothing.
				LoadPartyBreakOutDataGridData();

				IsProcessing = false;

				if (Item.IsNew)
				{
					ChangeEditStatus();
				}
				else
				{
					SetMainButtonsStatus();
				}
			}
		}

		/// <summary>
		/// Confirms the delete party.
		/// </summary>
		/// <returns><c>true</c>, if delete party was confirmed, <c>false</c> otherwise.</returns>
		private bool ConfirmDeleteParty()
		{
			// The deletion goes ahead only when the user accepts the localized confirmation
			// prompt.
			if (Lorrania.Client.UIManager.UIManager.ShowConfirmationMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "DeleteItemVendorConfirmationDialogMessage")))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Validates the delete party data.
		/// </summary>
		/// <returns><c>true</c>, if delete party data was validated, <c>false</c> otherwise.</returns>
		private bool ValidateDeletePartyData()
		{
			// This returns true with no checks, so in DeleteParty the confirmation alone decides
			// whether the delete goes ahead.
			return true;
		}

		/// <summary>
		/// Deletes the party data.
		/// </summary>
		/// <returns><c>true</c>, if party data was deleted, <c>false</c> otherwise.</returns>
		private bool DeletePartyData()
		{
			// A missing vendor or manager skips the delete and still reports success to
			// DeleteParty.
			if ((_itemVendor != null) &&
			    (_itemVendorManager != null))
			{
				IsProcessing = true;

				try
				{
					_itemVendorManager.Delete(_itemVendor);
				}
				catch (Exception error)
				{
					Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox(LorraniaGUILanguage.GetGUIText("ItemMaintenance", "UnableDeleteItemVendorErrorDialogMessage", error.ToString()));

					IsProcessing = false;

					return false;
				}

				IsProcessing = false;
			}

			return true;
		}

		#endregion Item Parties List

		#endregion Item Parties
	}
}
