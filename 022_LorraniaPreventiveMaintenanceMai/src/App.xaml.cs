/*
 * Starts the preventive maintenance desktop application and handles its errors. App_Startup
 * initializes the client libraries, loads the shared theme and configures logging. It exits early
 * when the user preferences file is absent; otherwise it creates a named mutex, checks the
 * database version and opens the main window. Startup exceptions and unhandled dispatcher
 * exceptions both go to ProcessException, which reports the error and closes the application.
 * initializeCaching runs a batch of lookups on a background thread and discards their results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Lorrania.Client.UIManager;
using Lorrania.Client.Util;
using CysaVio;
using Lorrania.Services.Cache;

namespace Lorrania.PreventiveMaintenanceMain
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App
	{
		/// <summary>
		/// App Start - called by main application when this app instance 
		/// is started.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void App_Startup(object sender, StartupEventArgs e)
		{
			// Subscribed before the try block so that exceptions raised on the dispatcher after
			// startup returns also reach ProcessException.
			this.DispatcherUnhandledException += App_DispatcherUnhandledException;
			try
			{
				ZalteVex.Initialize(true, e);
				LorraniaUI.Initialize();
				LorraniaUI.InitializePreventiveMaintenance();
				// The theme dictionary is loaded from the Lorrania.Client assembly and kept on
				// UIManager. Assigning it to this.Resources lets windows opened later resolve its
				// styles.
				UIManager.CurrentResourceDictionary = (ResourceDictionary)LoadComponent(new Uri("/Lorrania.Client;component/Themes/Normal.xaml", UriKind.Relative));
				this.Resources = UIManager.CurrentResourceDictionary;
				// With no arguments, log4net reads its settings from the application's
				// configuration file.
				log4net.Config.XmlConfigurator.Configure();
				// Without the preferences file nothing further runs: SetTrailConnectionSetup is
				// called and Environment.Exit(0) ends the process immediately.
				if (!File.Exists(ZalteVex.FILE_USER_PREFERENCES_PATH))
				{
					Util.SetTrailConnectionSetup(8);
					System.Environment.Exit(0);
				}
				// False means the caller does not take initial ownership, and the returned handle
				// is not checked, so this call does not block another instance.
				App.CreateMutex(App.ipMutexAttr, false, "LorraniaMaintenanceMutex");
				ZalteVexDataUtil.CheckDatabaseVersion(1);
				// Show is called before Initialize, so the window is already visible while it
				// initializes.
				PreventiveMaintenanceMain preventiveMaintenanceMain = new PreventiveMaintenanceMain();
				preventiveMaintenanceMain.Show();
				preventiveMaintenanceMain.Initialize();
			}
			catch (Exception ex)
			{
				// Any failure in the startup sequence ends here, and ProcessException closes the
				// application afterwards.
				this.ProcessException(ex);
			}
		}

		/// <summary>
		/// Method for handling unhandled exceptions.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			ProcessException(e.Exception);
			// Marking the exception handled stops WPF's default crash behaviour; the application
			// is still closed by ProcessException.
			e.Handled = true;
		}

		/// <summary>
		/// Exception processing method.
		/// </summary>
		/// <param name="ex"></param>
		private void ProcessException(Exception ex)
		{
			// The flag makes sure only one message box is shown: either the connection-error text
			// or the generic one.
			Boolean wasSqlEx = false;

			// ask to run db setup if error is database connection error
			if(!ZalteVex.DEBUG && ex.GetType() == typeof(System.Data.SqlClient.SqlException))
			{
				System.Data.SqlClient.SqlException sqlEx = ex as System.Data.SqlClient.SqlException;
				if (Lorrania.Client.Util.Util.IsConnectionError(sqlEx))
				{
					String exString = ex.ToString();
					// Long exception text is truncated for the dialog. For example, a
					// 350-character string becomes its first 200 characters plus "...", which is
					// 203 characters.
					if(ex.ToString().Length > 200)
					{
						exString = ex.ToString().Substring(0, 200) + "...";
					}
					MessageBox.Show("Cannot initialize program! \nDatabase connection error: \n\n" + exString,
						"Error", MessageBoxButton.OK, MessageBoxImage.Error);
					// The setup offer comes only after the user has dismissed the error message.
					RunDBSetupYesNoDialog();
					wasSqlEx = true;
				}
			}

			if(!wasSqlEx)
			{
				MessageBox.Show(String.Format("Exception: {0}", ex.ToString()),
				                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}

			// Reached on every path, including after the database setup app is run, so processing
			// any exception always ends the application.
			UIManager.CloseApplication();
		}

		/// <summary>
		/// Displays a yes/no dialog, asking to run the database connection setup app
		/// </summary>
		private void RunDBSetupYesNoDialog()
		{
			// No is the default button, so setup runs only when the user explicitly picks Yes.
			if (MessageBox.Show("Run Database Connection Setup?", "Setup", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
			{
				ZalteVex.RunDBConnectionSetupApp();
			}
		}


		
		/// <summary>
		/// Now returns an unlocked mutex, to enable multiple instances of program
		/// </summary>
		/// <param name="lpMutexAttributes"></param>
		/// <param name="bInitialOwner"></param>
		/// <param name="lpName"></param>
		/// <returns></returns>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool bInitialOwner, string lpName);

		
		/// <summary>
		/// An IntPtr of zero is passed as lpMutexAttributes, which Win32 treats as a null
		/// attributes pointer.
		/// </summary>
		public static IntPtr ipMutexAttr = new IntPtr(0);

		/// <summary>
		/// Starts a background thread that calls manager lookups and enumerates CachedData lists.
		/// Every result is discarded, so each call is made only for its side effects.
		/// </summary>
		private void initializeCaching()
		{
			// IsBackground is true, so this thread does not keep the process alive when the
			// application closes.
			new Thread(() =>
			{

				// The arguments 1, 0 and "xxxx" are fixed values, and nothing reads what these
				// calls return.
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemInventoryLocationManager>().FindByItemId(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemVendorManager>().FindByItemId(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemCatalogCategoryManager>().FindByItemId(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IItemDivisionManager>().FindByItemId(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IMachineMaintenanceScheduleManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IMachineMaintenanceScheduleManager>().FindAll();
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IMachineMaintenanceRequiredItemManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IMachineMaintenanceCycleTypeManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IMachineMaintenanceCycleTypeManager>().FindByCode("xxxx");
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IMachineMaintenanceRequiredItemManager>().FindByMachineMaintenanceScheduleId(0);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IAddressManager>().FindFirstBillingAddressByPartyId(0);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IAddressManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IAddressManager>().FindByPartyId(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IOperationManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IPartyManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IPartyManager>().FindDefaultBuyerByPartyId(0);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IWorkCenterManager>().FindById(1);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IUserManager>().FindById(0);
				Services.ManagerFactory.GetInstance().GetManager<Services.Maintenance.Service.IModuleManager>().FindByCode("xxxx");

				// Where with Id == 0 must enumerate the whole CachedData list, which forces each
				// list property to be read. The copied lists are then dropped.
				new List<BusinessObjects.CalculationType>(CachedData.CalculationTypeList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.CalculationType>(CachedData.CalculationTypeList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.Commodity>(CachedData.CommodityList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.GeneralLedgerAccount>(CachedData.GeneralLedgerAccountList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.ItemClass>(CachedData.ItemClassList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.ItemNumber>(CachedData.ItemNumberList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.Party>(CachedData.PartyFromCurrentDivisionList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.UnitOfMeasureSet>(CachedData.UnitOfMeasureSetList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.ItemPackaging>(CachedData.ItemPackagingList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.User>(CachedData.UserFromCurrentDivisionList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.PriceType>(CachedData.PriceTypeList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.ReorderPolicy>(CachedData.ReorderPolicyList.Where(c => c.Id == 0)).ToList();
				new List<BusinessObjects.ItemType>(CachedData.ItemTypeList.Where(c => c.Id == 0)).ToList();

			}){Priority = ThreadPriority.Normal, IsBackground = true}.Start();
		}


	}
}
