/*
 * Completes ZalteVexStatusDao on BaseDao<ZalteVexStatus> and IZalteVexStatusDao. Its constructor
 * only runs the base constructor and sets no LoadOptions of its own.
 */
using System.Data.Linq;
using Lorrania.Persistence.QueryParameters;
using Lorrania.BusinessObjects;

#pragma warning disable 1591        // disable warning for missing xml code comments

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public partial class ZalteVexStatusDao : BaseDao<ZalteVexStatus>, 
        Lorrania.Persistence.Maintenance.Dao.IZalteVexStatusDao
    {
        public ZalteVexStatusDao() : base()
        {
        }
    }
}
