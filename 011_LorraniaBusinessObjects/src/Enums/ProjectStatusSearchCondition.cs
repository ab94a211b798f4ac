namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which projects the project search lists.</summary>
    public enum ProjectStatusSearchCondition { AllOpenedAndClosed, RFQ, Open, Closed }
}
