/*
 * Base of every screen, dialog, ribbon bar and ribbon button user control. The host that shows the
 * control (a dock window, a dialog window or a page) sets ControlTitle to the caption it shows and
 * then calls Initialize once the control sits in it.
 */
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaUserControl : UserControl
    {
        /// <summary>
        /// The caption of the window or dock window that shows this control.
        /// </summary>
        public string ControlTitle { get; set; }

        /// <summary>
        /// Called by the host after the control has been placed in it. Does nothing here.
        /// </summary>
        public virtual void Initialize()
        {
        }
    }
}
