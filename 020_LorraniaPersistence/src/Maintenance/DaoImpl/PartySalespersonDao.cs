/*
 * Reads and updates the links between a party and its salespersons through LINQ to SQL. The
 * constructor builds one DataLoadOptions that eagerly loads Party1, and each method assigns it to
 * a fresh data context. The finders turn tracking off and return detached results.
 * ClearDefaultSalesperson instead runs inside a transaction with a tracked context, so its edits
 * can be submitted.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl {
	public class PartySalespersonDao : BaseDao<PartySalesperson>, IPartySalespersonDao {
		#region Construction methods
		
		public PartySalespersonDao() {
			LoadOptions = SetupLoadOptions(null);
		}

		/// <summary>
		/// Passing null always loads Party1 eagerly. A non-null options object loads it only when
		/// PartyLoadWithPartySalesperson is set; otherwise the returned options are empty.
		/// </summary>
		public DataLoadOptions SetupLoadOptions(PartySalespersonDataLoadOptions loadOptions) {
			var loads = new DataLoadOptions();

			if (loadOptions != null) {
				if (loadOptions.PartyLoadWithPartySalesperson) {
					loads.LoadWith<PartySalesperson>(partySalesperson1 => partySalesperson1.Party1);
				}
			} else {
				loads.LoadWith<PartySalesperson>(partySalesperson1 => partySalesperson1.Party1);
			}

			return loads;
		}

		#endregion

		public List<PartySalesperson> FindByPartyId(int id) {
			List<PartySalesperson> partySalespersons = null;
			using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
				// With tracking off, deferred loading is also off, so Party1 is only reachable
				// because the load options preload it.
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				partySalespersons = (from partySalesperson1 in dataContext.PartySalespersons
				                     where partySalesperson1.PartyFK == id
				                     select partySalesperson1).ToList();
			}

			return partySalespersons;
		}

		/// <summary>
		/// Returns a list, so a party with several rows flagged true yields all of them; rows whose
		/// flag is null are not matched.
		/// </summary>
		public List<PartySalesperson> FindDefaultByPartyId(int customerId) {
			List<PartySalesperson> partySalespersons = null;
			using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				partySalespersons = (from partySalesperson1 in dataContext.PartySalespersons
				                     where partySalesperson1.PartyFK == customerId &&
				                           partySalesperson1.DefaultSalesperson == true
				                     select partySalesperson1).ToList();
			}

			return partySalespersons;
		}

		/// <summary>
		/// Sets the flag to false on every other row of partyId whose flag is true or null, so only
		/// partySalespersonId can remain the default; that row itself is not touched.
		/// </summary>
		public void ClearDefaultSalesperson(int partySalespersonId, int partyId) {
			using (var transaction = new LorraniaTransaction()) {
				using (var dataContext = transaction.DataContext) {
					dataContext.LoadOptions = LoadOptions;
					IEnumerable<PartySalesperson> salespersons = from partySalesperson1 in dataContext.PartySalespersons
					                   where (partySalesperson1.DefaultSalesperson == true ||
					                          partySalesperson1.DefaultSalesperson == null) &&
					                         partySalesperson1.PartySalespersonPK != partySalespersonId
					                   && partySalesperson1.PartyFK == partyId
					                   select partySalesperson1;

					// Because salespersons is typed as IEnumerable, Count and each ElementAt run
					// the query again. The tracked context returns the same entity objects each
					// time, so the edits accumulate until SubmitChanges.
					var count = salespersons.Count();
					for (int i = 0; i < count; i++) {
						var partySalesperson = salespersons.ElementAt(i);
						partySalesperson.DefaultSalesperson = false;
					}

					// Complete is reached only after SubmitChanges succeeds, so a failed submit
					// leaves the transaction uncompleted.
					try {
						dataContext.SubmitChanges();
						transaction.Complete();
					} catch (Exception e) {
						throw e;
					}
				}
			}
		}

		/// <summary>
		/// Returns null when no link exists. With several matches, the first row the database
		/// returns is taken, since no ordering is applied.
		/// </summary>
		public PartySalesperson FindFirstByPartyIdAndSalespersonId(int partyId, int salespersonId) {
			PartySalesperson partySalesperson = null;
			using (LorraniaDataContext dataContext = new LorraniaDataContext()) {
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;
				partySalesperson = (from partySalesperson1 in dataContext.PartySalespersons
				                    where partySalesperson1.PartyFK == partyId &&
				                          partySalesperson1.SalespersonFK == salespersonId
				                    select partySalesperson1).FirstOrDefault();

			}

			return partySalesperson;
		}
	}
}
