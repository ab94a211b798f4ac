/*
 * Parses a decrypted license text into static fields and uses the parsed license type to cap the
 * number of items. LoadLicenseKey decrypts a stored key with a key derived from embedded values
 * and passes the text to LoadLicenseContent, which overwrites the static fields.
 * ReloadQuoteItLicense fetches the stored key and runs that path. CheckItemLimit calls it before
 * every check, so limits follow the last successful load or the field defaults.
 */
using System;
using System.Globalization;
using System.Windows;

using PriveVik;

using Lorrania.BusinessObjects;
using Lorrania.Client.UIManager;

namespace Lorrania.Client.Util
{
    public class LicenseQuoteIt
    {
        public const string LIC_QUOTEIT_DEFAULT = "bFIz494BQ2Y10+y3IcC1tFX47gur+GzyrcsevEKyuR8aZtx0p1OfMt7Tbt6/FLXzUvKMwqXZF9NhQKSEocp/cNrEaILJEVNJj39vLUnFb/+qr6g8o4VWNFjH0Dpk5iumpbBhOlh01ck0GrCc56TpMajtOofiKu2JRUThxmAUZnyyXOLd7maO+rTd1cW2KvTK9DIU3rSy2F0=";

        public static double EXP_HOURS = 72;

        /// <summary>
        /// These fields keep their defaults until a license text is parsed. LIC_DT_CREATED starts
        /// as the time the class was initialised.
        /// </summary>
        public static double LIC_VERSION = -1;
        public static string LIC_CUSTOMER = "";
        public static DateTime LIC_DT_CREATED = DateTime.Now;

        public static int LIC_QUOTEIT_CONCURRENT_USERS = 1;
        public static int LIC_QUOTEIT_TYPE = 0;

        /// <summary>
        /// Returns an empty string on success, or an error string if the text lacks the
        /// case-sensitive word License. Parse failures throw instead of returning a message.
        /// </summary>
        public static string LoadLicenseContent(string licContent)
        {
            if (licContent.IndexOf("License") < 0)
            {
                return "Error: Invalid License data!";
            }


            // Turning newlines into '=' and appending one more gives a flat list of alternating
            // keys and values. Example: 'A_Version=2\nA_Customer=X' becomes [A_Version, 2,
            // A_Customer, X, empty], and each token is tested with the next one as its value. Keys
            // match by substring, and a value that contains '=' is split.
            licContent = licContent.Replace("\n", "=") + "=";
            string[] PropVals = licContent.Split(new char[] { '=' });
            for (int i = 0; i < PropVals.Length - 1; i++)
            {
                string stupperValue = PropVals[i + 1].Trim();
                if (PropVals[i].IndexOf("_Version") >= 0)
                {
                    LIC_VERSION = Double.Parse(stupperValue, CultureInfo.InvariantCulture);
                }
                else if (PropVals[i].IndexOf("_Customer") >= 0)
                {
                    LIC_CUSTOMER = stupperValue;
                }
                else if (PropVals[i].IndexOf("_KeyCreationDateTime") >= 0)
                {                    
                    // The creation time must be exactly yyyy-MM-dd HH:mm, or ParseExact throws.
                    LIC_DT_CREATED = DateTime.ParseExact(stupperValue,"yyyy-MM-dd HH:mm",CultureInfo.InvariantCulture);
                }
                else if (PropVals[i].IndexOf("_LORRANIAQuoteItConcurrentUsers") >= 0)
                {
                    // Int32.Parse here uses the current culture, unlike the invariant-culture
                    // version parse.
                    LIC_QUOTEIT_CONCURRENT_USERS = Int32.Parse(stupperValue);
                }
                else if (PropVals[i].IndexOf("_LORRANIAQuoteItLicenseType") >= 0)
                {
                    LIC_QUOTEIT_TYPE = Int32.Parse(stupperValue);
                }
            }

            return "";
        }

        public static string LoadLicenseKey(string base64Str)
        {
            string result = "";

            string str = MCryptoUtils.Decrypt(MCryptoUtils.DecodeFrom64("M0lxd0VWZ1lKZXQ5UDJoMXlOL2lWYmZoWG93L2JKSzZCZEVEeVB0eE9oWT0="), "www.sample-solutions.example");
            // The key string is pinned so its address stays fixed until its characters are
            // overwritten below. Length * 2 covers its UTF-16 characters.
            System.Runtime.InteropServices.GCHandle strHandle = System.Runtime.InteropServices.GCHandle.Alloc(str, System.Runtime.InteropServices.GCHandleType.Pinned);
            string decryptContent = MCryptoUtils.DecryptBase64ToString(base64Str, str);

            result = LoadLicenseContent(decryptContent);

            MCryptoUtils.ZeroMemory(strHandle.AddrOfPinnedObject(), str.Length * 2);

            return result;
        }

        public static bool ReloadQuoteItLicense()
        {
            ZalteVexData msd = LicenseUtil.LoadZalteVexData();
            if (msd == null)
            {
                return false;
            }
            if (msd.KQ == null || msd.KQ.Equals(""))
            {
                return false;
            }

            string licContent = LoadLicenseKey(msd.KQ);
            // Any message containing ERROR, in any case, counts as a failed load. A successful
            // load also leaves the parsed values in the static fields.
            if (licContent.ToUpper().IndexOf("ERROR") >= 0)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Maps license types 0 to 3 to item caps, with type 3 unlimited. Any other type gives 0,
        /// so every count fails CheckItemLimit.
        /// </summary>
        public static int GetItemLimit(int licenseType)
        {
            int ItemLimit = 0;

            switch (licenseType)
            {
                case 0: 
                    ItemLimit = 500;
                    break;
                case 1: 
                    ItemLimit = 20000;
                    break;
                case 2: 
                    ItemLimit = 50000;
                    break;
                case 3: 
                    ItemLimit = Int32.MaxValue;
                    break;
                default:
                    break;
            }

            return ItemLimit;
        }

        public static bool CheckItemLimit(int currentTotalItems)
        {
            // The reload result is ignored, so a failed load leaves the previous or default type
            // in place. The default type 0 allows 500 items.
            ReloadQuoteItLicense();
            int ItemLimit = GetItemLimit(LIC_QUOTEIT_TYPE);
            // The >= comparison blocks at the cap itself: with type 0, 499 items pass and 500
            // fail.
            if (currentTotalItems >= ItemLimit)
            {
                UIManager.UIManager.ShowErrorMessageBox("Item Limit exceeded! Current limit: " + ItemLimit + "\nPlease upgrade your License.");
                return false;
            }
            return true;
        }
    }
}
