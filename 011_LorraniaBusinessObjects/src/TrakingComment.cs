/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace Lorrania.BusinessObjects
{
    internal class TrakingComment
    {
        public TrakingComment()
        {
        }
    }
}
