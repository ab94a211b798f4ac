namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Options of the router searches; ByPartNumber and ITEM (search by the item's part number) are
    /// the DAO's PartNumber.
    /// </summary>
    public static class RouterDictionary
    {
        public enum RouterSearchByEnum
        {
            PartNumber, RouterNumber, DEFAULT_ROUTER,
            ByPartNumber = PartNumber, ITEM = PartNumber
        }

        /// <summary>Values of Router.RouterType; 0 is the normal router.</summary>
        public enum RouterTypeEnum { NormalRouter = 0 }
    }
}
