/*
 * Maps rows of the Folders table to Folder objects and creates folders that are missing. Static
 * lookups by ID, parent, name or lineage run one query and fill a new object through LoadFrom,
 * whose column positions match every SELECT list here. The private constructor makes an ID-only
 * handle whose getters fetch the row lazily through Load. The public constructor inserts a row at
 * once, and EnsureFolder walks a slash-separated lineage, creating each missing segment under its
 * parent. Equality and hashing use only the ID.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DMSLib
{
    public class Folder : IEquatable<Folder>
    {
        public const string PROFILE = "Folder";

        #region Data Members
        protected int _ID;
        protected int _ParentID;
        protected short _AuthorID;
        protected string _Name;
        protected int _Modified;
        protected int _Created;
        /// <summary>
        /// Holds a slash-separated path such as "/a/b"; EnsureFolder and GetSubFolders find folders
        /// by matching on it.
        /// </summary>
        protected string _Lineage;

        /// <summary>
        /// Only Load sets this, after a successful query; LoadFrom leaves it false, so a getter on
        /// a factory-built folder still runs one query.
        /// </summary>
        protected bool _loaded;
        #endregion

        #region Load/Create

        protected Folder() { }

        /// <summary>
        /// Reads columns by position 0 to 6 in the order of the SELECT lists; a DBNull or a column
        /// of another type makes its cast throw InvalidCastException.
        /// </summary>
        public virtual void LoadFrom(DataRow dr)
        {
            _ID = (int)dr[0];
            _ParentID = (int)dr[1];
            _AuthorID = (short)dr[2];
            _Name = (string)dr[3];
            _Modified = (int)dr[4];
            _Created = (int)dr[5];
            _Lineage = (string)dr[6];
        }

        /// <summary>
        /// Uses the same positional mapping for the row list that QueryRowLite returns.
        /// </summary>
        public virtual void LoadFrom(List<object> dr)
        {
            _ID = (int)(dr[0]);
            _ParentID = (int)(dr[1]);
            _AuthorID = (short)(dr[2]);
            _Name = (string)(dr[3]);
            _Modified = (int)(dr[4]);
            _Created = (int)(dr[5]);
            _Lineage = (string)(dr[6]);
        }

        /// <summary>
        /// Sets only the ID; every getter except ID calls Load to fetch the rest of the row.
        /// </summary>
        private Folder(int id)
        {
            _ID = id;
        }

        public virtual bool Load()
        {
            if (_loaded) return true;
            // When no row has this ID it returns false and leaves the fields unchanged, so the
            // getters return 0 or null.
            List<object> dr = DMS.QueryRowLite("SELECT Folders.ID,ParentID,AuthorID,Name,Modified,Created,Lineage FROM Folders WHERE Folders.ID={0}", _ID);
            if (dr == null)
                return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

        /// <summary>
        /// Inserts the row immediately and takes ID from the value ExecInsert returns; Modified and
        /// Created each read DMS.TSNow. The author ID is narrowed to short, which wraps values
        /// outside that range in the default unchecked context.
        /// </summary>
        public Folder(int parentid, int authorid, string name)
        {
            _ParentID = parentid;
            _AuthorID = (short)authorid;
            _Name = name;
            _Modified = DMS.TSNow;
            _Created = DMS.TSNow;
            _ID = DMS.ExecInsert("INSERT INTO Folders (ParentID,AuthorID,Name,Modified,Created,Lineage) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')", _ParentID, _AuthorID, SqlLiteral(_Name), _Modified, _Created, SqlLiteral(_Lineage));
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal, e.g. it's becomes
        /// it''s; null passes through as null.
        /// </summary>
        private static string SqlLiteral(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Returns null when no folder with that name exists under the parent.
        /// </summary>
        public static Folder ByParentAndName(int parentid, string name)
        {
            List<object> dr = DMS.QueryRowLite("SELECT Folders.ID,ParentID,AuthorID,Name,Modified,Created,Lineage FROM Folders WHERE ParentID='{0}' AND Name='{1}'", parentid, SqlLiteral(name));
            Folder result = null;
            if (dr != null)
            {
                result = new Folder();
                result.LoadFrom(dr);
            }
            return result;
        }

        #endregion

        #region Object Properties
        public int ID
        {
            get { return _ID; }
        }

        public int ParentID
        {
            get
            {
                Load();
                return _ParentID;
            }
        }

        /// <summary>
        /// Matches on ParentID, so it returns a folder whose parent is val (the row QueryRowLite
        /// yields), not folder val itself; null if val has no children.
        /// </summary>
        public static Folder ByParentID(int val)
        {
            List<object> dr = DMS.QueryRowLite("SELECT Folders.ID,ParentID,AuthorID,Name,Modified,Created,Lineage FROM Folders WHERE ParentID='{0}'", val);
            Folder result = null;
            if (dr != null)
            {
                result = new Folder();
                result.LoadFrom(dr);
            }
            return result;
        }

        /// <summary>
        /// Queries each time and reads the _ParentID field directly instead of going through the
        /// ParentID getter.
        /// </summary>
        public Folder Parent { get { return ByID(_ParentID); } }

        /// <summary>
        /// Queries on every access; the SQL gives the IDs no ORDER BY.
        /// </summary>
        public List<Int32> Children
        {
            get { return DMS.QueryCol<Int32>("SELECT id FROM Folders WHERE ParentID = {0}", _ID); }
        }

        public Int32 ChildrenCount
        {
            get { return DMS.Query<Int32>("SELECT COUNT(id) FROM Folders WHERE ParentID = {0}", _ID); }
        }

        public short AuthorID
        {
            get
            {
                Load();
                return _AuthorID;
            }
        }

        public string Name
        {
            get
            {
                Load();
                return _Name;
            }
            set
            {
                // Writes the database first, then updates the cached field.
                DMS.Exec("UPDATE Folders SET Name='{0}' WHERE ID={1}", SqlLiteral(value), _ID);
                _Name = value;
            }
        }

        public int Modified
        {
            get
            {
                Load();
                return _Modified;
            }
        }

        public int Created
        {
            get
            {
                Load();
                return _Created;
            }
        }

        public string Lineage
        {
            get
            {
                Load();
                return _Lineage;
            }
        }
        #endregion

        #region Object Methods

        public static Folder ByLineage(string val)
        {
            List<object> dr = DMS.QueryRowLite("SELECT Folders.ID,ParentID,AuthorID,Name,Modified,Created,Lineage FROM Folders WHERE Lineage='{0}'", SqlLiteral(val));
            Folder result = null;
            if (dr != null)
            {
                result = new Folder();
                result.LoadFrom(dr);
            }
            return result;
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// Returns null when no row has this ID; each call builds a new object, so compare results
        /// with Equals rather than by reference.
        /// </summary>
        public static Folder ByID(int id)
        {
            Folder result = null;
            List<object> dr = DMS.QueryRowLite("SELECT Folders.ID,ParentID,AuthorID,Name,Modified,Created,Lineage FROM Folders WHERE Folders.ID={0}", id);
            if (dr != null)
            {
                result = new Folder();
                result.LoadFrom(dr);
            }
            return result;
        }

        /// <summary>
        /// Recursive mode matches every lineage that starts with the parent's lineage plus a slash,
        /// excluding the parent itself: for "/a" the pattern "/a/%" matches "/a/b" and "/a/b/c" but
        /// not "/ab", and ORDER BY Lineage lists a folder before its descendants. Non-recursive
        /// mode returns only direct children, ordered by name.
        /// </summary>
        public static List<Int32> GetSubFolders(int parent, bool iRecurse = false)
        {
            List<Int32> result = null;
            if (iRecurse)
                result = DMS.QueryCol<Int32>("SELECT ID FROM Folders WHERE Lineage LIKE (SELECT CASE WHEN RIGHT(Lineage,1)='/' THEN Lineage ELSE Lineage+'/' END+'%' FROM Folders WHERE ID = {0}) AND ID <> {0} ORDER BY Lineage", parent);
            else
                result = DMS.QueryCol<Int32>("SELECT ID FROM Folders WHERE ParentID = {0} ORDER BY Name", parent);
            return result;
        }

        private static readonly char[] separator = new char[] { '/' };

        /// <summary>
        /// Empty input or "/" yields the root; otherwise the path gets a leading slash and loses
        /// trailing slashes, e.g. "docs/x/" becomes "/docs/x", and an existing folder with that
        /// lineage is returned.
        /// </summary>
        public static Folder EnsureFolder(string lineage)
        {
            if (string.IsNullOrEmpty(lineage) || (lineage.Length == 1 && lineage[0] == '/'))
                return RootFolder;
            if (lineage[0] != '/')
                lineage = lineage.Insert(0, @"/");
            if (lineage[lineage.Length - 1] == '/')
                lineage = lineage.TrimEnd('/');
            Folder result = ByLineage(lineage);
            if (result != null) return result;
            int parentid = DMS.RootFolderID;
            // Segments are looked up under the current parent until one is missing; after that
            // every later segment is created without a lookup, since a new folder has no children.
            // New folders take DMS.UserID as author.
            bool assumedMissing = true;
            var parts = lineage.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                result = assumedMissing ? ByParentAndName(parentid, part) : null;
                if (result == null)
                {
                    result = new Folder(parentid, DMS.UserID, part);
                    assumedMissing = false;
                }
                parentid = result.ID;
            }
            return result;
        }

        /// <summary>
        /// Cached after the first non-null lookup; a null result is looked up again on the next
        /// access.
        /// </summary>
        static Folder sRoot = null;
        public static Folder RootFolder
        {
            get
            {
                if (sRoot == null)
                    sRoot = DMS.Folders[DMS.RootFolderID];
                return sRoot;
            }
        }

        #endregion 

        /// <summary>
        /// Goes through the Lineage getter, which may run Load.
        /// </summary>
        public override string ToString()
        {
            return Lineage;
        }

        /// <summary>
        /// Hashes only the ID, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Folder);
        }

        public bool Equals(Folder other)
        {
            return other != null && other.ID == ID;
        }
    }
}
