using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class Turret : Document
	{
		private const int TURRET_SIGNATURE = 0x00ABCDEF;
		public const string PROFILE = "Turret";

		/* protected data members; accessible by subclasses */
		protected Int16 _MachineID;

		static public Int16 FilterMachineID(string file)
		{
			using (Stream stream = new StgStream(file, Turret.PROFILE, FileMode.Open, FileAccess.Read))
			{
				Stream data = stream;
				int nSignature = data.ReadInt();
				if (nSignature != TURRET_SIGNATURE)
				{
					return 0;
				}
				data.ReadInt();		// object id of source file... (remote file name)
				data.ReadInt();     // Makeup file id
				short document_version = data.ReadShort();		// document version
				if (document_version >= 5) data = new LegoDecode(data);
				int idMachine = data.ReadInt();
				if (idMachine > 0)
				{
					var machine = Machine.All.Where(x => x.MCAMID == idMachine).FirstOrDefault();
					if (machine!=null) return machine.ID;
				}
			}
			return 0;
		}

		public List<UsedResource> GetTools()
		{
			List<int> ids = DMS.QueryCol<int>("SELECT ID FROM UsedResources WHERE DocID=" + this.ID);
			if (ids == null) return new List<UsedResource>();
			return ids.Select(x => MEnt.UsedResources[x]).ToList();
		}
		/// <summary>
		/// Scan turret definition file for required tools
		/// </summary>
		/// <param name="strTempFile">Name of file to scan</param>
		/// <param name="callback">Function to call for each tool found</param>
		public static void ScanTools(string strTempFile, OnToolFoundCallback callback)
		{
			// parse temporary standard ini file
			IniFile ini = new IniFile(strTempFile);
			ini.Section = "Tools";		// look in [Tools] section

			// read all [Tools] fields
			int nMax = ini.GetN("Count");
			for (int i = 0; i < nMax; i++)
			{
				string line = ini.GetS((i + 1).ToString());
				// line = UID, station#, name, shape, color, boreIndex, repeatcount [,width, diameter]
				string[] tokens = line.Split(',');
				if (tokens.Length < 6) continue;
				string uid = tokens[0].Trim();

				Int16 nStation = 0;
				Int16.TryParse(tokens[1].Trim(), out nStation);

				string name = tokens[2].Trim();
				// MCAM uses ; but SQL requires , removed to avoid conflicts with SQL strings
				name = name.Replace(";", ",").Trim();

				string shape = tokens[3].Trim();
				int nRepeats = 1;
				if (tokens.Length >= 7) int.TryParse(tokens[6], out nRepeats);
				name = name.Replace("'", "");
				ToolingResource tool = ToolingResource.Ensure(uid, name, shape);
				int nBoreIndex = 0;
				int.TryParse(tokens[5].Trim(), out nBoreIndex);
				if (callback!=null) callback(nStation, tool.ID, nBoreIndex, nRepeats);
			}
		}

		/// <summary>
		/// Construct a (empty) Documents object in RAM that is ready to be given to ByID or ByName to retrieve from the database.
		/// </summary>

		protected Turret()
		{
		}
		/// <summary>
		/// Loads the data for this object from a row of SQL data. All columns must be present.
		/// </summary>

		public override void LoadFrom(DataRow dr)
		{
			base.LoadFrom(dr);
			_MachineID = (Int16)dr[13];
		}
		public override void LoadFrom(List<object> dr)
		{
			base.LoadFrom(dr);
			_MachineID = (Int16)dr[13];
		}

		/// <summary>
		/// Internal constructor - you must construct with one of the constructors or ByID
		/// </summary>

		private Turret(Int32 id)
		{
			_ID = id;
		}

		/// <summary>
		/// Call this before accessing data members to ensure that all columns have been loaded
		/// without forcing full load of all rows in the table.
		/// </summary>
		/// <returns>true if object was loaded from database or false if it is invalid (i.e. the id is not in the database).</returns>

		public override bool Load()
		{
			// already loaded!
			if (_loaded) return true;
			List<object> dr = DMS.QueryRowLite("SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,MachineID FROM Documents JOIN Turrets ON Documents.ID=Turrets.ID WHERE Documents.ID={0}",
		_ID);
			if (dr == null) return false;
			LoadFrom(dr);
			_loaded = true;
			return true;
		}

		/// <summary>
		/// Creates a Turret object from a particular file and places it in the database.
		/// </summary>

		public Turret(int idFolder, string docfile, int idState, string remotename = "")
		{
			Dictionary<string, object> innerColumns = new Dictionary<string, object>();
			_ID = DMS.ImportDocument(idFolder, docfile, P.Turret, idState, innerColumns, remotename);
		}

		public Turret(int idFolder, string docfile, int idState, Int16 machineid, string remotename = "")
		{
			Dictionary<string, object> innerColumns = new Dictionary<string, object>();
			innerColumns["MachineID"] = machineid;
			_MachineID = machineid;
			_ID = DMS.ImportDocument(idFolder, docfile, P.Turret, idState, innerColumns, remotename);
		}

		public Int16 MachineID
		{
			get
			{
				Load();
				return _MachineID;
			}
		}

		public static Turret ByID(int id)
		{
			if (id == 0 || id != DMS.Query<int>("SELECT ID FROM Turrets WHERE ID={0}", id)) return null;
			var dr = new Turret(id);
			return dr;
		}
	}
}
