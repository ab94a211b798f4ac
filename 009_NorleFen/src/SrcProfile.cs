using DMSLib;

namespace NorleFen
{
	/// <summary>Profiles</summary>
    public class P
    {
		/// <summary>Join profile</summary>
		public const string MaterialTypeProfile = "MaterialType";
		/// <summary>Join profile</summary>
		public const string MaterialProfile = "Material";
		/// <summary>Join profile</summary>
		public const string SheetProfile = "Sheet";
		/// <summary>Join profile</summary>
		public const string MacSheetDataProfile = "MacSheetData";
		/// <summary>Join profile</summary>
		public const string ProcProfile = "Proc";
		/// <summary>Join profile</summary>
		public const string MACProfile = "MAC";
		/// <summary>Join profile</summary>
		public const string MachineProfile = "Machine";
		/// <summary>Join profile</summary>
		public const string BendMachineProfile = "BendMachine";
		/// <summary>Join profile</summary>
		public const string WeldingMachineProfile = "WeldingMachine";
		/// <summary>Join profile</summary>
		public const string WorkcenterProfile = "Workcenter";
		/// <summary>Join profile</summary>
		public const string CustomerProfile = "Customer";
		/// <summary>Join profile</summary>
		public const string HotFolderProfile = "HotFolder";
		/// <summary>Join profile</summary>
		public const string WorkflowHintProfile = "WorkflowHint";
		/// <summary>Join profile</summary>
		public const string WorkItemProfile = "WorkItem";
		/// <summary>Join profile</summary>
		public const string MAssemblyProfile = "MAssembly";
		/// <summary>Join profile</summary>
		public const string AssemblyItemProfile = "AssemblyItem";
		/// <summary>Join profile</summary>
		public const string MCAMCadProfile = "MCAMCad";
		/// <summary>Join profile</summary>
		public const string MCAMPartProfile = "MCAMPart";
		/// <summary>Join profile</summary>
		public const string MCAMModelProfile = "MCAMModel";
		/// <summary>Join profile</summary>
		public const string BendModelProfile = "BendModel";
		/// <summary>Join profile</summary>
		public const string CADFileProfile = "CADFile";
		/// <summary>Join profile</summary>
		public const string TooledPartProfile = "TooledPart";
		/// <summary>Join profile</summary>
		public const string LayoutProfile = "Layout";
		/// <summary>Join profile</summary>
		public const string CodeFileProfile = "CodeFile";
		/// <summary>Join profile</summary>
		public const string OrderProfile = "Order";
		/// <summary>Join profile</summary>
		public const string OrderLineProfile = "OrderLine";
		/// <summary>Join profile</summary>
		public const string JobItemProfile = "JobItem";
		/// <summary>Join profile</summary>
		public const string LayoutPartProfile = "LayoutPart";
		/// <summary>Join profile</summary>
		public const string ToolingResourceProfile = "ToolingResource";
		/// <summary>Join profile</summary>
		public const string UsedResourceProfile = "UsedResource";
		/// <summary>Join profile</summary>
		public const string MachineToolProfile = "MachineTool";
		/// <summary>Join profile</summary>
		public const string TurretProfile = "Turret";
		/// <summary>Join profile</summary>
		public const string ChangeRequestProfile = "ChangeRequest";
		/// <summary>Join profile</summary>
		public const string ChangeRequestItemProfile = "ChangeRequestItem";
		/// <summary>Join profile</summary>
		public const string AttachmentProfile = "Attachment";
		/// <summary>Join profile</summary>
		public const string DocumentTagProfile = "DocumentTag";
		/// <summary>Join profile</summary>
		public const string DocumentProfile = "Document";
		
		
		private static short _MaterialType, _Material, _Sheet, _MacSheetData, _Proc, _MAC, _Machine, _BendMachine, _WeldingMachine, _Workcenter, _Customer, _HotFolder, _WorkflowHint, _WorkItem, _MAssembly, _AssemblyItem, _MCAMCad, _MCAMPart, _MCAMModel, _BendModel, _CADFile, _TooledPart, _Layout, _CodeFile, _Order, _OrderLine, _JobItem, _LayoutPart, _ToolingResource, _UsedResource, _MachineTool, _Turret, _ChangeRequest, _ChangeRequestItem, _Attachment, _DocumentTag, _Document;
		
