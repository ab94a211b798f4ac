/*
 * Defines a radio button control with two Brush dependency properties, CheckedColor and
 * UncheckedColor. Both are registered with fixed RGB default brushes and bind two-way by default.
 * Each has a change callback that passes the new value, cast to Brush, through a static setter
 * back onto the same control. The constructor loads the control's XAML and then assigns its own
 * background brush.
 */
using System.Windows;
using System.Windows.Media;

namespace Lorrania.Kiosk.Controls
{
	public partial class LargeRadioButton : System.Windows.Controls.RadioButton
	{
		public Brush CheckedColor
		{
			get { return (Brush)this.GetValue(CheckedColorProperty); }
			set { this.SetValue(CheckedColorProperty, value); }
		}

		/// <summary>
		/// The default SolidColorBrush in the metadata is created once at registration, so every
		/// LargeRadioButton without its own value shares that one brush instance.
		/// </summary>
		public static readonly DependencyProperty CheckedColorProperty =
			DependencyProperty.Register("CheckedColor", typeof(Brush), typeof(LargeRadioButton),
				new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(194, 223, 0)), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCheckedColorPropertyChanged));

		private static void OnCheckedColorPropertyChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ctl = d as LargeRadioButton;
			if (ctl != null)
			{
				SetCheckedColor(ctl, e.NewValue as Brush);
			}
		}

		private static void SetCheckedColor(LargeRadioButton radioButton, Brush brush)
		{
			if (radioButton != null)
			{
				radioButton.CheckedColor = brush;
			}
		}

        public Brush UncheckedColor
        {
            get { return (Brush)this.GetValue(UncheckedColorProperty); }
            set { this.SetValue(UncheckedColorProperty, value); }
        }

        /// <summary>
        /// Registered the same way as CheckedColorProperty, with a different default RGB brush that
        /// is likewise shared by all instances.
        /// </summary>
        public static readonly DependencyProperty UncheckedColorProperty =
            DependencyProperty.Register("UncheckedColor", typeof(Brush), typeof(LargeRadioButton),
                new FrameworkPropertyMetadata(new SolidColorBrush(Color.FromRgb(192, 192, 192)), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnUncheckedColorPropertyChanged));

        private static void OnUncheckedColorPropertyChanged(System.Windows.DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = d as LargeRadioButton;
            if (ctl != null)
            {
                SetUncheckedColor(ctl, e.NewValue as Brush);
            }
        }

        private static void SetUncheckedColor(LargeRadioButton radioButton, Brush brush)
        {
            if (radioButton != null)
            {
                radioButton.UncheckedColor = brush;
            }
        }

		public LargeRadioButton()
		{
			InitializeComponent();
            // Assigned after InitializeComponent so this opaque RGB brush replaces any Background
            // that the control's XAML set on the root element.
            Background=new SolidColorBrush(Color.FromArgb(255,29, 91,186));
		}
	}
}
