/*
 * RItem is the abstract base for report items placed on a section canvas, holding a rectangle, a
 * selection level and a lazily filled property cache. Get looks a property up in the cache,
 * derives computed values such as brushes, fonts and bitmaps from raw properties, or falls back to
 * the metadata default. Set stores a raw value, drops computed entries, rebuilds the visual and,
 * inside a ReportPanel, records an undo step. Visual is built on demand and cleared by RedoVisual.
 * Shift reads, writes or clones the item, storing bitmap bytes separately from version 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Dynamic;
using System.ComponentModel;
using Atom.TreeUtils;
using System.Windows.Media.Imaging;
using System.IO;

namespace Atom.Report
{
    [Shiftable("Atom.RItem",2)]
    abstract class RItem : DynamicObject, INotifyPropertyChanged, IShiftable {
        [UndoStack.Skip] public Section Section;
        [UndoStack.Skip] IReportCallback mCallback;
        Rect mRect;
        int mIsSelected;
        [UndoStack.Skip] Dictionary<EProp,object> Props;
        [UndoStack.Skip] SizingBorder mBorder;

        public abstract FrameworkElement MakeRawVisual();
        internal abstract bool RenderVisuals(RenderContext context);

        public Report Report { get { return Section.Report; }} 
        public IReportCallback Callback {
            get {
                // Resolved once and cached: the smallest-area SubreportRItem whose rectangle
                // contains this item's midpoint supplies the subreport callback, otherwise the
                // report's own callback is used. CanFlow is set here too, so it is only computed
                // on first access.
                if(mCallback==null){
                    var pt = Rect.MidPoint();
                    var subreport = this.Section.Items.OfType<SubreportRItem>().Where(a => a.Rect.Contains(pt) && a!=this).OrderBy(a => a.Area).FirstOrDefault();
                    if(subreport!=null) mCallback = this.Report.Callback.GetSubreport((string)subreport.Get(EProp.SubreportName));
                        else mCallback = this.Report.Callback;
                    // CanFlow is true only when no FlowElementRItem other than this one contains
                    // the midpoint.
                    CanFlow =(this.Section.Items.OfType<FlowElementRItem>().Where(a => a.Rect.Contains(pt) && a!=this).OrderBy(a=>a.Area).FirstOrDefault() == null);
                }
                return mCallback;
            }
        }

        /// <summary>
        /// Used to pick the innermost container, e.g. a 10 by 20 rect gives 200.
        /// </summary>
        public double Area { get { return mRect.Width * mRect.Height; } }

        public Rect Rect { get { return mRect; } set { mRect = value; RedoVisual(); }}
        
        public virtual bool CanBeRendered { get { return Rect.Width >= 1 && Rect.Height >= 1; } }
        internal bool CanFlow { get; set; }
        internal double FlowXPos { get; set; }
        internal double FlowMaxXPos { get; set; }

        public int IsSelected { get { return mIsSelected; } set { if(mIsSelected != value) { mIsSelected = value; RedoVisual(); } } }

        Dictionary<EProp, object> RawProps = new Dictionary<EProp, object>();

        public object Get(EProp prop) {
            object val;
            // A cached null is returned as is, because TryGetValue still succeeds.
            if(Props!=null && Props.TryGetValue(prop, out val)) return val;
            // Member access on self goes through TryGetMember, which maps the name to an EProp and
            // calls Get again, e.g. BackColor feeds Background.
            dynamic self = this;

            RPropMetadata m = RPropMetadata.Get(prop);
            if(m.Computed) {
                switch(m.Prop) {
                    case EProp.Background: val = new SolidColorBrush(self.BackColor); break;
                    case EProp.Foreground: val = new SolidColorBrush(self.ForeColor); break;
                    case EProp.Fill: val = new SolidColorBrush(self.FillColor); break;
                    case EProp.Stroke: val = new SolidColorBrush(self.StrokeColor); break;
                    case EProp.FontFamily: val = new FontFamily(self.FontName); break;
                    case EProp.ImageData: 
                        // A null ImageBuffer gives a null ImageData instead of an empty bitmap.
                        if(self.ImageBuffer != null) {
                            var _val = new BitmapImage();
                            _val.BeginInit();
                            _val.StreamSource = new MemoryStream(self.ImageBuffer);
                            _val.EndInit();
                            val = _val;
                        } else val = null;
                        break;
                    default: throw new NotImplementedException(string.Format("Unsupported computed property: {0}", m.Prop));
                }
            } else {
                val = m.Default;
            }
            // Computed values and defaults are both cached; RemoveComputedProps is what
            // invalidates the computed ones.
            if(Props == null) Props = new Dictionary<EProp, object>();
            Props[prop]=val;
            return val;

        }

        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder,out object result) {
            EProp ep;
            // Names that are not EProp values return false, so the dynamic binder reports a
            // missing member.
            if(!Enum.TryParse<EProp>(binder.Name, out ep)) {result = null; return false;}
            else {result = Get(ep); return true;}
        }

        void RemoveComputedProps() {
            if(Props == null) return;
            // Keys are copied with ToArray first so the dictionary is not modified while being
            // enumerated.
            var remove = Props.Keys.Where(a => RPropMetadata.Get(a).Computed).ToArray();
            remove.ForEach(a => Props.Remove(a));
        }

        public void Set(EProp prop, object value) {
            var m = RPropMetadata.Get(prop);
            if(m.Computed) throw new InvalidOperationException("Attempt to set a computed RItem property");
            ReportPanel panel=null;
            if(Section!=null) {
                panel = this.Section.Canvas.FindLogicalParent<ReportPanel>();
                if(Props != null) RawProps[prop] = Props[prop];
            }

            if(Props==null) Props = new Dictionary<EProp,object>();
            // An undo step is only recorded inside a panel, for props other than TLtoBR, when the
            // current value is set (a non-empty string, or non-null otherwise) and differs from
            // the new one. Changing an empty string to "x" records nothing.
            bool WillChange = panel!=null && prop!=EProp.TLtoBR && 
                        (RPropMetadata.Get(prop).Type==typeof(string) ? 
                            !string.IsNullOrEmpty(Convert.ToString(Props[prop])) : Props[prop]!=null
                        ) && Props[prop].Equals(value)==false;
            
            // Watch runs before the assignment so the stack captures the prior state; Commit
            // follows once the new value is applied.
            if(WillChange) panel.mUndoStack.Watch(this);
            Props[prop] = value;

            RemoveComputedProps();
            RawProps[prop] = value;

            RedoVisual();
            // The undo callback reapplies the value saved in RawProps, rebuilds the visual and
            // refreshes the property grid.
            if(WillChange) panel.mUndoStack.Commit("", new UndoRedoWatcher((x) => {
                RemoveComputedProps();
                Props[prop] = RawProps[prop];
                RedoVisual();
                PropertyGrid.It.Inspect(this);
            }));
        }

        /// <summary>
        /// Unlike RedoVisual, this also drops the sizing border, so the next Visual builds a new
        /// one.
        /// </summary>
        public void ResetVisual() { mVisual=null; mBorder=null; }

        public void RedoVisual() {
            // Clearing mVisual forces the Visual getter to rebuild, and the "Visual" notification
            // tells bindings to read it again.
            if(mVisual!=null) mVisual = null;
            if(PropertyChanged!=null) PropertyChanged(this, new PropertyChangedEventArgs("Visual"));
        }


        internal void SetFlowWidth(TextBlock txtblk, Border b) {
            // Measures unconstrained to find the natural width, clamps it to the span between
            // FlowXPos and FlowMaxXPos, then measures again at that width to get the wrapped
            // height. A natural width of 300 with a span from 50 to 250 becomes 200.
            txtblk.Measure(new Size(9999,9999));
            txtblk.Width = txtblk.DesiredSize.Width;
            double flow_width = Math.Abs(FlowXPos - FlowMaxXPos);
            if (txtblk.Width > flow_width) txtblk.Width = flow_width;
            txtblk.Measure(new Size(txtblk.Width,9999));
            b.Width = txtblk.Width;
            b.Height= txtblk.DesiredSize.Height;
        }

        [UndoStack.Skip] FrameworkElement mVisual;
        public FrameworkElement Visual {
            get {
                if(mVisual==null) {
                    mVisual = MakeRawVisual();
                    mVisual.Tag = this;
                    mVisual.Width = Rect.Width;
                    mVisual.Height = Rect.Height;
                    Canvas.SetLeft(mVisual, Rect.Left);
                    Canvas.SetTop(mVisual, Rect.Top);
                    // When selected in design mode, the raw visual is wrapped in a SizingBorder,
                    // reusing an existing one. The border gets the Tag too, so the returned
                    // element still maps back to this item.
                    if(IsSelected>0 && Report.DesignMode) {
                        if(mBorder==null) mBorder = new SizingBorder(this, mVisual); else mBorder.SetChild(mVisual);
                        mVisual = mBorder; mVisual.Tag=this;
                    } else {mBorder = null;}
                } 
                return mVisual;
            }
        }

        public virtual bool IsVariableHeight { get { return false; } }

        public event PropertyChangedEventHandler PropertyChanged;

        public RItem Clone {
            get { 
                // Section is reattached because Shift skips it while cloning.
                var res = (RItem) Shifter.Clone(this);
                res.Section = this.Section;
                return res;
            }
        }

        public void Shift(Shifter S) {
            var isbitmap = this is BitmapRItem;
            byte[] buffer=null;
            double X=0,Y=0,W=0,H=0;
            // When writing, the rect parts come from Rect; when reading, they are filled and Rect
            // is rebuilt afterwards, which also calls RedoVisual.
            if(!S.Reading) {X = Rect.X; Y = Rect.Y; W = Rect.Width; H = Rect.Height;}
            S.Shift(ref X).Shift(ref Y).Shift(ref W).Shift(ref H);

            if(!S.Cloning) S.Shift(ref Section);
            if(S.Reading) Rect = new Rect(X,Y,W,H);

            // Cached computed values are dropped before writing so that only raw properties are
            // stored.
            if(!S.Reading)RemoveComputedProps();

            if(isbitmap && S.Version >= 2) {
                if(!S.Reading) { 
                    buffer = Props[EProp.ImageBuffer] as byte[];
                    Props[EProp.ImageBuffer]=null;
                }
                S.Shift(ref buffer);
            }
            object rawProps = Props;
            S.ShiftRaw(ref rawProps);
            Props = (Dictionary<EProp, object>) rawProps;

            // Older data kept a BitmapImage under ImageData; its stream is rewound and read into
            // ImageBuffer, and ImageData is removed.
            if(S.Reading && isbitmap)
                if(S.Version<2)	if(Props[EProp.ImageData] != null) {
                    var bmp = Props[EProp.ImageData] as BitmapImage;
                    bmp.StreamSource.Position=0;
                    Props[EProp.ImageBuffer] = bmp.StreamSource.ReadAll();
                    Props.Remove(EProp.ImageData);
                }
            if(isbitmap && S.Version >= 2) Props[EProp.ImageBuffer]=buffer;
        }
    }
}
