/*
 * Delegate signatures that take a ProgressBox, or a LorraniaComboBox together with a data item.
 */
namespace Lorrania.Controls
{
    public delegate bool ProgressWorkDelegate(ProgressBox progressBox);

    public delegate void SetItemsSourceDelegate(LorraniaComboBox comboBox, object dataItem);
}
