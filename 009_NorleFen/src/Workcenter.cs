/*
 * Represents one row of the Workcenters table as an object that reads its columns lazily, plus a
 * static list and ID lookup of all rows that are rebuilt whenever a table-change event marks them
 * dirty. Property setters write to the database first, then update the field, then fire a table
 * event carrying an operation code and the row ID. The CodeUploadUrl column holds a serialized
 * SendCode: a version line, a kind line ("dir", "app" or "ftp") and kind-specific lines.
 * SendCode.Get parses that text into SaveToDir, LaunchApp or SendViaFTP, Save writes it back, and
 * Send delivers one code file by copying it, running a program on it, or uploading it with FTP
 * STOR.
 */
using DMSLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace NorleFen {
	public class Workcenter : IEquatable<Workcenter>, IMachine {
		public const string PROFILE = "Workcenter";

		/// <summary>
		/// Equality and hashing use only ID, so two instances loaded separately for the same row
		/// compare equal.
		/// </summary>
		public bool Equals(Workcenter other) {
			return other != null && other.ID == ID;
		}

		public override bool Equals(object obj) {
			return Equals(obj as Workcenter);
		}

		public override int GetHashCode() {
			return ID.GetHashCode();
		}

		public override string ToString() {
			return this.Name;
		}

		private string mstrFullname = "";
		/// <summary>
		/// Built on first read and cached. For the "&lt;Default&gt;" workcenter it is the machine
		/// name with "(Default)" appended, so machine "Mill1" gives "Mill1(Default)"; otherwise it
		/// is just Name.
		/// </summary>
		public string Fullname {
			get {
				if (mstrFullname.Length == 0) {
					string strName = Name;
					if (Name == "<Default>") {
						MAC mac = MEnt.MACs[MacID];
						mstrFullname = mac.Name;
						strName = "Default";
					}
					if (mstrFullname.Length > 0) mstrFullname = mstrFullname + "(" + strName + ")";
					else mstrFullname += strName;
				}
				return mstrFullname;
			}
		}

		/// <summary>
		/// Absolute location of ment.exe. Folder and program paths are also saved relative to it
		/// and resolved against it again on load, so a setup that moves together with the program
		/// still finds its targets.
		/// </summary>
		private static readonly Uri baseUri = new Uri(Atom.Util.GetLocalFile("ment.exe"));

		static readonly string[] separator = new string[] { "://" };

		/// <summary>
		/// Kind tags written on the second serialized line; their order gives the Kind index: 0
		/// dir, 1 app, 2 ftp.
		/// </summary>
		static readonly string[] kind = new string[] { "dir", "app", "ftp" };

		public abstract class SendCode : NotifyPropertyChangedBase {
			protected int mnVersion = 1;

			protected SendCode(string strKind) {
				this.mstrKind = strKind;
			}

			public int Version { get { return mnVersion; } }

			/// <summary>
			/// Writes the version, then the kind, then the subclass lines from OnSave, and clears
			/// IsDirty; the returned text is what CodeSender stores in CodeUploadUrl.
			/// </summary>
			public string Save() {
				StringBuilder sb = new StringBuilder();
				using (StringWriter hw = new StringWriter(sb)) {
					hw.WriteLine(mnVersion);
					hw.WriteLine(mstrKind);
					OnSave(hw);
				}
				IsDirty = false;
				return sb.ToString();
			}

			protected virtual void OnSave(TextWriter writer) {
			}

			protected virtual void OnLoad(TextReader reader) {
			}

			public abstract void Send(string strCodeFile);

			/// <summary>
			/// A missing, non-numeric or non-positive version line throws FormatException, and an
			/// unknown kind throws NotSupportedException. The version read is kept, so a later Save
			/// writes it back unchanged. IsDirty is cleared after OnLoad because OnLoad's property
			/// sets raise Changed.
			/// </summary>
			public static SendCode Get(string str) {
				int nVersion = 0;
				SendCode snd = null;
				using (StringReader hr = new StringReader(str)) {
					if (!Int32.TryParse(hr.ReadLine(), out nVersion) || nVersion <= 0) throw new FormatException("Unexpected workcenter URL format.");
					string strKind = hr.ReadLine();
					switch (strKind) {
						case "dir":
							snd = new SaveToDir();
							break;

						case "app":
							snd = new LaunchApp();
							break;

						case "ftp":
							snd = new SendViaFTP();
							break;

						default:
							throw new NotSupportedException();
					}
					snd.mnVersion = nVersion;
					snd.OnLoad(hr);
					snd.IsDirty = false;
				}
				return snd;
			}

			private string mstrKind;
			private string mstrAddress;
			public string Address {
				get { return mstrAddress; }
				set {
					mstrAddress = value;
					Changed("Address");
				}
			}

			/// <summary>
			/// Position of the stored kind tag within kind.
			/// </summary>
			public int Kind { get { return Array.IndexOf(kind, mstrKind); } }
		}

		public class SaveToDir : SendCode {
			public SaveToDir()
				: base(kind[0]) {
			}

			/// <summary>
			/// Copies into the Address folder under the same file name, overwriting any existing
			/// file of that name.
			/// </summary>
			public override void Send(string strCodeFile) {
				string target = Path.Combine(Address, Path.GetFileName(strCodeFile));
				File.Copy(strCodeFile, target, true);
			}

			/// <summary>
			/// Reads an absolute URI line and then a line relative to baseUri. The absolute path is
			/// used if that folder exists; otherwise the relative path is used if it exists; if
			/// neither exists, Address keeps the absolute path.
			/// </summary>
			protected override void OnLoad(TextReader reader) {
				base.OnLoad(reader);
				string s = reader.ReadLine();
				Uri uri = new Uri(s);
				s = reader.ReadLine();
				Address = uri.LocalPath;
				if (!Directory.Exists(Address)) {
					uri = new Uri(baseUri, s);
					if (Directory.Exists(uri.LocalPath)) Address = uri.LocalPath;
				}
			}

			/// <summary>
			/// new Uri(Address) needs an absolute path; the second line is the same location made
			/// relative to baseUri.
			/// </summary>
			protected override void OnSave(TextWriter writer) {
				base.OnSave(writer);
				Uri uri = new Uri(Address);
				writer.WriteLine(uri);
				uri = baseUri.MakeRelativeUri(uri);
				writer.WriteLine(uri);
			}
		}

		public class LaunchApp : SendCode {
			public LaunchApp()
				: base(kind[1]) {
			}

			/// <summary>
			/// Address is the program to run, in quotes; the arguments are MoreArgs followed by the
			/// quoted code file path, so MoreArgs "-q" and file C:\nc\a.nc give: -q "C:\nc\a.nc".
			/// </summary>
			public override void Send(string strCodeFile) {
				string target = Path.Combine(Address, Path.GetFileName(strCodeFile));
				string strArgs = this.MoreArgs + string.Format(" \"{0}\"", strCodeFile);
				int nExitCode = 0;
				Atom.Util.RunHiddenCommandLineApp(string.Format("\"{0}\"", Address), strArgs, out nExitCode);
			}

			private string mstrMoreArgs;
			public string MoreArgs {
				get { return mstrMoreArgs; }
				set {
					mstrMoreArgs = value;
					Changed("MoreArgs");
				}
			}

			/// <summary>
			/// Resolves the path the same way as SaveToDir but tests for a file instead of a
			/// folder; the third line is MoreArgs, and a missing line becomes an empty string.
			/// </summary>
			protected override void OnLoad(TextReader reader) {
				base.OnLoad(reader);
				string s = reader.ReadLine();
				Uri uri = new Uri(s);
				s = reader.ReadLine();
				Address = uri.LocalPath;
				if (!System.IO.File.Exists(Address)) {
					uri = new Uri(baseUri, s);
					if (System.IO.File.Exists(uri.LocalPath)) Address = uri.LocalPath;
				}
				MoreArgs = reader.ReadLine();
				if (MoreArgs == null) MoreArgs = "";
			}

			protected override void OnSave(TextWriter writer) {
				base.OnSave(writer);
				Uri uri = new Uri(Address);
				writer.WriteLine(uri);
				uri = baseUri.MakeRelativeUri(uri);
				writer.WriteLine(uri);
				writer.WriteLine(MoreArgs);
			}
		}

		public class SendViaFTP : SendCode {
			public SendViaFTP()
				: base(kind[2]) {
			}

			/// <summary>
			/// Sends PWD to Address and returns true if any response arrives. On an exception,
			/// strMsg receives its message and the result is false; on success strMsg is left as it
			/// was.
			/// </summary>
			public bool Test(ref string strMsg) {
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(this.Address);
				// Credentials are attached whenever Username is non-empty, whatever UseCredentials
				// says.
				if (!String.IsNullOrEmpty(this.Username)) {
					NetworkCredential cred = new NetworkCredential(Username, Password);
					req.Credentials = cred;
				}
				req.Method = "PWD";
				req.UseBinary = true;
				req.KeepAlive = false;
				bool ok = false;
				try {
					using (var response = req.GetResponse()) {
						ok = response != null;
					}
				} catch (Exception ex) { strMsg = ex.Message; }
				return ok;
			}

			public override void Send(string strCodeFile) {
				string strUri = Address;
				if (!strUri.EndsWith("/")) strUri += "/";
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strUri + Path.GetFileName(strCodeFile));
				if (!String.IsNullOrEmpty(this.Username)) {
					NetworkCredential cred = new NetworkCredential(Username, Password);
					req.Credentials = cred;
				}
				req.Method = "STOR";
				req.UseBinary = true;
				req.KeepAlive = false;
				using (var f = File.OpenRead(strCodeFile)) {
					req.ContentLength = f.Length;
					using (var stream = req.GetRequestStream()) {
						f.CopyTo(stream);
					}
				}
			}

			private string mstrUser;
			private string mstrPwd;
			/// <summary>
			/// Separators for the credential line: "cre&lt;space&gt;usr=bob&lt;space&gt;pwd=x"
			/// splits, with empty entries dropped, into "cre", "bob", "x".
			/// </summary>
			static readonly string[] tokens = new string[] { "<space>", "usr=", "pwd=" };
			public string Username {
				get { return mstrUser; }
				set {
					mstrUser = value;
					Changed("Username");
				}
			}

			public string Password {
				get { return mstrPwd; }
				set {
					mstrPwd = value;
					Changed("Password");
				}
			}

			private bool miUsecredential;
			public bool UseCredentials {
				get { return miUsecredential; }
				set {
					miUsecredential = value;
					Changed("UseCredentials");
				}
			}

			/// <summary>
			/// The first line is the address, normalized through Uri. The following lines are read
			/// until the end or a blank line; only a line starting "cre" is understood, which turns
			/// on UseCredentials and sets username and password by position.
			/// </summary>
			protected override void OnLoad(TextReader reader) {
				base.OnLoad(reader);
				string s = reader.ReadLine();
				Uri uri = new Uri(s);
				Address = uri.ToString();
				for (;;) {
					s = reader.ReadLine();
					if (string.IsNullOrEmpty(s)) break;
					string[] ss = s.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
					if (ss.Length == 0) break;
					switch (ss[0]) {
						case "cre":
							UseCredentials = true;
							if (ss.Length > 1) Username = ss[1];
							if (ss.Length > 2) Password = ss[2];
							break;
					}
				}
			}

			protected override void OnSave(TextWriter writer) {
				base.OnSave(writer);
				string s = Address.Trim();
				if (!s.StartsWith("ftp://")) s = "ftp://" + s;
				Uri uri = new Uri(s);
				writer.WriteLine(uri);
				if (UseCredentials) {
					writer.WriteLine("cre<space>usr={0}<space>pwd={1}",
						Username, Password);
				}
			}
		}

		protected short _ID;
		protected short _MacID;
		protected string _Name;
		protected string _CodeUploadUrl;
		protected float _RunningCost;
		protected bool _Active;
		protected bool _ProduceOffline;
		/// <summary>
		/// True once the columns have been read, so later getters skip the query.
		/// </summary>
		protected bool _loaded;

		/// <summary>
		/// Each get parses a new SendCode from CodeUploadUrl, so changes to the returned object
		/// persist only when it is assigned back. Empty or unparsable text gives null, and
		/// assigning null clears the column.
		/// </summary>
		public SendCode CodeSender {
			get {
				if (String.IsNullOrEmpty(this.CodeUploadUrl)) return null;
				try {
					return SendCode.Get(this.CodeUploadUrl);
				} catch { }
				return null;
			}
			set {
				if (value == null) this.CodeUploadUrl = "";
				else this.CodeUploadUrl = value.Save();
			}
		}

		protected Workcenter() {
		}

		/// <summary>
		/// Columns are taken by position in the SELECT order ID, MacID, Name, CodeUploadUrl,
		/// RunningCost, Active, ProduceOffline. RunningCost arrives as double and is narrowed to
		/// float, and the casts throw on DBNull.
		/// </summary>
		public virtual void LoadFrom(DataRow dr) {
			_ID = (short)dr[0];
			_MacID = (short)dr[1];
			_Name = (string)dr[2];
			_CodeUploadUrl = (string)dr[3];
			_RunningCost = (float)(double)dr[4];
			_Active = (bool)dr[5];
			_ProduceOffline = (bool)dr[6];
		}

		public virtual void LoadFrom(List<object> dr) {
			_ID = (short)dr[0];
			_MacID = (short)dr[1];
			_Name = (string)dr[2];
			_CodeUploadUrl = (string)dr[3];
			_RunningCost = (float)(double)dr[4];
			_Active = (bool)dr[5];
			_ProduceOffline = (bool)dr[6];
		}

		/// <summary>
		/// Holds only the ID; the columns are read by Load on the first getter that needs them.
		/// </summary>
		Workcenter(short id) {
			_ID = id;
		}

		/// <summary>
		/// Returns false when the row is missing and leaves _loaded unset, so the next getter
		/// queries again.
		/// </summary>
		public virtual bool Load() {
			if (_loaded) return true;

			List<object> dr = DMS.QueryRowLite(
				"SELECT Workcenters.ID,MacID,Name,CodeUploadUrl,RunningCost,Active,ProduceOffline FROM Workcenters WHERE Workcenters.ID={0}",
				_ID
			);

			if (dr == null) return false;
			LoadFrom(dr);
			_loaded = true;
			return true;
		}

		/// <summary>
		/// Inserts a new row and keeps the generated ID. The instance joins the caches only when
		/// they are already filled; adding it to an empty list would make All see a non-empty list
		/// and skip the full reload.
		/// </summary>
		public Workcenter(int macid, string name, string codeuploadurl = "", double runningcost = 0, bool active = true, bool produceoffline = false) {
			_MacID = (short)macid;
			_Name = name;
			_CodeUploadUrl = codeuploadurl;
			_RunningCost = (float)runningcost;
			_Active = active;
			_ProduceOffline = produceoffline;
			_ID = (short)DMS.ExecInsert(
				"INSERT INTO Workcenters (MacID,Name,CodeUploadUrl,RunningCost,Active,ProduceOffline) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')",
				_MacID, SqlText(_Name), SqlText(_CodeUploadUrl), _RunningCost, _Active, _ProduceOffline
			);
			DMS.FireEvent(SIDTableEvent, "1,{0}", _ID);

			if (all.Count > 0) all.Add(this);
			if (byid.Count > 0) byid.Add(_ID, this);
		}

		/// <summary>
		/// Doubles single quotes so the value stays inside its quoted SQL literal: "Bob's mill"
		/// becomes "Bob''s mill". Null passes through unchanged.
		/// </summary>
		private static string SqlText(string value) {
			return value == null ? null : value.Replace("'", "''");
		}

		static DMSEventHandler fh;

		/// <summary>
		/// Any table event, including those fired by this class's own setters, marks the cache
		/// dirty, so the next read of All reloads every row.
		/// </summary>
		static Workcenter() {
			TableChanged += new DMSEventHandler((nEvent, strArgs) => { IsCacheDirty = true; });
		}

		public static event DMSEventHandler TableChanged {
			add { DMS.Signup(SIDTableEvent, null, value); }
			remove { DMS.Unsignup(SIDTableEvent, null, value); }
		}

		static int sidTableEvent = 0;

		/// <summary>
		/// Looked up once by the name "Table.Workcenter" and kept; 0 means it has not been fetched
		/// yet.
		/// </summary>
		public static int SIDTableEvent {
			get {
				if (sidTableEvent == 0) sidTableEvent = DMS.EventID("Table." + typeof(Workcenter).Name);
				return sidTableEvent;
			}
		}

		/// <summary>
		/// Empties the table and both caches, then fires event "2". The insert constructor fires
		/// "1,id" and setters fire "4,field,id".
		/// </summary>
		public static void DeleteAll() {
			DMS.Exec("DELETE FROM Workcenters");
			all.Clear();
			byid.Clear();
			DMS.FireEvent(SIDTableEvent, "2");
		}

		public short ID { get { return _ID; } }

		public short MacID { get { Load(); return _MacID; } }

		public string Name {
			get { Load(); return _Name; }
			set {
				DMS.Exec("UPDATE Workcenters SET Name='{0}' WHERE ID={1}", SqlText(value), _ID);
				_Name = value;
				DMS.FireEvent(SIDTableEvent, "4,Name,{0}", _ID);
			}
		}

		public string CodeUploadUrl {
			get { Load(); return _CodeUploadUrl; }
			set {
				DMS.Exec("UPDATE Workcenters SET CodeUploadUrl='{0}' WHERE ID={1}", SqlText(value), _ID);
				_CodeUploadUrl = value;
				DMS.FireEvent(SIDTableEvent, "4,CodeUploadUrl,{0}", _ID);
			}
		}

		public float RunningCost {
			get { Load(); return _RunningCost; }
			set {
				DMS.Exec("UPDATE Workcenters SET RunningCost='{0}' WHERE ID={1}", value, _ID);
				_RunningCost = value;
				DMS.FireEvent(SIDTableEvent, "4,RunningCost,{0}", _ID);
			}
		}

		public bool Active {
			get { Load(); return _Active; }
			set {
				DMS.Exec("UPDATE Workcenters SET Active='{0}' WHERE ID={1}", value, _ID);
				_Active = value;
				DMS.FireEvent(SIDTableEvent, "4,Active,{0}", _ID);
			}
		}


		public bool ProduceOffline {
			get { Load(); return _ProduceOffline; }
			set {
				DMS.Exec("UPDATE Workcenters SET ProduceOffline='{0}' WHERE ID={1}", value, _ID);
				_ProduceOffline = value;
				DMS.FireEvent(SIDTableEvent, "4,ProduceOffline,{0}", _ID);
			}
		}

		static List<Workcenter> all = new List<Workcenter>();
		static Dictionary<int, Workcenter> byid = new Dictionary<int, Workcenter>();
		/// <summary>
		/// Reading All first loads or refreshes the cache. An id of zero or less, an empty table or
		/// an unknown id gives null.
		/// </summary>
		public static Workcenter ByID(short id) {
			Workcenter m = null;
			if (id > 0 && All.Count > 0) byid.TryGetValue(id, out m);
			return m;
		}

		public static bool IsCacheDirty = false;
		public static int TSCacheUpdated = 0;
		/// <summary>
		/// Runs under a lock on the list. A dirty flag empties the list, and an empty list triggers
		/// a full reload of both the list and byid and stamps TSCacheUpdated. The shared list
		/// itself is returned, and an empty table is queried again on every read.
		/// </summary>
		public static List<Workcenter> All {
			get {
				lock (all) {
					if (IsCacheDirty) {
						all.Clear();
						IsCacheDirty = false;
					}

					if (all.Count == 0) {
						byid.Clear();
						using (DataTable dt = DMS.Query("SELECT Workcenters.ID,MacID,Name,CodeUploadUrl,RunningCost,Active,ProduceOffline FROM Workcenters")) {
							foreach (DataRow dr in dt.Rows) {
								Workcenter m = new Workcenter();
								m.LoadFrom(dr);
								m._loaded = true;
								all.Add(m);
								byid.Add(m._ID, m);
							}
						}
						TSCacheUpdated = DMS.TSNow;
					}

					return all;
				}
			}
		}
	}
}
