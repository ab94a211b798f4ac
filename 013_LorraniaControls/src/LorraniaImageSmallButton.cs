/*
 * A 22 by 22 centered button, derived from LorraniaButton, that carries an ImageButtonType value
 * as a dependency property which binds two-way by default.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaImageSmallButton : LorraniaButton
    {
        #region Constructors

        public LorraniaImageSmallButton()
        {
            this.HorizontalAlignment = HorizontalAlignment.Center;
            this.VerticalAlignment = VerticalAlignment.Center;
            // Derived classes such as LorraniaImageSmallDropDownButton overwrite this size in
            // their own constructors, which run after this one.
            this.Width = 22;
            this.Height = 22;
        }

        #endregion

        /// <summary>
        /// The default is None, and because of BindsTwoWayByDefault a binding to ImageButtonType
        /// writes changes back to its source without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty ImageButtonTypeProperty =
                    DependencyProperty.Register("ImageButtonType",
                    typeof(ImageSmallButtonType), typeof(LorraniaImageSmallButton),
                    new FrameworkPropertyMetadata(ImageSmallButtonType.None,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                        new PropertyChangedCallback(OnImageSmallButtonTypeChanged)));

        public ImageSmallButtonType ImageButtonType
        {
            get { return (ImageSmallButtonType)GetValue(ImageButtonTypeProperty); }
            set { SetValue(ImageButtonTypeProperty, value); }
        }

        private static void OnImageSmallButtonTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
