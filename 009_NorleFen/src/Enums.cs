/*
 * Shared declarations: callbacks that supply the application type, the UI object and progress
 * meters, a tolerance constant, application-type and event codes, and contracts for external
 * tools, machines, progress meters and chart rendering.
 */
namespace NorleFen
{
	public delegate MEntAppType GetAppTypeCallback();
	public delegate IEnterpriseUI GetUIObjectCallback();
	/// <summary>
	/// Callers may pass only the message; max defaults to 100, step to 1 and the owner window to
	/// none.
	/// </summary>
	public delegate IProgressMeter GetProgressMeterCallback(string msg, double max = 100.0, double step = 1.0, System.Windows.Window owner = null);

	internal static class Globals
	{
		public const double EPSILON = 0.00001;
	}

	/// <summary>
	/// Each member has an explicit value, so reordering members leaves the stored numbers
	/// unchanged.
	/// </summary>
	public enum MEntAppType : int
	{
		None = 0,
		Enterprise = 1,
		Operator = 2,
		SW = 3,
		Catalog = 4,
		Handler = 5,
		Simulator = 6,
		MetaWorks = 7,
		MetaCAM = 8,
		DrameTecApp = 9,
		EnterpriseLite=10
	}

    /// <summary>Kinds of MacSheetDatas rows, kept in their Version column.</summary>
    public enum MacDataType : short
    {
        Sheet = 1,
    }

    public enum HEvent : short
    {
        SheetProduced=1,
        PartRejected=2,
    }

	public interface IExternalTool
	{
		string Name
		{ get; }
		string Description
		{ get; }
		bool IsInstalled
		{ get; }
		bool Install();
		bool Uninstall();
	}

	public interface IMachine
	{
		short ID
		{ get; }
		string Fullname
		{ get; }
		float RunningCost
		{ get; }
		bool Active
		{ get; }
	}

	public interface IProgressMeter : System.IDisposable
    {
        bool CanClose{set;}
        void Step(string msg="", bool iError=false);
        void Step(string msg, double value, bool iError);
        bool IsClosed { get; }
        event System.EventHandler Close;
    }
	
	public interface IEnterpriseUI
	{
		/// <summary>
		/// Chart sizes default to 280 by 280 and results come back as raw bytes; the machine
		/// argument is optional.
		/// </summary>
		byte[] GetShopFloorChart(ShopFloorCharts chart, IMachine mac = null, double width = 280.0, double height = 280.0);
		string[] GetGelleryChartNames();
		byte[] GetGalleryChart(int n, double width = 280.0, double height = 280.0);
		byte[] GetDocumentThumbnail(int id, double with = 280.0, double height = 280.0);
	}
}
