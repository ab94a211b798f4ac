/*
 * Serves Manifest lookups for the invoices area. The constructor fetches an IManifestDao from
 * DaoFactory and stores it in the inherited Dao. Each finder then casts Dao back to IManifestDao
 * and returns that DAO's list unchanged, so the filtering, ordering and empty-result behaviour all
 * come from the DAO.
 */
using System;
using System.Collections.Generic;

using Lorrania.Persistence;
using Lorrania.Services.Invoices.Service;
using Lorrania.BusinessObjects;
using Lorrania.Persistence.Invoices.Dao;


namespace Lorrania.Services.Invoices.ServiceImpl
{
    public class ManifestManager : BaseManager<Manifest>, IManifestManager
    {
        public ManifestManager()
        {
            this.Dao = DaoFactory.GetInstance().GetDao<IManifestDao>();
        }

        /// <summary>
        /// The whole criteria object goes to the DAO untouched, and none of its fields are checked
        /// here.
        /// </summary>
        public List<Manifest> FindByCriteria(Persistence.InvoicesParameters.ManifestMainSearchCriteria criteria)
        {
            List<Manifest> lstResults = null;
            IManifestDao dao = (IManifestDao)this.Dao;
            lstResults = dao.FindByCriteria(criteria);
            return lstResults;
        }

        /// <summary>
        /// The DateTime, time of day included, goes to the DAO unchanged, and the DAO decides how
        /// it matches stored dates.
        /// </summary>
        public List<Manifest> FindByCreateDate(DateTime createDate)
        {
            List<Manifest> lstResults = null;
            IManifestDao dao = (IManifestDao)this.Dao;
            lstResults = dao.FindByCreateDate(createDate);
            return lstResults;
        }

        /// <summary>
        /// The itemId argument is used as the invoice id for the DAO query.
        /// </summary>
        public List<Manifest> FindByInvoiceId(int itemId)
        {
            List<Manifest> lstResults = null;
            IManifestDao dao = (IManifestDao)this.Dao;
            lstResults = dao.FindByInvoiceId(itemId);
            return lstResults;
        }

        /// <summary>
        /// The party id passes straight through, and an unknown id gives whatever the DAO returns.
        /// </summary>
        public List<Manifest> FindByPartyId(int partyId)
        {
            List<Manifest> lstResults = null;
            IManifestDao dao = (IManifestDao)this.Dao;
            lstResults = dao.FindByPartyId(partyId);
            return lstResults;
        }

        /// <summary>
        /// The ship date is forwarded unchanged, as in FindByCreateDate.
        /// </summary>
        public List<Manifest> FindByShipDate(DateTime shipDate)
        {
            List<Manifest> lstResults = null;
            IManifestDao dao = (IManifestDao)this.Dao;
            lstResults = dao.FindByShipDate(shipDate);
            return lstResults;
        }
    }
}
