/*
 * Shared enumerations for column edit mode, direction and Enter-key handling.
 */
namespace Lorrania.Controls
{
    public enum ColumnMode { ReadOnly, Editable }

    internal enum Direction { Up, Down, Left, Right }

    public enum EnterKeyBehavior { Default, NextControl, NewLine }
}
