/*
 * Adds to IBaseManager for RequestForQuoteLineQuantity two list lookups. Each carries a WCF
 * OperationContract name that differs from its C# method name.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using System.ServiceModel;

namespace Lorrania.Services.Maintenance.Service
{
	public interface IRequestForQuoteLineQuantityManager : IBaseManager<RequestForQuoteLineQuantity>
	{
        /// <summary>
        /// When exposed through WCF, this operation is published under the Name given here, not
        /// under the C# method name.
        /// </summary>
        [OperationContract(Name = "FindByRequestForQuoteLineIdByReference")]
        List<RequestForQuoteLineQuantity> FindByRequestForQuoteLineId(int id);

        /// <summary>
        /// Same as above: the published name differs from the method name, and WCF needs each
        /// operation name in a contract to be unique.
        /// </summary>
        [OperationContract(Name = "FindByRequestForQuoteIdByReference")]
        List<RequestForQuoteLineQuantity> FindByRequestForQuoteId(int id);
	}
}
