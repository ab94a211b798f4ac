/*
 * Adds nothing to the DlhSoft SimplePredecessorItem it derives from.
 */
using DlhSoft.Windows.Data;

namespace Lorrania.Client.GanttChart
{
    public class LorraniaSimplePredecessorItem : DlhSoft.Windows.Data.SimplePredecessorItem
    {
    }
}
