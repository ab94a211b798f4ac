/*
 * A named, sized band of a report that owns its items and the Canvas showing them. Shift stores
 * the name, height, owning report and items in that order. Active is exclusive within a report:
 * turning one section on turns off the others. ChangeItemsCollection adds or removes items as one
 * undo step and then raises CollectionChanged.
 */
using System;
using System.Xaml;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Media;
using Atom.TreeUtils;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Atom.Report
{
	[Shiftable("Atom.Report.Section", 1)]
    internal class Section : IShiftable, INotifyPropertyChanged
    {
		[UndoStack.Skip]
		public Report Report;
		public string Name;
		[UndoStack.Skip]
		public Canvas Canvas;
		public List<RItem> Items = new List<RItem>();
		private double mHeight;
        private bool mActive;

        public RItem GetItemAt(Point pt)
        {
            // Returns the first item whose rectangle contains the point, or null.
            return Items.FirstOrDefault(a => a.Rect.Contains(pt));
        }

        public void Shift(Shifter S)
        {
            S .Shift(ref Name)
                .Shift(ref mHeight)
                .Shift(ref Report);
            S.Shift(Items);
        }

        public double Height
        {
            get
            {
                return mHeight;
            }
            set
            {
                // Changes of 0.1 or less are ignored, for example 42 to 42.05.
                if (System.Math.Abs(mHeight - value) > 0.1)
                {
                    mHeight = value;
                    if (PropertyChanged != null)    PropertyChanged(this, new PropertyChangedEventArgs("Height"));
                }
            }
        }

        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                if (mActive != value)
                {
                    // Every other section of the same report is set inactive before this one's
                    // state is stored.
                    Report.Sections.ForEach(a=>{if (a != this) a.Active = false;});
                    mActive = value;
                    if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Active"));
                }
            }
        }

		public event PropertyChangedEventHandler PropertyChanged;
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public void ChangeItemsCollection(List<RItem> coll, bool iAdd)
		{
		  // The undo stack belongs to the ReportPanel found above this section's Canvas.
		  ReportPanel r = TreeUtils.LogicalTreeUtils.FindLogicalParent<ReportPanel>(Canvas);
		  r.mUndoStack.Watch(this);
		  if (iAdd)
			coll.ForEach(x => Items.Add(x));
		  else
			coll.ForEach(x => Items.Remove(x));
		  // The callback passed to Commit rebuilds the canvas. It removes every child tagged with
		  // an RItem, walking backwards so removals do not shift indexes still to be visited, then
		  // re-adds the visual of every current item.
		  r.mUndoStack.Commit(string.Empty, (x) => {
			PropertyGrid.It.Inspect(null);
			for (int i = Canvas.Children.Count - 1; i >= 0; i--)
			{
			  FrameworkElement v = Canvas.Children[i] as FrameworkElement;
			  if (v.Tag != null && v.Tag is RItem)
				Canvas.Children.Remove(v);
			}
			Items.ForEach(y => Canvas.Children.Add(y.Visual));
		  });
		  if (CollectionChanged != null) CollectionChanged(this, new NotifyCollectionChangedEventArgs(iAdd ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Remove, coll));
		}
	}
}
