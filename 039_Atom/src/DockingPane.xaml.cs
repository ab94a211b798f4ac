/*
 * Arranges the main content in the centre of a 5x5 grid, with a collapsible pane, splitter and
 * button strip on each side; sides are indexed 0 left, 1 top, 2 right, 3 bottom. DockingWin
 * objects call back into UpdateSides and UpdateThisWin to move their buttons and show or hide
 * themselves. The content's grid placement is bound to the Content* properties with DataContext
 * set to this control, and EnsureSide raises change notifications to refresh it. A fixed dock
 * pushes the content aside, while a floating dock draws over it because the panes have a higher
 * ZIndex.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Atom
{
  public partial class DockingPane : UserControl, INotifyPropertyChanged
  {
    #region INotifyPropertyChanged Members

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    private void OnModified(string str)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(str));
    }

    #endregion


    /// <summary>
    /// When true, floating docks are drawn at 0.8 opacity.
    /// </summary>
    bool miTransparentFloating = false;
    /// <summary>
    /// Docks are kept in AddDock order, which is the order PinnedStates reads and writes.
    /// </summary>
    ObservableCollection<DockingWin> mDocks = new ObservableCollection<DockingWin>();


    // Per-side controls, indexed left, top, right, bottom
    StackPanel[] mStacks = new StackPanel[4];
    UniformGrid[] mUniGrids = new UniformGrid[4];
    GridSplitter[] mGridSpliters = new GridSplitter[4];

    public DockingPane()
    {
      InitializeComponent();
      DataContext = this;

      mStacks[0] = mLeftBtnStack;
      mStacks[1] = mTopBtnStack;
      mStacks[2] = mRightBtnStack;
      mStacks[3] = mBottomBtnStack;
      mUniGrids[0] = mLeftPane;
      mUniGrids[1] = mTopPane;
      mUniGrids[2] = mRightPane;
      mUniGrids[3] = mBottomPane;
      mGridSpliters[0] = mLeftSplit;
      mGridSpliters[1] = mTopSplit;
      mGridSpliters[2] = mRightSplit;
      mGridSpliters[3] = mBottomSplit;
    }

    public ContentControl MainContentPresenter
    {
      get { return mContentPresenter; }
    }

    public bool TransparentFloating
    {
      get { return miTransparentFloating; }
      set { miTransparentFloating = value; }
    }

    public object MainContent
    {
      get { return mContentPresenter.Content; }
      set { mContentPresenter.Content = value; }
    }

    public void AddDock(int nSide, string strTitle, string strButtonTitle, object content)
    {
      DockingWin win = new DockingWin(this, nSide, strTitle, strButtonTitle, content);
      mDocks.Add(win);
    }

    /// <summary>
    /// A side counts as fixed when at least one dock on it is showing and not floating. Only fixed
    /// sides push the content aside.
    /// </summary>
    public bool IsThisSideFixed(int nSide)
    {
      foreach (DockingWin d in mDocks)
      {
        if (d.Side == nSide && d.IsShowing && !d.IsFloating)
          return true;
      }

      return false;
    }

    /// <summary>
    /// One entry per dock, in AddDock order. On set, a shorter list leaves the remaining docks
    /// unchanged and extra entries are ignored.
    /// </summary>
    public List<bool> PinnedStates 
    { 
      get
      {
        List<bool> states = new List<bool>();
        foreach (DockingWin d in mDocks)
        {
          states.Add(d.Btn.IsChecked.Value);
        }

        return states;
      }
      set
      {
        int i = 0;
        foreach (DockingWin d in mDocks)
        {
          if (i < value.Count)
            d.Btn.IsChecked = value[i];
          i++;
        }

      }
    }

    /// <summary>
    /// Removes the button from whichever strip holds it, then adds it to the strip for the dock's
    /// current side.
    /// </summary>
    internal void UpdateSides(DockingWin win)
    {
      // Remove from the existing side stackpanel, by searching
      foreach (StackPanel p in mStacks)
      {
        if (p.Children.Contains(win.Btn))
        {
          p.Children.Remove(win.Btn);
          break;
        }
      }

      // Put the button into the appropriate one panel
      mStacks[win.Side].Children.Add(win.Btn);
    }

    public bool IsThisSideShowing(int nSide)
    {
      return mUniGrids[nSide].Visibility == System.Windows.Visibility.Visible;
    }

    /// <summary>
    /// Left and right docks map to grid columns 1 and 3, top and bottom to rows 1 and 3. The value
    /// is the pixel size, e.g. 200 for the default side width.
    /// </summary>
    public double GetDockingWinWidth(int nSide)
    {
      if (nSide == 0)
        return mGrid.ColumnDefinitions[1].Width.Value;
      else if (nSide == 2)
        return mGrid.ColumnDefinitions[3].Width.Value;
      else if (nSide == 1)
        return mGrid.RowDefinitions[1].Height.Value;
      else
        return mGrid.RowDefinitions[3].Height.Value;
    }

    public void SetDockingWinDimension(int nSide, double fDim)
    {
      if (nSide == 0)
        mGrid.ColumnDefinitions[1].Width = new System.Windows.GridLength(fDim);
      else if (nSide == 2)
        mGrid.ColumnDefinitions[3].Width = new System.Windows.GridLength(fDim);
      else if (nSide == 1)
        mGrid.RowDefinitions[1].Height = new System.Windows.GridLength(fDim);
      else
        mGrid.RowDefinitions[3].Height = new System.Windows.GridLength(fDim);
    }

    internal GridSplitter GetSplitter(int nSide)
    {
      return mGridSpliters[nSide];
    }

    internal void UpdateThisWin(DockingWin win)
    {
      // Move the window to the appropriate place
      UniformGrid g = mUniGrids[win.Side];

      // A floating dock may open only on a side with no fixed dock; otherwise it is removed and
      // reset to hidden and not floating.
      if (win.IsShowing)
      {
        if (win.IsFloating)
        {
          if (IsThisSideFixed(win.Side))
          {
            if (g.Children.Contains(win))
              g.Children.Remove(win);
            win.IsShowing = win.IsFloating = false;
          }
          else
          {
            // Hide everything else in this side
            if (g.Children.Count > 0)
            {
              foreach (var row in g.Children)
                if (row != win)
                  (row as DockingWin).IsShowing = false;
              g.Children.Clear();
            }
            g.Children.Add(win);
            if (miTransparentFloating)
              win.Opacity = 0.8;
            else
              win.Opacity = 1;
          }
        }
        else
        {
          if (!g.Children.Contains(win))
            g.Children.Add(win);
          win.Opacity = 1;
        }

        EnsureSide(win.Side, true);   // open side
      }
      else
      {
        // The side collapses only when its last dock leaves.
        g.Children.Remove(win);
        if (g.Children.Count == 0)
          EnsureSide(win.Side, false);      // close side
      }
    }

    public int ContentRowStart
    {
      get
      {
        // The content starts in row 2 only when the top side is fixed; otherwise it starts in row
        // 1 and lies under a floating or collapsed top pane.
        return IsThisSideFixed(1) ? 2 : 1;
      }
    }

    public int ContentColStart
    {
      get
      {
        return IsThisSideFixed(0) ? 2 : 1;
      }
    }

    public int ContentRowSpan
    {
      get 
      {
        // AdjacentFixedCount(0) counts fixed top and bottom sides. Neither fixed gives span 3 from
        // row 1; a fixed top only gives span 2 from row 2; both fixed gives span 1.
        return (1 + (2 - AdjacentFixedCount(0)));
      }
    }

    public int ContentColSpan
    {
      get
      {
        // AdjacentFixedCount(1) counts fixed left and right sides, giving spans of 3, 2 or 1 in
        // the same way as the rows.
        return (1 + (2 - AdjacentFixedCount(1)));
      }
    }

    // Returns count of open sides that are adjacent to nSide
    private int AdjacentOpenCount(int nSide)
    {
      return (IsThisSideShowing((nSide + 1) % 4) ? 1 : 0) +
        (IsThisSideShowing((nSide + 3) % 4) ? 1 : 0);
    }

    // Returns count of fixed sides that are adjacent to nSide
    private int AdjacentFixedCount(int nSide)
    {
      return (IsThisSideFixed((nSide + 1) % 4) ? 1 : 0) +
        (IsThisSideFixed((nSide + 3) % 4) ? 1 : 0);
    }

    // Opens/Closes a given side
    private void EnsureSide(int nSide, bool iOpen)
    {
      UniformGrid u = mUniGrids[nSide];

      if (iOpen)
      {
        if (u.Visibility != System.Windows.Visibility.Visible)
        {
          u.Visibility = System.Windows.Visibility.Visible;
          mGridSpliters[nSide].Visibility = System.Windows.Visibility.Visible;
        }
      }
      else
      {
        if (u.Visibility != System.Windows.Visibility.Collapsed)
        {
          u.Visibility = System.Windows.Visibility.Collapsed;
          mGridSpliters[nSide].Visibility = System.Windows.Visibility.Collapsed;
        }
      }

      if (nSide == 0 || nSide == 2)
      {
        OnModified("ContentColStart");
        OnModified("ContentColSpan");
      }
      else
      {
        OnModified("ContentRowStart");
        OnModified("ContentRowSpan");
      }
    }
  }
}
