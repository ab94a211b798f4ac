/*
 * Gives a parentless WPF element one real layout and render pass by hosting it, unfocused and out
 * of the taskbar, in a small window placed at Left -500.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

namespace Atom.PDF
{
    internal class BriefShow : Window
    {
        private FrameworkElement mElem;
        private Canvas mCanvas;

        public BriefShow(FrameworkElement elem)
        {
            Width = 100;
            Height = 100;
            Left = -500;

            mElem = elem;
            ShowActivated = false;
            ShowInTaskbar = false;

            mCanvas = new Canvas();
            mCanvas.Children.Add(mElem);
            Content = mCanvas;
            ContentRendered += new EventHandler(BriefShow_ContentRendered);
        }

        private void BriefShow_ContentRendered(object sender, EventArgs e)
        {
            // Detaching the element before closing leaves its Parent null again, so it can be
            // hosted elsewhere afterwards.
            mCanvas.Children.Remove(mElem);
            Content = null;
            Close();
        }
    }
}
