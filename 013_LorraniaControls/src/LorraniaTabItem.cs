/*
 * Supplies a tab item with a ShowMe switch that can force it hidden, plus plain subclasses of the
 * editor TabNavigation and of Separator.
 */
using System.Windows.Controls;
using System.Windows;
using DevComponents.WpfEditors;

namespace Lorrania.Controls
{
    public class LorraniaTabItem : TabItem
    {
        public LorraniaTabItem()
        {
            ShowMe = true;
        }
        #region "Programmer-defined"
        public bool ShowMe { get; set; }
        /// <summary>
        /// With ShowMe false the tab is always Collapsed whatever v is; with ShowMe true, v is
        /// applied as given.
        /// </summary>
        public void SetVisibility(Visibility v)
        {
            if (ShowMe)
                this.Visibility = v;
            else
                this.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
    }
    public class LorraniaTabNavigation : TabNavigation
    {
        public LorraniaTabNavigation() { }
    }
    public class LorraniaSeparator : Separator
    {
        public LorraniaSeparator() { }
    }
}
