// Stand-in for MetaCAMLib.IaPart, the part object of the MetaCAM CAD/CAM program (a COM host program).
// 009 TooledPart.UpdateUsedtools takes it and reads the used tools through GetUsedToolProp.
namespace MetaCAMLib
{
    public interface IaPart
    {
        /// <summary>Property nProp of used tool nTool as text; nTool -1 with nProp 0 gives the tool count.</summary>
        string GetUsedToolProp(int nTool, int nProp);
    }
}
