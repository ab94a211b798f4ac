/*
 * Thumbnail of an item's DXF CAD file for the item screen: the MetaCAM bridge draws it, as
 * ItemDetailsPopup has it do; empty when the bridge draws none.
 */
using Lorrania.BusinessObjects;
using MetamationIntegration;

namespace Lorrania.Client.Metamation
{
    public static class MetamationUtil
    {
        public static string GetThumbnail(Item item)
        {
            MetacamTools metacamTools = new MetacamTools(false);
            string bmpFile = ItemDetailsPopup.DIR_USER_DOCUMENTS + ItemDetailsPopup.FILE_BMP;
            if (metacamTools.CreatePDGFile(item.CadFile, ItemDetailsPopup.DIR_USER_DOCUMENTS + ItemDetailsPopup.FILE_PDG)
                && metacamTools.CreateThumbnail(bmpFile, 450, 450))
            {
                return bmpFile;
            }
            return string.Empty;
        }
    }
}
