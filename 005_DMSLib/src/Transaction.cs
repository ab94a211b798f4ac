/*
 * Records one state change of a document as a Transactions row. The public constructor stamps it
 * with DMS.TSNow and inserts the row at once, while the protected constructor plus LoadFrom
 * rebuild an instance from a row whose columns come in the order TransitionID, FromStateID,
 * ToStateID, DocID, UserID, TStamp. Fields are exposed only through getters.
 */
using System.Collections.Generic;
using System.Data;

namespace DMSLib
{
	/// <summary>
	/// Classe Transaction
	/// </summary>
    [System.Diagnostics.DebuggerDisplay("Transaction between {FromStateID} and {ToStateID} (via {TransitionID}) on {DocID} at {TStamp}")]
	public class Transaction
	{
		#region Atributos
		public const string PROFILE = "Transaction";

		protected short _TransitionID;
		protected short _FromStateID;
		protected short _ToStateID;
		protected int _DocID;
		protected short _UserID;
		protected int _TStamp;
		protected bool _loaded;

		#endregion
		#region Construtores

		protected Transaction()
		{
		}

		/// <summary>
		/// Direct casts need short columns for the IDs and int for DocID and TStamp; a different
		/// stored type or DBNull throws InvalidCastException.
		/// </summary>
		public virtual void LoadFrom(DataRow dr)
		{
			_TransitionID = (short)dr[0];
			_FromStateID = (short)dr[1];
			_ToStateID = (short)dr[2];
			_DocID = (int)dr[3];
			_UserID = (short)dr[4];
			_TStamp = (int)dr[5];
		}

		public virtual void LoadFrom(List<object> dr)
		{
			_TransitionID = (short)dr[0];
			_FromStateID = (short)dr[1];
			_ToStateID = (short)dr[2];
			_DocID = (int)dr[3];
			_UserID = (short)dr[4];
			_TStamp = (int)dr[5];
		}
		#endregion

		#region Construtor

		/// <summary>
		/// The transition, state and user IDs arrive as int but are stored as short without a range
		/// check.
		/// </summary>
		public Transaction(int transitionid, int fromstateid, int tostateid, int docid, int userid)
		{
			_TransitionID = (short)transitionid;
			_FromStateID = (short)fromstateid;
			_ToStateID = (short)tostateid;
			_DocID = docid;
			_UserID = (short)userid;
			// The stamp is taken here rather than passed in, so the stored TStamp is the moment
			// this object was built.
			_TStamp = DMS.TSNow;

			DMS.Exec("INSERT INTO Transactions (TransitionID,FromStateID,ToStateID,DocID,UserID,TStamp) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')",
				_TransitionID, _FromStateID, _ToStateID, _DocID, _UserID, _TStamp);
		}

		#endregion
		#region Propriedades

		public short TransitionID { get { return _TransitionID; } }
		public short FromStateID { get { return _FromStateID; } }
		public short ToStateID { get { return _ToStateID; } }
		public int DocID { get { return _DocID; } }
		public short UserID { get { return _UserID; } }
		public int TStamp { get { return _TStamp; } }

		#endregion
	}
}
