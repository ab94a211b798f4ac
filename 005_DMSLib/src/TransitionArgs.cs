using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Diagnostics;

namespace DMSLib
{
    /// <summary>
    /// Per-call context passed to predicates and handlers. MRUCache holds objects loaded during the
    /// call, and documents are stored under their int ID.
    /// </summary>
    public class TransitionArgs : EventArgs
    {
        #region Campos MRU Cache

        protected int midDoc;

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="t"></param>
        internal TransitionArgs(Transition t, short errorCode = 0)
        {
            MRUCache = new Hashtable();
            Transition = t;
            // An unknown transition ID reaches here as null. Only debug builds assert on it.
            Debug.Assert(Transition != null);

            SupressUI = false;

            ErrorCode = errorCode;
        }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="idTransition"></param>
        internal TransitionArgs(short idTransition, short errorCode = 0)
            : this(DMS.Transitions[idTransition], errorCode)
        {
        }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="idTransition"></param>
        public TransitionArgs(int idDoc, short idTransition, short errorCode = 0)
            : this(idTransition, errorCode)
        {
            this.midDoc = idDoc;
        }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="idDoc"></param>
        /// <param name="trans"></param>
        public TransitionArgs(int idDoc, Transition trans, short errorCode = 0)
            : this(trans, errorCode)
        {
            this.midDoc = idDoc;
        }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="trans"></param>
        public TransitionArgs(Document doc, Transition trans, short errorCode = 0)
            : this(trans, errorCode)
        {
            this.midDoc = doc.ID;
            // Seeds the cache so GetDocument does not reload the same document.
            Set(midDoc, doc);
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// O documento a que se aplica o movimento
        /// </summary>
        public Document Document { get { return GetDocument(DocumentID); } }

        /// <summary>
        /// O ID do documento a que se aplica o movimento
        /// </summary>
        public virtual int DocumentID { get { return midDoc; } }

        /// <summary>
        /// Dados adicionais do movimento
        /// </summary>
        public object ExtraData
        {
            get;
            set;
        }

        /// <summary>
        /// Se a aplicação deve evitar mensagens para o utilizador.
        /// </summary>
        public bool SupressUI
        {
            get;
            set;
        }

        /// <summary>
        /// The Error Code
        /// </summary>
        public short ErrorCode
        {
            get;
            private set;
        }

        /// <summary>
        /// The Transition
        /// </summary>
        public Transition Transition
        {
            get;
            private set;
        }

        /// <summary>
        /// Objectos em memória
        /// </summary>
        public Hashtable MRUCache
        {
            get;
            private set;
        }

        #endregion

        #region Métodos de Apoio

        /// <summary>
        /// Obtém um objecto da memória, se existir
        /// </summary>
        public bool TryGet<T, TRet>(T key, out TRet value)
        {
            value = default(TRet);
            // Keys are compared by Hashtable equality on the boxed value, so an int key and a
            // short key with the same number do not match.
            if (!MRUCache.ContainsKey(key))
                return false;

            value = (TRet)MRUCache[key];
            return true;
        }

        /// <summary>
        /// Obtém um objecto da memória ou cria-o com fnMake
        /// </summary>
        public TRet Get<T, TRet>(T key, Func<T, TRet> fnMake = null)
        {
            // fnMake's result is returned but not stored. Call Set to keep it.
            if (MRUCache.ContainsKey(key))
                return (TRet)MRUCache[key];

            TRet ret = default(TRet);
            if (fnMake != null)
                ret = fnMake(key);
            return ret;
        }

        /// <summary>
        /// Guarda um objecto na memória
        /// </summary>
        public TransitionArgs Set(object key, object value)
        {
            MRUCache[key] = value;
            return this;
        }

        /// <summary>
        /// Recupera objectos na Memória
        /// </summary>
        /// <param name="idObj"></param>
        /// <returns></returns>
        public Document GetDocument(int idObj)
        {
            // Já está na memória?
            if (MRUCache.ContainsKey(idObj))
                return (Document)MRUCache[idObj];

            // É preciso ir ha BD
            Document ret = DMS.Documents[idObj];
            // A null result is cached as well, so a missing document is not looked up again within
            // these args.
            MRUCache[idObj] = ret;

            return ret;
        }

        #endregion
    }

    /// <summary>
    /// Document IDs handled in one call. Enumerating the args yields Items minus Exclude.
    /// </summary>
    public class BatchTransitionArgs : TransitionArgs, IEnumerable<int>
    {
        #region Members

        private IEnumerable<int> items;

        #endregion

        #region Constructors

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="items">Transition items</param>
        /// <param name="idTransition"></param>
        public BatchTransitionArgs(IEnumerable<int> items, short idTransition, short errCode = 0)
            : base(idTransition, errCode)
        {
            this.Items = items;
            this.Exclude = new HashSet<int>();
        }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="items"></param>
        /// <param name="trans"></param>
        public BatchTransitionArgs(IEnumerable<int> items, Transition trans, short errCode = 0)
            : base(trans, errCode)
        {
            this.Items = items;
            this.Exclude = new HashSet<int>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// First document id
        /// </summary>
        public override int DocumentID
        {
            get
            {
                // Zero means unset, so the first item is used. An empty Items gives 0, and it is
                // looked up again on each access.
                if (midDoc == 0)
                    midDoc = Items.FirstOrDefault();
                return midDoc;
            }
        }

        /// <summary>
        /// A coleção de documentos associada à execução da transição.
        /// </summary>
        public IEnumerable<int> Items
        {
            get { return items; }
            private set { items = value; }
        }

        #endregion

        #region IEnumerable<Int32> Members

        /// <summary>
        /// All non excluded items
        /// </summary>
        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            // Items is read on every enumeration, so a lazy sequence is re-evaluated each time.
            // Exclude is read during the walk, so additions made mid-walk take effect.
            foreach (int i in Items)
                if (!Exclude.Contains(i))
                    yield return i;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerator
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable<int>)this).GetEnumerator();
        }

        #endregion

        #region Execution Support

        /// <summary>
        /// Documentos a excluir
        /// </summary>
        public HashSet<int> Exclude
        {
            get;
            internal set;
        }

        #endregion
    }
}
