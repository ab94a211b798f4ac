using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;
using System.Xml.XPath;


#if SILVERLIGHT
    #if GIS
namespace DMSSLGIS
    #else
namespace DMSSL
    #endif // GIS
#else
    #if GIS
namespace DMSGIS
    #else
namespace DMSLib
    #endif // GIS
#endif // SILVERLIGHT
{
    public class DMSException : ApplicationException
    {
        public DMSException()
            : base()
        { }
        public DMSException(string message)
            : base(message)
        { }
        public DMSException(string message, System.Exception innerException)
            : base(message, innerException)
        { }
    }

    #region Public Client API

    static class SqlText
    {
        // doubles single quotes so a value stays inside its SQL literal
        static internal string Escape(string text)
        {
            if (text == null)
                return null;
            else
                return text.Replace("'", "''");
        }
    }

    public class IntVars
    {
        static private string V(int? val)
        { // value in SQL
            if (val == null)
                return "NULL";
            else
                return val.ToString();
        }

        static private string OP(int? val)
        { // equal or not
            if (val == null)
                return "IS";
            else
                return "=";
        }

        public bool SetFrom(string key, int? oldval, int? newval)
        {
            return 0 < DMS.Exec("UPDATE Vars SET IntVal={0} WHERE Name='{1}' AND IntVal {3} {2}", V(newval), SqlText.Escape(key), V(oldval), OP(oldval));
        }

        private const string sGetOrInitQuery =
@"BEGIN TRANSACTION
   IF NOT EXISTS (SELECT IntVal FROM Vars WHERE Name='{0}')
   BEGIN
      INSERT INTO Vars(Name,IntVal) VALUES ('{0}',{1})
   END
   IF isnull ({1},99999999) != 99999999
   BEGIN
      UPDATE Vars SET IntVal = {1} WHERE Name='{0}' AND IntVal IS NULL
   END
   SELECT IntVal FROM Vars WHERE Name='{0}'
COMMIT TRANSACTION";

        public int GetOrInit(string name, int value)
        {
            return DMS.Query<int>(sGetOrInitQuery, SqlText.Escape(name), value);
        }


        private const string sUpdateOrInsertQuery =
@"BEGIN TRANSACTION
   UPDATE Vars SET IntVal={1} WHERE Name='{0}'
   IF @@ROWCOUNT = 0
   BEGIN
      INSERT INTO Vars(Name,IntVal) VALUES ('{0}',{1})
   END
COMMIT TRANSACTION";

        public int? this[string name]
        {
            get { return DMS.Query<int?>("SELECT IntVal FROM Vars WHERE Name='{0}'", SqlText.Escape(name)); }
            set { DMS.Exec(sUpdateOrInsertQuery, SqlText.Escape(name), V(value)); }
        }
    }

    public class StrVars
    {
        static private string V(string val)
        { // value in SQL
            if (val == null)
                return "NULL";
            else
                return String.Format("'{0}'", SqlText.Escape(val));
        }

        static private string OP(string val)
        { // equal or not
            if (val == null)
                return "IS";
            else
                return "=";
        }

        public bool SetFrom(string key, string oldval, string newval)
        {
            return 0 < DMS.Exec("UPDATE Vars SET StrVal={0} WHERE Name='{1}' AND StrVal {3} {2}", V(newval), SqlText.Escape(key), V(oldval), OP(oldval));
        }

        private const string sGetOrInitQuery =
@"BEGIN TRANSACTION
   IF NOT EXISTS (SELECT StrVal FROM Vars WHERE Name='{0}')
   BEGIN
      INSERT INTO Vars(Name,StrVal) VALUES ('{0}',{1})
   END
   IF isnull ({1},'<__default__>') != '<__default__>'
   BEGIN
      UPDATE Vars SET StrVal = {1} WHERE Name='{0}' AND StrVal IS NULL
   END
   SELECT StrVal FROM Vars WHERE Name='{0}'
COMMIT TRANSACTION";

        public string GetOrInit(string name, string value)
        {
            return DMS.Query<string>(sGetOrInitQuery, SqlText.Escape(name), V(value));
        }


        private const string sUpdateOrInsertQuery =
@"BEGIN TRANSACTION
   UPDATE Vars SET StrVal={1} WHERE Name='{0}'
   IF @@ROWCOUNT = 0
   BEGIN
      INSERT INTO Vars(Name,StrVal) VALUES ('{0}',{1})
   END
COMMIT TRANSACTION";

        public string this[string name]
        {
            get { return DMS.Query<string>("SELECT StrVal FROM Vars WHERE Name='{0}'", SqlText.Escape(name)); }
            set { DMS.Exec(sUpdateOrInsertQuery, SqlText.Escape(name), V(value)); }
        }
    }
    
    #endregion Public Client API

    #region Internal Service Implementation

    class MRUDictionary<T, U>
    {
        int mcMax;
        Dictionary<T, U> mDict;
        List<T> mKeys;

        public MRUDictionary(int cMax)
        {
            mDict = new Dictionary<T, U>(mcMax = cMax);
            mKeys = new List<T>(cMax);
        }
        public void Add(T key, U value)
        {
            if (mKeys.Count == mcMax)
            {
                mDict.Remove(mKeys[0]);
                mKeys.RemoveAt(0);
            }

            mDict.Add(key, value);
            mKeys.Add(key);
        }
        public void Clear()
        {
            mDict.Clear();
            mKeys.Clear();
        }
        public bool TryGetValue(T key, out U value)
        {
            return mDict.TryGetValue(key, out value);
        }
        public void Remove(T key)
        {
            mDict.Remove(key);
            mKeys.Remove(key);
        }
        public int Count
        {
            get { return mDict.Count; }
        }
    }

    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class DMSCoreCallbackImp : IDMSCoreCallback
    {
        public void OnDMSEvent(int idEvent, string data)
        {
            try
            {
                DMS.EventReceived(idEvent, data);
            }
            catch (Exception e)
            {
                throw new FaultException(e.Message);
            }
        }
    }
    #endregion Internal Service Implementation
}
