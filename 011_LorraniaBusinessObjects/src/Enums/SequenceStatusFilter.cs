namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which operations the whiteboard lists; the whiteboard's All is ALL.</summary>
    public enum SequenceStatusFilter { ALL, ALLNOTSTARTED, OUTSIDEPROCESSING, NOTSTARTED, COMPLETED, All = ALL }
}
