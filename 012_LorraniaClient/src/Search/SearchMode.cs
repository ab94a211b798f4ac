/*
 * Three search modes. Normal has value 0, so it is the default.
 */
namespace Lorrania.Client.Search
{

    #region SearchMode
    public enum SearchMode
    {
        Normal,
        Advance,
        Category,
    }
    #endregion

}
