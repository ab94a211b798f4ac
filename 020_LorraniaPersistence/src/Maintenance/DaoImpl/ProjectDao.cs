/*
 * Reads Project records through a LINQ to SQL data context, either a single project by its ID or a
 * list narrowed by status, ID or name, and date ranges. The constructor builds the eager-load
 * settings once and stores them in the inherited LoadOptions. Each query method opens its own
 * LorraniaDataContext, turns change tracking off, applies those settings and fetches its results
 * before the context is disposed. The settings decide which related objects come back already
 * filled in on each project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrania.BusinessObjects;
using System.Data.Linq;
using Lorrania.Persistence.Maintenance.Dao;
using LinqKit;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.Code;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class ProjectDao : BaseDao<Project>, IProjectDao
    {

        /// <summary>
        /// Passing null takes the default branch, so every instance starts by eagerly loading all
        /// ten associations listed there.
        /// </summary>
        public ProjectDao()
        {


            //
            // Setup DataLoadOptions
            //
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// This function will setup DataLoadOptions based on the 
        /// ProjectDataLoadOptions passed in.
        /// </summary>
        /// <param name="loadOptions">ProjectDataLoadOptions</param>
        /// <returns>Reference to a DataLoadOptions.</returns>

        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.ProjectDataLoadOptions loadOptions)
        {
            // A new DataLoadOptions is built on every call, and this method does not store it, so
            // a caller wanting the result must assign it to LoadOptions itself.
            DataLoadOptions tempLoadOptions = new DataLoadOptions();

            // A null argument loads every association; a non-null one loads only the flagged ones,
            // so one with every flag false yields empty options and eagerly loads nothing.
            if (loadOptions != null)
            {
                if (loadOptions.Project_Division)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.Division);
                }

                if (loadOptions.Project_CreatedBy)
                {
                    // The CreatedBy flag maps to the association named User, just as
                    // MaterialsVerifiedBy maps to User1 and Estimator to User2 below.
                    tempLoadOptions.LoadWith<Project>(bo => bo.User);
                }

                if (loadOptions.Project_MaterialsVerifiedBy)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.User1);
                }

                if (loadOptions.Project_Estimator)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.User2);
                }

                if (loadOptions.Project_ProjectItemClass)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.ItemClass);
                }

                if (loadOptions.Project_MaterialSource)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.MaterialSource);
                }

                if (loadOptions.Project_Department)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.Department);
                }

                if (loadOptions.Project_Party)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.Party);
                }

                if (loadOptions.Project_ProjectStatus)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.ProjectStatus);
                }

                if (loadOptions.Project_State)
                {
                    tempLoadOptions.LoadWith<Project>(bo => bo.State);
                }

            }
            else
            {
                tempLoadOptions.LoadWith<Project>(bo => bo.Division);
                tempLoadOptions.LoadWith<Project>(bo => bo.User);
                tempLoadOptions.LoadWith<Project>(bo => bo.User1);
                tempLoadOptions.LoadWith<Project>(bo => bo.User2);

                tempLoadOptions.LoadWith<Project>(bo => bo.ItemClass);
                tempLoadOptions.LoadWith<Project>(bo => bo.MaterialSource);
                tempLoadOptions.LoadWith<Project>(bo => bo.Department);
                tempLoadOptions.LoadWith<Project>(bo => bo.Party);
                tempLoadOptions.LoadWith<Project>(bo => bo.ProjectStatus);
                tempLoadOptions.LoadWith<Project>(bo => bo.State);

            }

            return tempLoadOptions;
        }


        /// <summary>
        /// Find the project by the ProjectID
        /// </summary>
        /// <param name="projectID">ProjectID</param>
        /// <returns>Project</returns>

        public Project FindByProjectID(string projectID)
        {
            /* 
             * Check empty string and null before entering try clause.
            */
            if (projectID == null || projectID.Length == 0)
            {
                // Null or empty IDs return null at once, without opening a data context.
                return null;
            }

            using (LorraniaDataContext dc = new LorraniaDataContext())
            {
                // With tracking off the returned projects are read-only snapshots that this
                // context will not track or save through SubmitChanges.
                dc.ObjectTrackingEnabled = false;

                // The load options have to be set before the context runs its first query.
                dc.LoadOptions = LoadOptions;

                // SingleOrDefault gives null when no project has the ID and throws if more than
                // one does.
                return compiledQueryFindByProjectID(dc, projectID).SingleOrDefault();

            }

        }

        /// <summary>
        /// Compiled once into a static field shared by every ProjectDao; each call supplies its own
        /// context and ID, so the query is not translated again.
        /// </summary>
        private static Func<LorraniaDataContext, string, IQueryable<Project>>
        compiledQueryFindByProjectID =
            CompiledQuery.Compile<LorraniaDataContext, string, IQueryable<Project>>
            (
                (dc, projectID) =>

                from project in dc.Projects
                where project.ProjectID == projectID
                select project

            );

        /// <summary>
        /// Each supplied criterion adds a Where clause, so the filters combine with AND; null or
        /// empty arguments add no filter at all.
        /// </summary>
        public List<Project> FindByFilter(ProjectStatusSearchCondition status, String projectIDOrName,
            DateTime? startCreate, DateTime? endCreated, DateTime? startDue, DateTime?endDue)
        {
            List<Project> projectList = null;
            LorraniaDataContext dc;

            using (dc = new LorraniaDataContext())
            {
                dc.ObjectTrackingEnabled = false;
                dc.LoadOptions = LoadOptions;
                IQueryable<Project> projectQuery = dc.Projects.AsQueryable();
                // AllOpenedAndClosed skips status filtering, and any other status value that the
                // switch does not handle also leaves the query unfiltered.
                if (status != ProjectStatusSearchCondition.AllOpenedAndClosed)
                {
                    switch (status)
                    {
                        case ProjectStatusSearchCondition.RFQ:
                            projectQuery = projectQuery.Where(p => p.ProjectStatus.Code == ProjectStatusCode.RFQ);
                            break;
                        case ProjectStatusSearchCondition.Open:
                            projectQuery = projectQuery.Where(p => p.ProjectStatus.Code == ProjectStatusCode.Open);
                            break;
                        case ProjectStatusSearchCondition.Closed:
                            projectQuery = projectQuery.Where(p => p.ProjectStatus.Code == ProjectStatusCode.Closed);
                            break;  
                    }

                }

                if (projectIDOrName != null && projectIDOrName.Length > 0)
                {
                    // The text must equal the ProjectID or the ProjectName exactly; partial text
                    // matches nothing.
                    projectQuery = projectQuery.Where(p => p.ProjectID == projectIDOrName || p.ProjectName == projectIDOrName);
                }
                if (startCreate.HasValue)
                {
                    // The date bounds are inclusive, so if the column stores a time of day, an end
                    // value at midnight leaves out rows from later that same day.
                    projectQuery = projectQuery.Where(p => p.BidCreatedDate >= startCreate);
                }
                if (endCreated.HasValue)
                {
                    projectQuery = projectQuery.Where(p => p.BidCreatedDate <= endCreated);
                }
                if (startDue.HasValue)
                {
                    projectQuery = projectQuery.Where(p => p.ProjectBidOpeningDate >= startDue);
                }
                if (endDue.HasValue)
                {
                    projectQuery = projectQuery.Where(p => p.ProjectBidOpeningDate <= endDue);
                }
                // ToList runs the query here, inside the using block, while the context is still
                // open.
                projectList = projectQuery.ToList();
            }

            // ToList always builds a list, so a successful call returns an empty list rather than
            // null when nothing matches.
            return projectList;
        }
    }
}
