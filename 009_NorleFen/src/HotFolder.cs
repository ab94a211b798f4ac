using System;
using System.Collections.Generic;

using DMSLib;

namespace NorleFen
{
	/// <summary>
	/// Represents a HotFolder; Incoming change requests are auto-filed into a hot folder.
	/// If a change request is NOT filed into a recognized hot folder, it is propagated to
	/// the owner of the CR.
	/// </summary>
	public class HotFolder : Folder
	{
		public const string PROFILE = "HotFolder";

		protected string _Comments;

		protected bool _Active;

		/// <summary>
		/// Creates a HotFolder and stores contents to database.
		/// </summary>
		/// <param name="name">HotFolder name</param>
		/// <param name="comments">HotFolder comments</param>
		public HotFolder(string name, string comments)
			: this(DMS.RootFolderID, DMS.UserID, name, comments)
		{
		}

		protected HotFolder() { }
		public override void LoadFrom(System.Data.DataRow dr)
		{
			base.LoadFrom(dr);
			_Comments = (string)dr[7];
			_Active = (bool)dr[8];
		}
		public override void LoadFrom(List<object> dr)
		{
			base.LoadFrom(dr);
			_Comments = (string)dr[7];
			_Active = (bool)dr[8];
		}

		private HotFolder(int id)
		{
			_ID = id;
		}
		public override bool Load()
		{
			if (_loaded)
				return true;

			var r = DMS.QueryRowLite("SELECT Folders.ID,ParentID,AuthorID,Name,Modified,Created,Lineage,Comments,Active FROM Folders JOIN HotFolders ON Folders.ID=HotFolders.ID WHERE Folders.ID={0}", _ID);
			if (r == null)
				return false;
			LoadFrom(r); _loaded = true;
			return true;
		}
		/// <param name="active">Specify whether the hot folder should initiate change requests, or if it should pass them to the uploader.</param>
		public HotFolder(int parentid, int authorid, string name, string comments, bool active = true)
			: base(parentid, authorid, name)
		{
			_Comments = comments;
			_Active = active;
			DMS.Exec("INSERT INTO HotFolders (ID,Comments,Active) VALUES ('{0}','{1}','{2}')",
				_ID, (_Comments ?? "").Replace("'", "''"), _Active);
		}

		/// <summary>
		/// Gets or sets the hot folder comments.
		/// </summary>
		public string Comments
		{
			get { Load(); return _Comments; }
			set
			{
				DMS.Exec("UPDATE HotFolders SET Comments='{0}' WHERE ID={1}", (value ?? "").Replace("'", "''"), _ID);
				_Comments = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the hot folder is active.
		/// </summary>
		public bool Active
		{
			get { Load(); return _Active; }
			set
			{
				DMS.Exec("UPDATE HotFolders SET Active='{0}' WHERE ID={1}", value, _ID);
				_Active = value;
			}
		}

		/// <summary>
		/// Gets the HotFolder object specifying a hot folder ID, or null if the ID is not a valid
		/// hot folder.
		/// </summary>
		/// <param name="id">ID of folder to access</param>
		public static HotFolder ByID(int id)
		{
			if (id == 0 || id != DMS.Query<int>("SELECT ID FROM HotFolders WHERE ID={0}", id))
				return null;
			HotFolder hf = new HotFolder(id);
			return hf;
		}

	}
}
