namespace Lorrania.Maintenance
{
    /// <summary>
    /// Entity field names the work center screen sorts and shows its combo boxes by.
    /// </summary>
    public static class GUIFieldNameDefinition
    {
        public const string DEPARTMENT_NAME = "Name";
        public const string WORKCENTER_TYPE_DESCRIPTION = "Description";
    }

    /// <summary>
    /// Sections of the GUI text store (LorraniaGUILanguage) the work center screen's messages are in.
    /// </summary>
    public static class GUIModuleCodeDefinition
    {
        public const string MODULE_LICENSE = "License";
        public const string MODULE_INVENTORY_WORK_CENTER = "WorkCenterMaintenance";
    }

    /// <summary>
    /// Keys of the work center screen's messages in the GUI text store.
    /// </summary>
    public static class GUIDialogMessageCodeDefinition
    {
        public const string MESSAGE_LICENSE_MACHINE_LIMIT_EXCEEDED = "MachineLimitExceededErrorDialogMessage";
        public const string MESSAGE_WORK_CENTER_UNABLE_COPY_MACHINE_ERROR = "UnableCopyMachineErrorDialogMessage";
    }
}
