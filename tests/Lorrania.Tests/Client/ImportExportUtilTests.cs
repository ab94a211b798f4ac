using Lorrania.BusinessObjects;
using Lorrania.Client.Util;
using Lorrania.ImportExport.Interface;
using Xunit;

namespace Lorrania.Tests.Client
{
    // What QuickBooks answers is 015's (its tests put a QuickBooks in the QBFC stand-in's static Host);
    // these cases never open a QuickBooks session, so they do not touch that Host.
    public class ImportExportUtilTests
    {
        [Fact]
        public void TypesAndRecordsQuickBooksHasNoFormForAreNeitherImportedNorSent()
        {
            Division division = new Division { DivisionParameter = new DivisionParameter() };

            Assert.Empty(ImportExportUtil.ImportFromQuickBooks(new QuickBookInterface(division), "003"));
            Assert.Equal(Lorrania.Resources.LorraniaGUILanguage.GetGUIText("ImportExport", "NotExportedToQuickBooks") + System.Environment.NewLine + typeof(TimeCard).FullName,
                ImportExportUtil.ExportToQuickBooks(division, new TimeCard()));
        }
    }
}
