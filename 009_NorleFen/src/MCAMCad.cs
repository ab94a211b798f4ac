/*
 * Adds a UnitCost column, stored in an MCAMCads table, on top of the work item's columns. The
 * layering is the same as in WorkItem: LoadFrom lets the base read columns 0 to 13 and then takes
 * column 14. Load joins the three tables by the shared ID. The constructors pass UnitCost, and
 * HintID when given, as import attributes. ByID confirms the MCAMCads row exists and returns a
 * lazily loading instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMSLib;
using System.Data;

namespace NorleFen
{
    /// <summary>
    /// An MCAMCad is the AMADA VPS internal file format of part geometry, and some meta-data about the part.
    /// </summary>
    public class MCAMCad : WorkItem
    {
        //----------construction & loading------------------
        public const string PROFILE = "MCAMCad";
        /// <summary>
        /// A part's own cost, kept apart from Material.UnitCost.
        /// </summary>
        protected float _UnitCost;

        /// <summary>
        /// A required, non-public constructor.
        /// </summary>
        protected MCAMCad() { }

        /// <summary>
        /// Loads the full definition from the selected DataRow. The DataRow is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">OleDb DataRow result from a query of the full attribute set.</param>
        public override void LoadFrom(DataRow dr)
        {
            base.LoadFrom(dr);
            // Unboxed as double and then narrowed, because an unbox must name the exact boxed
            // type.
            _UnitCost = (float)(double)dr[14];
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			13			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID "...
        //    14
        // "UnitCost "...

        /// <summary>
        /// Loads the full definition from the selected List. The List is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">List<object> result from a query of the full attribute set.</param>
        public override void LoadFrom(List<object> dr)
        {
            base.LoadFrom(dr);
            _UnitCost = (float)(double)dr[14];
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			13			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID "...
        //    14
        // "UnitCost "...

        /// <summary>
        /// A non public constructor. Object's members are lazy loaded from the DB on demand.
        /// </summary>
        /// <param name="id">Appropriate ID number</param>
        private MCAMCad(int id)
        {
            // Only the ID is set, and loading waits for first access.
            _ID = id;
        }

        /// <summary>
        /// Forces all attributes to be loaded from the database.
        /// </summary>
        /// <returns>True for success.</returns>
        public override bool Load()
        {
            if (_loaded) return true;
            // Three inner joins, so a row comes back only when Documents, WorkItems and MCAMCads
            // all have this ID.
            List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID,UnitCost FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID JOIN MCAMCads ON Documents.ID=MCAMCads.ID WHERE Documents.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        //---------------public construction--------
        public MCAMCad(int idFolder, string docfile, int idState, float unitcost = 0.0f, string remotename="")
        {
            Dictionary<string, object> attrs = new Dictionary<string,object>();
            // UnitCost is passed to the import and also kept in the field, so reading it needs no
            // query until Load runs.
            attrs["UnitCost"] = unitcost;
            _UnitCost = unitcost;
            _ID = DMS.ImportDocument(idFolder, docfile, P.MCAMCad, idState, attrs, remotename);
        }
        public MCAMCad(int idFolder, string docfile, int idState, int? hintid, float unitcost = 0.0f, string remotename="")
        {
            Dictionary<string, object> attrs = new Dictionary<string,object>();
            // HintID is always added, even when null, as in the WorkItem constructor.
            attrs["HintID"] = hintid;
            attrs["UnitCost"] = unitcost;
            _HintID = hintid;
            _UnitCost = unitcost;
            _ID = DMS.ImportDocument(idFolder, docfile, P.MCAMCad, idState, attrs, remotename);
        }

        public float UnitCost { 
            get { Load(); return _UnitCost; } 
            // Writes the MCAMCads table first and then the field. No Load call and no event.
            set { DMS.Exec("UPDATE MCAMCads SET UnitCost='{0}' WHERE ID={1}",value,_ID);
                _UnitCost = value; }
        }

        /// <summary>
        /// Inquire to the DB for an existing MCAMCad with matching ID. Does not create an object.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>An MCAMCad object, or null if there isn't one.</returns>
        public static MCAMCad ByID(int id)
        {
            // Same existence check as WorkItem.ByID, here against MCAMCads.
            if (id == 0 || id != DMS.Query<int>("SELECT ID FROM MCAMCads WHERE ID={0}", id)) return null;
            MCAMCad obj = new MCAMCad(id);
            return obj;
        }

    }

}
