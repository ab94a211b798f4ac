/*
 * Keeps one dependency property of an element and a LinkExtension in step. Source changes arriving
 * through the DataContext call mLink.Update, and target changes call mLink.UpdateBack. The two
 * miUpdating flags stop each direction from echoing back through the other while it runs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Atom
{
    class LinkHelper
    {
        public LinkHelper(FrameworkElement elem, LinkExtension link, DependencyProperty dp)
        {
            mElem = elem;
            elem.Loaded += OnLoaded;
            elem.Unloaded += OnUnloaded;
            // Source listening is skipped for OneWayToSource and target listening for OneWay. The
            // DataContext subscription is moved to the new object whenever the DataContext
            // changes.
            if (link.Mode != BindingMode.OneWayToSource)
            {
                elem.DataContextChanged += OnDataContextChanged;
                if (elem.DataContext is INotifyPropertyChanged inpc)
                    inpc.PropertyChanged += OnPropertyChanged;
            }

            if (link.Mode != BindingMode.OneWay)
            {
                mDpd = DependencyPropertyDescriptor.FromProperty(dp, elem.GetType());
                mDpd?.AddValueChanged(elem, OnTargetChanged);
            }
            mLink = link;
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            mUnloaded = true;
            if (mElem.DataContext is INotifyPropertyChanged inpc)
                inpc.PropertyChanged -= OnPropertyChanged;
            mDpd?.RemoveValueChanged(mElem, OnTargetChanged);
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!mUnloaded)
                return;
            mUnloaded = false;
            mDpd?.AddValueChanged(mElem, OnTargetChanged);
            if (mLink.Mode != BindingMode.OneWayToSource)
            {
                if (mElem.DataContext is INotifyPropertyChanged inpc)
                    inpc.PropertyChanged += OnPropertyChanged;
                try
                {
                    miUpdatingTarget = true;
                    mLink.Update(mElem);
                }
                finally { miUpdatingTarget = false; }
            }
        }

        void OnTargetChanged(object sender, EventArgs e)
        {
            if (!miUpdatingTarget && miTargetValueSet)
            {
                try
                {
                    miUpdatingSource = true;
                    mLink.UpdateBack(mElem);
                }
                finally { miUpdatingSource = false; }
            }
            // The first target change only sets this flag and is never sent back to the source.
            miTargetValueSet = true;
        }

        void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (miUpdatingSource)
                return;
            try
            {
                miUpdatingTarget = true;
                // Only changes whose property name occurs in the link's Path, or that name no property (all changed),
                // refresh the target.
                if (string.IsNullOrEmpty(e.PropertyName) || mLink.Path.Contains(e.PropertyName))
                    mLink.Update(mElem);
            }
            finally { miUpdatingTarget = false; }
        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                miUpdatingTarget = true;
                if (e.OldValue is INotifyPropertyChanged inpc)
                    inpc.PropertyChanged -= OnPropertyChanged;
                inpc = e.NewValue as INotifyPropertyChanged;
                if (inpc != null && !mUnloaded)
                    inpc.PropertyChanged += OnPropertyChanged;

                mLink.Update(mElem);
            }
            finally { miUpdatingTarget = false; }
        }

        bool miUpdatingTarget; bool miUpdatingSource;
        bool miTargetValueSet;
        bool mUnloaded;
        DependencyPropertyDescriptor mDpd;
        FrameworkElement mElem;
        LinkExtension mLink;
    }
}
