/*
 * Extends the generic Document with one nullable HintID column stored in a WorkItems table that
 * shares the document's ID. LoadFrom calls the base first and then reads column 13, so subclasses
 * can keep appending columns in the same way. Load fetches one joined row only when no load has
 * happened yet. The public constructors import a file through DMS.ImportDocument and keep the
 * returned ID. ByID checks that the row exists and hands back an unloaded instance that loads on
 * first property access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMSLib;
using Atom;
using System.Data;

namespace NorleFen
{
    /// <summary>
    /// MCAMCad contains part definition, nest definition, and other information.
    /// WorkItem is our way of talking about either a part or a nest in the same way.
    /// For example, lots of work items means the work center isn't keeping up.
    /// </summary>
    public class WorkItem : Document
	{
        //----------construction & loading------------------
        public const string PROFILE = "WorkItem";
        /// <summary>
        /// Nullable, so a work item can exist without a hint.
        /// </summary>
        protected int? _HintID;

        /// <summary>
        /// A required, non-public constructor.
        /// </summary>
        protected WorkItem() { }

        /// <summary>
        /// Loads the full definition from the selected DataRow. The DataRow is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">OleDb DataRow result from a query of the full attribute set.</param>
        public override void LoadFrom(DataRow dr)
        {
            // The base consumes columns 0 to 12, and this class owns column 13. Subclasses read
            // from 14 on, so these positions are shared across the whole hierarchy.
            base.LoadFrom(dr);
            _HintID = dr[13].Cast<int?>();
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,"...
        //          13			
        // "HintID "...

        /// <summary>
        /// Loads the full definition from the selected List. The List is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">List<object> result from a query of the full attribute set.</param>
        public override void LoadFrom(List<object> dr)
        {
            base.LoadFrom(dr);
            // Same as the DataRow overload, for the List returned by QueryRowLite in Load.
            _HintID = dr[13].Cast<int?>();
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,"...
        //          13			
        // "HintID "...

        /// <summary>
        /// A non public constructor. Object's members are lazy loaded from the DB on demand.
        /// </summary>
        /// <param name="id">Appropriate ID number</param>
        private WorkItem(int id)
        {
            // Only the ID is set. Other values wait for Load.
            _ID = id;
        }

        /// <summary>
        /// Forces all attributes to be loaded from the database.
        /// </summary>
        /// <returns>True for success.</returns>
        public override bool Load()
        {
            if (_loaded) return true;
            // Inner joins return a row only if both the Documents and the WorkItems rows exist.
            List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID WHERE Documents.ID={0}", _ID);
            // A missing row leaves _loaded false, so the next access queries again.
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,"...
        //          13			
        // "HintID "...

        //---------------public construction--------
        /// <summary>
        /// Create a new WorkItem
        /// </summary>
        /// <param name="idFolder">Parent folder</param>
        /// <param name="docfile">The file for the document</param>
        /// <param name="idState">Initial state</param>
        /// <param name="remotename">Rename the file on import or ""</param>
        public WorkItem(int idFolder, string docfile, int idState, string remotename="")
		{
			// No extra attributes are passed, so _HintID stays null in memory.
			Dictionary<string, object> attrs = new Dictionary<string,object>();
			_ID = DMS.ImportDocument(idFolder, docfile, P.WorkItem, idState, attrs, remotename);
        }

        /// <summary>
        /// Create a new WorkItem with a hint.
        /// </summary>
        /// <param name="idFolder">Parent folder</param>
        /// <param name="docfile">The file for the document</param>
        /// <param name="idState">Initial state</param>
        /// <param name="hintid">The hint ID or null</param>
        /// <param name="remotename">Rename the file on import or ""</param>
        public WorkItem(int idFolder, string docfile, int idState, int? hintid, string remotename="")
		{
			Dictionary<string, object> attrs = new Dictionary<string,object>();
            // The HintID key is added even when hintid is null.
            attrs["HintID"] = hintid;
            _HintID = hintid;
			_ID = DMS.ImportDocument(idFolder, docfile, P.WorkItem, idState, attrs, remotename);
        }

        public int? HintID { 
            get { Load(); return _HintID; } 
            // Writes the table and then the field, without calling Load and without raising any
            // event.
            set { if (value == null) DMS.Exec("UPDATE WorkItems SET HintID=NULL WHERE ID={0}",_ID);
                else DMS.Exec("UPDATE WorkItems SET HintID='{0}' WHERE ID={1}",value,_ID);
                _HintID = value; }
        }

        /// <summary>
        /// Inquire to the DB for an existing WorkItem with matching ID. Does not create an object.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A WorkItem object, or null if there isn't one.</returns>
        public static WorkItem ByID(int id)
        {
            // An ID of 0 returns null without a query. Any result other than id counts as no row.
            // Each call returns a new, unloaded instance.
            if (id == 0 || id != DMS.Query<int>("SELECT ID FROM WorkItems WHERE ID={0}", id)) return null;
            WorkItem obj = new WorkItem(id);
            return obj;
        }
		
    }
}
