/*
 * Dialog for a report's grid settings. Once loaded, it copies the grid size (converted from points
 * into the chosen unit) and the display and snap flags into its own properties, then binds to
 * itself as its data context. OK writes the values back, converting the size to points, and closes
 * with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ExpressionEvaluator;

namespace Atom.Report
{
    /// <summary>
    /// Interaction logic for ReportGridEditor.xaml
    /// </summary>
    public partial class ReportGridEditor : Window
    {
        private Report mReport;
        /// <summary>
        /// Set this before the window loads, because Load converts using it. A unit that matches
        /// neither case makes both conversions return 0.
        /// </summary>
        public teUnitType UnitType; //Inch or most likely CM

        public ReportGridEditor(Report report)
        {
            InitializeComponent();
            mReport = report;

            Loaded += (a, b) =>
            {
                Load();
                DataContext = this;
            };

            mOK.Click += (o, e) => { UpdateGrid(); DialogResult = true; Close(); };
        }

        private void Load()
        {
            GridSize = PointToX(mReport.GridSize);
            DisplayGrid = mReport.DisplayGrid;
            SnapToGrid = mReport.SnapToGrid;
        }

        private void UpdateGrid()
        {
            mReport.DisplayGrid = DisplayGrid;
            mReport.SnapToGrid = SnapToGrid;
            mReport.GridSize = ToPoint(GridSize);
        }


        /// <summary>
        /// A point is 1/72 inch and the metric value is in millimetres. For example, 10 mm becomes
        /// 10/25.4*72 ≈ 28.35, which rounds to 28 points. Only the metric case is rounded.
        /// </summary>
        private double ToPoint(double val)
        {
            switch(UnitType)
            {
                case teUnitType.Metric:
                    return Math.Round(val / 25.4 * 72);
                case teUnitType.Inch:
                    return val * 72;
            }
            return 0;
        }
        private double PointToX(double val)
        {
            switch (UnitType)
            {
                case teUnitType.Metric:
                    // For example, 28 points becomes 28/72*25.4 ≈ 9.88, which rounds to 10 mm. In
                    // inches, 36 points becomes an unrounded 0.5.
                    return Math.Round(val / 72 * 25.4);
                case teUnitType.Inch:
                    return val / 72;
            }
            return 0;
        }

        public double GridSize { get; set; }
        public bool SnapToGrid { get; set; }
        public bool DisplayGrid { get; set; }
    }
}
