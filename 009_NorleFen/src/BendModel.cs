/*
 * Represents a bend model document whose data is spread over Documents, WorkItems, MCAMCads,
 * MCAMModels and BendModels, joined on the shared document ID. ByID hands out an unloaded
 * instance. The first property read calls Load, which runs one joined query and fills the
 * inherited fields and then this class's four through LoadFrom. The public constructors import a
 * new document straight away. Constructors and setters fire the Table.BendModel event with code 1
 * after creation and code 4 after a column update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DMSLib;

namespace NorleFen {
	public class BendModel : MCAMModel {
		public const string PROFILE="BendModel";

		// core row props, FetchAll, cache bust
		static int sidTableEvent=0;
		public static event DMSEventHandler TableChanged { add { DMS.Signup(SIDTableEvent, null, value); } remove { DMS.Unsignup(SIDTableEvent, null, value); } }
		public static int SIDTableEvent {
			get {
				// The event ID is looked up once and kept in a static. Zero means not resolved
				// yet, so the lookup repeats until DMS.EventID returns a nonzero value.
				if (sidTableEvent == 0) sidTableEvent = DMS.EventID("Table.BendModel");
				return sidTableEvent;
			}
		}

		// members
		protected int _MCAMModelID;
		protected short _BendMachineID;
		protected int _BendCount;
		protected float _BendLength; 

		protected BendModel() : base() { }
		public override void LoadFrom(DataRow dr) {
			base.LoadFrom(dr);
			// Indices 20 to 23 follow the column order of the SELECT in Load. After the inherited
			// columns, ending with ZSize at 19, come MCAMModelID, BendMachineID, BendCount and
			// BendLength, so changing either list means changing both.
			_MCAMModelID=(int)dr[20];
			_BendMachineID=(short)dr[21];
			_BendCount=(int)dr[22];
			// A boxed double must be unboxed as double before narrowing to float; casting the
			// object straight to float would throw InvalidCastException.
			_BendLength=(float)(double)dr[23];
		}
		public override void LoadFrom (List<object> dr) {
			base.LoadFrom(dr);
			_MCAMModelID=(int)dr[20];
			_BendMachineID=(short)dr[21];
			_BendCount=(int)dr[22];
			_BendLength=(float)(double)dr[23];
		}
		private BendModel(int id) { _ID=id; }
		public override bool Load() {
			// When the query finds no row, Load returns false and leaves the fields at their
			// defaults, so the getters then return zero.
			if (_loaded) return true;
			List<object> r=DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,HintID,UnitCost,MCAMPartID,MaterialName,XSize,YSize,ZSize,MCAMModelID,BendMachineID,BendCount,BendLength FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID JOIN MCAMCads ON Documents.ID=MCAMCads.ID JOIN MCAMModels ON Documents.ID=MCAMModels.ID JOIN BendModels ON Documents.ID=BendModels.ID WHERE Documents.ID={0}",_ID);
			if (r==null) return false;
			LoadFrom(r);
			_loaded=true;
			return true;
		}
		
		// Create new ALWAYS Saved
		public BendModel(int idFolder,string docfile,int idState,
			int mcammodelid, Int16 bendmachineid, float unitcost=0, int? mcampartid=null, string materialname="", int bendcount=0, float bendlength=0,string remotename="") {
			// create new document
			Dictionary<string,object> props=new Dictionary<string,object>();
			// This overload leaves HintID and the X, Y and Z sizes out of the property set, and it
			// includes MCAMPartID only when one is given. Those columns get whatever the import
			// assigns.
			props["UnitCost"]=unitcost;
			if (mcampartid.HasValue) props["MCAMPartID"]=mcampartid;
			props["MaterialName"]=materialname;
			// don´t init: XSize,YSize,ZSize
			props["MCAMModelID"]=mcammodelid;
			props["BendMachineID"]=bendmachineid;
			props["BendCount"]=bendcount;
			props["BendLength"]=bendlength;
			
			_UnitCost=unitcost;
			_MCAMPartID=mcampartid;
			_MaterialName=materialname;
			_MCAMModelID=mcammodelid;
			_BendMachineID=bendmachineid;
			_BendCount=bendcount;
			_BendLength=bendlength;

			_ID=DMS.ImportDocument(idFolder,docfile,P.BendModel,idState,props,remotename);
			DMS.FireEvent(SIDTableEvent,"1,{0}",_ID);
		}
		public BendModel(int idFolder, string docfile, int idState, 
			int? hintid, float xsize, float ysize, float zsize,
			int mcammodelid, Int16 bendmachineid, float unitcost=0, int? mcampartid=null, string materialname="", int bendcount=0, float bendlength=0,string remotename="") {
			// create new document
			Dictionary<string,object> props=new Dictionary<string,object>();
			props["HintID"]=hintid;
			props["UnitCost"]=unitcost;
			if (mcampartid.HasValue) props["MCAMPartID"]=mcampartid;
			props["MaterialName"]=materialname;
			props["XSize"]=xsize;
			props["YSize"]=ysize;
			props["ZSize"]=zsize;
			props["MCAMModelID"]=mcammodelid;
			props["BendMachineID"]=bendmachineid;
			props["BendCount"]=bendcount;
			props["BendLength"]=bendlength;

			_HintID=hintid;
			_UnitCost=unitcost;
			_MCAMPartID=mcampartid;
			_MaterialName=materialname;
			_XSize=xsize;
			_YSize=ysize;
			_ZSize=zsize;
			_MCAMModelID=mcammodelid;
			_BendMachineID=bendmachineid;
			_BendCount=bendcount;
			_BendLength=bendlength;

			_ID=DMS.ImportDocument(idFolder,docfile,P.BendModel,idState,props,remotename);
			DMS.FireEvent(SIDTableEvent,"1,{0}",_ID);
		}

		// props
		public int MCAMModelID { get { Load(); return _MCAMModelID; } }
		public Int16 BendMachineID { get { Load(); return _BendMachineID; } }
		public int BendCount { 
			get { Load(); return _BendCount; } 
			set {
				// The row is written first, then the cached field, and only then does the event
				// fire with code 4 and the column name, so a listener reading the property sees
				// the new value.
				DMS.Exec("UPDATE BendModels SET BendCount='{0}' WHERE ID={1}",value,_ID);
				_BendCount=value;
				DMS.FireEvent(SIDTableEvent,"4,BendCount,{0}",_ID);
			} 
		}
		public float BendLength { 
			get { Load(); return _BendLength; } 
			set {
				DMS.Exec("UPDATE BendModels SET BendLength='{0}' WHERE ID={1}",value,_ID);
				_BendLength=value;
				DMS.FireEvent(SIDTableEvent,"4,BendLength,{0}",_ID);
			} 
		}

		// byID
		public static BendModel ByID(int id) {
			// An id of 0 returns null without a query. Any other id returns null unless the
			// BendModels lookup gives back that same id; otherwise the result is an unloaded
			// instance.
			if (id==0 || id != DMS.Query<int>("SELECT ID FROM BendModels WHERE ID={0}",id)) return null;
			return new BendModel(id);
		}

		// BendModel specific methods
		/// <summary>
		/// Returns ID of CodeFile related to this BendModel.
		/// </summary>
		public int GetCodeFile() {
			// Uses the ID directly, so it does not trigger Load.
			return DMS.Query<int>("SELECT ID FROM CodeFiles WHERE ParentID={0}",base.ID);
		}
	}
}
