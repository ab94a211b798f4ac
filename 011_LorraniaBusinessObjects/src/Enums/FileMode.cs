namespace Lorrania.BusinessObjects.Enums
{
    /// <summary>
    /// Mode a maintenance window or screen is opened in. The screens name the same modes
    /// differently (a window opened with Update is checked for Edit); such names are synonyms.
    /// </summary>
    public enum FileMode
    {
        None, View, Edit, Add, Open, Partial,
        Notset = None, NotDefined = None, Empty = None,
        ViewMode = View, ViewOnly = View, Display = View, ReadOnly = View, ViewExist = View,
        EditMode = Edit, Modify = Edit, Update = Edit,
        Create = Add, New = Add, CreateNew = Add
    }
}
