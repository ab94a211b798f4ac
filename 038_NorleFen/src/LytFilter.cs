/*
 * Fills in profile, state, document properties and a PNG thumbnail for lyt files. A static
 * constructor reads a comma-separated name,ID table from an embedded resource once per process.
 * Each instance keeps only the names that are fields of the Layout profile. It rebuilds that
 * subset lazily on the next FilterProps call after a TableChanged event reports that the Layout
 * profile changed.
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
	public class LytFilter:IDMSFileFilter
	{
		#region Member vars

		// Ta sharad ('Global')
		static Dictionary<string,int> sFieldMap;

		/// <summary>
		/// Starts true so that the first FilterProps call builds mProfileFields before any
		/// properties are read.
		/// </summary>
		bool miReloadMap=true;
		Dictionary<string,int> mProfileFields=new Dictionary<string,int>();

		#endregion

		#region Constructor

		public LytFilter()
		{
			ProfileField.TableChanged+=delegate(int event_code,string table)
			{
				if (DMSUtil.ProfileChanged(P.Layout,table)) miReloadMap=true;
			};
		}

		#endregion

		#region Filter interface

		public string Extension
		{
			get { return "lyt"; }
		}

		static LytFilter()
		{
			const string RES_NAME="Filter.Addin.LytFields.txt";

			sFieldMap=new Dictionary<string,int>();
			using (Stream stream=System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(RES_NAME))
				using (StreamReader reader=new StreamReader(stream))
					while (!reader.EndOfStream)
					{
						string line=reader.ReadLine();
						// Lines starting with ';' and lines without a comma are skipped; a
						// repeated name makes Add throw, and a non-numeric ID makes int.Parse
						// throw, so the type fails to initialise.
						if (line.StartsWith(";")) continue;
						string[] parts=line.Split(',');
						if (parts.Length<2) continue;
						sFieldMap.Add(parts[0],int.Parse(parts[1]));
					}
		}

		public bool FilterProps(DMSFileFilterData data)
		{
			// Load field map
			//
			if (miReloadMap)
			{
				mProfileFields.Clear();
				foreach (Field fld in DMS.Profiles[P.Layout].AllFields)
				{
					int iter;
					// Names in the resource that the profile lacks are dropped; profile fields
					// missing from the resource get no property.
					if (sFieldMap.TryGetValue(fld.Name,out iter)) mProfileFields[fld.Name]=iter;
				}
				miReloadMap=false;
			}

			bool ret_val=true;

			data.StateID=S.InApprovalQueue;
			data.ProfileID=P.Layout;

			// Props
			//
			using (DocSummaryInformation dsi=new DocSummaryInformation(data.Filename))
			{
				// A property failure sets the error code and a false result but still falls
				// through to the thumbnail attempt.
				if (!dsi.OK) { data.ErrorCode=E.CantGetDocProps; ret_val=false; }
				else foreach (KeyValuePair<string,int> kv in mProfileFields)
						data.Props.Add(kv.Key,dsi.GetValue(kv.Value));
			}
			
			// Thumb nail
			//
			try
			{
				using (StgStream stream=new StgStream(data.Filename,"Thumbnail",FileMode.Open,FileAccess.Read))
				{
					// Reads past the leading id so that LegoDecode starts on the image data after
					// it.
					uint thId=stream.ReadUInt();

					LegoDecode ld=new LegoDecode(stream);
					MemoryStream ms=new MemoryStream();
					using (Bitmap bmp=new Bitmap(ld))
						bmp.Save(ms,ImageFormat.Png);
					// Rewinds after Save so that ReadAll copies the whole PNG rather than nothing.
					ms.Position=0;

					data.TNFormat=ThumbnailFormat.PNG;
					data.Thumbnail=ms.ReadAll();
				}
			}
			catch (Exception)
			{
			}

			// The result reflects only the property read, because the empty catch above ignores
			// any thumbnail error.
			return ret_val;
		}

		#endregion
	}
}
