/*
 * Stand-in for MetamationIntegration.DataAccess.DocumentThumbnailDA, the integration's thumbnail of an
 * item's CAD file (012's MetamationUtil asks it after logging in to Enterprise). It has the MetaCAM
 * bridge (MetacamTools) draw the file to a bitmap and answers that bitmap's path, empty when none is
 * drawn; without MetaCAM on the machine the bridge does not open. The item is taken as it comes (its
 * CadFile is read), so the stand-in names no assembly of the programs that call it.
 */
using System.IO;

namespace MetamationIntegration.DataAccess
{
    public static class DocumentThumbnailDA
    {
        public static string GetThumbnail(dynamic item)
        {
            string pdgFile = Path.Combine(Path.GetTempPath(), "metamation.pdg");
            string bmpFile = Path.Combine(Path.GetTempPath(), "metamation.bmp");
            MetacamTools metacamTools = new MetacamTools(false);
            return metacamTools.CreatePDGFile((string)item.CadFile, pdgFile) && metacamTools.CreateThumbnail(bmpFile, 450, 450) ? bmpFile : string.Empty;
        }
    }
}
