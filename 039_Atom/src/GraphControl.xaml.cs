/*
 * Draws a line and polygon chart in WPF with a labelled grid, an optional legend and optional
 * point editing. Curves keep their model coordinates (y up) in their Tag. TransformPoints,
 * SetPosition and EditedPoints convert between those and canvas pixels, using
 * mCanvas.ScalingX/ScalingY and flipping y against ActualHeight. Adding a line can widen the axis
 * range, which triggers Repaint to rebuild the grid and re-project every curve. Clicking a marker
 * opens a shared edit panel whose text boxes bind to EditingPointX/EditingPointY. Pressing Return
 * moves the marker and its polyline vertex, rewrites the stored model point and raises
 * PointModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;

namespace Atom
{
    /// <summary>
    /// Interaction logic for GraphControl.xaml
    /// </summary>
    public partial class GraphControl : UserControl
    {
        /// <summary>
        /// Bubbling routed event, raised only after Return commits a changed point in the edit
        /// panel. By then the polyline, the marker and the Tag model points already hold the new
        /// value.
        /// </summary>
        public static readonly RoutedEvent PointModifiedEvent = EventManager.RegisterRoutedEvent(
     "PointModified", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GraphControl));

        /// <summary>
        /// CLR wrapper, so handlers can attach with += and go through the routed-event system.
        /// </summary>
        public event RoutedEventHandler PointModified
        {
            add { this.AddHandler(PointModifiedEvent, value); }
            remove
            {
                this.RemoveHandler(PointModifiedEvent, value);
            }
        }

        /// <summary>
        /// Instantiate the new GraphControl object
        /// </summary>
        public GraphControl(double fXMax, double fYMax, double fXInterval, double fYInterval, 
            string title, string xaxis, string yaxis, bool ixEditable, bool iyEditable)
        {
            // InitializeComponent must run first, because the labels, mCanvas, mGrid and
            // mLegendStack come from the XAML.
            InitializeComponent();

            mTitlelbl.Content = title;
            mXaxistxt.Content = xaxis;
            mYaxistxt.Content = yaxis;
            miXEditable = ixEditable;
            miYEditable = iyEditable;
            miShowLegend = true;

            // The axis maxima and intervals set the grid in model units. mfXMax and mfYMax may
            // later grow in ResizeGraphCanvas.
            mfXMax = fXMax;
            mfYMax = fYMax;
            mfXInterval = fXInterval;
            mfYInterval = fYInterval;

            // The main canvas we build our stuff on
            mGraphCanvas = new Canvas() { Background = Brushes.Beige };
            // The graph canvas is sized in model units (for example 100 by 50). ZoomExtents later
            // scales and flips it through a render transform.
            mGraphCanvas.Width = mfXMax;
            mGraphCanvas.Height = mfYMax;
            ScalableCanvas.SetPosition(mGraphCanvas, new Point(0, 0));
            mCanvas.Add(mGraphCanvas);
            // Any size change of the scaling canvas changes ScalingX, ScalingY and ActualHeight.
            // Those feed every pixel conversion, so the grid and all curves are rebuilt.
            mCanvas.SizeChanged += (o, e) => { Repaint(); };


            // The panel holding the edit boxes
            mwp = new WrapPanel() { Orientation = Orientation.Horizontal, Background = Brushes.PaleGoldenrod };
            // Resizing the whole control refits the canvas and recomputes the graph canvas flip
            // transform.
            this.SizeChanged += (o, e) => { ZoomExtents(); };

            // add mouse event handlers if any of this editable
            if (miXEditable || miYEditable)
            {
                // Shows the cursor position in the graph canvas's own coordinates, rounded to 2
                // decimals, with the axis titles as names. It is attached only when some axis is
                // editable.
                mGraphCanvas.MouseMove += (o, e) =>
                {
                    TextBlock tbl = new TextBlock();
                    tbl.Inlines.Add(string.Format("{0} = {1}", xaxis, Math.Round(e.GetPosition(mGraphCanvas).X, 2)));
                    tbl.Inlines.Add(new LineBreak());
                    tbl.Inlines.Add(string.Format("{0} = {1}", yaxis, Math.Round(e.GetPosition(mGraphCanvas).Y, 2)));
                    mCoordlbl.Content = tbl;
                };
            }
            else mCoordlbl.Visibility = Visibility.Hidden;

            mYaxistxt.LayoutTransform = new RotateTransform(-90.0);
            // Legend visibility is decided on Loaded rather than here. A ShowLegend value set
            // after construction but before loading still takes effect.
            this.Loaded += (o, e) => { mLegendStack.Visibility = miShowLegend ? Visibility.Visible : Visibility.Collapsed; };
            mGraphCanvas.MouseLeave += (o, e) => { mCoordlbl.Content = string.Empty; };
        }

        /// <summary>
        /// Adds a polyline from model points. ResizeGraphCanvas runs first, so a point beyond the
        /// current axis maxima widens the grid before this line is projected. The line's Tag keeps
        /// the rounded model points, which Repaint re-projects and edits update. The legend
        /// checkbox's Tag points at the polyline, and marker ellipses point at it too.
        /// </summary>
        public void AddLine(PointCollection pts, SolidColorBrush curvebrush, string strlegend, bool iShowChkBox, bool iMarkPoints)
        {
            // Throws on an empty collection, since ResizeGraphCanvas takes Last of the sorted
            // points.
            ResizeGraphCanvas(pts);

            PointCollection ptsRounded = new PointCollection();
            // Model points are rounded to 2 decimals, for example (1.2345, 7.891) becomes (1.23,
            // 7.89). This matches the precision that edits parse back from marker tooltips.
            for (int i = 0; i < pts.Count; i++) { ptsRounded.Add (new Point (Math.Round (pts[i].X, 2), Math.Round(pts[i].Y, 2))); }
            pts = ptsRounded;

            // create the checkbox and equation color indicator
            CheckBox chkb = new CheckBox() { Visibility = (iShowChkBox ? Visibility.Visible : Visibility.Hidden), IsChecked = true, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            WrapPanel wp = new WrapPanel() { Orientation = Orientation.Horizontal };
            wp.Children.Add(chkb);

            Rectangle rect = new Rectangle()
            {
                Margin = new Thickness(5), Width = 20, Height = 10, Fill = curvebrush, Stroke = Brushes.Black,
                HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center
            };
            wp.Children.Add(rect);

            TextBlock tbk = new TextBlock() { Text = strlegend, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            wp.Children.Add(tbk);

            // Toggles the polyline and every marker ellipse whose Tag is that polyline. The
            // polyline is reached through the checkbox Tag set further down.
            chkb.Click += (o, e) => {
                CheckBox chk = o as CheckBox;
                Polyline pline = chk.Tag as Polyline;
                bool bShow = chk.IsChecked.Value;

                // show hide the line
                pline.Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;

                // also show or hide the hidden ellipses
                IEnumerable<Ellipse> ells = mCanvas.Children.OfType<Ellipse>().Where(x => x.Tag as Polyline == pline);
                for (int i = 0; i < ells.Count(); i++) ells.ElementAt(i).Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            };

            // Without legend text no row is added, and the curve can then only be hidden from
            // code.
            if (!string.IsNullOrEmpty(strlegend)) mLegendStack.Children.Add(wp);

            Polyline pl1 = new Polyline()
            {
                Stroke = curvebrush,
                Tag = pts,
                Points = TransformPoints(pts),
                StrokeThickness = 0.5,
            };
            if (!string.IsNullOrEmpty(strlegend)) pl1.ToolTip = strlegend;

            chkb.Tag = pl1;
            Canvas.SetLeft(pl1, 0);
            Canvas.SetTop(pl1, 0);
            ScalableCanvas.SetAutoScale(pl1, false);
            mCanvas.Children.Add(pl1);

            // Marked lines stay thin (0.5) so the 5-pixel markers stand out. Unmarked lines are
            // drawn at thickness 2.
            if (iMarkPoints) MarkPoints(pl1, pts);
            else pl1.StrokeThickness = 2;
        }

        /// <summary>
        /// Adds a filled polygon with a legend row like AddLine. It neither rounds the points nor
        /// grows the axis range, so points beyond the current maxima are drawn past the grid. The
        /// Tag keeps the model points for Repaint.
        /// </summary>
        public void AddPolygon(PointCollection pts, SolidColorBrush curvebrush, string strlegend, bool iShowChkBox)
        {
            // create the checkbox and equation color indicator
            CheckBox chkb = new CheckBox() { Visibility = (iShowChkBox ? Visibility.Visible : Visibility.Hidden), IsChecked = true, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            WrapPanel wp = new WrapPanel() { Orientation = Orientation.Horizontal };
            wp.Children.Add(chkb);
            Rectangle rect = new Rectangle()
            {
                Margin = new Thickness(5), Width = 20, Height = 10, Fill = curvebrush, Stroke = Brushes.Black,
                HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center
            };
            wp.Children.Add(rect);
            TextBlock tbk = new TextBlock() { Text = strlegend, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            wp.Children.Add(tbk);
            // Same toggle as for lines. AddPolygon never creates markers, so the ellipse query
            // matches nothing unless markers were tagged with this polygon elsewhere.
            chkb.Click += (o, e) =>
            {
                CheckBox chk = o as CheckBox;
                Polygon polygon = chk.Tag as Polygon;
                bool bShow = chk.IsChecked.Value;
                polygon.Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
                var ells = mCanvas.Children.OfType<Ellipse>().Where(x => x.Tag as Polygon == polygon);
                for (int i = 0; i < ells.Count(); i++) ells.ElementAt(i).Visibility = bShow ? Visibility.Visible : Visibility.Collapsed;
            };
            if (!string.IsNullOrEmpty(strlegend)) mLegendStack.Children.Add(wp);

            Polygon polyg = new Polygon()
            {
                Stroke = curvebrush,
                Tag = pts,
                Points = TransformPoints(pts),
                StrokeThickness = 0.5,
            };
            polyg.ToolTip = strlegend;
            var myDrawing = new GeometryDrawing();
            var myGeometryGroup = new GeometryGroup();
            // A single horizontal stroke forms the tile of the hatched fill.
            myGeometryGroup.Children.Add(new LineGeometry(new Point(10, 10), new Point(100, 10)));
            myDrawing.Geometry = myGeometryGroup;
            myDrawing.Brush = Brushes.White;
            var p = new Pen();
            p.Thickness = 1;
            Color clr = curvebrush.Color;
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0, 0);
            linearGradientBrush.EndPoint = new Point(2, 2);
            // Stops at 0, 0.5, 1, 1.5 and 2. Only 0 and 2 satisfy f % 2 == 0 and get WhiteSmoke.
            // The three middle stops take the curve colour, so the pen fades from WhiteSmoke into
            // the colour and back.
            for (float f = 0.0f; f <= 2.0; f += 0.5f)
            {
                linearGradientBrush.GradientStops.Add(new GradientStop((f % 2 == 0) ? Colors.WhiteSmoke : clr, f));
            }
            p.Brush = linearGradientBrush;
            myDrawing.Pen = p;

            DrawingBrush db = new DrawingBrush();
            db.Drawing = myDrawing;
            // The viewport is relative to the polygon's bounds, so each tile is 1% of its width
            // and height and the hatch density follows the shape's size.
            db.Viewport = new Rect(0, 0, 0.01, 0.01);
            db.TileMode = TileMode.Tile;

            polyg.Fill = db;

            chkb.Tag = polyg;
            Canvas.SetLeft(polyg, 0);
            Canvas.SetBottom(polyg, 0);
            ScalableCanvas.SetAutoScale(polyg, false);
            mCanvas.Children.Add(polyg);

        }

        /// <summary>
        /// Removes/cleans out all curves/shapes. Does not reset grid or anything else.
        /// </summary>
        public void Cleanup()
        {
            IEnumerable<Ellipse> ells = mCanvas.Children.OfType<Ellipse>();
            // ells is a lazy query, so Count and ElementAt re-run it after each removal. Walking
            // from the last index down keeps the remaining lower indices valid. The same pattern
            // follows for polylines and polygons.
            for (int i = ells.Count() - 1; i >= 0; i--) mCanvas.Children.Remove(ells.ElementAt(i));

            IEnumerable<Polyline> plines = mCanvas.Children.OfType<Polyline>();
            for (int i = plines.Count() - 1; i >= 0; i--) mCanvas.Children.Remove(plines.ElementAt(i));

            IEnumerable<Polygon> polygons = mCanvas.Children.OfType<Polygon>();
            for (int i = polygons.Count() - 1; i >= 0; i--) mCanvas.Children.Remove(polygons.ElementAt(i));

            // The grid lines, axis labels, edit panel and axis maxima are left as they are.
            mLegendStack.Children.Clear();
        }

        /// <summary>
        /// Returns a new list each call. Removing items from it does not change the canvas.
        /// </summary>
        public List<Polyline> GetPlines()
        {
            return mCanvas.Children.OfType<Polyline>().ToList();
        }

        public List<Polygon> GetPolygons()
        {
            return mCanvas.Children.OfType<Polygon>().ToList();
        }

        /// <summary>
        /// This GreenYellow stroke is how RemoveEditPanel later finds the highlighted marker.
        /// </summary>
        private void HighlightEllipse(Ellipse ell)
        {
            ell.StrokeThickness = 2;
            ell.Stroke = Brushes.GreenYellow;
        }

        /// <summary>
        /// Adds a 5 by 5 black ellipse per model point, centred on it through SetPosition. The
        /// ellipse is tagged with the polyline and starts with the polyline's visibility. Its
        /// tooltip "X = x, Y = y" also stores the point's model coordinates, which the edit code
        /// parses back.
        /// </summary>
        private void MarkPoints(Polyline pline, PointCollection pts)
        {
            double rad_x = 5, rad_y = 5;
            for (int i = 0; i < pts.Count(); i++)
            {
                Point pt = pts[i];
                // The origin (0, 0) gets no marker, so it can never be clicked for editing.
                if (pt.X == 0 && pt.Y == 0) continue;

                Ellipse ell = new Ellipse()
                {
                    Width = rad_x, Height = rad_y, Fill = Brushes.Black,
                    Stroke = Brushes.Black, StrokeThickness = 1,
                };
                SetPosition(ell, pt);
                ell.ToolTip = string.Format("{0} = {1}, {2} = {3}", mXaxistxt.Content.ToString(), pt.X, mYaxistxt.Content.ToString(), pt.Y);

                ell.Tag = pline;
                ell.Visibility = pline.Visibility;

                // Opens the edit panel for this marker. Any earlier panel is closed first, so only
                // one marker is highlighted and only one panel is on the canvas.
                ell.MouseLeftButtonDown += (o, e) =>
                {
                    if (!miXEditable && !miYEditable) return;
                    RemoveEditPanel();

                    Ellipse ellipse = o as Ellipse;
                    HighlightEllipse(ellipse);
                    EditedPline = ellipse.Tag as Polyline;

                    // Splitting on " = " and ", " turns "t = 1.5, v = 3" into ["t", "1.5", "v",
                    // "3"]. Index 1 is x and index 3 is y. This holds only while the axis titles
                    // contain neither separator.
                    EditingPointX = ellipse.ToolTip.ToString().Split(new[] { " = ", ", " }, StringSplitOptions.None)[1];
                    EditingPointY = ellipse.ToolTip.ToString().Split(new[] { " = ", ", " }, StringSplitOptions.None)[3];

                    // The panel's Tag carries the edited ellipse to the KeyDown handler, which
                    // reaches it through the text box's parent.
                    mwp.Tag = ellipse;

                    // Pass 0 builds the x editor and pass 1 the y editor. A non-editable x axis
                    // skips pass 0, and a non-editable y axis ends the loop before pass 1.
                    for (int j = 0; j < 2; j++)
                    {
                        if (!miXEditable && j == 0) continue;
                        if (!miYEditable && j == 1) break;

                        mwp.Children.Add(new TextBlock()
                        {
                            Margin = new Thickness(2),
                            HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center,
                            Text = j == 1 ? string.Format("{0} :", mYaxistxt.Content.ToString()) : string.Format("{0} :", mXaxistxt.Content.ToString())
                        });

                        TextBox txt = new TextBox()
                        {
                            DataContext = this, Margin = new Thickness(2), Height = 25, Width = 50,
                            HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center
                        };
                        Binding binding = new Binding()
                        {
                            Path = new PropertyPath(j == 1 ? "EditingPointY" : "EditingPointX"),
                            Mode = BindingMode.TwoWay,
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                            ValidatesOnExceptions = true
                        };
                        // Input is checked against 0 up to the graph canvas width for x or height
                        // for y, which equal the current axis maxima in model units.
                        binding.ValidationRules.Add(new DoubleValidation() { Min = 0, Max = j == 1 ? mGraphCanvas.Height : mGraphCanvas.Width });
                        txt.SetBinding(TextBox.TextProperty, binding);

                        // need to allow both enter and return
                        txt.KeyDown += (o2, e2) =>
                        {
                            TextBox box = o2 as TextBox;
                            Ellipse ell2 = (box.Parent as WrapPanel).Tag as Ellipse;
                            if (e2.Key == Key.Return || e2.Key == Key.Return)
                            {
                                string sTolltip = ell2.ToolTip.ToString();
                                string[] vals = sTolltip.Split(new[] { " = ", ", " }, StringSplitOptions.None);
                                double xcord = Convert.ToDouble(vals[1]);
                                double ycord = Convert.ToDouble(vals[3]);

                                double newx = Convert.ToDouble(EditingPointX);
                                double newy = Convert.ToDouble(EditingPointY);

                                // if there's nothing to updatte dont' refresh
                                if (ycord == newy && xcord == newx) return;

                                SetPosition(ell2, new Point(newx, newy));

                                Polyline pl = ell2.Tag as Polyline;
                                // Finds the vertex by re-projecting the old model point with the
                                // same rounding as TransformPoints. First throws if no vertex
                                // matches exactly.
                                Point p = pl.Points.Where(x => x.X == Math.Round((xcord * mCanvas.ScalingX), 2)
                                    && x.Y == Math.Round((mCanvas.ActualHeight - ycord * mCanvas.ScalingY), 2)).First();
                                int ind = pl.Points.IndexOf(p);
                                // The new vertex is inserted before the old one is removed, so it
                                // takes the old index. Remove then drops the first vertex equal to
                                // p, which is the one found above, since IndexOf also returns the
                                // first match.
                                pl.Points.Insert(ind, new Point(Math.Round(newx * mCanvas.ScalingX, 2), Math.Round(mCanvas.ActualHeight - newy * mCanvas.ScalingY, 2)));

                                ell2.ToolTip = string.Format("{0} = {1}, {2} = {3}", mXaxistxt.Content.ToString(), newx, mYaxistxt.Content.ToString(), newy);

                                pl.Points.Remove(p);

                                // update the points coordinates
                                PointCollection ptsOrig = pl.Tag as PointCollection;
                                // Polyline vertices and the model points in Tag share one order,
                                // so the same index replaces the stored model point: insert at
                                // ind, then drop the old point now at ind + 1.
                                ptsOrig.Insert(ind, new Point(newx, newy));
                                ptsOrig.RemoveAt(ind + 1);

                                ell2.Tag = pl;

                                // now raise the event
                                RaiseEvent(new RoutedEventArgs(PointModifiedEvent));

                                RemoveEditPanel();
                            }
                            if (e2.Key == Key.Escape)
                            {
                                RemoveEditPanel();
                            }
                        };
                        // Only the first text box added gets focus once loaded. That is x when x
                        // is editable, otherwise y.
                        if (mwp.Children.OfType<TextBox>().Count() == 0) txt.Loaded += (o3, e3) => { (o3 as TextBox).Focus(); };      // init focus
                        mwp.Children.Add(txt);
                    }
                    ScalableCanvas.SetAutoScale(mwp, false);
                    // The panel's top matches the marker's top. Its left waits for layout, because
                    // the panel's ActualWidth is 0 until it has been measured.
                    Canvas.SetTop(mwp, Canvas.GetTop(ellipse));
                    double fLeft = Canvas.GetLeft(ellipse);
                    if (mwp.IsLoaded)
                    {
                        SetEditPanelPosition(fLeft);
                    }
                    else
                    {
                        RoutedEventHandler onLoaded = null;
                        // The handler unsubscribes itself, so it positions the panel only once.
                        onLoaded = (o4, e4) => { mwp.Loaded -= onLoaded; SetEditPanelPosition(fLeft); };
                        mwp.Loaded += onLoaded;
                    }
                    mCanvas.Children.Add(mwp);
                };

                ScalableCanvas.SetAutoScale(ell, false);
                mCanvas.Children.Add(ell);
            }
        }

        /// <summary>
        /// Restores the highlighted marker's normal stroke and empties the shared panel. It is safe
        /// to call when no panel is open, because Remove on an absent child does nothing.
        /// </summary>
        private void RemoveEditPanel()
        {
            Ellipse ell = mCanvas.Children.OfType<Ellipse>().Where(x => x.Stroke == Brushes.GreenYellow).FirstOrDefault();
            if (ell != null) ResetEllipse(ell);

            mwp.Children.Clear();
            mCanvas.Children.Remove(mwp);        // only keep the current one in the canvas
        }

        /// <summary>
        /// Repaint the grid because something has changed
        /// </summary>
        private void Repaint()
        {
            // Reapplies the axis maxima, which ResizeGraphCanvas may have raised.
            mGraphCanvas.Width = mfXMax;
            mGraphCanvas.Height = mfYMax;

            {
                // remove any existing line
                var lines = mCanvas.Children.OfType<Line>().ToList();
                for (int i = lines.Count() - 1; i >= 0; i--) mCanvas.Children.Remove(lines.ElementAt(i));

                // remove any existing text
                var texts = mCanvas.Children.OfType<TextBlock>().ToList();
                for (int i = texts.Count() - 1; i >= 0; i--) mCanvas.Children.Remove(texts.ElementAt(i));
            }

            // Y labels are placed from the top of the graph canvas. Value i sits at mfYMax − i, so
            // 0 lands at the bottom. For example, with mfYMax 50 and interval 10, the labels 0…50
            // go at 50, 40, …, 0.
            for (double i = 0; i <= mfYMax; i += mfYInterval)
            {
                TextBlock tbl = new TextBlock() { MinWidth = 30, Text = i.ToString(), TextAlignment = TextAlignment.Right };
                ScalableCanvas.SetPosition(tbl, new Point(0, -i + mfYMax));
                ScalableCanvas.SetOffset(tbl, new Point(-(30 + tbl.MinWidth / 2), -8));
                ScalableCanvas.SetAutoScale(tbl, false);
                mCanvas.Children.Add(tbl);
            }

            for (double i = 0; i <= mfXMax; i += mfXInterval)
            {
                TextBlock tbl = new TextBlock() { Text = i.ToString() };
                ScalableCanvas.SetPosition(tbl, new Point(i, mfYMax));
                ScalableCanvas.SetOffset(tbl, new Point(-5, 5));
                ScalableCanvas.SetAutoScale(tbl, false);
                mCanvas.Children.Add(tbl);
            }

            // Grid lines are built in pixels from the current scaling, counted from the top. With
            // ScalingY 3 and interval 10, horizontal lines fall at 0, 30, 60 and so on.
            for (double i = 0; i <= mfYMax; i += mfYInterval)
            {
                double y = i * mCanvas.ScalingY;
                Line l = new Line() { X1 = 0, X2 = mCanvas.ActualWidth, Y1 = y, Y2 = y, Stroke = Brushes.Gray, StrokeThickness = 0.5, Opacity = 0.25 };
                ScalableCanvas.SetAutoScale(l, false);
                ScalableCanvas.SetPosition(l, new Point(0, 0));
                mCanvas.Children.Add(l);
            }
            for (double i = 0; i <= mfXMax; i += mfXInterval)
            {
                double x = i * mCanvas.ScalingX;
                Line l = new Line() { X1 = x, X2 = x, Y1 = 0, Y2 = mCanvas.ActualHeight, Stroke = Brushes.Gray, StrokeThickness = 0.5, Opacity = 0.25 };
                ScalableCanvas.SetAutoScale(l, false);
                ScalableCanvas.SetPosition(l, new Point(0, 0));
                mCanvas.Children.Add(l);
            }

            // Re-projects each curve from the model points kept in its Tag, so curves follow the
            // new scaling. Markers are rebuilt only for lines that had them.
            foreach (var pline in GetPlines()) SetPlinePoints(pline, pline.Tag as PointCollection);
            foreach (Polygon polygon in GetPolygons()) SetPolygonPoints(polygon, polygon.Tag as PointCollection);
        }

        private void ResetEllipse(Ellipse ell)
        {
            ell.Stroke = Brushes.Black;
            ell.StrokeThickness = 1;
        }

        /// <summary>
        /// Grows the axis maxima to fit the points, rounded up to a whole number of intervals. With
        /// interval 10, an xmax of 37 gives (int)3.7 + 1 = 4, so mfXMax becomes 40. An xmax of
        /// exactly 40 stays 40. The range never shrinks.
        /// </summary>
        private void ResizeGraphCanvas(PointCollection pts)
        {
            PointCollection pts2 = new PointCollection();
            // Sorting by X, and then by Y, finds the largest coordinate of each axis. They may
            // come from different points.
            pts.OrderBy(x => x.X).ToList().ForEach(y => pts2.Add(y));
            double xmax = pts2.Last().X;
            pts2.Clear();
            pts.OrderBy(x => x.Y).ToList().ForEach(y => pts2.Add(y));
            double ymax = pts2.Last().Y;

            if (xmax > mfXMax || ymax > mfYMax)
            {
                if (xmax > mfXMax) mfXMax = xmax % mfXInterval == 0 ? xmax : (((int)(xmax / mfXInterval)) + 1) * mfXInterval;
                if (ymax > mfYMax) mfYMax = ymax % mfYInterval == 0 ? ymax : (((int)(ymax / mfYInterval)) + 1) * mfYInterval;
                Repaint();
            }
        }

        /// <summary>
        /// Set the position of the edit panel not to be fallen off the right edge.
        /// </summary>
        /// <param name="fLeft">the left position of the point</param>
        private void SetEditPanelPosition(double fLeft)
        {
            // If the panel would run past the canvas's right edge, it goes to the left of the
            // point. Otherwise it sits 5 scaled units to the right.
            if (fLeft > mCanvas.ActualWidth - mwp.ActualWidth)
                Canvas.SetLeft(mwp, fLeft - mwp.ActualWidth - 2 * mCanvas.ScalingX);
            else Canvas.SetLeft(mwp, fLeft + 5 * mCanvas.ScalingX);
        }

        /// <summary>
        /// Replaces a polyline's drawn points from model points. Old markers for it are always
        /// removed, and new ones are created only if it had markers. The Tag is not updated, so
        /// Repaint keeps using the stored model points.
        /// </summary>
        public void SetPlinePoints(Polyline pline, PointCollection pts)
        {
            var ells = mCanvas.Children.OfType<Ellipse>().Where(x => x.Tag == pline);
            bool hadMarks = ells.Any();
            for (int i = ells.Count() - 1; i >= 0; i--) mCanvas.Children.Remove(ells.ElementAt(i));

            Polyline pl = pline;
            pl.Points = TransformPoints(pts);

            if (hadMarks) MarkPoints(pl, pts);
        }

        public void SetPolygonPoints(Polygon polygon, PointCollection pts)
        {
            polygon.Points = TransformPoints(pts);
        }

        /// <summary>
        /// Centres the ellipse on the model point. With ScalingX 2, ScalingY 3, ActualHeight 300
        /// and a 5-pixel ellipse, (10, 20) puts left at 20 − 2.5 = 17.5 and top at 300 − 60 − 2.5 =
        /// 237.5.
        /// </summary>
        private void SetPosition(Ellipse ell, Point pt)
        {
            double left = pt.X * mCanvas.ScalingX - ell.Width / 2;
            double top = mCanvas.ActualHeight - pt.Y * mCanvas.ScalingY - ell.Height / 2;

            Canvas.SetLeft(ell, left);
            Canvas.SetTop(ell, top);
        }

        /// <summary>
        /// Model to pixel conversion: x times ScalingX, and y flipped against ActualHeight so
        /// larger values are higher. It returns a new collection and leaves the input alone. (10,
        /// 20) with ScalingX 2, ScalingY 3 and height 300 becomes (20, 240), rounded to 2 decimals.
        /// </summary>
        private PointCollection TransformPoints(PointCollection pts)
        {
            PointCollection newpts = new PointCollection();
            for (int j = 0; j < pts.Count; j++)
            {
                Point pt = pts[j];
                pt.X *= mCanvas.ScalingX;
                pt.Y = mCanvas.ActualHeight - pt.Y * mCanvas.ScalingY;
                pt.X = Math.Round(pt.X, 2);
                pt.Y = Math.Round(pt.Y, 2);
                newpts.Add(pt);
            }
            return newpts;
        }

        /// <summary>
        /// Finds the legend row through the checkbox Tag and sets its text block, which is the
        /// third child after checkbox and swatch. The tooltip is updated even if no row exists.
        /// </summary>
        public void UpdateLegend(Polyline pline, string strlegend)
        {
            pline.ToolTip = strlegend;

            var wpanels = mLegendStack.Children.OfType<WrapPanel>().ToList();
            foreach (WrapPanel wp in wpanels)
            {
                if ((wp.Children[0] as CheckBox).Tag == pline)
                {
                    TextBlock tbk = wp.Children[2] as TextBlock;
                    tbk.Text = strlegend;
                    break;
                }
            }
        }

        ///local properties
        public bool ShowLegend
        {
            get { return miShowLegend; }
            set { miShowLegend = value; }
        }

        /// <summary>
        /// Two-way bound from the edit text boxes. It holds the text as typed and is parsed only
        /// when Return is pressed.
        /// </summary>
        public string EditingPointY
        {
            get { return mEditingPtY; }
            set { mEditingPtY = value; }
        }

        public string EditingPointX
        {
            get { return mEditingPtX; }
            set { mEditingPtX = value; }
        }

        private Polyline mEditingPline;
        private string mEditingPtY;
        private string mEditingPtX;
        /// <summary>
        /// The polyline of the marker last clicked for editing. It is not cleared when the panel
        /// closes.
        /// </summary>
        public Polyline EditedPline
        {
            get { return mEditingPline; }
            private set { mEditingPline = value; }
        }

        /// <summary>
        /// Converts the edited polyline's pixel vertices back to model units, the inverse of
        /// TransformPoints. (20, 240) at ScalingX 2, ScalingY 3 and height 300 gives (10, 20). It
        /// is empty when no line has been edited.
        /// </summary>
        public PointCollection EditedPoints //if defined in model space
        {
            get
            {
                PointCollection pts = new PointCollection();
                if (EditedPline != null)
                {
                    PointCollection ptsOrigin = EditedPline.Points;
                    for (int i = 0; i < ptsOrigin.Count; i++)
                    {
                        Point pt = ptsOrigin[i];
                        pt.X /= mCanvas.ScalingX;
                        pt.Y = (mCanvas.ActualHeight - pt.Y) / mCanvas.ScalingY;
                        pts.Add(pt);
                    }
                }
                return pts;
            }
        }

        /// <summary>
        /// Validity is stored only as the grid background colour. Setting false turns it red and
        /// halves the control's opacity, and reading compares the brush.
        /// </summary>
        public bool IsValid
        {
            get { return mGrid.Background == Brushes.PaleGoldenrod; }
            set { mGrid.Background = value ? Brushes.PaleGoldenrod : Brushes.Red; this.Opacity = value ? 1.0 : 0.5; }
        }

        public string Title { get { return mTitlelbl.Content.ToString(); } set { mTitlelbl.Content = value; } }

        private void ZoomExtents()
        {
            // Fits the scaling canvas to its current size and the graph canvas size, which sets
            // the ScalingX and ScalingY used below and in every projection.
            mCanvas.Fit(new Size(mCanvas.ActualWidth, mCanvas.ActualHeight), new Size(mGraphCanvas.ActualWidth, mGraphCanvas.ActualHeight), false, false);

            TransformGroup tfm = new TransformGroup();
            // Translate then scale flips the graph canvas vertically. With height 100 and ScalingY
            // 2, local y = 0 goes to −100 and then 200 (the bottom), and y = 100 goes to 0 (the
            // top).
            tfm.Children.Add(new TranslateTransform() { Y = -mGraphCanvas.ActualHeight });
            tfm.Children.Add(new ScaleTransform() { ScaleX = mCanvas.ScalingX, ScaleY = -mCanvas.ScalingY });
            mGraphCanvas.RenderTransform = tfm;
        }

        /// <summary>
        /// The background canvas sized in model units, scaled and flipped by ZoomExtents.
        /// </summary>
        private Canvas mGraphCanvas;
        /// <summary>
        /// A single edit panel reused for every marker. It is on the canvas only while an edit is
        /// open.
        /// </summary>
        private WrapPanel mwp;
        /// <summary>
        /// Current axis maxima in model units. ResizeGraphCanvas may raise them, and they set the
        /// grid extent.
        /// </summary>
        private double mfXMax;
        private double mfYMax;
        /// <summary>
        /// Grid and label step per axis. ResizeGraphCanvas also rounds new maxima up to these.
        /// </summary>
        private double mfXInterval;
        private double mfYInterval;
        /// <summary>
        /// When both are false, markers ignore clicks and the coordinate readout is hidden.
        /// </summary>
        private bool miXEditable;
        private bool miYEditable;
        private bool miShowLegend;
    }

}
