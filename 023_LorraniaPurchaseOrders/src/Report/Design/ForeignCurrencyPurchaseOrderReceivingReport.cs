/*
 * Lays out a printable receiving document for one purchase-order receipt, with line prices in a
 * foreign currency. The report's data source is a binding source typed to PurchaseOrderReceiving.
 * Its page header shows the receiving number, PO number, supplier name and receive date. A nested
 * detail report walks PurchaseOrderReceivingLineList and prints a block of column headings and
 * bound values for each line. The footer shows the print date and "Page x of y".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lorrania.BusinessObjects;
using Lorrania.Services;
using DevExpress.XtraReports.UI;
using Lorrania.Controls;

namespace Lorrania.PurchaseOrders.Report.Design
{
    public class ForeignCurrencyPurchaseOrderReceivingReport : LorraniaReport
    {
        /// <summary>
        /// Owns reportBindingSource, so Dispose releases it together with the report.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraReports.UI.DetailBand Detail;        
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;

        private XRLabel xrLabel24;
        private XRLabel xrLabel1;
        private XRLabel xrLabel47;
        private System.Windows.Forms.BindingSource reportBindingSource;
        private XRLabel xrLabel3;
        private XRLabel xrLabel2;
        private XRLabel xrLabel5;
        private XRLabel xrLabel4;
        private XRLabel xrLabel7;
        private XRLabel xrLabel6;
        /// <summary>
        /// Repeats Detail1 once for each entry in the receipt's line list.
        /// </summary>
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private XRLabel xrLabel15;
        private XRLabel xrLabel17;
        private XRLabel xrLabel18;
        private XRLabel xrLabel16;
        private XRLabel xrLabel53;
        private XRLabel xrLabel14;
        private XRLabel xrLabel22;
        private XRLabel xrLabel21;
        private XRLabel xrLabel25;
        private XRLabel xrLabel54;
        private XRLabel xrLabel38;
        private XRLabel xrLabel20;
        private XRLabel xrLabel30;
        private XRLabel xrLabel8;
        private XRLabel xrLabel12;
        private XRLabel xrLabel11;
        private XRLabel xrLabel10;
        private XRLabel xrLabel9;
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All bands, labels and bindings are set up between BeginInit and EndInit, so
        /// initialization completes only after every property is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            reportBindingSource = new System.Windows.Forms.BindingSource(components);
            DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(reportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Height = 0;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel7,
            xrLabel6,
            xrLabel5,
            xrLabel4,
            xrLabel3,
            xrLabel2,
            xrLabel1,
            xrLabel47,
            xrLabel24});
            PageHeader.Height = 158;
            PageHeader.Name = "PageHeader";
            PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ReceiveDate")});
            xrLabel7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            xrLabel7.Location = new System.Drawing.Point(67, 125);
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.Size = new System.Drawing.Size(275, 25);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "xrLabel7";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.CanGrow = false;
            xrLabel6.Font = new System.Drawing.Font("Tahoma", 10F);
            xrLabel6.Location = new System.Drawing.Point(8, 125);
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel6.Size = new System.Drawing.Size(58, 25);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.StylePriority.UsePadding = false;
            xrLabel6.StylePriority.UseTextAlignment = false;
            xrLabel6.Text = "Date:";
            xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Supplier.Name")});
            xrLabel5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            xrLabel5.Location = new System.Drawing.Point(67, 100);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.Size = new System.Drawing.Size(275, 25);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "xrLabel5";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel4
            // 
            xrLabel4.CanGrow = false;
            xrLabel4.Font = new System.Drawing.Font("Tahoma", 10F);
            xrLabel4.Location = new System.Drawing.Point(8, 100);
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel4.Size = new System.Drawing.Size(58, 25);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.StylePriority.UsePadding = false;
            xrLabel4.StylePriority.UseTextAlignment = false;
            xrLabel4.Text = "Vendor:";
            xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel3
            // 
            xrLabel3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderNumber")});
            xrLabel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            xrLabel3.Location = new System.Drawing.Point(67, 75);
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.Size = new System.Drawing.Size(275, 25);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "xrLabel3";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel2
            // 
            xrLabel2.CanGrow = false;
            xrLabel2.Font = new System.Drawing.Font("Tahoma", 10F);
            xrLabel2.Location = new System.Drawing.Point(8, 75);
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel2.Size = new System.Drawing.Size(58, 25);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UsePadding = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "P.O No.:";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingNumber")});
            xrLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            xrLabel1.Location = new System.Drawing.Point(567, 50);
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.Size = new System.Drawing.Size(175, 25);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "xrLabel1";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel47
            // 
            xrLabel47.CanGrow = false;
            xrLabel47.Font = new System.Drawing.Font("Tahoma", 10F);
            xrLabel47.Location = new System.Drawing.Point(450, 50);
            xrLabel47.Name = "xrLabel47";
            xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel47.Size = new System.Drawing.Size(117, 25);
            xrLabel47.StylePriority.UseFont = false;
            xrLabel47.StylePriority.UsePadding = false;
            xrLabel47.StylePriority.UseTextAlignment = false;
            xrLabel47.Text = "P.O Receiving No.:";
            xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel24
            // 
            xrLabel24.BorderColor = System.Drawing.SystemColors.ControlText;
            xrLabel24.CanGrow = false;
            xrLabel24.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Bold);
            xrLabel24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
            xrLabel24.Location = new System.Drawing.Point(258, 8);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.Size = new System.Drawing.Size(483, 42);
            xrLabel24.StylePriority.UseBorderColor = false;
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.StylePriority.UseForeColor = false;
            xrLabel24.StylePriority.UseTextAlignment = false;
            xrLabel24.Text = "PURCHASE ORDER RECEIVING";
            xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrPageInfo1,
            xrPageInfo2});
            PageFooter.Height = 33;
            PageFooter.Name = "PageFooter";
            PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new System.Drawing.Font("Tahoma", 9F);
            xrPageInfo1.Format = "{0:MM/dd/yyyy}";
            xrPageInfo1.Location = new System.Drawing.Point(8, 8);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo1.Size = new System.Drawing.Size(108, 25);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new System.Drawing.Font("Tahoma", 9F);
            xrPageInfo2.Format = "Page {0} of {1}";
            xrPageInfo2.Location = new System.Drawing.Point(633, 8);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.Size = new System.Drawing.Size(108, 25);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // reportBindingSource
            // 
            reportBindingSource.DataSource = typeof(PurchaseOrderReceiving);
            // 
            // DetailReport
            // 
            DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail1});
            DetailReport.DataMember = "PurchaseOrderReceivingLineList";
            DetailReport.DataSource = reportBindingSource;
            DetailReport.Level = 0;
            DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel12,
            xrLabel11,
            xrLabel10,
            xrLabel9,
            xrLabel8,
            xrLabel22,
            xrLabel21,
            xrLabel25,
            xrLabel54,
            xrLabel38,
            xrLabel20,
            xrLabel30,
            xrLabel14,
            xrLabel53,
            xrLabel16,
            xrLabel15,
            xrLabel17,
            xrLabel18});
            Detail1.Height = 104;
            Detail1.Name = "Detail1";
            // 
            // xrLabel12
            // 
            xrLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel12.CanGrow = false;
            xrLabel12.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel12.Location = new System.Drawing.Point(375, 75);
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel12.Size = new System.Drawing.Size(367, 25);
            xrLabel12.StylePriority.UseBackColor = false;
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UsePadding = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel11
            // 
            xrLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel11.BorderColor = System.Drawing.Color.White;
            xrLabel11.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel11.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel11.ForeColor = System.Drawing.Color.Black;
            xrLabel11.Location = new System.Drawing.Point(375, 50);
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel11.Size = new System.Drawing.Size(367, 25);
            xrLabel11.StylePriority.UseBackColor = false;
            xrLabel11.StylePriority.UseBorderColor = false;
            xrLabel11.StylePriority.UseBorders = false;
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.StylePriority.UseForeColor = false;
            xrLabel11.StylePriority.UsePadding = false;
            xrLabel11.StylePriority.UseTextAlignment = false;
            xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel10
            // 
            xrLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel10.CanGrow = false;
            xrLabel10.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.RejectedQuantity", "{0:#,##0.00}")});
            xrLabel10.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel10.Location = new System.Drawing.Point(275, 75);
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel10.Size = new System.Drawing.Size(100, 25);
            xrLabel10.StylePriority.UseBackColor = false;
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.StylePriority.UsePadding = false;
            xrLabel10.StylePriority.UseTextAlignment = false;
            xrLabel10.Text = "xrLabel20";
            xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel9
            // 
            xrLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel9.BorderColor = System.Drawing.Color.White;
            xrLabel9.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel9.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel9.ForeColor = System.Drawing.Color.Black;
            xrLabel9.Location = new System.Drawing.Point(275, 50);
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel9.Size = new System.Drawing.Size(100, 25);
            xrLabel9.StylePriority.UseBackColor = false;
            xrLabel9.StylePriority.UseBorderColor = false;
            xrLabel9.StylePriority.UseBorders = false;
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseForeColor = false;
            xrLabel9.StylePriority.UsePadding = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "Reject Quantity";
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel8
            // 
            xrLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel8.BorderColor = System.Drawing.Color.White;
            xrLabel8.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel8.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel8.ForeColor = System.Drawing.Color.Black;
            xrLabel8.Location = new System.Drawing.Point(75, 50);
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel8.Size = new System.Drawing.Size(125, 25);
            xrLabel8.StylePriority.UseBackColor = false;
            xrLabel8.StylePriority.UseBorderColor = false;
            xrLabel8.StylePriority.UseBorders = false;
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.StylePriority.UseForeColor = false;
            xrLabel8.StylePriority.UsePadding = false;
            xrLabel8.StylePriority.UseTextAlignment = false;
            xrLabel8.Text = "Delivery Schedule";
            xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel22
            // 
            xrLabel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel22.CanGrow = false;
            xrLabel22.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.ForeignCurrencyExtendedAmount", "{0:$#,##0.00}")});
            xrLabel22.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel22.Location = new System.Drawing.Point(633, 25);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel22.Size = new System.Drawing.Size(108, 25);
            xrLabel22.StylePriority.UseBackColor = false;
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UsePadding = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "xrLabel22";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel21
            // 
            xrLabel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel21.CanGrow = false;
            xrLabel21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.ForeignCurrencyPrice", "{0:$#,##0.00}")});
            xrLabel21.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel21.Location = new System.Drawing.Point(525, 25);
            xrLabel21.Name = "xrLabel21";
            xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel21.Size = new System.Drawing.Size(108, 25);
            xrLabel21.StylePriority.UseBackColor = false;
            xrLabel21.StylePriority.UseFont = false;
            xrLabel21.StylePriority.UsePadding = false;
            xrLabel21.StylePriority.UseTextAlignment = false;
            xrLabel21.Text = "xrLabel21";
            xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel25
            // 
            xrLabel25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel25.CanGrow = false;
            xrLabel25.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.DueDate", "{0:MM/dd/yyyy}")});
            xrLabel25.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel25.Location = new System.Drawing.Point(75, 75);
            xrLabel25.Name = "xrLabel25";
            xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel25.Size = new System.Drawing.Size(125, 25);
            xrLabel25.StylePriority.UseBackColor = false;
            xrLabel25.StylePriority.UseFont = false;
            xrLabel25.StylePriority.UsePadding = false;
            xrLabel25.StylePriority.UseTextAlignment = false;
            xrLabel25.Text = "xrLabel25";
            xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel54
            // 
            xrLabel54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel54.CanGrow = false;
            xrLabel54.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.PurchaseOrderReceivingLineStatus.Description")});
            xrLabel54.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel54.Location = new System.Drawing.Point(200, 75);
            xrLabel54.Name = "xrLabel54";
            xrLabel54.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel54.Size = new System.Drawing.Size(75, 25);
            xrLabel54.StylePriority.UseBackColor = false;
            xrLabel54.StylePriority.UseFont = false;
            xrLabel54.StylePriority.UsePadding = false;
            xrLabel54.StylePriority.UseTextAlignment = false;
            xrLabel54.Text = "xrLabel54";
            xrLabel54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel38
            // 
            xrLabel38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel38.CanGrow = false;
            xrLabel38.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.LineReferenceNumber")});
            xrLabel38.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel38.Location = new System.Drawing.Point(0, 25);
            xrLabel38.Name = "xrLabel38";
            xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 4, 3, 0, 100F);
            xrLabel38.Size = new System.Drawing.Size(75, 75);
            xrLabel38.StylePriority.UseBackColor = false;
            xrLabel38.StylePriority.UseFont = false;
            xrLabel38.StylePriority.UsePadding = false;
            xrLabel38.StylePriority.UseTextAlignment = false;
            xrLabel38.Text = "xrLabel38";
            xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel20
            // 
            xrLabel20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel20.CanGrow = false;
            xrLabel20.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.Quantity", "{0:#,##0.00}")});
            xrLabel20.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel20.Location = new System.Drawing.Point(425, 25);
            xrLabel20.Name = "xrLabel20";
            xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel20.Size = new System.Drawing.Size(100, 25);
            xrLabel20.StylePriority.UseBackColor = false;
            xrLabel20.StylePriority.UseFont = false;
            xrLabel20.StylePriority.UsePadding = false;
            xrLabel20.StylePriority.UseTextAlignment = false;
            xrLabel20.Text = "xrLabel20";
            xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel30
            // 
            xrLabel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            xrLabel30.CanGrow = false;
            xrLabel30.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "PurchaseOrderReceivingLineList.Item.PartNumberExtend")});
            xrLabel30.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel30.Location = new System.Drawing.Point(75, 25);
            xrLabel30.Name = "xrLabel30";
            xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel30.Size = new System.Drawing.Size(350, 25);
            xrLabel30.StylePriority.UseBackColor = false;
            xrLabel30.StylePriority.UseFont = false;
            xrLabel30.StylePriority.UsePadding = false;
            xrLabel30.StylePriority.UseTextAlignment = false;
            xrLabel30.Text = "xrLabel30";
            xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel14.BorderColor = System.Drawing.Color.White;
            xrLabel14.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel14.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel14.ForeColor = System.Drawing.Color.Black;
            xrLabel14.Location = new System.Drawing.Point(75, 0);
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel14.Size = new System.Drawing.Size(350, 25);
            xrLabel14.StylePriority.UseBackColor = false;
            xrLabel14.StylePriority.UseBorderColor = false;
            xrLabel14.StylePriority.UseBorders = false;
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseForeColor = false;
            xrLabel14.StylePriority.UsePadding = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Description";
            xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel53
            // 
            xrLabel53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel53.BorderColor = System.Drawing.Color.White;
            xrLabel53.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel53.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel53.ForeColor = System.Drawing.Color.Black;
            xrLabel53.Location = new System.Drawing.Point(200, 50);
            xrLabel53.Name = "xrLabel53";
            xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel53.Size = new System.Drawing.Size(75, 25);
            xrLabel53.StylePriority.UseBackColor = false;
            xrLabel53.StylePriority.UseBorderColor = false;
            xrLabel53.StylePriority.UseBorders = false;
            xrLabel53.StylePriority.UseFont = false;
            xrLabel53.StylePriority.UseForeColor = false;
            xrLabel53.StylePriority.UsePadding = false;
            xrLabel53.StylePriority.UseTextAlignment = false;
            xrLabel53.Text = "Status";
            xrLabel53.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel16
            // 
            xrLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel16.BorderColor = System.Drawing.Color.White;
            xrLabel16.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel16.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel16.ForeColor = System.Drawing.Color.Black;
            xrLabel16.Location = new System.Drawing.Point(0, 0);
            xrLabel16.Name = "xrLabel16";
            xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel16.Size = new System.Drawing.Size(75, 25);
            xrLabel16.StylePriority.UseBackColor = false;
            xrLabel16.StylePriority.UseBorderColor = false;
            xrLabel16.StylePriority.UseBorders = false;
            xrLabel16.StylePriority.UseFont = false;
            xrLabel16.StylePriority.UseForeColor = false;
            xrLabel16.StylePriority.UsePadding = false;
            xrLabel16.StylePriority.UseTextAlignment = false;
            xrLabel16.Text = "Line No. ";
            xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel15
            // 
            xrLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel15.BorderColor = System.Drawing.Color.White;
            xrLabel15.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel15.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel15.ForeColor = System.Drawing.Color.Black;
            xrLabel15.Location = new System.Drawing.Point(425, 0);
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel15.Size = new System.Drawing.Size(100, 25);
            xrLabel15.StylePriority.UseBackColor = false;
            xrLabel15.StylePriority.UseBorderColor = false;
            xrLabel15.StylePriority.UseBorders = false;
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseForeColor = false;
            xrLabel15.StylePriority.UsePadding = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Quantity";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel17
            // 
            xrLabel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel17.BorderColor = System.Drawing.Color.White;
            xrLabel17.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel17.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel17.ForeColor = System.Drawing.Color.Black;
            xrLabel17.Location = new System.Drawing.Point(525, 0);
            xrLabel17.Name = "xrLabel17";
            xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel17.Size = new System.Drawing.Size(108, 25);
            xrLabel17.StylePriority.UseBackColor = false;
            xrLabel17.StylePriority.UseBorderColor = false;
            xrLabel17.StylePriority.UseBorders = false;
            xrLabel17.StylePriority.UseFont = false;
            xrLabel17.StylePriority.UseForeColor = false;
            xrLabel17.StylePriority.UsePadding = false;
            xrLabel17.StylePriority.UseTextAlignment = false;
            xrLabel17.Text = "Price";
            xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel18
            // 
            xrLabel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
            xrLabel18.BorderColor = System.Drawing.Color.White;
            xrLabel18.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrLabel18.Font = new System.Drawing.Font("Tahoma", 9F);
            xrLabel18.ForeColor = System.Drawing.Color.Black;
            xrLabel18.Location = new System.Drawing.Point(633, 0);
            xrLabel18.Name = "xrLabel18";
            xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
            xrLabel18.Size = new System.Drawing.Size(108, 25);
            xrLabel18.StylePriority.UseBackColor = false;
            xrLabel18.StylePriority.UseBorderColor = false;
            xrLabel18.StylePriority.UseBorders = false;
            xrLabel18.StylePriority.UseFont = false;
            xrLabel18.StylePriority.UseForeColor = false;
            xrLabel18.StylePriority.UsePadding = false;
            xrLabel18.StylePriority.UseTextAlignment = false;
            xrLabel18.Text = "Ext Price";
            xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // ForeignCurrencyPurchaseOrderReceivingReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            PageHeader,
            PageFooter,
            DetailReport});
            DataSource = reportBindingSource;
            Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            Version = "9.2";
            ((System.ComponentModel.ISupportInitialize)(reportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        public ForeignCurrencyPurchaseOrderReceivingReport()
            : base()
        {
            InitializeComponent();
        }
    }
}
