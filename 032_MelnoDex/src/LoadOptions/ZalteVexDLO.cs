/*
 * Declares no options of its own for ZalteVex beyond the base class.
 */
namespace MelnoDex.LoadOptions
{
    public class ZalteVexDLO : BaseDataLoadOptions<ZalteVex>
    {
    }
}
