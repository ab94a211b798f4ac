/*
 * Declares LineInputEventHandler, a delegate receiving a sender and LineInputEventArgs.
 */
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;

namespace Atom
{
	public delegate void LineInputEventHandler(object sender, LineInputEventArgs args);
}
