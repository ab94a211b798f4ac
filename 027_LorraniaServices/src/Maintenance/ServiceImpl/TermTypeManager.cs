/*
 * Binds TermType records to the ITermTypeDao from DaoFactory. Every operation comes from
 * BaseManager.
 */
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;
using Lorrania.Persistence.QueryParameters;

namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class TermTypeManager : BaseManager<TermType>, ITermTypeManager
    {
        public TermTypeManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<ITermTypeDao>();
        }
    }
}
