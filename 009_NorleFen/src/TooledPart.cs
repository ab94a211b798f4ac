/*
 * Represents a tooled part: an MCAM part with a machine, run time, punch count, cut length and
 * MCAM part ID stored in the TooledParts table. ByID only confirms that a row exists, and the
 * property getters call Load, which reads one joined row across five tables and fills the fields
 * through LoadFrom. The constructors import a new document with its column values and then raise
 * the table-changed event. The static UpdateUsedtools methods rebuild a document's UsedResources
 * rows from the tool properties of a part or layout.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DMSLib;

using MetaCAMLib;

namespace NorleFen
{
	public class TooledPart : MCAMPart
	{
		public new const string PROFILE = "TooledPart";

		/// <summary>
		/// Cached event ID, where 0 means it has not been resolved yet; SIDTableEvent looks it up
		/// once on first use.
		/// </summary>
		static int sidTableEvent;
		public static event DMSEventHandler TableChanged
		{
			add { DMS.Signup(SIDTableEvent, null, value); }
			remove { DMS.Unsignup(SIDTableEvent, null, value); }
		}
		public static int SIDTableEvent
		{
			get
			{
				if(sidTableEvent == 0)
					sidTableEvent = DMS.EventID("Table.TooledPart");

				return sidTableEvent;
			}
		}

		protected int _MCAMPartID;
		protected short _MachineID;
		protected int _TotalTime;
		protected int _PunchCount;
		protected float _CutLength;
		/// <summary>
		/// Material cost is UnitCost × PartWeight and machine cost is RunningCost × TotalTime /
		/// 3600. For example, with 2 × 5 plus 40 × 1800 / 3600, the total is 10 + 20 = 30.
		/// </summary>
		public void UpdateCost()
		{
			UnitCost = (float)(MEnt.Materials[MaterialID].UnitCost * PartWeight
										+ MEnt.Machines[MachineID].RunningCost * TotalTime / 3600.0);
		}
		/// <summary>
		/// Each getter calls Load first, so the first read of any of them can query the database.
		/// </summary>
		public int MCAMPartID { get { Load(); return _MCAMPartID; } }
		public short MachineID { get { Load(); return _MachineID; } }
		public int TotalTime { get { Load(); return _TotalTime; } }
		public int PunchCount { get { Load(); return _PunchCount; } }
		public float CutLength { get { Load(); return _CutLength; } }

		/// <summary>
		/// Any exception from the call is swallowed, so callers carry on whether or not it
		/// succeeds.
		/// </summary>
		public static void UpdateToolsUsage(int idTooled)
		{
			try
			{
				new MiscQ(idTooled, 1001);
			}
			catch { }
		}

		public static void UpdateUsedtools(int idTooled, IaPart part, Machine mac)
		{
			if(part == null)
				return;

			UpdateUsedtools2(idTooled, part, mac);
		}
		/// <summary>
		/// lytORpart is dynamic, so any object with a GetUsedToolProp(index, code) method works
		/// here, whether a part or a layout.
		/// </summary>
		internal static void UpdateUsedtools2(int idDoc, dynamic lytORpart, Machine mac)
		{
			// The old rows are deleted before the Tech check, so a machine without bit 2 leaves
			// the document with no used resources at all.
			DMS.Exec("DELETE FROM UsedResources WHERE DocID = '{0}'", idDoc);

			if((mac.Tech & 2) == 2)
			{
				int _Count = 0;
				// Property -1/0 gives the tool count. If parsing fails the count stays 0 and the
				// loop does not run; the same holds for every other parsed field.
				int.TryParse(lytORpart.GetUsedToolProp(-1, 0), out _Count);

				for(int i = 0; i < _Count; i++)
				{
					string _Name = lytORpart.GetUsedToolProp(i, 502);

					int _Quantity = 0;
					int.TryParse(lytORpart.GetUsedToolProp(i, 1), out _Quantity);

					string _Description = lytORpart.GetUsedToolProp(i, 501);

					int _Life = 0;
					int.TryParse(lytORpart.GetUsedToolProp(i, 10), out _Life);

					double _Tonnage = 0.0;
					double.TryParse(lytORpart.GetUsedToolProp(i, 4), out _Tonnage);

					String _Type = lytORpart.GetUsedToolProp(i, 11000);

					// The tooling resource is found or created by name, description and type
					// before the usage row that refers to its ID is written.
					ToolingResource _ToolingResource = ToolingResource.Ensure(_Name, _Description, _Type);

					new UsedResource(idDoc, _ToolingResource.ID, _Quantity, _Tonnage, _Life);
				}
			}
		}

		protected TooledPart() { }
		public override void LoadFrom(DataRow dr)
		{
			base.LoadFrom(dr);
			// Indexes 23–27 follow the column order of the SELECT in Load, after the 23 base
			// columns at 0–22. CutLength must be unboxed as double before it is narrowed to float.
			_MCAMPartID = (int)dr[23];
			_MachineID = (short)dr[24];
			_TotalTime = (int)dr[25];
			_PunchCount = (int)dr[26];
			_CutLength = (float)(double)dr[27];
		}
		public override void LoadFrom(List<object> dr)
		{
			base.LoadFrom(dr);
			_MCAMPartID = (int)dr[23];
			_MachineID = (short)dr[24];
			_TotalTime = (int)dr[25];
			_PunchCount = (int)dr[26];
			_CutLength = (float)(double)dr[27];
		}
		TooledPart(int id)
		{
			_ID = id;
		}

		public static TooledPart ByID(int id)
		{
			// Returns null for 0 or for an ID with no TooledParts row. The object it returns is
			// not loaded yet.
			if(id == 0 || id != DMS.Query<int>("SELECT ID FROM TooledParts WHERE ID={0}", id))
				return null;
			return new TooledPart(id);
		}
		public override bool Load()
		{
			if(_loaded)
				return true;

			List<object> row = DMS.QueryRowLite(
				"SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes," +
				  "StateID,ErrorCode,IsDirty,HintID,UnitCost,MaterialID,Width,Height,PartWeight,CustomerID,UserEdited,LegacyPart,PartName," +
				  "MCAMPartID,MachineID,TotalTime,PunchCount,CutLength " +
				"FROM Documents JOIN WorkItems ON Documents.ID=WorkItems.ID " +
				  "JOIN MCAMCads ON Documents.ID=MCAMCads.ID " +
				  "JOIN MCAMParts ON Documents.ID=MCAMParts.ID " +
				  "JOIN TooledParts ON Documents.ID=TooledParts.ID " +
				"WHERE Documents.ID={0}", _ID);

			// A missing row leaves _loaded false, so a later call queries the database again.
			if(row == null)
				return false;
			LoadFrom(row);
			_loaded = true;
			return true;
		}

		/// <summary>
		/// Columns that are not passed, such as TotalTime, PunchCount and CutLength, are not
		/// inserted, so their fields stay 0.
		/// </summary>
		public TooledPart(int idFolder, string docfile, int idState, short materialid, short customerid,
				int mcampartid, short machineid,
				float unitcost=0, short useredited=0, bool legacypart=false, string remotename="")
		{
			Dictionary<string, object> insCols = new Dictionary<string, object>();

			insCols["UnitCost"] = unitcost;
			insCols["MaterialID"] = materialid;
			insCols["CustomerID"] = customerid;
			insCols["UserEdited"] = useredited;
			insCols["LegacyPart"] = legacypart;

			insCols["MCAMPartID"] = mcampartid;
			insCols["MachineID"] = machineid;

			_UnitCost = unitcost;
			_MaterialID = materialid;
			_CustomerID = customerid;
			_UserEdited = useredited;
			_LegacyPart = legacypart;

			_MCAMPartID = mcampartid;
			_MachineID = machineid;

			_ID = DMS.ImportDocument(idFolder, docfile, P.TooledPart, idState, insCols, remotename);

			// Listeners get "1,<id>" after the import has assigned the new ID.
			DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
		}
		public TooledPart(int idFolder, string docfile, int idState, int? hintid, short materialid, float width, float height, float partweight,
				short customerid, string partname, int mcampartid, short machineid,
				int totaltime, int punchcount, float cutlength,
				float unitcost=0, short useredited=0, bool legacypart=false, string remotename="")
		{
			var insCols = new Dictionary<string, object>();

			insCols["HintID"] = hintid;
			insCols["UnitCost"] = unitcost;
			insCols["MaterialID"] = materialid;
			insCols["Width"] = width;
			insCols["Height"] = height;
			insCols["PartWeight"] = partweight;
			insCols["CustomerID"] = customerid;
			insCols["UserEdited"] = useredited;
			insCols["LegacyPart"] = legacypart;
			insCols["PartName"] = partname;

			insCols["MCAMPartID"] = mcampartid;
			insCols["MachineID"] = machineid;
			insCols["TotalTime"] = totaltime;
			insCols["PunchCount"] = punchcount;
			insCols["CutLength"] = cutlength;

			_HintID = hintid;
			_UnitCost = unitcost;
			_MaterialID = materialid;
			_Width = width;
			_Height = height;
			_PartWeight = partweight;
			_CustomerID = customerid;
			_UserEdited = useredited;
			_LegacyPart = legacypart;
			_PartName = partname;

			_MCAMPartID = mcampartid;
			_MachineID = machineid;
			_TotalTime = totaltime;
			_PunchCount = punchcount;
			_CutLength = cutlength;

			_ID = DMS.ImportDocument(idFolder, docfile, P.TooledPart, idState, insCols, remotename);

			DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);
		}
	}
}
