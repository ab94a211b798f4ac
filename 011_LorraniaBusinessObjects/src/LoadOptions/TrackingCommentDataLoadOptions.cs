using System.Data.Linq;
using System.Linq;
using CysaVio;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The TrackingCommentDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for TrackingComment objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class TrackingCommentDataLoadOptions : BaseDataLoadOptions<TrackingComment>
    {
    }
}