		private static short Get(string name, ref short id)
		{ if(id==0) id = DMS.Profiles[name].ID; return id; }
		
		/// <summary>Returns the ID of the <b>MaterialType</b> DMS profile. </summary>
		public static short MaterialType{ get { return Get(MaterialTypeProfile, ref _MaterialType); } }
		/// <summary>Returns the ID of the <b>Material</b> DMS profile. </summary>
		public static short Material{ get { return Get(MaterialProfile, ref _Material); } }
		/// <summary>Returns the ID of the <b>Sheet</b> DMS profile. </summary>
		public static short Sheet{ get { return Get(SheetProfile, ref _Sheet); } }
		/// <summary>Returns the ID of the <b>MacSheetData</b> DMS profile. </summary>
		public static short MacSheetData{ get { return Get(MacSheetDataProfile, ref _MacSheetData); } }
		/// <summary>Returns the ID of the <b>Proc</b> DMS profile. </summary>
		public static short Proc{ get { return Get(ProcProfile, ref _Proc); } }
		/// <summary>Returns the ID of the <b>MAC</b> DMS profile. </summary>
		public static short MAC{ get { return Get(MACProfile, ref _MAC); } }
		/// <summary>Returns the ID of the <b>Machine</b> DMS profile. </summary>
		public static short Machine{ get { return Get(MachineProfile, ref _Machine); } }
		/// <summary>Returns the ID of the <b>BendMachine</b> DMS profile. </summary>
		public static short BendMachine{ get { return Get(BendMachineProfile, ref _BendMachine); } }
		/// <summary>Returns the ID of the <b>WeldingMachine</b> DMS profile. </summary>
		public static short WeldingMachine{ get { return Get(WeldingMachineProfile, ref _WeldingMachine); } }
		/// <summary>Returns the ID of the <b>Workcenter</b> DMS profile. </summary>
		public static short Workcenter{ get { return Get(WorkcenterProfile, ref _Workcenter); } }
		/// <summary>Returns the ID of the <b>Customer</b> DMS profile. </summary>
		public static short Customer{ get { return Get(CustomerProfile, ref _Customer); } }
		/// <summary>Returns the ID of the <b>HotFolder</b> DMS profile. </summary>
		public static short HotFolder{ get { return Get(HotFolderProfile, ref _HotFolder); } }
		/// <summary>Returns the ID of the <b>WorkflowHint</b> DMS profile. </summary>
		public static short WorkflowHint{ get { return Get(WorkflowHintProfile, ref _WorkflowHint); } }
		/// <summary>Returns the ID of the <b>WorkItem</b> DMS profile. </summary>
		public static short WorkItem{ get { return Get(WorkItemProfile, ref _WorkItem); } }
		/// <summary>Returns the ID of the <b>MAssembly</b> DMS profile. </summary>
		public static short MAssembly{ get { return Get(MAssemblyProfile, ref _MAssembly); } }
		/// <summary>Returns the ID of the <b>AssemblyItem</b> DMS profile. </summary>
		public static short AssemblyItem{ get { return Get(AssemblyItemProfile, ref _AssemblyItem); } }
		/// <summary>Returns the ID of the <b>MCAMCad</b> DMS profile. </summary>
		public static short MCAMCad{ get { return Get(MCAMCadProfile, ref _MCAMCad); } }
		/// <summary>Returns the ID of the <b>MCAMPart</b> DMS profile. </summary>
		public static short MCAMPart{ get { return Get(MCAMPartProfile, ref _MCAMPart); } }
		/// <summary>Returns the ID of the <b>MCAMModel</b> DMS profile. </summary>
		public static short MCAMModel{ get { return Get(MCAMModelProfile, ref _MCAMModel); } }
		/// <summary>Returns the ID of the <b>BendModel</b> DMS profile. </summary>
		public static short BendModel{ get { return Get(BendModelProfile, ref _BendModel); } }
		/// <summary>Returns the ID of the <b>CADFile</b> DMS profile. </summary>
		public static short CADFile{ get { return Get(CADFileProfile, ref _CADFile); } }
		/// <summary>Returns the ID of the <b>TooledPart</b> DMS profile. </summary>
		public static short TooledPart{ get { return Get(TooledPartProfile, ref _TooledPart); } }
		/// <summary>Returns the ID of the <b>Layout</b> DMS profile. </summary>
		public static short Layout{ get { return Get(LayoutProfile, ref _Layout); } }
		/// <summary>Returns the ID of the <b>CodeFile</b> DMS profile. </summary>
		public static short CodeFile{ get { return Get(CodeFileProfile, ref _CodeFile); } }
		/// <summary>Returns the ID of the <b>Order</b> DMS profile. </summary>
		public static short Order{ get { return Get(OrderProfile, ref _Order); } }
		/// <summary>Returns the ID of the <b>OrderLine</b> DMS profile. </summary>
		public static short OrderLine{ get { return Get(OrderLineProfile, ref _OrderLine); } }
		/// <summary>Returns the ID of the <b>JobItem</b> DMS profile. </summary>
		public static short JobItem{ get { return Get(JobItemProfile, ref _JobItem); } }
		/// <summary>Returns the ID of the <b>LayoutPart</b> DMS profile. </summary>
		public static short LayoutPart{ get { return Get(LayoutPartProfile, ref _LayoutPart); } }
		/// <summary>Returns the ID of the <b>ToolingResource</b> DMS profile. </summary>
		public static short ToolingResource{ get { return Get(ToolingResourceProfile, ref _ToolingResource); } }
		/// <summary>Returns the ID of the <b>UsedResource</b> DMS profile. </summary>
		public static short UsedResource{ get { return Get(UsedResourceProfile, ref _UsedResource); } }
		/// <summary>Returns the ID of the <b>MachineTool</b> DMS profile. </summary>
		public static short MachineTool{ get { return Get(MachineToolProfile, ref _MachineTool); } }
		/// <summary>Returns the ID of the <b>Turret</b> DMS profile. </summary>
		public static short Turret{ get { return Get(TurretProfile, ref _Turret); } }
		/// <summary>Returns the ID of the <b>ChangeRequest</b> DMS profile. </summary>
		public static short ChangeRequest{ get { return Get(ChangeRequestProfile, ref _ChangeRequest); } }
		/// <summary>Returns the ID of the <b>ChangeRequestItem</b> DMS profile. </summary>
		public static short ChangeRequestItem{ get { return Get(ChangeRequestItemProfile, ref _ChangeRequestItem); } }
		/// <summary>Returns the ID of the <b>Attachment</b> DMS profile. </summary>
		public static short Attachment{ get { return Get(AttachmentProfile, ref _Attachment); } }
		/// <summary>Returns the ID of the <b>DocumentTag</b> DMS profile. </summary>
		public static short DocumentTag{ get { return Get(DocumentTagProfile, ref _DocumentTag); } }
		/// <summary>Returns the ID of the <b>Document</b> DMS profile. </summary>
		public static short Document{ get { return Get(DocumentProfile, ref _Document); } }
    }

