/*
 * Lays out a DevExpress report listing one row per Project with its ID, name and description. The
 * title and column headings sit in the top margin band, so they print on every page. The layout is
 * built by InitializeComponent from the constructor, and the report reads its rows through
 * bindingSource1.
 */
using Lorrania.BusinessObjects;
using Lorrania.Client;
using Lorrania.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace Lorrania.Maintenance.Report.Design
{
    public class ProjectMaintenanceReport : Lorrania.Controls.LorraniaReport
    {
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel reportTitleLabel;
        private XRLabel xrLabel3;
        private XRLabel xrLabel2;
        private XRLabel xrLabel1;
        private XRLabel xrLabel6;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private BindingSource bindingSource1;

        public ProjectMaintenanceReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// bindingSource1 was created with components, so disposing components also disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each heading shares its x position with a detail label (10, 150.625 and 301.6667) so
        /// that the headings line up above their columns.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Detail = new DetailBand();
            xrLabel3 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel1 = new XRLabel();
            TopMargin = new TopMarginBand();
            xrLabel6 = new XRLabel();
            xrLabel5 = new XRLabel();
            xrLabel4 = new XRLabel();
            reportTitleLabel = new XRLabel();
            BottomMargin = new BottomMarginBand();
            bindingSource1 = new BindingSource(components);
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrLabel3, xrLabel2, xrLabel1 });
            Detail.HeightF = 122.9167f;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ProjectDescription") });
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(301.6667f, 10.00001f);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel3.SizeF = new SizeF(299.9999f, 23f);
            xrLabel3.Text = "xrLabel3";
            // 
            // xrLabel2
            // 
            xrLabel2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ProjectName") });
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(150.625f, 10.00001f);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel2.SizeF = new SizeF(100f, 23f);
            xrLabel2.Text = "xrLabel2";
            // 
            // xrLabel1
            // 
            xrLabel1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ProjectID") });
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(10.00001f, 10.00001f);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel1.SizeF = new SizeF(100f, 23f);
            xrLabel1.Text = "xrLabel1";
            // 
            // TopMargin
            // 
            TopMargin.Controls.AddRange(new XRControl[] { xrLabel6, xrLabel5, xrLabel4, reportTitleLabel });
            TopMargin.HeightF = 94.79166f;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new Font("Times New Roman", 12f, FontStyle.Bold | FontStyle.Underline);
            xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(150.625f, 59.79166f);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel6.SizeF = new SizeF(100f, 25f);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.Text = "Name";
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new Font("Times New Roman", 12f, FontStyle.Bold | FontStyle.Underline);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(301.6667f, 59.79168f);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel5.SizeF = new SizeF(100f, 25f);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.Text = "Description";
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new Font("Times New Roman", 12f, FontStyle.Bold | FontStyle.Underline);
            xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(10.00001f, 59.79166f);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            xrLabel4.SizeF = new SizeF(100f, 25f);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.Text = "ID";
            // 
            // reportTitleLabel
            // 
            reportTitleLabel.Font = new Font("Times New Roman", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            reportTitleLabel.LocationFloat = new DevExpress.Utils.PointFloat(10.00001f, 10.00001f);
            reportTitleLabel.Name = "reportTitleLabel";
            reportTitleLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100f);
            reportTitleLabel.SizeF = new SizeF(633f, 33f);
            reportTitleLabel.StylePriority.UseFont = false;
            reportTitleLabel.Text = "Project Maintenance Report";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 106.3333f;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100f);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // bindingSource1
            // 
            bindingSource1.DataSource = typeof(Lorrania.BusinessObjects.Project);
            // 
            // ProjectMaintenanceReport
            // 
            Bands.AddRange(new Band[] { Detail, TopMargin, BottomMargin });
            DataSource = bindingSource1;
            Margins = new System.Drawing.Printing.Margins(100, 100, 95, 106);
            Version = "11.1";
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
    }
}
