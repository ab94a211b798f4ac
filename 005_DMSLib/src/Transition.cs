/*
 * Represents a workflow transition between two states, backed by the Transitions table and a
 * process-wide cache. All builds that cache on first use, or after it is emptied, from a single
 * query, filling a list plus indexes by ID and by case-insensitive name, all guarded by locking
 * the list. Predicates and handlers are found lazily by scanning loaded assemblies for attributed
 * methods, which are bound to transitions by name. CheckPredicatesAndHandlers runs the same scan
 * eagerly, printing what it finds and throwing on unknown names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Reflection;


namespace DMSLib
{
	/// <summary>
	/// Classe Transition
	/// </summary>
    [System.Diagnostics.DebuggerDisplay("Transition {Name}")]
    public class Transition
	{
		#region Atributos
		public const string PROFILE = "Transition";

		protected short _ID;
		protected string _Name;
		protected string _Description;
		protected string _Tooltip;
		protected short _FromID;
		protected short _ToID;
		protected bool _Log;
		protected bool _CodeHandler;
		/// <summary>
		/// When false, CanApply allows the transition without looking for any predicate.
		/// </summary>
		protected bool _CodePredicate;
		protected bool _NotInMenu;

		#endregion
		#region Construtores

		protected Transition()
		{
		}

		/// <summary>
		/// Column order must match the SELECT in Load and All: ID, Name, Description, Tooltip,
		/// FromID, ToID, then the four flags; a DBNull text column throws InvalidCastException.
		/// </summary>
		public virtual void LoadFrom(DataRow dr)
		{
			_ID = (short)dr[0];
			_Name = (string)dr[1];
			_Description = (string)dr[2];
			_Tooltip = (string)dr[3];
			_FromID = (short)dr[4];
			_ToID = (short)dr[5];
			_Log = (bool)dr[6];
			_CodeHandler = (bool)dr[7];
			_CodePredicate = (bool)dr[8];
			_NotInMenu = (bool)dr[9];
		}

		public virtual void LoadFrom(List<object> dr)
		{
			_ID = (short)dr[0];
			_Name = (string)dr[1];
			_Description = (string)dr[2];
			_Tooltip = (string)dr[3];
			_FromID = (short)dr[4];
			_ToID = (short)dr[5];
			_Log = (bool)dr[6];
			_CodeHandler = (bool)dr[7];
			_CodePredicate = (bool)dr[8];
			_NotInMenu = (bool)dr[9];
		}
		#endregion
		#region Temporização

		/// <summary>
		/// Only the ID is set; the other fields keep their defaults until Load reads the row.
		/// </summary>
		private Transition(short id)
		{
			this._ID = id;
		}

		protected bool _loaded;

		/// <summary>
		/// Carrega os dados da classe
		/// </summary>
		/// <returns>tem todos os dados necessários ja carregados ou não</returns>
		public virtual bool Load()
		{
			// Verifica se é preciso LER da BD
			if (_loaded) return true;

			// Carrega o registo respectivo
			List<object> dr = DMS.QueryRowLite("SELECT Transitions.ID,Name,Description,Tooltip,FromID,ToID,Log,CodeHandler,CodePredicate,NotInMenu FROM Transitions WHERE Transitions.ID={0}", _ID);
			if (dr == null) return false;

			LoadFrom(dr);
			_loaded = true;
			return true;
		}
		#endregion

		#region Construtor

		public Transition(string name, string description, string tooltip, int fromid, int toid, bool log, bool codehandler, bool codepredicate, bool notinmenu)
		{
			_Name = name;
			_Description = description;
			_Tooltip = tooltip;
			this._FromID = (short)fromid;
			this._ToID = (short)toid;
			_Log = log;
			_CodeHandler = codehandler;
			_CodePredicate = codepredicate;
			_NotInMenu = notinmenu;

			// The ExecInsert result is narrowed to short and becomes this transition's ID; text
			// values go through SqlLiteral before being placed in quoted literals.
			_ID = (short)DMS.ExecInsert("INSERT INTO Transitions (Name,Description,Tooltip,FromID,ToID,Log,CodeHandler,CodePredicate,NotInMenu) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')",
				SqlLiteral(_Name), SqlLiteral(_Description), SqlLiteral(_Tooltip), _FromID, _ToID, _Log, _CodeHandler, _CodePredicate, _NotInMenu);

			// The list serves as the lock, and an empty list means the cache is not built yet, so
			// nothing is added and the next All reads this row from the table. A name already in
			// byname, ignoring case, makes Add throw ArgumentException after the row is inserted.
			lock (all)
			{
				// Se a cache estava a ser usada, actualizar
				if (all.Count > 0) all.Add(this);
				if (byid.Count > 0) byid.Add(_ID, this);
				if (byname.Count > 0) byname.Add(_Name, this);
			}
		}

		/// <summary>
		/// Doubles each single quote so the text stays inside its quoted literal: it's becomes
		/// it''s. Null passes through unchanged.
		/// </summary>
		private static string SqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Empties the table and then all three cache structures under the lock, so the next All
		/// reloads from the now empty table.
		/// </summary>
		public static void DeleteAll()
		{
			DMS.Exec("DELETE FROM Transitions");
			lock (all)
			{
				all.Clear();
				byid.Clear();
				byname.Clear();
			}
		}

		#endregion
		#region Propriedades

		public short ID { get { return _ID; } }
		/// <summary>
		/// Every getter except ID calls Load first, so an instance holding only its ID fetches its
		/// row on first use; if Load fails, the field's default value is returned.
		/// </summary>
		public string Name { get { Load(); return _Name; } }
		public string Description { get { Load(); return _Description; } }
		public string Tooltip { get { Load(); return _Tooltip; } }
		public short FromID { get { Load(); return _FromID; } }
		public short ToID { get { Load(); return _ToID; } }
		public bool Log { get { Load(); return _Log; } }
		public bool CodeHandler { get { Load(); return _CodeHandler; } }
		public bool CodePredicate { get { Load(); return _CodePredicate; } }
		public bool NotInMenu { get { Load(); return _NotInMenu; } }

		#endregion
		#region Predefinições

		/// <summary>
		/// Reading All builds the cache when it is empty; All locks the same list again, which
		/// Monitor allows on the same thread. IDs of zero or below return null without loading.
		/// </summary>
		public static Transition ByID(short id)
		{
			Transition value = null;
			lock (all)
			{
				if (id > 0 && All.Count > 0)
					byid.TryGetValue(id, out value);
			}
			return value;
		}

		/// <summary>
		/// Name matching ignores case because byname uses OrdinalIgnoreCase; a null or empty name
		/// returns null.
		/// </summary>
		public static Transition ByName(string name)
		{
			Transition value = null;
			lock (all)
			{
				if (!String.IsNullOrEmpty(name) && All.Count > 0)
					byname.TryGetValue(name, out value);
			}
			return value;
		}

		private static List<Transition> all = new List<Transition>();
		private static Dictionary<int, Transition> byid = new Dictionary<int, Transition>();
		private static Dictionary<string, Transition> byname = new Dictionary<string, Transition>(StringComparer.OrdinalIgnoreCase);

		public static List<Transition> All
		{
			get
			{
				lock (all)
				{
					// A Count of zero triggers a full reload, so with an empty table every access
					// queries again.
					if (all.Count == 0)
					{
						byid.Clear();
						byname.Clear();
						DataTable dt = DMS.Query("SELECT Transitions.ID,Name,Description,Tooltip,FromID,ToID,Log,CodeHandler,CodePredicate,NotInMenu FROM Transitions");
						foreach (DataRow dr in dt.Rows)
						{
							Transition m = new Transition();
							m.LoadFrom(dr);
							// Rows from the full query hold every column, so Load never queries
							// for them again.
							m._loaded = true;
							all.Add(m);
							byid.Add(m._ID, m);
							// Add throws ArgumentException if two rows share an ID, or have names
							// equal when case is ignored.
							byname.Add(m._Name, m);
						}
						dt.Dispose();
					}
				}
				// Returns the live cached list, not a copy, so callers see later additions and
				// clears.
				return all;
			}
		}
		#endregion
		#region Uso

		/// <summary>
		/// Wraps the document ID with args as ExtraData in a TransitionArgs built from this
		/// transition's ID, then applies the overload below.
		/// </summary>
		public bool CanApply(int idDoc, object args)
		{
			return CanApply(new TransitionArgs(idDoc, ID) { ExtraData = args });
		}

		public bool CanApply(TransitionArgs args)
		{
			if (!CodePredicate) return true;

			// The scan runs at most once per transition, and it binds predicates for every
			// transition it meets, marking each as searched so those skip their own scan.
			if (!miSearchedPredicate)
			{
				miSearchedPredicate = true;

				Type attrType = typeof(TransitionPredicateAttribute);
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					foreach (Type type in asm.GetTypes())
					{
						// Only types that carry the attribute at class level are searched for
						// attributed methods.
						if (type.GetCustomAttributes(attrType, false).Length == 0)
							continue;

						foreach (MethodInfo meth in type.GetMethods())
							foreach (TransitionPredicateAttribute attr in meth.GetCustomAttributes(attrType, false).OfType<TransitionPredicateAttribute>())
							{
								// Attributes naming no known transition are skipped here;
								// CheckPredicatesAndHandlers reports them instead.
								var t = DMS.Transitions[attr.TransitionName];
								if (t == null)
									continue;

								t.miSearchedPredicate = true;
								// The method must match the bool(TransitionArgs) signature or
								// CreateDelegate throws; several predicates may collect for one
								// transition.
								t.mPredicates.Add((HandlerType)Delegate.CreateDelegate(typeof(HandlerType), meth));
							}
					}
				}
			}

			// A flagged transition with no predicate found is refused rather than allowed.
			if (mPredicates.Count == 0)
				return false;

			// Every predicate must return true; the LINQ All stops at the first false.
			return mPredicates.All(x => x(args));
		}

		public bool ExecHandler(TransitionArgs args)
		{
			// Same one-time scan as CanApply but for handler attributes; if several methods name
			// one transition, the last one found replaces the others.
			if (!miSearchedHandler)
			{
				miSearchedHandler = true;

				Type attrType = typeof(TransitionHandlerAttribute);
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					foreach (Type type in asm.GetTypes())
					{
						if (type.GetCustomAttributes(attrType, false).Length == 0)
							continue;

						foreach (MethodInfo meth in type.GetMethods())
							foreach (TransitionHandlerAttribute attr in meth.GetCustomAttributes(attrType, false).OfType<TransitionHandlerAttribute>())
							{
								var t = DMS.Transitions[attr.TransitionName];
								if (t == null)
									continue;

								t.miSearchedHandler = true;
								t.mHandler = (HandlerType)Delegate.CreateDelegate(typeof(HandlerType), meth);
							}
					}
				}
			}

			// Returns false both when no handler is bound and when the handler itself returns
			// false.
			if (mHandler == null)
				return false;

			return mHandler(args);
		}

		delegate bool HandlerType(TransitionArgs args);

		bool miSearchedPredicate = false;
		bool miSearchedHandler = false;
		List<HandlerType> mPredicates = new List<HandlerType>();
		HandlerType mHandler;

		#endregion

		/// <summary>
		/// Builds one script that, inside a database transaction, changes FromID and ToID only
		/// where they still hold the old values, and returns false before executing anything if the
		/// transition or a needed state is missing.
		/// </summary>
		public static bool UpdateFromToStates(short tid, short oldFromID, short newFromID, short oldToID, short newToID)
		{
			var t = DMS.Transitions[tid];
			if (t == null)
				return false;

			State fromOld = DMS.States[oldFromID];
			State fromNew = DMS.States[newFromID];
			State toOld = DMS.States[oldToID];
			State toNew = DMS.States[newToID];

			var sb = new System.Text.StringBuilder("BEGIN TRANSACTION");
			sb.AppendLine();

			// An old ID of -1 skips the state check, but the UPDATE still runs with that -1 in its
			// WHERE clause. For tid 3, old 1 and new 2, the line reads UPDATE Transitions SET
			// FromID=2 WHERE ID=3 AND FromID=1.
			if (oldFromID != -1 && (fromOld == null || fromNew == null))
			{
				return false;
			}
			else
			{
				sb.AppendFormat("UPDATE Transitions SET FromID={2} WHERE ID={0} AND FromID={1}", tid, oldFromID, newFromID);
				sb.AppendLine();
				if (oldToID != -1 && (toOld == null || toNew == null))
				{
					return false;
				}
				else
				{
					sb.AppendFormat("UPDATE Transitions SET ToID={2} WHERE ID={0} AND ToID={1}", tid, oldToID, newToID);
					sb.AppendLine();

					sb.Append("COMMIT TRANSACTION");
					DMS.Exec(sb.ToString());

					return true;
				}
			}
		}

        /// <summary>
        /// Walks every loaded assembly as CanApply and ExecHandler do, printing an assembly's
        /// location before its first attributed type and then each predicate and handler; building
        /// the delegates only checks their signatures. Throws ArgumentException on an unknown
        /// transition name, otherwise returns true.
        /// </summary>
        [FSMChecker("Transition predicates and handlers check")]
        public static bool CheckPredicatesAndHandlers()
        {
            Type transPredAttrType = typeof(TransitionPredicateAttribute);
            Type transHandAttrType = typeof(TransitionHandlerAttribute);
            bool first = false;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Reset for each assembly, so the location header appears once per assembly that
                // has attributed types.
                first = true;
                foreach (Type type in asm.GetTypes())
                {
                    if (type.GetCustomAttributes(transPredAttrType, false).Length +
                        type.GetCustomAttributes(transHandAttrType, false).Length == 0)
                            continue;

                    if(first)
                    {
                        Console.WriteLine(" {0}", type.Assembly.Location);
                        first=false;
                    }

                    foreach (MethodInfo meth in type.GetMethods())
                    {
                        foreach (TransitionPredicateAttribute attr in meth.GetCustomAttributes(transPredAttrType, false).OfType<TransitionPredicateAttribute>())
                        {
                            var t = DMS.Transitions[attr.TransitionName];
                            if (t == null)
                                throw new ArgumentException(string.Format("Unknown transition '{0}' declared near {1}.{2}", attr.TransitionName, meth.DeclaringType.Name, meth.Name));

                            Console.WriteLine("  [{2}] Predicate: {1}.{0}", meth.Name, meth.DeclaringType.Name, attr.TransitionName);

                            HandlerType ho = (HandlerType)Delegate.CreateDelegate(typeof(HandlerType), meth);
                        }
                        foreach (TransitionHandlerAttribute attr in meth.GetCustomAttributes(transHandAttrType, false).OfType<TransitionHandlerAttribute>())
                        {
                            var t = DMS.Transitions[attr.TransitionName];
                            if (t == null)
                                throw new ArgumentException(string.Format("Unknown transition '{0}' declared near {1}.{2}", attr.TransitionName, meth.DeclaringType.Name, meth.Name));

                            Console.WriteLine("  [{2}] Handler: {1}.{0}", meth.Name, meth.DeclaringType.Name, attr.TransitionName);

                            HandlerType hh = (HandlerType)Delegate.CreateDelegate(typeof(HandlerType), meth);
                        }
                    }
                }
            }

            return true; // Success!
        }
    }
}
