/*
 * DataGridCell subtype that adds no behaviour of its own.
 */
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaDataGridCell : DataGridCell
    {
        public LorraniaDataGridCell()
        {
        }
    }
}
