/*
 * Reads import-export types and splits them on the character code of the first character of Code:
 * codes below 53 form the import list and 53 or above the export list, so the two lists never
 * overlap.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;


using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
	public class ImportExportTypeDao : BaseDao<ImportExportType>, IImportExportTypeDao
	{
		#region Constructors
		public ImportExportTypeDao()
		{

		}
		#endregion

		public List<ImportExportType> FindAllImportTypes()
		{
			List<ImportExportType> results = null;
			using (LorraniaDataContext dc = new LorraniaDataContext())
			{
				dc.ObjectTrackingEnabled = false;
				// Load options have to be set before the context runs any query.
				dc.LoadOptions = LoadOptions;

				var query = dc.ImportExportTypes.Where(s1 => (s1.Code[0] < 53))
					.Select(script => script);


				// ToList runs the query while the context is still open. Enumerating the deferred
				// query after disposal would fail.
				results = query.ToList<ImportExportType>();
			}
			return results;
		}

		public List<ImportExportType> FindAllExportTypes()
		{
			List<ImportExportType> results = null;
			using (LorraniaDataContext dc = new LorraniaDataContext())
			{
				dc.ObjectTrackingEnabled = false;
				dc.LoadOptions = LoadOptions;

				var query = dc.ImportExportTypes.Where(s1 => (s1.Code[0] >= 53))
					.Select(script => script);


				results = query.ToList<ImportExportType>();
			}
			return results;
		}



	}
}
