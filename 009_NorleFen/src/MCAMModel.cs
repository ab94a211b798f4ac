/*
 * Extends the CAD item with a flat model's columns: an optional part ID, a material name and three
 * sizes. They are stored in an MCAMModels table joined on the document ID, and LoadFrom reads them
 * as columns 15 to 19 after the base classes. This class has its own table event, separate from
 * Material's. The constructors raise it after import, and so do the MCAMPartID and MaterialName
 * setters. GetTooledModel looks up a BendModel row by this model's ID and a machine number.
 */
using System;
using System.Collections.Generic;
using DMSLib;
using Atom;
using System.Data;
using System.Linq;

namespace NorleFen
{
    /// <summary>
    /// MCAMModels are flat part definitions used to create BendModels which provide the folding geometry. BendModels are updated when their MCAMModel changes, but not the other way.
    /// </summary>
    public class MCAMModel : MCAMCad
	{
        //----------construction & loading------------------
        public const string PROFILE = "MCAMModel";
        /// <summary>
        /// Nullable. The constructors leave it out of the import attributes when it is null.
        /// </summary>
        protected int? _MCAMPartID;
        /// <summary>
        /// Kept as plain text, not as a Material ID.
        /// </summary>
        protected string _MaterialName;
        /// <summary>
        /// The sizes are set only by the constructor that takes them. The other constructor leaves
        /// them at 0 in memory until Load reads the row.
        /// </summary>
        protected float _XSize;
        protected float _YSize;
        protected float _ZSize;

        /// <summary>
        /// Find and return ID of a BendModel who is associated with this MCAMModel and a mac.
        /// </summary>
        /// <param name="mac"></param>
        /// <returns></returns>
        public int GetTooledModel(short mac)
        {
            // The query matches on both this model's ID and the machine number.
            return DMS.Query<int>("SELECT ID FROM BendModels WHERE MCAMModelID={0} AND BendMachineID={1}", this.ID, mac);
        }

        /// <summary>
        /// A required, non-public constructor.
        /// </summary>
        protected MCAMModel() { }

        /// <summary>
        /// Loads the full definition from the selected DataRow. The DataRow is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">OleDb DataRow result from a query of the full attribute set.</param>
		public override void LoadFrom(DataRow dr)
		{
			base.LoadFrom(dr);
			// Columns 15 to 19 follow the base classes' 0 to 14, so the SELECT in Load has to list
			// them in this order.
			_MCAMPartID=dr[15].Cast<int?>();
			_MaterialName=(string)dr[16];
			_XSize=(float)(double)dr[17];
			_YSize=(float)(double)dr[18];
			_ZSize=(float)(double)dr[19];
		}
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			13			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID "...
        //    14          15          16          17     18      19
        // "UnitCost ,MCAMPartID ,MaterialName ,XSize ,YSize ,ZSize "...

