/*
 * Lists import/export scripts of a given type for the maintenance service layer. The constructor
 * fetches the DAO from the factory, keeps it typed as the concrete ImportExportScriptDao in _dao
 * and also assigns it to the inherited _baseDao.
 */
using System;
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence.Maintenance.DaoImpl;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class ImportExportScriptManager : BaseManager<ImportExportScript>, IImportExportScriptManager
    {
        private ImportExportScriptDao _dao;
    	
        public ImportExportScriptManager()
        {
            // The as cast yields null if the factory returns a different IImportExportScriptDao
            // implementation.
            _dao = DaoFactory.GetInstance().GetDao<IImportExportScriptDao>() as ImportExportScriptDao;
        	_baseDao = _dao;
        }

        public List<ImportExportScript> FindByImportExportType(Int32 importExportTypeId)
        {
            return (Dao as IImportExportScriptDao).FindByImportExportType(importExportTypeId);
        }
    }
}
