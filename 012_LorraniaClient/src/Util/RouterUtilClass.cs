/*
 * Carries router copy options as boolean flags, together with a user context and a party. ResetAll
 * sets every flag to false and replaces both objects.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Client.Util
{
  public class RouterUtilClass
  {
    #region Properties

    public bool CopyBOMComments { get; set; }

    public bool CopyBOMPrices { get; set; }

    public bool CopyHeaderComments { get; set; }

    public bool CopyOperationComments { get; set; }

    public bool CopyOutsideProcessingPrices { get; set; }

    public bool CopyWorkComments { get; set; }

    public bool EngineeringChanage { get; set; }

    public bool KeepWorkCommentsOnReplace { get; set; }


    public LorraniaUserContext UserContext { get; set; }

    public Party Party { get; set; }
    #endregion

    public void ResetAll()
    {
      CopyBOMComments = false;
      CopyBOMPrices = false;
      CopyHeaderComments = false;
      CopyOperationComments = false;
      CopyOutsideProcessingPrices = false;
      CopyWorkComments = false;
      EngineeringChanage = false;
      KeepWorkCommentsOnReplace = false;
      // New instances are assigned rather than null, so code reading UserContext or Party after a
      // reset gets non-null objects.
      UserContext = new LorraniaUserContext();
      Party = new Party();
    }
  }
}
