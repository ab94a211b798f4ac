/*
 * Serves freight code records through the inherited base manager operations, adding no methods
 * beyond choosing the data access object.
 */
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence;
using Lorrania.Persistence.Invoices.Dao;
using Lorrania.Services.Invoices.Service;
using Lorrania.Persistence.Maintenance.DaoImpl;

namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class FreightCodeManager : BaseManager<FreightCode>, IFreightCodeManager
    {
        public FreightCodeManager()
        {
            // The factory picks the implementation by the IFreightCodeDao interface type, and the
            // result goes into the inherited Dao property.
            Dao = DaoFactory.GetInstance().GetDao<IFreightCodeDao>();
        }
    }
}
