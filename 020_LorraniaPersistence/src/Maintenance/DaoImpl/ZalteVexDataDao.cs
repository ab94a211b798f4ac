/*
 * Data access for ZalteVexData entities, built entirely on BaseDao<ZalteVexData>; the class adds
 * no queries, compiled functions or load options of its own.
 */
using System.Data.Linq;

using LinqKit;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

using System.Data.SqlClient;
using System.Transactions;

using CysaVio;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
	public class ZalteVexDataDao : BaseDao<ZalteVexData>, IZalteVexDataDao
	{
		#region Constructor

		public ZalteVexDataDao()
		{
		}
		
		#endregion
		
	}
	
}
