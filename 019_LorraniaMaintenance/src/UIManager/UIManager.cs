/*
 * Opens the client's maintenance screens through static methods. Each method looks up a localized
 * title with LorraniaGUILanguage.GetGUIText and builds a new control for the screen. Methods named
 * Show…Window hand that control to the inherited ShowDockWindow and return nothing. The
 * single-record editors hand it to the inherited ShowDialog with a fixed width and height, and
 * return the control's ReturnData or WorkingData only when its DialogResult is OK. The class keeps
 * no fields; the only shared state it touches is the base class's dock window groups, which the
 * recent-item view and ShowRecentItem search so they can reuse open windows.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;


using Lorrania.BusinessObjects;
using Lorrania.Client.Log;
using Lorrania.Client.UIManager;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Client.ImportExport;

namespace Lorrania.Maintenance.UIManager
{
    /// <summary>
    /// Adds only static members to the client base class. Calls written as
    /// UIManager.ShowDockWindow, ShowDialog, ShowResizeDialog and the dock group properties go
    /// through this class to the static members it inherits, because it declares none of them
    /// itself.
    /// </summary>
    public class UIManager:Lorrania.Client.UIManager.UIManager
    {

        #region Maintenance Windows


        /// <summary>
        /// This is the window pattern used throughout the file: fetch the title by section and key,
        /// build a fresh control on every call, and pass both to ShowDockWindow. Nothing here looks
        /// for an existing window before the new control is built.
        /// </summary>
        public static void ShowActivityLogReportMaintenanceWindow()
        {
            // The first argument picks the resource section and the second the entry within it;
            // the returned text is passed on unchanged as the window title.
            string activityLogReportTitle = LorraniaGUILanguage.GetGUIText("ActivityLogReport", "Title");
            ActivityLogReportMaintenance activityLogReport = new ActivityLogReportMaintenance();
            UIManager.ShowDockWindow(activityLogReportTitle, activityLogReport);
        }

        public static void ShowBulletinMessageMaintenanceWindow()
        {
            // The title comes from the shared Common section instead of a section of its own, so
            // editing that entry changes this title together with anything else that reads
            // Common/BulletinMessage.
            string bulletinMessageTitle = LorraniaGUILanguage.GetGUIText("Common", "BulletinMessage");
            BulletinMessageMaintenance bulletinMessage = new BulletinMessageMaintenance();
            UIManager.ShowDockWindow(bulletinMessageTitle, bulletinMessage);
        }

        public static void ShowCalendarMaintenanceWindow()
        {
            string calendarMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CalendarMaintenace", "Title");
            CalendarMaintenance calendarMaintenance = new CalendarMaintenance();
            UIManager.ShowDockWindow(calendarMaintenanceTitle, calendarMaintenance);
        }

		/// <summary>
		/// Same window pattern; the control is built with no arguments, so it receives no starting
		/// record from here.
		/// </summary>
		public static void ShowCatalogCategoryMaintenanceWindow()
		{
			string catalogCategoryMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CatalogCategoryMaintenance", "Title");
			CatalogCategoryMaintenance catalogCategoryMaintenance = new CatalogCategoryMaintenance();
			UIManager.ShowDockWindow(catalogCategoryMaintenanceTitle, catalogCategoryMaintenance);
		}

		public static void ShowCatalogMaintenanceWindow()
        {
            string catalogMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CatalogMaintenance", "Title");
            CatalogMaintenance catalogMaintenance = new CatalogMaintenance();
            UIManager.ShowDockWindow(catalogMaintenanceTitle, catalogMaintenance);
        }

        public static void ShowCellMaintenanceWindow()
        {
            string cellMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CellMaintenance", "Title");
            CellMaintenance cellMaintenance = new CellMaintenance();
            UIManager.ShowDockWindow(cellMaintenanceTitle, cellMaintenance);
        }

        /// <summary>
        /// This is the dialog pattern used by the single-record editors. The current record goes
        /// into the control's constructor, ShowDialog opens it at 335 by 135, and DialogResult is
        /// read straight afterwards, which relies on ShowDialog not returning until the dialog has
        /// closed. The result starts as null and is replaced only on OK, so Cancel or any other
        /// result yields null.
        /// </summary>
        public static CellMachine ShowCellMachineMaintenanceDialog(CellMachine currentCellMachine)
        {
            CellMachine cellMachine = null;
            string cellMachineMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CellMachineMaintenance", "Title");
            CellMachineMaintenance cellMachineMaintenance = new CellMachineMaintenance(currentCellMachine);
            UIManager.ShowDialog(cellMachineMaintenanceTitle, cellMachineMaintenance, 335, 135);
            if (cellMachineMaintenance.DialogResult == DialogResult.OK)
            {
                // The as cast also yields null when ReturnData holds something other than a
                // CellMachine, so a null return does not by itself prove the user cancelled.
                cellMachine = cellMachineMaintenance.ReturnData as CellMachine;
            }
            return cellMachine;
        }

        public static void ShowCommodityMaintenanceWindow()
        {
            string commodityMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CommodityMaintenance", "Title");
            CommodityMaintenance commodityMaintenance = new CommodityMaintenance();
            UIManager.ShowDockWindow(commodityMaintenanceTitle, commodityMaintenance);
        }

        public static void ShowCorrectiveActionTypeMaintenanceWindow()
        {
            string correctiveActionTypeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CorrectiveActionTypeMaintenance", "Title");
            CorrectiveActionTypeMaintenance correctiveActionTypeMaintenance = new CorrectiveActionTypeMaintenance();
            UIManager.ShowDockWindow(correctiveActionTypeMaintenanceTitle, correctiveActionTypeMaintenance);
        }

        public static void ShowCurrencyCodeMaintenanceWindow()
        {
            string currencyCodeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CurrencyCodeMaintenance", "Title");
			CurrencyCodeMaintenance currencyCodeMaintenance = new CurrencyCodeMaintenance();
            UIManager.ShowDockWindow(currencyCodeMaintenanceTitle, currencyCodeMaintenance);
        }

        public static void ShowCustomerGroupMaintenanceWindow()
        {
            string customerGroupMaintenanceTitle = LorraniaGUILanguage.GetGUIText("CustomerGroupMaintenance", "Title");
            CustomerGroupMaintenance customerGroupMaintenance = new CustomerGroupMaintenance();
            UIManager.ShowDockWindow(customerGroupMaintenanceTitle, customerGroupMaintenance);
        }

        public static void ShowDepartmentMaintenanceWindow()
        {
            string departmentMaintenanceTitle = LorraniaGUILanguage.GetGUIText("DepartmentMaintenance", "Title");
            DepartmentMaintenance departmentMaintenance = new DepartmentMaintenance();
            UIManager.ShowDockWindow(departmentMaintenanceTitle, departmentMaintenance);
        }

        public static void ShowDiscountMaintenanceWindow()
        {
            string discountMaintenanceTitle = LorraniaGUILanguage.GetGUIText("DiscountMaintenance", "Title");
            DiscountMaintenance discountMaintenance = new DiscountMaintenance();
            UIManager.ShowDockWindow(discountMaintenanceTitle, discountMaintenance);
        }

        public static void ShowDispositionTypeMaintenanceWindow()
        {
            string dispositionTypeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("DispositionTypeMaintenance", "Title");
            DispositionTypeMaintenance dispositionTypeMaintenance = new DispositionTypeMaintenance();
            UIManager.ShowDockWindow(dispositionTypeMaintenanceTitle, dispositionTypeMaintenance);
        }

        public static void ShowDivisionMaintenanceWindow()
        {
            string divisionMaintenanceTitle = LorraniaGUILanguage.GetGUIText("DivisionMaintenance", "Title");
            DivisionMaintenance divisionMaintenance = new DivisionMaintenance();
            UIManager.ShowDockWindow(divisionMaintenanceTitle, divisionMaintenance);
        }

        /// <summary>
        /// Same dialog pattern at 335 by 170. It returns the same UserDivision type as
        /// ShowUserDivisionMaintenanceDialog, but goes through the DivisionUserMaintenance control
        /// and its own title key.
        /// </summary>
        public static UserDivision ShowDivisionUserMaintenanceDialog(UserDivision currentUserDivision)
        {
            UserDivision userDivision = null;
            string divisionUserMaintenanceTitle = LorraniaGUILanguage.GetGUIText("DivisionUserMaintenance", "Title");
            DivisionUserMaintenance divisionUserMaintenance = new DivisionUserMaintenance(currentUserDivision);
            UIManager.ShowDialog(divisionUserMaintenanceTitle, divisionUserMaintenance, 335, 170);
            if (divisionUserMaintenance.DialogResult == DialogResult.OK)
            {
                userDivision = divisionUserMaintenance.ReturnData as UserDivision;
            }
            return userDivision;
        }

        public static void ShowFailureTypeMaintenanceWindow()
        {
            string failureTypeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("FailureTypeMaintenance", "Title");
            FailureTypeMaintenance failureTypeMaintenance = new FailureTypeMaintenance();
			UIManager.ShowDockWindow(failureTypeMaintenanceTitle, failureTypeMaintenance);
        }

        public static void ShowGeneralLedgerAccountMaintenanceWindow()
        {
            string generalLedgerAccountMaintenanceTitle = LorraniaGUILanguage.GetGUIText("GeneralLedgerAccountMaintenance", "Title");
            GeneralLedgerAccountMaintenance generalLedgerAccountMaintenance = new GeneralLedgerAccountMaintenance();
            UIManager.ShowDockWindow(generalLedgerAccountMaintenanceTitle, generalLedgerAccountMaintenance);
        }

		/// <summary>
		/// Uses ShowResizeDialog instead of ShowDialog, at 720 by 500. Nothing is read back from
		/// the control afterwards, so the method returns no result and does not depend on how the
		/// dialog was closed.
		/// </summary>
		public static void ShowIntegrityCheckRunWindow()
		{
			string integrityCheckRunTitle = LorraniaGUILanguage.GetGUIText("IntegrityCheckRun", "Title");
			IntegrityCheckRun integrityCheckRun = new IntegrityCheckRun();
			UIManager.ShowResizeDialog(integrityCheckRunTitle, integrityCheckRun, 720, 500);
		}

        /// <summary>
        /// Unlike the record editors, this returns the raw DialogResult and copies CopyModules into
        /// the out parameter whatever the user chose. Callers must test for DialogResult.OK before
        /// using copyModules, because after Cancel it still holds whatever value the control
        /// carried.
        /// </summary>
        public static DialogResult ShowItemCopyOptionDialog(out int copyModules)
        {
            string itemCopyOptionTitle = LorraniaGUILanguage.GetGUIText("ItemCopyOption", "Title");
            ItemCopyOption itemCopyOption = new ItemCopyOption();
            UIManager.ShowDialog(itemCopyOptionTitle, itemCopyOption, 240, 135);

            // Read after ShowDialog returns, so it reflects the state the control was left in when
            // the dialog closed, not its value at construction.
            copyModules = itemCopyOption.CopyModules;
            return itemCopyOption.DialogResult;
        }

		/// <summary>
		/// Fixed at 375 by 95, the same size as the party division editor. On OK the edited
		/// ItemDivision comes back from ReturnData; otherwise the result is null.
		/// </summary>
		public static ItemDivision ShowItemDivisionMaintenanceDialog(ItemDivision currentItemDivision)
		{
			ItemDivision itemDivision = null;
			string itemDivisionMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemDivisionMaintenance", "Title");
			ItemDivisionMaintenance itemDivisionMaintenance = new ItemDivisionMaintenance(currentItemDivision);
			UIManager.ShowDialog(itemDivisionMaintenanceTitle, itemDivisionMaintenance, 375, 95);
			if (itemDivisionMaintenance.DialogResult == DialogResult.OK)
			{
				itemDivision = itemDivisionMaintenance.ReturnData as ItemDivision;
			}
			return itemDivision;
		}

        /// <summary>
        /// Besides the kit being edited and its parent item, the control receives the kit
        /// collection itself. This method only forwards it, and any use of it happens inside
        /// ItemKitMaintenance. The kit returned on OK comes from ReturnData and is never compared
        /// here with the itemKit argument.
        /// </summary>
        public static ItemKit ShowItemKitMaintenanceDialog(ItemKit itemKit, Item item, System.Collections.ObjectModel.ObservableCollection<ItemKit> kitCollection)
        {
            ItemKit newItemKit = null;
            string itemKitMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemKitMaintenance", "Title");
            ItemKitMaintenance itemKitMaintenance = new ItemKitMaintenance(itemKit, item, kitCollection);
            UIManager.ShowDialog(itemKitMaintenanceTitle, itemKitMaintenance, 345, 175);
            if (itemKitMaintenance.DialogResult == DialogResult.OK)
            {
                newItemKit = itemKitMaintenance.ReturnData as ItemKit;
            }
            return newItemKit;
        }

		/// <summary>
		/// Same OK-or-null contract as the other editors, with both the substitution and its item
		/// passed in. The enum is written fully qualified here; it is the same DialogResult type
		/// the other methods use.
		/// </summary>
		public static ItemSubstitution ShowItemSubstituteMaintenance(ItemSubstitution itemSubstitution, Item item)
		{
			ItemSubstitution itemSubstitutionOut = null;
			string itemSubstitutionMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemSubstitutionMaintenance", "Title");
			ItemSubstituteMaintenance itemSubstitutionMaintenance = new ItemSubstituteMaintenance(itemSubstitution, item);
			UIManager.ShowDialog(itemSubstitutionMaintenanceTitle, itemSubstitutionMaintenance, 330, 105);
			if (itemSubstitutionMaintenance.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				itemSubstitutionOut = itemSubstitutionMaintenance.ReturnData as ItemSubstitution;
			}
			return itemSubstitutionOut;
		}

		/// <summary>
		/// At 540 by 390 this is one of the larger fixed dialogs. It takes the item vendor and its
		/// item and returns an ItemVendor from ReturnData on OK, null otherwise.
		/// </summary>
		public static ItemVendor ShowItemVendorCopyPartyPrice(ItemVendor itemVendor, Item item)
		{
			ItemVendor itemVendorOut = null;
			string itemVendorCopyPartyPriceTitle = LorraniaGUILanguage.GetGUIText("ItemVendorCopyPartyPrice", "Title");
			ItemVendorCopyPartyPrice itemVendorCopyPartyPrice = new ItemVendorCopyPartyPrice(itemVendor, item);
			UIManager.ShowDialog(itemVendorCopyPartyPriceTitle, itemVendorCopyPartyPrice, 540, 390);
			if (itemVendorCopyPartyPrice.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				itemVendorOut = itemVendorCopyPartyPrice.ReturnData as ItemVendor;
			}
			return itemVendorOut;
		}

		public static void ShowLocationMaintenanceWindow()
        {
            string locationMaintenanceTitle = LorraniaGUILanguage.GetGUIText("LocationMaintenance", "Title");
            LocationMaintenance locationMaintenance = new LocationMaintenance();
            UIManager.ShowDockWindow(locationMaintenanceTitle, locationMaintenance);
        }

        /// <summary>
        /// Same window pattern; the lookup table, type and value screens each use their own title
        /// section.
        /// </summary>
        public static void ShowLookupTableMaintenanceWindow()
        {
            string lookupTableMaintenanceTitle = LorraniaGUILanguage.GetGUIText("LookupTableMaintenance", "Title");
            LookupTableMaintenance lookupTableMaintenance = new LookupTableMaintenance();
            UIManager.ShowDockWindow(lookupTableMaintenanceTitle, lookupTableMaintenance);
        }

        public static void ShowLookupTableTypeMaintenanceWindow()
        {
            string lookupTableTypeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("LookupTableTypeMaintenance", "Title");
            LookupTableTypeMaintenance lookupTableTypeMaintenance = new LookupTableTypeMaintenance();
            UIManager.ShowDockWindow(lookupTableTypeMaintenanceTitle, lookupTableTypeMaintenance);
        }

        /// <summary>
        /// Dialog counterpart of the lookup table screens at 325 by 135. It returns the edited
        /// value on OK, or null on any other result or when ReturnData is not a LookupTableValue.
        /// </summary>
        public static LookupTableValue ShowLookupTableValueMaintenanceDialog(LookupTableValue currentLookupTableValue)
        {
            LookupTableValue lookupTableValue = null;
            string lookupTableValueMaintenanceTitle = LorraniaGUILanguage.GetGUIText("LookupTableValueMaintenance", "Title");
            LookupTableValueMaintenance lookupTableValueMaintenance = new LookupTableValueMaintenance(currentLookupTableValue);
            UIManager.ShowDialog(lookupTableValueMaintenanceTitle, lookupTableValueMaintenance, 325, 135);
            if (lookupTableValueMaintenance.DialogResult == DialogResult.OK)
            {
                lookupTableValue = lookupTableValueMaintenance.ReturnData as LookupTableValue;
            }
            return lookupTableValue;
        }

        /// <summary>
        /// Passes null as the current item, leaving ItemMaintenance to decide what to show when no
        /// item is given.
        /// </summary>
        public static void ShowItemMaintenanceWindow()
        {
            ShowItemMaintenanceWindow(null);
        }

        /// <summary>
        /// Always builds a new ItemMaintenance. An open one is reused only by ShowRecentItem, which
        /// calls this method only when it found no ItemMaintenance window to use.
        /// </summary>
        public static void ShowItemMaintenanceWindow(Item currentItem)
        {
            string itemMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemMaintenance", "Title");
            ItemMaintenance itemMaintenance = new ItemMaintenance(currentItem);
            UIManager.ShowDockWindow(itemMaintenanceTitle, itemMaintenance);
        }

        /// <summary>
        /// Keeps a single recent-items view in the right top dock group. The group is searched for
        /// a RecentView whose ControlTitle equals the localized title, and a match is refreshed
        /// rather than duplicated. For example, with three windows in the group and the match at
        /// index 1, index 0 is skipped, index 1 reloads its grid, the loop breaks, and no new view
        /// is created.
        /// </summary>
        public static void ShowItemMaintenanceRecentViewWindow()
        {
            bool recentViewWindowFound = false;
            string itemRecentViewTitle = LorraniaGUILanguage.GetGUIText("ItemRecentView", "Title");
			// Only the right top group is searched, so a RecentView sitting in any other group is
			// not found, and a new one would be added here.
			for (int i = 0; i < UIManager.RightTopDockWindowGroup.Items.Count; i++)
			{
				// Each item is read as a LorraniaDockWindow whose content is a RecentView, and
				// both are used without a null test. The loop therefore expects the group to hold
				// only windows of that kind.
				LorraniaDockWindow dockWindow = UIManager.RightTopDockWindowGroup.Items[i] as LorraniaDockWindow;
                RecentView recentView = dockWindow.Content as RecentView;
                // Matching is by localized title text rather than by type, so it holds only while
                // the view's ControlTitle and this lookup produce the same string.
                if (recentView.ControlTitle == itemRecentViewTitle)
                {
                    recentView.ReloadDataGrid();
                    recentViewWindowFound = true;
                    break;
                }
            }
            // Reached when the group is empty or when no title matched.
            if (!recentViewWindowFound)
            {
				// The first argument is passed to RecentView as it stands. The second registers
				// ShowRecentItem as the handler, so choosing an entry in the view leads into
				// ShowRecentItem with the chosen entity.
				RecentView recentView = new RecentView("013", new RecentView.ViewSelectedEventHandler(ShowRecentItem));
				UIManager.ShowRightTopDockWindow(itemRecentViewTitle, recentView);
            }
        }

        /// <summary>
        /// Handles a selection in the recent view. It prefers the selected window of the main dock
        /// group if that holds an ItemMaintenance, then the first ItemMaintenance among the group's
        /// items. Only when neither exists does it load the item again by Id and open a new
        /// maintenance window.
        /// </summary>
        private static void ShowRecentItem(BusinessEntityBase entity)
        {
            // The entity arrives as BusinessEntityBase and is narrowed with as, so any entity that
            // is not an Item becomes null here.
            Item item = entity as Item;
            bool itemWindowIsOpen = false;
			// SelectedDockWindow is cast with as, so a selected window of another type counts as
			// no selection and goes straight to the new-window path below.
			LorraniaDockWindow selectedDockWindow = UIManager.DockWindowGroup.SelectedDockWindow as LorraniaDockWindow;
			if (selectedDockWindow != null)
			{
				// A hidden selected window is made visible, and the group told to update, before
				// any type check. This happens even when the window turns out not to hold an item
				// editor.
				if (!selectedDockWindow.IsVisible)
				{
					selectedDockWindow.Visibility = System.Windows.Visibility.Visible;
					UIManager.DockWindowGroup.UpdateVisibility();
				}
				// Comparing GetType with typeof matches ItemMaintenance exactly, so a subclass of
				// it does not count and falls through to the search below.
				if (selectedDockWindow.Content.GetType() == typeof(ItemMaintenance))
				{
					itemWindowIsOpen = true;
					// The item opens in the already selected window, so selection and focus are
					// left as they are.
					OpenRecentItem(selectedDockWindow.Content as ItemMaintenance, item);
				}
				else
				{
					// The search reuses selectedDockWindow, so during and after the loop it refers
					// to the window being examined, not the one that was selected. Because of the
					// break, only the first matching window is used.
					for (int i = 0; i < UIManager.DockWindowGroup.Items.Count; i++)
					{
						selectedDockWindow = UIManager.DockWindowGroup.Items[i] as LorraniaDockWindow;
                        if (selectedDockWindow.Content.GetType() == typeof(ItemMaintenance))
						{
							itemWindowIsOpen = true;
							OpenRecentItem(selectedDockWindow.Content as ItemMaintenance, item);
                            // Selecting and focusing the found window brings it forward, since it
                            // was not the selected window when the search began.
                            selectedDockWindow.IsSelected = true;
							selectedDockWindow.FocusContent();
							break;
						}
					}
				}
			}
            // The flag is true only when an ItemMaintenance was found. It is set even if
            // OpenRecentItem then skipped a null item, in which case nothing new opens either.
            if (!itemWindowIsOpen)
            {
				// The new window gets the item fetched again through the item manager by its Id,
				// not the entity handed over by the recent view, so it starts from whatever
				// FindById returns.
				IItemManager itemManager = ManagerFactory.GetInstance().GetManager<IItemManager>();
                Item itemWithAllInformation = itemManager.FindById(item.Id);
                ShowItemMaintenanceWindow(itemWithAllInformation);
            }
        }

        /// <summary>
        /// Guards both arguments. When either is null it does nothing and reports nothing back, so
        /// callers cannot tell that no item was opened.
        /// </summary>
        private static void OpenRecentItem(ItemMaintenance itemWindow, Item item)
        {
            if (itemWindow != null && item != null)
            {
                itemWindow.OpenItem(item);
            }
        }

        public static void ShowItemClassMaintenanceWindow()
        {
            string itemClassMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemClassMaintenance", "Title");
            ItemClassMaintenance itemClassMaintenance = new ItemClassMaintenance();
            UIManager.ShowDockWindow(itemClassMaintenanceTitle, itemClassMaintenance);
        }

        public static void ShowItemNumberMaintenanceWindow()
        {
            string itemNumberMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemNumberMaintenance", "Title");
            ItemNumberMaintenance itemNumberMaintenance = new ItemNumberMaintenance();
            UIManager.ShowDockWindow(itemNumberMaintenanceTitle, itemNumberMaintenance);
        }

		public static void ShowItemPackagingMaintenanceWindow()
		{
			string itemPackagingMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ItemPackagingMaintenance", "Title");
			ItemPackagingMaintenance itempackagingMaintenance = new ItemPackagingMaintenance();
			UIManager.ShowDockWindow(itemPackagingMaintenanceTitle, itempackagingMaintenance);
		}

        /// <summary>
        /// At 860 by 565 this is the largest fixed-size dialog in the file. The work center is
        /// passed along with the machine, and on OK the edited machine comes back from ReturnData.
        /// </summary>
        public static Machine ShowMachineMaintenanceDialog(Machine currentMachine, WorkCenter currentWorkCenter)
        {
            Machine machine = null;
            string machineMaintenanceTitle = LorraniaGUILanguage.GetGUIText("MachineMaintenance", "Title");
            MachineMaintenance machineMaintenance = new MachineMaintenance(currentMachine, currentWorkCenter);
            UIManager.ShowDialog(machineMaintenanceTitle, machineMaintenance, 860, 565);
            if (machineMaintenance.DialogResult == DialogResult.OK)
            {
                machine = machineMaintenance.ReturnData as Machine;
            }
            return machine;
        }

        /// <summary>
        /// The fixed asset is edited with its machine as context; it returns the FixedAsset on OK
        /// and null for any other result.
        /// </summary>
        public static FixedAsset ShowMachineFixedAssetMaintenanceDialog(FixedAsset currentFixedAsset, Machine currentMachine)
        {
            FixedAsset fixedAsset = null;
            string machineFixedAssetMaintenanceTitle = LorraniaGUILanguage.GetGUIText("MachineFixedAssetMaintenance", "Title");
            MachineFixedAssetMaintenance machineFixedAssetMaintenance = new MachineFixedAssetMaintenance(currentFixedAsset, currentMachine);
            UIManager.ShowDialog(machineFixedAssetMaintenanceTitle, machineFixedAssetMaintenance, 505, 395);
            if (machineFixedAssetMaintenance.DialogResult == DialogResult.OK)
            {
                fixedAsset = machineFixedAssetMaintenance.ReturnData as FixedAsset;
            }
            return fixedAsset;
        }

        /// <summary>
        /// Only the spare part is passed in, with no parent machine, at 340 by 90.
        /// </summary>
        public static SparePart ShowMachineSparePartMaintenanceDialog(SparePart currentSparePart)
        {
            SparePart sparePart = null;
            string machineSparePartMaintenanceTitle = LorraniaGUILanguage.GetGUIText("MachineSparePartMaintenance", "Title");
            MachineSparePartMaintenance machineSparePartMaintenance = new MachineSparePartMaintenance(currentSparePart);
            UIManager.ShowDialog(machineSparePartMaintenanceTitle, machineSparePartMaintenance, 340, 90);
            if (machineSparePartMaintenance.DialogResult == DialogResult.OK)
            {
                sparePart = machineSparePartMaintenance.ReturnData as SparePart;
            }
            return sparePart;
        }

		public static void ShowMachineSetupMaintenanceWindow()
		{
			string machineSetupMaintenanceTitle = LorraniaGUILanguage.GetGUIText("MachineSetupMaintenance", "Title");
			MachineSetupMaintenance machineSetupMaintenance = new MachineSetupMaintenance();
			UIManager.ShowDockWindow(machineSetupMaintenanceTitle, machineSetupMaintenance);
		}

		/// <summary>
		/// Returns from each branch directly instead of through a local, but the contract matches
		/// the other editors: the moved machine on OK, and null on any other result or when
		/// ReturnData is not a Machine.
		/// </summary>
		public static Machine ShowMoveMachineDialog(WorkCenter currentWorkCenter, Machine machine)
        {
            string title = LorraniaGUILanguage.GetGUIText("MoveMachineMaintenance", "Title");
			MoveMachineMaintenance moveMachineMaintenance = new MoveMachineMaintenance(currentWorkCenter, machine);
            UIManager.ShowDialog(title, moveMachineMaintenance, 360, 160);
            if (moveMachineMaintenance.DialogResult == DialogResult.OK)
            {
                return moveMachineMaintenance.ReturnData as Machine;
            }
            else
            {
                return null;
            }
        }

		public static void ShowOperationFormulaMaintenanceWindow()
		{
			string operationFormulaMaintenanceTitle = LorraniaGUILanguage.GetGUIText("OperationFormulaMaintenance", "Title");
			OperationFormulaMaintenance operationFormulaMaintenance = new OperationFormulaMaintenance();
			UIManager.ShowDockWindow(operationFormulaMaintenanceTitle, operationFormulaMaintenance);
		}

		/// <summary>
		/// The formula variable is edited with its formula passed in as well, at 365 by 255, under
		/// the OK-or-null rule.
		/// </summary>
		public static OperationFormulaVariable ShowOperationFormulaVariableMaintenanceDialog(OperationFormulaVariable currentOperationFormulaVariable, OperationFormula currentOperationFormula)
		{
			OperationFormulaVariable operationFormulaVariable = null;
			string operationFormulaVariableMaintenanceTitle = LorraniaGUILanguage.GetGUIText("OperationFormulaVariableMaintenance", "Title");
			OperationFormulaVariableMaintenance operationFormulaVariableMaintenance = new OperationFormulaVariableMaintenance(currentOperationFormulaVariable, currentOperationFormula);
			UIManager.ShowDialog(operationFormulaVariableMaintenanceTitle, operationFormulaVariableMaintenance, 365, 255);
			if (operationFormulaVariableMaintenance.DialogResult == DialogResult.OK)
			{
				operationFormulaVariable = operationFormulaVariableMaintenance.ReturnData as OperationFormulaVariable;
			}
			return operationFormulaVariable;
		}

		public static void ShowOperationMaintenanceWindow()
		{
			string operationMaintenanceTitle = LorraniaGUILanguage.GetGUIText("OperationMaintenance", "Title");
			OperationMaintenance operationMaintenance = new OperationMaintenance();
			UIManager.ShowDockWindow(operationMaintenanceTitle, operationMaintenance);
		}

		public static void ShowOrganizationMaintenanceWindow()
        {
            string organizationMaintenanceTitle = LorraniaGUILanguage.GetGUIText("OrganizationMaintenance", "Title");
            OrganizationMaintenance organizationMaintenance = new OrganizationMaintenance();
            UIManager.ShowDockWindow(organizationMaintenanceTitle, organizationMaintenance);
        }

        /// <summary>
        /// Overload that opens the party screen with no current party; the null goes straight into
        /// the PartyMaintenance constructor.
        /// </summary>
        public static void ShowPartyMaintenanceWindow()
        {
            ShowPartyMaintenanceWindow(null);
        }

        public static void ShowPartyMaintenanceWindow(Party currentParty)
        {
            string partyMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PartyMaintenance", "Title");
            PartyMaintenance partyMaintenance = new PartyMaintenance(currentParty);
            UIManager.ShowDockWindow(partyMaintenanceTitle, partyMaintenance);
        }

        /// <summary>
        /// Parameterless overloads like this one pass null as the current record, so the control
        /// receives no existing buyer; the return value still follows the OK-or-null rule.
        /// </summary>
        public static PartyBuyer ShowPartyBuyerMaintenanceDialog()
        {
            return ShowPartyBuyerMaintenanceDialog(null);
        }

        public static PartyBuyer ShowPartyBuyerMaintenanceDialog(PartyBuyer currentPartyBuyer)
        {
            PartyBuyer partyBuyer = null;
            string partyBuyerMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PartyBuyerMaintenance", "Title");
            PartyBuyerMaintenance partyBuyerMaintenance = new PartyBuyerMaintenance(currentPartyBuyer);
            UIManager.ShowDialog(partyBuyerMaintenanceTitle, partyBuyerMaintenance, 325, 165);
            if (partyBuyerMaintenance.DialogResult == DialogResult.OK)
            {
                partyBuyer = partyBuyerMaintenance.ReturnData as PartyBuyer;
            }
            return partyBuyer;
        }

        public static PartyCustomerGroup ShowPartyCustomerGroupMaintenanceDialog()
        {
            return ShowPartyCustomerGroupMaintenanceDialog(null);
        }

        /// <summary>
        /// Same dialog pattern at 350 by 95, reached with null from the parameterless overload
        /// above.
        /// </summary>
        public static PartyCustomerGroup ShowPartyCustomerGroupMaintenanceDialog(PartyCustomerGroup currentPartyCustomerGroup)
        {
            PartyCustomerGroup partyCustomerGroup = null;
            string partyCustomerGroupMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PartyCustomerGroupMaintenance", "Title");
            PartyCustomerGroupMaintenance partyCustomerGroupMaintenance = new PartyCustomerGroupMaintenance(currentPartyCustomerGroup);
            UIManager.ShowDialog(partyCustomerGroupMaintenanceTitle, partyCustomerGroupMaintenance, 350, 95);
            if (partyCustomerGroupMaintenance.DialogResult == DialogResult.OK)
            {
                partyCustomerGroup = partyCustomerGroupMaintenance.ReturnData as PartyCustomerGroup;
            }
            return partyCustomerGroup;
        }

		/// <summary>
		/// Mirrors the item division editor, at the same 375 by 95 size.
		/// </summary>
		public static PartyDivision ShowPartyDivisionMaintenanceDialog(PartyDivision currentPartyDivision)
		{
			PartyDivision partyDivision = null;
			string partyDivisionMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PartyDivisionMaintenance", "Title");
			PartyDivisionMaintenance partyDivisionMaintenance = new PartyDivisionMaintenance(currentPartyDivision);
			UIManager.ShowDialog(partyDivisionMaintenanceTitle, partyDivisionMaintenance, 375, 95);
			if (partyDivisionMaintenance.DialogResult == DialogResult.OK)
			{
				partyDivision = partyDivisionMaintenance.ReturnData as PartyDivision;
			}
			return partyDivision;
		}

        public static PartySalesperson ShowPartySalespersonMaintenanceDialog()
        {
            return ShowPartySalespersonMaintenanceDialog(null);
        }

        /// <summary>
        /// Same dialog pattern at 330 by 165; the parameterless overload above supplies null.
        /// </summary>
        public static PartySalesperson ShowPartySalespersonMaintenanceDialog(PartySalesperson currentPartySalesperson)
        {
            PartySalesperson partySalesperson = null;
            string partySalespersonMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PartySalespersonMaintenance", "Title");
            PartySalespersonMaintenance partySalespersonMaintenance = new PartySalespersonMaintenance(currentPartySalesperson);
            UIManager.ShowDialog(partySalespersonMaintenanceTitle, partySalespersonMaintenance, 330, 165);
            if (partySalespersonMaintenance.DialogResult == DialogResult.OK)
            {
                partySalesperson = partySalespersonMaintenance.ReturnData as PartySalesperson;
            }
            return partySalesperson;
        }

		/// <summary>
		/// The parent party is forwarded alongside the supplier record, and the parameter keeps its
		/// capitalised name ParentParty.
		/// </summary>
		public static PartySupplier ShowPartySupplierMaintenanceDialog(PartySupplier currentPartySupplier, Party ParentParty)
		{
			PartySupplier partySupplier = null;
			string partySupplierMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PartySupplierMaintenance", "Title");
			PartySupplierMaintenance partySupplierMaintenance = new PartySupplierMaintenance(currentPartySupplier, ParentParty);
			UIManager.ShowDialog(partySupplierMaintenanceTitle, partySupplierMaintenance, 480, 255);
			if (partySupplierMaintenance.DialogResult == DialogResult.OK)
			{
				partySupplier = partySupplierMaintenance.ReturnData as PartySupplier;
			}
			return partySupplier;
		}

		public static void ShowPaymentMethodMaintenanceWindow()
		{
			string paymentMethodMaintenanceTitle = LorraniaGUILanguage.GetGUIText("PaymentMethodMaintenance", "Title");
			PaymentMethodMaintenance paymentMethodMaintenance = new PaymentMethodMaintenance();
			UIManager.ShowDockWindow(paymentMethodMaintenanceTitle, paymentMethodMaintenance);
		}

        public static void ShowProjectMaintenanceWindow()
        {
            string projectMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ProjectMaintenance", "Title");
            ProjectMaintenance projectMaintenance = new ProjectMaintenance();
            UIManager.ShowDockWindow(projectMaintenanceTitle, projectMaintenance);
        }

        /// <summary>
        /// The project dialogs read WorkingData instead of ReturnData and take their size from the
        /// ProjectDetailControl constants. Resizing them means changing WINDOW_WIDTH and
        /// WINDOW_HEIGHT there, not numbers here.
        /// </summary>
        public static Project ShowProjectCreateDialog()
        {
            Project project = null;
            string projectDetailControlTitle = LorraniaGUILanguage.GetGUIText("ProjectDetailControl", "CreateTitle");
            ProjectDetailControl projectDetailControl = new ProjectDetailControl();
            UIManager.ShowDialog(projectDetailControlTitle, projectDetailControl, ProjectDetailControl.WINDOW_WIDTH, ProjectDetailControl.WINDOW_HEIGHT);
            if (projectDetailControl.DialogResult == DialogResult.OK)
            {
                project = projectDetailControl.WorkingData as Project;
            }
            return project;
        }

        /// <summary>
        /// Same as the parameterless create dialog, except that the chosen ProjectStatus is handed
        /// to the control's constructor.
        /// </summary>
        public static Project ShowProjectCreateDialog(ProjectStatus projectStatus)
        {
            Project project = null;
            string projectDetailControlTitle = LorraniaGUILanguage.GetGUIText("ProjectDetailControl", "CreateTitle");
            ProjectDetailControl projectDetailControl = new ProjectDetailControl(projectStatus);
            UIManager.ShowDialog(projectDetailControlTitle, projectDetailControl, ProjectDetailControl.WINDOW_WIDTH, ProjectDetailControl.WINDOW_HEIGHT);
            if (projectDetailControl.DialogResult == DialogResult.OK)
            {
                project = projectDetailControl.WorkingData as Project;
            }
            return project;
        }

        /// <summary>
        /// A null project returns null before any title is looked up or control built, so no dialog
        /// appears.
        /// </summary>
        public static Project ShowProjectEditDialog(Project project)
        {
            if (project == null)
                return null;

            Project newProject = null;
            string projectDetailControlTitle = LorraniaGUILanguage.GetGUIText("ProjectDetailControl", "EditTitle");
            ProjectDetailControl projectDetailControl = new ProjectDetailControl();
            // Assigned before ShowDialog, so the control already holds the project when the dialog
            // opens. The EditTitle key is what separates this from the create dialogs, which use
            // the same control.
            projectDetailControl.WorkingData = project;
            UIManager.ShowDialog(projectDetailControlTitle, projectDetailControl, ProjectDetailControl.WINDOW_WIDTH, ProjectDetailControl.WINDOW_HEIGHT);
            // On any result other than OK the method returns null rather than the project it was
            // given, so callers keep their own reference when nothing was confirmed.
            if (projectDetailControl.DialogResult == DialogResult.OK)
            {
                newProject = projectDetailControl.WorkingData as Project;
            }
            return newProject;
        }

        /// <summary>
        /// Reuses ProjectMaintenance, the same control as the docked project screen, inside a
        /// dialog. IsSearchControl is set before ShowDialog so the flag is in place when the dialog
        /// opens, and on OK the control's WorkingData is returned as the chosen project.
        /// </summary>
        public static Project ShowProjectSearchDialog()
        {
            Project project = null;
            // The SearchTitle key keeps this dialog's title apart from the docked screen, which
            // reads Title from the same section.
            string projectMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ProjectMaintenance", "SearchTitle");
            ProjectMaintenance projectMaintenance = new ProjectMaintenance();
            projectMaintenance.IsSearchControl = true;
            UIManager.ShowDialog(projectMaintenanceTitle, projectMaintenance, ProjectMaintenance.WINDOW_WIDTH, ProjectMaintenance.WINDOW_HEIGHT);
            if (projectMaintenance.DialogResult == DialogResult.OK)
            {
                project = projectMaintenance.WorkingData as Project;
            }
            return project;
        }

		public static void ShowRejectionTypeMaintenanceWindow()
		{
			string rejectionTypeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("RejectionTypeMaintenance", "Title");
			RejectionTypeMaintenance rejectionTypeMaintenance = new RejectionTypeMaintenance();
			UIManager.ShowDockWindow(rejectionTypeMaintenanceTitle, rejectionTypeMaintenance);
		}

        public static void ShowSecurityMaintenanceWindow()
        {
            string securityMaintenanceTitle = LorraniaGUILanguage.GetGUIText("SecurityMaintenance", "Title");
            SecurityMaintenance securityMaintenance = new SecurityMaintenance();
            UIManager.ShowDockWindow(securityMaintenanceTitle, securityMaintenance);
        }

        public static void ShowSalesTaxMaintenanceWindow()
        {
            string salesTaxMaintenanceTitle = LorraniaGUILanguage.GetGUIText("SalesTaxMaintenance", "Title");
            SalesTaxMaintenance salesTaxMaintenance = new SalesTaxMaintenance();
            UIManager.ShowDockWindow(salesTaxMaintenanceTitle, salesTaxMaintenance);
        }

        public static void ShowTermMaintenanceWindow()
        {
            string termMaintenanceTitle = LorraniaGUILanguage.GetGUIText("TermMaintenance", "Title");
            TermMaintenance termMaintenance = new TermMaintenance();
            UIManager.ShowDockWindow(termMaintenanceTitle, termMaintenance);
        }

        public static void ShowTrackingCommentMaintenanceWindow()
        {
            string trackingCommentMaintenanceTitle = LorraniaGUILanguage.GetGUIText("TrackingCommentMaintenance", "Title");
            TrackingCommentMaintenance trackingCommentMaintenance = new TrackingCommentMaintenance();
            UIManager.ShowDockWindow(trackingCommentMaintenanceTitle, trackingCommentMaintenance);
        }

        public static void ShowUnitOfMeasureMaintenanceWindow()
        {
            string unitOfMeasureMaintenanceTitle = LorraniaGUILanguage.GetGUIText("UnitOfMeasureMaintenance", "Title");
            UnitOfMeasureMaintenance unitOfMeasureMaintenance = new UnitOfMeasureMaintenance();
            UIManager.ShowDockWindow(unitOfMeasureMaintenanceTitle, unitOfMeasureMaintenance);
        }

        public static void ShowUnitOfMeasureSetMaintenanceWindow()
        {
            string unitOfMeasureSetMaintenanceTitle = LorraniaGUILanguage.GetGUIText("UnitOfMeasureSetMaintenance", "Title");
            UnitOfMeasureSetMaintenance unitOfMeasureSetMaintenance = new UnitOfMeasureSetMaintenance();
            UIManager.ShowDockWindow(unitOfMeasureSetMaintenanceTitle, unitOfMeasureSetMaintenance);
        }

        public static UserDivision ShowUserDivisionMaintenanceDialog()
        {
            return ShowUserDivisionMaintenanceDialog(null);
        }

        /// <summary>
        /// Same dialog pattern at 350 by 160; the parameterless overload above supplies null.
        /// </summary>
        public static UserDivision ShowUserDivisionMaintenanceDialog(UserDivision currentUserDivision)
        {
            UserDivision userDivision = null;
            string userDivisionMaintenanceTitle = LorraniaGUILanguage.GetGUIText("UserDivisionMaintenance", "Title");
            UserDivisionMaintenance userDivisionMaintenance = new UserDivisionMaintenance(currentUserDivision);
            UIManager.ShowDialog(userDivisionMaintenanceTitle, userDivisionMaintenance, 350, 160);
            if (userDivisionMaintenance.DialogResult == DialogResult.OK)
            {
                userDivision = userDivisionMaintenance.ReturnData as UserDivision;
            }
            return userDivision;
        }

		public static void ShowUserMaintenanceWindow()
        {
            ShowUserMaintenanceWindow(null);
        }

        /// <summary>
        /// The user is passed straight to UserMaintenance, including the null supplied by the
        /// parameterless overload.
        /// </summary>
        public static void ShowUserMaintenanceWindow(User user)
        {
            string userMaintenanceTitle = LorraniaGUILanguage.GetGUIText("UserMaintenance", "Title");
			UserMaintenance userMaintenance = new UserMaintenance(user);
            UIManager.ShowDockWindow(userMaintenanceTitle, userMaintenance);
        }

		public static void ShowWorkCenterMaintenanceWindow()
		{
			// Like the bulletin screen, this takes its title from the shared Common section
			// instead of a section of its own.
			string workCenterMaintenanceTitle = LorraniaGUILanguage.GetGUIText("Common", "WorkCenter");
			WorkCenterMaintenance workCenterMaintenance = new WorkCenterMaintenance();
			UIManager.ShowDockWindow(workCenterMaintenanceTitle, workCenterMaintenance);
		}

		public static WorkCenterEmployee ShowWorkCenterEmployeeMaintenanceDialog()
		{
			return ShowWorkCenterEmployeeMaintenanceDialog(null);
		}

		/// <summary>
		/// Same dialog pattern at 350 by 135, with the parameterless overload above passing null.
		/// </summary>
		public static WorkCenterEmployee ShowWorkCenterEmployeeMaintenanceDialog(WorkCenterEmployee currentWorkCenterEmployee)
		{
			WorkCenterEmployee workCenterEmployee = null;
			string workCenterEmployeeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("WorkCenterEmployeeMaintenance", "Title");
			WorkCenterEmployeeMaintenance workCenterEmployeeMaintenance = new WorkCenterEmployeeMaintenance(currentWorkCenterEmployee);
			UIManager.ShowDialog(workCenterEmployeeMaintenanceTitle, workCenterEmployeeMaintenance, 350, 135);
			if (workCenterEmployeeMaintenance.DialogResult == DialogResult.OK)
			{
				workCenterEmployee = workCenterEmployeeMaintenance.ReturnData as WorkCenterEmployee;
			}
			return workCenterEmployee;
		}

		/// <summary>
		/// Same contract as the item copy option dialog, at 220 by 125: the raw DialogResult is
		/// returned, and copyModules is filled whatever that result is.
		/// </summary>
		public static DialogResult ShowWorkCenterCopyOptionDialog(out int copyModules)
		{
			string workCenterCopyOptionTitle = LorraniaGUILanguage.GetGUIText("WorkCenterCopyOption", "Title");
			WorkCenterCopyOption workCenterCopyOption = new WorkCenterCopyOption();
			UIManager.ShowDialog(workCenterCopyOptionTitle, workCenterCopyOption, 220, 125);

			copyModules = workCenterCopyOption.CopyModules;
			return workCenterCopyOption.DialogResult;
		}

        public static void ShowReportMaintenanceWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("ReportMaintenance", "Title");
            ReportMaintenance reportMaintenance = new ReportMaintenance();
            UIManager.ShowDockWindow(title, reportMaintenance);
        }

        public static void ShowReportGroupMaintenanceWindow()
        {
            string title = LorraniaGUILanguage.GetGUIText("ReportGroupMaintenance", "Title");
            ReportGroupMaintenance reportGroupMaintenance = new ReportGroupMaintenance();
            UIManager.ShowDockWindow(title, reportGroupMaintenance);
        }

        public static ReportType ShowReportTypeMaintenanceDialog()
        {
            return ShowReportTypeMaintenanceDialog(null);
        }

        /// <summary>
        /// Dialog counterpart of the report screens at 305 by 130. It returns the edited ReportType
        /// on OK and null otherwise.
        /// </summary>
        public static ReportType ShowReportTypeMaintenanceDialog(ReportType currentReportType)
        {
            ReportType reportType = null;
            string reportTypeMaintenanceTitle = LorraniaGUILanguage.GetGUIText("ReportTypeMaintenance", "Title");
            ReportTypeMaintenance reportTypeMaintenance = new ReportTypeMaintenance(currentReportType);
            UIManager.ShowDialog(reportTypeMaintenanceTitle, reportTypeMaintenance, 305, 130);
            if (reportTypeMaintenance.DialogResult == DialogResult.OK)
            {
                reportType = reportTypeMaintenance.ReturnData as ReportType;
            }
            return reportType;
        }

        #endregion

        #region Export Dialog

        /// <summary>
        /// Both export methods build a QBSyncPODialogUserControl from their list and size the
        /// dialog from the control's own Width and Height, plus 20 and 50. The casts truncate, so a
        /// control 400.6 wide and 300.2 high gives a dialog of 420 by 350. Nothing is read back
        /// once the dialog closes.
        /// </summary>
        public static void ShowGeneralLedgerExportDialog(List<GeneralLedgerAccount> listToExport)
        {
            // The title comes from the ImportTitle entry of the ImportExport section, the same
            // entry the sales tax export uses below.
            string exportTitle = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");
            QBSyncPODialogUserControl exportDialog = new QBSyncPODialogUserControl(listToExport);
            UIManager.ShowDialog(exportTitle, exportDialog, (int)exportDialog.Width + 20, (int)exportDialog.Height + 50);
        }

        /// <summary>
        /// Identical to the general ledger export apart from the element type of the list, which
        /// the control's constructor accepts as well.
        /// </summary>
        public static void ShowSaleTaxExportDialog(List<SalesTax> listToExport)
        {
            string exportTitle = LorraniaGUILanguage.GetGUIText("ImportExport", "ImportTitle");
            QBSyncPODialogUserControl exportDialog = new QBSyncPODialogUserControl(listToExport);
            UIManager.ShowDialog(exportTitle, exportDialog, (int)exportDialog.Width + 20, (int)exportDialog.Height + 50);
        }
        #endregion
    }
}
