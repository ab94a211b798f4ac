/*
 * Adds one bool flag, false by default, to BaseDataLoadOptions<Comment>.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CommentDataLoadOptions : BaseDataLoadOptions<Comment>
    {
        public bool CommentTypeLoadWithComment { get; set; }
    }
}
