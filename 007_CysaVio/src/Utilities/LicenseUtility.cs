/*
 * Loads license terms into static fields and checks them. LoadLicenseFile and
 * LoadLicenseFromBase64 decrypt the license with a password obtained through MCryptoUtils and pass
 * the text to LoadLicense, which parses key=value lines into the LIC_ fields. They then wipe the
 * password from memory. CheckLorraniaDocsLicense and CheckLicenseLimit read those fields, so a
 * load must run first; until then the default values fail the project check and leave the limits
 * off. RegisterOrgOnline opens a registration page with the admin user's details in the query
 * string.
 */
using System;
using System.IO;
using System.Globalization;
using PriveVik;
using MelnoDex;
using CysaVio.Configuration;
using MelnoDex.Configuration;
using CysaVio.Enum;
using System.Windows;

namespace CysaVio.Utilities
{
    public class LicenseUtility
    {
        //verification info
        public const int CODE_MIEDOCS = 1;

        /// <summary>
        /// Stays -1 until a license is loaded, which never equals CODE_MIEDOCS, so
        /// CheckLorraniaDocsLicense rejects an unloaded license.
        /// </summary>
        public static int LIC_PROJECT = -1;
        //License File Constants
        public static double LIC_VERSION = -1;
        public static string LIC_CUSTOMER = "";
        public static string LIC_ADMIN_EMAIL = "";
        public static string LIC_REG_DATE = "";
        public static string LIC_EXP_DATE = "";
        /// <summary>
        /// CheckLimit treats a limit of 0 or less as no limit, and 0 is the default before loading.
        /// </summary>
        public static int LIC_FILES_LIMIT = 0;
        public static int LIC_USERS_LIMIT = 0;
        public static int LIC_TRIAL_DAYS = 0;
        public static string LIC_FILE_NAME = "mieuserlib.dll";

        public const string MSG_OVER_FILES_LIMIT = "Files Limit exceeded! \nPlease contact LORRANIA Solutions to upgrade your subscription. Thanks.";
        public const string MSG_OVER_USERS_LIMIT = "Users Limit exceeded! \nPlease contact LORRANIA Solutions to upgrade your subscription. Thanks.";

        public static string LoadLicense(string licContent)
        {
            // Returns "" on success or an error text. Text without "License" anywhere in it is
            // rejected before parsing.
            if (licContent.IndexOf("License") < 0) return "Invalid License data!";

            // Newlines become '=' and a trailing '=' is added, so the split alternates key and
            // value tokens. For example, "License_Project=1" and "License_Files=500" on two lines
            // give License_Project, 1, License_Files, 500 and an empty last token.
            licContent = licContent.Replace("\n", "=") + "=";
            string[] lines = licContent.Split('=');
            // Every token, value tokens included, is tested as a key with the next token as its
            // value. The first substring found in the order below wins, and Trim removes a
            // trailing carriage return left by CRLF text.
            for (int i = 0; i < lines.Length - 1; i++)
            {
                string val = lines[i + 1].Trim();

                // int.Parse and double.Parse throw on a malformed number, and the exception
                // propagates out of LoadLicense. The version uses the invariant culture, so "1.5"
                // parses the same on every locale.
                if (lines[i].IndexOf("_Project") >= 0) LIC_PROJECT = int.Parse(val);
                else
                    if (lines[i].IndexOf("_Version") >= 0) LIC_VERSION = double.Parse(val, CultureInfo.InvariantCulture);
                    else
                        if (lines[i].IndexOf("_Customer") >= 0) LIC_CUSTOMER = val;
                        else
                            if (lines[i].IndexOf("_AdminEmail") >= 0) LIC_ADMIN_EMAIL = val;
                            else
                                if (lines[i].IndexOf("_RegistrationDate") >= 0) LIC_REG_DATE = val;
                                else
                                    if (lines[i].IndexOf("_Files") >= 0) LIC_FILES_LIMIT = int.Parse(val);
                                    else
                                        if (lines[i].IndexOf("_Users") >= 0) LIC_USERS_LIMIT = int.Parse(val);
                                        else
                                            if (lines[i].IndexOf("_TrialDays") >= 0) LIC_TRIAL_DAYS = int.Parse(val);
            }
            
            return "";
        }        

