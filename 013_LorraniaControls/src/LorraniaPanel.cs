/*
 * Panel subclass that gives the project its own panel type.
 */
namespace Lorrania.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class LorraniaPanel : Panel
    {
        public LorraniaPanel()
        {

        }
    }
}
