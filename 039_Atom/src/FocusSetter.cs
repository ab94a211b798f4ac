/*
 * Attached bool property that gives a FrameworkElement keyboard focus when it loads, once the
 * property is set to true.
 */
using System.Windows;

namespace Atom
{
	public static class FocusSetter
	{
		public static bool GetInitialFocus(DependencyObject sender)
		{
			return (bool)sender.GetValue(InitialFocusProperty);
		}

		public static void SetInitialFocus(DependencyObject sender, bool setFocus)
		{
			sender.SetValue(InitialFocusProperty, setFocus);
		}

		public static readonly DependencyProperty InitialFocusProperty =
				DependencyProperty.RegisterAttached("InitialFocus", typeof(bool), typeof(FocusSetter),
				new PropertyMetadata(PrepareForInitialFocus));

		/// <summary>
		/// Setting the value back to false does not remove a handler already added, and each true
		/// value adds another handler; a sender that is not a FrameworkElement makes the cast
		/// throw.
		/// </summary>
		public static void PrepareForInitialFocus(object sender, DependencyPropertyChangedEventArgs e)
		{
			var element = (FrameworkElement)sender;
			if ((bool)e.NewValue)
				element.Loaded += (a, b) => element.Focus();
		}
	}
}
