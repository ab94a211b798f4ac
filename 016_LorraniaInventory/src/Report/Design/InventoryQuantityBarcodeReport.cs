/*
 * Lays out a landscape report whose detail band repeats once for each row of the bound
 * InventoryQuantityReportData data set, which it reaches through bindingSource1. Each detail is a
 * two-row table: six text cells, then one cell that prints the storage spot's key in a barcode
 * font, with the binding's format string wrapping the key in asterisks.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Lorrania.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Lorrania.Inventory.Report.Design
{
	public class InventoryQuantityBarcodeReport : LorraniaReport
	{
		private IContainer components;
		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private ReportHeaderBand ReportHeader;
		private XRPageInfo xrPageInfo1;
		private XRLabel lbTitle;
		private XRLine xrLine1;
		private PageHeaderBand PageHeader;
		private XRTable xrTable4;
		private XRTableRow xrTableRow19;
		private XRTableCell xrTableCell55;
		private XRTableCell xrTableCell25;
		private XRTableCell xrTableCell26;
		private XRTableCell xrTableCell27;
		private XRTableCell xrTableCell3;
		private XRTableCell xrTableCell1;
		private BindingSource bindingSource1;
		private XRTable xrTable2;
		private XRTableRow xrTableRow4;
		private XRTableCell xrTableCell9;
		private XRTableCell xrTableCell10;
		private XRTableCell xrTableCell12;
		private XRTableCell xrTableCell4;
		private XRTableCell xrTableCell8;
		private XRTableRow xrTableRow5;
		private XRTableCell xrTableCell22;
		private XRTableCell xrTableCell2;
		private XRPageInfo xrPageInfo2;
		private InventoryQuantityReportData inventoryQuantityReportData;
		public InventoryQuantityBarcodeReport()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// bindingSource1 was created with components as its container, so disposing components
		/// also releases the binding.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The sizes fit together: a page 1100 wide, less margins of 100 on each side, leaves 900,
		/// which is the width of the header line and of both tables. The detail table is 125 high
		/// and splits by row weights 0.556 and 1.444, giving about 35 to the text row and 90 to the
		/// barcode row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.Detail = new DetailBand();
			this.TopMargin = new TopMarginBand();
			this.BottomMargin = new BottomMarginBand();
			this.ReportHeader = new ReportHeaderBand();
			this.xrLine1 = new XRLine();
			this.lbTitle = new XRLabel();
			this.xrPageInfo1 = new XRPageInfo();
			this.PageHeader = new PageHeaderBand();
			this.xrTable4 = new XRTable();
			this.xrTableRow19 = new XRTableRow();
			this.xrTableCell55 = new XRTableCell();
			this.xrTableCell25 = new XRTableCell();
			this.xrTableCell26 = new XRTableCell();
			this.xrTableCell27 = new XRTableCell();
			this.xrTableCell3 = new XRTableCell();
			this.xrTableCell1 = new XRTableCell();
			this.bindingSource1 = new BindingSource(this.components);
			this.xrTable2 = new XRTable();
			this.xrTableRow4 = new XRTableRow();
			this.xrTableCell9 = new XRTableCell();
			this.xrTableCell10 = new XRTableCell();
			this.xrTableCell12 = new XRTableCell();
			this.xrTableCell4 = new XRTableCell();
			this.xrTableCell8 = new XRTableCell();
			this.xrTableRow5 = new XRTableRow();
			this.xrTableCell22 = new XRTableCell();
			this.xrPageInfo2 = new XRPageInfo();
			this.xrTableCell2 = new XRTableCell();
			this.inventoryQuantityReportData = new InventoryQuantityReportData();
			this.xrTable4.BeginInit();
			((ISupportInitialize)this.bindingSource1).BeginInit();
			this.xrTable2.BeginInit();
			this.inventoryQuantityReportData.BeginInit();
			((ISupportInitialize)this).BeginInit();
			this.Detail.Controls.AddRange(new XRControl[]
			{
				this.xrTable2
			});
			this.Detail.Height = 125;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			this.Detail.TextAlignment = TextAlignment.TopLeft;
			this.TopMargin.Height = 50;
			this.TopMargin.Name = "TopMargin";
			this.BottomMargin.Controls.AddRange(new XRControl[]
			{
				this.xrPageInfo2
			});
			this.BottomMargin.Height = 50;
			this.BottomMargin.Name = "BottomMargin";
			this.ReportHeader.Controls.AddRange(new XRControl[]
			{
				this.xrPageInfo1,
				this.lbTitle,
				this.xrLine1
			});
			this.ReportHeader.Height = 58;
			this.ReportHeader.Name = "ReportHeader";
			this.xrLine1.ForeColor = Color.FromArgb(118, 130, 112);
			this.xrLine1.LineWidth = 2;
			this.xrLine1.Location = new Point(0, 42);
			this.xrLine1.Name = "xrLine1";
			this.xrLine1.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			this.xrLine1.Size = new Size(900, 9);
			this.xrLine1.StylePriority.UseForeColor = false;
			this.lbTitle.Borders = BorderSide.None;
			this.lbTitle.Font = new Font("Tahoma", 18f);
			this.lbTitle.ForeColor = Color.FromArgb(118, 130, 112);
			this.lbTitle.Location = new Point(0, 0);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lbTitle.Size = new Size(417, 38);
			this.lbTitle.StylePriority.UseForeColor = false;
			this.lbTitle.Text = "Inventory Quantity";
			this.lbTitle.TextAlignment = TextAlignment.BottomLeft;
			this.xrPageInfo1.Font = new Font("Tahoma", 8f);
			this.xrPageInfo1.ForeColor = Color.Black;
			this.xrPageInfo1.Format = "{0:dddd, dd MMMM yyyy}";
			this.xrPageInfo1.Location = new Point(608, 17);
			this.xrPageInfo1.Name = "xrPageInfo1";
			this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrPageInfo1.PageInfo = PageInfo.DateTime;
			this.xrPageInfo1.Size = new Size(292, 23);
			this.xrPageInfo1.StylePriority.UseForeColor = false;
			this.xrPageInfo1.TextAlignment = TextAlignment.BottomRight;
			this.PageHeader.Controls.AddRange(new XRControl[]
			{
				this.xrTable4
			});
			this.PageHeader.Height = 24;
			this.PageHeader.Name = "PageHeader";
			this.xrTable4.BackColor = Color.Transparent;
			this.xrTable4.BorderColor = Color.FromArgb(230, 226, 226);
			this.xrTable4.Borders = (BorderSide.Left | BorderSide.Top | BorderSide.Right | BorderSide.Bottom);
			this.xrTable4.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Bookmark", null, "Suppliers.SuppliersProducts.ProductName")
			});
			this.xrTable4.Font = new Font("Times New Roman", 12f);
			this.xrTable4.KeepTogether = true;
			this.xrTable4.Location = new Point(0, 0);
			this.xrTable4.Name = "xrTable4";
			this.xrTable4.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			this.xrTable4.Rows.AddRange(new XRTableRow[]
			{
				this.xrTableRow19
			});
			this.xrTable4.Size = new Size(900, 24);
			this.xrTable4.StylePriority.UseBorderColor = false;
			this.xrTable4.TextAlignment = TextAlignment.TopLeft;
			this.xrTableRow19.BackColor = Color.FromArgb(194, 226, 255);
			this.xrTableRow19.Cells.AddRange(new XRTableCell[]
			{
				this.xrTableCell55,
				this.xrTableCell25,
				this.xrTableCell26,
				this.xrTableCell27,
				this.xrTableCell1,
				this.xrTableCell3
			});
			this.xrTableRow19.Font = new Font("Verdana", 9f, FontStyle.Italic);
			this.xrTableRow19.ForeColor = Color.FromArgb(0, 103, 196);
			this.xrTableRow19.Name = "xrTableRow19";
			this.xrTableRow19.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			this.xrTableRow19.TextAlignment = TextAlignment.TopLeft;
			this.xrTableRow19.Weight = 0.48;
			this.xrTableCell55.BackColor = Color.FromArgb(118, 130, 112);
			this.xrTableCell55.BorderColor = Color.FromArgb(230, 226, 226);
			this.xrTableCell55.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.xrTableCell55.ForeColor = Color.White;
			this.xrTableCell55.Name = "xrTableCell55";
			this.xrTableCell55.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrTableCell55.StylePriority.UseBackColor = false;
			this.xrTableCell55.StylePriority.UseBorderColor = false;
			this.xrTableCell55.StylePriority.UseFont = false;
			this.xrTableCell55.StylePriority.UseForeColor = false;
			this.xrTableCell55.Text = "Part Number";
			this.xrTableCell55.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell55.Weight = 0.2990208963906234;
			this.xrTableCell25.BackColor = Color.FromArgb(118, 130, 112);
			this.xrTableCell25.BorderColor = Color.FromArgb(230, 226, 226);
			this.xrTableCell25.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.xrTableCell25.ForeColor = Color.White;
			this.xrTableCell25.Name = "xrTableCell25";
			this.xrTableCell25.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrTableCell25.StylePriority.UseBackColor = false;
			this.xrTableCell25.StylePriority.UseBorderColor = false;
			this.xrTableCell25.StylePriority.UseFont = false;
			this.xrTableCell25.StylePriority.UseForeColor = false;
			this.xrTableCell25.Text = "Revision";
			this.xrTableCell25.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell25.Weight = 0.11183904598296651;
			this.xrTableCell26.BackColor = Color.FromArgb(118, 130, 112);
			this.xrTableCell26.BorderColor = Color.FromArgb(230, 226, 226);
			this.xrTableCell26.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.xrTableCell26.ForeColor = Color.White;
			this.xrTableCell26.Name = "xrTableCell26";
			this.xrTableCell26.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrTableCell26.StylePriority.UseBackColor = false;
			this.xrTableCell26.StylePriority.UseBorderColor = false;
			this.xrTableCell26.StylePriority.UseFont = false;
			this.xrTableCell26.StylePriority.UseForeColor = false;
			this.xrTableCell26.Text = "Item Description";
			this.xrTableCell26.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell26.Weight = 0.2989281851316591;
			this.xrTableCell27.BackColor = Color.FromArgb(118, 130, 112);
			this.xrTableCell27.BorderColor = Color.FromArgb(230, 226, 226);
			this.xrTableCell27.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.xrTableCell27.ForeColor = Color.White;
			this.xrTableCell27.Name = "xrTableCell27";
			this.xrTableCell27.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrTableCell27.StylePriority.UseBackColor = false;
			this.xrTableCell27.StylePriority.UseBorderColor = false;
			this.xrTableCell27.StylePriority.UseFont = false;
			this.xrTableCell27.StylePriority.UseForeColor = false;
			this.xrTableCell27.Text = "Location";
			this.xrTableCell27.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell27.Weight = 0.2991696888719222;
			this.xrTableCell3.BackColor = Color.FromArgb(118, 130, 112);
			this.xrTableCell3.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
			this.xrTableCell3.ForeColor = Color.White;
			this.xrTableCell3.Name = "xrTableCell3";
			this.xrTableCell3.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrTableCell3.StylePriority.UseBackColor = false;
			this.xrTableCell3.StylePriority.UseFont = false;
			this.xrTableCell3.StylePriority.UseForeColor = false;
			this.xrTableCell3.StylePriority.UsePadding = false;
			this.xrTableCell3.StylePriority.UseTextAlignment = false;
			this.xrTableCell3.Text = "Qty. On Hand";
			this.xrTableCell3.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell3.Weight = 0.15073555476781286;
			this.xrTableCell1.BackColor = Color.FromArgb(118, 130, 112);
			this.xrTableCell1.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
			this.xrTableCell1.ForeColor = Color.White;
			this.xrTableCell1.Name = "xrTableCell1";
			this.xrTableCell1.StylePriority.UseBackColor = false;
			this.xrTableCell1.StylePriority.UseFont = false;
			this.xrTableCell1.StylePriority.UseForeColor = false;
			this.xrTableCell1.StylePriority.UseTextAlignment = false;
			this.xrTableCell1.Text = "Container";
			this.xrTableCell1.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell1.Weight = 0.18663771712158816;
			this.bindingSource1.DataSource = this.inventoryQuantityReportData;
			this.bindingSource1.Position = 0;
			this.xrTable2.AnchorVertical = VerticalAnchorStyles.Bottom;
			this.xrTable2.Location = new Point(0, 0);
			this.xrTable2.Name = "xrTable2";
			this.xrTable2.Rows.AddRange(new XRTableRow[]
			{
				this.xrTableRow4,
				this.xrTableRow5
			});
			this.xrTable2.Size = new Size(900, 125);
			this.xrTableRow4.Cells.AddRange(new XRTableCell[]
			{
				this.xrTableCell9,
				this.xrTableCell10,
				this.xrTableCell12,
				this.xrTableCell4,
				this.xrTableCell2,
				this.xrTableCell8
			});
			this.xrTableRow4.Name = "xrTableRow4";
			this.xrTableRow4.Weight = 0.556;
			this.xrTableCell9.Borders = BorderSide.None;
			this.xrTableCell9.CanGrow = false;
			this.xrTableCell9.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.Item_PartNumber")
			});
			this.xrTableCell9.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.xrTableCell9.Name = "xrTableCell9";
			this.xrTableCell9.StylePriority.UseBorders = false;
			this.xrTableCell9.StylePriority.UseFont = false;
			this.xrTableCell9.StylePriority.UseTextAlignment = false;
			this.xrTableCell9.Text = "xrTableCell9";
			this.xrTableCell9.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell9.Weight = 0.28503052503052506;
			this.xrTableCell10.BackColor = Color.Transparent;
			this.xrTableCell10.Borders = BorderSide.None;
			this.xrTableCell10.CanGrow = false;
			this.xrTableCell10.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.Item_Revision")
			});
			this.xrTableCell10.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.xrTableCell10.Name = "xrTableCell10";
			this.xrTableCell10.StylePriority.UseBackColor = false;
			this.xrTableCell10.StylePriority.UseBorders = false;
			this.xrTableCell10.StylePriority.UseFont = false;
			this.xrTableCell10.StylePriority.UseTextAlignment = false;
			this.xrTableCell10.Text = "xrTableCell10";
			this.xrTableCell10.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell10.Weight = 0.10744810744810748;
			this.xrTableCell12.BackColor = Color.Transparent;
			this.xrTableCell12.Borders = BorderSide.None;
			this.xrTableCell12.CanGrow = false;
			this.xrTableCell12.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.Item_Description")
			});
			this.xrTableCell12.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.xrTableCell12.Name = "xrTableCell12";
			this.xrTableCell12.StylePriority.UseBackColor = false;
			this.xrTableCell12.StylePriority.UseBorders = false;
			this.xrTableCell12.StylePriority.UseFont = false;
			this.xrTableCell12.StylePriority.UseTextAlignment = false;
			this.xrTableCell12.Text = "xrTableCell12";
			this.xrTableCell12.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell12.Weight = 0.2851892551892551;
			this.xrTableCell4.Borders = BorderSide.None;
			this.xrTableCell4.CanGrow = false;
			this.xrTableCell4.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.Location_Description")
			});
			this.xrTableCell4.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.xrTableCell4.Name = "xrTableCell4";
			this.xrTableCell4.StylePriority.UseBorders = false;
			this.xrTableCell4.StylePriority.UseFont = false;
			this.xrTableCell4.StylePriority.UseTextAlignment = false;
			this.xrTableCell4.Text = "xrTableCell4";
			this.xrTableCell4.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell4.Weight = 0.28531135531135526;
			this.xrTableCell8.Borders = BorderSide.None;
			this.xrTableCell8.CanGrow = false;
			this.xrTableCell8.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.ItemInventory_QuantityOnHand")
			});
			this.xrTableCell8.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.xrTableCell8.Name = "xrTableCell8";
			this.xrTableCell8.StylePriority.UseBorders = false;
			this.xrTableCell8.StylePriority.UseFont = false;
			this.xrTableCell8.StylePriority.UseTextAlignment = false;
			this.xrTableCell8.Text = "xrTableCell8";
			this.xrTableCell8.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell8.Weight = 0.14422466422466435;
			this.xrTableRow5.Cells.AddRange(new XRTableCell[]
			{
				this.xrTableCell22
			});
			this.xrTableRow5.Name = "xrTableRow5";
			this.xrTableRow5.Weight = 1.444;
			this.xrTableCell22.Borders = BorderSide.Bottom;
			this.xrTableCell22.CanGrow = false;
			this.xrTableCell22.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.ItemInventoryLocation_ItemInventoryLocationPK", "*{0}*")
			});
			this.xrTableCell22.Font = new Font("C39HrP36DmTt", 48f);
			this.xrTableCell22.Name = "xrTableCell22";
			this.xrTableCell22.StylePriority.UseBorders = false;
			this.xrTableCell22.StylePriority.UseFont = false;
			this.xrTableCell22.StylePriority.UseTextAlignment = false;
			this.xrTableCell22.Text = "xrTableCell22";
			this.xrTableCell22.TextAlignment = TextAlignment.MiddleRight;
			this.xrTableCell22.Weight = 1.285714285714286;
			this.xrTableCell22.WordWrap = false;
			this.xrPageInfo2.Font = new Font("Times New Roman", 9f, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.xrPageInfo2.Format = "Page:{0}/{1}";
			this.xrPageInfo2.Location = new Point(800, 8);
			this.xrPageInfo2.Name = "xrPageInfo2";
			this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrPageInfo2.Size = new Size(100, 25);
			this.xrPageInfo2.StylePriority.UseFont = false;
			this.xrPageInfo2.StylePriority.UseTextAlignment = false;
			this.xrPageInfo2.TextAlignment = TextAlignment.MiddleRight;
			this.xrTableCell2.CanGrow = false;
			this.xrTableCell2.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "InvoiceQtyRptDataTable.ItemInventoryLocation_Container")
			});
			this.xrTableCell2.Font = new Font("Tahoma", 8.25f);
			this.xrTableCell2.Name = "xrTableCell2";
			this.xrTableCell2.StylePriority.UseFont = false;
			this.xrTableCell2.StylePriority.UseTextAlignment = false;
			this.xrTableCell2.Text = "xrTableCell2";
			this.xrTableCell2.TextAlignment = TextAlignment.MiddleCenter;
			this.xrTableCell2.Weight = 0.17851037851037865;
			this.inventoryQuantityReportData.DataSetName = "InventoryQuantityReportData";
			this.inventoryQuantityReportData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			this.Bands.AddRange(new Band[]
			{
				this.Detail,
				this.TopMargin,
				this.BottomMargin,
				this.ReportHeader,
				this.PageHeader
			});
			this.DataSource = this.bindingSource1;
			this.Font = new Font("Times New Roman", 9.75f);
			this.Landscape = true;
			this.Margins = new Margins(100, 100, 50, 50);
			this.PageHeight = 850;
			this.PageWidth = 1100;
			this.Version = "9.2";
			this.xrTable4.EndInit();
			((ISupportInitialize)this.bindingSource1).EndInit();
			this.xrTable2.EndInit();
			this.inventoryQuantityReportData.EndInit();
			((ISupportInitialize)this).EndInit();
		}
	}
}
