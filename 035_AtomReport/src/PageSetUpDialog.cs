/*
 * Edits a report's paper size and margins in a dialog. Sizes are stored as pixels at 96 per inch,
 * and the margin properties and text boxes show millimetres. The list of standard sizes ends with
 * a "Custom Size" entry, and the width and height boxes write their parsed values into that entry.
 * The OK handler checks the entries first and copies margins and the selected size into the report
 * only when every check passes. Load runs on the Loaded event and converts the report's pixel
 * values to millimetres for display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Atom;

namespace Atom.Report
{
    public partial class PageSetUpDialog : Window
    {
        /// <summary>
        /// Unit the text boxes are shown and read in; every conversion passes EURO together with
        /// it, and the OK checks choose inch or millimetre wording from it.
        /// </summary>
        public ExpressionEvaluator.teUnitType UnitType = ExpressionEvaluator.teUnitType.EURO;
        /// <summary>
        /// Standard sizes followed by the editable custom entry, which is always last; the text
        /// handlers depend on that position.
        /// </summary>
        List<StdPageSize> mPageSizes;
        /// <summary>
        /// Report being edited; it is read in Load and written only on a successful OK.
        /// </summary>
        Report mReport;

        public PageSetUpDialog(Report report)
        {
            // Sizes are in pixels: A4 is 8.26 × 96 = 792.96 by 11.69 × 96 = 1122.24. Tag "0" marks
            // a fixed size, and "-1" leaves the width and height boxes enabled.
            mPageSizes = new List<StdPageSize>
            {
                new StdPageSize("A1", InchToPixel(23.38), InchToPixel(33.11)) { Tag = "0" },
                new StdPageSize("A2", InchToPixel(16.53), InchToPixel(23.38)) { Tag = "0" }, 
                new StdPageSize("A3", InchToPixel(11.69), InchToPixel(16.53)) { Tag = "0" },
                new StdPageSize("A4", InchToPixel(8.26), InchToPixel(11.69)){ Tag = "0" },
                new StdPageSize("Custom Size", InchToPixel(8.0), InchToPixel(11.0)){ Tag = "-1" },
            };

            InitializeComponent();

            mReport = report;

            // Typed widths and heights go straight into the custom entry while it is selected.
            PageWidthCtl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(PageWidthCtl_TextChanged);
            PageHeightCtl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(PageHeightCtl_TextChanged);

            PaperSizesCtl.ItemsSource = mPageSizes;
            Loaded += (a, b) =>
            {
                Load();
            };

            // Self as DataContext lets the XAML bind to the margin properties of this window.
            this.DataContext = this;
        }

        void PageWidthCtl_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            //validate
            double fVal = 0.0;
            // ToPixel treats the parsed value as millimetres, so 210 becomes round(793.7) = 794
            // pixels. Text that fails to parse leaves the stored width as it was.
            ValidationResult va = tb.Text.ToLength(ExpressionEvaluator.teUnitType.EURO, UnitType, ref fVal);
            if(va == ValidationResult.ValidResult)
                mPageSizes.Last().Width = ToPixel(fVal);
        }

        void PageHeightCtl_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            //validate
            double fVal = 0.0;
            ValidationResult va = tb.Text.ToLength(ExpressionEvaluator.teUnitType.EURO, UnitType, ref fVal);
            if(va == ValidationResult.ValidResult)
                mPageSizes.Last().Height = ToPixel(fVal);
        }

        /// <summary>
        /// Validates the entries and, only if all checks pass, copies margins and page size into
        /// the report and closes.
        /// </summary>
        void mOkBtn_Click(object sender, RoutedEventArgs e)
        {
            // If HasErrors2 reports a problem, the dialog stays open and nothing is written.
            if (this.HasErrors2())
                return;

            double fVal = 0.0;
            // The text is parsed again here because the change handler silently skips invalid
            // text.
            ValidationResult va = PageWidthCtl.Text.ToLength(ExpressionEvaluator.teUnitType.EURO, UnitType, ref fVal);
            if (va == ValidationResult.ValidResult)
                mPageSizes.Last().Width = ToPixel(fVal);
            else
            {
                PageWidthCtl.ShowTip("Invalid input");
                return;
            }

            double fVal1 = 0.0;
            va = PageHeightCtl.Text.ToLength(ExpressionEvaluator.teUnitType.EURO, UnitType, ref fVal1);
            if (va == ValidationResult.ValidResult)
                mPageSizes.Last().Height = ToPixel(fVal1);
            else
            {
                PageHeightCtl.ShowTip("Invalid input");
                return;
            }

            //Check for validity of the input
            //1. test for the overlap of the margin entered
            //page margins should not cross each other and should be within the page.if they are not report it
            if (LeftMargin + RightMargin >= fVal)
            {
                // The margins and the page size are compared in millimetres. With left and right
                // margins of 20 mm each, a width of 40 mm or less is rejected.
                PageWidthCtl.ShowTip("The margins overlap or they are off the paper. Increase the page width or reduce the margins");
                return;
            }
            if (TopMargin + BottomMargin >= fVal1)
            {
                PageHeightCtl.ShowTip("The margins overlap or they are off the paper. Increase the page height or reduce the margins");
                return;
            }

            //validate the measurements are inside the reasonable range. if they are outside the range show error
            //WIDTH
            //validate the measurements are inside the reasonable range. if they are outside the range show error
            string mStrVal = "";
            string mStrVal1 = "";
            // These strings only change the message text; the numeric limits below are the same
            // for both units.
            if (UnitType == ExpressionEvaluator.teUnitType.USC)
            {
                mStrVal = "40inchs";
                mStrVal1 = "4inches";
            }
            else
            {
                mStrVal = "1000mm";
                mStrVal1 = "10mm";
            }
            // The width and height must each lie between 10 and 1000 in the parsed units. A width
            // of 5 fails here, after the margin check has passed.
            if (fVal > 1000 || fVal < 10)
            {
                PageWidthCtl.ShowTip(string.Format("Page width should be less than {0} and greater than {1}", mStrVal, mStrVal1));
                return;
            }
            if (fVal1 > 1000 || fVal1 < 10)
            {
                PageHeightCtl.ShowTip(string.Format("Page height should be less than {0} and greater than {1}", mStrVal, mStrVal1));
                return;
            }

            // Margins and size are written back only after every check has passed.
            DialogResult = true;

            //This dialog has a flaw, but it's not because of anything wrong with the code,
            //but because of initialization sequence. The Report object is being used to
            //initialize this dialog even though it's supposed to be the other way around..
            //By the way, we need to keep using mm and not inch, otherwise other code will need
            //to be changed.
            mReport.LeftMargin = ToPixel(LeftMargin);
            // ToPixel rounds, so 10 mm becomes round(37.795) = 38 pixels.
            mReport.TopMargin = ToPixel(TopMargin);
            mReport.RightMargin = ToPixel(RightMargin);
            mReport.BottomMargin = ToPixel(BottomMargin);

            // For the custom entry these are the values just parsed above; for a standard entry
            // they are its fixed pixel sizes.
            StdPageSize size = PaperSizesCtl.SelectedItem as StdPageSize;
            mReport.Width = size.Width;
            mReport.Height = size.Height;
            Close();
        }

        /// <summary>
        /// Copies the report's values into the dialog and selects the matching paper size.
        /// </summary>
        void Load()
        {
            // 96 pixels convert to 25.4 mm.
            LeftMargin = ToMM(mReport.LeftMargin);
            RightMargin = ToMM(mReport.RightMargin);
            TopMargin = ToMM(mReport.TopMargin);
            BottomMargin = ToMM(mReport.BottomMargin);
            Size size = new Size(mReport.Width, mReport.Height);
            // The match goes through MagNos.EpsEqual, so stored sizes that differ slightly from
            // the exact pixel values can still match.
            StdPageSize sz = mPageSizes.FirstOrDefault(x => x.IsEqual(size));

            // Select the standard page size. If not found, use "Custom Size".
            PaperSizesCtl.SelectedItem = sz ?? mPageSizes.Last();

            // If not standard size, initialize width & height of last item with report size.
            if (sz == null)
            {
                // A non-standard report keeps its exact pixel size in the custom entry.
                var p = PaperSizesCtl.SelectedItem as StdPageSize;
                p.Width = mReport.Width;
                p.Height = mReport.Height;
            }

            // Pixels divided by 96 give inches, then millimetres: 792.96 px gives 8.26 in and
            // 209.804 mm. The change handlers are attached here, so a value that parses is also
            // written into the custom entry.
            PageWidthCtl.Text = InchToMM(mReport.Width / 96.0).ToString(ExpressionEvaluator.teUnitType.EURO, UnitType, true);
            PageHeightCtl.Text = InchToMM(mReport.Height / 96.0).ToString(ExpressionEvaluator.teUnitType.EURO, UnitType, true);
        }

        /// <summary>
        /// Pixels to millimetres at 96 pixels per inch, without rounding.
        /// </summary>
        double ToMM (double pixel)
        {
            return (25.4 * pixel) / 96.0;
        }

        /// <summary>
        /// Millimetres to whole pixels; the result is rounded.
        /// </summary>
        double ToPixel (double mm)
        {
            return System.Math.Round (96.0 * mm / 25.4);
        }

        double InchToPixel(double inch)
        {
            return (inch * 96.0);
        }

        double InchToMM(double inch)
        {
            return 25.4 * inch;
        }

        public double LeftMargin { get; set; }

        public double RightMargin { get; set; }

        public double TopMargin { get; set; }

        public double BottomMargin { get; set; }

        /// <summary>
        /// Shows the selected size in the text boxes and enables editing only for entries whose Tag
        /// is not "0".
        /// </summary>
        void PageSize_Changed(object sender, SelectionChangedEventArgs e)
        {
            StdPageSize size = PaperSizesCtl.SelectedItem as StdPageSize;

            // Enable for Custom Size, and others.
            PageWidthCtl.IsEnabled = PageHeightCtl.IsEnabled = (string)size.Tag != "0";

            // The handlers are detached while the text shows a standard size, so those values do
            // not overwrite the custom entry; removal works with new delegate instances because
            // delegates compare by target and method.
            PageWidthCtl.TextChanged -= new System.Windows.Controls.TextChangedEventHandler(PageWidthCtl_TextChanged);
            PageHeightCtl.TextChanged -= new System.Windows.Controls.TextChangedEventHandler(PageHeightCtl_TextChanged);
            PageWidthCtl.Text = InchToMM(size.Width / 96.0).ToString(ExpressionEvaluator.teUnitType.EURO, UnitType, true);
            PageHeightCtl.Text = InchToMM(size.Height / 96.0).ToString(ExpressionEvaluator.teUnitType.EURO, UnitType, true);
            PageWidthCtl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(PageWidthCtl_TextChanged);
            PageHeightCtl.TextChanged += new System.Windows.Controls.TextChangedEventHandler(PageHeightCtl_TextChanged);
        }
    }

    /// <summary>
    /// A named page size in pixels with an optional visual and a tag.
    /// </summary>
    public class StdPageSize
    {
        public StdPageSize(string name, double fWidth, double fHeight)
        {
            Name = name;
            mfWidth = fWidth;
            mfHeight = fHeight;
        }

        public StdPageSize(string name, UIElement view, double fWidth, double fHeight)
        {
            Name = name;
            View = view;
            mfWidth = fWidth;
            mfHeight = fHeight;
        }

        public string Name { get; private set; }

        public UIElement View { get; private set; }

        public object Tag { get; set; }

        /// <summary>
        /// Display content: the visual when one is set, otherwise the name.
        /// </summary>
        public object PageView
        {
            get
            {
                if (View != null)
                    return View;
                return Name;
            }
        }

        double mfWidth;
        public double Width 
        {  
            get 
            { 
                return mfWidth; 
            } 
            set 
            { 
                mfWidth = value; 
            } 
        }

        double mfHeight;
        public double Height 
        {  
            get 
            { 
                return mfHeight; 
            } 
            set 
            { 
                mfHeight = value; 
            } 
        }

        /// <summary>
        /// True when both the width and the height match the given size under MagNos.EpsEqual.
        /// </summary>
        public bool IsEqual(Size sz)
        {
            if (MagNos.EpsEqual(sz.Width, Width) && MagNos.EpsEqual(sz.Height, Height))
                return true;
            return false;
        }
    }
}
