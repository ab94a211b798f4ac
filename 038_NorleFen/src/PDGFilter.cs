/*
 * Handles pdg part files whose profile the caller has already set to MCAMPart or TooledPart, and
 * rejects any other profile. Init reads the embedded name,ID field table and builds one FilterInfo
 * per profile, holding its ID, its target state and its subset of mapped fields. Init reruns
 * lazily on the first call and after a TableChanged event for either profile. FilterProps copies
 * the mapped document properties, then tries to attach the Vectors stream as a thumbnail and a
 * hash property.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class PDGFilter:IDMSFileFilter
	{
		#region FilterInfo class

		/// <summary>
		/// Per-profile lookup data built from a profile name, stored in mFilterInfo under that
		/// profile's ID.
		/// </summary>
		private class FilterInfo
		{
			public int ProfileID;
			public int StateID;
			public Dictionary<string,int> FieldNameID=new Dictionary<string,int>();

			[UsingState("ReadyToTool")]
			[UsingState("TooledOK")]
			public FilterInfo(string profileName,Dictionary<string,int> fieldmap)
			{
				int iter;
				Profile profile;

				profile=DMS.Profiles[profileName];
				ProfileID=profile.ID;
			
				foreach (Field fld in profile.AllFields)
					if (fieldmap.TryGetValue(fld.Name,out iter)) FieldNameID[fld.Name]=iter;

				// MCAMPart files move to ReadyToTool; any other profile name, here TooledPart,
				// moves to TooledOK.
				StateID=DMS.States[profileName=="MCAMPart"? "ReadyToTool": "TooledOK"].ID;
			}
		}

		#endregion

		#region Member vars

		bool miReloadMap=true;
		Dictionary<int,FilterInfo> mFilterInfo=new Dictionary<int,FilterInfo>();

		#endregion

		#region Constructor

		public PDGFilter()
		{
			ProfileField.TableChanged+=delegate(int event_code,string table)
			{
				if (DMSUtil.ProfileChanged(P.MCAMPart,table)|| DMSUtil.ProfileChanged(P.TooledPart,table)) miReloadMap=true;
			};
		}

		#endregion

		#region Filter interface

		public string Extension
		{
			get { return "pdg"; }
		}

		#endregion

		#region Method: Init

		private void Init()
		{
			const string RES_NAME="Filter.Addin.PartFields.txt";

			// Clearing first lets a rerun after a profile change rebuild both entries without Add
			// hitting existing keys.
			mFilterInfo.Clear();

			Dictionary<string,int> fieldmap=new Dictionary<string,int>();
			using (Stream stream=System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(RES_NAME))
				using (StreamReader reader=new StreamReader(stream))
					while (!reader.EndOfStream)
					{
						string line=reader.ReadLine();
						if (line.StartsWith(";")) continue;
						string[] parts=line.Split(',');
						if (parts.Length<2) continue;
						fieldmap.Add(parts[0],int.Parse(parts[1]));
					}

			FilterInfo fi;
			fi=new FilterInfo("MCAMPart",fieldmap);
			// Add throws if both profile names resolve to the same ID.
			mFilterInfo.Add(fi.ProfileID,fi);
			fi=new FilterInfo("TooledPart",fieldmap);
			mFilterInfo.Add(fi.ProfileID,fi);
		}

		#endregion

		#region Method: FilterProps

		public bool FilterProps(DMSFileFilterData data)
		{
			FilterInfo fi;
			DocSummaryInformation dsi;

			if (miReloadMap)
			{
				Init();
				miReloadMap=false;
			}

			// ProfileID must already be one of the two part profile IDs; this filter never assigns
			// it.
			if (!mFilterInfo.TryGetValue(data.ProfileID,out fi)) { data.ErrorCode=E.PDGFilterBadProfile; return false; }
			// The finally below disposes dsi, including on the early return false.
			dsi=new DocSummaryInformation(data.Filename);
			try
			{
				if (!dsi.OK) { data.ErrorCode=E.CantGetDocProps; return false; }
				foreach (KeyValuePair<string,int> kv in fi.FieldNameID)
					data.Props.Add(kv.Key,dsi.GetValue(kv.Value));

				// A file lacking the PDGExportVersion property is still accepted but gets the
				// ErrorLog kind.
				if (dsi.GetValue(PID.PDGExportVersion)==null) data.MiscQKinds.Add(MQ.ErrorLog);
				data.StateID=fi.StateID;
			}
			finally { if (dsi!=null) dsi.Dispose(); }

			try
			{
				// The format is set before the read, so it stays set even if opening Vectors
				// fails.
				data.TNFormat=ThumbnailFormat.D3DMetaFile;
				using (StgStream stm=new StgStream(data.Filename,"Vectors",FileMode.Open,FileAccess.Read))
					data.Thumbnail=stm.ReadAll();
				// PinMap is added only after Vectors was read; a failure there also skips the
				// hash.
				data.MiscQKinds.Add(MQ.PinMap);

				string has;
				has=MEntUtil.ComputePartHash(data.Filename);
				// A null or empty hash leaves any ~HashCode~ property untouched.
				if (!string.IsNullOrEmpty(has)) data.Props["~HashCode~"]=has;
			}
			catch (Exception) { }

			return true;
		}

		#endregion
	}
}
