/*
 * Extends IBaseManager for Term with an import of one ImportTerm that returns a string result.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Services.Maintenance.Service
{
	public interface ITermManager : IBaseManager<Term>
	{
        string ImportTerm(ImportTerm s);
	}
}
