/*
 * Adds a Description field, stored in the MAssemblys table, to a Document. Load joins Documents
 * and MAssemblys and lets the base class read the first 13 columns, leaving Description at index
 * 13. Reads load lazily, while the Description setter writes straight to the database and then
 * updates the field.
 */
using System;
using System.Collections.Generic;

using DMSLib;

namespace NorleFen
{
	/// <summary>
	/// Represents a MAssembly, which defines the structure of an M-Ent Element.
	/// </summary>
	public class MAssembly : Document
	{
		public const string PROFILE = "MAssembly";

		protected string _Description;

		/// <summary>
		/// Reads Description, so the first use triggers Load. It falls back to the document Name
		/// when Description is null or empty.
		/// </summary>
		public string Title 
		{ 
			get 
			{
				if (!string.IsNullOrEmpty(Description))
					return Description;
				else
					return base.Name;
			}
		}

		protected MAssembly()
		{
		}
		public override void LoadFrom(System.Data.DataRow dr)
		{
			base.LoadFrom(dr);
			_Description = dr[13].Cast<string>();
		}
		public override void LoadFrom(List<object> dr)
		{
			base.LoadFrom(dr);
			_Description = dr[13].Cast<string>();
		}

		private MAssembly(int id)
		{
			_ID = id;
		}
		public override bool Load()
		{
			if (_loaded)
				return true;

			// The column order must match both LoadFrom overloads; Description has to stay at
			// index 13.
			var r = DMS.QueryRowLite(
				"SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,Description FROM Documents JOIN MAssemblys ON Documents.ID=MAssemblys.ID WHERE Documents.ID={0}", _ID);

			if (r == null)
				return false;
			LoadFrom(r); _loaded = true;
			return true;
		}

		public MAssembly(int idFolder, string docfile, int idState, string description, string remotename = "")
		{
			var items = new Dictionary<string, object>();
			items["Description"] = description;
			_Description = description;

			// ImportDocument supplies the new ID, and Description goes in through items.
			_ID = DMS.ImportDocument(idFolder, docfile, P.MAssembly, idState, items, remotename);
		}

		/// <summary>
		/// Gets or sets the assembly title/description.
		/// </summary>
		public string Description
		{
			get { Load(); return _Description; }
			set
			{
				// Single quotes are doubled for the SQL literal, and null is stored as an empty
				// string while the field keeps null.
				DMS.Exec("UPDATE MAssemblys SET Description='{0}' WHERE ID={1}", (value ?? "").Replace("'", "''"), _ID);
				_Description = value;
			}
		}
		public static new MAssembly ByID(int id)
		{
			// An ID of 0, or one with no matching MAssemblys row, gives null. The object is built
			// without reading any data.
			if (id == 0 || id != DMS.Query<int>("SELECT ID FROM MAssemblys WHERE ID={0}", id))
				return null;
			MAssembly a = new MAssembly(id);
			return a;
		}
	}
}
