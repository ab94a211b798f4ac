/*
 * Picks import or export. Import has value 0, so it is the default.
 */
namespace Lorrania.Client.ImportExport
{

    #region IEMode
    public enum IEMode
    {
        Import,
        Export
    }
    #endregion
}
