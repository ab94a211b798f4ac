/*
 * Lists the kinds of order a pick list item can be selected from.
 */
namespace Lorrania.Invoices.PickListControls
{
    public enum PickListItemSelectionType
    {
        SalesOrder,
        WorkOrder
    }
}
