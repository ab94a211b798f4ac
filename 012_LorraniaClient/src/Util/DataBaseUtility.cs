/*
 * Finds the DataGridCell for a named column by walking down a visual tree, following first
 * children until it reaches a cells panel.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Controls;

namespace Lorrania.Client.Util
{
    public class DataBaseUtility
    {
        /// <summary>
        /// Returns the first cell whose LorraniaDataGridColumnHeader content text equals
        /// columnName, or null if a leaf is reached first. The type checks are exact, so subclasses
        /// of the presenter or panel are not recognised.
        /// </summary>
        public static DataGridCell GetNearestContainer(System.Windows.UIElement element, string columnName)
        {
            int intermediatecount = 0;
            DataGridCell cell = null;
            while (element != null)
            {
                if (VisualTreeHelper.GetChildrenCount(element) == 0)
                    return cell;

                // Only child 0 is followed at each level, so cells in sibling branches are never
                // searched.
                element = VisualTreeHelper.GetChild(element, 0) as System.Windows.UIElement;

                if (element.GetType() == typeof(DataGridCellsPresenter))
                {
                    DataGridCellsPresenter presenter = element as DataGridCellsPresenter;
                    // The presenter's item count bounds the panel loop below. A panel reached
                    // before any presenter is scanned zero times.
                    intermediatecount = presenter.Items.Count;
                }
                if (element.GetType() == typeof(DataGridCellsPanel))
                {
                    DataGridCellsPanel panel = element as DataGridCellsPanel;

                    for (int i = 0; i < intermediatecount; i++)
                    {
                        ItemContainerGenerator itemcontainer = panel.ItemContainerGenerator.GetItemContainerGeneratorForPanel(panel);

                        if (itemcontainer.ContainerFromIndex(i) != null && itemcontainer.ContainerFromIndex(i).GetType() == typeof(DataGridCell))
                        {
                            DataGridCell cel = itemcontainer.ContainerFromIndex(i) as DataGridCell;
                            LorraniaDataGridColumnHeader header = cel.Column.Header as LorraniaDataGridColumnHeader;

                            if (header.Content.ToString() == columnName)
                            {
                                cell = cel;
                                break;
                            }
                        }
                    }
                    // With no match, the next pass moves on to the panel's first child and keeps
                    // descending.
                    if (cell != null)
                        return cell;
                }
                continue;
            }

            return cell;
        }
    }
}
