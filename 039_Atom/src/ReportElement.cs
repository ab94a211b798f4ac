/*
 * Holds one report element: the UIElement, an IsNewPage flag, an IsBreakable flag, and a width and
 * height that code in the assembly can set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Atom
{
    public class ReportElement
    {
        private UIElement mElement;
        private bool miBreak;
        private bool miNewPage;
        private double mfWidth;
        private double mfHeight;

        public ReportElement(UIElement element, bool iNewPage, bool iBreak)
        {
            mElement = element;
            miNewPage = iNewPage;
            miBreak = iBreak;
        }

        public UIElement Element { get { return mElement; } }
        public bool IsNewPage { get { return miNewPage; } }
        public bool IsBreakable { get { return miBreak; } }
        /// <summary>
        /// Both start at 0 and hold only what an internal caller assigns.
        /// </summary>
        internal double Width { get { return mfWidth; } set { mfWidth = value; } }
        internal double Height { get { return mfHeight; } set { mfHeight = value; } }
    }
}
