/*
 * Window that forces a garbage collection when it closes and exposes whether it has been closed.
 */
using System;

using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaWindow : Window
    {
        private Boolean _isClosed = false;
        public Boolean IsClosed
        {
            get { return _isClosed; }
        }

        public LorraniaWindow()
        {
            
        }

        protected override void OnClosed(EventArgs e)
        {

            GC.Collect();
            base.OnClosed(e);

            // This is set after base.OnClosed, so handlers of the Closed event still read IsClosed
            // as false.
            _isClosed = true;
        }

    }

}
