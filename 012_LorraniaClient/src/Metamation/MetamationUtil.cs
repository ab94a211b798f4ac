/*
 * Logs in through the enterprise hook, then returns the thumbnail string that the
 * document-thumbnail data access gives for the item.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Metamation
{
    public class MetamationUtil
    {
        public static string GetThumbnail(Item item)
        {
            NorleFen.Hook.Enterprise.Login("YOUR_ENTERPRISE_APP_ID");
            return MetamationIntegration.DataAccess.DocumentThumbnailDA.GetThumbnail(item);
        }
    }
}
