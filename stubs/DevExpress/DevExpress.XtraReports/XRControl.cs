/*
 * Stand-in for the report controls of the DevExpress report library (not served by any registry):
 * XRControl and its kin hold the layout values that report designs and screens set and read; the
 * bounds are kept once and read back through each of the vendor's size and place properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component, ISupportInitialize
    {
        private readonly List<XRControl> _children = new List<XRControl>();
        private readonly XRControlCollection<XRControl> _controls;
        private readonly XRBindingCollection _dataBindings = new XRBindingCollection();
        private readonly StylePriority _stylePriority = new StylePriority();
        private RectangleF _bounds;

        public XRControl()
        {
            _controls = new XRControlCollection<XRControl>(this);
        }

        public event PrintEventHandler BeforePrint;
        /// <summary>
        /// PreviewDoubleClick and PreviewMouseMove are never raised in this stub, because its
        /// preview draws no bricks; in DevExpress they fire when the user double-clicks or moves
        /// the mouse over the control's brick in the print preview.
        /// </summary>
        public event PreviewMouseEventHandler PreviewDoubleClick;
        public event PreviewMouseEventHandler PreviewMouseMove;

        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public bool CanGrow { get; set; }
        public bool WordWrap { get; set; }
        public bool KeepTogether { get; set; }
        public XRControlCollection<XRControl> Controls { get { return _controls; } }
        public XRBindingCollection DataBindings { get { return _dataBindings; } }
        public StylePriority StylePriority { get { return _stylePriority; } }
        public XRControl Parent { get; internal set; }

        /// <summary>Every control this one holds, through whichever collection it was added.</summary>
        internal List<XRControl> Children { get { return _children; } }

        public PointFloat LocationFloat
        {
            get { return new PointFloat(_bounds.X, _bounds.Y); }
            set { _bounds.Location = new PointF(value.X, value.Y); }
        }

        public Point Location
        {
            get { return Point.Round(_bounds.Location); }
            set { _bounds.Location = value; }
        }

        public SizeF SizeF
        {
            get { return _bounds.Size; }
            set { _bounds.Size = value; }
        }

        public Size Size
        {
            get { return Size.Round(_bounds.Size); }
            set { _bounds.Size = value; }
        }

        public float LeftF
        {
            get { return _bounds.X; }
            set { _bounds.X = value; }
        }

        public float WidthF
        {
            get { return _bounds.Width; }
            set { _bounds.Width = value; }
        }

        public float HeightF
        {
            get { return _bounds.Height; }
            set { _bounds.Height = value; }
        }

        public int Height
        {
            get { return (int)Math.Round(_bounds.Height); }
            set { _bounds.Height = value; }
        }

        /// <summary>The report or detail report that holds this control (not the control itself).</summary>
        public XtraReportBase Report
        {
            get
            {
                XRControl parent = Parent;
                while (parent != null && !(parent is XtraReportBase))
                    parent = parent.Parent;
                return (XtraReportBase)parent;
            }
        }

        /// <summary>The outermost report this control lies in.</summary>
        public XtraReport RootReport
        {
            get
            {
                XRControl control = this;
                while (control.Parent != null)
                    control = control.Parent;
                return control as XtraReport;
            }
        }

        internal void RaiseBeforePrint()
        {
            if (BeforePrint != null)
                BeforePrint(this, new PrintEventArgs());
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorders { get; set; }
        public bool UsePadding { get; set; }
        public bool UseTextAlignment { get; set; }
    }

    /// <summary>The controls, bands, rows or cells of one owner; adding one makes the owner its parent.</summary>
    public class XRControlCollection<T> : Collection<T> where T : XRControl
    {
        private readonly XRControl _owner;

        internal XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        public T this[string name]
        {
            get
            {
                foreach (T control in this)
                    if (control.Name == name)
                        return control;
                return null;
            }
        }

        public void AddRange(IEnumerable<T> controls)
        {
            foreach (T control in controls)
                Add(control);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Parent = _owner;
            _owner.Children.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            _owner.Children.Remove(item);
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }

        protected override void SetItem(int index, T item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }
    }

    /// <summary>Binds a property of a control to a data member, or to a report parameter.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, string.Empty)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public XRBinding(Parameter parameter, string propertyName, string formatString)
            : this(propertyName, parameter, string.Empty, formatString)
        {
        }

        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; private set; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
    }

    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }
        public bool Multiline { get; set; }
    }

    public class XRPageInfo : XRLabel
    {
        public string Format { get; set; }
        public PageInfo PageInfo { get; set; }
    }

    public class XRLine : XRControl
    {
        public int LineWidth { get; set; }
    }

    public class XRPanel : XRControl
    {
    }

    public class XRBarCode : XRControl
    {
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }

    public class XRTable : XRControl
    {
        private readonly XRControlCollection<XRTableRow> _rows;

        public XRTable()
        {
            _rows = new XRControlCollection<XRTableRow>(this);
        }

        public XRControlCollection<XRTableRow> Rows { get { return _rows; } }
    }

    public class XRTableRow : XRControl
    {
        private readonly XRControlCollection<XRTableCell> _cells;

        public XRTableRow()
        {
            _cells = new XRControlCollection<XRTableCell>(this);
        }

        public XRControlCollection<XRTableCell> Cells { get { return _cells; } }
        public double Weight { get; set; }
    }

    public class XRTableCell : XRLabel
    {
        /// <summary>
        /// Weight is only stored here and never changes WidthF, while in DevExpress a cell's weight
        /// sets its share of the row's width.
        /// </summary>
        public double Weight { get; set; }
    }

    public class XRSummary
    {
        public XRSummary()
        {
        }

        public XRSummary(SummaryRunning running, SummaryFunc func, string formatString)
        {
            Running = running;
            Func = func;
            FormatString = formatString;
        }

        public string FormatString { get; set; }
        public SummaryFunc Func { get; set; }
        public SummaryRunning Running { get; set; }
    }

    public enum SummaryFunc { Sum, Custom, RecordNumber }
    public enum SummaryRunning { Report }

    public delegate void PreviewMouseEventHandler(object sender, PreviewMouseEventArgs e);

    /// <summary>A mouse action on a control's printed brick in the preview.</summary>
    public class PreviewMouseEventArgs : EventArgs
    {
        public PreviewMouseEventArgs(System.Windows.Forms.Control previewControl, Brick brick)
        {
            PreviewControl = previewControl;
            Brick = brick;
        }

        public System.Windows.Forms.Control PreviewControl { get; private set; }
        public Brick Brick { get; private set; }
    }
}
