/*
 * Represents an MCAM part document stored across Documents, WorkItems, MCAMCads and MCAMParts,
 * joined on the document ID. ByID returns an unloaded instance. Property getters call Load, which
 * fills the inherited columns and then this class's eight from indices 15 to 22. MaterialID,
 * CustomerID and UserEdited can be changed, and each write updates MCAMParts and fires
 * Table.MCAMPart with code 4. The other part fields are set only when the document is created.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DMSLib;

namespace NorleFen {
	public class MCAMPart : MCAMCad {
		public const string PROFILE="MCAMPart";

		// core row props, FetchAll, cache bust
		static int sidTableEvent=0;
		public static event DMSEventHandler TableChanged { add { DMS.Signup(SIDTableEvent, null, value); } remove { DMS.Unsignup(SIDTableEvent, null, value); } }
		public static int SIDTableEvent {
			get {
				if (sidTableEvent == 0) sidTableEvent = DMS.EventID("Table.MCAMPart");
				return sidTableEvent;
			}
		}

		// members
		protected short _MaterialID;
		protected float _Width;
		protected float _Height;
		protected float _PartWeight;
		protected short _CustomerID;
		protected short _UserEdited;
		protected bool _LegacyPart;
		protected string _PartName;

		protected MCAMPart() { }
		public override void LoadFrom(DataRow dr) {
			base.LoadFrom(dr);
			// Indices 15 to 22 match the SELECT in Load, where UnitCost at 14 is the last
			// inherited column, so the two lists must change together. Float columns arrive as
			// double and are unboxed as double before narrowing.
			_MaterialID=(short)dr[15];
			_Width=(float)(double)dr[16];
			_Height=(float)(double)dr[17];
			_PartWeight=(float)(double)dr[18];
			_CustomerID=(short)dr[19];
			_UserEdited=(short)dr[20];
			_LegacyPart=(bool)dr[21];
			// Unlike the other columns, PartName goes through DMS.Cast<string> rather than a
			// direct cast, and the short constructor leaves this column unset.
			_PartName=DMS.Cast<string>(dr[22]);
		}
		public override void LoadFrom (List<object> dr) {
			base.LoadFrom(dr);
			_MaterialID=(short)dr[15];
			_Width=(float)(double)dr[16];
			_Height=(float)(double)dr[17];
			_PartWeight=(float)(double)dr[18];
			_CustomerID=(short)dr[19];
			_UserEdited=(short)dr[20];
			_LegacyPart=(bool)dr[21];
			_PartName=DMS.Cast<string>(dr[22]);
		}
		private MCAMPart(int id) { _ID=id; }
		public override bool Load() {
			// A missing row makes Load return false, with the fields still at their defaults.
			if (_loaded) return true;
			List<object> r=DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID,UnitCost,MaterialID,Width,Height,PartWeight,CustomerID,UserEdited,LegacyPart,PartName FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID JOIN MCAMCads ON Documents.ID=MCAMCads.ID JOIN MCAMParts ON Documents.ID=MCAMParts.ID WHERE Documents.ID={0}",_ID);
			if (r==null) return false;
			LoadFrom(r);
			_loaded=true;
			return true;
		}

		// Create new ALWAYS Saved
		public MCAMPart(int idFolder,string docfile,int idState,
			short materialid,short customerid, float unitcost=0,short useredited=0,bool legacypart=false,string remotename="") {
			// create new document
			Dictionary<string,object> props=new Dictionary<string,object>();
			// Width, Height, PartWeight, PartName and HintID are not part of this property set, so
			// they take whatever the import assigns.
			props["UnitCost"]=unitcost;
			props["MaterialID"]=materialid;
			props["CustomerID"]=customerid;
			props["UserEdited"]=useredited;
			props["LegacyPart"]=legacypart;
			_UnitCost=unitcost;
			_MaterialID=materialid;
			_CustomerID=customerid;
			_UserEdited=useredited;
			_LegacyPart=legacypart;
			// don´t init: Width,Height,PartWeight,PartName

			_ID=DMS.ImportDocument(idFolder,docfile,P.MCAMPart,idState,props,remotename);
			// The creation event with code 1 fires only after the import has returned the new ID.
			DMS.FireEvent(SIDTableEvent,"1,{0}",_ID);
		}		

		public MCAMPart(int idFolder, string docfile, int idState,
			int? hintid, short materialid, float width, float height, float partweight, short customerid, string partname,
			float unitcost=0, short useredited=0, bool legacypart=false, string remotename="") {
			// create new document
			Dictionary<string,object> props=new Dictionary<string,object>();
			// This overload sets every part column, and a null HintID is passed through as it is.
			props["HintID"]=hintid;
			props["UnitCost"]=unitcost;
			props["MaterialID"]=materialid;
			props["Width"]=width;
			props["Height"]=height;
			props["PartWeight"]=partweight;
			props["CustomerID"]=customerid;
			props["UserEdited"]=useredited;
			props["LegacyPart"]=legacypart;
			props["PartName"]=partname;

			_HintID=hintid;
			_UnitCost=unitcost;
			_MaterialID=materialid;
			_Width=width;
			_Height=height;
			_PartWeight=partweight;
			_CustomerID=customerid;
			_UserEdited=useredited;
			_LegacyPart=legacypart; 
			_PartName=partname;

			_ID=DMS.ImportDocument(idFolder,docfile,P.MCAMPart,idState,props,remotename);
			DMS.FireEvent(SIDTableEvent,"1,{0}",_ID);
		}		

		// props
		public short MaterialID { 
			get { Load(); return _MaterialID; } 
			set {
				// The value is formatted into a quoted literal. The row is updated before the
				// field and the event, so listeners see the new value.
				DMS.Exec("UPDATE MCAMParts SET MaterialID='{0}' WHERE ID={1}",value,_ID);
				_MaterialID=value;
				DMS.FireEvent(SIDTableEvent,"4,MaterialID,{0}",_ID);
			} 
		}
		public float Width { get { Load(); return _Width; } }
		public float Height { get { Load(); return _Height; } }
		public float PartWeight { get { Load(); return _PartWeight; } }
		public short CustomerID { 
			get { Load(); return _CustomerID; } 
			set {
				DMS.Exec("UPDATE MCAMParts SET CustomerID='{0}' WHERE ID={1}",value,_ID);
				_CustomerID=value;
				DMS.FireEvent(SIDTableEvent,"4,CustomerID,{0}",_ID);
			} 
		}
		public short UserEdited { 
			get { Load(); return _UserEdited; } 
			set {
				DMS.Exec("UPDATE MCAMParts SET UserEdited='{0}' WHERE ID={1}",value,_ID);
				_UserEdited=value;
				DMS.FireEvent(SIDTableEvent,"4,UserEdited,{0}",_ID);
			} 
		}
		public bool LegacyPart { get { Load(); return _LegacyPart; } }
		public string PartName { get { Load(); return _PartName; } }

		// byID
		public static MCAMPart ByID(int id) {
			// Zero returns null without a query. Otherwise the same id must come back from
			// MCAMParts, or null is returned.
			if (id==0 || id != DMS.Query<int>("SELECT ID FROM MCAMParts WHERE ID={0}",id)) return null;
			return new MCAMPart(id);
		}
	}
}
