/*
 * Code-file document type, stored in Documents plus a CodeFiles row that carries a ParentID. The
 * constructor imports a file through DMS.ImportDocument with ParentID as a named argument. ByID
 * checks that the CodeFiles row exists and returns an object holding only the ID, which Load fills
 * on the first ParentID read.
 */
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class CodeFile : Document
    {
        // Profile
        public const string PROFILE = "CodeFile";

        // Fields
        //   From base class: _ID
        protected int _ParentID;

        #region Constructors
        // Default constructor

        protected CodeFile()
        { }

        public override void LoadFrom(DataRow dr)
        {
            base.LoadFrom(dr);
            // Index 13 comes right after the thirteen Document columns (0–12) in Load's SELECT.
            _ParentID = (int)dr[13];
        }

        public override void LoadFrom(List<object> dr)
        {
            base.LoadFrom(dr);
            _ParentID = (int)dr[13];
        }

        private CodeFile(int id)
        {
            _ID = id;
        }

        public override bool Load()
        {
            if (_loaded) return true;

            List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,ParentID FROM Documents JOIN CodeFiles ON Documents.ID=CodeFiles.ID WHERE Documents.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        /// <summary>
        /// Unlike the CAD-file constructors, this raises no table event after the import.
        /// </summary>
        public CodeFile(int idFolder, string docfile, int idState, int parentid, string remotename="")
        {
            // Dictionary arguments used to import the document
            Dictionary<string, object> dargs = new Dictionary<string, object>();
            dargs["ParentID"] = parentid;
            _ParentID = parentid;
            // Import it as a document
            _ID = DMS.ImportDocument(idFolder, docfile, P.CodeFile, idState, dargs, remotename);
        }
        #endregion

        #region Properties

        public int ParentID
        {
            // Load's result is ignored, so a missing row yields the in-memory value.
            get { Load(); return _ParentID; }
        }
        #endregion
        #region Query functions

        // Get a specific object
        public static CodeFile ByID(int id)
        {
            // Returns null for ID 0 or when no CodeFiles row has this ID.
            if (id == 0 || id != DMS.Query<int>("SELECT ID FROM CodeFiles WHERE ID={0}", id))
                return null;
            CodeFile o = new CodeFile(id);
            return o;
        }
        #endregion
    } // EO CodeFile
}
