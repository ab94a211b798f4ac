/*
 * Decrypts a license key and parses its key=value lines into public static fields describing the
 * maintenance license: version, customer, creation time, type, machine and concurrent user limits,
 * and added modules. ReloadMaintenanceLicense drives the flow: it loads stored data through
 * LicenseUtil and passes its KM value to LoadLicenseKey, which decrypts it and hands the text to
 * LoadLicenseContent. Results are strings, and any result containing "error" in any letter case
 * counts as failure. The fields are never reset, so a key missing from a later license leaves the
 * earlier or default value in place.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Lorrania.BusinessObjects;
using PriveVik;

namespace Lorrania.Client.Util
{
    public class LicenseMaintenance
    {
        #region Constant

        public const string LIC_MAINTENANCE_DEFAULT="bFIz494BQ2Y10+y3IcC1tFX47gur+GzyrcsevEKyuR8aZtx0p1OfMt7Tbt6/FLXzUvKMwqXZF9NhQKSEocp/cNrEaILJEVNJj39vLUnFb/+qr6g8o4VWNHxiX2+vjHrdHm+/OmXiO7YzsnBXCZejJZg/o6OB3xYqsHepf/m2CB+KdDIPQVQHgxSsrFf7DRXLUX9s/AY8rlCklWZYg5QbfIgmYtq3aB610+70iliFl8dfRMWZluneT+eR6suasGvSwKYxOumLVD+Gy2JsAvjEzO2hexdT1cRtIzXeshDQ7nAq2cRClU1eAfJgxwKwYDZd50SAbHjb2uMPNBAONdiSgycLiMtfo5fFmSgYANYDAjFfCDafl8kwUn5QbupuWkPvkgrRy3rIvtwHW5QbIJdnYldgY7SvupgXRw1jWiJ6EkUtwSVjOI7kWQ==";
        
        public static double EXP_HOURS = 72;
        #endregion

        #region Public Properties

        
        //For maintenance 
        public static double LIC_VERSION = -1;
        /// <summary>
        /// Defaults that stay in effect for every key the license text does not contain; a parse
        /// overwrites only the fields whose keys appear.
        /// </summary>
        public static String LIC_CUSTOMER = "";
        public static DateTime LIC_DT_CREATED = DateTime.Now;
        public static int LIC_MAINTENANCE_MACHINES = 10;
        public static int LIC_MAINTENANCE_TYPE = 0;
        public static int LIC_MAINTENANCE_CONCURRENT_USERS = 1;
        public static int LIC_MAINTENANCE_ADDED_INVENTORY = 0; //+Inventory
        public static int LIC_MAINTENANCE_ADDED_PO = 0; //+PO
        public static int LIC_MAINTENANCE_ADDED_FIXED_ASSET = 0; //+Fixed Asset
        public static int LIC_MAINTENANCE_ADDED_DATA_COLLECTION = 0; //+Data collection

        #endregion

        #region License Parsing
        /// <summary>
        /// Returns an error string when the text lacks "License", otherwise an empty string. A
        /// badly formed number or date does not produce an error string; the parse call throws
        /// FormatException instead.
        /// </summary>
        public static String LoadLicenseContent(String licContent)
        {
            if (licContent.IndexOf("License") < 0)
            {
                return "Error: Invalid License data!";
            }

            // Newlines become '=' and a trailing '=' is added, so splitting yields alternating key
            // and value tokens. For example, "_Customer=Alpha\n_LORRANIAMaintenanceMachines=5"
            // becomes ["_Customer","Alpha","_LORRANIAMaintenanceMachines","5",""], setting
            // LIC_CUSTOMER to "Alpha" and LIC_MAINTENANCE_MACHINES to 5. A value that itself
            // contains '=' splits into extra tokens.
            licContent = licContent.Replace("\n", "=") + "=";
            String[] lines = licContent.Split(new[] { '=' });

            // Stops one short of the end so that lines[i + 1] always exists.
            for (int i = 0; i < lines.Length - 1; i++)
            {
                String value = lines[i + 1].Trim();
                // Keys match by substring rather than equality, and only the first matching branch
                // runs for each token.
                if (lines[i].IndexOf("_Version") >= 0)
                {
                    LIC_VERSION = double.Parse(value, CultureInfo.InvariantCulture);
                }
                else if (lines[i].IndexOf("_Customer") >= 0)
                {
                    LIC_CUSTOMER = value;
                }
                else if (lines[i].IndexOf("_KeyCreationDateTime") >= 0)
                {
                    // The value must follow the pattern year-month-day, then hours and minutes on
                    // a 24-hour clock, or ParseExact throws FormatException.
                    LIC_DT_CREATED = DateTime.ParseExact(value, "yyyy-MM-dd HH:mm" , CultureInfo.InvariantCulture);
                }

                //LORRANIA Maintenance
                else if (lines[i].IndexOf("_LORRANIAMaintenanceLicenseType") >= 0)
                {
                    LIC_MAINTENANCE_TYPE = int.Parse(value);
                }
                else if (lines[i].IndexOf("_LORRANIAMaintenanceMachines") >= 0)
                {
                    LIC_MAINTENANCE_MACHINES = int.Parse(value);
                }
                else if (lines[i].IndexOf("_LORRANIAMaintenanceConcurrentUsers") >= 0)
                {
                    LIC_MAINTENANCE_CONCURRENT_USERS = int.Parse(value);
                }
                else if (lines[i].IndexOf("_LORRANIAMaintenanceInventoryModule") >= 0)
                {
                    LIC_MAINTENANCE_ADDED_INVENTORY = int.Parse(value);
                }
                else if (lines[i].IndexOf("_LORRANIAMaintenancePOModule") >= 0)
                {
                    LIC_MAINTENANCE_ADDED_PO = int.Parse(value);
                }
                else if (lines[i].IndexOf("_LORRANIAMaintenanceFixedAssetModule") >= 0)
                {
                    LIC_MAINTENANCE_ADDED_FIXED_ASSET = int.Parse(value);
                }
                else if (lines[i].IndexOf("_LORRANIAMaintenanceDataCollectionModule") >= 0)
                {
                    LIC_MAINTENANCE_ADDED_DATA_COLLECTION = int.Parse(value);
                }

            }

            return "";
        }

        /// <summary>
        /// Derives the decryption key by Base64-decoding an embedded string and decrypting it with
        /// a passphrase. It then decrypts base64Str with that key and returns whatever
        /// LoadLicenseContent reports.
        /// </summary>
        public static String LoadLicenseKey(String base64Str)
        {
            String strReturn = "";

            String ks = MCryptoUtils.DecodeFrom64("M0lxd0VWZ1lKZXQ5UDJoMXlOL2lWYmZoWG93L2JKSzZCZEVEeVB0eE9oWT0=");
            String key = MCryptoUtils.Decrypt(ks, "LICENSE_KEY_PASSPHRASE_PLACEHOLDER");

            GCHandle pinnedKey;
            // Pinning keeps the string at a fixed address for the ZeroMemory call below, which
            // overwrites key.Length * 2 bytes, the UTF-16 size of its characters.
            pinnedKey = GCHandle.Alloc(key, GCHandleType.Pinned);

            String decStr = MCryptoUtils.DecryptBase64ToString(base64Str, key);
            strReturn = LoadLicenseContent(decStr);


            MCryptoUtils.ZeroMemory(pinnedKey.AddrOfPinnedObject(), key.Length * 2);
            return strReturn;
        }

        /// <summary>
        /// Returns false when no stored data exists, when its KM is null or empty, or when parsing
        /// reports an error, and true otherwise. Exceptions thrown while decrypting or parsing are
        /// not caught here.
        /// </summary>
        public static bool ReloadMaintenanceLicense()
        {
            ZalteVexData data = LicenseUtil.LoadZalteVexData();

            if (data == null)
            {
                return false;
            }

            if (data.KM == null || data.KM.Equals(""))
            {
                return false;
            }

            String errorStr = LoadLicenseKey(data.KM);

            // LoadLicenseContent returns "" on success, so only its error text contains this word.
            if (errorStr.ToUpper().IndexOf("ERROR") >= 0)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Check License Form

        public static bool CheckMachineLimit(int currentTotalMachines)
        {
            return true;
        }
        #endregion
    }
}
