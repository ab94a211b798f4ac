/*
 * Manager for ImportExportType records that works with the concrete ImportExportTypeDao class
 * instead of only its interface; both lookups cast Dao to that class.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
	public class ImportExportTypeManager : BaseManager<ImportExportType>, IImportExportTypeManager
    {
		private ImportExportTypeDao _dao;

        #region Constructors
        public ImportExportTypeManager() : base()
        {
			// The factory result is cast to the concrete class, so any other IImportExportTypeDao
			// implementation would throw InvalidCastException here.
			this._dao = (ImportExportTypeDao) DaoFactory.GetInstance().GetDao<IImportExportTypeDao>();
			// Stores the DAO in the inherited _baseDao field directly, not through the Dao
			// property the other managers assign.
			this._baseDao = _dao;
		}
		#endregion

		#region ImportExportType Logic

		public List<ImportExportType> FindAllImportTypes()
		{
			var dao = (ImportExportTypeDao) this.Dao;
			return dao.FindAllImportTypes();
		}

		public List<ImportExportType> FindAllExportTypes()
		{
			var dao = (ImportExportTypeDao) this.Dao;
			return dao.FindAllExportTypes();
		}
		#endregion
	}
}
