/*
 * Decrypts a stored base64 license, parses its name/value text into public static fields, and
 * turns the parsed license type into an item cap. CheckItemLimit drives the chain:
 * ReloadTrakLicense reads the stored data, LoadLicenseKey decrypts it, LoadLicenseContent parses
 * it, and GetItemLimit maps the type to a limit. Every result is shared through static fields, so
 * any field a parse does not set keeps its earlier value.
 */
namespace Lorrania.Client.Util
{
    using Lorrania.BusinessObjects;
    using PriveVik;
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    public class LicenseTrak
    {
        public static double EXP_HOURS = 72.0;
        public static double LIC_VERSION = -1.0;
        public static string LIC_CUSTOMER = "";
        public const string LIC_TRAK_DEFAULT = "YOUR_DEFAULT_LICENSE_KEY";
        
        public static DateTime LIC_DT_CREATED = DateTime.Now;

        /// <summary>
        /// Defaults to 0, so GetItemLimit gives 500 until a license sets another type.
        /// </summary>
        public static int LIC_TRAK_TYPE = 0;
        public static int LIC_TRAK_CONCURRENT_USERS = 1;
        public static int LIC_TRAK_KIOSK = 0;

        public static string LoadLicenseContent(string licContent)
        {
            if (licContent.IndexOf("License") < 0) { return "Error: Invalid License data!"; }

            // Turning newlines into '=' and appending one makes the text alternate name and value
            // tokens: "A_Version=2\nB_Customer=X" becomes A_Version, 2, B_Customer, X, "". Each
            // token is matched as a name and the next one is read as its value.
            licContent = licContent.Replace("\n", "=") + "=";
            string[] lns = licContent.Split('=');
            for (int i = 0; i < lns.Length - 1; i++)
            {
                string vvs = lns[i + 1].Trim();

                if (lns[i].IndexOf("_Version") >= 0)
                {
                    // Parse calls throw on bad values instead of returning an error string.
                    LIC_VERSION = double.Parse(vvs, CultureInfo.InvariantCulture);
                }
                else if (lns[i].IndexOf("_Customer") >= 0)
                {
                    LIC_CUSTOMER = vvs;
                }
                else if (lns[i].IndexOf("_KeyCreationDateTime") >= 0)
                {
                    // The value must match "yyyy-MM-dd HH:mm" exactly, or ParseExact throws.
                    LIC_DT_CREATED = DateTime.ParseExact(vvs, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                }
                else if (lns[i].IndexOf("_DrameTecLicenseType") >= 0)
                {
                    LIC_TRAK_TYPE = int.Parse(vvs);
                }
                else if (lns[i].IndexOf("_DrameTecConcurrentUsers") >= 0)
                {
                    LIC_TRAK_CONCURRENT_USERS = int.Parse(vvs);
                }
                else if (lns[i].IndexOf("_DrameTecKiosk") >= 0)
                {
                    LIC_TRAK_KIOSK = int.Parse(vvs);
                }
            }
            return "";
        }

        public static string LoadLicenseKey(string base64Str)
        {
            string decLnc = "";

            string key = MCryptoUtils.Decrypt(MCryptoUtils.DecodeFrom64("YOUR_ENCRYPTED_LICENSE_KEY_BASE64"), "YOUR_LICENSE_KEY_PASSPHRASE");

            // Pinning keeps the string in place so that ZeroMemory clears its real buffer; the
            // length is doubled because .NET chars are two bytes each.
            GCHandle gch = GCHandle.Alloc(key, GCHandleType.Pinned);

            string licContent = MCryptoUtils.DecryptBase64ToString(base64Str, key);
            decLnc = LoadLicenseContent(licContent);
            MCryptoUtils.ZeroMemory(gch.AddrOfPinnedObject(), key.Length * 2);
            gch.Free();

            return decLnc;
        }

        public static bool ReloadTrakLicense()
        {
            ZalteVexData msd = LicenseUtil.LoadZalteVexData();
            if (msd == null) { return false; }
            if (msd.KT == null || msd.KT.Equals("")) { return false; }
            string rc = LoadLicenseKey(msd.KT);
            // A result that contains "error" in any case counts as failure, and an empty string
            // counts as success.
            if (rc.ToUpper().IndexOf("ERROR") >= 0) { return false; }
            return true;
        }

        public static int GetItemLimit(int licenseType)
        {
            int trak_limit = 0;
            switch (licenseType)
            {
                case 0:
                    trak_limit = 500;
                    break;
                case 1:
                    trak_limit = 20000;
                    break;
                case 2:
                    trak_limit = 50000;
                    break;
                case 3:
                    trak_limit = int.MaxValue;
                    break;
                // An unknown type keeps the limit at 0, so every count fails CheckItemLimit.
                default:
                    break;
            }
            return trak_limit;
        }

        public static bool CheckItemLimit(int currentTotalItems)
        {
            // The reload result is ignored, so a failed reload leaves the previous LIC_TRAK_TYPE
            // in use.
            ReloadTrakLicense();
            int trak_limit = GetItemLimit(LIC_TRAK_TYPE);
            // The comparison is inclusive: with type 1, a count of 20000 already shows the message
            // and returns false.
            if (currentTotalItems >= trak_limit) { Lorrania.Client.UIManager.UIManager.ShowErrorMessageBox("Item Limit exceeded! Current limit: " + trak_limit + "\nPlease upgrade your License."); return false; }
            return true;
        }
    }
}
