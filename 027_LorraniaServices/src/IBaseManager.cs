/*
 * Defines the operations every entity manager shares, generic over any BusinessEntityBase type:
 * saving, deleting, counting, and finding entities by id, code, division, user, or first or last
 * position.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.ServiceModel;

using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Services
{
	/// <summary>
	/// Description: Define methods on the BaseManager object.
	/// </summary>
	[ServiceContract()]
	public interface IBaseManager<T> where T : BusinessEntityBase
	{
		/// <summary>
		/// OperationContract on each member exposes it as a WCF service operation under the
		/// ServiceContract declared above.
		/// </summary>
		[OperationContract]
		void CompileFunction(string functionName);

		[OperationContract]
		DataLoadOptions SetupLoadOptions(BaseDataLoadOptions<T> loadOptions);

		[OperationContract]
		string Save(T e);

		[OperationContract]
		string Delete(T e);

		[OperationContract]
		int CountAll();

		[OperationContract]
		List<T> FindAll();

		[OperationContract]
		List<T> FindAllByDivisionId(int id);

		[OperationContract]
		List<T> FindAllByUserId(int id);

		[OperationContract]
		T FindFirst();

		[OperationContract]
		T FindLast();

		[OperationContract]
		T FindById(int id);

		[OperationContract]
		T FindByCode(string code);
	}
}
