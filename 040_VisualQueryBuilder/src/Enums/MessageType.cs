/*
 * Kinds passed to MessagesManager.Create, as with DraggedStackPanel's Informal notice.
 */
namespace VisualQueryBuilder.Enums
{
    public enum MessageType
    {
        Error,
        Ask,
        Informal,
        Warning,
        Congratulation,
        Import
    }

}
