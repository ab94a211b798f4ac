/*
 * Fades a named element inside a container from fully transparent to opaque over one second. It
 * builds a Storyboard with a single Opacity animation and starts it against the container, which
 * must be able to resolve controlName.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace CysaVio.Utilities
{
    public class ControlUtil
    {
        public static void FadeIn(FrameworkElement container, string controlName)
        {
            Storyboard storyboard = new Storyboard();
            TimeSpan duration = new TimeSpan(0, 0, 1);
            DoubleAnimation doubleanimation = new DoubleAnimation();
            doubleanimation.From = 0.0;
            doubleanimation.To = 1.0;
            doubleanimation.Duration = new Duration(duration);

            Storyboard.SetTargetName(doubleanimation, controlName);

            Storyboard.SetTargetProperty(doubleanimation,
                new PropertyPath(FrameworkElement.OpacityProperty));
            storyboard.Children.Add(doubleanimation);

            storyboard.Begin(container);
        }
    }
}