        /// <summary>
        /// Loads the full definition from the selected List. The List is the result from a query of full definition.
        /// </summary>
        /// <param name="dr">List<object> result from a query of the full attribute set.</param>
        public override void LoadFrom(List<object> dr)
        {
            base.LoadFrom(dr);
            // Same mapping for the List row returned by QueryRowLite.
            _MCAMPartID = dr[15].Cast<int?>();
            _MaterialName = (string)dr[16];
            _XSize = (float)(double)dr[17];
            _YSize = (float)(double)dr[18];
            _ZSize = (float)(double)dr[19];
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12			13			
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID "...
        //    14          15          16          17     18      19
        // "UnitCost ,MCAMPartID ,MaterialName ,XSize ,YSize ,ZSize "...

        /// <summary>
        /// A non public constructor. Object's members are lazy loaded from the DB on demand.
        /// </summary>
        /// <param name="id">Appropriate ID number</param>
		private MCAMModel(int id)
		{
			// Only the ID is set, and loading waits for first access.
			_ID=id;
        }

        /// <summary>
        /// Forces all attributes to be loaded from the database, and returns success.
        /// </summary>
        /// <returns>True for success.</returns>
        public override bool Load()
        {
			if (_loaded) return true;
			// Four inner joins, so every level of the hierarchy must have a row with this ID.
			List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID,UnitCost,MCAMPartID,MaterialName,XSize,YSize,ZSize FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID JOIN MCAMCads ON Documents.ID=MCAMCads.ID JOIN MCAMModels ON Documents.ID=MCAMModels.ID WHERE Documents.ID={0}",_ID);
            if (dr == null) return false;
			LoadFrom(dr);
			_loaded=true;
			return true;
        }
        //	 0	   1	 2		3		4		 5	  6		7	  8			9	  10	 11		12		13		14          15          16          17      18      19
        // "Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID ,UnitCost ,MCAMPartID ,MaterialName ,XSize ,YSize ,ZSize "...

        //---------------public construction--------
        public MCAMModel(int idFolder, string docfile, int idState, float unitcost = 0.0f, int? mcampartid = null, string materialname="", string remotename="")
        {
            Dictionary<string, object> attrs = new Dictionary<string,object>();
            attrs["UnitCost"] = unitcost;
            // A null part ID leaves the key out of the attributes entirely, unlike HintID in the
            // other constructor.
            if (mcampartid!=null) attrs["MCAMPartID"] = mcampartid;
            attrs["MaterialName"] = materialname;
            _UnitCost = unitcost;
            _MCAMPartID = mcampartid;
            _MaterialName = materialname;
            _ID = DMS.ImportDocument(idFolder, docfile, P.MCAMModel, idState, attrs, remotename);
            // Raised after the import so that the event carries the new ID.
            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
        }

        /// <summary>
        /// The one constructor that also records the X, Y and Z sizes, both in the attributes and
        /// in the fields.
        /// </summary>
        public MCAMModel(int idFolder, string docfile, int idState, int? hintid, float xsize, float ysize, float zsize, float unitcost = 0.0f, int? mcampartid = null, string materialname="", string remotename="")
        {
            Dictionary<string, object> attrs = new Dictionary<string,object>();
            attrs["HintID"] = hintid;
            attrs["UnitCost"] = unitcost;
            if (mcampartid!=null) attrs["MCAMPartID"] = mcampartid;
            attrs["MaterialName"] = materialname;
            attrs["XSize"] = xsize;
            attrs["YSize"] = ysize;
            attrs["ZSize"] = zsize;
            _HintID = hintid;
            _UnitCost = unitcost;
            _MCAMPartID = mcampartid;
            _MaterialName = materialname;
            _XSize = xsize;
            _YSize = ysize;
            _ZSize = zsize;
            _ID = DMS.ImportDocument(idFolder, docfile, P.MCAMModel, idState, attrs, remotename);
            // Raised after the ID exists, as in the other constructor.
            DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
        }

        //------------table event handlers-----------------
        public static event DMSEventHandler TableChanged { add { DMS.Signup(SIDTableEvent,null, value); } remove { DMS.Unsignup(SIDTableEvent,null, value); } }
        /// <summary>
        /// Separate from Material's field of the same name. 0 means not resolved yet.
        /// </summary>
        static int sidTableEvent = 0;
        /// <summary>
        /// Resolved once under its own event name, so subscribers to Material's event do not
        /// receive these.
        /// </summary>
        public static int SIDTableEvent { get { if (sidTableEvent==0) sidTableEvent=DMS.EventID("Table.MCAMModel"); return sidTableEvent; } }

        public int? MCAMPartID {
            get { Load(); return _MCAMPartID; } 
            // Table first, then the field, then the event carrying this ID.
            set { DMS.Exec("UPDATE MCAMModels SET MCAMPartID={0} WHERE ID={1}",value.HasValue ? value.Value.ToString() : "NULL",_ID);
                _MCAMPartID = value;
                DMS.FireEvent(SIDTableEvent, "4,MCAMPartID,{0}", _ID); }
        }
        /// <summary>
        /// Doubles single quotes so the text stays inside a quoted SQL string literal.
        /// </summary>
        private static string SqlLiteral(string s)
        {
            return s?.Replace("'", "''");
        }

        public string MaterialName {
            get { Load(); return _MaterialName; } 
            // The value goes through SqlLiteral, so a quote in the name is doubled before it is
            // placed in the statement.
            set { DMS.Exec("UPDATE MCAMModels SET MaterialName='{0}' WHERE ID={1}",SqlLiteral(value),_ID);
                _MaterialName = value;
                DMS.FireEvent(SIDTableEvent, "4,MaterialName,{0}", _ID); }
        }
        /// <summary>
        /// The sizes are read-only after creation.
        /// </summary>
        public float XSize { get { Load(); return _XSize; } }
        public float YSize { get { Load(); return _YSize; } }
        public float ZSize { get { Load(); return _ZSize; } }
        
        /// <summary>
        /// Inquire to the DB for an existing MCAMModel with matching ID. Does not create an object.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>An MCAMModel object, or null if there isn't one.</returns>
        public static MCAMModel ByID(int id)
        {
            // Same existence check as the base classes, here against MCAMModels.
            if (id == 0 || id != DMS.Query<int>("SELECT ID FROM MCAMModels WHERE ID={0}", id)) return null;
            MCAMModel obj = new MCAMModel(id);
			return obj;
		}


	}
}
