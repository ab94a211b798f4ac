/*
 * Loads integrity checks for a project by bitmask and runs a named database procedure for a check.
 * The procedure gets the division id when the check needs one.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

using Lorrania.BusinessObjects;
using Lorrania.Persistence.Maintenance.Dao;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
	public class IntegrityCheckDao : BaseDao<IntegrityCheck>, IIntegrityCheckDao
	{
		#region Constructors
		public IntegrityCheckDao()
		{
		}
		#endregion

		/// <summary>
		/// Only bit's provided will be checked
		/// </summary>
		public List<IntegrityCheck> FindByProject(int project)
		{
			List<IntegrityCheck> results = null;

			// The compiled query is built on first use and kept in a static property, so every
			// instance reuses it.
			if (FindByProjectCompiledQuery == null)
			{
				FindByProjectCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
					dataContext1.IntegrityChecks
						.Where(integrityCheck1 => (integrityCheck1.Project.Value & id1) == id1)
						.Select(integrityCheck => integrityCheck));
			}

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{
				dataContext.ObjectTrackingEnabled = false;
				dataContext.LoadOptions = LoadOptions;

				results = FindByProjectCompiledQuery(dataContext, project).ToList<IntegrityCheck>();
			}

			return results;
		}
		public static Func<LorraniaDataContext, int?, IQueryable<IntegrityCheck>> FindByProjectCompiledQuery { get; set; }

		/// <summary>
		/// Execute a specific function
		/// </summary>
		public void Run(IntegrityCheck integrityCheck)
		{
			// The name is joined straight into the SQL text, so only letters, digits, underscores,
			// dots and square brackets are allowed.
			if (integrityCheck.FunctionName == null || !Regex.IsMatch(integrityCheck.FunctionName, @"^[A-Za-z0-9_\.\[\]]+$"))
			{
				throw new ArgumentException("Invalid integrity check function name.");
			}

			using (LorraniaDataContext dataContext = new LorraniaDataContext())
			{

				// The division id goes in as the {0} parameter only when the check requires a
				// division and has one. Otherwise the procedure runs with no arguments.
				if (integrityCheck.RequiredDivision == true && integrityCheck.Division != null)
				{
					dataContext.ExecuteCommand("exec " + integrityCheck.FunctionName + " {0}", integrityCheck.Division.Id);
				}
				else
				{
					dataContext.ExecuteCommand("exec " + integrityCheck.FunctionName);
				}
			}
		}
	}
}
