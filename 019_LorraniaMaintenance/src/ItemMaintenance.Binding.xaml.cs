using System;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xaml;
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Client.Controls;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Services;
using Lorrania.Services.Cache;

namespace Lorrania.Maintenance
{
	public partial class ItemMaintenance : LorraniaMaintenanceWindowUserControl
	{
		/// <summary>
		/// Creates a new Item with its default values.
		/// </summary>
		protected override void CreateData()
		{
			Item = new Item();

			// Default the Item Type to Standard.
			Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "001").FirstOrDefault();

            // Default the Item values from the Division Parameter
            if (UserContext.CurrentDivision.DivisionParameter != null)
            {
                if (UserContext.CurrentDivision.DivisionParameter.ExpectReleaseDays != null)
                {
                    Item.ExpectReleaseDays = UserContext.CurrentDivision.DivisionParameter.ExpectReleaseDays;
                }

                if (UserContext.CurrentDivision.DivisionParameter.ProductDays != null)
                {
                    Item.ProductDays = UserContext.CurrentDivision.DivisionParameter.ProductDays;
                }

                if (UserContext.CurrentDivision.DivisionParameter.ProjectedDays != null)
                {
                    Item.ProjectedDays = UserContext.CurrentDivision.DivisionParameter.ProjectedDays;
                }

                if (UserContext.CurrentDivision.DivisionParameter.InventoryItem != null)
                {
                    Item.Inventoriable = UserContext.CurrentDivision.DivisionParameter.InventoryItem;
                }
                else
                {
                    Item.Inventoriable = true;
                }

                if (UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSet != null)
                {
                    Item.UnitOfMeasureSet = CachedData.UnitOfMeasureSetList.Where(u => u.Id == UserContext.CurrentDivision.DivisionParameter.StandardUnitOfMeasureSet.Id).FirstOrDefault();
                }

                if (UserContext.CurrentDivision.DivisionParameter.RevenueGeneralLedgerAccount != null)
                {
                    Item.GeneralLedgerAccount = CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(g => g.Id == UserContext.CurrentDivision.DivisionParameter.RevenueGeneralLedgerAccount.Id).FirstOrDefault();
                }
                if (UserContext.CurrentDivision.DivisionParameter.PurchaseGeneralLedgerAccount != null)
                {
                    Item.GeneralLedgerAccount1 = CachedData.GeneralLedgerAccountFromCurrentDivisionList.Where(g => g.Id == UserContext.CurrentDivision.DivisionParameter.PurchaseGeneralLedgerAccount.Id).FirstOrDefault();
                }
            }

			Item.VendorUnit = 1m;

			// Set the boolean defaults...
			Item.Backflush = false;
			Item.MPSItem = false;
			Item.Pull = false;
			Item.Purchase = false;
			Item.Taxable = false;
			Item.ManufacturedItem = true;
			Item.PurchaseToJob = false;
			Item.SerialNumberTracking = false;

			Item.Party = null;
			partyTextBox.TextBox.Text = "";

			// Create a default inventory so that it won't be null!
			_itemInventory = ItemInventoryUtil.CreateItemInventory();
		}

		/// <summary>
		/// Set the data context and all of the controls to their correct
		/// bindings.
		/// </summary>
		protected override void SetBinding()
		{
			_oldPartNumber = Item.PartNumber;
			_oldRevision = Item.Revision;

			// Sets the binding for the commentTextBox.
			commentTextBox.SetBinding(TextBox.TextProperty, "Comment");

			// Sets the binding for the descriptionTextBox.
			descriptionTextBox.SetBinding(TextBox.TextProperty, "Description");

			// Sets the binding for the drawingNumberTextBox.
			drawingNumberTextBox.SetBinding(TextBox.TextProperty, "DrawingNumber");

			// Sets the binding for the drawingRevisionTextBox.
			drawingRevisionTextBox.SetBinding(TextBox.TextProperty, "DrawingRevision");

			// Sets the binding for the otherDescriptionTextBox.
			otherDescriptionTextBox.SetBinding(TextBox.TextProperty, "OtherDescription");

			// Sets the binding for the partNumberTextBox.
			partNumberTextBox.TextBox.SetBinding(TextBox.TextProperty, "PartNumber");

			// Sets the binding for the revisionTextBox.
			revisionTextBox.SetBinding(TextBox.TextProperty, "Revision");

			// Sets the binding for the serialNumberTextBox.
			serialNumberTextBox.SetBinding(TextBox.TextProperty, "SerialNumber");

			// Sets the binding for the shippingNotesTextBox.
			shippingNotesTextBox.SetBinding(TextBox.TextProperty, "ShippingNotes");

			// Sets the binding for the vendorPartNumberTextBox.
			vendorPartNumberTextBox.SetBinding(TextBox.TextProperty, "VendorPartNumber");

			// Sets the binding for the itemIdTextBox.
			itemIdTextBox.SetBinding(TextBox.TextProperty, "ItemPK");

			// Sets the binding for the historicGrossWeightTextBox.
			historicGrossWeightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "HistoricGrossWeight");

