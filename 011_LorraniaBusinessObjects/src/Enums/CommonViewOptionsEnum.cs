namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>View options of the work order and labor collection reports.</summary>
    public enum CommonViewOptionsEnum { All, Single, AllOpen }
}
