/*
 * Maps one row of the MacSheetDatas table to an object that is read lazily and written through to
 * the database. The public constructor inserts a new row and keeps the returned key as _ID. ByID
 * queries an existing row and fills a fresh instance through LoadFrom. The property getters call
 * Load first, which queries by _ID only until _loaded is set. ByID never sets _loaded, so its
 * instances query again on each getter call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DMSLib;
using Atom;

namespace NorleFen
{
    public class MacSheetData
    {
        public const string PROFILE="MacSheetData";

		protected short _ID;
		protected short _SheetID;
		protected short _MachineID;
		protected string _SheetData;
		protected short _Version;

		protected bool _loaded;

		protected MacSheetData()
		{
		}

        /// <summary>
        /// Column order must match the SELECT in Load and ByID: ID, SheetID, MachineID, SheetData,
        /// Version. The casts unbox, so they need values stored as short.
        /// </summary>
        public virtual void LoadFrom(DataRow dr)
        {
			_ID = (short)dr[0];
			_SheetID = (short)dr[1];
			_MachineID = (short)dr[2];
			_SheetData = DMS.Cast<string>(dr[3]);
			_Version = (short)dr[4];
        }
        public virtual void LoadFrom(List<object> dr)
        {
			_ID = (short)dr[0];
			_SheetID = (short)dr[1];
            _MachineID = (short)dr[2];
			_SheetData = DMS.Cast<string>(dr[3]);
			_Version = (short)dr[4];
        }

		private MacSheetData(short id)
		{
			_ID = id;
		}
		/// <summary>
		/// Doubles single quotes so the text can sit inside a quoted SQL literal, e.g. it's becomes
		/// it''s; null is returned as null.
		/// </summary>
		static string SqlEscape(string s)
		{
			return s == null ? null : s.Replace("'","''");
		}
		public virtual bool Load()
		{
			// A null row means no record has this _ID; the fields stay unchanged and _loaded stays
			// false.
			if(_loaded) return true;
			List<object> data=DMS.QueryRowLite("SELECT MacSheetDatas.ID,SheetID,MachineID,SheetData,Version FROM MacSheetDatas WHERE MacSheetDatas.ID={0}",_ID);
			if(data==null) return false;
			LoadFrom(data);
			_loaded = true;
			return true;
		}
		public MacSheetData(int sheetid, int machineid, string sheetdata, int version=1)
		{
			_SheetID=(short)sheetid;
			_MachineID=(short)machineid;
			_SheetData=sheetdata;
			_Version=(short)version;
		// Building the object always inserts a row, and the returned key is narrowed to short.
		_ID = (short)DMS.ExecInsert("INSERT INTO MacSheetDatas (SheetID,MachineID,SheetData,Version) VALUES ('{0}','{1}','{2}','{3}')",_SheetID,_MachineID,SqlEscape(_SheetData),_Version);
		}

        //ID
		public short ID
		{
			get
			{
				return _ID;
			}
		}

		public short SheetID
		{
			get
			{
				Load();
				return _SheetID;
			}
		}

		public short MachineID
		{
			get
			{
				Load();
				return _MachineID;
			}
		}

		public string SheetData
		{
			get
			{
				Load();
				return _SheetData;
			}
			set
			{
				// The database is updated before the cached field is set.
				DMS.Exec("UPDATE MacSheetDatas SET SheetData='{0}' WHERE ID={1}",SqlEscape(value),_ID);
				_SheetData = value;
			}
		}

		public short Version
		{
			get
			{
				Load();
				return _Version;
			}
		}

		public static MacSheetData ByID(short id)
		{
			MacSheetData maccutdata=null; //Prevents compiler error.
            var dataRow = DMS.QueryRowLite("SELECT MacSheetDatas.ID,SheetID,MachineID,SheetData,Version FROM MacSheetDatas WHERE MacSheetDatas.ID={0}",id);
            if (dataRow != null)
            {
                // The parameterless constructor is used so that no insert runs; the method returns
                // null when no row matches.
                maccutdata = new MacSheetData();
                maccutdata.LoadFrom(dataRow);
            }
			return maccutdata;
		}
    }
}