			// Sets the binding for the itemFieldTextBox.
			itemFieldTextBox.SetBinding(TextBox.TextProperty, "ItemField");

			// Sets the binding for the minimumChargeTextBox.
			minimumChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumCharge");

			// Sets the binding for the setupChargeTextBox.
			setupChargeTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "SetupCharge");

			// Sets the binding for the weightFactorTextBox.
			weightFactorTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "WeightFactor");

			// Sets the binding for the stockWidthTextBox.
			stockWidthTextBox.TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockWidth");

			// Sets the binding for the stockLengthTextBox.
			stockLengthTextBox.TextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "StockLength");

			// Sets the binding for the thicknessTextBox.
			thicknessTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Thickness");

			// Sets the binding for the weightTextBox.
			weightTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Weight");

			// Sets the binding for the vendorUnitTextBox.
			vendorUnitTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "VendorUnit");

			// Sets the binding for the calculationTypeComboBox.
			SetCalculationTypeBinding();

			// Sets the binding for the productCodeTextBox.
			productCodeTextBox.SetBinding(TextBox.TextProperty, "ProductCode");

			// Sets the binding for the inventoriableCheckBox.
			inventoriableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Inventoriable");

			// Sets the binding for the onholdCheckBox.
			onholdCheckBox.SetBinding(CheckBox.IsCheckedProperty, "OnHold");

			// Regrettably, I cannot set a radio button binding for a non-string property to a string value.
			// So, we do this programmatically.
			if (onholdCheckBox.IsChecked == null)
			{
				onholdCheckBox.IsChecked = false;
			}

			if (Item.ItemType != null)
			{
				switch (Item.ItemType.Code)
				{
					case "003": hardwareRadioButton.IsChecked = true; break;
					case "002": materialRadioButton.IsChecked = true; break;
					case "004": miscRadioButton.IsChecked = true; break;
					case "005": outsideProcessRadioButton.IsChecked = true; break;
					case "006": kitRadioButton.IsChecked = true; break;
					case "007": toolingRadioButton.IsChecked = true; break;
					default: standardRadioButton.IsChecked = true; break;
				}
			}
			else
			{
				//For when a new Item is created, the radio button binding must be done programmatically.
				Item.ItemType = CachedData.ItemTypeList.Where(it => it.Code == "001").FirstOrDefault();
				standardRadioButton.IsChecked = true;
			}

			if (Item != null && Item.Party != null)
			{
				partyTextBox.TextBox.Text = Item.Party.Name;
			}
			else
			{
				partyTextBox.TextBox.Text = string.Empty;
			}

			// Sets the binding for the fixedPriceTextBox.
			fixedPriceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "FixedPrice");

			// Sets the binding for the taxableCheckBox.
			taxableCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Taxable");

			// Sets the binding for the maximumQuantityOnHandTextBox.
			maximumQuantityOnHandTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MaximumQuantityOnHand");

			// Sets the binding for the minimumQuantityOrderedTextBox.
			minimumQuantityOrderedTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "MinimumQuantityOrder");

			// Sets the binding for the reorderPointTextBox.
			reorderPointTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "ReorderPoint");

			// Sets the binding for the partPerContainerTextBox.
			partPerContainerTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartPerContainer");

			// Sets the binding for the estimatedAnnualUsageTextBox.
			estimatedAnnualUsageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "EstimatedAnnualUsage");

			// Sets the binding for the upcCodeTextBox.
			upcComsumerPackagingCodeTextBox.SetBinding(TextBox.TextProperty, "UPCComsumerPackagingCode");

			// Sets the binding for the buyerIdentificationNumberTextBox.
			buyerIdentificationNumberTextBox.SetBinding(TextBox.TextProperty, "BuyerIDNumber");

			// Sets the binding for the quantityOnHandTextBox.
			if (Item != null)
			{
				ItemInventory itemInventory = Item.ItemInventory;

				if (itemInventory != null)
				{
					quantityOnHandTextBox.Value = itemInventory.QuantityOnHand.HasValue ? itemInventory.QuantityOnHand.Value : 0m;
					quantityReservedTextBox.Value = itemInventory.QuantityReserved.HasValue ? itemInventory.QuantityReserved.Value : 0m;
					availableQuantityTextBox.Value = (decimal)quantityOnHandTextBox.Value - (decimal)quantityReservedTextBox.Value;
					quantityDemandTextBox.Value = itemInventory.QuantityDemand.HasValue ? itemInventory.QuantityDemand.Value : 0m;
					quantityOrderedTextBox.Value = itemInventory.QuantityOrdered.HasValue ? itemInventory.QuantityOrdered.Value : 0m;
					quantityWorkInProcessTextBox.Value = itemInventory.QuantityWorkInProcess.HasValue ? itemInventory.QuantityWorkInProcess.Value : 0m;
					quantityPullTextBox.Value = itemInventory.QuantityPull.HasValue ? itemInventory.QuantityPull.Value : 0m;
					averageCostTextBox.Value = itemInventory.AverageCost.HasValue ? itemInventory.AverageCost.Value : 0m;
					lastCostTextBox.Value = itemInventory.LastCost.HasValue ? itemInventory.LastCost.Value : 0m;
					standardCostTextBox.Value = itemInventory.StandardCost.HasValue ? itemInventory.StandardCost.Value : 0m;
					landedCostTextBox.Value = itemInventory.LandedCost.HasValue ? itemInventory.LandedCost.Value : 0m;
				}
				else
				{
					quantityOnHandTextBox.Value = 0;
					quantityDemandTextBox.Value = 0;
					quantityOrderedTextBox.Value = 0;
					quantityWorkInProcessTextBox.Value = 0;
					quantityPullTextBox.Value = 0;
					quantityReservedTextBox.Value = 0;
					availableQuantityTextBox.Value = 0;
					standardCostTextBox.Value = 0;
					averageCostTextBox.Value = 0;
					lastCostTextBox.Value = 0;
					landedCostTextBox.Value = 0;

				}
			}
			else
			{
				quantityOnHandTextBox.Value = 0;
				quantityDemandTextBox.Value = 0;
				quantityOrderedTextBox.Value = 0;
				quantityWorkInProcessTextBox.Value = 0;
				quantityPullTextBox.Value = 0;
				quantityReservedTextBox.Value = 0;
				availableQuantityTextBox.Value = 0;
				standardCostTextBox.Value = 0;
				averageCostTextBox.Value = 0;
				lastCostTextBox.Value = 0;
				landedCostTextBox.Value = 0;

				onholdCheckBox.IsChecked = false;
			}

			// Sets the binding for the userDefinedChar1TextBox.
			userDefinedChar1TextBox.SetBinding(TextBox.TextProperty, "UserDefinedChar1");

			// Sets the binding for the userDefinedChar2TextBox.
			userDefinedChar2TextBox.SetBinding(TextBox.TextProperty, "UserDefinedChar2");

			// Sets the binding for the userDefinedChar3TextBox.
			userDefinedChar3TextBox.SetBinding(TextBox.TextProperty, "UserDefinedChar3");

			// Sets the binding for the userDefinedChar4TextBox.
			userDefinedChar4TextBox.SetBinding(TextBox.TextProperty, "UserDefinedChar4");

			// Sets the binding for the userDefinedDecimal1TextBox.
			userDefinedDecimal1TextBox.SetBinding(TextBox.TextProperty, "UserDefinedDecimal1");

			// Sets the binding for the userDefinedDecimal2TextBox.
			userDefinedDecimal2TextBox.SetBinding(TextBox.TextProperty, "UserDefinedDecimal2");

			// Sets the binding for the userDefinedDecimal3TextBox.
			userDefinedDecimal3TextBox.SetBinding(TextBox.TextProperty, "UserDefinedDecimal3");

			// Sets the binding for the userDefinedDecimal4TextBox.
			userDefinedDecimal4TextBox.SetBinding(TextBox.TextProperty, "UserDefinedDecimal4");

			// Sets the binding for the userDefinedDate1Picker.
			userDefinedDate1Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate1");

			// Sets the binding for the userDefinedDate2Picker.
			userDefinedDate2Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate2");

			// Sets the binding for the userDefinedDate3Picker.
			userDefinedDate3Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate3");

			// Sets the binding for the userDefinedDate4Picker.
			userDefinedDate4Picker.SetBinding(LorraniaDatePicker.ValueProperty, "UserDefinedDate4");

			// Sets the binding for the commodityUnitsTextBox.
			commodityUnitsTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "CommodityUnits");

			// Sets the binding for the lastCycleCountDatePicker.
			lastCycleCountDatePicker.SetBinding(LorraniaDatePicker.ValueProperty, "LastCycleCountDate");

			// Sets the binding for the numberOfDaysBetweenCycleCountsTextBox.
			numberOfDaysBetweenCycleCountsTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "NumberOfDaysBetweenCycleCounts");

			// Sets the binding for the pullCheckBox.
			pullCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Pull");

			// Sets the binding for the purchaseCheckBox.
			purchaseCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Purchase");

			if (backflushCheckBox.IsChecked == null)
			{
				backflushCheckBox.IsChecked = false;
			}

			if (pullCheckBox.IsChecked == null)
			{
				pullCheckBox.IsChecked = false;
			}

			if (purchaseCheckBox.IsChecked == null)
			{
				purchaseCheckBox.IsChecked = false;
			}

			this._allowMainItemCkBX = false;
			this.ChangeItemType();
			this._allowMainItemCkBX = true;
			this.InventoriableStatus();
			this.ArchivableStatus();

			// Sets the binding for the externalReferenceNoTextBox.
			externalReferenceNoTextBox.SetBinding(TextBox.TextProperty, "ExternalReferenceID");

			// Sets the binding for the plannerComboBox.
			plannerComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "User");

			// Sets the binding for the sheetPriorityTextBox.
			sheetPriorityTextBox.SetBinding(TextBox.TextProperty, "SheetPriority");

			// Sets the binding for the minimumWeeksSafetyStockTextBox.
			minimumWeeksSafetyStockTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "MinimumWeeksSafetyStock");

			// Sets the binding for the colorTextBox.
			colorTextBox.SetBinding(TextBox.TextProperty, "Color");

			// Sets the binding for the optimumBuildQuantityTextBox.
			optimumBuildQuantityTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "OptimumBuildQuantity");

			// Sets the binding for the projectedDaysTextBox.
			projectedDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "ProjectedDays");

			// Sets the binding for the buildBufferPercentageTextBox.
			buildBufferPercentageTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BuildBufferPercentage");

			// Sets the binding for the productDaysTextBox.
			productDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "ProductDays");

			// Sets the binding for the expectReleaseDaysTextBox.
			expectReleaseDaysTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "ExpectReleaseDays");

			// Sets the binding for the leadTimeTextBox.
			leadTimeTextBox.SetBinding(LorraniaIntegerTextBox.ValueProperty, "LeadTime");

			// Sets the binding for the backflushCheckBox.
			backflushCheckBox.SetBinding(CheckBox.IsCheckedProperty, "Backflush");

			// Sets the binding for the manufacturedItemCheckBox.
			manufacturedItemCheckBox.SetBinding(CheckBox.IsCheckedProperty, "ManufacturedItem");

			// Sets the binding for the mpsItemCheckBox.
			mpsItemCheckBox.SetBinding(CheckBox.IsCheckedProperty, "MPSItem");

			// Sets the binding for the purchaseToJobCheckBox.
			purchaseToJobCheckBox.SetBinding(CheckBox.IsCheckedProperty, "PurchaseToJob");

			// Sets the binding for the checkbox to indicate an integrateItem.
			integrateItemCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsIntegrateItem");

			// Sets the binding for the serialNumberTrackingCheckBox.
			serialNumberTrackingCheckBox.SetBinding(CheckBox.IsCheckedProperty, "SerialNumberTracking");

			// Sets the binding for the cadFilePathTextBox.
			cadFilePathTextBox.SetBinding(TextBox.TextProperty, "CadFile");
			// Sets the binding for the cadFilePathTextBoxToolTip.
			cadFilePathTextBox.SetBinding(TextBox.ToolTipProperty, "CadFile");
			// Sets the binding for the cadFileExternalIDTextBox.
			cadFileExternalIDTextBox.SetBinding(TextBox.TextProperty, "CadReferenceID");
			// Sets the binding for the partWidthTextBox.
			partWidthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartWidth");
			// Sets the binding for the partLengthTextBox.
			partLengthTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "PartLength");
			// Sets the binding for the bridgeGapTextBox.
			bridgeGapTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "BridgeGap");
			// Sets the binding for the toleranceTextBox.
			toleranceTextBox.SetBinding(LorraniaDecimalTextBox.ValueProperty, "Tolerance");
			// Sets the binding for the grainDirectionComboBox.
			grainDirectionComboBox.SetBinding(Selector.SelectedValueProperty, "GrainDirectionType");
			// Sets the binding for the programNumberTextBox.
			programNumberTextBox.SetBinding(TextBox.TextProperty, "ProgramNumber");
			// Sets the binding for the cadSpecificationsTextBox.
			cadSpecificationsTextBox.SetBinding(TextBox.TextProperty, "CadSpecifications");
		}
		/// <summary>
		/// Sets the binding for the calculationTypeComboBox.
		/// </summary>
		private void SetCalculationTypeBinding()
		{
			calculationTypeComboBox.ComboBox.SetBinding(ComboBox.SelectedItemProperty, "CalculationType");
		}
		/// <summary>
		/// Modifies the GUI based on the state of the inventoriableCheckBox.
		/// </summary>
		private void InventoriableStatus()
		{
			decimal inventoryAmount = GetInventoryAmount();

			if (inventoryAmount > 0)
			{
				inventoriableCheckBox.IsChecked = true;
				inventoriableCheckBox.IsEnabled = false;
				SetInventorableVisability(Visibility.Visible);
			}
			else
			{
				inventoriableCheckBox.IsEnabled = true;

				if (inventoriableCheckBox.IsChecked == true)
				{
					SetInventorableVisability(Visibility.Visible);
				}
				else
				{
					SetInventorableVisability(Visibility.Hidden);
				}
			}

			if (inventoriableCheckBox.IsChecked == true)
			{
				mpsItemCheckBox.IsEnabled = true;
			}
			else
			{
				mpsItemCheckBox.IsEnabled = false;
				mpsItemCheckBox.IsChecked = false;
			}
		}
		private void SetInventorableVisability(Visibility q)
		{
			addItemInventoryLocationButton.Visibility = q;
			availableQuantityLabel.Visibility = q;
			availableQuantityTextBox.Visibility = q;
			itemInventoryLocationsListView.Visibility = q;
			maximumQuantityOnHandLabel.Visibility = q;
			maximumQuantityOnHandTextBox.Visibility = q;
			minimumQuantityOrderedLabel.Visibility = q;
			minimumQuantityOrderedTextBox.Visibility = q;
			quantityDemandLabel.Visibility = q;
			quantityDemandTextBox.Visibility = q;
			quantityOnHandLabel.Visibility = q;
			quantityOnHandTextBox.Visibility = q;
			quantityOrderedLabel.Visibility = q;
			quantityOrderedTextBox.Visibility = q;
			quantityPullLabel.Visibility = q;
			quantityPullTextBox.Visibility = q;
			quantityReservedLabel.Visibility = q;
			quantityReservedTextBox.Visibility = q;
			quantityWorkInProcessLabel.Visibility = q;
			quantityWorkInProcessTextBox.Visibility = q;
			reorderPointLabel.Visibility = q; // This is here for completeness, althought it is technically not an Inventoriable field.
			reorderPointTextBox.Visibility = q; // This is here for completeness, althought it is technically not an Inventoriable field.
		}

	}

}
