namespace Lorrania.Maintenance
{
    /// <summary>
    /// Choices of UserMaintenance's sex combo box; the user keeps the index.
    /// </summary>
    public enum Sex
    {
        Male,
        Female
    }

    /// <summary>
    /// Choices of UserMaintenance's marital status combo box; the user keeps the index.
    /// </summary>
    public enum MaritalStatus
    {
        Single,
        Married,
        Divorced,
        Widowed
    }
}
