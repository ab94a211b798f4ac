namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which operations the kiosk's labor collection lists.</summary>
    public enum LaborStatusFilter { All, Current, CurrentAndNotStarted, Open, Published }
}
