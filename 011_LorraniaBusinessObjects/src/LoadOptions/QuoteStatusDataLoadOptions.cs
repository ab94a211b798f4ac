/*
 * Load options for QuoteStatus, adding nothing beyond its generic base class.
 */
using Lorrania.BusinessObjects.LoadOptions;
using System.Data.Linq;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class QuoteStatusDataLoadOptions : BaseDataLoadOptions<QuoteStatus>
    {

    }
}
