/*
 * Extension helpers for WPF elements: measuring text, saving and restoring static settings around
 * a window's lifetime, putting off focus and scrolling until an element is loaded, showing a timed
 * popup tip, and finding the first validation error in an element tree. HasErrors and HasErrors2
 * call ShowTip, which calls BringIntoViewEx to select enclosing TabItems so the popup's target is
 * visible. Deferred actions subscribe to Loaded and then unsubscribe themselves, so each runs
 * once.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;   
using System.Windows.Controls.Primitives;        // popup in ShowTip
using System.Linq;
namespace Atom
{
    public static class UIExtensions
    {
        public static Size MeasureSize(this string str, string strFontName, double nFontSize)
        {
            var formattedText = new FormattedText(
                str,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(strFontName),
                nFontSize,
                Brushes.Black);

            // Width includes trailing whitespace, so a string that ends in spaces measures wider
            // than its trimmed form.
            return new Size(formattedText.WidthIncludingTrailingWhitespace,
                formattedText.Height);
        }

        // open a window with static storage attributes,
        // remember settings 
        public static void PStaticHost(this Window main, string settings)
        {
            try
            {
                // manually include current assembly since earlier assemblies were loaded before we subscribed.
                PStaticAttribute.AutoIncludeAssembly(typeof(WindowSizeMemo).Assembly);
                // Settings are loaded from the local file before the Closing handler is attached.
                // Any exception here, such as the file not existing, is discarded and the window
                // still opens.
                using (FileStream stream = new FileStream(Atom.Util.GetLocalFile(settings), FileMode.Open))
                {
                    PStaticAttribute.Load(null, stream, "", PStaticAttribute.Format.BINARY);
                }
            }
            catch (Exception)
            {
            }

            // Each close rewrites the whole settings file with FileMode.Create, which truncates
            // the previous contents. Save failures are discarded as well.
            main.Closing += (a, b) =>
            {
                try
                {
                    using (FileStream stream = new FileStream(Atom.Util.GetLocalFile(settings), FileMode.Create))
                    {
                        PStaticAttribute.Save(null, stream, "", PStaticAttribute.Format.BINARY);
                    }
                }
                catch (Exception)
                {
                }
            };
        }


        public static void BringIntoView2(this FrameworkElement element)
        {
            // An element that is not yet loaded has no layout to scroll to, so the request waits
            // for its Loaded event.
            if (element.IsLoaded)
                element.BringIntoView();
            else
                element.Loaded += BrintIntoViewOnLoaded;
        }

        private static void BrintIntoViewOnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
            {
                FrameworkElement elem = sender as FrameworkElement;
                elem.BringIntoView();
                // Unsubscribing makes the deferred request fire once, so a later reload of the
                // same element does not scroll again.
                elem.Loaded -= BrintIntoViewOnLoaded;
            }
        }

        public static void FocusEx(this FrameworkElement element)
        {
            if (element.IsLoaded)
                element.Focus();
            else
                element.Loaded += FocusOnLoaded;
        }

        private static void FocusOnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement)
            {
                FrameworkElement elem = sender as FrameworkElement;
                elem.Focus();
                // As in the scroll helper, the handler removes itself, so focus is taken only on
                // the first Loaded.
                elem.Loaded -= FocusOnLoaded;
            }
        }
        
        public static void ShowTip(this UIElement target, string message)
        {
            ShowTip(target, message, PlacementMode.Right, 10);
        }

        public static void ShowTip(this UIElement target, string message,
              PlacementMode mode, double duration)
        {
            Popup tip = new Popup
            {
                Placement = mode,
                PlacementTarget = target,
                Opacity=0.5,
            };

            tip.Child = new Border
            {
                Child = new TextBlock
                {
                    Text = message,
                    Foreground = Brushes.Black,
                    TextWrapping = TextWrapping.Wrap,
                    Margin = new Thickness(5, 2, 5, 5)
                },
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                Background = new SolidColorBrush(Color.FromRgb(255, 255, 128)),
                MaxWidth = 200
            };

            // A duration of 0 becomes 10 seconds. Any other value is used as given, in seconds.
            if (duration == 0)
                duration = 10;  // auto close after 10 seconds
           DispatcherTimer timer = 
                new DispatcherTimer
                {
                    Interval = TimeSpan.FromSeconds(duration)
                };

            // lostFocus is declared before it is assigned so the lambda can refer to itself and
            // unhook. Whichever comes first, the timer tick or the loss of focus, closes the
            // popup, stops the timer and removes the handler.
            RoutedEventHandler lostFocus = null;
            timer.Tick +=
                (a, s) =>
                {
                    tip.IsOpen = false;
                    timer.Stop();
                    target.LostFocus -= lostFocus;
                };

            lostFocus =
                (a,s) =>
                {
                    tip.IsOpen = false;
                    timer.Stop();
                    target.LostFocus -= lostFocus;
                };
            target.LostFocus += lostFocus;

            // LostFocus is hooked before Focus is called. Before that, the target is made visible
            // by selecting any TabItem ancestors.
            target.BringIntoViewEx();   // make sure visible
            target.Focus();
            tip.IsOpen = true;
            timer.Start();
        }

        // battle through logical and visual trees of children of parent
        // to determine if any is flagged as having errors.  The first
        // element in error is made visible by toggling TabItem selection
        // convoluted, but logical tree has needed info above tab item
        // and visual tree has the rest.
        public static bool HasErrors(this UIElement parent)
        {
            // Walks the logical tree depth first and stops at the first element with a validation
            // error. That element is focused, and its first error is shown in a popup if the error
            // is a string. As the recursion unwinds with true, every TabItem on the path is
            // selected, so nested tabs open from the inside out.
            foreach (var obj in LogicalTreeHelper.GetChildren(parent))
            {
                if (obj is UIElement)
                {
                    UIElement elem = obj as UIElement;

                    // easy answer
                    if(Validation.GetHasError(obj as UIElement))
                    {
                        elem.Focus();
                        object content = Validation.GetErrors(elem)[0].ErrorContent as string;
                        if (content != null)
                            ShowTip(elem, content as string);
                        return true;
                    }

                    // recurse down descendents
                    if (HasErrors(elem))
                    {
                        if (elem is TabItem)
                            (elem as TabItem).IsSelected=true;
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool HasErrors2(this UIElement parent)
        {
            // Same depth-first search and TabItem selection as HasErrors, but over visual
            // children, so it also reaches template parts that logical children do not list.
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var obj = VisualTreeHelper.GetChild(parent, i);
                if (obj is UIElement)
                {
                    UIElement elem = obj as UIElement;

                    // easy answer
                    if (Validation.GetHasError(obj as UIElement))
                    {
                        elem.Focus();
                        object content = Validation.GetErrors(elem)[0].ErrorContent as string;
                        if (content != null)
                            ShowTip(elem, content as string);
                        return true;
                    }

                    // recurse down descendents
                    if (HasErrors2(elem))
                    {
                        if (elem is TabItem)
                            (elem as TabItem).IsSelected = true;
                        return true;
                    }
                }
            }

            return false;
        }

        public static void BringIntoViewEx(this DependencyObject element)
        {
            // Every TabItem among the logical ancestors is selected, not just the nearest, so an
            // element inside nested tab controls is shown at each level before BringIntoView runs.
            for (var parent = LogicalTreeHelper.GetParent(element); parent != null;
                     parent = LogicalTreeHelper.GetParent(parent))
            {
                if (parent is TabItem)
                    (parent as TabItem).IsSelected = true;
            }

            if (element is FrameworkElement)
                (element as FrameworkElement).BringIntoView();
        }


        public static void RetainSelectionOnDelete(this ListBox listBox)
        {
            // The created instance is not stored by this method.
            new ListBoxSelectionOnDeleteMemo(listBox);
        }

         public static String ToDisplay(this Double value)
        {
            // Formats with the current culture and default precision.
            return value.ToString();
        }

        public static Window GetPossibleOwner()
        {
            if(Application.Current==null)
                return null;

            // Returns null when there is no Application or when none of its windows is active.
            return Application.Current.Windows.Cast<Window>().FirstOrDefault(win => win.IsActive);
        }
    }
}
