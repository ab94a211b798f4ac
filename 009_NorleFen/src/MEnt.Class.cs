/*
 * Registers each document profile name with its .NET type, exposes one shared set object per type
 * as a static field, seeds four cost processes, packs due dates into integers and walks the
 * document graph in both directions. GetParents and GetDependents both look up the document's
 * ProfileID, switch on that profile's Name and run one query per case. A profile name not listed
 * in a switch yields an empty list. DoInit raises Initialized at most once per process.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class MEnt
	{
		#region Init
		#region Init

		static bool siInited = false;
		private static event EventHandler Initialized;

		/// <summary>
		/// Runs once, before the first use of any MEnt member. The language runs the static field
		/// initializers below before this body, so every set object already exists when these
		/// registrations run.
		/// </summary>
		static MEnt()
		{
			DMS.RegisterType(P.MaterialType, typeof(MaterialType));
			DMS.RegisterType(P.Material, typeof(Material));
			DMS.RegisterType(P.Sheet, typeof(Sheet));
			DMS.RegisterType(P.MacSheetData, typeof(MacSheetData));
			DMS.RegisterType(P.Proc, typeof(Proc));
			DMS.RegisterType(P.MAC, typeof(MAC));
			DMS.RegisterType(P.Machine, typeof(Machine));
			DMS.RegisterType(P.BendMachine, typeof(BendMachine));
			DMS.RegisterType(P.WeldingMachine, typeof(WeldingMachine));
			DMS.RegisterType(P.Workcenter, typeof(Workcenter));
			DMS.RegisterType(P.Customer, typeof(Customer));
			DMS.RegisterType(P.HotFolder, typeof(HotFolder));
			DMS.RegisterType(P.WorkflowHint, typeof(WorkflowHint));
			DMS.RegisterType(P.WorkItem, typeof(WorkItem));
			DMS.RegisterType(P.MAssembly, typeof(MAssembly));
			DMS.RegisterType(P.AssemblyItem, typeof(AssemblyItem));
			DMS.RegisterType(P.MCAMCad, typeof(MCAMCad));
			DMS.RegisterType(P.MCAMPart, typeof(MCAMPart));
			DMS.RegisterType(P.MCAMModel, typeof(MCAMModel));
			DMS.RegisterType(P.BendModel, typeof(BendModel));
			DMS.RegisterType(P.CADFile, typeof(CADFile));
			DMS.RegisterType(P.TooledPart, typeof(TooledPart));
			DMS.RegisterType(P.Layout, typeof(Layout));
			DMS.RegisterType(P.CodeFile, typeof(CodeFile));
			DMS.RegisterType(P.Order, typeof(Order));
			DMS.RegisterType(P.OrderLine, typeof(OrderLine));
			DMS.RegisterType(P.JobItem, typeof(JobItem));
			DMS.RegisterType(P.LayoutPart, typeof(LayoutPart));
			DMS.RegisterType(P.ToolingResource, typeof(ToolingResource));
			DMS.RegisterType(P.UsedResource, typeof(UsedResource));
			DMS.RegisterType(P.MachineTool, typeof(MachineTool));
			DMS.RegisterType(P.Turret, typeof(Turret));
			DMS.RegisterType(P.ChangeRequest, typeof(ChangeRequest));
			DMS.RegisterType(P.ChangeRequestItem, typeof(ChangeRequestItem));
			DMS.RegisterType(P.Attachment, typeof(Attachment));
			DMS.RegisterType(P.DocumentTag, typeof(DocumentTag));
		}

		public static MaterialTypeSet MaterialTypes = new MaterialTypeSet();
		public static MaterialSet Materials = new MaterialSet();
		public static SheetSet Sheets = new SheetSet();
		public static MacSheetDataSet MacSheetDatas = new MacSheetDataSet();
		public static ProcSet Procs = new ProcSet();
		public static MACSet MACs = new MACSet();
		public static MachineSet Machines = new MachineSet();
		public static BendMachineSet BendMachines = new BendMachineSet();
		public static WeldingMachineSet WeldingMachines = new WeldingMachineSet();
		public static WorkcenterSet Workcenters = new WorkcenterSet();
		public static CustomerSet Customers = new CustomerSet();
		public static HotFolderSet HotFolders = new HotFolderSet();
		public static WorkflowHintSet WorkflowHints = new WorkflowHintSet();
		public static WorkItemSet WorkItems = new WorkItemSet();
		public static MAssemblySet MAssemblys = new MAssemblySet();
		public static AssemblyItemSet AssemblyItems = new AssemblyItemSet();
		public static MCAMCadSet MCAMCads = new MCAMCadSet();
		public static MCAMPartSet MCAMParts = new MCAMPartSet();
		public static MCAMModelSet MCAMModels = new MCAMModelSet();
		public static BendModelSet BendModels = new BendModelSet();
		public static CADFileSet CADFiles = new CADFileSet();
		public static TooledPartSet TooledParts = new TooledPartSet();
		public static LayoutSet Layouts = new LayoutSet();
		public static CodeFileSet CodeFiles = new CodeFileSet();
		public static OrderSet Orders = new OrderSet();
		public static OrderLineSet OrderLines = new OrderLineSet();
		public static JobItemSet JobItems = new JobItemSet();
		public static LayoutPartSet LayoutParts = new LayoutPartSet();
		public static ToolingResourceSet ToolingResources = new ToolingResourceSet();
		public static UsedResourceSet UsedResources = new UsedResourceSet();
		public static MachineToolSet MachineTools = new MachineToolSet();
		public static TurretSet Turrets = new TurretSet();
		public static ChangeRequestSet ChangeRequests = new ChangeRequestSet();
		public static ChangeRequestItemSet ChangeRequestItems = new ChangeRequestItemSet();
		public static AttachmentSet Attachments = new AttachmentSet();
		public static DocumentTagSet DocumentTags = new DocumentTagSet();

		/// <summary>
		/// Only the first call raises Initialized; later calls return at once. The flag is set
		/// before the handlers run, so a handler that calls DoInit again does not raise the event a
		/// second time.
		/// </summary>
		public static void DoInit()
		{
			if (siInited) return;
			siInited = true;
			if (Initialized!=null)
				Initialized(null, EventArgs.Empty);
		}
		#endregion

		#endregion

		/// <summary>
		/// Creates one Proc per process, each with a cost expression that multiplies RunningCost by
		/// a per-job quantity: time for cutting, bend count for bending, weld length for welding
		/// and area for painting. Each object is built only for what its constructor does and is
		/// then dropped. Calling Install again runs all four constructors again.
		/// </summary>
		public static void Install()
		{
			string name, key, desc, expr;
			name = "Cutting";
			key = "Cutting";
			desc = "Cutting process";
			expr = "RunningCost*TotalTime";
			new Proc(name,key,desc,expr);

			name = "Bending";
			key = "Bending";
			desc = "Bending process";
			expr = "BendCount*RunningCost";
			new Proc(name, key, desc, expr);

			name = "Welding";
			key = "Welding";
			desc = "Welding process";
			expr = "WeldLength*RunningCost";
			new Proc(name, key, desc, expr);

			name = "Painting";
			key = "Painting";
			desc = "Painting process";
			expr = "TotalArea*RunningCost";
			new Proc(name, key, desc, expr);
		}


		/// <summary>
		/// Entries are qualified as Type.Field. Every count except PartsOrdered is listed for both
		/// Order and OrderLine; PartsOrdered is listed only for Order.
		/// </summary>
		public static HashSet<string> ComputedFields = new HashSet<string>{
			"Order.PartsOrdered",
			"Order.PartsInTrouble",
			"Order.PartsInNest",
			"Order.PartsInProcess",
			"Order.PartsDone",
			"Order.PartsToDo",
			"OrderLine.PartsInTrouble",
			"OrderLine.PartsInNest",
			"OrderLine.PartsInProcess",
			"OrderLine.PartsDone",
			"OrderLine.PartsToDo"
		};

		/// <summary>
		/// Packs a date as year*10000 + month*100 + day, so month 12 and day 5 contribute 1205
		/// after the year digits. The time of day is dropped.
		/// </summary>
		public static int DateTimeToDueDate(DateTime dt)
		{
			return (dt.Year * 10000) + (dt.Month * 100) + dt.Day;
		}

		/// <summary>
		/// Inverse of DateTimeToDueDate. Zero or a negative value returns DateTime.MinValue.
		/// Otherwise the value is split by integer division, so a value ending in 1205 gives month
		/// 12 and day 5. A month or day out of range makes the DateTime constructor throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static DateTime DueDateToDateTime(int nDate)
		{
			if (nDate <= 0) return DateTime.MinValue;
			return new DateTime(nDate / 10000, (nDate / 100) % 100, nDate % 100);
		}

		public static List<int> GetParents(int docid)
		{
			short iProfileID = DMS.Query<short>("SELECT ProfileID FROM Documents WHERE ID=" + docid);

			// A ProfileID of zero or less skips the switch and returns an empty list.
			if (iProfileID > 0)
			{
				switch (DMS.Profiles[iProfileID].Name)
				{
					case "CodeFile":
						return DMS.QueryCol<int>("SELECT ParentID FROM CodeFiles Where ID = " + docid);
					case "Layout":
						return DMS.QueryCol<int>("SELECT DISTINCT (TooledPartID) FROM LayoutParts Where LayoutID = " + docid);
					case "TooledPart":
						return DMS.QueryCol<int>("SELECT MCAMPartID FROM TooledParts Where ID = " + docid);
					case "MCAMPart":
						// Both {0} placeholders take the same docid, so the union returns CADFiles
						// rows and MCAMModels rows linked to this part.
						return DMS.QueryCol<int>("SELECT ID FROM CADFiles Where MCAMCadID = {0} UNION SELECT ID FROM MCAMModels WHERE MCAMPartID = {0}", docid);
					case "BendModel":
						return DMS.QueryCol<int>("SELECT MCAMModelID FROM BendModels Where ID = " + docid);
					case "MCAMModel":
						return DMS.QueryCol<int>("SELECT ID FROM CADFiles Where MCAMCadID = " + docid);
				}
			}
			return new List<int>();
		}

		/// <summary>
		/// Maps each ID to its ProfileID with one query that inlines docs as a comma-separated IN
		/// list. IDs with no Documents row are absent from the result. A null table gives an empty
		/// dictionary.
		/// </summary>
		public static Dictionary<int, short> GetProfiles(List<int> docs)
		{
			DataTable dt = DMS.Query("SELECT ID, ProfileID FROM Documents WHERE ID IN (" + docs.ToCSV() + ")");
			Dictionary<int, short> dps = new Dictionary<int, short>();
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					dps[(int)dr[0]] = (short)dr[1];
				}
			}
			return dps;
		}

		/// <summary>
		/// Walks the graph in the opposite direction from GetParents and returns the documents
		/// built from docid. The CADFile and MCAMModel cases collect IDs into list; the MCAMPart
		/// and TooledPart cases return their query results directly.
		/// </summary>
		public static List<int> GetDependents(int docid)
		{
			List<int> list = new List<int>();
			Document d = DMS.Documents[docid];
			switch (DMS.Profiles[d.ProfileID].Name)
			{
				case "CADFile":
					CADFile file = CADFiles[d.ID];
					// Only a positive MCAMCadID is added. The ?? 0 only unwraps the nullable,
					// because null was already ruled out.
					if (file.MCAMCadID != null && file.MCAMCadID > 0)
					{
						list.Add(file.MCAMCadID ?? 0);
					}
					break;
				case "MCAMModel":
					MCAMModel mod = MCAMModels[d.ID];
					if (mod.MCAMPartID != null && mod.MCAMPartID > 0)
					{
						list.Add(mod.MCAMPartID ?? 0);
					}
					// Adds one tooled model per bend machine, and only for machines where
					// GetTooledModel returns a positive ID.
					foreach (BendMachine bmac in BendMachine.All)
					{
						int tm = 0;
						if ((tm = mod.GetTooledModel(bmac.ID))>0)
						{
							list.Add(tm);
						}
					}
					break;
				case "MCAMPart":
					// Joins with Documents so that tooled parts in the S.Dead state are left out.
					return DMS.QueryCol<int>(
						"SELECT Tooledparts.ID FROM TooledParts, Documents WHERE MCAMPartID='{0}' AND Documents.ID = TooledParts.ID AND StateID != '{1}'",
						d.ID, S.Dead);
				case "TooledPart":
					// Same S.Dead filter. DISTINCT keeps each layout once, even when it places the
					// same tooled part more than once.
					return DMS.QueryCol<int>(
						"SELECT DISTINCT LayoutID FROM LayoutParts, Documents WHERE TooledPartID='{0}' AND Documents.ID = LayoutID AND StateID != '{1}'",
						d.ID, S.Dead);
			}
			// CADFile and MCAMModel return the collected IDs; other profiles return an empty list.
			return list;
		}
	}
}
