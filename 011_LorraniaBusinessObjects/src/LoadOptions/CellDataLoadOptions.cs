/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<Cell>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CellDataLoadOptions : BaseDataLoadOptions<Cell>
    {
        public bool DivisionLoadWithCell { get; set; }
    }
}
