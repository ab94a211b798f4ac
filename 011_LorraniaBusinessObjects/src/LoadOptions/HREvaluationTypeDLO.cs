/*
 * Load options for HREvaluationType, adding nothing beyond its generic base class.
 */
using System.Data.Linq;

using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HREvaluationTypeDLO : BaseDataLoadOptions<HREvaluationType>
    {
    }
}