	/// <summary>MEnt Activity Names</summary>
    public class A
    {
		/// <summary>Join Activity: Cutting</summary>
		public const string CuttingProc = "Cutting";
		/// <summary>Join Activity: Bending</summary>
		public const string BendingProc = "Bending";
		/// <summary>Join Activity: Welding</summary>
		public const string WeldingProc = "Welding";
		/// <summary>Join Activity: Painting</summary>
		public const string PaintingProc = "Painting";
		
		private static short _Cutting, _Bending, _Welding, _Painting;
		
		private static short Get(string name, ref short id)
		{ if(id==0) id = MEnt.Procs[name].ID; return id; }
		
		/// <summary>Returns the ID of the <b>Cutting</b> MEnt activity.</summary>
		public static short Cutting{ get { return Get(CuttingProc, ref _Cutting); } }
		/// <summary>Returns the ID of the <b>Bending</b> MEnt activity.</summary>
		public static short Bending{ get { return Get(BendingProc, ref _Bending); } }
		/// <summary>Returns the ID of the <b>Welding</b> MEnt activity.</summary>
		public static short Welding{ get { return Get(WeldingProc, ref _Welding); } }
		/// <summary>Returns the ID of the <b>Painting</b> MEnt activity.</summary>
		public static short Painting{ get { return Get(PaintingProc, ref _Painting); } }
    }
}
