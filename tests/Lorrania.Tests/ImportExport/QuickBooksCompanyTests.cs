using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Interop.QBFC10;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.ImportExport;
using Lorrania.Client.Util;
using Lorrania.ImportExport.Interface;
using Lorrania.Services;
using Lorrania.Services.Maintenance.Service;
using Lorrania.Tests.PreventiveMaintenance;
using Xunit;

namespace Lorrania.Tests.ImportExport
{
    /// <summary>
    /// Exports and imports through 012's ImportExportUtil, as the import/export dialogs run them, with
    /// no QuickBooks of the tests: the QBFC stand-in's own QuickBooks and a company file in a
    /// folder of the test's own.
    /// </summary>
    [Collection("QuickBooks")]
    public class QuickBooksCompanyTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder per test instance keeps each test's company file apart from the
        /// others.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _defaultCompanyFile = QBSessionManager.DefaultCompanyFile;
        /// <summary>
        /// Reads ManagerFactory's private manager cache so the real address manager can be swapped
        /// out and put back later.
        /// </summary>
        private readonly Hashtable _managers = (Hashtable)typeof(ManagerFactory).GetField("_managers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ManagerFactory.GetInstance());
        private readonly object _addressManager;
        private readonly Division _division = new Division { DivisionParameter = new DivisionParameter { QuickBookRegion = 1 } };

        public QuickBooksCompanyTests()
        {
            QBSessionManager.DefaultCompanyFile = Path.Combine(_folder, "LORRANIA Trak", "QuickBooks company.xml");
            _addressManager = _managers[typeof(IAddressManager)];
            Fake<IAddressManager> addresses = new Fake<IAddressManager>();
            // The city gets the first call argument appended to it, which the assertions show is
            // the party's Id, e.g. Dayton1 for Id 1.
            addresses.On["FindFirstBillingAddressByPartyId"] = a => new Address { Address1 = "1 Mill Road", City = "Dayton" + a[0], State = new State { Code = "OH" } };
            addresses.On["FindFirstShippingAddressByPartyId"] = a => new Address { Address1 = "9 Dock Street", City = "Xenia" + a[0] };
            _managers[typeof(IAddressManager)] = addresses.Object;
        }

        public void Dispose()
        {
            // This restores what the constructor replaced, so later tests see the real manager and
            // the default company file again.
            _managers[typeof(IAddressManager)] = _addressManager;
            QBSessionManager.DefaultCompanyFile = _defaultCompanyFile;
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        [Fact]
        public void ExportedShipViasAndCustomersImportBack()
        {
            object[] records =
            {
                new ShipVia { Description = "UPS Ground" }, new ShipVia { Description = "Overnight Express Air" },
                new Party { Id = 1, Name = "Acme Tools ", Customer = true }, new Party { Id = 2, Name = "Bolt Works", Customer = true }
            };

            // A ship via reports success as an empty string, and a customer reports it as a
            // newline.
            Assert.Equal(new[] { "", "", Environment.NewLine, Environment.NewLine }, records.Select(r => ImportExportUtil.ExportToQuickBooks(_division, r)));

            // The company file is created by the exports themselves.
            Assert.True(File.Exists(QBSessionManager.DefaultCompanyFile));
            // The 21-character description comes back as its first 14 characters, the name
            // QuickBooks stored.
            Assert.Equal(new[] { "UPS Ground", "Overnight Expr" },
                ImportExportUtil.ImportFromQuickBooks(new QuickBookInterface(_division), "005").Cast<ImportShipViaItem>().Select(s => s.Description));
            ImportPartyItem[] customers = ImportExportUtil.ImportFromQuickBooks(new QuickBookInterface(_division), "001").Cast<ImportPartyItem>().ToArray();
            // The trailing space in "Acme Tools " is gone by the time the customer is read back.
            Assert.Equal(new[] { "Acme Tools", "Bolt Works" }, customers.Select(c => c.Name));
            Assert.Equal(new[] { "Acme Tools", "Bolt Works" }, customers.Select(c => c.ShippingName));
            // The cities come from the fake address manager, keyed by each party's Id.
            Assert.Equal(new[] { "Dayton1", "Dayton2" }, customers.Select(c => c.BillingCity));
            Assert.Equal(new[] { "OH", "OH" }, customers.Select(c => c.BillingState));
            Assert.Equal(new[] { "Xenia1", "Xenia2" }, customers.Select(c => c.ShippingCity));
            Assert.Empty(ImportExportUtil.ImportFromQuickBooks(new QuickBookInterface(_division), "002"));
        }

        [Fact]
        public void AShipViaTheCompanyHoldsFailsWithoutFailingTheNextOne()
        {
            object[] records = { new ShipVia { Description = "UPS Ground" }, new ShipVia { Description = "ups ground" }, new ShipVia { Description = "FedEx" } };

            // "ups ground" differs from the first ship via only in case, and it is refused with an
            // error string. FedEx is still added after that failure.
            Assert.Equal(new[] { "", "Error : Ship Via cannot be added to quickbooks", "" }, records.Select(r => ImportExportUtil.ExportToQuickBooks(_division, r)));
            Assert.Equal(new[] { "UPS Ground", "FedEx" },
                ImportExportUtil.ImportFromQuickBooks(new QuickBookInterface(_division), "005").Cast<ImportShipViaItem>().Select(s => s.Description));
        }
    }
}
