namespace Lorrania.Controls
{
    using System.Windows.Controls;
    /// <summary>
    /// Customised WrapPanel Control
    /// </summary>
    public class LorraniaWrapPanel : WrapPanel
    {
        /// <summary>
        /// Initializes a new instance of the LorraniaWrapPanel class
        /// </summary>
        public LorraniaWrapPanel() 
        { 
        }
    }
}
