namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which pay periods the time card screen lists; the DAO's Ejected is Not_Posted.</summary>
    public enum ShowPayPeriod { All, Posted, Not_Posted, Ejected = Not_Posted }
}
