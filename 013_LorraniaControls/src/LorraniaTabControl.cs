/*
 * Tab control subclass that gives the project its own tab control type.
 */
namespace Lorrania.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class LorraniaTabControl : TabControl
    {
        #region Constructors

        public LorraniaTabControl()
        {
        }

        #endregion Constructors
    }
}
