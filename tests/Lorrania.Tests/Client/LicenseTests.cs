/*
 * Tests the Trak, QuoteIt and Maintenance licence classes. Each one reads "_Name=value" lines into
 * static fields and maps a licence type to an item limit. The tests also cover refusing keys and
 * LicenseUtil's concurrent-user session strings. Because the parsed state is static and shared,
 * each test that reads a field first sets it to a known value, so it can tell whether the parse
 * wrote that field.
 */
using System;
using System.Linq;
using System.Text;
using Lorrania.Client.Util;
using Xunit;

namespace Lorrania.Tests.Client
{
    // The licence classes keep what they parse in static fields, so these tests run one after another.
    public class LicenseTests
    {
        /// <summary>
        /// The creation time is written as "yyyy-MM-dd HH:mm". A test below shows that any other
        /// form throws.
        /// </summary>
        private const string TrakText = "LORRANIA License\n_Version=2011.5\n_Customer=Acme Tooling\n_KeyCreationDateTime=2011-08-28 14:30\n"
            + "_DrameTecLicenseType=2\n_DrameTecConcurrentUsers=5\n_DrameTecKiosk=1";

        /// <summary>
        /// These values differ from TrakText, so the assertions prove the parse set them.
        /// LIC_VERSION and LIC_DT_CREATED are not reset.
        /// </summary>
        private static void ResetTrak()
        {
            LicenseTrak.LIC_TRAK_TYPE = 0;
            LicenseTrak.LIC_TRAK_CONCURRENT_USERS = 1;
            LicenseTrak.LIC_TRAK_KIOSK = 0;
            LicenseTrak.LIC_CUSTOMER = "";
        }

        [Fact]
        public void TrakLicenceTextGivesItsTypeUsersKioskCustomerAndCreation()
        {
            ResetTrak();
            // An empty string returned from LoadLicenseContent means the text was accepted.
            Assert.Equal("", LicenseTrak.LoadLicenseContent(TrakText));
            Assert.Equal(2, LicenseTrak.LIC_TRAK_TYPE);
            Assert.Equal(5, LicenseTrak.LIC_TRAK_CONCURRENT_USERS);
            Assert.Equal(1, LicenseTrak.LIC_TRAK_KIOSK);
            Assert.Equal("Acme Tooling", LicenseTrak.LIC_CUSTOMER);
            Assert.Equal(2011.5, LicenseTrak.LIC_VERSION);
            Assert.Equal(new DateTime(2011, 8, 28, 14, 30, 0), LicenseTrak.LIC_DT_CREATED);
            // The key expires EXP_HOURS after its creation: the popup refuses it past that time.
            Assert.Equal(new DateTime(2011, 8, 31, 14, 30, 0), LicenseTrak.LIC_DT_CREATED.AddHours(LicenseTrak.EXP_HOURS));
            Assert.Equal(50000, LicenseTrak.GetItemLimit(LicenseTrak.LIC_TRAK_TYPE));
        }

        [Fact]
        public void TextsThatAreNoLicenceOrOfAnotherProductGiveNoTrakRights()
        {
            ResetTrak();
            // Without the leading licence line, the text is refused with this message. The kiosk
            // field keeps its reset 0, so none of the named values was applied.
            Assert.Equal("Error: Invalid License data!", LicenseTrak.LoadLicenseContent("_DrameTecConcurrentUsers=0\n_DrameTecKiosk=1"));
            Assert.Equal(0, LicenseTrak.LIC_TRAK_KIOSK);

            // Trak accepts this text but ignores QuoteIt keys. Type and users keep their reset
            // values, and type 0 limits the item count to 500.
            Assert.Equal("", LicenseTrak.LoadLicenseContent("LORRANIA License\n_LORRANIAQuoteItLicenseType=3\n_LORRANIAQuoteItConcurrentUsers=0"));
            Assert.Equal(0, LicenseTrak.LIC_TRAK_TYPE);
            Assert.Equal(1, LicenseTrak.LIC_TRAK_CONCURRENT_USERS);
            Assert.Equal(500, LicenseTrak.GetItemLimit(LicenseTrak.LIC_TRAK_TYPE));
        }

        [Fact]
        public void CreationTimeInAnotherFormatIsRefused()
        {
            // A creation time in another format, or a machine count that is not a number, throws
            // FormatException instead of returning an error message.
            Assert.Throws<FormatException>(() => LicenseTrak.LoadLicenseContent("License\n_KeyCreationDateTime=08/28/2011 2:30 PM"));
            Assert.Throws<FormatException>(() => LicenseMaintenance.LoadLicenseContent("License\n_LORRANIAMaintenanceMachines=many"));
        }

