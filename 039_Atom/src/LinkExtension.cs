/*
 * A XAML markup extension that sets a dependency property from the Path expression, evaluated by
 * one shared static Rivet instance against the target element's DataContext. ProvideValue records
 * the target property and evaluates once. Unless Mode is OneTime it also creates a LinkHelper for
 * the element; with OneWayToSource it only creates the helper. Evaluate runs the result through
 * Map, then formats or converts it. Update pushes the value on the element's dispatcher, and
 * UpdateBack maps the property value in reverse and assigns it to Path. ProvideValue must set
 * mTargetProp before Update or UpdateBack runs.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Atom
{
    [MarkupExtensionReturnType(typeof(object))]
    public class LinkExtension : MarkupExtension
    {
        /// <summary>
        /// Shared by every instance and created lazily, with System imported, by either Evaluator
        /// or Evaluate.
        /// </summary>
        static Rivet sRivet;
        DependencyProperty mTargetProp;
        string mpath;
        string mfmt;
        BindingMode mmode;
        string mmap;

        public LinkExtension()
        {
            Mode = BindingMode.Default;
        }

        public LinkExtension(string path)
        {
            Path = path;
        }

        public static Rivet Evaluator
        {
            get
            {
                if (sRivet == null)
                {
                    sRivet = new Rivet();
                    sRivet.AddUsing("System");
                }
                return sRivet;
            }
        }

        /// <summary>
        /// Returns false on null data or on any exception; callers then leave the property
        /// untouched.
        /// </summary>
        private bool Evaluate(object data, out object value)
        {
            value = null;
            if (data == null)
                return false;
            if (sRivet == null)
            {
                sRivet = new Rivet();
                sRivet.AddUsing("System");
            }
            try
            {
                value = DoMap(sRivet.Eval(Path,data), 0, 1);
                if (!string.IsNullOrEmpty(Format))
                {
                    // Format applies only to string targets whose value type has ToString(string);
                    // for example 3.5 with "0.00" gives "3.50" under a '.' decimal culture. Other
                    // cases fall through to Converter.Convert, ignoring Format.
                    if (mTargetProp.PropertyType == typeof(string))
                    {
                        var mi = value.GetType().GetMethod("ToString", new Type[] { typeof(string) });
                        if (mi != null)
                        {
                            value = mi.Invoke(value, new object[] { Format});
                            return true;
                        }
                    }
                }
                value = Converter.Convert(value, mTargetProp.PropertyType);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Map holds "key:value" pairs separated by '|', and from/to choose which side is matched
        /// and which is returned. With "1:Yes|0:No|*:Unknown", 0 gives "No" and 5 gives "Unknown".
        /// Matching is case-insensitive on ToString(), the first match wins, entries without
        /// exactly one colon are skipped, and no match throws.
        /// </summary>
        public object DoMap(object value, int from, int to)
        {
            if (string.IsNullOrEmpty(Map))
                return value;
            var valstr = value.ToString();
            var map = Map;
            foreach (var m in map.Split('|'))
            {
                var item = m;
                var p = item.Split(':');
                if (p.Length != 2)
                    continue;
                if (p[from] == "*" || string.Equals(p[from], valstr, StringComparison.OrdinalIgnoreCase))
                    return p[to];
            }
            throw new Exception(string.Format("No mapping found for {0} in {1}", value, Map));
        }


        public void Update(FrameworkElement elem)
        {
            try
            {
                object val;
                if (!Evaluate(elem.DataContext, out val))
                    return;
                // SetValue must run on the element's dispatcher thread, so the call is invoked
                // there when needed.
                Action a = new Action(()=>elem.SetValue(mTargetProp, val)); 
                if (elem.Dispatcher.CheckAccess())
                    a();
                else
                    elem.Dispatcher.Invoke(a);
            }
            catch (Exception)
            {
            }
        }

        public void UpdateBack(FrameworkElement elem)
        {
            try
            {
                if (elem.DataContext == null)
                    return;
                // Maps backwards (side 1 to side 0), so "Yes" yields the string "1". It is then
                // assigned through the variable tmp by evaluating "Path=tmp". Errors are
                // swallowed.
                Evaluator.SetVar("tmp", DoMap(elem.GetValue(mTargetProp),1,0));
                sRivet.Eval(Path + "=tmp", elem.DataContext);
            }
            catch (Exception)
            {
            }
        }

        public override object ProvideValue(IServiceProvider provider)
        {
            var target = (IProvideValueTarget)provider.GetService(typeof(IProvideValueTarget));
            var elem = target.TargetObject as FrameworkElement;
            if (elem == null)
                return this;

            mTargetProp = target.TargetProperty as DependencyProperty;
            if (mTargetProp == null)
                return DependencyProperty.UnsetValue;
            // OneWayToSource skips the initial evaluation, so the property keeps its default.
            if (Mode == BindingMode.OneWayToSource)
            {
                var tmp = new LinkHelper(elem, this, mTargetProp);
                return DependencyProperty.UnsetValue;
            }

            object val;
            bool success = Evaluate(elem.DataContext, out val);
            if (Mode != BindingMode.OneTime)
                new LinkHelper(elem, this, mTargetProp);
            return success ? val : DependencyProperty.UnsetValue;
        }

        public string Path 
        {
            get { return mpath; }
            set { mpath = value; }
        }

        public string Format
        {
            get => mfmt;
            set=>mfmt = value;
        }

        public BindingMode Mode
        {
            get=>mmode;
            set=>mmode = value;
        }

        public string Map
        {
            get=>mmap;
            set=>mmap = value;
        }
    }
}
