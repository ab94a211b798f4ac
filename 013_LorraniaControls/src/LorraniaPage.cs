/*
 * Page base with a read-only IsClosed flag and an overridable OnClose hook that does nothing by
 * default.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
  public class LorraniaPage : Page
    {
        private Boolean _isClosed;

        public Boolean IsClosed
        {
            get { return _isClosed; }
        }

        public virtual void OnClose()
        {

        }
    }
}
