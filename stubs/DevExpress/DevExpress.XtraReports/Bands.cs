/*
 * Stand-in for the report bands of the DevExpress report library (not served by any registry):
 * bands hold the controls of one section of a report; a detail report band is a report of its own
 * nested in its parent, with its own data, filter and bands.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DevExpress.XtraReports.UI
{
    public class Band : XRControl
    {
        public bool Expanded { get; set; }
        public bool LockedInUserDesigner { get; set; }
    }

    public class DetailBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class ReportFooterBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class GroupHeaderBand : Band
    {
    }

    public class DetailReportBand : XtraReportBase
    {
    }

    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);

    public class DataSourceRowEventArgs : EventArgs
    {
    }

    public class XtraReportBase : Band
    {
        private readonly XRControlCollection<Band> _bands;

        public XtraReportBase()
        {
            _bands = new XRControlCollection<Band>(this);
        }

        public event DataSourceRowEventHandler DataSourceRowChanged;

        public XRControlCollection<Band> Bands { get { return _bands; } }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FilterString { get; set; }
        public int Level { get; set; }
        public bool PrintOnEmptyDataSource { get; set; }

        /// <summary>
        /// The data row being printed (a DataRowView for tables), or null without data; the stand-in
        /// prints no rows, so it stays on the first.
        /// </summary>
        public object GetCurrentRow()
        {
            IList rows = DataRows();
            return rows != null && rows.Count > 0 ? rows[0] : null;
        }

        private IList DataRows()
        {
            IListSource listSource = DataSource as IListSource;
            return listSource != null ? listSource.GetList() : DataSource as IList;
        }
    }
}
