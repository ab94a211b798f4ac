/*
 * Reads and updates the links between a party and its buyer parties. The constructor stores
 * eager-load settings, and every query method copies them onto its own data context. Reads run on
 * a throwaway context with tracking off. The two write methods instead take their context from a
 * LorraniaTransaction, change or insert rows, submit them and then call Complete. Complete is
 * skipped when submission throws or when AddPartyAsContact finds the link already present.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class PartyBuyerDao : BaseDao<PartyBuyer>, IPartyBuyerDao
    {

        public PartyBuyerDao()
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument gives the default of loading each PartyBuyer's Party eagerly. A non-null
        /// options object loads it only when PartyLoadWithPartyBuyer is set.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(PartyBuyerDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoadOptions = new DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.PartyLoadWithPartyBuyer)
                {
                    dataLoadOptions.LoadWith<PartyBuyer>(partyBuyer1 => partyBuyer1.Party);
                }
            }
            else
            {
                dataLoadOptions.LoadWith<PartyBuyer>(partyBuyer1 => partyBuyer1.Party);
            }

            return dataLoadOptions;
        }

        /// <summary>
        /// Returns every link whose PartyFK equals partyId. The result is an empty list rather than
        /// null when none match, because ToList always runs.
        /// </summary>
        public List<PartyBuyer> FindByPartyId(int partyId, int divisionId)
        {
            List<PartyBuyer> partyBuyers = null;

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                //Load options
                //Indicate that no object tracking is required
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = LoadOptions;

                partyBuyers = dataContext.PartyBuyers
                    .Where(partyBuyer1 => 
                            partyBuyer1.PartyFK == partyId)
                    .Select(partyBuyer => partyBuyer)
                    .ToList();
            }

            return partyBuyers;
        }

        /// <summary>
        ///  Post condition of this is that all buyers of the given partyId other than partyBuyerId must be not default
        /// </summary>
        /// <param name="partyBuyerId"></param>
        /// <param name="partyId"></param>
        public void ClearDefaultBuyer(int partyBuyerId, int partyId)
        {
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                {
                    // Tracking stays on here, unlike in FindByPartyId, because SubmitChanges can
                    // only save changes to rows the context is tracking.
                    dataContext.LoadOptions = LoadOptions;

                    // Rows with a null DefaultBuyer are picked up too, so they read false after
                    // this runs, while the row named by partyBuyerId keeps its value. Example:
                    // party 5 has buyers 10 (true), 11 (null) and 12 (false); a call with
                    // partyBuyerId 10 changes only 11 to false.
                    var partyBuyers = dataContext.PartyBuyers
                                    .Where(
                                            partyBuyer1 =>
                                            (
                                                partyBuyer1.DefaultBuyer == true 
                                                || partyBuyer1.DefaultBuyer == null
                                            )
                                            && partyBuyer1.PartyBuyerPK != partyBuyerId 
                                            && partyBuyer1.PartyFK == partyId)
                                    .Select(partyBuyer => partyBuyer)
                                    .ToList();

                    for (int index = 0, count = partyBuyers.Count(); index < count; index++)
                    {
                        PartyBuyer partyBuyer = partyBuyers.ElementAt(index);
                        partyBuyer.DefaultBuyer = false;
                    }

                    try
                    {
                        // When no rows matched, this submits nothing but still completes the
                        // transaction.
                        dataContext.SubmitChanges();
                        lorraniaTransaction.Complete();
                    }
                    catch (System.Exception exception)
                    {
                        throw exception;
                    }
                }
            }
        }

        public void AddPartyAsContact(int parentPartyId, int contactId)
        {
            using (LorraniaTransaction lorraniaTransaction = new LorraniaTransaction())
            {
                using (LorraniaDataContext dataContext = lorraniaTransaction.DataContext)
                {
                    dataContext.LoadOptions = LoadOptions;

                    // This query is deferred; the Count below runs it as a single count on the
                    // database without loading the rows.
                    var partyContact = dataContext.PartyBuyers
                                .Where(
                                        partyBuyer1 =>
                                         partyBuyer1.PartyFK == parentPartyId &&
                                         partyBuyer1.BuyerFK == contactId)
                                .Select(partyBuyer => partyBuyer);

                    int partyContactCount = partyContact.Count();

                    // Adding the same party and contact twice does nothing the second time: the
                    // existing link is left untouched, including its DefaultBuyer, and Complete is
                    // not called.
                    if (partyContactCount == 0)
                    {
                        PartyBuyer partyBuyer = new PartyBuyer();
                        partyBuyer.PartyFK = parentPartyId;
                        partyBuyer.BuyerFK = contactId;
                        // New links are stored with false rather than null, so a later
                        // ClearDefaultBuyer query does not pick them up.
                        partyBuyer.DefaultBuyer = false;
                        dataContext.PartyBuyers.InsertOnSubmit(partyBuyer);

                        try
                        {
                            dataContext.SubmitChanges();
                            lorraniaTransaction.Complete();
                        }
                        catch (System.Exception exception)
                        {
                            throw exception;
                        }
                    }
                }
            }
        }

    }
}
