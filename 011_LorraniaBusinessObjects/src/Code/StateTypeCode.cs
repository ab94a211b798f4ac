/*
 * Two string constants for state type codes, one for federal states and one for territories.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class StateTypeCode
    {
        #region Class Code

        public const string AustralianFederalState = "FSt";
        public const string AustralianTerritories = "Terr";

        #endregion
    }
}
