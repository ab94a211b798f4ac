/*
 * Classifies 3d model files. It sets the MCAMModel profile when none was given and picks a state
 * by whether MoreProps names a known material. It then copies mapped document properties and
 * converts an embedded thumbnail to PNG. The field map is read once from an embedded resource and
 * narrowed per instance to the MCAMModel profile's fields, and it is rebuilt after a TableChanged
 * event for that profile. A property failure rejects the file before the thumbnail step, but a
 * thumbnail failure does not.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using DMSLib;
using Atom;

namespace NorleFen
{
	public class Model3DFilter:IDMSFileFilter
	{
		#region Member vars

		// Ta sharad ('Global')
		static Dictionary<string,int> sFieldMap;

		bool miReloadMap=true;
		Dictionary<string,int> mProfileFields=new Dictionary<string,int>();

		#endregion

		#region Constructor

		public Model3DFilter()
		{
			ProfileField.TableChanged+=delegate(int event_code,string table)
			{
				if (DMSUtil.ProfileChanged(P.MCAMModel,table)) miReloadMap=true;
			};
		}

		#endregion

		#region Filter interface

		public virtual string Extension
		{
			get { return "3d"; }
		}

		static Model3DFilter()
		{
			const string RES_NAME="Filter.Addin.ModelFields.txt";

			sFieldMap=new Dictionary<string,int>();
			using (Stream stream=System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(RES_NAME))
				using (StreamReader reader=new StreamReader(stream))
					while (!reader.EndOfStream)
					{
						string line=reader.ReadLine();
						if (line.StartsWith(";")) continue;
						string[] parts=line.Split(',');
						if (parts.Length<2) continue;
						sFieldMap.Add(parts[0],int.Parse(parts[1]));
					}
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			// A ProfileID below 1 counts as unset, so 0 becomes MCAMModel; a caller-chosen other
			// profile skips the state logic below.
			if (data.ProfileID<1) data.ProfileID=P.MCAMModel;
			
			// State logic
			//
			if (data.ProfileID==P.MCAMModel) // should be
			{
				string matl;
				short state;

				matl="";
				// Defaults to the material-error state; only a MaterialName that MEnt.Materials
				// resolves to a non-null entry upgrades it.
				state=S.MatlErrorModel;
				if (data.MoreProps!=null && data.MoreProps.TryGet("MaterialName",out matl) && MEnt.Materials[matl]!=null)
				{
					state=S.MatlAssignedModel;
				}
				data.StateID=state;
			}

			// Load field map
			//
			if (miReloadMap)
			{
				mProfileFields.Clear();
				foreach (Field fld in DMS.Profiles[P.MCAMModel].AllFields)
				{
					int iter;
					if (sFieldMap.TryGetValue(fld.Name,out iter)) mProfileFields[fld.Name]=iter;
				}
				miReloadMap=false;
			}

			// Occ props
			//
			using (DocSummaryInformation dsi=new DocSummaryInformation(data.Filename))
			{
				// Unlike the layout filter, this returns at once, so the thumbnail step is not
				// reached.
				if (!dsi.OK) { data.ErrorCode=E.CantGetDocProps; return false; }
				foreach (KeyValuePair<string,int> kv in mProfileFields)
					data.Props.Add(kv.Key,dsi.GetValue(kv.Value));
			}
			
			// Thumb nail
			//
			try
			{
				const uint WIN_METAFILE_ID=0xAF920939; // ;)
			
				using (StgStream stream=new StgStream(data.Filename,"Thumbnail",FileMode.Open,FileAccess.Read))
				{
					uint thId,byteLen;

					thId=stream.ReadUInt();
					// The length word is read only to advance the stream; only the id is checked.
					byteLen=stream.ReadUInt();
					// A mismatched id throws into the empty catch, so the file is still accepted,
					// just without a thumbnail.
					if (thId!=WIN_METAFILE_ID)						
						throw new System.IO.IOException("Invalid 3DModel thumbnail");

					LegoDecode ld=new LegoDecode(stream);
					MemoryStream ms=new MemoryStream();
					using (Bitmap bmp=new Bitmap(ld))
						bmp.Save(ms,ImageFormat.Png);
					ms.Position=0;

					data.TNFormat=ThumbnailFormat.PNG;
					data.Thumbnail=ms.ReadAll();
				}
			}
			catch (Exception)
			{
			}
			
			return true;
		}

		#endregion
	}
}
