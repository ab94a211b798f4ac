/*
 * Stand-in for the third-party Wpf.Controls tab item: 040 only puts a header and a designer in it
 * and reads them back, which the plain WPF TabItem does.
 */
namespace Wpf.Controls
{
    public class TabItem : System.Windows.Controls.TabItem
    {
    }
}
