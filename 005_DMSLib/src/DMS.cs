/*
 * Static client-side gateway to a document-management server, reached over a WCF net.tcp channel
 * with a callback instance. SQL text is formatted locally and sent through the Core client, which
 * is built lazily and rebuilt and re-authenticated when it faults. On top of that it runs a
 * document state machine: states and transitions load from XML, and applying a transition
 * schedules fallbacks, fires enter and exit events and logs transactions. It also handles
 * checkout, checkin, revisions and rollback, imports files through add-in filters that extract
 * profile properties, and routes server events to local handlers. ClientApp must be set before
 * SetCurrentUser; both are replayed after a reconnect, and all state is static and shared by every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Data;
using System.Diagnostics;
using System.ServiceModel;
using Atom;
using System.Xml.Linq;
using System.ServiceModel.Channels;

namespace DMSLib
{
    public class DMS
    {
        public static IntVars Ints = new IntVars();
        public static StrVars Strs = new StrVars();
        /// <summary>
        /// Lock object that serialises ResetConnection, so two threads seeing a faulted client do
        /// not both rebuild it and replay the login.
        /// </summary>
        private static object _reset = new object();
        /// <summary>
        /// Cached ID of the state named "*"; 0 means not yet looked up (see IDAnyState).
        /// </summary>
        private static int _idAnyState;
        /// <summary>
        /// Cached ID of the state named "*Prev"; 0 means not yet looked up (see IDPrevState).
        /// </summary>
        private static int _idPrevSate;

        #region DMSApplication vars
        /// <summary>
        /// Filled from the second field of the server's reply in the ClientApp setter; left at 0 if
        /// that field does not parse.
        /// </summary>
        private static int sDueDays = 0;
        private static string sClientApp = "";
        private static string sLicenseType = "";
        /// <summary>
        /// Tri-state cache for IsDeveloperMC: -1 means the ini file has not been read yet,
        /// otherwise it holds the value read.
        /// </summary>
        private static int mnDeveloperMC = -1;
        /// <summary>
        /// The last user name and password given to SetCurrentUser, kept so ResetConnection can log
        /// in again after the channel is rebuilt.
        /// </summary>
        private static string mstrUser;
        private static string mstrPasswd;
        /// <summary>
        /// Seconds added to the local UTC clock by TSNow and DSToday; set by SetNow and also sent
        /// to the server.
        /// </summary>
        private static int sCorrection = 0;
        /// <summary>
        /// Zero point for the second-based TS values and the day-based DS values used throughout;
        /// every conversion below counts from it.
        /// </summary>
        private static DateTime sEpoch = new DateTime(2008, 1, 1);

        /// <summary>
        /// Map from a lower-case extension without the dot to the add-in filter that handles it;
        /// null until GetFilterForExtn first scans for add-ins.
        /// </summary>
        private static Dictionary<string, IDMSFileFilter> sFiltersByExtn;
        /// <summary>
        /// Profile ID to the .NET type filled by RegisterType and read by GetRegisteredType and
        /// LoadObject.
        /// </summary>
        private static Dictionary<short, Type> sProfileIDTypeMap = new Dictionary<short, Type>();
        #endregion

        public static FieldSet Fields = new FieldSet();
        public static StateSet States = new StateSet();
        public static UserSet Users = new UserSet();
        public static FolderSet Folders = new FolderSet();
        public static ProfileSet Profiles = new ProfileSet();
        public static ErrorCodeSet ErrorCodes = new ErrorCodeSet();
        public static DocumentSet Documents = new DocumentSet();
        public static ExtnProfileMapSet ExtnProfileMaps = new ExtnProfileMapSet();
        public static RelationTypeSet RelationTypes = new RelationTypeSet();
        public static TransitionSet Transitions = new TransitionSet();

        public static string ClientApp
        {
            get { return sClientApp; }
            // The server answers with a '|'-separated string; with at least three parts, part 0
            // becomes the client name, part 1 the due days and part 2 the license type. With fewer
            // parts nothing is stored, so ClientApp stays empty and SetCurrentUser will throw.
            set
            {
                String sResult = Core.SetClientName(value);
                String[] sSplit = sResult.Split('|');
                string sName = "";
                if (sSplit.Length > 2)
                {
                    sName = sSplit[0];
                    // Assigns sDueDays directly; if the text does not parse, TryParse sets it to
                    // 0.
                    int.TryParse(sSplit[1], out sDueDays);
                    sLicenseType = sSplit[2];
                    sClientApp = sName;
                }
            }
        }

        public static bool IsCommunicationError(Exception ex)
        {
            return ex is CommunicationException;
        }

        private static void ResetConnection()
        {
            lock (_reset)
            {
                // Another thread may already have rebuilt the client while this one waited for the
                // lock; an open channel needs no reset.
                if (mDCC != null && mDCC.State == CommunicationState.Opened)
                    return;

                // A faulted channel cannot be closed normally, so it is aborted and dropped; the
                // next Core access builds a fresh one.
                if (mDCC != null)
                    mDCC.Abort();
                mDCC = null;

                // Without a known client application there is nothing to replay, and
                // SetCurrentUser would throw.
                if (String.IsNullOrEmpty(sClientApp))
                    return;

                try {
                    // Re-running the setter sends the client name over the new channel, because
                    // Core sees mDCC as null and creates a new client. Any failure leaves the
                    // client unnamed and skips the login replay.
                    ClientApp = sClientApp;
                }
                catch
                {
                    return;
                }
                // Logs in again with the credentials saved by the last SetCurrentUser call so
                // later queries run as the same user.
                SetCurrentUser(mstrUser, mstrPasswd);
            }
        }

        /// <summary>
        /// The single shared WCF client; only the Core property creates it, while ResetConnection
        /// and IsDMSServerVisible discard it.
        /// </summary>
        private static DMSCoreClient mDCC;

        /// <summary>
        /// Server-side ID of the logged-in user, as returned by SetCurrentUser; stays 0 until a
        /// login succeeds.
        /// </summary>
        private static short midUser;

        private static IniFile mIni;

        public static int DueDays
        {
            get { return sDueDays; }
        }

        public static String LicenseType
        {
            get { return sLicenseType; }
        }

        public static bool IsDMSServerVisible()
        {
            // Uses the version call as a cheap probe of the server connection.
            try
            {
                Core.GetDMSCoreVersion();
                return true;
            }
            catch (Exception)
            {
                // On any failure the client is discarded, so the next Core access opens a new
                // channel instead of reusing a broken one.
                if (mDCC != null)
                    mDCC.Abort();
                mDCC = null;
                return false;
            }
        }

        public static bool IsDeveloperMC
        {
            get
            {
                // Read once from the "Development" section; note SetSection changes the shared Ini
                // object's current section.
                if (mnDeveloperMC == -1)
                {
                    mnDeveloperMC = Ini.SetSection("Development").GetN("DeveloperMC");
                }
                return mnDeveloperMC > 0;
            }
        }

        /// <summary>
        /// Same as Exec, but any exception yields 0, which callers cannot tell apart from a
        /// statement that affected no rows.
        /// </summary>
        public static int TryExec(string fmt, params object[] args)
        {
            try
            {
                return Exec(fmt, args);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        [UsingColumn("Documents", "ID")]
        public static void DeleteDocument(int idDoc)
        {
            // Returns without doing anything if the document set has no entry for this ID.
            Document doc = DMS.Documents[idDoc];
            if (doc == null)
                return;

            DMS.Exec("DELETE FROM Documents WHERE ID={0}", idDoc);
        }

        /// <summary>
        /// Starts from the document's current state; transitions flagged CodePredicate stay only if
        /// their CanApply accepts this document and args, and all others pass through.
        /// </summary>
        public static List<Transition> GetTransitionsForDoc(int idDoc, Object args)
        {
            short idState = DMS.Documents[idDoc].StateID;
            List<Transition> trs = GetTransitionsForState(idState);

            return trs.Where(a => (!a.CodePredicate) || a.CanApply(idDoc, args)).ToList();
        }

        /// <summary>
        /// Includes transitions whose source is the wildcard state "*", so they are offered from
        /// every state.
        /// </summary>
        public static List<Transition> GetTransitionsForState(short idState)
        {
            return Transition.All.Where(a => a.FromID == idState || a.FromID == IDAnyState).ToList();
        }

        /// <summary>
        /// Always runs string.Format, so statements already containing braces are passed as
        /// Exec("{0}", text); see ImportDocument and UpdateProps.
        /// </summary>
        public static int Exec(string fmt, params object[] args)
        {
            string stmt = string.Format(fmt, args);
            return Core.Exec(stmt);
        }

        public static int ExecInsert(string fmt, params object[] args)
        {
            string stmt = string.Format(fmt, args);
            return Core.ExecInsert(stmt);
        }

        public static DataTable Query(string fmt, params object[] args)
        {
            // With no arguments the text is sent as is, so a literal statement containing braces
            // is not treated as a format string.
            bool bHasArgs = ((args != null) && (1 <= args.Length));
            QueryResponse resp = Core.Query(new QueryRequest(
                bHasArgs ? string.Format(fmt, args) : fmt));
            return resp.Deserialize();
        }




        #region from DMS2.6.cs

        /// <summary>
        /// Apply the transition to the document, firing all event handlers for states that are being left or
        /// entered.  Log the transaction if it was applied and the transition is logged.
        /// </summary>
        /// <param name="idDoc">ID of doc we're moving.</param>
        /// <param name="idTrans">The transition we're applying.</param>
        /// <returns>True if we succeeded, false if we weren't able to apply the transition.</returns>
        public static bool ApplyTransition(int    idDoc,
                                           short  idTrans)
        {
            // Applies the transition with error code 0 and no extra data.
            return ApplyTransition(idDoc, idTrans, 0);
        }

        public static bool ApplyTransition(int    idDoc, 
                                           short  idTrans,
                                           short  errCode)
        {
            return ApplyTransition(idDoc, idTrans, errCode, null);
        }


        public static bool ApplyTransition(int    idDoc, 
                                           short  idTrans, 
                                           short  errCode,
                                           object args)
        {
            // Wraps the values in a TransitionArgs so the single-document and batch paths share
            // one entry point.
            return ApplyTransition(new TransitionArgs(idDoc, idTrans, errCode) { ExtraData = args });
        }

        public static bool ApplyTransition(TransitionArgs args)
        {
            // Batch arguments are routed to the overload that loops over several documents.
            if (args is BatchTransitionArgs)
                return ApplyTransition((BatchTransitionArgs)args);

            Transition tr = args.Transition;
            if (tr == null)
                return false;

            bool bRetVal = false;
            short idStateTo   = tr.ToID;
            short idStateFrom = tr.FromID;
            Document doc = args.Document;

            if (doc == null)
                return false;

            int nDocID = doc.ID;

            // A transition from "*" is treated as leaving the document's current state, so
            // handlers, events and the log see the real source.
            if (idStateFrom == IDAnyState)
                idStateFrom = doc.StateID;

            // A code handler can veto the transition; when it returns false, nothing about the
            // document changes.
            if (tr.CodeHandler && !tr.ExecHandler(args))
                return false;

            // A "*Prev" target goes back to the FromStateID of the newest Transactions row for the
            // document. Query<short> yields 0 when there is no row, so a document with no history
            // cannot go back.
            if (idStateTo == IDPrevState)
            {
                idStateTo = Query<short>("SELECT TOP 1 FromStateID FROM Transactions WHERE DocID = {0} ORDER BY TStamp DESC", nDocID);
                if (idStateTo == 0)
                    return false;
            }

            bRetVal = SetDocumentState(nDocID, idStateFrom, idStateTo, args.ErrorCode);

            // With a "*" target SetDocumentState leaves the state alone, so the document's current
            // state is read here and recorded as the destination.
            if (idStateTo == IDAnyState)
                idStateTo = doc.StateID; // set this to display it in message box

            // Writes a transaction only when the move succeeded and the transition is flagged for
            // logging; the "*Prev" lookup above reads these rows.
            if (bRetVal && tr.Log)
                new Transaction(tr.ID, idStateFrom, idStateTo, nDocID, UserID);

            return bRetVal;
        }


        /// <summary>
        /// Batch form: the code handler runs once for the whole batch, then each document is moved
        /// in turn. Documents that cannot be loaded are skipped.
        /// </summary>
        public static bool ApplyTransition(BatchTransitionArgs args)
        {
            Transition tr = args.Transition;
            if (tr == null)
                return false;
            bool bRetVal = false;
            short idStateTo = tr.ToID;
            short idStateFrom = tr.FromID;

            if (tr.CodeHandler && !tr.ExecHandler(args))
                return false;

            Document doc;
            // Enumerating args yields document IDs; the result returned is the SetDocumentState
            // result of the last document processed.
            foreach (int nDocID in args)
            {
                doc = args.GetDocument(nDocID);
                if (doc == null)
                    continue;
                // Source and target are reset from the transition on each pass, because "*" and
                // "*Prev" are resolved per document below.
                idStateTo = tr.ToID;
                idStateFrom = tr.FromID;

                if (idStateFrom == IDAnyState)
                    idStateFrom = doc.StateID;

                if (idStateTo == IDPrevState)
                {
                    idStateTo = Query<short>("SELECT TOP 1 FromStateID FROM Transactions WHERE DocID = {0} ORDER BY TStamp DESC", nDocID);
                    // A document without transaction history ends the whole batch with false;
                    // documents earlier in the loop keep their new state.
                    if (idStateTo == 0)
                        return false;
                }

                bRetVal = SetDocumentState(nDocID, idStateFrom, idStateTo, args.ErrorCode);

                if (idStateTo == IDAnyState)
                    idStateTo = doc.StateID; // set this to display it in message box

                if (bRetVal && tr.Log)
                    new Transaction(tr.ID, idStateFrom, idStateTo, nDocID, UserID);
            }

            return bRetVal;
        }

        /// <summary>
        /// Resolved lazily from the state set by name and cached; a result of 0 is looked up again
        /// on the next call.
        /// </summary>
        private static int IDAnyState
        {
            get
            {
                if (_idAnyState == 0)
                    _idAnyState = DMS.States["*"].ID;
                return _idAnyState;
            }
        }

        /// <summary>
        /// Same lazy lookup for the "*Prev" state, which ApplyTransition uses as the "return to
        /// previous state" target.
        /// </summary>
        private static int IDPrevState
        {
            get
            {
                if (_idPrevSate == 0)
                    _idPrevSate = DMS.States["*Prev"].ID;
                return _idPrevSate;
            }
        }
        #endregion from DMS2.6.cs

        /// <summary>
        /// Restores an earlier revision's content as a new checkin. It refuses documents at
        /// revision 1, documents already checked out, and revisions that cannot be found. Example:
        /// a document at revision 5 with revno defaulted to 4 has revision 4 downloaded, revision
        /// rows 3 and up deleted, and Revision set to 3. Checkin then stores a revision 3 row and
        /// leaves the document at revision 4 with the old revision 4 content and comments.
        /// </summary>
        public static bool RollbackRevision(int idDoc, short revno = -1, bool iSuppressMarkDirty = false)
        {
            Document doc = Documents[idDoc];
            if ( doc == null || doc.Revision == 1 || doc.IsCheckedOut )
                return false;
            if ( revno == -1 ) {
                revno = doc.Revision;
                revno--;
            }

            // pull the existing revision, download it, and delete rev and all above
            Revision rv = Revision.ByRevNo(idDoc, revno);
            if (rv == null )
                return false;
            string docfile = "";
            // Only revisions that hold bytes are downloaded; an empty revision is checked in with
            // no file, so the content is not replaced.
            if (rv.Bytes > 0)
            {
                docfile = DownloadDocument(doc.ID, revno);
                if ( ! File.Exists(docfile) )
                    return false;
            }
            // checkout
            if ( ! TryCheckout(idDoc, "Rollback" ) )
                return false;
            // delete current rev to revno
            if (Exec("DELETE FROM Revisions WHERE DocumentID={0} AND RevNo >= {1}", idDoc, revno - 1) == 0) {
                // If no revision rows were deleted the checkout taken above is released, so the
                // document is not left locked.
                CancelCheckout(idDoc);
                return false;
            }
            // checkin with comment from back rev.
            doc.Revision = revno = (short)(revno - 1);
            // Passing IDAnyState keeps the current state and error code.
            Checkin(idDoc, rv.Comments, docfile, (short) IDAnyState, -1, iSuppressMarkDirty );
            if (! string.IsNullOrEmpty(docfile))
                Atom.DeleteFileService.DeleteFile(docfile);
            return true;
        }

        /// <summary>
        /// Moves a document from one state to another and runs the side effects. Leaving a working
        /// state drops its queued fallback, and entering one queues a new fallback. Exit and enter
        /// events fire with the other state's ID and the document ID.
        /// </summary>
        [UsingColumn("Documents", "ErrorCode,ID")]
        public static bool SetDocumentState(int idDocument, short idStateFrom, short idStateTo, short errCode)
        {
            State stateFallback;
            int TS_NOW;

            // Update the state id and when it was last set
            if (idStateTo != IDAnyState)
            {
                if (State.IsWorking(idStateFrom))
                {
                    // Remove any queued fallback.
                    PendingFallback.DeleteByDocID(idDocument);
                }
                // A false result from SetStateID ends the method before any error code, fallback
                // or event is applied.
                if (!Documents[idDocument].SetStateID(idStateFrom, idStateTo))
                    return false;
                // The error code is stored with every real state change, so passing 0 clears a
                // previous error.
                Exec("UPDATE Documents SET ErrorCode={0} WHERE ID={1}", errCode, idDocument);
            }
            else
                idStateTo = Documents[idDocument].StateID;

            // Check if we're going into a working state
            if (State.IsWorking(idStateTo))
            {
                // Assume we're going to go into a fallback state.
                stateFallback = States[idStateTo];
                // Delay is in seconds, the unit of TSNow; a state with FallbackDelay 0 gets 300.
                // Example: TSNow 1000000 and delay 0 give a fallback due at 1000300.
                int nDelay = stateFallback.FallbackDelay;
                if (nDelay == 0)
                    nDelay = 300;
                TS_NOW = TSNow;

                // Add the pending fallback
                new PendingFallback(nDelay + TS_NOW, idDocument);
            }

            State fromState = DMS.States[idStateFrom];
            State toState = DMS.States[idStateTo];

            // Check for exit events.
            if (fromState.ExitEvent)
            {
                int nEvent = fromState.SIDExitEvent;
                // Event payload is "targetState,docID", so listeners on the exit event know where
                // the document went.
                DMS.FireEvent(nEvent, "{0},{1}", idStateTo, idDocument);
            }
            // Check for enter events.
            if (toState.EnterEvent)
            {
                int nEvent = toState.SIDEnterEvent;
                // Payload is "sourceState,docID" for the enter event, the mirror of the exit
                // payload.
                DMS.FireEvent(nEvent, "{0},{1}", idStateFrom, idDocument);
            }

            return true;
        }

        /// <summary>
        /// Sets the current user by username and attempts to authenticate the user with
        /// its password.
        /// </summary>
        public static bool SetCurrentUser(string username, string password)
        {
            // The server requires a named client application first; ClientApp stays empty when the
            // license reply was rejected.
            if (String.IsNullOrEmpty(ClientApp))
                throw new DMSException("Unknown or unlicensed client application.");

            midUser = Core.SetCurrentUser(username, password);

            // Credentials are kept even when the login fails, and ResetConnection replays them
            // after a reconnect.
            mstrUser = username;
            mstrPasswd = password;

            return midUser > 0;
        }

        public static int TSNow
        {
            // Seconds since sEpoch by the local UTC clock plus the SetNow correction; truncated to
            // int.
            get { return (int)(((DateTime.UtcNow - sEpoch).TotalSeconds) + sCorrection); }
        }

        public static int TSServerNow
        {
            get
            {
                return Core.GetCurrentTime();
            }
        }

        public static short DSToday
        {
            // Whole days since sEpoch; the correction is converted from seconds to days, e.g. a
            // correction of 43200 adds half a day before truncation.
            get { return (short)((DateTime.UtcNow - sEpoch).TotalDays + (sCorrection / (24.0 * 3600))); }
        }

        public static void SetNow(DateTime date)
        {
            // Stores the offset between the requested time and now, e.g. a date one hour ahead
            // gives 3600. TSNow and DSToday then read as that time, and the server gets the same
            // correction.
            sCorrection = (int)((date.ToUniversalTime() - DateTime.UtcNow).TotalSeconds);
            Core.SetDateTimeCorrection(sCorrection);
        }

        public static DateTime TSToDateTime(int ts)
        {
            // Inverse of DateTimeToTS: the count is taken as UTC seconds from the epoch and
            // returned in local time.
            return sEpoch.AddSeconds(ts).ToLocalTime();
        }

        public static int DateTimeToTS(DateTime dt)
        {
            // Converts to UTC first so local and UTC inputs map to the same count; fractions of a
            // second are dropped.
            return (int)((dt.ToUniversalTime() - sEpoch).TotalSeconds);
        }

        public static DateTime DSToDateTime(short ds)
        {
            return sEpoch.AddDays(ds).ToLocalTime();
        }

        public static short DateTimeToDS(DateTime dt)
        {
            // Whole days since the epoch, truncated, the same unit DSToday and AddHistoryEvent
            // use.
            return (short)((dt.ToUniversalTime() - sEpoch).TotalDays);
        }

        private static string Compose(int n, string s)
        {
            // Adds a plural "s" unless n is 1: Compose(1, "day") is "1 day" and Compose(3, "week")
            // is "3 weeks".
            return string.Format("{0} {1}{2}", n, s, n != 1 ? "s" : "");
        }

        /// <summary>
        /// Turns a timestamp into a rough age. Future times and ages over 250 days show a date;
        /// shorter ages use the largest unit whose threshold is passed. Example: 100 days gives
        /// 100/30 = 3, so "3 months ago" when iAddAgo is true. Under 90 seconds gives "now".
        /// </summary>
        public static string TSToWhen(int val, bool iAddAgo)
        {
            DateTime therDT = TSToDateTime(val);
            DateTime nowDT = DateTime.Now;
            if (therDT > nowDT)
                return therDT.ToString("yyyy-MMM-dd HH:mm");

            TimeSpan rel = nowDT - therDT;
            string sAgo = iAddAgo ? " ago" : "";
            if (rel.TotalDays > 250)
                return therDT.ToString("yyyy-MMM");
            if (rel.TotalDays > 60)
                return Compose((int)(rel.TotalDays / 30), "month")+sAgo;
            // The cast applies before the division, so 20 days gives 20/7 = 2 weeks.
            if (rel.TotalDays > 14)
                return Compose((int)rel.TotalDays / 7, "week") + sAgo;
            if (rel.TotalHours > 48)
                return Compose((int)rel.TotalDays, "day") + sAgo;
            if (rel.TotalMinutes > 90)
                return Compose((int)rel.TotalHours, "hour") + sAgo;
            if (rel.TotalSeconds > 90)
                return Compose((int)rel.TotalMinutes, "minute") + sAgo;
            return "now";
        }

        public static List<object> QueryRowLite(string fmt, params object[] args)
        {
            bool bHasArgs = ((args != null) && (1 <= args.Length));
            List<object> retVal = 
                Core.QueryList(bHasArgs ? string.Format(fmt, args) : fmt, 1);
            return retVal;
        }

        /// <summary>
        /// Returns the first row, or null for no rows; the row keeps its DataTable alive, and
        /// GetAllDocProps disposes row.Table after use.
        /// </summary>
        public static DataRow QueryRow(string fmt, params object[] args)
        {
            DataTable dt = Query(fmt, args);
            if (dt == null)
                return null;
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return null;
            }
            return dt.Rows[0];
        }

        public static List<T> QueryCol<T>(string fmt, params object[] args)
        {
            List<T> retVal = new List<T>();
            bool bHasArgs = ((args != null) && (1 <= args.Length));
            // Each value of the result list is converted to T through Cast, so nulls and DBNull
            // become default(T).
            List<object> values = 
                Core.QueryList(bHasArgs ? string.Format(fmt, args) : fmt, 0);
            if (values != null)
            {
                foreach (object obj in values)
                    retVal.Add(Cast<T>(obj));
            }

            return retVal;
        }

        /// <summary>
        /// Returns default(T) when the server returns null, so a missing row and a stored 0 look
        /// the same; ApplyTransition and LoadObject treat 0 as "not found".
        /// </summary>
        public static T Query<T>(string fmt, params object[] args)
        {
            T retVal = default(T);
            bool bHasArgs = ((args != null) && (1 <= args.Length));
            object obj = Core.QueryOne(bHasArgs ? string.Format(fmt, args) : fmt);
            if (obj != null)
                retVal = Cast<T>(obj);
            return retVal;
        }

        /// <summary>
        /// A direct unboxing cast is tried first; when the boxed type differs, e.g. a boxed int 7
        /// read as short, it throws InvalidCastException and Convert.ChangeType yields 7.
        /// </summary>
        public static T Cast<T>(object obj)
        {
            if (obj == null)
                return default(T);

            Type objType = obj.GetType();
            if (objType == typeof(DBNull))
                return default(T);

            T retVal = default(T);
            try
            {
                retVal = (T)obj;
            }
            catch (InvalidCastException)
            {
                retVal = (T)Convert.ChangeType(obj, typeof(T));
            }

            return retVal;
        }

        private static string EscapeSql(object value)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal; null becomes an
            // empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Cached root folder ID; -1 means it has not been resolved yet.
        /// </summary>
        private static int midRootFolder = -1;

        public static int RootFolderID
        {
            get
            {
                // The root is the folder with parent 0; if none exists it is created as "/" owned
                // by the System user, and its ID is cached for all later calls.
                if (midRootFolder == -1)
                {
                    Folder f = Folder.ByParentID(0);
                    if (f == null)
                        f = new Folder(0, SystemUserID, "/");
                    midRootFolder = f.ID;
                }
                return midRootFolder;
            }
        }

        public static short UserID
        {
            get
            {
                return midUser;
            }
        }

        public static short SystemUserID
        {
            get
            {
                // Creates the "System" user on first use if it is missing; the ID is looked up on
                // each call and not cached.
                User sysUser = Users["System"];
                if (sysUser == null)
                    sysUser = new User("System", "System", "", "");
                return sysUser.ID;
            }
        }


        internal static DMSCoreClient Core
        {
            get
            {
                // A faulted channel is reset first: ResetConnection nulls mDCC and, when a client
                // name is known, rebuilds it while re-sending the name and login.
                if (mDCC != null && mDCC.State == CommunicationState.Faulted)
                {
                    ResetConnection();
                }

                if (mDCC == null)
                {
                    // The callback instance receives calls from the server on the same channel;
                    // the address uses the Service section of the ini file with port offset 0.
                    InstanceContext ic = new InstanceContext(new DMSCoreCallbackImp());
                    mDCC = new DMSCoreClient(ic, GetBinding(), GetEndpointAddress("MetaDMSApp/Core", 0));
                }
                return mDCC;
            }
        }

        public static IniFile Ini
        {
            get
            {
                // Created once: the install-dir callback is preferred, then the library's local
                // folder, and the file is always named dms.ini.
                if (mIni == null)
                {
                    string strDir = null;
                    if (DMSCallbacks.GetInstallDir != null)
                        strDir = DMSCallbacks.GetInstallDir();
                    if (string.IsNullOrEmpty(strDir))
                        strDir = Util.GetLocalFile("");
                    strDir = Path.Combine(strDir, "dms.ini");
                    mIni = new IniFile(strDir, "Database");
                }

                return mIni;
            }
        }

        private static Binding GetBinding()
        {
            NetTcpBinding ntb = new NetTcpBinding();
            ntb.Security.Mode = SecurityMode.None;
            // All size and reader quotas are raised to int.MaxValue so whole document uploads,
            // downloads and query results fit in one message.
            ntb.MaxBufferPoolSize = ntb.MaxReceivedMessageSize = ntb.MaxBufferSize = int.MaxValue;
            ntb.MaxConnections = 50;
            ntb.ReliableSession.Enabled = false;
            ntb.ReaderQuotas.MaxArrayLength = ntb.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            ntb.ReaderQuotas.MaxDepth = 64;
            ntb.ReaderQuotas.MaxNameTableCharCount = 16384;
            ntb.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            // Long send and receive timeouts keep the session open through long operations and
            // idle periods.
            ntb.ReceiveTimeout = ntb.SendTimeout = TimeSpan.FromHours(24);
            ntb.CloseTimeout = ntb.OpenTimeout = TimeSpan.MaxValue;

            return ntb;
        }

        private static EndpointAddress GetEndpointAddress(string address, int nPortOffset)
        {
            // Sets the shared Ini's current section, which stays selected for any later caller of
            // Ini.
            Ini.Section = "Service";
            string strHost = Ini.GetS("Host");
            if (strHost == "")
                Ini.Set("Host", strHost = "localhost");
            int nBaseport = Ini.GetN("Baseport");
            if (nBaseport == 0)
                Ini.Set("Baseport", nBaseport = 4041);
            string strAddress = string.Format("net.tcp://{0}:{1}/{2}", strHost, nBaseport + nPortOffset, address);
            return new EndpointAddress(new Uri(strAddress), EndpointIdentity.CreateDnsIdentity("metadms"));
        }

        /// <summary>
        /// Loads states, transitions and error codes from an XML stream. With schema 0 or less, all
        /// existing states and transitions are deleted first and IDs start fresh. With a positive
        /// schema, only elements whose schema attribute matches are added, and numbering continues
        /// after the IDs already stored.
        /// </summary>
        public static void RegisterFSM(Stream stm, short schema = -1)
        {
            XDocument doc = XDocument.Load(new StreamReader(stm));

            if ( schema <= 0 ) {
                State.DeleteAll();
                Transition.DeleteAll();
            }

            // NOTE: since semantics is now defined in the xml file, we don't really need to do this ourselves anymore.
            int nForState = 1000;
            int nErrState = 2000;
            int nTODOUser = 3000;
            int nDoneState = 4000;
            int nWorkState = 5000;
            var states = doc.Root.Elements("State");
            if ( schema > 0 ) {
                states = states.Where(x => ((int?)x.Attribute("schema")) == schema).ToList();
                if (states.Count() > 0) {
                    // One MAX(ID) per thousand-block; each value moves the counter of its block.
                    // Example: a block maximum of 2003 sets nErrState to 2003, so the next error
                    // state gets 2004.
                    var maxvalues = QueryCol<short>("SELECT MAX(ID) FROM States GROUP BY FLOOR (ID/1000)");
                    foreach ( short v in maxvalues ) {
                        if ( v > nWorkState ) nWorkState = v;
                        else if ( v > nDoneState ) nDoneState = v;
                        else if ( v > nTODOUser ) nTODOUser = v;
                        else if ( v > nErrState ) nErrState = v;
                        else if ( v > nForState ) nForState = v;
                    }
                }
            }

            foreach (XElement x in states) {
                bool enterevent = x.Attr("enterevent") == "1";
                bool leaveevent = x.Attr("leaveevent") == "1";
                int nID;
                switch (x.Attr("semantics").ToLower()) {
                case "mqueue": nID = ++nForState; break;
                // Error and user-queue states always get both enter and leave events, whatever the
                // XML says.
                case "error": nID = ++nErrState; enterevent = leaveevent = true; break;
                case "done": nID = ++nDoneState; break;
                case "working": nID = ++nWorkState; break;
                case "uqueue": nID = ++nTODOUser; enterevent = leaveevent = true; break;
                default: throw new Exception(string.Format("Unknown state semantics: {0}", x.Attr("semantics")));
                }

                string fname = x.Attr("fname");
                // Without an fname, one is built from the name by putting a space before each
                // inner capital and lowering " To ". Example: "WaitingToSend" becomes "Waiting to
                // Send". The loop runs backwards so each insert does not shift letters it has yet
                // to visit.
                if (fname == "") {
                    fname = x.Attr("name");
                    for (int i = fname.Length - 1; i > 0; i--)
                        if (char.IsUpper(fname[i]))
                            fname = fname.Insert(i, " ");
                    fname = fname.Replace(" To ", " to ");
                }
                // The fallback is found by name among states already registered, so it must come
                // earlier in the XML or already exist; otherwise the fallback ID is 0.
                State stFallback = DMS.States[x.Attr("fallback")];
                new State(nID, x.Attr("name"), fname, x.Attr("desc"), stFallback != null ? stFallback.ID : 0,
                          0, enterevent, leaveevent);
            }
            var trans = doc.Root.Elements("Transition");
            if ( schema > 0 ) trans = trans.Where(x => ((int?)x.Attribute("schema")) == schema).ToList();
            foreach (XElement x in trans) {
                // Flags are a comma-separated list matched exactly, e.g. "log,codehandler"; any
                // other word is ignored.
                string[] flags = x.Attr("flags").Split(',');
                bool fLog = flags.Contains("log");
                bool fCodeH = flags.Contains("codehandler");
                bool fCodeP = flags.Contains("codepredicate");
                bool fNotInMenu = flags.Contains("notinmenu");
                string name = x.Attr("name");
                string desc = x.Attr("desc");
                if ( desc == "" ) desc = name;
                string strFrom = x.Attr("from");
                string strTo = x.Attr("to");
                State stFrom = DMS.States[strFrom];
                State stTo = DMS.States[strTo];
                // These checks run only in debug builds; in a release build an unknown state name
                // fails when its ID is read.
                Debug.Assert(stFrom != null, string.Format("{0}: Invalid to state '{1}'", name, strFrom));
                Debug.Assert(stTo != null, string.Format("{0}: Invalid to state '{1}'", name, strTo));
                new Transition(name, desc, 
                               x.Attr("tooltip"),
                               stFrom.ID, stTo.ID, 
                               fLog, fCodeH, fCodeP, fNotInMenu);
            }
            var ecs = doc.Root.Elements("ErrorCode");
            if ( schema > 0 ) ecs = ecs.Where(x => ((int?)x.Attribute("schema")) == schema).ToList();
            // Error codes are only added; a load with schema 0 or less does not remove existing
            // ones.
            foreach (XElement x in ecs) new ErrorCode(x.Attr("name"), x.Attr("message"));
        }

        #region File stuff.
        /// <summary>
        /// On first call, every *.addin.dll under the local folder is loaded, and one instance is
        /// created of each type that implements IDMSFileFilter. Each instance is registered for
        /// every ';'-separated extension it declares, e.g. "doc; docx" registers "doc" and "docx".
        /// A later filter replaces an earlier one for the same extension. The scan happens once per
        /// process.
        /// </summary>
        public static IDMSFileFilter GetFilterForExtn(string extn)
        {
            if (sFiltersByExtn == null)
            {
                sFiltersByExtn = new Dictionary<string, IDMSFileFilter>();
                string strLocalDir = "";
                try
                {
                    strLocalDir = Util.GetLocalFile("");
                }
                catch { }
                if (string.IsNullOrEmpty(strLocalDir) && DMSCallbacks.GetInstallDir != null)
                    strLocalDir = DMSCallbacks.GetInstallDir();

                string[] files = Directory.GetFiles(strLocalDir, "*.addin.dll", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    Assembly assem = null;
                    try
                    {
                        // Files that fail to load as assemblies are skipped, so one bad add-in
                        // does not stop the others.
                        assem = Assembly.LoadFile(file);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    if (assem == null)
                        continue;
                    foreach (Type type in assem.GetTypes())
                    {
                        Type tInterface = type.GetInterface("IDMSFileFilter");
                        if (tInterface != null)
                        {
                            // It satisfies the interface, make an instance and do it!
                            IDMSFileFilter flt = (IDMSFileFilter)Activator.CreateInstance(type);
                            if ( flt != null )
                                flt.Extension.Split(';').ForEach(x => sFiltersByExtn[x.Trim()] = flt);
                        }
                    }
                }
            }
            IDMSFileFilter filter = null;
            // Lookup is an exact match; the callers lower-case the extension and strip the dot
            // first. An unknown extension yields null.
            sFiltersByExtn.TryGetValue(extn, out filter);
            return filter;
        }

        /// <summary>
        /// Use to update an existing document
        /// </summary>
        public static bool TryCheckout(int idDoc, string checkoutComment)
        {
            // The flag pair is false then true, the reverse of CancelCheckout's true then false;
            // only when the call returns true is a Checkout record written for the current user.
            if (DMS.Documents[idDoc].SetIsCheckedOut(false, true))
            {
                new Checkout(idDoc, UserID, checkoutComment);
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool CancelCheckout(int idDoc)
        {
            Document d = Documents[idDoc];
            // A missing document or a false result from SetIsCheckedOut returns false and leaves
            // any Checkout record in place.
            if (d != null && d.SetIsCheckedOut(true, false))
            {
                Checkout.DeleteByDocumentID(idDoc);
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void Checkin(int idDoc, string checkinComment, string docfile)
        {
            // Passing IDAnyState as the state means the document keeps its current state and error
            // code.
            Checkin(idDoc, checkinComment, docfile, (short)IDAnyState, -1);
        }

        public static void Checkin(int idDoc, string checkinComment, string docfile, short idState, short idError)
        {
            // This overload always suppresses the mark-dirty step.
            Checkin(idDoc, checkinComment, docfile, idState, idError, true);
        }

        /// <summary>
        /// Completes an edit: the current revision is archived and the new content and properties
        /// are uploaded by UpdateContent. The checkout flag is then cleared, the state is set
        /// unless IDAnyState is passed, and the document is queued as dirty when allowed. The
        /// Checkout record is removed last.
        /// </summary>
        public static void Checkin(int idDoc, string checkinComment, string docfile, short idState, short idError, bool iSuppressMarkDirty)
        {
            Document d = Documents[idDoc];
            if (d == null)
                return;
            // Checkin is only valid on a checked-out document; a missing document is ignored,
            // while one that is not checked out throws.
            if (!d.IsCheckedOut)
                throw new Exception(string.Format("Checkin attempted on document {0} that is not checked out", idDoc));
            
            UpdateContent(idDoc, docfile, checkinComment);
            d.IsCheckedOut = false;
            if ( idState != IDAnyState ) {
                d.StateID = idState;
                d.ErrorCode = idError;
            }
            if (!iSuppressMarkDirty && Profiles[d.ProfileID].IsDirtyable)
                DMSUtil.AddToMarkDirty(d.ID);
            Checkout.DeleteByDocumentID(idDoc);            
        }


        [UsingColumn("Folders","ID,Lineage")]
        public static int GetDocumentID(string name)
        {
            if (name.StartsWith("dms://"))
                name = name.Substring(5);
            int i = name.LastIndexOf('/');
            string strLineage = name.Substring(0, i + 1);
            // The bare "/" lineage maps to RootFolderID without a query; other lineages must match
            // the Folders.Lineage text exactly, trailing slash included.
            int nFldrID = strLineage == "/" ? RootFolderID : Query<int>("SELECT ID FROM Folders WHERE Lineage='{0}'", EscapeSql(strLineage));
            if (nFldrID == 0)
                return 0;
            return Query<int>("SELECT ID FROM Documents WHERE FolderID={0} AND Name='{1}'", nFldrID, EscapeSql(name.Substring(i + 1)));
        }

        [UsingColumn("Documents", "ID,ProfileID,FolderID,StateID,Modified")]
        public static List<PropertyBag> GetDocuments(int idFolder, short idProfile, string strcolnames, State.EKind skind)
        {
            bool fFirst = true;
            StringBuilder sb = new StringBuilder("SELECT ");
            List<string> allfields = (from s in DMS.Profiles[idProfile].AllFields select s.FullName).ToList();
	        foreach(string strCol in strcolnames.Split(','))
            {
                if (!allfields.Contains(strCol))
                    continue;
                if (!fFirst)
                    sb.Append(',');
                fFirst = false;
                sb.Append(Fields[strCol].SQLName);
            }
            sb.Append(" FROM Documents");
            Profile schema = Profiles[idProfile];
            while (schema.Name != "Document")
            {
                sb.AppendFormat(" JOIN {0} on Documents.ID={0}.ID", schema.SQLName);
                schema = Profiles[schema.ParentID];
            }
            string delim = "WHERE";
            if (idProfile > 0)
            {
                sb.AppendFormat(" {0} ProfileID={1}", delim, idProfile);
                delim = "AND";
            }
            if (idFolder > 0)
            {
                sb.AppendFormat(" {0} FolderID={1}", delim, idFolder);
                delim = "AND";
            }
            if (skind != State.EKind.Any)
            {
                // State kinds map to the thousand-blocks used by RegisterFSM, e.g. kind 2 selects
                // StateID BETWEEN 2000 AND 2999, ordered by state and modification time.
                int nBin = (int)skind * 1000;
                sb.AppendFormat(" {0} StateID BETWEEN {1} AND {2} ORDER BY StateID,Modified", delim, nBin, nBin + 999);
                delim = "AND";
            }
            return DataUtil.GetPropertyBags(Query(sb.ToString()));
        }

        [UsingState("FileOK")]
        public static int ImportRawFile(int idFolder, string file)
        {
            // Upload the raw file to metadms.
            using (Stream stm = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Upload returns an ID for the data held on the server, which the import call then
                // attaches to the new document.
                int nDataID = Core.RawUpload(stm);
                return Core.ImportDocument(idFolder, Path.GetFileName(file),
                    DMS.Profiles["Document"].ID,
                    DMS.States["FileOK"].ID,
                    0, nDataID);
            }
        }

        public static byte[] GetDocThumbnail(int idDoc, out short nFormat)
        {
            return Core.GetThumbnail(out nFormat, idDoc);
        }


        public static void AddHistoryEvent(int docid, short what)
        {
            AddHistoryEvent(docid, what, 1, 0);
        }

        public static void AddHistoryEvent(int docid, short what, short qty)
        {
            AddHistoryEvent(docid, what, qty, 0);
        }

        /// <summary>
        /// Keeps one row per day, document, user and event kind. A repeat on the same day adds to
        /// Qty, e.g. 2 then 3 gives 5. Param0 is only overwritten when the new one is positive, and
        /// qty 0 records nothing.
        /// </summary>
        public static void AddHistoryEvent(int docid, short what, short qty, short param0)
        {
            if (qty != 0)
            {
                short stamp = DMS.DSToday;
                HistoryEvent result = HistoryEvent.Lookup(stamp, docid, DMS.UserID, what);
                if (result != null)
                {
                    if (param0 > 0)
                        DMS.Exec("UPDATE HistoryEvents SET Qty={0}, Param0={5} WHERE DStamp={1} AND DocID={2} AND UserID={3} AND What={4}",
                                    qty + result.Qty, stamp, docid, DMS.UserID, what, param0);
                    else
                        DMS.Exec("UPDATE HistoryEvents SET Qty={0} WHERE DStamp={1} AND DocID={2} AND UserID={3} AND What={4}",
                        qty + result.Qty, stamp, docid, DMS.UserID, what);
                    return;
                }
            
                new HistoryEvent(DMS.DSToday, docid, DMS.UserID, what, qty, param0);
            }
        }

        [UsingColumn("DocumentThumbnails", "ID")]
        public static bool IsThumbnailed(int idDoc)
        {
            // A document counts as thumbnailed when a row with its ID exists; no row gives 0 and
            // so false.
            return Query<int>("SELECT ID FROM DocumentThumbnails WHERE ID={0}", idDoc) > 0;
        }

        [UsingColumn("Documents", "ID")]
        public static Dictionary<string, object> GetAllDocProps(int idDoc)
        {
            StringBuilder sb = new StringBuilder("SELECT * FROM Documents");
            Profile schema = Profiles[Documents[idDoc].ProfileID];
            while (schema != null && schema.Name != "Document")
            {
                sb.AppendFormat(" JOIN {0} ON Documents.ID={0}.ID", schema.SQLName);
                schema = Profiles[schema.ParentID];
            }
            sb.AppendFormat(" WHERE Documents.ID={0}", idDoc);
            DataRow row = QueryRow(sb.ToString());
            if (row == null)
                return null;

            Dictionary<string, object> props = new Dictionary<string, object>();
            foreach (DataColumn col in row.Table.Columns)
            {
                Field field = Field.BySQLName(col.ColumnName);
                if (field != null)
                    props.Add(field.FullName, row[col]);
            }
            row.Table.Dispose();
            return props;
        }

        /// <summary>
        /// Imports a local file through the filter for its extension, which fills properties,
        /// state, thumbnail and queue kinds. The file is uploaded, the document is created and the
        /// profile tables are filled. A missing file skips both filtering and upload but still
        /// creates the document. Throws when no filter handles the extension.
        /// </summary>
        public static int ImportDocument(int idFolder, string docfile, short idProfile, int idState, Dictionary<string, object> moreprops, string remotename = "")
        {
            string extn = Path.GetExtension(docfile).ToLower();
            if (extn.StartsWith("."))
                extn = extn.Substring(1);
            IDMSFileFilter flt = GetFilterForExtn(extn);
            if (flt == null)
                throw new Exception(string.Format("Don't know how to import {0}", docfile));

            DMSFileFilterData data = new DMSFileFilterData()
            {
                Filename = docfile,
                Props = new Dictionary<string, object>(),
                ProfileID = idProfile,
                MoreProps = moreprops
            };
            int nIDDoc = 0;
            int nDataID = 0;
            bool fExists = File.Exists(docfile);
            // A filter returning false for an existing file cancels the import and the method
            // returns 0.
            if (!fExists || flt.FilterProps(data))
            {
                // -1 keeps whatever state the filter chose; any other value overrides it.
                if (idState != -1)
                    data.StateID = idState;
                if (fExists)
                {
                    using (Stream stm = new FileStream(docfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        nDataID = Core.RawUpload(stm);
                    }
                }
                // Caller-supplied properties are copied after filtering, so they replace values
                // the filter found under the same key.
                if (moreprops != null)
                {
                    foreach (KeyValuePair<string, object> kvp in moreprops)
                        data.Props[kvp.Key] = kvp.Value;
                }
                nIDDoc = Core.ImportDocument(idFolder,
                    string.IsNullOrEmpty(remotename) ? Path.GetFileName(docfile) : remotename,
                    data.ProfileID, data.StateID, data.ErrorCode, nDataID);

                // fill in the profile tables with what we found
                Profile schema = Profiles[data.ProfileID];
                List<object> lValues = new List<object>();
                // One INSERT per profile level from the document's own profile up to, not
                // including, "Document". Each level gets only the fields it owns, so for a profile
                // two levels below "Document" two rows are written. Values are always written as
                // quoted strings.
                while (schema != null)
                {
                    if (schema.Name == "Document")
                        break;
                    lValues.Clear();
                    StringBuilder sb = new StringBuilder(string.Format("INSERT INTO {0} (Id", schema.SQLName));
                    foreach (KeyValuePair<string, object> kvp in data.Props)
                    {
                        Field field = schema.AllFields[kvp.Key];
                        if (field != null && field.Owner == schema)
                        {
                            sb.Append("," + field.SQLName);
                            lValues.Add(kvp.Value);
                        }
                    }
                    sb.Append(string.Format(") VALUES ({0}", nIDDoc));
                    foreach (object value in lValues)
                        sb.Append(",'" + EscapeSql(value) + "'");
                    sb.Append(")");
                    Exec("{0}", sb.ToString());
                    schema = Profiles[schema.ParentID];
                }

                if (data.Thumbnail != null)
                    Core.InsertThumbnail(nIDDoc, (short)data.TNFormat, data.Thumbnail);

                foreach (short nQKind in data.MiscQKinds)
                {
                    // Kind 4 means storing a content hash: the filter's "~HashCode~" property is
                    // used when present, otherwise the file is hashed here. Every other kind
                    // becomes a MiscQ row.
                    if (nQKind == 4)
                    {
                        string hash = "";
                        if (!Atom.Extensions.TryGet(data.Props, "~HashCode~", out hash))
                        {
                            using (Stream stm = new FileStream(docfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                hash = DMSUtil.ComputeHash(stm);
                            }
                        }
                        if (!string.IsNullOrEmpty(hash))
                            SetDocumentHash(nIDDoc, hash);
                    }
                    else
                        new MiscQ(nIDDoc, nQKind);
                }
            }
            return nIDDoc;
        }

        /// <summary>
        /// True when the caller must treat the document as read-only. A checkout by another user
        /// makes it read-only, while the caller's own checkout does not. A caller who asks for
        /// read-only gets it; otherwise a new checkout is attempted, and only its success grants
        /// write access.
        /// </summary>
        public static bool IsReallyReadOnly(int idDoc, bool iRequestReadOnly, string checkoutMsg)
        {
            Checkout co = Checkout.ByDocumentID(idDoc);
            if (co != null)
                return co.UserID != UserID;
            if (iRequestReadOnly)
                return true;
            return !TryCheckout(idDoc, checkoutMsg);
        }

        public static void RegisterType(short idProfile, Type type)
        {
            sProfileIDTypeMap[idProfile] = type;
        }

        public static Type GetRegisteredType(short idProfile)
        {
            Type type = null;
            sProfileIDTypeMap.TryGetValue(idProfile, out type);
            return type;
        }

        /// <summary>
        /// Creates the registered object for a document by calling the public static ByID declared
        /// on the type registered for its profile. Returns null when the document, the registration
        /// or the method is missing.
        /// </summary>
        public static object LoadObject(int idObj)
        {
            short idProfile = Query<short>("SELECT ProfileID FROM Documents WHERE ID={0}", idObj);
            if (idProfile == 0)
                return null;
            Type type;
            if (!sProfileIDTypeMap.TryGetValue(idProfile, out type))
                return null;
            MethodInfo mi = type.GetMethod("ByID", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
            if (mi == null)
                return null;
            return mi.Invoke(null, new object[] { idObj });
        }
        #endregion File stuff.

        #region Addins
        /// <summary>
        /// Archives the current document info as a Revision row when the revision is above 0, then
        /// raises the revision by one and sets the author to the current user. Content and
        /// properties are replaced only when docfile exists; the new revision number is returned,
        /// or 0 for an unknown document.
        /// </summary>
        public static short UpdateContent(int idDoc, string docfile, string strComment)
        {
            Document d = DMS.Documents[idDoc];
            if (d == null)
                return 0;

            // if need be, make a revision out of the current Document info
            short nOldRevisionNo = d.Revision;
            if (nOldRevisionNo > 0)
            {
                new Revision(idDoc, nOldRevisionNo, d.Bytes, d.AuthorID, strComment, d.Modified);
            }
            d.Revision = (short)(nOldRevisionNo + 1);
            d.AuthorID = UserID;
            // upload Document into cache on server
            if (docfile != null && File.Exists(docfile))
            {
                using (Stream stm = new FileStream(docfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int nDataID = Core.RawUpload(stm);
                    Core.UpdateDocumentContent(idDoc, nDataID);
                }
                // update properties as well
                UpdateProps(d, docfile);
            }
            return d.Revision;
        }

        /// <summary>
        /// Re-runs the extension's filter on a new file and writes the found properties into each
        /// profile table up to "Document". Hashes, queue entries and the thumbnail are refreshed
        /// too. Without a file or a matching filter nothing happens.
        /// </summary>
        public static void UpdateProps(Document doc, string docfile)
        {
            if (doc == null)
                return;

            int nIDDoc = doc.ID;
            if (docfile != null && File.Exists(docfile))
            {
                string extn = Path.GetExtension(docfile).ToLower();
                if (extn.StartsWith("."))
                    extn = extn.Substring(1);
                IDMSFileFilter flt = DMS.GetFilterForExtn(extn);
                if (flt != null)
                {
                    DMSFileFilterData data = new DMSFileFilterData()
                    {
                        Filename = docfile,
                        Props = new Dictionary<string, object>(),
						ProfileID = doc.ProfileID
                    };
                    if (!File.Exists(docfile) || flt.FilterProps(data))
                    {
                        // fill in the document info with what we found
                        Profile schema = Profiles[data.ProfileID];
                        List<string> lNames = new List<string>(), lValues = new List<string>();
                        while (schema != null)
                        {
                            if (schema.Name == "Document")
                                break;
                            StringBuilder sb = new StringBuilder(string.Format("UPDATE {0} SET ", schema.SQLName));
                            lNames.Clear();
                            lValues.Clear();
                            int nOldLength = sb.Length;
                            foreach (KeyValuePair<string, object> kvp in data.Props)
                            {
                                Field field = schema.AllFields[kvp.Key];
                                if (field == null || field.Owner != schema)
                                    continue;
                                string strValue = string.Format("'{0}'", EscapeSql(kvp.Value));
                                sb.AppendFormat("{0}={1},", field.SQLName, strValue);
                                lNames.Add(field.SQLName);
                                lValues.Add(strValue);
                            }

                            // The length check skips levels where no property matched; otherwise
                            // the trailing comma is removed before the WHERE clause.
                            if (nOldLength < sb.Length)
                            {
                                sb.Length--;
                                sb.AppendFormat(" WHERE ID={0}", nIDDoc);
                                // An update touching no rows means this level had no row for the
                                // document yet, so the same names and quoted values are inserted
                                // instead.
                                if (Exec("{0}", sb.ToString()) == 0 && lNames.Count > 0)
                                {
                                    // Record didn't exist, we'll make a new one.
                                    DMS.Exec("INSERT INTO {0} (ID, {2}) VALUES ({1},{3})",
                                        schema.SQLName, nIDDoc, lNames.ToCSV(), lValues.ToCSV());
                                }
                            }
                            schema = Profiles[schema.ParentID];
                        } // while (we have schemas to go up)

                        foreach (short nQKind in data.MiscQKinds)
                        {
                            if (nQKind == 4)
                            {
                                string hash = "";
                                if (!Atom.Extensions.TryGet(data.Props, "~HashCode~", out hash))
                                {
                                    using (Stream stm = new FileStream(docfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                    {
                                        hash = DMSUtil.ComputeHash(stm);
                                    }
                                }
                                if (!string.IsNullOrEmpty(hash))
                                    SetDocumentHash(nIDDoc, hash);
                            }
                            else
                            {
                                // Regular MiscQ
                                try
                                {
                                    new MiscQ(nIDDoc, nQKind);
                                }
                                catch { }
                            }
                        }
                    } // if (we were allowed to parse out properties)
                    if (data.Thumbnail != null)
                        Core.InsertThumbnail(nIDDoc, (short)data.TNFormat, data.Thumbnail);
                } // if (filter)
            } // if (file exists)
        }

        public static void WriteBlob(int idDoc, string strBlob, Stream stm)
        {
            if (string.IsNullOrEmpty(strBlob))
                throw new DMSException("BLOB type can not be empty");
            // Content is uploaded first, and its data ID is then attached to the named blob; a
            // non-positive ID leaves the blob unchanged with no error.
            int dataID = Core.RawUpload(stm);
            if (dataID <= 0)
                return;
            Core.WriteBlob(idDoc, strBlob, dataID);
        }

        public static byte[] ReadBlob(int idDoc, string strBlob)
        {
            // Passes -1 for both offset and count.
            return ReadBlob(idDoc, strBlob, -1, -1);
        }

        public static byte[] ReadBlob(int idDoc, string strBlob, int offset, int count)
        {
            if (string.IsNullOrEmpty(strBlob))
                throw new DMSException("BLOB type can not be empty");
            return Core.ReadBlob(idDoc, strBlob, offset, count);
        }

        public static int GetBlobSize(int idDoc, string strBlob)
        {
            if (string.IsNullOrEmpty(strBlob))
                throw new DMSException("BLOB type can not be empty");
            return Core.GetBlobSize(idDoc, strBlob);
        }
        
        public static void InsertThumbnail(int idDoc, short tnformat, byte[] data)
        {
            Core.InsertThumbnail(idDoc, tnformat, data);
        }

        [UsingColumn("HashStrings","HashString")]
        public static string GetDocumentHash(int idDoc)
        {
            return Query<string>("SELECT HashString FROM HashStrings WHERE ID = '{0}'", idDoc);
        }

        [UsingColumn("HashStrings","HashString")]
        public static void SetDocumentHash(int idDoc, string hash)
        {
            // Hashes are limited to 32 characters; longer ones throw before anything is written.
            if (hash.Length > 32)
                throw new ArgumentException("Hash length can not be more than 32");
            // Update first and insert only when no row was affected, so each document keeps a
            // single hash row.
            if (0 >= Exec("UPDATE HashStrings SET HashString='{1}' WHERE ID='{0}'", idDoc, EscapeSql(hash)))
                Exec("INSERT INTO HashStrings(ID,HashString) VALUES ('{0}','{1}')", idDoc, EscapeSql(hash));
        }

        /// <summary>
        /// Saves the revision's content to the local temp folder and returns the file path, or null
        /// when the server returns no stream.
        /// </summary>
        public static string DownloadDocument(int idDocument, short nRevision)
        {
            return DownloadDocument(idDocument, nRevision, "");
        }

        public static string DownloadDocument(int idDocument, short nRevision, string strPathAt)
        {

            Stream stm = Core.Download(idDocument, nRevision);
            if (stm == null)
                return null;

            string file = "";
            if (!string.IsNullOrEmpty(strPathAt))
            {
                // A caller-chosen relative path is resolved under the temp folder, and the full
                // path must still begin with that folder; "..\x" outside it throws after the
                // stream is disposed.
                string strTempDir = GetLocalFile(string.Format("temp\\", idDocument));
                file = Path.GetFullPath(Path.Combine(strTempDir, strPathAt));
                if (!file.StartsWith(strTempDir, StringComparison.OrdinalIgnoreCase))
                {
                    stm.Dispose();
                    throw new ArgumentException("Path must be inside the temp folder", "strPathAt");
                }
            }
            if (string.IsNullOrEmpty(file))
            {
                string ext = Path.GetExtension(DMS.Documents[idDocument].Name);
                // Default names: revision -1 gives temp\42.pdf for document 42 named "x.pdf", and
                // revision 3 gives temp\42_3.pdf. The file is overwritten if it exists.
                if (nRevision == -1)
                    file = GetLocalFile(string.Format("temp\\{0}{1}", idDocument, ext));
                else
                    file = GetLocalFile(string.Format("temp\\{0}_{1}{2}", idDocument, nRevision, ext));
            }
            using (stm)
            using (FileStream fstm = File.Open(file, FileMode.Create))
            {
                stm.CopyTo(fstm);
            }
            return file;
        }

        private static string GetLocalFile(string file)
        {
            string strDir = null;
            // Uses the directory of the assembly that called this method, or the install-dir
            // callback when that assembly has no location on disk.
            if (!string.IsNullOrEmpty(System.Reflection.Assembly.GetCallingAssembly().Location))
                strDir = Path.GetDirectoryName(System.Reflection.Assembly.GetCallingAssembly().Location);
            else if (DMSCallbacks.GetInstallDir != null)
                strDir = DMSCallbacks.GetInstallDir();
            return Path.GetFullPath(Path.Combine(strDir, file));
        }

        public static int EventID(string eventname)
        {
            return Core.EventID(eventname);
        }

        /// <summary>
        /// One multicast delegate per event ID and data filter; a key is present only while it has
        /// at least one handler.
        /// </summary>
        private static Dictionary<EventKey, DMSEventHandler> sHandlers = new Dictionary<EventKey, DMSEventHandler>();

        /// <summary>
        /// Adds the handler to the key's delegate chain; only the first handler for a key registers
        /// the event with the server, so later sign-ups make no server call.
        /// </summary>
        public static void Signup(int idEvent, string data, DMSEventHandler handler)
        {
            DMSEventHandler del;
            EventKey k = new EventKey(idEvent, data);
            if (sHandlers.TryGetValue(k, out del))
            {
                del += handler;
                sHandlers[k] = del;
            }
            else
            {
                sHandlers.Add(k, handler);
                Core.RegisterForEvent(idEvent, data);
            }
        }

        public static void Unsignup(int idEvent, string data, DMSEventHandler handler)
        {
            DMSEventHandler del;
            EventKey k = new EventKey(idEvent, data);
            if (sHandlers.TryGetValue(k, out del))
            {
                // Removing the last handler leaves the chain null, and the key is then
                // unregistered on the server and removed locally.
                del -= handler;
                if (del == null)
                {
                    Core.UnregisterForEvent(idEvent, data);
                    sHandlers.Remove(k);
                }
                else
                    sHandlers[k] = del;
            }
        }

        public static void FireEvent(int id, string fmt, params object[] args)
        {
            // The payload text is formatted here; the typed helpers below prefix it with an action
            // code.
            Core.FireEvent(id, string.Format(fmt, args));
        }

        public static void FireCreate<T>(int eventid, T idObj)
        {
            FireEvent(eventid, "1,{0}", idObj);
        }

        public static void FirePropertyChanged<T>(int eventid, T idObj, string strProp)
        {
            // Arguments are placed as "4,<property><id>": property "Name" and ID 12 give
            // "4,Name12".
            FireEvent(eventid, "4,{1}{0}", idObj, strProp);
        }

        public static void FireDelete<T>(int eventid, T idObj)
        {
            FireEvent(eventid, "3,{0}", idObj);
        }

        public static void FireDeleteAll(int eventid)
        {
            FireEvent(eventid, "2");
        }

        /// <summary>
        /// Calls every handler whose event ID matches and whose filter is null or a prefix of the
        /// payload, so a filter "3," receives only payloads starting with "3,".
        /// </summary>
        public static void EventReceived(int idEvent, string data)
        {
            foreach (KeyValuePair<EventKey, DMSEventHandler> kvp in sHandlers)
            {
                EventKey k = kvp.Key;
                if (k.midEvent == idEvent && (k.mFilter == null || data.StartsWith(k.mFilter)))
                {
                    kvp.Value(idEvent, data);
                }
            }
        }
        #region Cache 
        private static IDMSCache sCache = null;

        public static IDMSCache Cache
        {
            get
            {
                // While the cache is unset or still the default DMSCache, the InitializeCache
                // callback is asked again on each access. A callback registered after the first
                // access can therefore still replace the default.
                if (sCache == null || sCache is DMSCache)
                {
                    if (DMSCallbacks.InitializeCache != null)
                        sCache = DMSCallbacks.InitializeCache();
                    if (sCache == null)
                        sCache = new DMSCache();
                }
                return sCache;
            }
        }
        #endregion
        #endregion
    }
}
