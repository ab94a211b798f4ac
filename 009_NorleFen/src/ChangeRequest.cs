using System;
using System.Collections.Generic;

using DMSLib;

namespace NorleFen
{
	/// <summary>
	/// Represents a Change Request.
	/// A change request contains primary content which is the content that
	/// should be modified by the operation.
	/// It may also contain files that are to be included as well. The asset's
	/// primary content is stored as a file 'Content.xml'. This content can be
	/// modified. The RequestedDocumentID is the document that should be modified.
	/// </summary>
	public class ChangeRequest : Document
	{
		public const string PROFILE = "ChangeRequest";

		protected string _Reason; 

		protected bool _NotifyOnCompletion;

		protected int _Priority;

		public static List<Int32> GetOpenRequestsByDocument(int idDoc, short idHandler = -1)
		{
			String str = "SELECT ChangeRequestItems.ID FROM Documents, ChangeRequestItems " +
				"WHERE ChangeRequestItems.IsOpen = 'True' AND Documents.ID = ChangeRequestItems.ChangeRequestID " +
				"AND StateID = " + S.ChangeRequestOpen + " AND RequestedDocumentID = " + idDoc;

			if (idHandler >= 0)
				str += " AND HandlerID = " + idHandler;

			return DMS.QueryCol<Int32>(str);
		}

		protected ChangeRequest()
		{
		}
		public override void LoadFrom(System.Data.DataRow dr)
		{
			base.LoadFrom(dr);
			_Reason = (string)dr[13];
			_NotifyOnCompletion = (bool)dr[14];
			_Priority = (int)dr[15];
		}
		public override void LoadFrom(List<object> dr)
		{
			base.LoadFrom(dr);
			_Reason = (string)dr[13];
			_NotifyOnCompletion = (bool)dr[14];
			_Priority = (int)dr[15];
		}

		private ChangeRequest(int id)
		{
			_ID = id;
		}
		public override bool Load()
		{
			if (_loaded)
				return true;

			// I manually join here, because accessing the CR views is too slow
			var r = DMS.QueryRowLite(
				"SELECT Documents.ID,FolderID,AuthorID,Revision,ProfileID,Name,Modified,Created,IsCheckedOut,Bytes,StateID,ErrorCode,IsDirty,Reason,NotifyOnCompletion,Priority FROM Documents JOIN ChangeRequests ON Documents.ID=ChangeRequests.ID WHERE Documents.ID={0}", _ID);

			if (r == null)
				return false;
			LoadFrom(r); _loaded = true;
			return true;
		}

		/// <summary>
		/// Creates a new change request file from the given Document
		/// </summary>
		/// <param name="idFolder">ID of folder to store the change request in</param>
		/// <param name="idState">State to store it as, must be one of the states S.ChangeRequestXXXX</param>
		/// <param name="reason">Reason change is being made (ie 'new geometry')</param>
		/// <param name="notifyoncompletion">Should the change request system notify the user when the request is complete</param>
		/// <param name="priority">Determines CR priority. 0 = Low, 10 == Normal, 20 == Immediate.</param>
		/// <param name="remotename">remote name of document to import</param>
		public ChangeRequest(int idFolder, string docfile, int idState, string reason,
			bool notifyoncompletion = false, int priority = 10, string remotename = "")
		{
			var items = new Dictionary<string, object>();
			items["Reason"] = reason;
			items["NotifyOnCompletion"] = notifyoncompletion;
			items["Priority"] = priority;

			_Reason = reason;
			_NotifyOnCompletion = notifyoncompletion;
			_Priority = priority;

			_ID = DMS.ImportDocument(idFolder, docfile, P.ChangeRequest, idState, items, remotename);
		}

		/// <summary>
		/// The reason the change was made, contains an indicator of the requestor (ie 'Full-Auto',
		/// 'Semi-Auto', or Manual. Ex: 'Semi-Auto: Updating mid-rise etchings')
		/// </summary>
		public string Reason
		{
			get { Load(); return _Reason; }
			set
			{
				DMS.Exec("UPDATE ChangeRequests SET Reason='{0}' WHERE ID={1}", (value ?? "").Replace("'", "''"), _ID);
				_Reason = value;
			}
		}

		/// <summary>
		/// If true, the change request user will be notified when the request is complete
		/// </summary>
		public bool NotifyOnCompletion
		{
			get { Load(); return _NotifyOnCompletion; }
			set
			{
				DMS.Exec("UPDATE ChangeRequests SET NotifyOnCompletion='{0}' WHERE ID={1}", value, _ID);
				_NotifyOnCompletion = value;
			}
		}

		/// <summary>
		/// Determines CR priority. 0 = Low, 10 == Normal, 20 == Immediate
		/// </summary>
		public int Priority
		{
			get { Load(); return _Priority; }
			set
			{
				DMS.Exec("UPDATE ChangeRequests SET Priority='{0}' WHERE ID={1}", value, _ID);
				_Priority = value;
			}
		}

		/// <summary>
		/// Gets the ChangeRequest object specifying a change request ID, or null if the ID is not a valid
		/// change request ID.
		/// </summary>
		/// <param name="id">ID of folder to access</param>
		public static new ChangeRequest ByID(int id)
		{
			if (id == 0 || id != DMS.Query<int>("SELECT ID FROM ChangeRequests WHERE ID={0}", id))
				return null;
			ChangeRequest cr = new ChangeRequest(id);
			return cr;
		}

	}
}
