/*
 * Provides Division lookups through the IDivisionDao that the constructor obtains from DaoFactory.
 * Each method casts the inherited Dao and delegates to it.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.Persistence;


namespace Lorrania.Services.Maintenance.ServiceImpl
{
    public class DivisionManager : BaseManager<Division>, IDivisionManager
    {
        public DivisionManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IDivisionDao>();
        }

        public List<Division> FindAll2()
        {
            var dao = (IDivisionDao)this.Dao;
            return dao.FindAll2();
        }

        /// <summary>
        /// This one-argument overload fixes isEnabled to true, so FindByUserId(5) behaves the same
        /// as FindByUserId(5, true).
        /// </summary>
        public List<Division> FindByUserId(int id)
        {
            var dao = (IDivisionDao)this.Dao;
            return dao.FindByUserId(id, true);
        }

        public List<Division> FindByUserId(int id, bool isEnabled)
        {
            // Uses as rather than a cast. If Dao does not match, dao is null here and the call
            // below throws NullReferenceException instead of InvalidCastException.
            var dao = this.Dao as IDivisionDao;
            return dao.FindByUserId(id, isEnabled);
        }

        public Division FindDefaultDivisionByUserId(int userId)
        {
            var dao = this.Dao as IDivisionDao;
            return dao.FindDefaultDivisionByUserId(userId);
        }
    }
}
