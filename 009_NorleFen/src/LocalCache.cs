/*
 * Keeps local disk copies of document content and thumbnails, indexed both in a memory dictionary
 * and in a cachedb.ini file under CheckoutMgr.LocalCache. Fetch and FetchThumbnail first ask
 * IsExpired, which checks cached metadata against a fresh Documents row and the flag for the
 * requested kind of data. When that check fails or the file is missing, Load or LoadThumbnail
 * downloads the data, sets the flag and writes the entry back to the INI file. Every dictionary
 * access is done under a lock on sCache, and a timer drops expired entries from memory every ten
 * minutes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;

using Atom;
using DMSLib;

namespace NorleFen
{
	/// <summary>
	/// This is limited to caching content and thumbnails at this time. Other things, such as
	/// previews from generate requests, should be taken care of separately.
	/// </summary>
	public static class LocalCache
	{
		/// <summary>
		/// Persistent index: the "Documents" section maps a document ID to CacheDetail.ToString(),
		/// and "Header" holds the cache format Version.
		/// </summary>
		static INIFile sCacheINI;
		/// <summary>
		/// Memory entries by document ID; the dictionary is also the lock object shared by every
		/// cache operation and by Scavenge.
		/// </summary>
		static Dictionary<int, CacheDetail> sCache;
		static System.Timers.Timer sTimer;

		public static string Fetch(int docid)
		{
			Boolean notused;
			return Fetch(docid, out notused);
		}

		/// <summary>
		/// Returns the local content path, or "" when docid is 0 or no Documents row exists;
		/// iCachedCopy is true only when nothing was downloaded.
		/// </summary>
		public static string Fetch(int docid, out Boolean iCachedCopy)
		{
			iCachedCopy = false;

			if (docid == 0)
				return "";

			CacheDetail info = null;
			Boolean isExpired = IsExpired(docid, EUpdateState.Content, out info);

			if (info == null)
				return "";

			// The file check catches content deleted from disk while its metadata still looks
			// current.
			if (isExpired || !File.Exists(info.Path))
			{
				Load(ref info);
				if (info == null)
					return "";
			}
			else
				iCachedCopy = true;

			return info.Path;
		}

		/// <summary>
		/// Returns true when the data named by what must be loaded again. A memory entry still
		/// within its 3-second expiry is trusted with no query; otherwise the entry from memory or
		/// the INI file is checked against the database row.
		/// </summary>
		private static Boolean IsExpired(int id, EUpdateState what, out CacheDetail info)
		{
			info = null;

			lock (sCache)
			{
				if (sCache.TryGetValue(id, out info) && !info.IsExpired)
					return false;

				if (info == null)
				{
					String infoRaw = sCacheINI.SetSection("Documents").GetS(id.ToString());
					info = CacheDetail.From(infoRaw);
				}

				DataRow row = DMS.QueryRow
				(
					"SELECT Documents.ID, Name, Modified, Revision, Bytes, HashString FROM Documents \r\n" +
					"LEFT JOIN HashStrings ON Documents.ID = HashStrings.ID WHERE Documents.ID =" + id
				);

				CacheDetail rowInfo = CacheDetail.From(row);

				// A missing row gives a null rowInfo, so callers get null. On a metadata mismatch
				// the flag is reset to None, forcing content and thumbnail alike to reload.
				if (info == null || !info.Equals(rowInfo))
				{
					info = rowInfo;
					if (info != null)
						info.UpdateFlag = EUpdateState.None;
					return true;
				}

				info.TSExpiry = rowInfo.TSExpiry;
				sCache[id] = info;

				// Example: a stored flag of Content (1) with what = Thumbnail (2) gives 1 & 2 = 0,
				// which is not 2, so the thumbnail is treated as expired.
				return (info.UpdateFlag & what) != what;
			}
		}

		private static void Load(ref CacheDetail info)
		{
			lock (sCache)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(info.Path));

				DMS.DownloadDocument(info.ID, -1, info.Path);

				sCache[info.ID] = info;

				// The flag and INI entry are written only after DownloadDocument returns, so a
				// failed download leaves no record.
				info.UpdateFlag |= EUpdateState.Content;
				sCacheINI.SetSection("Documents").SetS(info.ID.ToString(), info.ToString());
				info.ResetExpiry();
			}
		}

		public static byte[] FetchThumbnail(int docid, out short format)
		{
			Boolean notused;
			return FetchThumbnail(docid, out format, out notused);
		}

		public static byte[] FetchThumbnail(int docid, out short format, out Boolean iCachedCopy)
		{
			iCachedCopy = false;
			format = 0;

			if (docid == 0)
				return null;

			CacheDetail info = null;
			Boolean isExpired = IsExpired(docid, EUpdateState.Thumbnail, out info);

			if (info == null)
				return null;

			// The same rules as Fetch apply, with ThumbnailPath in place of the content path.
			if (isExpired || !File.Exists(info.ThumbnailPath))
			{
				LoadThumbnail(ref info);
			}
			else
				iCachedCopy = true;

			if (info == null)
				return null;

			return info.FetchThumbnail(out format);
		}

		private static void LoadThumbnail(ref CacheDetail info)
		{
			lock (sCache)
			{
				String path = info.ThumbnailPath;

				Directory.CreateDirectory(Path.GetDirectoryName(path));

				info.Thumbnail = new ThumbnailData();
				// A missing thumbnail is stored as an empty array, so its absence is cached too;
				// CacheDetail.FetchThumbnail turns it back into null.
				info.Thumbnail.Data = DMS.GetDocThumbnail(info.ID, out info.Thumbnail.Format);
				if (info.Thumbnail.Data == null)
					info.Thumbnail.Data = new byte[0];

				using (Shifter s = new Shifter(path, ShiftMode.Out, "MEnt.CachedThumbnail", 1))
					info.Thumbnail.Shift(s);

				info.ResetExpiry();
				sCache[info.ID] = info;

				info.UpdateFlag |= EUpdateState.Thumbnail;
				sCacheINI.SetSection("Documents").SetS(info.ID.ToString(), info.ToString());
			}
		}

		static LocalCache()
		{
			sCacheINI = new INIFile(Path.Combine(CheckoutMgr.LocalCache, "cachedb.ini"), "Documents");
			sCache = new Dictionary<int, CacheDetail>();

			sCacheINI.Section = "Header";
			// On a Version mismatch the old index file is deleted so that entries in another
			// format are not read.
			if (sCacheINI.GetN("Version") != 1)
			{
				try {
					// If the versions don't match, just delete to keep it sane.
					File.Delete(Path.Combine(CheckoutMgr.LocalCache, "cachedb.ini"));
				} catch { }
				sCacheINI.SetN("Version", 1);
			}

			sTimer = new System.Timers.Timer(TimeSpan.FromMinutes(10).TotalMilliseconds);
			sTimer.Elapsed += new ElapsedEventHandler(Scavenge);
			sTimer.Start();

			// The timer is disabled on process exit so Scavenge does not run during shutdown.
			AppDomain.CurrentDomain.ProcessExit +=
			    delegate(object _, EventArgs __)
			    {
			        sTimer.Enabled = false;
			    };
		}

		/// <summary>
		/// TryEnter skips a round instead of blocking when a fetch holds the lock. Only memory
		/// entries are removed; INI entries and files stay on disk.
		/// </summary>
		private static void Scavenge(Object sender, ElapsedEventArgs e)
		{
			Boolean lockTaken = false;
			Monitor.TryEnter(sCache, ref lockTaken);
			if (lockTaken)
			{
				var expired = sCache.Where(x => x.Value.IsExpired).ToArray();
				expired.ForEach(x => sCache.Remove(x.Key));

				Monitor.Exit(sCache);
			}
		}

		class CacheDetail : IEquatable<CacheDetail>
		{
			public int ID;
			public string Name = "";
			public string TSModified;
			/// <summary>
			/// New entries, including ones built from database rows, are fresh for 3 seconds.
			/// </summary>
			public long TSExpiry = DateTime.Now.Ticks + TimeSpan.FromSeconds(3).Ticks;
			public string Size = "";
			public string Revision;
			public string Hash = "";
			public ThumbnailData Thumbnail = null;
			internal EUpdateState UpdateFlag = EUpdateState.None;

			public bool IsExpired { get { return TSExpiry < DateTime.Now.Ticks; } }
			public string Path { get { return System.IO.Path.Combine(BasePath, System.IO.Path.GetFileName(Name ?? "")); } }
			public string ThumbnailPath { get { return System.IO.Path.Combine(BasePath, "Thumbnail"); } }
			public string BasePath
			{
				get
				{
					// Spreads entries over two directory levels taken from bits 20–31 and 10–19 of
					// the ID, in hex. Example: ID 5000 gives 0 and 5000 >> 10 = 4, so the path is
					// Cached\0\4\5000.
					var name = System.IO.Path.Combine(
						CheckoutMgr.LocalCache,
						// Cached folder is provided to make it easier to see what has been cached.
						"Cached",
						((ID >> 0x14) & 0xFFF).ToString("X"),
						((ID >> 0x0A) & 0x3FF).ToString("X"),
						ID.ToString()
					);

					return name;
				}
			}

			/// <summary>
			/// Reads the thumbnail from disk when it is not held in memory.
			/// </summary>
			public byte[] FetchThumbnail(out short format)
			{
				if (Thumbnail == null)
				{
					using (Shifter s = new Shifter(ThumbnailPath, ShiftMode.In, "MEnt.CachedThumbnail", 1))
					{
						Thumbnail = new ThumbnailData();
						Thumbnail.Shift(s);
					}
				}

				format = Thumbnail.Format;
				return Thumbnail.Data.Length == 0 ? null : Thumbnail.Data;
			}

			/// <summary>
			/// The leading 1 is the record format marker that From(String) checks.
			/// </summary>
			public override string ToString()
			{
				return String.Format(
					"1,{0},{1},{2},{3},{4},{5},{6}",
					ID, Name, TSModified, Revision, Size, Hash, (int)UpdateFlag
				);
			}

			public override int GetHashCode()
			{
				return ToString().GetHashCode();
			}

			/// <summary>
			/// Size, expiry, update flag and thumbnail are left out, so only ID, modified time,
			/// revision, name and hash decide whether the cache is stale.
			/// </summary>
			public bool Equals(CacheDetail other)
			{
				if (other == null)
					return false;

				return
				(
					ID == other.ID &&
					TSModified == other.TSModified &&
					Revision == other.Revision &&
					Name == other.Name &&
					Hash == other.Hash
				);
			}

			public override bool Equals(Object obj)
			{
				if (obj == null)
					return false;

				return Equals(obj as CacheDetail);
			}

			public void ResetExpiry()
			{
				TSExpiry = DateTime.Now.Ticks + TimeSpan.FromSeconds(3).Ticks;
			}

			/// <summary>
			/// Returns null for empty text, fewer than 8 fields or an unknown format marker. A flag
			/// that does not parse becomes None, which forces a reload.
			/// </summary>
			public static CacheDetail From(String str)
			{
				if (String.IsNullOrEmpty(str))
					return null;

				var parts = str.Split(',').ToArray();

				if (parts.Length < 8)
					return null;

				if (parts[0] == "1")
				{
					CacheDetail ci = new CacheDetail
					{
						ID = Int32.Parse(parts[1]),
						Name = parts[2],
						TSModified = parts[3],
						Revision = parts[4],
						Size = parts[5],
						Hash = parts[6],
					};

					if (ci.Hash == null)
						ci.Hash = "";

					Int32 flag = 0;
					Int32.TryParse(parts[7], out flag);
					ci.UpdateFlag = (EUpdateState) flag;

					return ci;
				}

				return null;
			}

			public static CacheDetail From(DataRow row)
			{
				if (row == null)
					return null;

				// Modified and Revision are kept as strings, so they match the form that the INI
				// text parses back into.
				return new CacheDetail
				{
					ID = row["ID"].Cast<int>(),
					Name = row["Name"].Cast<string>(),
					TSModified = row["Modified"].Cast<int>().ToString(),
					Revision = row["Revision"].Cast<short>().ToString(),
					Size = row["Bytes"].Cast<int>().ToString(),
					Hash = row.GetValueOrDefault("HashString")
				};
			}
		}

		[Shiftable("NorleFen.ThumbnailData", 1)] 
		private class ThumbnailData : IShiftable
		{
			public short Format;
			public byte[] Data = new byte[0];

			/// <summary>
			/// Write and read use the same order, Format then Data; changing it makes existing
			/// thumbnail files unreadable.
			/// </summary>
			public void Shift(Shifter shifter)
			{
				shifter.Shift(ref Format);
				shifter.Shift(ref Data);
			}
		}

		/// <summary>
		/// Bit values combined with |, so one entry can record both content and thumbnail.
		/// </summary>
		enum EUpdateState
		{
			None		= 0,
			Content		= 1,
			Thumbnail	= 2
		}
	}
}
