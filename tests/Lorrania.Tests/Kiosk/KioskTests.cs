/*
 * Checks the kiosk's log-in lookup, bulletin lists and announcement text, and its recent
 * work-order and document lists. KioskUtil reads its user and bulletin managers from private
 * static fields, so Use writes a Fake's object into them by reflection, and the replacement stays
 * in place for every later caller in the process. Each Fake answers a method with the handler
 * stored under its name in On, which lets the bulletin test record the arguments of every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.Kiosk.Settings;
using Lorrania.Kios.WorkOrders;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Services.TimeClock.Service;
using Lorrania.Tests.PreventiveMaintenance;
using Xunit;
using LorraniaFile = MelnoDex.LorraniaFile;
using LorraniaVersion = MelnoDex.LorraniaVersion;

namespace Lorrania.Tests.Kiosk
{
    /// <summary>
    /// The kiosk's log-in by user number and the bulletins it shows (012's KioskUtil).
    /// </summary>
    public class KioskUtilTests
    {
        static void Use<T>(string field, T manager)
        {
            // The field is found by its exact name; a renamed field makes GetField return null and
            // SetValue throw.
            typeof(KioskUtil).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, manager);
        }

        static List<BulletinMessage> Messages(int count)
        {
            // Messages are named m1 to m-count in order, so the names in a result show how many it
            // kept and from which end.
            return Enumerable.Range(1, count).Select(i => new BulletinMessage { Message = "m" + i }).ToList();
        }

        [Fact]
        public void LogInLooksTheUserUpByTheTypedNumber()
        {
            var users = new Fake<IUserManager>();
            // Only id 17 finds a user; any other id gets null, which GetUser passes on.
            users.On["FindById"] = args => (int)args[0] == 17 ? new User { Id = 17 } : null;
            Use("userManager", users.Object);

            Assert.Equal(17, KioskUtil.GetUser(17).Id);
            Assert.Null(KioskUtil.GetUser(18));
        }

        [Fact]
        public void BulletinsAreTheFirstOfEachListUpToTheLimit()
        {
            var asked = new List<string>();
            var bulletins = new Fake<IBulletinMessageManager>();
            foreach (string method in new[] { "FindAllOrganizationMessages", "FindMessagesByUser", "FindMessagesByUserDepartment" })
                bulletins.On[method] = args =>
                {
                    asked.Add(method + "(" + string.Join(",", args) + ")");
                    // The organisation list holds 5 messages and the others 2, so the limits 3, 3
                    // and 1 give 3, 2 and 1 messages.
                    return method == "FindAllOrganizationMessages" ? Messages(5) : Messages(2);
                };
            Use("bulletinMessageManager", bulletins.Object);

            Assert.Equal(new[] { "m1", "m2", "m3" }, KioskUtil.GetLatestOrgMessages(3).Select(m => m.Message));
            Assert.Equal(new[] { "m1", "m2" }, KioskUtil.GetLatestPersonalMessages(4, 3).Select(m => m.Message));
            Assert.Single(KioskUtil.GetLatestDepartmentMessages(9, 1));
            // Organisation and personal messages are the active ones; the department's are its users'.
            Assert.Equal(new[] { "FindAllOrganizationMessages(True)", "FindMessagesByUser(4,True)", "FindMessagesByUserDepartment(9)" }, asked);
        }

        [Fact]
        public void AnnouncementShowsItsPlaceItsDatesAndTheMessage()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The invariant culture fixes the month abbreviations the expected text uses; the
            // finally restores the thread's culture for later tests.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var message = new BulletinMessage { Message = "Shop closed", PostedDate = new DateTime(2024, 3, 5), EndDate = new DateTime(2024, 3, 9) };
                // Expected: position and count, then the posted and end dates as month and day
                // with two spaces before the dash, then the message, joined by newlines.
                Assert.Equal("Message # 2 of 3\nMar 05  - Mar 09\nShop closed", KioskUtil.FormatAnnouncement(message, 2, 3));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }

    /// <summary>
    /// The kiosk's lists of work orders and documents.
    /// </summary>
    public class KioskListsTests
    {
        [Fact]
        public void ReopenedWorkOrderMovesToTheFrontOfTheRecentList()
        {
            var settings = new RecentViewedWorkOrderSettings();
            settings.AddWorkOrder(new WorkOrder { Id = 100 });
            settings.AddWorkOrder(new WorkOrder { Id = 200 });
            // Adding 100 again moves it before 200 and adds no second entry.
            settings.AddWorkOrder(new WorkOrder { Id = 100 });
            Assert.Equal(new[] { 100, 200 }, settings.RecentWorkOrders.Select(wo => wo.Id));
        }

        [Fact]
        public void DocumentListHoldsTheRecordsDocumentsAndItsDashboardFiles()
        {
            var list = new List<PickDocument>();
            // A record document keeps its path, its revision and its Active flag.
            PickDocument.ToList(list, new List<Document> { new Document { URL = @"C:\docs\bend.pdf", Revision = "B", Active = true } });
            // A Dashboard file's location is its name after the "LORRANIA Dashboard: " prefix, its
            // revision is the version number as text, and its Active is null.
            PickDocument.ToList(list, new List<LorraniaFile> { new LorraniaFile { Name = "part.dxf", LorraniaVersion = new LorraniaVersion { VersionNumber = 3 } } });
            // Without a Dashboard database there is no file list.
            PickDocument.ToList(list, (List<LorraniaFile>)null);

            Assert.Equal(new[] { @"C:\docs\bend.pdf", "LORRANIA Dashboard: part.dxf" }, list.Select(document => document.FileLocation));
            Assert.True(list[0].IsDocument && !list[0].IsLorraniaFile && list[0].Active == true);
            Assert.True(list[1].IsLorraniaFile && !list[1].IsDocument && list[1].Active == null);
            Assert.Equal(new[] { "B", "3" }, list.Select(document => document.Revision));
        }
    }
}
