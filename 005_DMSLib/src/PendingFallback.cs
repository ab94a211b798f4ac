/*
 * Maps a PendingFallbacks row pairing a time stamp with a document ID. Constructing one inserts
 * the row, LoadFrom fills an instance from the columns TStamp then DocID, and DeleteByDocID
 * removes a document's rows.
 */
using System.Collections.Generic;
using System.Data;

namespace DMSLib
{
	/// <summary>
	/// Classe PendingFallback
	/// </summary>
	public class PendingFallback
	{
		#region Atributos
		public const string PROFILE = "PendingFallback";

		protected int _TStamp;
		protected int _DocID;
		protected bool _loaded;

		#endregion
		#region Construtores

		protected PendingFallback()
		{
		}

		public virtual void LoadFrom(DataRow dr)
		{
			_TStamp = (int)dr[0];
			_DocID = (int)dr[1];
		}

		public virtual void LoadFrom(List<object> dr)
		{
			_TStamp = (int)dr[0];
			_DocID = (int)dr[1];
		}
		#endregion

		#region Construtor

		public PendingFallback(int tstamp, int docid)
		{
			_TStamp = tstamp;
			_DocID = docid;

			DMS.Exec("INSERT INTO PendingFallbacks (TStamp,DocID) VALUES ('{0}','{1}')",
				_TStamp, _DocID);
		}

		#endregion
		#region Propriedades

		public int TStamp { get { return _TStamp; } }
		public int DocID { get { return _DocID; } }
		
		#endregion

		/// <summary>
		/// Removes every row for that document whatever its TStamp; no instance or in-memory state
		/// is touched.
		/// </summary>
		public static void DeleteByDocID(int val)
		{
			DMS.Exec("DELETE FROM PendingFallbacks WHERE DocID='{0}'",
				val);
		}

	}
}