        public static string LoadLicenseFromBase64(string base64Str)
        {
            string rtValue = "";
            string pwd = PriveVik.MCryptoUtils.Decrypt(PriveVik.MCryptoUtils.DecodeFrom64("<ENCRYPTED_LICENSE_PASSWORD>"), "<LICENSE_PASSWORD_KEY>");
            // The password string is pinned so the garbage collector cannot move it before its
            // characters are overwritten.
            System.Runtime.InteropServices.GCHandle pinnedPwd = System.Runtime.InteropServices.GCHandle.Alloc(pwd, System.Runtime.InteropServices.GCHandleType.Pinned);    

            string licContent = MCryptoUtils.DecryptBase64ToString(base64Str, pwd);            
            // The result is held in rtValue so the password can be wiped before returning. The
            // wipe covers pwd.Length * 2 bytes because each .NET char is two bytes.
            rtValue = LoadLicense(licContent);

            /* zero out the buffer containing the password, just in case */
            MCryptoUtils.ZeroMemory(pinnedPwd.AddrOfPinnedObject(), pwd.Length * 2);            

            return rtValue;
        }

        public static string LoadLicenseFile(string licFilePath)
        {
            string rtValue = "";                   
            // A missing file returns a message instead of throwing.
            if (!File.Exists(licFilePath)) return "License file not found!";

            string pwd = PriveVik.MCryptoUtils.Decrypt(PriveVik.MCryptoUtils.DecodeFrom64("<ENCRYPTED_LICENSE_PASSWORD>"), "<LICENSE_PASSWORD_KEY>");
            System.Runtime.InteropServices.GCHandle pinnedPwd = System.Runtime.InteropServices.GCHandle.Alloc(pwd, System.Runtime.InteropServices.GCHandleType.Pinned);            
            
            string licContent = MCryptoUtils.DecryptFileToString(licFilePath, pwd);            
            rtValue = LoadLicense(licContent);
            
            /* zero out the buffer containing the password, just in case */
            MCryptoUtils.ZeroMemory(pinnedPwd.AddrOfPinnedObject(), pwd.Length * 2);

            return rtValue;
        }

        public static string CheckLorraniaDocsLicense()
        {                        
            // Both checks must pass for "" to be returned; a license with _Project 2 is rejected
            // whatever its version.
            if (LIC_PROJECT != CODE_MIEDOCS) return "License File is not for this program.";
            if (LIC_VERSION < LorraniaDocsConstants.LORRANIA_DOCS_REQUIRED_LIC_VER)
                return "License File's Version (" + LIC_VERSION + ") is old.\nPlease renew your license. (current version is: " + LorraniaDocsConstants.CLIENT_VERSION + ")";
            return "";
        }
                
        /// <summary>
        /// Limit types other than Files and Users always pass.
        /// </summary>
        public static bool CheckLicenseLimit(LimitType type, long currentTotal)
        {
            switch (type)
            {
                case LimitType.Files:
                    return CheckLimit(LIC_FILES_LIMIT, currentTotal, MSG_OVER_FILES_LIMIT);
                case LimitType.Users:
                    return CheckLimit(LIC_USERS_LIMIT, currentTotal, MSG_OVER_USERS_LIMIT);
            }

            return true;//default pass
        }

        public static bool CheckLimit(int limit, long currentTotal, string msg)
        {            
            // A total equal to the limit still passes: with limit 100, a total of 100 is allowed
            // and 101 warns and returns false.
            if (limit > 0 && currentTotal > limit)
            {                                
                // This is the WPF MessageBox from System.Windows, not the Windows Forms one used
                // in the other files.
                MessageBox.Show(msg + "\n\nLimit = " + limit, "Error", MessageBoxButton.OK, MessageBoxImage.Warning);                
                return false;
            }
            return true;
        }

        public static void RegisterOrgOnline(User adminUser, string createDate, int addfileslimit, int addUserLimit)
        {
            string url = LorraniaDocsConstants.URL_REGISTER;
            url += "?company=" + adminUser.GetOrganiaztion().Name;
            url += "&name=" + adminUser.FirstName + " " + adminUser.LastName;
            url += "&email=" + adminUser.Email;
            url += "&phone=" + adminUser.Phone1;
            url += "&date=" + createDate;
            url += "&product=" + LorraniaDocsConstants.CurrentApplication.GetStringValue();
            url += "&addfileslimit=" + addfileslimit;
            url += "&adduserslimit=" + addUserLimit;

            // With throwException false, OpenFileWith hands the URL to the shell, which opens it
            // in the default browser; a failure only shows an information box.
            FileUtil.OpenFileWith(url, false);
        }
    }
}
