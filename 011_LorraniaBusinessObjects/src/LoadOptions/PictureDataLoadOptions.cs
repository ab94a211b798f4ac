using System.Linq;
using System.Linq.Expressions;
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    /// <summary>
    /// The PictureDataLoadOptions is used to specify that related objects
    /// should be retrieved from the database for Picture objects.
    /// This is used mainly for optimization to reduce the number
    /// of database calls over the network to pull the data required on the page.
    /// </summary>
    public class PictureDataLoadOptions : BaseDataLoadOptions<Picture>
    {
    }
}
