namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Which material description a bill of material row shows.</summary>
    public enum BOMSorting { Material, Hardware, OutsideProcessing }
}
