/*
 * A design-time editor surface for a Report. It stacks one block per section on a single canvas: a
 * caption tab, a section canvas holding a white background, optional grid lines and the item
 * visuals, then a resize grabber. Change events from the report, its sections and its items either
 * patch these visuals or rebuild them. Methods marked with CmdSink handle commands such as undo
 * and redo, the clipboard, item-creation mode, alignment, saving and preview. Mouse input hands
 * off to helper tools attached to a canvas. Zoom and pan state (mfScale, mptCen) becomes a render
 * transform in RedoTransform.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Data;
using System.Globalization;

namespace Atom.Report
{
   internal class ReportPanel : Border
   {
      #region instance fields
      /// <summary>
      /// Caption border per section, so SectionPropertyChanged can recolor it when "Active"
      /// changes. MakeSectionPanels clears and refills this map, and its Add throws if the same
      /// section appears twice.
      /// </summary>
      Dictionary<Section, Border> mSectionCaptions = new Dictionary<Section, Border>();
      /// <summary>
      /// Static, so every ReportPanel in the process shares one clipboard. Copy fills it and Paste
      /// reads it, taking each entry's Clone again on every paste.
      /// </summary>
      static RItem[] Clipboard;
      /// <summary>
      /// Changing commands call Watch before editing and Commit afterwards, passing a callback that
      /// brings the canvases back in line with the model. IsModified reads its state.
      /// </summary>
      public UndoStack mUndoStack = new UndoStack();
      /// <summary>
      /// Lines that must stay thin at any zoom. The wheel handler and ZoomExtents set their
      /// StrokeThickness to 1/mfScale, so at scale 2 the stroke is 0.5 units, which is one screen
      /// unit after scaling.
      /// </summary>
      List<Shape> ThinBordered = new List<Shape>();
      #endregion

      #region construction
      #region Nested type: OpacityConverter

      /// <summary>
      /// One-way converter from bool to opacity: true gives 1.0, false gives 0.0 and null gives
      /// 1.0. Grid lines bind their Opacity through it to Report.DisplayGrid, so they show or hide
      /// without a rebuild.
      /// </summary>
      [ValueConversion(typeof(bool), typeof(double))]
      public class OpacityConverter : IValueConverter
      {
         #region IValueConverter Members

         public object Convert(object value, Type targetType, object parameter,
                               CultureInfo culture)
         {
            if (value == null) return 1.0;

            return (bool)value ? 1.0 : 0.0;
         }

         public object ConvertBack(object value, Type targetType, object parameter,
                                   CultureInfo culture)
         {
            // Only the source-to-target direction is supported.
            throw new NotSupportedException();
         }

         #endregion
      }

      #endregion

      /// <summary>
      /// Passed by ref to Shifter.Shift in Save, so that call can replace the instance this field
      /// holds.
      /// </summary>
      internal Report Report;

      internal Canvas ReportCanvas;
      /// <summary>
      /// Zoom factor in screen units per canvas unit. The wheel handler clamps it to 0.01–100;
      /// ZoomExtents sets it from the fit without clamping.
      /// </summary>
      double mfScale = 1;
      Brush mbrGrid = new SolidColorBrush(Color.FromRgb(240, 240, 240));

      /// <summary>
      /// The order of steps matters here: section panels must exist before "r:Pick" runs, because
      /// SetPick sets the cursor on every section's Canvas.
      /// </summary>
      public ReportPanel(Report r, CmdRouter router)
      {
         ClipToBounds = true;
         Background = Brushes.LightGray;

         (Report = r).DesignMode = true;

         // This height is only a starting value; MakeSectionPanels overwrites it with the total
         // stacked height of all section blocks.
         ReportCanvas = new Canvas { Width = r.CanvasWidth,
                                     Height = r.CanvasHeight,
                                     HorizontalAlignment = HorizontalAlignment.Left,
                                     VerticalAlignment = VerticalAlignment.Top,
                                     SnapsToDevicePixels = true };
         Child = ReportCanvas;

         foreach (var s in Report.Sections)
         {
            s.CollectionChanged += SectionItemsChanged;
            s.PropertyChanged += SectionPropertyChanged;
         }
         Report.PropertyChanged += ReportPropertyChanged;

         IsVisibleChanged += (a, b) =>
         { 
            if (!IsVisible)
            {  // disconnect to prevent zombies!
               foreach (var s in Report.Sections)
               {
                  s.CollectionChanged -= SectionItemsChanged;
                  s.PropertyChanged -= SectionPropertyChanged;
               }
               Report.PropertyChanged -= ReportPropertyChanged;
            }
            else
            {
               // Removing each handler before adding it keeps exactly one subscription. The
               // constructor has already subscribed, so without the removal the first time the
               // panel becomes visible would add a second one.
               foreach (var s in Report.Sections)
               {
                  s.CollectionChanged -= SectionItemsChanged;
                  s.PropertyChanged -= SectionPropertyChanged;
                  s.CollectionChanged += SectionItemsChanged;
                  s.PropertyChanged += SectionPropertyChanged;
               }
               Report.PropertyChanged -= ReportPropertyChanged;
               Report.PropertyChanged += ReportPropertyChanged;
            }
         };

         MakeSectionPanels();

         // Deferred to Loaded because ActualWidth and ActualHeight are still zero before the first
         // layout pass, and ZoomExtents divides them to get the fit.
         Loaded += (a, b) => ZoomExtents();

         MouseWheel += ReportPanel_MouseWheel;

         ReportEditor.Router.IssueCmd("r:Pick");

         MouseDown += OnMouseDown;
      }

      /// <summary>
      /// A change to "Active" only recolors that section's caption. Any other property rebuilds
      /// every panel, because a change such as a new height moves all the sections below it.
      /// </summary>
      void SectionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         var s = sender as Section;
         if (s==null) return;

         switch(e.PropertyName)
         {
            case "Active":
               mSectionCaptions[s].Background=s.Active ? Brushes.LightSkyBlue : Brushes.WhiteSmoke; 
               break;
               
            default:
               MakeSectionPanels();  // fallback to rebuild
               break;    
         }
      }

      /// <summary>
      /// A change to GridSize redraws each section's contents in place; the section heights, and so
      /// the positions, stay the same.
      /// </summary>
      void ReportPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         var r = sender as Report;
         if (r == null) return;

         switch(e.PropertyName)
         {
            case "GridSize":
               r.Sections.ForEach(a => MakeSection(a));
               break;
         }
      }

      /// <summary>
      /// Rebuilds the whole stack from the top down, with y running through caption, section body
      /// and an 8-unit gap. For example, a caption 14 units high and a section 100 high put the
      /// grabber at y 114 and the next caption at y 122.
      /// </summary>
      void MakeSectionPanels()
      {
         ReportCanvas.Children.Clear();
         ThinBordered.Clear();
         mSectionCaptions.Clear();

         var y = 0.0;
         foreach(var s in Report.Sections)
         {
            // section captions ...
            var txt = new TextBlock { Text = s.Name, Margin = new Thickness(4, 0, 0, 0), FontSize = 9 };
            // Measuring with unbounded space gives the text's natural size. The caption's height
            // is that height plus 2, rounded, and its width is the text width plus 20.
            txt.Measure(new Size(double.MaxValue, double.MaxValue));
            var y2 = Math.Round(txt.DesiredSize.Height +2);

            var bd = new Border { Width = txt.DesiredSize.Width + 20, 
                                  Height =  y2, 
                                  Background = Brushes.WhiteSmoke,
                                  CornerRadius = new CornerRadius(3,3,0,0) };
            bd.Child = txt;
            Canvas.SetTop(bd, y);
            ReportCanvas.Children.Add(bd);
            y += y2;

            mSectionCaptions.Add(s, bd);

            // section itself ...
            var canvas = new Canvas { Width = Report.CanvasWidth, 
                                      Height = s.Height, 
                                      Tag = s,
                                      ClipToBounds = true};
            Canvas.SetTop(canvas, y);
            ReportCanvas.Children.Add(canvas);
            y += s.Height;
            // Later code reaches a section's visuals only through s.Canvas: MakeSection,
            // HitSection, the item handlers and the tools.
            s.Canvas = canvas;

            MakeSection(s);

            // sizing grabber
            bd = new Border {  Width=y2 * 2, 
                               Height=y2 * .8, 
                               Background = Brushes.WhiteSmoke,
                               CornerRadius = new CornerRadius(0,0,3,3),
                               Cursor = Cursors.SizeNS, Tag = s };

            Canvas.SetTop(bd, y);
            Canvas.SetLeft(bd, Report.CanvasWidth - 2 * y2);
            var path = new System.Windows.Shapes.Path { Data = Geometry.Parse("M0,0L3,3L6,0"),
                                Stroke=Brushes.SlateGray, StrokeThickness=2,
                                VerticalAlignment = VerticalAlignment.Center,
                                HorizontalAlignment = HorizontalAlignment.Center,
                                Margin = new Thickness(1,1,0,0)};
            // The section comes from the grabber's Tag. The resizer attaches to the whole
            // ReportCanvas, so dragging keeps working after the pointer leaves the grabber.
            bd.MouseDown += (s2,e) =>
            {
            var sect = (Section)((Border)s2).Tag;
            new SectionResizer(sect, this).Attach(ReportCanvas);
            };
            bd.Child = path;
            ReportCanvas.Children.Add(bd);

            y += 8;
         }

         // ZoomExtents centers on and fits to this stacked height.
         ReportCanvas.Height = y;
      }

      /// <summary>
      /// Rebuilds one section's canvas: white background, grid lines when DisplayGrid is set, then
      /// every item's visual.
      /// </summary>
      void MakeSection(Section sect)
      {
         // fundamentals ...
         // Only this section's lines are taken out of the list, so lines of other sections keep
         // following the zoom thickness.
         ThinBordered.RemoveAll(sh => sect.Canvas.Children.Contains(sh));
         sect.Canvas.Children.Clear();

         var r = new Rectangle { Fill = Brushes.White, Width = Report.CanvasWidth, Height = sect.Height };
         sect.Canvas.Children.Add(r);

         if (Report.DisplayGrid)
         {
            // GridSize must be positive, or these loops never end. Vertical lines start at one
            // grid step, so with GridSize 10 and width 50 they fall at x 10, 20, 30 and 40.
            // Horizontal lines start at y 0.
            for (double x = Report.GridSize; x < Report.CanvasWidth; x += Report.GridSize)
            {
               var l = new Line { X1 = x, Y1 = 0, X2 = x, Y2 = sect.Height, Stroke = mbrGrid };
               // Binding Opacity to DisplayGrid hides these lines as soon as the grid is switched
               // off. They are only created again on the next rebuild.
               l.SetBinding(OpacityProperty, new Binding { Source = this.Report,
                                                           Path = new PropertyPath("DisplayGrid"),
                                                           Converter = new OpacityConverter() });
               sect.Canvas.Children.Add(l);
               ThinBordered.Add(l);
            }

            for (double y = 0; y < sect.Height; y += Report.GridSize)
            {
               var l = new Line { X1 = 0, Y1 = y, X2 = Report.CanvasWidth, Y2 = y, Stroke = mbrGrid };
               l.SetBinding(OpacityProperty, new Binding { Source = this.Report,
                                                           Path = new PropertyPath("DisplayGrid"),
                                                           Converter = new OpacityConverter() });
               sect.Canvas.Children.Add(l);
               ThinBordered.Add(l);
            }
         }

         // sectional items
         sect.Items.ForEach(a =>
         {
            a.ResetVisual();
            sect.Canvas.Children.Add(a.Visual);
            // The handler is removed before it is added, so repeated rebuilds of the same section
            // subscribe an item only once.
            a.PropertyChanged -= RItemChanged;
            a.PropertyChanged += RItemChanged;
         }
         );

      }

      /// <summary>
      /// Only Add and Remove are handled; Replace, Move and Reset throw NotSupportedException. Each
      /// item's canvas is found through a.Section, so an item's Section must be set before the item
      /// is added.
      /// </summary>
      void SectionItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         switch (e.Action)
         {
            case NotifyCollectionChangedAction.Add:
               foreach (RItem a in e.NewItems)
               {
                  a.Section.Canvas.Children.Add(a.Visual);
                  a.PropertyChanged += RItemChanged;
               }
               break;

            case NotifyCollectionChangedAction.Remove:
               foreach (RItem a in e.OldItems)
               {
                  a.Section.Canvas.Children.Remove(a.Visual);
                  a.PropertyChanged -= RItemChanged;
               }
               break;

            default: throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Replaces an item's visual after any of its properties changes. The first child whose Tag
      /// is the item is removed, and then the item's current Visual is appended, so it ends up on
      /// top of its section. If no child is tagged with the item, the visual is only appended.
      /// </summary>
      void RItemChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         var a = sender as RItem;
         if (a == null) return;

         var canvas = a.Section.Canvas;
         foreach (FrameworkElement x in canvas.Children)
            if (x.Tag == a)
            {
               canvas.Children.Remove(x);
               // Leaving the loop right after the removal means the modified Children collection
               // is never enumerated again.
               break;
            }
         canvas.Children.Add(a.Visual);
      }
      #endregion

      public bool IsModified { get { return mUndoStack.IsInModifiedState; } }

      #region commands
      #region undo/redo

      /// <summary>
      /// Every command sink with an iExecute flag answers availability when the flag is false and
      /// acts when it is true. Undo and Redo are available only while their queues are not empty.
      /// </summary>
      [CmdSink("r:Undo", "r:Redo")]
      private bool UndoRedo(string tag, bool iExecute)
      {
         var iUndo = tag == "r:Undo";
         if (!iExecute)
            return iUndo ? (mUndoStack.UndoQueueLength > 0) : (mUndoStack.RedoQueueLength > 0);

         if (iUndo)
            mUndoStack.Undo();
         else
            mUndoStack.Redo();

         return true;
      }
      #endregion
      #region cut/copy/paste

      /// <summary>
      /// The selection is every item in any section with IsSelected above zero, and the command is
      /// available only when there is at least one.
      /// </summary>
      [CmdSink("r:Delete", "r:Cut", "r:Copy")]
      private bool ClipCut(string tag, bool iExecute)
      {
         var sel = from a in Report.AllItems
                   where a.IsSelected > 0
                   select a;

         var fa = sel.ToArray();

         if (!iExecute)
            return fa.Count() > 0;

         mUndoStack.Watch(Report.Sections);
         switch (tag)
         {
            case "r:Cut":
               // Cut runs Copy and then Delete. Each nested call does its own Watch and Commit
               // before this outer Commit runs.
               ClipCut("r:Copy", true);
               ClipCut("r:Delete", true);
               break;

            case "r:Copy":
               Clipboard = fa.Select(a => a.Clone).ToArray();
               break;

            case "r:Delete":
               fa.ForEach(a =>
               {
                  a.Section.Items.Remove(a);
                  a.Section.Canvas.Children.Remove(a.Visual);
               });
               break;
         }

         // After an undo or redo, this callback removes every child tagged with an RItem and
         // re-adds the visuals of the items each section holds now. Background and grid lines
         // carry no RItem tag, so they stay.
         mUndoStack.Commit(string.Empty, x =>
         {
            foreach (var s in Report.Sections)
            {
               var c = s.Canvas;
               // Walking backwards means a removal never shifts a child that has not been visited
               // yet.
               for (var i = c.Children.Count - 1; i >= 0; i--)
               {
                  var n = c.Children[i] as FrameworkElement;
                  if (n.Tag != null && n.Tag is RItem)
                     c.Children.Remove(n);
               }
               s.Items.ForEach(y => c.Children.Add(y.Visual));
            }
         });

         return true;
      }

      /// <summary>
      /// Available only when the clipboard holds something and a section is active. Section is set
      /// on each clone before ChangeItemsCollection runs, because the Add handler finds the canvas
      /// through a.Section.
      /// </summary>
      [CmdSink("r:Paste")]
      private bool ClipPaste(bool iExecute)
      {
         var S = Report.ActiveSection;
         if (Clipboard == null || Clipboard.Length == 0 || S == null) return false;

         if (iExecute)
         {
            var items = Clipboard.Select(a => a.Clone).ToList();
            items.ForEach(x => x.Section = S);

            S.ChangeItemsCollection(items, true);
         }

         return true;
      }
      #endregion
      #endregion

      

      #region Mouse input
      /// <summary>
      /// Compares the mouse position in ReportCanvas coordinates with each section's span [top, top
      /// + Height). A section with top 14 and height 100 owns y from 14 up to just under 114.
      /// Captions, grabbers and gaps give null.
      /// </summary>
      Section HitSection
      {
         get
         {
            Point pt = MousePosition.Get(ReportCanvas);
            foreach (Section s in Report.Sections)
            {
               var t = Canvas.GetTop(s.Canvas);
               if (pt.X >= 0 && pt.X <= Report.CanvasWidth && pt.Y >= t && pt.Y < t + s.Height)
                  return s;
            }
            return null;
         }
      }

      /// <summary>
      /// Among the items whose Rect contains the point, in section coordinates, the one with the
      /// smallest Area wins. A small item on top of a large one can therefore still be picked.
      /// </summary>
      RItem HitItem
      {
         get
         {
            var s = HitSection;
            if (s != null)
            {
               var pt = MousePosition.Get(s.Canvas);

               return s.Items
                       .Where(a => a.Rect.Contains(pt))
                       .OrderBy(a => a.Area).FirstOrDefault();
            }
            else
               return null;
         }
      }

      /// <summary>
      /// Item type to create on the next left click; null means pick mode. SetMode sets it and
      /// SetPick clears it.
      /// </summary>
      Type mMakeType;
      internal Type MakeType { get { return mMakeType; } }

      #region mouse down
      /// <summary>
      /// A left click outside every section does nothing. Inside one, it activates that section and
      /// then creates an item, drags the selection, selects the item hit (Shift adds to the
      /// selection) or starts a rubber-band selection. The middle button starts panning.
      /// </summary>
      void OnMouseDown(object sender, MouseButtonEventArgs e)
      {
         switch (e.ChangedButton)
         {
            case MouseButton.Left:
               var s = HitSection;
               if (s==null) break;

               s.Active = true;

               if (mMakeType != null)
               {
                  new RItemMaker(s, this, mMakeType).Attach(s.Canvas);
               }
               else
               {
                  var item = HitItem;
                  var iShift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
                  if (item != null)
                  {
                     if (item.IsSelected > 0)
                     {  // begin drag operation ...
                        new RItemDragger(this).Attach(s.Canvas);
                     }
                     else
                     {
                        if (!iShift)
                           Report.AllItems.ForEach(a => a.IsSelected = 0);

                        item.IsSelected = 1;
                        // TLtoBR is resolved at run time through dynamic, so an item type without
                        // that member fails here with a binder exception.
                        PropertyGrid.It.Inspect(item, ((dynamic)item).TLtoBR);
                     }
                  }
                  else
                  {
                     PropertyGrid.It.Inspect(null);
                     if (!iShift)
                        Report.AllItems.ForEach(a => a.IsSelected = 0);

                     new RItemSelector(s, this).Attach(s.Canvas);
                  }
               }
               break;

            case MouseButton.Middle:
               new ReportPanner(this).Attach(this);
               break;
         }
      }
      #endregion
      #endregion

      #region view manipulation
      #region panning

      /// <summary>
      /// The canvas point shown at the center of the panel.
      /// </summary>
      Point mptCen = new Point(0, 0);
      /// <summary>
      /// The screen delta is divided by the scale and subtracted, so the content follows the
      /// pointer. At scale 2, dragging 10 px to the right moves the center 5 units left.
      /// </summary>
      public void Pan(Vector v)
      {
         mptCen.X -= v.X / mfScale;
         mptCen.Y -= v.Y / mfScale;

         RedoTransform();
      }
      #endregion

 
      #region [---dependent---] Make objects, when anything changes
      /// <summary>
      /// Builds a single-page view straight onto ReportCanvas, with no sections: a white page, grid
      /// lines over the whole CanvasHeight and a black frame. All of these stay thin when zooming.
      /// </summary>
      void MakeObjects()
      {
         ReportCanvas.Children.Clear();
         ThinBordered.Clear();

         var r = new Rectangle { Fill = Brushes.White, Width = Report.CanvasWidth, Height = Report.Height };
         ReportCanvas.Children.Add(r);

         Line l;
         for (var x = Report.GridSize; x < Report.CanvasWidth; x += Report.GridSize)
         {
            l = new Line { X1 = x, Y1 = 0, X2 = x, Y2 = Report.CanvasHeight, Stroke = mbrGrid };
            ReportCanvas.Children.Add(l);
            ThinBordered.Add(l);
         }

         for (var y = Report.GridSize; y < Report.CanvasHeight; y += Report.GridSize)
         {
            l = new Line { X1 = 0, Y1 = y, X2 = Report.CanvasWidth, Y2 = y, Stroke = mbrGrid };
            ReportCanvas.Children.Add(l);
            ThinBordered.Add(l);
         }

         r = new Rectangle { Stroke = Brushes.Black, Width = Report.CanvasWidth, Height = Report.CanvasHeight };
         ReportCanvas.Children.Add(r);
         ThinBordered.Add(r);
      }
      #endregion

      #region navigational
      /// <summary>
      /// mptCen stays fixed, so zooming happens about the panel's center. Each notch multiplies the
      /// scale by 0.9 or 1/0.9, so zooming out twice from 1 gives 0.81.
      /// </summary>
      void ReportPanel_MouseWheel(object sender, MouseWheelEventArgs e)
      {
         var mpos = MousePosition.Get(ReportCanvas);
         mfScale *= (e.Delta < 0) ? 0.9 : 1 / 0.9;
         if (mfScale < 0.01) mfScale = 0.01;
         else if (mfScale > 100) mfScale = 100;

         ThinBordered.ForEach(a => a.StrokeThickness = 1 / mfScale);

         RedoTransform();
      }

      /// <summary>
      /// Scaling and then translating maps the canvas point p to p·s + W/2 − c·s, which puts mptCen
      /// (c) at the panel center. With s = 2, c = 100 and W = 600, p = 100 lands at 300.
      /// </summary>
      private void RedoTransform()
      {
         var tg = new TransformGroup();
         tg.Children.Add(new ScaleTransform { ScaleX = mfScale, ScaleY = mfScale });
         var off = new TranslateTransform
         {
            X = ActualWidth / 2 - mptCen.X * mfScale,
            Y = ActualHeight / 2 - mptCen.Y * mfScale
         };
         tg.Children.Add(off);
         ReportCanvas.RenderTransform = tg;
      }

      /// <summary>
      /// Centers on the canvas middle and fits with 10 px margins on each side. A panel of 820×620
      /// with Report.Width 800 and a canvas height of 400 gives fx = 1 and fy = 1.5, so the scale
      /// is 1.
      /// </summary>
      [CmdSink("r:ZoomExtents")]
      private void ZoomExtents()
      {
         mptCen.X = Report.CanvasWidth / 2;
         mptCen.Y = ReportCanvas.Height / 2;

         var fx = (ActualWidth - 20) / Report.Width;
         var fy = (ActualHeight - 20) / ReportCanvas.Height;

         mfScale = Math.Min(fx, fy);

         ThinBordered.ForEach(a => a.StrokeThickness = 1 / mfScale);

         RedoTransform();
      }
      #endregion

      #region save

      [CmdSink("r:SaveAs")]
      private void SaveAs()
      {
         string fname = FileUtils.GetSaveAsFilename(UIExtensions.GetPossibleOwner(), "Report files (*.rep)|*.rep");
         // A null or empty name means the dialog was cancelled, and nothing is saved.
         if (!string.IsNullOrEmpty(fname))
         {
            Report.Filename = fname;
            Save();
         }
      }

      /// <summary>
      /// With no filename it goes through SaveAs, which sets one and calls back here. After
      /// writing, the undo stack is marked as saved, and IsModified reads that state.
      /// </summary>
      [CmdSink("r:Save")]
      private void Save()
      {
         if (string.IsNullOrEmpty(Report.Filename))
         {  // redirect to "Save As"
            SaveAs();
         }
         else
         {
            using (var shifter = new Shifter(Report.Filename, ShiftMode.Use, "Atom.Report.Shifter", 1))
            {
               shifter.Shift(ref Report);
            }

            mUndoStack.MarkAsSaved();
         }
      }

      #endregion
      #region mode
      [CmdSink("r:Pick")]
      private void SetPick(string tag)
      {
         mMakeType = null;
         PropertyGrid.It.Inspect(null);

         Report.Sections.ForEach(a => a.Canvas.Cursor = Cursors.Arrow);
      }

      /// <summary>
      /// Builds the item type name from Report's namespace, the tag without "r:" and the suffix
      /// "RItem". In namespace N, "r:Label" gives "N.LabelRItem". A name with no matching type
      /// throws.
      /// </summary>
      [CmdSink("r:Line", "r:Label", "r:Ellipse", "r:Rectangle", "r:Bitmap", "r:Field", "r:Table", "r:Picture", "r:Subreport", "r:CommonField", "r:PageBreak", "r:FlowElement")]
      private void SetMode(string tag)
      {
         PropertyGrid.It.Inspect(null);

         var T = typeof(Report);
         string name = string.Format("{0}.{1}RItem", T.Namespace, tag.Substring(2));

         var ts = T.Assembly.GetTypes();
         if ((mMakeType = T.Assembly.GetType(name)) == null)
            throw new NotSupportedException();

         Report.Sections.ForEach(a => a.Canvas.Cursor = Cursors.Cross);
      }
      #endregion
      #region alignment

      /// <summary>
      /// Watch runs before any move. With two or more items selected, they line up with the extreme
      /// edge among them: lefts at 10 and 30 both become 10. With one item, it moves to the section
      /// edge, so an item 50 wide and right-aligned on an 800-wide canvas gets left 750.
      /// </summary>
      [CmdSink("r:AlignLeft", "r:AlignRight", "r:AlignTop", "r:AlignBottom")]
      private void SetAllignment(string tag)
      {
         var selected = Report.AllItems.Where(x => x.IsSelected > 0);
         mUndoStack.Watch(selected.ToArray());

         var cnt = selected.Count();

         switch (tag)
         {
            case "r:AlignLeft":
               // Checking cnt > 1 first also keeps Min and Max away from an empty selection, where
               // they would throw.
               var x1 = cnt > 1 ? selected.Min(x => x.Rect.Left) : 0;
               foreach (var a in selected)
                  a.Rect = new Rect(x1, a.Rect.Top, a.Rect.Width, a.Rect.Height);
               break;
            case "r:AlignRight":
               var x2 = cnt >1 ? selected.Max(x => x.Rect.Right) : Report.CanvasWidth;
               foreach (var a in selected)
                  a.Rect = new Rect(x2 - a.Rect.Width, a.Rect.Top, a.Rect.Width, a.Rect.Height);
               break;
            case "r:AlignTop":
               var y1 = cnt > 1 ? selected.Min(x => x.Rect.Top) : 0;
               foreach (var a in selected)
                  a.Rect = new Rect(a.Rect.Left, y1, a.Rect.Width, a.Rect.Height);
               break;
            case "r:AlignBottom":
               var y2 = cnt > 1 ? selected.Max(x => x.Rect.Bottom) : Report.ActiveSection.Height;
               foreach (var a in selected)
                  a.Rect = new Rect(a.Rect.Left, y2 - a.Rect.Height, a.Rect.Width, a.Rect.Height);
               break;
         }

         // selected is a deferred query, so this callback reads the selection at the moment it
         // runs.
         mUndoStack.Commit(string.Empty, x => selected.ToArray().ForEach(y => y.RedoVisual()));
      }
      #endregion

      #region special modes
      /// <summary>
      /// Returns true only when the report callback offers at least one name of the kind the tag
      /// asks for.
      /// </summary>
      [CmdSink("r:Field", "r:Table", "r:Picture", "r:Subreport")]
      private bool CheckMode(string tag)
      {
         var rc = Report.Callback;

         switch (tag)
         {
            case "r:Field": return rc.FieldNames.Count() > 0;
            case "r:Table": return rc.TableNames.Count() > 0;
            case "r:Picture": return rc.ImageNames.Count() > 0;
            case "r:Subreport": return rc.SubreportNames.Count() > 0;
         }
         return false;
      }

      /// <summary>
      /// Available only when a datum is registered under the callback's InternalName; executing
      /// opens the preview with that datum.
      /// </summary>
      [CmdSink("r:Preview")]
      private bool Preview(bool iExecute)
      {
         var datum = ReportCallbacks.GetDatum(Report.Callback.InternalName);
         if (datum == null) return false;

         if (iExecute)
            Report.ShowPreview(false, datum);

         return true;
      }
      #endregion
      #endregion

      #region internal properties
      public double Scale { get { return mfScale; } }
      #endregion
   }
}