        [Fact]
        public void QuoteItAndMaintenanceTextsSetOnlyTheirOwnProduct()
        {
            // Maintenance machines is preset to 10, so the test can show that QuoteIt's parse
            // skips the Maintenance key set to 99.
            LicenseQuoteIt.LIC_QUOTEIT_TYPE = 0;
            LicenseMaintenance.LIC_MAINTENANCE_MACHINES = 10;
            Assert.Equal("", LicenseQuoteIt.LoadLicenseContent("License\n_LORRANIAQuoteItLicenseType=1\n_LORRANIAQuoteItConcurrentUsers=3\n_LORRANIAMaintenanceMachines=99"));
            Assert.Equal(1, LicenseQuoteIt.LIC_QUOTEIT_TYPE);
            Assert.Equal(3, LicenseQuoteIt.LIC_QUOTEIT_CONCURRENT_USERS);
            Assert.Equal(10, LicenseMaintenance.LIC_MAINTENANCE_MACHINES);

            Assert.Equal("", LicenseMaintenance.LoadLicenseContent("License\n_LORRANIAMaintenanceMachines=25\n_LORRANIAMaintenanceConcurrentUsers=4\n_LORRANIAMaintenancePOModule=1"));
            Assert.Equal(25, LicenseMaintenance.LIC_MAINTENANCE_MACHINES);
            Assert.Equal(4, LicenseMaintenance.LIC_MAINTENANCE_CONCURRENT_USERS);
            Assert.Equal(1, LicenseMaintenance.LIC_MAINTENANCE_ADDED_PO);
        }

        [Fact]
        public void ItemLimitsByLicenceTypeAndNoneForAnUnknownType()
        {
            // Types 0 to 3 map to 500, 20000, 50000 and int.MaxValue. The unknown type 7 gives 0,
            // and both classes share this table.
            Assert.Equal(new[] { 500, 20000, 50000, int.MaxValue, 0 },
                new[] { 0, 1, 2, 3, 7 }.Select(LicenseTrak.GetItemLimit));
            Assert.Equal(new[] { 500, 20000, 50000, int.MaxValue, 0 },
                new[] { 0, 1, 2, 3, 7 }.Select(LicenseQuoteIt.GetItemLimit));
        }

        [Fact]
        public void KeysNotMadeWithTheProductsKeyAreRefused()
        {
            // This is the licence text merely Base64-encoded, not a key made with any product's
            // key.
            string plainText = Convert.ToBase64String(Encoding.ASCII.GetBytes(TrakText));
            Assert.False(Accepts(LicenseTrak.LoadLicenseKey, plainText));
            Assert.False(Accepts(LicenseQuoteIt.LoadLicenseKey, plainText));
            Assert.False(Accepts(LicenseMaintenance.LoadLicenseKey, plainText));
        }

        /// <summary>
        /// A key counts as accepted only when the loader returns an empty string. Any exception
        /// counts as a refusal.
        /// </summary>
        private static bool Accepts(Func<string, string> loadLicenseKey, string key)
        {
            try
            {
                return loadLicenseKey(key).Length == 0;
            }
            catch
            {
                return false;
            }
        }

        [Fact]
        public void ConcurrentUserSessionsExpireAfterTheTimeout()
        {
            // A session is user id, host, a time and a final field joined by SEP. This one is 5
            // minutes old, while the stale one is USER_TIMEOUT plus one minutes old.
            string fresh = "7" + LicenseUtil.SEP + "10.0.0.7" + LicenseUtil.SEP + DateTime.Now.AddMinutes(-5).ToString() + LicenseUtil.SEP + "1";
            string stale = "8" + LicenseUtil.SEP + "10.0.0.8" + LicenseUtil.SEP + DateTime.Now.AddMinutes(-(LicenseUtil.USER_TIMEOUT + 1)).ToString() + LicenseUtil.SEP + "1";

            // CleanUpCUArray drops the session older than USER_TIMEOUT minutes and keeps the
            // other.
            string[] active = LicenseUtil.CleanUpCUArray(new[] { stale, fresh });

            Assert.Equal(new[] { fresh }, active);
            Assert.True(LicenseUtil.CheckUserExistInCU(active, 7));
            Assert.False(LicenseUtil.CheckUserExistInCU(active, 8));
        }

        [Fact]
        public void AUsersSessionIsFoundByItsWholeId()
        {
            // The id is matched whole. Neither 1 nor 2, each a digit of 12, finds the session for
            // user 12.
            string[] sessions = { "12" + LicenseUtil.SEP + "host" + LicenseUtil.SEP + DateTime.Now.ToString() + LicenseUtil.SEP + "1" };
            Assert.True(LicenseUtil.CheckUserExistInCU(sessions, 12));
            Assert.False(LicenseUtil.CheckUserExistInCU(sessions, 1));
            Assert.False(LicenseUtil.CheckUserExistInCU(sessions, 2));
        }
    }
}
