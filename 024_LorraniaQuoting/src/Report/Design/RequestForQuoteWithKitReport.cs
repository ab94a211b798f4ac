/*
 * Lays out a printable request-for-quote letter bound to a single RequestForQuote object. The page
 * header shows the division parameters on the left and the customer's name, billing address and
 * request numbers on the right. The main detail band shows shipping terms, dates and the page
 * number. A nested detail report then runs once per request line, printing the line's quantity
 * breaks and, if it has any, its kit components. RequestParameters is false, so the division
 * fields print whatever values the caller sets on the parameters before printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Lorrania.Controls;

namespace Lorrania.Quoting.Report.Design {
  public class RequestForQuoteWithKitReport : LorraniaReport {
    /// <summary>
    /// Owns reportBindingSource, so disposing this container also releases the binding source.
    /// </summary>
    private IContainer components;

    private DetailBand Detail;
    private PageFooterBand PageFooter;
    /// <summary>
    /// Typed to RequestForQuote and shared by the report, all three detail reports and both
    /// calculated fields, so every DataMember and binding path starts from a RequestForQuote.
    /// </summary>
    private BindingSource reportBindingSource;
    private PageHeaderBand PageHeader;
    private XRLabel xrLabel13;
    private XRLabel xrLabel4;
    private XRLabel xrLabel5;
    private XRLabel xrLabel6;
    private XRLabel xrLabel7;
    private XRLabel xrLabel8;
    private XRLabel xrLabel1;
    private XRLabel xrLabel2;
    private XRLabel xrLabel9;
    private XRLabel xrLabel10;
    private XRLabel xrLabel11;
    private XRLabel xrLabel12;
    private XRPageInfo xrPageInfo1;
    private XRLabel xrLabel3;
    /// <summary>
    /// Iterates RequestForQuoteLineList: Detail1 prints each line's header block, then its two
    /// child reports run for that same line.
    /// </summary>
    private DetailReportBand DetailReport;
    private DetailBand Detail1;
    private XRLabel xrLabel18;
    private XRLabel xrLabel17;
    private XRLabel xrLabel16;
    private XRLabel xrLabel19;
    private XRLabel xrLabel14;
    private XRLabel xrLabel29;
    private XRLabel xrLabel30;
    private XRLabel xrLabel31;
    private XRLabel xrLabel32;
    private XRLabel xrLabel33;
    private XRLabel xrLabel34;
    private XRLabel xrLabel38;
    /// <summary>
    /// Level 0, so each line's quantity breaks print before the kit components at level 1.
    /// </summary>
    private DetailReportBand DetailReport1;
    private DetailBand Detail2;
    private XRPageInfo xrPageInfo2;
    private XRLabel xrLabel52;
    private XRLine xrLine1;
    private XRLabel xrLabel53;
    private XRLine xrLine2;
    /// <summary>
    /// PrintOnEmptyDataSource is false, so a line with an empty KitList prints no component header
    /// or rows.
    /// </summary>
    private DetailReportBand DetailReport2;
    private DetailBand Detail3;
    private GroupHeaderBand GroupHeader2;
    private XRLabel xrLabel56;
    private XRLabel xrLabel55;
    private XRLabel xrLabel54;
    private XRLabel xrLabel57;
    private XRLabel xrLabel58;
    private XRLabel xrLabel59;
    private XRLabel xrLabel60;
    private XRLabel xrLabel61;
    private XRLabel xrLabel62;
    private XRLabel xrLabel63;
    private Parameter DivisionAddress1;
    private Parameter DivisionAddress2;
    private Parameter DivisionAddressAlt;
    private Parameter DivisionAddressCity;
    private Parameter DivisionAddressStateCode;
    private Parameter DivisionAddressZipCode;
    private Parameter DivisionAddressCityStateZip;
    private Parameter DivisionFax;
    private Parameter DivisionName;
    private Parameter DivisionPhone;
    private XRLabel xrLabel23;
    private XRLabel xrLabel24;
    private XRLabel xrLabel25;
    private XRLabel xrLabel27;
    private XRLabel xrLabel26;
    private XRLabel xrLabel41;
    private XRLabel xrLabel42;
    private XRLabel xrLabel43;
    private XRLabel xrLabel28;
    private XRLabel xrLabel44;
    private XRLabel xrLabel45;
    private XRLabel xrLabel46;
    private XRLabel xrLabel47;
    private XRLabel xrLabel48;
    private XRLabel xrLabel49;
    private XRLabel xrLabel50;
    private XRLabel xrLabel51;
    private XRLabel xrLabel20;
    private XRLabel xrLabel39;
    /// <summary>
    /// Shows Price when AlternativeUnitOfMeasureSetFK equals the expression's ? operand; otherwise
    /// shows AlternativePrice.
    /// </summary>
    private CalculatedField RequestForQuoteLineQuantityList_CalculatedPrice;
    /// <summary>
    /// Chooses between Quantity and AlternativeQuantity using the same test as the price field, so
    /// a row's quantity and price always come from the same unit set.
    /// </summary>
    private CalculatedField RequestForQuoteLineQuantityList_CalculatedQuantity;
    private GroupHeaderBand GroupHeader1;
    private XRLabel xrLabel22;
    private XRLabel xrLabel40;
    private XRLabel xrLabel15;
    private XRLabel xrLabel21;
    private XRLabel xrLabel37;
    private XRLabel xrLabel64;
    private XRLabel xrLabel35;
    private XRLabel xrLabel36;

    public RequestForQuoteWithKitReport() {
      InitializeComponent();
    }

    /// <summary>
    /// The container is disposed before the base report.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code
    /// <summary>
    /// xrLabel38 numbers each request line with a RecordNumber summary that runs across the whole
    /// report, so numbering does not restart on a new page.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      DevExpress.XtraReports.UI.XRSummary c = new DevExpress.XtraReports.UI.XRSummary();
      Detail = new DevExpress.XtraReports.UI.DetailBand();
      xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
      xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
      xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
      PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
      xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
      xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
      xrLine1 = new DevExpress.XtraReports.UI.XRLine();
      xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
      xrLine2 = new DevExpress.XtraReports.UI.XRLine();
      reportBindingSource = new System.Windows.Forms.BindingSource(components);
      PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
      xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionName = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionAddress1 = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionAddressCity = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionAddressStateCode = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionAddressZipCode = new DevExpress.XtraReports.Parameters.Parameter();
      DivisionAddressCityStateZip = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionPhone = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionFax = new DevExpress.XtraReports.Parameters.Parameter();
      xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
      DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
      Detail1 = new DevExpress.XtraReports.UI.DetailBand();
      xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
      DetailReport1 = new DevExpress.XtraReports.UI.DetailReportBand();
      Detail2 = new DevExpress.XtraReports.UI.DetailBand();
      xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel64 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
      GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
      xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
      DetailReport2 = new DevExpress.XtraReports.UI.DetailReportBand();
      Detail3 = new DevExpress.XtraReports.UI.DetailBand();
      xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
      GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
      xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
      xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
      DivisionAddress2 = new DevExpress.XtraReports.Parameters.Parameter();
      DivisionAddressAlt = new DevExpress.XtraReports.Parameters.Parameter();
      RequestForQuoteLineQuantityList_CalculatedPrice = new CalculatedField();
      RequestForQuoteLineQuantityList_CalculatedQuantity = new CalculatedField();
      ((System.ComponentModel.ISupportInitialize)(reportBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // Detail
      // 
      Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel13,
            xrLabel4,
            xrLabel5,
            xrLabel6,
            xrLabel7,
            xrLabel8,
            xrLabel1,
            xrLabel2,
            xrLabel9,
            xrLabel10,
            xrLabel11,
            xrLabel12,
            xrPageInfo1,
            xrLabel3});
      Detail.HeightF = 69F;
      Detail.Name = "Detail";
      Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
      Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      // 
      // xrLabel13
      // 
      xrLabel13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel13.BorderColor = System.Drawing.Color.White;
      xrLabel13.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel13.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel13.ForeColor = System.Drawing.Color.White;
      xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrLabel13.Name = "xrLabel13";
      xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel13.SizeF = new System.Drawing.SizeF(142F, 25F);
      xrLabel13.StylePriority.UseBackColor = false;
      xrLabel13.StylePriority.UseBorderColor = false;
      xrLabel13.StylePriority.UseBorders = false;
      xrLabel13.StylePriority.UseFont = false;
      xrLabel13.StylePriority.UseForeColor = false;
      xrLabel13.StylePriority.UsePadding = false;
      xrLabel13.StylePriority.UseTextAlignment = false;
      xrLabel13.Text = "Ship Via";
      xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // xrLabel4
      // 
      xrLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel4.BorderColor = System.Drawing.Color.White;
      xrLabel4.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel4.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel4.ForeColor = System.Drawing.Color.White;
      xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(283F, 0F);
      xrLabel4.Name = "xrLabel4";
      xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel4.SizeF = new System.Drawing.SizeF(100F, 25F);
      xrLabel4.StylePriority.UseBackColor = false;
      xrLabel4.StylePriority.UseBorderColor = false;
      xrLabel4.StylePriority.UseBorders = false;
      xrLabel4.StylePriority.UseFont = false;
      xrLabel4.StylePriority.UseForeColor = false;
      xrLabel4.StylePriority.UsePadding = false;
      xrLabel4.StylePriority.UseTextAlignment = false;
      xrLabel4.Text = "FOB";
      xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // xrLabel5
      // 
      xrLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel5.BorderColor = System.Drawing.Color.White;
      xrLabel5.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel5.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel5.ForeColor = System.Drawing.Color.White;
      xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(383F, 0F);
      xrLabel5.Name = "xrLabel5";
      xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel5.SizeF = new System.Drawing.SizeF(84F, 25F);
      xrLabel5.StylePriority.UseBackColor = false;
      xrLabel5.StylePriority.UseBorderColor = false;
      xrLabel5.StylePriority.UseBorders = false;
      xrLabel5.StylePriority.UseFont = false;
      xrLabel5.StylePriority.UseForeColor = false;
      xrLabel5.StylePriority.UsePadding = false;
      xrLabel5.StylePriority.UseTextAlignment = false;
      xrLabel5.Text = "Terms";
      xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // xrLabel6
      // 
      xrLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel6.BorderColor = System.Drawing.Color.White;
      xrLabel6.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel6.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel6.ForeColor = System.Drawing.Color.White;
      xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(467F, 0F);
      xrLabel6.Name = "xrLabel6";
      xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel6.SizeF = new System.Drawing.SizeF(91F, 25F);
      xrLabel6.StylePriority.UseBackColor = false;
      xrLabel6.StylePriority.UseBorderColor = false;
      xrLabel6.StylePriority.UseBorders = false;
      xrLabel6.StylePriority.UseFont = false;
      xrLabel6.StylePriority.UseForeColor = false;
      xrLabel6.StylePriority.UsePadding = false;
      xrLabel6.StylePriority.UseTextAlignment = false;
      xrLabel6.Text = "Inquiry Date";
      xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // xrLabel7
      // 
      xrLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel7.BorderColor = System.Drawing.Color.White;
      xrLabel7.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel7.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel7.ForeColor = System.Drawing.Color.White;
      xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(558F, 0F);
      xrLabel7.Name = "xrLabel7";
      xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel7.SizeF = new System.Drawing.SizeF(142F, 25F);
      xrLabel7.StylePriority.UseBackColor = false;
      xrLabel7.StylePriority.UseBorderColor = false;
      xrLabel7.StylePriority.UseBorders = false;
      xrLabel7.StylePriority.UseFont = false;
      xrLabel7.StylePriority.UseForeColor = false;
      xrLabel7.StylePriority.UsePadding = false;
      xrLabel7.StylePriority.UseTextAlignment = false;
      xrLabel7.Text = "Buyer";
      xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // xrLabel8
      // 
      xrLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel8.BorderColor = System.Drawing.Color.White;
      xrLabel8.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel8.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel8.ForeColor = System.Drawing.Color.White;
      xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(700F, 0F);
      xrLabel8.Name = "xrLabel8";
      xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel8.SizeF = new System.Drawing.SizeF(42F, 25F);
      xrLabel8.StylePriority.UseBackColor = false;
      xrLabel8.StylePriority.UseBorderColor = false;
      xrLabel8.StylePriority.UseBorders = false;
      xrLabel8.StylePriority.UseFont = false;
      xrLabel8.StylePriority.UseForeColor = false;
      xrLabel8.StylePriority.UsePadding = false;
      xrLabel8.StylePriority.UseTextAlignment = false;
      xrLabel8.Text = "Page";
      xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // xrLabel1
      // 
      xrLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrLabel1.BorderColor = System.Drawing.Color.White;
      xrLabel1.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel1.CanGrow = false;
      xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "ShipVia.Description")});
      xrLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
      xrLabel1.Name = "xrLabel1";
      xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel1.SizeF = new System.Drawing.SizeF(142F, 25F);
      xrLabel1.StylePriority.UseBackColor = false;
      xrLabel1.StylePriority.UseBorderColor = false;
      xrLabel1.StylePriority.UseBorders = false;
      xrLabel1.StylePriority.UseFont = false;
      xrLabel1.StylePriority.UsePadding = false;
      xrLabel1.StylePriority.UseTextAlignment = false;
      xrLabel1.Text = "xrLabel1";
      xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel2
      // 
      xrLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrLabel2.BorderColor = System.Drawing.Color.White;
      xrLabel2.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel2.CanGrow = false;
      xrLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Salesperson.Name")});
      xrLabel2.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(142F, 25F);
      xrLabel2.Name = "xrLabel2";
      xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel2.SizeF = new System.Drawing.SizeF(141F, 25F);
      xrLabel2.StylePriority.UseBackColor = false;
      xrLabel2.StylePriority.UseBorderColor = false;
      xrLabel2.StylePriority.UseBorders = false;
      xrLabel2.StylePriority.UseFont = false;
      xrLabel2.StylePriority.UsePadding = false;
      xrLabel2.StylePriority.UseTextAlignment = false;
      xrLabel2.Text = "xrLabel2";
      xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel9
      // 
      xrLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrLabel9.BorderColor = System.Drawing.Color.White;
      xrLabel9.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel9.CanGrow = false;
      xrLabel9.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "FreightOnBoard")});
      xrLabel9.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(283F, 25F);
      xrLabel9.Name = "xrLabel9";
      xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel9.SizeF = new System.Drawing.SizeF(100F, 25F);
      xrLabel9.StylePriority.UseBackColor = false;
      xrLabel9.StylePriority.UseBorderColor = false;
      xrLabel9.StylePriority.UseBorders = false;
      xrLabel9.StylePriority.UseFont = false;
      xrLabel9.StylePriority.UsePadding = false;
      xrLabel9.StylePriority.UseTextAlignment = false;
      xrLabel9.Text = "xrLabel9";
      xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel10
      // 
      xrLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrLabel10.BorderColor = System.Drawing.Color.White;
      xrLabel10.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel10.CanGrow = false;
      xrLabel10.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Term.Description")});
      xrLabel10.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(383F, 25F);
      xrLabel10.Name = "xrLabel10";
      xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel10.SizeF = new System.Drawing.SizeF(84F, 25F);
      xrLabel10.StylePriority.UseBackColor = false;
      xrLabel10.StylePriority.UseBorderColor = false;
      xrLabel10.StylePriority.UseBorders = false;
      xrLabel10.StylePriority.UseFont = false;
      xrLabel10.StylePriority.UsePadding = false;
      xrLabel10.StylePriority.UseTextAlignment = false;
      xrLabel10.Text = "xrLabel10";
      xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel11
      // 
      xrLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrLabel11.BorderColor = System.Drawing.Color.White;
      xrLabel11.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel11.CanGrow = false;
      xrLabel11.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "InquiryDate", "{0:MM/dd/yyyy}")});
      xrLabel11.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(467F, 25F);
      xrLabel11.Name = "xrLabel11";
      xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel11.SizeF = new System.Drawing.SizeF(91F, 25F);
      xrLabel11.StylePriority.UseBackColor = false;
      xrLabel11.StylePriority.UseBorderColor = false;
      xrLabel11.StylePriority.UseBorders = false;
      xrLabel11.StylePriority.UseFont = false;
      xrLabel11.StylePriority.UsePadding = false;
      xrLabel11.StylePriority.UseTextAlignment = false;
      xrLabel11.Text = "xrLabel11";
      xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel12
      // 
      xrLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrLabel12.BorderColor = System.Drawing.Color.White;
      xrLabel12.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel12.CanGrow = false;
      xrLabel12.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Buyer.Name")});
      xrLabel12.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(558F, 25F);
      xrLabel12.Name = "xrLabel12";
      xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel12.SizeF = new System.Drawing.SizeF(142.0001F, 25F);
      xrLabel12.StylePriority.UseBackColor = false;
      xrLabel12.StylePriority.UseBorderColor = false;
      xrLabel12.StylePriority.UseBorders = false;
      xrLabel12.StylePriority.UseFont = false;
      xrLabel12.StylePriority.UsePadding = false;
      xrLabel12.StylePriority.UseTextAlignment = false;
      xrLabel12.Text = "xrLabel12";
      xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrPageInfo1
      // 
      xrPageInfo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
      xrPageInfo1.BorderColor = System.Drawing.Color.White;
      xrPageInfo1.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrPageInfo1.Font = new System.Drawing.Font("Tahoma", 9F);
      xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(700F, 25F);
      xrPageInfo1.Name = "xrPageInfo1";
      xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.Number;
      xrPageInfo1.SizeF = new System.Drawing.SizeF(42F, 25F);
      xrPageInfo1.StylePriority.UseBackColor = false;
      xrPageInfo1.StylePriority.UseBorderColor = false;
      xrPageInfo1.StylePriority.UseBorders = false;
      xrPageInfo1.StylePriority.UseFont = false;
      xrPageInfo1.StylePriority.UsePadding = false;
      xrPageInfo1.StylePriority.UseTextAlignment = false;
      xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel3
      // 
      xrLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel3.BorderColor = System.Drawing.Color.White;
      xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel3.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel3.ForeColor = System.Drawing.Color.White;
      xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(142F, 0F);
      xrLabel3.Name = "xrLabel3";
      xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel3.SizeF = new System.Drawing.SizeF(141F, 25F);
      xrLabel3.StylePriority.UseBackColor = false;
      xrLabel3.StylePriority.UseBorderColor = false;
      xrLabel3.StylePriority.UseBorders = false;
      xrLabel3.StylePriority.UseFont = false;
      xrLabel3.StylePriority.UseForeColor = false;
      xrLabel3.StylePriority.UsePadding = false;
      xrLabel3.StylePriority.UseTextAlignment = false;
      xrLabel3.Text = "Salesperson";
      xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
      // 
      // PageFooter
      // 
      PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrPageInfo2,
            xrLabel52,
            xrLine1,
            xrLabel53,
            xrLine2});
      PageFooter.HeightF = 30F;
      PageFooter.Name = "PageFooter";
      PageFooter.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
      PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      // 
      // xrPageInfo2
      // 
      xrPageInfo2.Font = new System.Drawing.Font("Tahoma", 9F);
      xrPageInfo2.Format = "Page {0} of {1}";
      xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(629.0002F, 1.000023F);
      xrPageInfo2.Name = "xrPageInfo2";
      xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
      xrPageInfo2.SizeF = new System.Drawing.SizeF(108F, 25F);
      xrPageInfo2.StylePriority.UseFont = false;
      xrPageInfo2.StylePriority.UseTextAlignment = false;
      xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel52
      // 
      xrLabel52.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrLabel52.Name = "xrLabel52";
      xrLabel52.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel52.SizeF = new System.Drawing.SizeF(25F, 25F);
      xrLabel52.StylePriority.UsePadding = false;
      xrLabel52.Text = "By";
      // 
      // xrLine1
      // 
      xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(33F, 17F);
      xrLine1.Name = "xrLine1";
      xrLine1.SizeF = new System.Drawing.SizeF(258F, 9F);
      // 
      // xrLabel53
      // 
      xrLabel53.LocationFloat = new DevExpress.Utils.PointFloat(400F, 0F);
      xrLabel53.Name = "xrLabel53";
      xrLabel53.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel53.SizeF = new System.Drawing.SizeF(33F, 25F);
      xrLabel53.StylePriority.UsePadding = false;
      xrLabel53.Text = "Date";
      // 
      // xrLine2
      // 
      xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(433F, 17F);
      xrLine2.Name = "xrLine2";
      xrLine2.SizeF = new System.Drawing.SizeF(117F, 9F);
      // 
      // reportBindingSource
      // 
      reportBindingSource.DataSource = typeof(Lorrania.BusinessObjects.RequestForQuote);
      // 
      // PageHeader
      // 
      PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel23,
            xrLabel24,
            xrLabel25,
            xrLabel27,
            xrLabel26,
            xrLabel41,
            xrLabel42,
            xrLabel43,
            xrLabel28,
            xrLabel44,
            xrLabel45,
            xrLabel46,
            xrLabel47,
            xrLabel48,
            xrLabel49,
            xrLabel50,
            xrLabel51,
            xrLabel20,
            xrLabel39});
      PageHeader.HeightF = 258F;
      PageHeader.Name = "PageHeader";
      PageHeader.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
      PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      // 
      // xrLabel23
      // 
      xrLabel23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Customer.Name")});
      xrLabel23.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(400F, 100F);
      xrLabel23.Name = "xrLabel23";
      xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      xrLabel23.SizeF = new System.Drawing.SizeF(342F, 33F);
      xrLabel23.StylePriority.UseFont = false;
      xrLabel23.StylePriority.UseTextAlignment = false;
      xrLabel23.Text = "xrLabel23";
      xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel24
      // 
      xrLabel24.BorderColor = System.Drawing.SystemColors.ControlText;
      xrLabel24.CanGrow = false;
      xrLabel24.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Bold);
      xrLabel24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(132)))), ((int)(((byte)(213)))));
      xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(400F, 0F);
      xrLabel24.Name = "xrLabel24";
      xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      xrLabel24.SizeF = new System.Drawing.SizeF(342F, 42F);
      xrLabel24.StylePriority.UseBorderColor = false;
      xrLabel24.StylePriority.UseFont = false;
      xrLabel24.StylePriority.UseForeColor = false;
      xrLabel24.StylePriority.UseTextAlignment = false;
      xrLabel24.Text = "QUOTE LETTER";
      xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel25
      // 
      xrLabel25.CanGrow = false;
      xrLabel25.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CustomerRequestForQuoteNumber")});
      xrLabel25.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(550F, 67F);
      xrLabel25.Name = "xrLabel25";
      xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel25.SizeF = new System.Drawing.SizeF(192F, 25F);
      xrLabel25.StylePriority.UseFont = false;
      xrLabel25.StylePriority.UsePadding = false;
      xrLabel25.StylePriority.UseTextAlignment = false;
      xrLabel25.Text = "xrLabel25";
      xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      // 
      // xrLabel27
      // 
      xrLabel27.CanGrow = false;
      xrLabel27.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionName, "Text", "")});
      xrLabel27.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      xrLabel27.LocationFloat = new DevExpress.Utils.PointFloat(0F, 100F);
      xrLabel27.Name = "xrLabel27";
      xrLabel27.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      xrLabel27.SizeF = new System.Drawing.SizeF(392F, 33F);
      xrLabel27.StylePriority.UseFont = false;
      xrLabel27.StylePriority.UseTextAlignment = false;
      xrLabel27.Text = "xrLabel27";
      xrLabel27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // DivisionName
      // 
      DivisionName.Name = "DivisionName";
      DivisionName.Value = "";
      // 
      // xrLabel26
      // 
      xrLabel26.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BillingAddress1")});
      xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(400F, 133F);
      xrLabel26.Name = "xrLabel26";
      xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel26.SizeF = new System.Drawing.SizeF(342F, 25F);
      xrLabel26.StylePriority.UsePadding = false;
      xrLabel26.Text = "xrLabel26";
      // 
      // xrLabel41
      // 
      xrLabel41.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BillingAddressCity")});
      xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(400F, 158F);
      xrLabel41.Name = "xrLabel41";
      xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel41.SizeF = new System.Drawing.SizeF(342F, 25F);
      xrLabel41.StylePriority.UsePadding = false;
      xrLabel41.Text = "xrLabel41";
      // 
      // xrLabel42
      // 
      xrLabel42.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BillingAddress.State.Code")});
      xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(400F, 183F);
      xrLabel42.Name = "xrLabel42";
      xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel42.SizeF = new System.Drawing.SizeF(22F, 25F);
      xrLabel42.StylePriority.UsePadding = false;
      xrLabel42.Text = "xrLabel42";
      // 
      // xrLabel43
      // 
      xrLabel43.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "BillingAddressZipCode")});
      xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(422F, 183F);
      xrLabel43.Name = "xrLabel43";
      xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel43.SizeF = new System.Drawing.SizeF(320F, 25F);
      xrLabel43.StylePriority.UsePadding = false;
      xrLabel43.Text = "xrLabel43";
      // 
      // xrLabel28
      // 
      xrLabel28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionAddress1, "Text", "")});
      xrLabel28.LocationFloat = new DevExpress.Utils.PointFloat(0F, 133F);
      xrLabel28.Name = "xrLabel28";
      xrLabel28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel28.SizeF = new System.Drawing.SizeF(392F, 25F);
      xrLabel28.StylePriority.UsePadding = false;
      xrLabel28.Text = "xrLabel28";
      // 
      // DivisionAddress1
      // 
      DivisionAddress1.Name = "DivisionAddress1";
      DivisionAddress1.Value = "";
      // 
      // xrLabel44
      // 
      xrLabel44.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionAddressCity, "Text", "")});
      xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(0F, 158F);
      xrLabel44.Name = "xrLabel44";
      xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel44.SizeF = new System.Drawing.SizeF(392F, 25F);
      xrLabel44.StylePriority.UsePadding = false;
      xrLabel44.Text = "xrLabel44";
      // 
      // DivisionAddressCity
      // 
      DivisionAddressCity.Name = "DivisionAddressCity";
      DivisionAddressCity.Value = "";
      // 
      // xrLabel45
      // 
      xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionAddressStateCode, "Text", "")});
      xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(0F, 183F);
      xrLabel45.Name = "xrLabel45";
      xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel45.SizeF = new System.Drawing.SizeF(22F, 25F);
      xrLabel45.StylePriority.UsePadding = false;
      xrLabel45.Text = "xrLabel45";
      // 
      // DivisionAddressStateCode
      // 
      DivisionAddressStateCode.Name = "DivisionAddressStateCode";
      DivisionAddressStateCode.Value = "";
      // 
      // xrLabel46
      // 
      xrLabel46.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionAddressZipCode, "Text", "")});
      xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(22F, 183F);
      xrLabel46.Name = "xrLabel46";
      xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel46.SizeF = new System.Drawing.SizeF(370F, 25F);
      xrLabel46.StylePriority.UsePadding = false;
      xrLabel46.Text = "xrLabel46";
      // 
      // DivisionAddressZipCode
      // 
      DivisionAddressZipCode.Name = "DivisionAddressZipCode";
      DivisionAddressZipCode.Value = "";
      DivisionAddressCityStateZip.Name = "DivisionAddressCityStateZip";
      DivisionAddressCityStateZip.Value = "";
      // 
      // xrLabel47
      // 
      xrLabel47.CanGrow = false;
      xrLabel47.Font = new System.Drawing.Font("Tahoma", 10F);
      xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(400F, 42F);
      xrLabel47.Name = "xrLabel47";
      xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel47.SizeF = new System.Drawing.SizeF(150F, 25F);
      xrLabel47.StylePriority.UseFont = false;
      xrLabel47.StylePriority.UsePadding = false;
      xrLabel47.StylePriority.UseTextAlignment = false;
      xrLabel47.Text = "RFQ No.:";
      xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
      // 
      // xrLabel48
      // 
      xrLabel48.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionPhone, "Text", "")});
      xrLabel48.LocationFloat = new DevExpress.Utils.PointFloat(42.00001F, 208F);
      xrLabel48.Name = "xrLabel48";
      xrLabel48.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel48.SizeF = new System.Drawing.SizeF(350F, 25F);
      xrLabel48.StylePriority.UsePadding = false;
      xrLabel48.Text = "xrLabel48";
      // 
      // DivisionPhone
      // 
      DivisionPhone.Name = "DivisionPhone";
      DivisionPhone.Value = "";
      // 
      // xrLabel49
      // 
      xrLabel49.LocationFloat = new DevExpress.Utils.PointFloat(0F, 208F);
      xrLabel49.Name = "xrLabel49";
      xrLabel49.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel49.SizeF = new System.Drawing.SizeF(42F, 25F);
      xrLabel49.StylePriority.UsePadding = false;
      xrLabel49.Text = "Phone";
      // 
      // xrLabel50
      // 
      xrLabel50.LocationFloat = new DevExpress.Utils.PointFloat(0F, 233F);
      xrLabel50.Name = "xrLabel50";
      xrLabel50.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel50.SizeF = new System.Drawing.SizeF(42F, 25F);
      xrLabel50.StylePriority.UsePadding = false;
      xrLabel50.Text = "Fax";
      // 
      // xrLabel51
      // 
      xrLabel51.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding(DivisionFax, "Text", "")});
      xrLabel51.LocationFloat = new DevExpress.Utils.PointFloat(42.00001F, 233F);
      xrLabel51.Name = "xrLabel51";
      xrLabel51.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel51.SizeF = new System.Drawing.SizeF(350F, 25F);
      xrLabel51.StylePriority.UsePadding = false;
      xrLabel51.Text = "xrLabel51";
      // 
      // DivisionFax
      // 
      DivisionFax.Name = "DivisionFax";
      DivisionFax.Value = "";
      // 
      // xrLabel20
      // 
      xrLabel20.CanGrow = false;
      xrLabel20.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteNumber")});
      xrLabel20.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(550F, 42F);
      xrLabel20.Name = "xrLabel20";
      xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel20.SizeF = new System.Drawing.SizeF(192F, 25F);
      xrLabel20.StylePriority.UseFont = false;
      xrLabel20.StylePriority.UsePadding = false;
      xrLabel20.StylePriority.UseTextAlignment = false;
      xrLabel20.Text = "xrLabel20";
      xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      // 
      // xrLabel39
      // 
      xrLabel39.CanGrow = false;
      xrLabel39.Font = new System.Drawing.Font("Tahoma", 10F);
      xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(400F, 67F);
      xrLabel39.Name = "xrLabel39";
      xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel39.SizeF = new System.Drawing.SizeF(150F, 25F);
      xrLabel39.StylePriority.UseFont = false;
      xrLabel39.StylePriority.UsePadding = false;
      xrLabel39.StylePriority.UseTextAlignment = false;
      xrLabel39.Text = "Customer RFQ No.:";
      xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
      // 
      // DetailReport
      // 
      DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail1,
            DetailReport1,
            DetailReport2});
      DetailReport.DataMember = "RequestForQuoteLineList";
      DetailReport.DataSource = reportBindingSource;
      DetailReport.Level = 0;
      DetailReport.Name = "DetailReport";
      // 
      // Detail1
      // 
      Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel18,
            xrLabel17,
            xrLabel16,
            xrLabel19,
            xrLabel14,
            xrLabel29,
            xrLabel30,
            xrLabel31,
            xrLabel32,
            xrLabel33,
            xrLabel34,
            xrLabel38});
      Detail1.HeightF = 167F;
      Detail1.Name = "Detail1";
      // 
      // xrLabel18
      // 
      xrLabel18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel18.BorderColor = System.Drawing.Color.White;
      xrLabel18.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel18.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel18.ForeColor = System.Drawing.Color.Black;
      xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(142F, 0F);
      xrLabel18.Name = "xrLabel18";
      xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel18.SizeF = new System.Drawing.SizeF(508.0001F, 25F);
      xrLabel18.StylePriority.UseBackColor = false;
      xrLabel18.StylePriority.UseBorderColor = false;
      xrLabel18.StylePriority.UseBorders = false;
      xrLabel18.StylePriority.UseFont = false;
      xrLabel18.StylePriority.UseForeColor = false;
      xrLabel18.StylePriority.UsePadding = false;
      xrLabel18.StylePriority.UseTextAlignment = false;
      xrLabel18.Text = " Part No. ";
      xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel17
      // 
      xrLabel17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel17.BorderColor = System.Drawing.Color.White;
      xrLabel17.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel17.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel17.ForeColor = System.Drawing.Color.Black;
      xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(42.00001F, 0F);
      xrLabel17.Name = "xrLabel17";
      xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel17.SizeF = new System.Drawing.SizeF(99.99996F, 25F);
      xrLabel17.StylePriority.UseBackColor = false;
      xrLabel17.StylePriority.UseBorderColor = false;
      xrLabel17.StylePriority.UseBorders = false;
      xrLabel17.StylePriority.UseFont = false;
      xrLabel17.StylePriority.UseForeColor = false;
      xrLabel17.StylePriority.UsePadding = false;
      xrLabel17.StylePriority.UseTextAlignment = false;
      xrLabel17.Text = " Quote No. ";
      xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel16
      // 
      xrLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel16.BorderColor = System.Drawing.Color.White;
      xrLabel16.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel16.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel16.ForeColor = System.Drawing.Color.Black;
      xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
      xrLabel16.Name = "xrLabel16";
      xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel16.SizeF = new System.Drawing.SizeF(42F, 25F);
      xrLabel16.StylePriority.UseBackColor = false;
      xrLabel16.StylePriority.UseBorderColor = false;
      xrLabel16.StylePriority.UseBorders = false;
      xrLabel16.StylePriority.UseFont = false;
      xrLabel16.StylePriority.UseForeColor = false;
      xrLabel16.StylePriority.UsePadding = false;
      xrLabel16.StylePriority.UseTextAlignment = false;
      xrLabel16.Text = " No. ";
      xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel19
      // 
      xrLabel19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel19.BorderColor = System.Drawing.Color.White;
      xrLabel19.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel19.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel19.ForeColor = System.Drawing.Color.Black;
      xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(650F, 0F);
      xrLabel19.Name = "xrLabel19";
      xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel19.SizeF = new System.Drawing.SizeF(92F, 25F);
      xrLabel19.StylePriority.UseBackColor = false;
      xrLabel19.StylePriority.UseBorderColor = false;
      xrLabel19.StylePriority.UseBorders = false;
      xrLabel19.StylePriority.UseFont = false;
      xrLabel19.StylePriority.UseForeColor = false;
      xrLabel19.StylePriority.UsePadding = false;
      xrLabel19.StylePriority.UseTextAlignment = false;
      xrLabel19.Text = " Rev. ";
      xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel14
      // 
      xrLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel14.BorderColor = System.Drawing.Color.White;
      xrLabel14.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel14.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel14.ForeColor = System.Drawing.Color.Black;
      xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(42.00001F, 117F);
      xrLabel14.Name = "xrLabel14";
      xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel14.SizeF = new System.Drawing.SizeF(699.9999F, 24.99999F);
      xrLabel14.StylePriority.UseBackColor = false;
      xrLabel14.StylePriority.UseBorderColor = false;
      xrLabel14.StylePriority.UseBorders = false;
      xrLabel14.StylePriority.UseFont = false;
      xrLabel14.StylePriority.UseForeColor = false;
      xrLabel14.StylePriority.UsePadding = false;
      xrLabel14.StylePriority.UseTextAlignment = false;
      xrLabel14.Text = " Description ";
      xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel29
      // 
      xrLabel29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
      xrLabel29.CanGrow = false;
      xrLabel29.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.Quote.QuoteNumber")});
      xrLabel29.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel29.LocationFloat = new DevExpress.Utils.PointFloat(42F, 25F);
      xrLabel29.Name = "xrLabel29";
      xrLabel29.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel29.SizeF = new System.Drawing.SizeF(100F, 25F);
      xrLabel29.StylePriority.UseBackColor = false;
      xrLabel29.StylePriority.UseFont = false;
      xrLabel29.StylePriority.UsePadding = false;
      xrLabel29.StylePriority.UseTextAlignment = false;
      xrLabel29.Text = "xrLabel29";
      xrLabel29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel30
      // 
      xrLabel30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
      xrLabel30.CanGrow = false;
      xrLabel30.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.Item.PartNumber")});
      xrLabel30.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel30.LocationFloat = new DevExpress.Utils.PointFloat(142F, 25F);
      xrLabel30.Name = "xrLabel30";
      xrLabel30.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel30.SizeF = new System.Drawing.SizeF(508F, 25F);
      xrLabel30.StylePriority.UseBackColor = false;
      xrLabel30.StylePriority.UseFont = false;
      xrLabel30.StylePriority.UsePadding = false;
      xrLabel30.StylePriority.UseTextAlignment = false;
      xrLabel30.Text = "xrLabel30";
      xrLabel30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel31
      // 
      xrLabel31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
      xrLabel31.CanGrow = false;
      xrLabel31.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.Item.Revision")});
      xrLabel31.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel31.LocationFloat = new DevExpress.Utils.PointFloat(650F, 25F);
      xrLabel31.Name = "xrLabel31";
      xrLabel31.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel31.SizeF = new System.Drawing.SizeF(92F, 25F);
      xrLabel31.StylePriority.UseBackColor = false;
      xrLabel31.StylePriority.UseFont = false;
      xrLabel31.StylePriority.UsePadding = false;
      xrLabel31.StylePriority.UseTextAlignment = false;
      xrLabel31.Text = "xrLabel31";
      xrLabel31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel32
      // 
      xrLabel32.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
      xrLabel32.CanGrow = false;
      xrLabel32.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.Item.Description")});
      xrLabel32.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(42.00001F, 142F);
      xrLabel32.Name = "xrLabel32";
      xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel32.SizeF = new System.Drawing.SizeF(699.9999F, 25F);
      xrLabel32.StylePriority.UseBackColor = false;
      xrLabel32.StylePriority.UseFont = false;
      xrLabel32.StylePriority.UsePadding = false;
      xrLabel32.StylePriority.UseTextAlignment = false;
      xrLabel32.Text = "xrLabel32";
      xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel33
      // 
      xrLabel33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel33.BorderColor = System.Drawing.Color.White;
      xrLabel33.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel33.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel33.ForeColor = System.Drawing.Color.Black;
      xrLabel33.LocationFloat = new DevExpress.Utils.PointFloat(42F, 50F);
      xrLabel33.Name = "xrLabel33";
      xrLabel33.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel33.SizeF = new System.Drawing.SizeF(700F, 25F);
      xrLabel33.StylePriority.UseBackColor = false;
      xrLabel33.StylePriority.UseBorderColor = false;
      xrLabel33.StylePriority.UseBorders = false;
      xrLabel33.StylePriority.UseFont = false;
      xrLabel33.StylePriority.UseForeColor = false;
      xrLabel33.StylePriority.UsePadding = false;
      xrLabel33.StylePriority.UseTextAlignment = false;
      xrLabel33.Text = " Comment ";
      xrLabel33.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel34
      // 
      xrLabel34.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
      xrLabel34.CanGrow = false;
      xrLabel34.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.Comment")});
      xrLabel34.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel34.LocationFloat = new DevExpress.Utils.PointFloat(42F, 75F);
      xrLabel34.Multiline = true;
      xrLabel34.Name = "xrLabel34";
      xrLabel34.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel34.SizeF = new System.Drawing.SizeF(700F, 42F);
      xrLabel34.StylePriority.UseBackColor = false;
      xrLabel34.StylePriority.UseFont = false;
      xrLabel34.StylePriority.UsePadding = false;
      xrLabel34.StylePriority.UseTextAlignment = false;
      xrLabel34.Text = "xrLabel34";
      xrLabel34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
      // 
      // xrLabel38
      // 
      xrLabel38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
      xrLabel38.CanGrow = false;
      xrLabel38.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel38.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
      xrLabel38.Name = "xrLabel38";
      xrLabel38.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 4, 3, 0, 100F);
      xrLabel38.SizeF = new System.Drawing.SizeF(42F, 142F);
      xrLabel38.StylePriority.UseBackColor = false;
      xrLabel38.StylePriority.UseFont = false;
      xrLabel38.StylePriority.UsePadding = false;
      xrLabel38.StylePriority.UseTextAlignment = false;
      c.Func = DevExpress.XtraReports.UI.SummaryFunc.RecordNumber;
      c.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
      xrLabel38.Summary = c;
      xrLabel38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // DetailReport1
      // 
      DetailReport1.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail2,
            GroupHeader1});
      DetailReport1.DataMember = "RequestForQuoteLineList.RequestForQuoteLineQuantityList";
      DetailReport1.DataSource = reportBindingSource;
      DetailReport1.Level = 0;
      DetailReport1.Name = "DetailReport1";
      // 
      // Detail2
      // 
      Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel37,
            xrLabel64,
            xrLabel35,
            xrLabel36});
      Detail2.HeightF = 25F;
      Detail2.Name = "Detail2";
      // 
      // xrLabel37
      // 
      xrLabel37.BackColor = System.Drawing.Color.Transparent;
      xrLabel37.CanGrow = false;
      xrLabel37.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.RequestForQuoteLineQuantityList.Surcharge", "{0:$0.00}")});
      xrLabel37.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel37.LocationFloat = new DevExpress.Utils.PointFloat(522.5001F, 0F);
      xrLabel37.Name = "xrLabel37";
      xrLabel37.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel37.SizeF = new System.Drawing.SizeF(106.5F, 25F);
      xrLabel37.StylePriority.UseFont = false;
      xrLabel37.StylePriority.UsePadding = false;
      xrLabel37.StylePriority.UseTextAlignment = false;
      xrLabel37.Text = "xrLabel36";
      xrLabel37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel64
      // 
      xrLabel64.BackColor = System.Drawing.Color.Transparent;
      xrLabel64.CanGrow = false;
      xrLabel64.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.RequestForQuoteLineQuantityList.ExtendedPrice", "{0:$0.00}")});
      xrLabel64.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel64.LocationFloat = new DevExpress.Utils.PointFloat(629.0001F, 0F);
      xrLabel64.Name = "xrLabel64";
      xrLabel64.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel64.SizeF = new System.Drawing.SizeF(112.9999F, 25F);
      xrLabel64.StylePriority.UseFont = false;
      xrLabel64.StylePriority.UsePadding = false;
      xrLabel64.StylePriority.UseTextAlignment = false;
      xrLabel64.Text = "xrLabel37";
      xrLabel64.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel35
      // 
      xrLabel35.BackColor = System.Drawing.Color.Transparent;
      xrLabel35.CanGrow = false;
      xrLabel35.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.RequestForQuoteLineQuantityList.RequestForQuoteLineQuantityList_CalculatedQuantity")});
      xrLabel35.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(334.9999F, 0F);
      xrLabel35.Name = "xrLabel35";
      xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel35.SizeF = new System.Drawing.SizeF(90.00003F, 25F);
      xrLabel35.StylePriority.UseFont = false;
      xrLabel35.StylePriority.UsePadding = false;
      xrLabel35.StylePriority.UseTextAlignment = false;
      xrLabel35.Text = "xrLabel35";
      xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel36
      // 
      xrLabel36.BackColor = System.Drawing.Color.Transparent;
      xrLabel36.CanGrow = false;
      xrLabel36.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.RequestForQuoteLineQuantityList.RequestForQuoteLineQuantityList_CalculatedPrice", "{0:$0.00}")});
      xrLabel36.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel36.LocationFloat = new DevExpress.Utils.PointFloat(424.9999F, 0F);
      xrLabel36.Name = "xrLabel36";
      xrLabel36.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel36.SizeF = new System.Drawing.SizeF(97.50012F, 25F);
      xrLabel36.StylePriority.UseFont = false;
      xrLabel36.StylePriority.UsePadding = false;
      xrLabel36.StylePriority.UseTextAlignment = false;
      xrLabel36.Text = "xrLabel36";
      xrLabel36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // GroupHeader1
      // 
      GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel22,
            xrLabel40,
            xrLabel15,
            xrLabel21});
      GroupHeader1.HeightF = 25F;
      GroupHeader1.Name = "GroupHeader1";
      // 
      // xrLabel22
      // 
      xrLabel22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel22.BorderColor = System.Drawing.Color.White;
      xrLabel22.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel22.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel22.ForeColor = System.Drawing.Color.Black;
      xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(522.5F, 0F);
      xrLabel22.Name = "xrLabel22";
      xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel22.SizeF = new System.Drawing.SizeF(106.5001F, 25F);
      xrLabel22.StylePriority.UseBackColor = false;
      xrLabel22.StylePriority.UseBorderColor = false;
      xrLabel22.StylePriority.UseBorders = false;
      xrLabel22.StylePriority.UseFont = false;
      xrLabel22.StylePriority.UseForeColor = false;
      xrLabel22.StylePriority.UsePadding = false;
      xrLabel22.StylePriority.UseTextAlignment = false;
      xrLabel22.Text = "Surcharge";
      xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel40
      // 
      xrLabel40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel40.BorderColor = System.Drawing.Color.White;
      xrLabel40.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel40.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel40.ForeColor = System.Drawing.Color.Black;
      xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(629.0001F, 0F);
      xrLabel40.Name = "xrLabel40";
      xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel40.SizeF = new System.Drawing.SizeF(112.9999F, 25F);
      xrLabel40.StylePriority.UseBackColor = false;
      xrLabel40.StylePriority.UseBorderColor = false;
      xrLabel40.StylePriority.UseBorders = false;
      xrLabel40.StylePriority.UseFont = false;
      xrLabel40.StylePriority.UseForeColor = false;
      xrLabel40.StylePriority.UsePadding = false;
      xrLabel40.StylePriority.UseTextAlignment = false;
      xrLabel40.Text = " Extended Price ";
      xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel15
      // 
      xrLabel15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel15.BorderColor = System.Drawing.Color.White;
      xrLabel15.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel15.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel15.ForeColor = System.Drawing.Color.Black;
      xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(334.9999F, 0F);
      xrLabel15.Name = "xrLabel15";
      xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel15.SizeF = new System.Drawing.SizeF(90F, 25F);
      xrLabel15.StylePriority.UseBackColor = false;
      xrLabel15.StylePriority.UseBorderColor = false;
      xrLabel15.StylePriority.UseBorders = false;
      xrLabel15.StylePriority.UseFont = false;
      xrLabel15.StylePriority.UseForeColor = false;
      xrLabel15.StylePriority.UsePadding = false;
      xrLabel15.StylePriority.UseTextAlignment = false;
      xrLabel15.Text = " Quantity ";
      xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel21
      // 
      xrLabel21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel21.BorderColor = System.Drawing.Color.White;
      xrLabel21.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel21.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel21.ForeColor = System.Drawing.Color.Black;
      xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(424.9999F, 0F);
      xrLabel21.Name = "xrLabel21";
      xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel21.SizeF = new System.Drawing.SizeF(97.50006F, 25F);
      xrLabel21.StylePriority.UseBackColor = false;
      xrLabel21.StylePriority.UseBorderColor = false;
      xrLabel21.StylePriority.UseBorders = false;
      xrLabel21.StylePriority.UseFont = false;
      xrLabel21.StylePriority.UseForeColor = false;
      xrLabel21.StylePriority.UsePadding = false;
      xrLabel21.StylePriority.UseTextAlignment = false;
      xrLabel21.Text = " Price Each ";
      xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // DetailReport2
      // 
      DetailReport2.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail3,
            GroupHeader2});
      DetailReport2.DataMember = "RequestForQuoteLineList.KitList";
      DetailReport2.DataSource = reportBindingSource;
      DetailReport2.Level = 1;
      DetailReport2.Name = "DetailReport2";
      DetailReport2.PrintOnEmptyDataSource = false;
      // 
      // Detail3
      // 
      Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel59,
            xrLabel60,
            xrLabel61,
            xrLabel62,
            xrLabel63});
      Detail3.HeightF = 25F;
      Detail3.Name = "Detail3";
      // 
      // xrLabel59
      // 
      xrLabel59.BackColor = System.Drawing.Color.Transparent;
      xrLabel59.CanGrow = false;
      xrLabel59.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.KitList.Component.PartNumber")});
      xrLabel59.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel59.LocationFloat = new DevExpress.Utils.PointFloat(142F, 0F);
      xrLabel59.Name = "xrLabel59";
      xrLabel59.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel59.SizeF = new System.Drawing.SizeF(192.9999F, 25F);
      xrLabel59.StylePriority.UseFont = false;
      xrLabel59.StylePriority.UsePadding = false;
      xrLabel59.StylePriority.UseTextAlignment = false;
      xrLabel59.Text = "xrLabel59";
      xrLabel59.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // xrLabel60
      // 
      xrLabel60.BackColor = System.Drawing.Color.Transparent;
      xrLabel60.CanGrow = false;
      xrLabel60.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.KitList.ComponentQuantity", "{0:#,##0}")});
      xrLabel60.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel60.LocationFloat = new DevExpress.Utils.PointFloat(334.9999F, 0F);
      xrLabel60.Name = "xrLabel60";
      xrLabel60.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel60.SizeF = new System.Drawing.SizeF(90.00003F, 25F);
      xrLabel60.StylePriority.UseFont = false;
      xrLabel60.StylePriority.UsePadding = false;
      xrLabel60.StylePriority.UseTextAlignment = false;
      xrLabel60.Text = "xrLabel60";
      xrLabel60.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel61
      // 
      xrLabel61.BackColor = System.Drawing.Color.Transparent;
      xrLabel61.CanGrow = false;
      xrLabel61.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.KitList.ComponentPrice", "{0:$#,##0.00}")});
      xrLabel61.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel61.LocationFloat = new DevExpress.Utils.PointFloat(424.9999F, 0F);
      xrLabel61.Name = "xrLabel61";
      xrLabel61.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel61.SizeF = new System.Drawing.SizeF(97.50018F, 25F);
      xrLabel61.StylePriority.UseFont = false;
      xrLabel61.StylePriority.UsePadding = false;
      xrLabel61.StylePriority.UseTextAlignment = false;
      xrLabel61.Text = "xrLabel61";
      xrLabel61.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // xrLabel62
      // 
      xrLabel62.BackColor = System.Drawing.Color.Transparent;
      xrLabel62.CanGrow = false;
      xrLabel62.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.KitList.IncludeComponent")});
      xrLabel62.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel62.LocationFloat = new DevExpress.Utils.PointFloat(522.5002F, 0F);
      xrLabel62.Name = "xrLabel62";
      xrLabel62.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel62.SizeF = new System.Drawing.SizeF(106.4999F, 25F);
      xrLabel62.StylePriority.UseFont = false;
      xrLabel62.StylePriority.UsePadding = false;
      xrLabel62.StylePriority.UseTextAlignment = false;
      xrLabel62.Text = "xrLabel62";
      xrLabel62.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel63
      // 
      xrLabel63.BackColor = System.Drawing.Color.Transparent;
      xrLabel63.CanGrow = false;
      xrLabel63.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RequestForQuoteLineList.KitList.ComponentSubstituted")});
      xrLabel63.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel63.LocationFloat = new DevExpress.Utils.PointFloat(629.0002F, 0F);
      xrLabel63.Name = "xrLabel63";
      xrLabel63.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel63.SizeF = new System.Drawing.SizeF(108.9998F, 25F);
      xrLabel63.StylePriority.UseFont = false;
      xrLabel63.StylePriority.UsePadding = false;
      xrLabel63.StylePriority.UseTextAlignment = false;
      xrLabel63.Text = "xrLabel63";
      xrLabel63.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // GroupHeader2
      // 
      GroupHeader2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            xrLabel56,
            xrLabel55,
            xrLabel54,
            xrLabel57,
            xrLabel58});
      GroupHeader2.HeightF = 25F;
      GroupHeader2.Name = "GroupHeader2";
      // 
      // xrLabel56
      // 
      xrLabel56.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel56.BorderColor = System.Drawing.Color.White;
      xrLabel56.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel56.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel56.ForeColor = System.Drawing.Color.Black;
      xrLabel56.LocationFloat = new DevExpress.Utils.PointFloat(522.5001F, 0F);
      xrLabel56.Name = "xrLabel56";
      xrLabel56.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel56.SizeF = new System.Drawing.SizeF(106.5001F, 25F);
      xrLabel56.StylePriority.UseBackColor = false;
      xrLabel56.StylePriority.UseBorderColor = false;
      xrLabel56.StylePriority.UseBorders = false;
      xrLabel56.StylePriority.UseFont = false;
      xrLabel56.StylePriority.UseForeColor = false;
      xrLabel56.StylePriority.UsePadding = false;
      xrLabel56.StylePriority.UseTextAlignment = false;
      xrLabel56.Text = "Include In Kit";
      xrLabel56.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel55
      // 
      xrLabel55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel55.BorderColor = System.Drawing.Color.White;
      xrLabel55.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel55.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel55.ForeColor = System.Drawing.Color.Black;
      xrLabel55.LocationFloat = new DevExpress.Utils.PointFloat(424.9999F, 0F);
      xrLabel55.Name = "xrLabel55";
      xrLabel55.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel55.SizeF = new System.Drawing.SizeF(97.50018F, 25F);
      xrLabel55.StylePriority.UseBackColor = false;
      xrLabel55.StylePriority.UseBorderColor = false;
      xrLabel55.StylePriority.UseBorders = false;
      xrLabel55.StylePriority.UseFont = false;
      xrLabel55.StylePriority.UseForeColor = false;
      xrLabel55.StylePriority.UsePadding = false;
      xrLabel55.StylePriority.UseTextAlignment = false;
      xrLabel55.Text = " Price Each ";
      xrLabel55.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel54
      // 
      xrLabel54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel54.BorderColor = System.Drawing.Color.White;
      xrLabel54.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel54.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel54.ForeColor = System.Drawing.Color.Black;
      xrLabel54.LocationFloat = new DevExpress.Utils.PointFloat(334.9999F, 0F);
      xrLabel54.Name = "xrLabel54";
      xrLabel54.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel54.SizeF = new System.Drawing.SizeF(90.00006F, 25F);
      xrLabel54.StylePriority.UseBackColor = false;
      xrLabel54.StylePriority.UseBorderColor = false;
      xrLabel54.StylePriority.UseBorders = false;
      xrLabel54.StylePriority.UseFont = false;
      xrLabel54.StylePriority.UseForeColor = false;
      xrLabel54.StylePriority.UsePadding = false;
      xrLabel54.StylePriority.UseTextAlignment = false;
      xrLabel54.Text = " Quantity ";
      xrLabel54.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel57
      // 
      xrLabel57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel57.BorderColor = System.Drawing.Color.White;
      xrLabel57.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel57.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel57.ForeColor = System.Drawing.Color.Black;
      xrLabel57.LocationFloat = new DevExpress.Utils.PointFloat(142F, 0F);
      xrLabel57.Name = "xrLabel57";
      xrLabel57.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel57.SizeF = new System.Drawing.SizeF(192.9998F, 25F);
      xrLabel57.StylePriority.UseBackColor = false;
      xrLabel57.StylePriority.UseBorderColor = false;
      xrLabel57.StylePriority.UseBorders = false;
      xrLabel57.StylePriority.UseFont = false;
      xrLabel57.StylePriority.UseForeColor = false;
      xrLabel57.StylePriority.UsePadding = false;
      xrLabel57.StylePriority.UseTextAlignment = false;
      xrLabel57.Text = "Component";
      xrLabel57.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // xrLabel58
      // 
      xrLabel58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(223)))), ((int)(((byte)(201)))));
      xrLabel58.BorderColor = System.Drawing.Color.White;
      xrLabel58.Borders = DevExpress.XtraPrinting.BorderSide.All;
      xrLabel58.Font = new System.Drawing.Font("Tahoma", 9F);
      xrLabel58.ForeColor = System.Drawing.Color.Black;
      xrLabel58.LocationFloat = new DevExpress.Utils.PointFloat(629.0001F, 0F);
      xrLabel58.Name = "xrLabel58";
      xrLabel58.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 3, 0, 100F);
      xrLabel58.SizeF = new System.Drawing.SizeF(111.9999F, 25F);
      xrLabel58.StylePriority.UseBackColor = false;
      xrLabel58.StylePriority.UseBorderColor = false;
      xrLabel58.StylePriority.UseBorders = false;
      xrLabel58.StylePriority.UseFont = false;
      xrLabel58.StylePriority.UseForeColor = false;
      xrLabel58.StylePriority.UsePadding = false;
      xrLabel58.StylePriority.UseTextAlignment = false;
      xrLabel58.Text = "Substitute Item";
      xrLabel58.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
      // 
      // DivisionAddress2
      // 
      DivisionAddress2.Name = "DivisionAddress2";
      DivisionAddress2.Value = "";
      // 
      // DivisionAddressAlt
      // 
      DivisionAddressAlt.Name = "DivisionAddressAlt";
      DivisionAddressAlt.Value = "";
      // 
      // RequestForQuoteLineQuantityList_CalculatedPrice
      // 
      RequestForQuoteLineQuantityList_CalculatedPrice.DataMember = "RequestForQuoteLineList.RequestForQuoteLineQuantityList";
      RequestForQuoteLineQuantityList_CalculatedPrice.DataSource = reportBindingSource;
      RequestForQuoteLineQuantityList_CalculatedPrice.Expression = "Iif([AlternativeUnitOfMeasureSetFK] = ?, [Price], [AlternativePrice] )";
      RequestForQuoteLineQuantityList_CalculatedPrice.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
      RequestForQuoteLineQuantityList_CalculatedPrice.Name = "RequestForQuoteLineQuantityList_CalculatedPrice";
      // 
      // RequestForQuoteLineQuantityList_CalculatedQuantity
      // 
      RequestForQuoteLineQuantityList_CalculatedQuantity.DataMember = "RequestForQuoteLineList.RequestForQuoteLineQuantityList";
      RequestForQuoteLineQuantityList_CalculatedQuantity.DataSource = reportBindingSource;
      RequestForQuoteLineQuantityList_CalculatedQuantity.Expression = "Iif([AlternativeUnitOfMeasureSetFK] = ?, [Quantity], [AlternativeQuantity])";
      RequestForQuoteLineQuantityList_CalculatedQuantity.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
      RequestForQuoteLineQuantityList_CalculatedQuantity.Name = "RequestForQuoteLineQuantityList_CalculatedQuantity";
      // 
      // Report
      // 
      Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            Detail,
            PageHeader,
            PageFooter,
            DetailReport});
      CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            RequestForQuoteLineQuantityList_CalculatedPrice,
            RequestForQuoteLineQuantityList_CalculatedQuantity});
      DataSource = reportBindingSource;
      Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
      Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            DivisionAddress1,
            DivisionAddress2,
            DivisionAddressAlt,
            DivisionAddressCity,
            DivisionAddressStateCode,
            DivisionAddressZipCode,
            DivisionAddressCityStateZip,
            DivisionFax,
            DivisionName,
            DivisionPhone});
      RequestParameters = false;
      Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(reportBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
    }
    #endregion Designer generated code
  }
}
