namespace Lorrania.Maintenance
{
    /// <summary>
    /// What WorkCenterCopyOption asks to copy with a work center: the bits WorkCenterMaintenance reads
    /// back (1 employees, 2 machines).
    /// </summary>
    public enum CopyModes
    {
        Employee = 1,
        Machine = 2
    }
}
