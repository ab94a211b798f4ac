/*
 * Maps one row of the HistoryEvents table. The public constructor writes a new row at once. Lookup
 * reads a row back through the protected constructor and LoadFrom, which expects the columns in
 * the order DStamp, DocID, UserID, What, Qty, Param0, as Lookup's SELECT yields them. Fields are
 * exposed only through getters.
 */
using System.Collections.Generic;
using System.Data;

namespace DMSLib
{
	/// <summary>
	/// Classe HistoryEvent
	/// </summary>
	public class HistoryEvent
	{
		#region Atributos
		public const string PROFILE = "HistoryEvent";

		protected short _DStamp;
		protected int _DocID;
		protected short _UserID;
		protected short _What;
		protected short _Qty;
		protected short _Param0;
		protected bool _loaded;

		#endregion
		#region Construtores

		protected HistoryEvent()
		{
		}

		public virtual void LoadFrom(DataRow dr)
		{
			// Unboxing casts need each column to hold exactly a short, or an int for DocID; any
			// other stored type or DBNull throws InvalidCastException.
			_DStamp = (short)dr[0];
			_DocID = (int)dr[1];
			_UserID = (short)dr[2];
			_What = (short)dr[3];
			_Qty = (short)dr[4];
			_Param0 = (short)dr[5];
		}

		public virtual void LoadFrom(List<object> dr)
		{
			_DStamp = (short)dr[0];
			_DocID = (int)dr[1];
			_UserID = (short)dr[2];
			_What = (short)dr[3];
			_Qty = (short)dr[4];
			_Param0 = (short)dr[5];
		}
		#endregion

		#region Construtor

		/// <summary>
		/// Arguments are narrowed to short without a range check, so in the default unchecked
		/// context 40000 becomes -25536; docid keeps its full width.
		/// </summary>
		public HistoryEvent(int dstamp, int docid, int userid, int what, int qty, int param0 = 0)
		{
			_DStamp = (short)dstamp;
			_DocID = docid;
			_UserID = (short)userid;
			_What = (short)what;
			_Qty = (short)qty;
			_Param0 = (short)param0;

			// Each call of this constructor inserts a record; the placeholders receive the
			// narrowed field values, not the raw arguments.
			DMS.Exec("INSERT INTO HistoryEvents (DStamp,DocID,UserID,What,Qty,Param0) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')",
				_DStamp, _DocID, _UserID, _What, _Qty, _Param0);
		}

		#endregion
		#region Propriedades

		public short DStamp { get { return _DStamp; } }
		public int DocID { get { return _DocID; } }
		public short UserID { get { return _UserID; } }
		public short What { get { return _What; } }
		public short Qty { get { return _Qty; } }
		public short Param0 { get { return _Param0; } }
		
		#endregion
		#region Consulta Extra

		/// <summary>
		/// Returns null when no row matches all four key values; a match builds an instance without
		/// inserting anything.
		/// </summary>
		public static HistoryEvent Lookup(short dstamp, int docid, short userid, short what)
		{
			List<object> dr = DMS.QueryRowLite("SELECT DStamp,DocID,UserID,What,Qty,Param0 FROM HistoryEvents WHERE DStamp='{0}' AND DocID='{1}' AND UserID='{2}' AND What='{3}'",
				dstamp, docid, userid, what);
			HistoryEvent m = null;
			if (dr != null)
			{
				m = new HistoryEvent();
				m.LoadFrom(dr);
			}

			return m;
		}

		#endregion

	}
}
