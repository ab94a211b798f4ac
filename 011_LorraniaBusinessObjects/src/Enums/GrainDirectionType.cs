namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>Grain direction of sheet material (see GrainDirectionTypeUtil).</summary>
    public enum GrainDirectionType { None, Horizontal, Vertical }
}
