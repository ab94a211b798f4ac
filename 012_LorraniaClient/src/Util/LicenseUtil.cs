/*
 * Static helpers for product license keys and a register of concurrent user sessions. License keys
 * are held on the first ZalteVexData record, and the register is held encrypted in the CU field of
 * the first ZalteVexStatus record. Each register operation loads that field, decrypts it and
 * splits it on "~~" into entries of the form id||ip||time||status, then drops entries older than
 * USER_TIMEOUT minutes. Write operations then rebuild the string, encrypt it and save it back.
 * CheckConcurrentUsersLimit registers or refreshes the current user and refuses when the limit is
 * full, RemoveUserFromConcurrentUserList removes the cached current user, and CheckItemLimit
 * dispatches item limits per project.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Collections.Generic;
using Lorrania.Services;
using Lorrania.Services.Cache;
using Lorrania.Services.Maintenance.ServiceImpl;
using Lorrania.Services.Maintenance.Service;
using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;
using Lorrania.Resources;
using PriveVik;

namespace Lorrania.Client.Util
{
    /// <summary>
    /// This class is to contain the utility methods to 
    /// deal with License issue for the Quoteit product.
    /// </summary>
    public class LicenseUtil
    {

        // Session timeout in minutes.
        public const int USER_TIMEOUT = 30;
        /// <summary>
        /// Separates the fields inside one session entry; whole entries are separated by "~~".
        /// </summary>
        public const string SEP = "||";

        /// <summary>
        /// Load ZalteVexData
        /// </summary>
        public static ZalteVexData LoadZalteVexData()
        {
            // Any exception, including a failed lookup, yields null, so callers must handle a null
            // result.
            try
            {
                ZalteVexDataManager systemDataManager = (ZalteVexDataManager)ManagerFactory.GetInstance().GetManager<IZalteVexDataManager>();
                return systemDataManager.FindFirst();
            }
            catch
            {
                // just return null
                return null;
            }
        }

        /// <summary>
        /// Update License Keys.
        /// </summary>
        public static string UpdateLicenseKey(LicenseProduct licProduct, string newLic)
        {

            ZalteVexDataManager systemDataManager = (ZalteVexDataManager)ManagerFactory.GetInstance().GetManager<IZalteVexDataManager>();
            // Marks the record changed and replaces only the key field for the given product; an
            // unlisted product saves the record with no key altered.
            ZalteVexData zalteVexData = systemDataManager.FindFirst();
            zalteVexData.IsChanged = true;
            switch (licProduct)
            {
                case LicenseProduct.LORRANIAQuoteIt:
                    zalteVexData.KQ = newLic;
                    break;
                case LicenseProduct.LORRANIAMaintenance:
                    zalteVexData.KM = newLic;
                    break;
                case LicenseProduct.DrameTec:
                    zalteVexData.KT = newLic;
                    break;
                default:
                    break;
            }
            string ret = systemDataManager.Save(zalteVexData);
            return ret;
        }


        public static void ResetToFreeLicense(LicenseProduct licProduct, string strDefaultLic)
        {
            string ret = UpdateLicenseKey(licProduct, strDefaultLic);
            // A non-empty string from Save is treated as failure, and an empty one as success.
            if (ret.Length > 0)
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("License", "DefaultLicenseDataResetError"));
            }
            else
            {
                UIManager.UIManager.ShowInformationMessageBox(LorraniaGUILanguage.GetGUIText("License", "DefaultLicenseDataReset"));
            }
        }

        /// <summary>
        /// Load Lorrania System Status object.
        /// </summary>
        public static ZalteVexStatus LoadZalteVexStatus()
        {
            ZalteVexStatusManager systemStatusManager = (ZalteVexStatusManager)ManagerFactory.GetInstance().GetManager<IZalteVexStatusManager>();
            return systemStatusManager.FindFirst();
        }

        public static string UpdateZalteVexStatusCU(string newCUString)
        {
            ZalteVexStatusManager systemStatusManager = (ZalteVexStatusManager)ManagerFactory.GetInstance().GetManager<IZalteVexStatusManager>();
            ZalteVexStatus zalteVexStatus = systemStatusManager.FindFirst();

            zalteVexStatus.IsChanged = true;
            // Replaces the whole CU field; callers pass text that is already encrypted and Base64
            // encoded.
            zalteVexStatus.CU = newCUString;
            return systemStatusManager.Save(zalteVexStatus);
        }
        

        /// <summary>
        /// Decrypt basse64 encrypted string
        /// </summary>
        public static string DecryptBase64EncryptedStr(string base64EncryptedStr)
        {
            string key = MCryptoUtils.DecodeFrom64("<ENCODED_KEY_PLACEHOLDER>");
            key = MCryptoUtils.Decrypt(key, "<KEY_PASSWORD_PLACEHOLDER>");
            
            // Pins the key string so its memory can be cleared after use. ZeroMemory covers
            // key.Length * 2 bytes because .NET strings are UTF-16: a 16-character key spans 32
            // bytes.
            System.Runtime.InteropServices.GCHandle pinArray = System.Runtime.InteropServices.GCHandle.Alloc(key, System.Runtime.InteropServices.GCHandleType.Pinned);

            string retVal = MCryptoUtils.DecryptBase64ToString(base64EncryptedStr, key);
            MCryptoUtils.ZeroMemory(pinArray.AddrOfPinnedObject(), key.Length * 2);


            return retVal;
        }

        /// <summary>
        /// Keeps entries whose third field, the timestamp, lies within USER_TIMEOUT minutes of now.
        /// For an entry stamped 10:00, a check at 10:25 gives 25 and keeps it, while a check at
        /// 10:31 gives 31 and drops it. An entry with fewer than three fields or an unparsable date
        /// ends the loop in the empty catch, so only the entries kept before it are returned.
        /// </summary>
        public static string[] CleanUpCUArray(string[] arr)
        {
            List<string> arrList = new List<string>();
            try
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    string userSession = arr[i];
                    string[] strParsedArr = userSession.Split(new string[] { SEP }, StringSplitOptions.RemoveEmptyEntries);

                    // Parsed with the current culture, matching dt.ToString() when entries are
                    // written.
                    DateTime dt = DateTime.Parse(strParsedArr[2]);
                    double span = (DateTime.Now - dt).TotalMinutes;

                    if (span <= USER_TIMEOUT)
                    {
                        arrList.Add(userSession);
                    }
                }
            }
            catch { }
            return arrList.ToArray();
        }

        /// <summary>
        /// Load CUs Array and clear up dead connection
        /// </summary>
        public static string[] LoadAndCleanupCUArray()
        {
            //load and check system status
            ZalteVexStatus sysStatus = LicenseUtil.LoadZalteVexStatus();

            // A null or empty field means no sessions are registered.
            if (sysStatus.CU == null || sysStatus.CU.Equals(""))
            {
                return new string[0];
            }
            else
            {
                string decryptStrCU = LicenseUtil.DecryptBase64EncryptedStr(sysStatus.CU);
                // A decryption result containing "ERROR" in any letter case is discarded, so the
                // register then reads as empty.
                if (decryptStrCU.ToUpper().IndexOf("ERROR") >= 0)
                {
                    decryptStrCU = "";
                }

                // parse back to decrypted strings
                string[] arr = decryptStrCU.Split(new string[] { "~~" }, StringSplitOptions.RemoveEmptyEntries);
                return LicenseUtil.CleanUpCUArray(arr);
            }

        }

        /// <summary>
        /// Get number of concurrent users
        /// </summary>
        public static int GetConcurrentUsersNumber()
        {
            string[] arr = LicenseUtil.LoadAndCleanupCUArray();
            return arr.Length;
        }

        public static bool CheckUserExistInCU(string[] arrCU, int userId)
        {
            for (int i = 0; i < arrCU.Length; i++)
            {
                // Matches "id||" only at the very start, so user 1 does not match an entry
                // beginning "12||".
                if (arrCU[i].IndexOf(userId + LicenseUtil.SEP) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public static LicenseFuncResult AddZalteVexStatusCUInfo(int userId, string ip, DateTime dt, ConcurrentUserStatus status, double limit)
        {

            // The status is stored as its enum integer, and the time is written with the current
            // culture's default format.
            string strUser = userId + LicenseUtil.SEP + ip + LicenseUtil.SEP + dt.ToString() + LicenseUtil.SEP + (int)status;

            // check license
            string[] arr = LoadAndCleanupCUArray();

            // if limit <= 0 then skip check, else check the limit for the users becoming active
            bool bExist = CheckUserExistInCU(arr, userId);
            // A limit of zero or less turns the check off. A user who already has a live entry is
            // always let back in. With a limit of 5 and 5 live entries, a new user is refused,
            // while one of the five only gets their entry refreshed.
            if (limit > 0 && !bExist && (arr.Length >= limit))
            {
                return LicenseFuncResult.ConcurrentUsersExceeded;
            }

            string cuNew = "";
            int i;
            // Copies each live entry, replacing the user's own entry with the new one so its
            // timestamp is refreshed.
            for (i = 0; i < arr.Length; i++)
            {
                if (arr[i].IndexOf(userId + LicenseUtil.SEP) == 0)
                {  // find it, replace it
                    cuNew += strUser + "~~";
                }
                else
                {
                    cuNew += arr[i] + "~~";
                }
            }
            if (!bExist)
            {
                // A user without an entry is appended at the end.
                cuNew += strUser + LicenseUtil.SEP;
            }

            // encrypt and update data
            string strKey = MCryptoUtils.DecodeFrom64("<ENCODED_KEY_PLACEHOLDER>");
            strKey = MCryptoUtils.Decrypt(strKey, "<KEY_PASSWORD_PLACEHOLDER>");
            // Entries that timed out were removed during loading and are not written back, so
            // every write also prunes stale sessions.
            UpdateZalteVexStatusCU(MCryptoUtils.EncryptAndBase64(cuNew, strKey));
            return LicenseFuncResult.NoError;
        }

        /// <summary>
        /// Rewrites the register without the user's entries; an empty register returns without
        /// writing anything.
        /// </summary>
        public static LicenseFuncResult RemoveZalteVexStatusCUInfo(int userId)
        {

            // check license
            string[] arr = LoadAndCleanupCUArray();

            if (arr.Length == 0)
            {
                return LicenseFuncResult.NoError;
            }

            string cuNew = "";
            int i;
            for (i = 0; i < arr.Length; i++)
            {
                if (arr[i].IndexOf(userId + LicenseUtil.SEP) != 0)
                {
                    cuNew += arr[i] + "~~";
                }
            }

            // encrypt and update data
            string strKey = MCryptoUtils.DecodeFrom64("<ENCODED_KEY_PLACEHOLDER>");
            strKey = MCryptoUtils.Decrypt(strKey, "<KEY_PASSWORD_PLACEHOLDER>");
            UpdateZalteVexStatusCU(MCryptoUtils.EncryptAndBase64(cuNew, strKey));
            return LicenseFuncResult.NoError;
        }

        /// <summary>
        /// Returns NoError only when the user has an entry that has not timed out.
        /// </summary>
        public static LicenseFuncResult CheckConcurrentUserStatus(int userId)
        {
            //load and check system status
            string[] arr = LicenseUtil.LoadAndCleanupCUArray();

            if (arr.Length == 0)
            {
                return LicenseFuncResult.UserSessionNotFound;
            }

            bool bExist = CheckUserExistInCU(arr, userId);

            if (!bExist)
            {
                return LicenseFuncResult.UserSessionNotFound;
            }

            return LicenseFuncResult.NoError;
        }

        public static List<int> GetConcurrentUserIdsList()
        {
            List<int> cuIdsList = new List<int>();

            //load and check system status
            string[] arr = LicenseUtil.LoadAndCleanupCUArray();

            if (arr.Length == 0)
            {
                return cuIdsList;
            }

            for (int i = 0; i < arr.Length; i++)
			{
                string userSession = arr[i];
                string[] strParsedArr = userSession.Split(new string[] { LicenseUtil.SEP }, StringSplitOptions.RemoveEmptyEntries);
                // The first field of each entry is the user id.
                cuIdsList.Add(int.Parse(strParsedArr[0]));
			}
            return cuIdsList;

        }
        /// <summary>
        /// Entrance method for clients to exam license and write right entry in file.
        /// </summary>
        public static bool CheckConcurrentUsersLimit(int userId, double limit)
        {
            //get ip address
            string ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();

            // Uses the first address the host name resolves to and the current time, so each
            // successful call keeps the session alive for another USER_TIMEOUT minutes.
            LicenseFuncResult ret = LicenseUtil.AddZalteVexStatusCUInfo(userId, ip, DateTime.Now, ConcurrentUserStatus.Active, limit);
            // Only the exceeded result blocks the user; every other result lets them through.
            if (limit > 0 && ret == LicenseFuncResult.ConcurrentUsersExceeded)
            {
                System.Windows.MessageBox.Show("Concurrent Users limit exceeded! \nPlease upgrade your license. Thanks.", "Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Remove user from concurrent user list
        /// </summary>
        public static void RemoveUserFromConcurrentUserList()
        {
            // get current user
            if (CachedData.CurrentUserContext != null && CachedData.CurrentUserContext.CurrentUser != null)
            {
                // Does nothing when no user is cached.
                User currentUser = CachedData.CurrentUserContext.CurrentUser;
                LicenseUtil.RemoveZalteVexStatusCUInfo(currentUser.Id);
            }
        }

        /// <summary>
        /// Project 1 uses the LicenseTrak limit and project 2 the LicenseQuoteIt limit; any other
        /// value allows the item.
        /// </summary>
        public static bool CheckItemLimit(int project, int currentTotal) 
        {
            switch (project)
            {
                case 1:
                    return LicenseTrak.CheckItemLimit(currentTotal);
                case 2:
                    return LicenseQuoteIt.CheckItemLimit(currentTotal);
                default:
                    return true;
            }
        }
    }
}
