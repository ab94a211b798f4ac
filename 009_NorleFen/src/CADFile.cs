/*
 * CAD-file document type built on WorkItem, with its data spread over the Documents, WorkItems and
 * CADFiles tables, which are joined by ID. Both constructors import a file through
 * DMS.ImportDocument, passing the CAD-specific columns as named arguments, and then raise the
 * table event. ByID returns an unloaded object that fills itself through Load on the first
 * property read. Each setter writes one column, updates the field and raises the table event with
 * that column's name.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using DMSLib;

namespace NorleFen
{
    public class CADFile : WorkItem
    {
        // Profile
        public const string PROFILE = "CADFile";
        private static int sidTableEvent; 

		// Fields
		protected string _MaterialName;
		protected short _Grain;
		protected bool _IsMetric;
		/// <summary>
		/// Null means no link, which is stored as SQL NULL by the MCAMCadID setter.
		/// </summary>
		protected int? _MCAMCadID;
		protected string _ImportSetting;

   
        #region Constructors
    // Default constructor

        protected CADFile() { }

        /// <summary>
        /// Indexes 0–13 are consumed by the base class. Indexes 14–18 follow the same order as the
        /// SELECT in Load. Indexes 17 and 18 go through DMS.Cast because they can hold nulls.
        /// </summary>
        public override void LoadFrom(DataRow dr)
        {
            base.LoadFrom(dr);
_MaterialName = (string)dr[14];
            _Grain = (short)dr[15];
            _IsMetric = (bool)dr[16];
            _MCAMCadID = DMS.Cast<int?>(dr[17]);
            _ImportSetting = DMS.Cast<string> (dr[18]);
        }

        public override void LoadFrom(List<object> dr)
        {
            base.LoadFrom(dr);
_MaterialName = (string)dr[14];
            _Grain = (short)dr[15];
            _IsMetric = (bool)dr[16];
            _MCAMCadID = DMS.Cast<int?>(dr[17]);
            _ImportSetting = DMS.Cast<string> (dr[18]);
        }

        private CADFile(int id)
        {
            _ID = id;
        }

        public override bool Load()
        {
            if (_loaded) return true;
            
            // The column list must keep the order the LoadFrom overloads read by index.
            List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID,MaterialName,Grain,IsMetric,MCAMCadID,ImportSetting FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID JOIN CADFiles ON Documents.ID=CADFiles.ID WHERE Documents.ID={0}", _ID);
            if (dr == null) return false;
            LoadFrom(dr);
            _loaded = true;
            return true;
        }

		/// <summary>
		/// This overload passes no HintID or Grain to the import, and _Grain stays 0 in memory.
		/// </summary>
		public CADFile(int idFolder, string docfile, int idState, string materialname="", bool ismetric=false,
			int? mcamcadid = null,
            string importsetting = null, string remotename=""
		) {
            // Dictionary arguments used to import the document
            Dictionary<string, object> dargs = new Dictionary<string, object>();
			dargs["MaterialName"] = materialname;
            dargs["IsMetric"] = ismetric;
            
			// MCAMCadID and ImportSetting are passed only when given, so the import receives no
			// such keys otherwise.
			if (mcamcadid.HasValue)
				dargs["MCAMCadID"] = mcamcadid;
			
            if (importsetting != null)
                dargs["ImportSetting"] = importsetting; 
            // The fields are filled for the caller, but _loaded stays false, so the first getter
            // reads the stored row.
            _MaterialName = materialname;
_IsMetric = ismetric;
			_MCAMCadID = mcamcadid;
            _ImportSetting = importsetting; 
            // Import it as a document
            _ID = DMS.ImportDocument(idFolder, docfile, P.CADFile, idState, dargs, remotename);

            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
        }

        public CADFile(int idFolder, string docfile, int idState,
            int? hintid,
            short grain, string materialname = "", bool ismetric = false,
            int? mcamcadid = null,
            string importsetting = null, string remotename = "")
        {
            // Dictionary arguments used to import the document
            Dictionary<string, object> dargs = new Dictionary<string, object>();
            // HintID is always passed, even when it is null, unlike MCAMCadID and ImportSetting.
            dargs["HintID"] = hintid;
            dargs["MaterialName"] = materialname;
            dargs["Grain"] = grain;
            dargs["IsMetric"] = ismetric;
            if (mcamcadid.HasValue)
                dargs["MCAMCadID"] = mcamcadid;
            if (importsetting != null)
                dargs["ImportSetting"] = importsetting;


            _HintID = hintid; 
            _MaterialName = materialname;
            _Grain = grain;
            _IsMetric = ismetric;
            _MCAMCadID = mcamcadid;
            _ImportSetting = importsetting;
            // Import it as a document
            _ID = DMS.ImportDocument(idFolder, docfile, P.CADFile, idState, dargs, remotename);

            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
        }
        #endregion

        #region Table events

        public static event DMSLib.DMSEventHandler TableChanged
        {
            add { DMS.Signup(SIDTableEvent, null, value); }
            remove { DMS.Unsignup(SIDTableEvent, null, value); }
        }

        public static int SIDTableEvent
        {
            get
            {
                if (sidTableEvent == 0)
                    sidTableEvent = DMS.EventID("Table.CADFile");
                return sidTableEvent;
            }
        }
        #endregion
       
        #region Properties

        #region MaterialName
        public string MaterialName
        {
            get { Load(); return _MaterialName; }
            set
            {
                // Single quotes are doubled so the value stays inside the quoted SQL literal; for
                // example a'b is written as a''b.
                DMS.Exec("UPDATE CADFiles SET MaterialName='{0}' WHERE ID={1}", (value == null) ? null : value.Replace("'", "''"), _ID);
                _MaterialName = value;
                DMS.FireEvent(SIDTableEvent, "4,MaterialName,{0}", _ID);
            }
        }
        #endregion

        #region Grain
        public short Grain
        {
            get { Load(); return _Grain; }
            set
            {
                DMS.Exec("UPDATE CADFiles SET Grain='{0}' WHERE ID={1}", value, _ID);
                _Grain = value;
                DMS.FireEvent(SIDTableEvent, "4,Grain,{0}", _ID);
            }
        }
        #endregion

        #region IsMetric
        public bool IsMetric
        {
            get { Load(); return _IsMetric; }
            set
            {
                DMS.Exec("UPDATE CADFiles SET IsMetric='{0}' WHERE ID={1}", value, _ID);
                _IsMetric = value;
                DMS.FireEvent(SIDTableEvent, "4,IsMetric,{0}", _ID);
            }
        }
        #endregion

        #region MCAMCad
        public int? MCAMCadID
        {
            get { Load(); return _MCAMCadID; }
            set
            {
                // The value is written unquoted: 42 becomes MCAMCadID=42, and null becomes
                // MCAMCadID=NULL.
                DMS.Exec("UPDATE CADFiles SET MCAMCadID={0} WHERE ID={1}", value.HasValue ? value.Value.ToString() : "NULL", _ID);
                _MCAMCadID = value;
                DMS.FireEvent(SIDTableEvent, "4,MCAMCadID,{0}", _ID);
            }
        }
        #endregion

        #region ImportSetting
        public string ImportSetting
        {
            get { Load(); return _ImportSetting; }
            set
            {
                // Quotes are doubled the same way as in MaterialName.
                DMS.Exec("UPDATE CADFiles SET ImportSetting='{0}' WHERE ID={1}", (value == null) ? null : value.Replace("'", "''"), _ID);
                _ImportSetting = value;
                DMS.FireEvent(SIDTableEvent, "4,ImportSetting,{0}", _ID);
            }
        }
        #endregion
        #endregion

        #region Query functions

        // Get a specific object
        public static CADFile ByID(int id)
        {
            // Returns null for ID 0, or when the ID read back from CADFiles differs from the one
            // asked for. The object returned holds only the ID until Load runs.
            if (id == 0 || id != DMS.Query<int>("SELECT ID FROM CADFiles WHERE ID={0}", id))
                return null;
            CADFile o = new CADFile(id);
            return o;
        }

        #endregion
    } // EO CADFile
}
