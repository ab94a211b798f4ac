/*
 * Builds invoices, pick-list entries and report designs in memory and checks what the screens
 * derive from them: invoice totals and dates, the open quantities and selection of pick-list
 * entries, the fields report designs bind, and the invoice sort options. Line and TaxType give
 * each invoice test fresh fixtures, and the totals tests call Calculate again after every change
 * before reading the totals. MemberType and CheckFields walk a design's bands recursively and
 * resolve every bound path against the record types by reflection. The sort-options test switches
 * the static InvoiceDictionary.ShowAmount, which every reader of the dictionaries shares, and
 * leaves it false at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DevExpress.XtraReports.UI;
using Lorrania.BusinessObjects;
using Lorrania.Client.Dictionary;
using Lorrania.Invoices.PickListControls;
using Lorrania.Invoices.Reports;
using Xunit;

namespace Lorrania.Tests.Invoices
{
    /// <summary>
    /// Totals and dates of an invoice, as the invoice screen recalculates them when lines, salespersons,
    /// freight, the ship date or the terms change.
    /// </summary>
    public class InvoiceCalculationTests
    {
        /// <summary>
        /// Sets only the amount, the taxable flag and the tax 1 rate; a null rate lets a test build
        /// a taxable line that carries no tax.
        /// </summary>
        private static InvoiceLine Line(decimal extendedAmount, bool taxable, decimal? tax1Rate)
        {
            InvoiceLine line = new InvoiceLine();
            line.ExtendedAmount = extendedAmount;
            line.Taxable = taxable;
            line.SalesTax1Rate = tax1Rate;
            return line;
        }

        /// <summary>
        /// Only Code is set, since the compound-tax case is chosen by the code alone.
        /// </summary>
        private static SalesTaxType TaxType(string code)
        {
            SalesTaxType type = new SalesTaxType();
            type.Code = code;
            return type;
        }

        [Fact]
        public void TotalsSplitLinesChargeCompoundTaxAndFreightAndLeaveCommissionOut()
        {
            // Expected: taxable 100, non-taxable 50, tax 1 is 5% of 100 = 5, tax 2 is 2.1,
            // commission is 5% + 3% = 8% of the 100 commissionable amount = 8, and the total 100 +
            // 50 + 5 + 2.1 + 10 freight = 167.1 leaves the commission out.
            Invoice invoice = new Invoice();
            InvoiceLine taxable = Line(100m, true, 5m);
            taxable.SalesTax2Rate = 2m;
            taxable.ShippingAddress = new Address();
            // A type other than "001" charges tax 2 on the amount and tax 1: (100 + 5) x 2%.
            taxable.ShippingAddress.SalesTaxType1 = TaxType("002");
            InvoiceLine nonTaxable = Line(50m, false, 5m);
            // This line is also non-commissionable, so only the 100 line counts towards the 8
            // commission.
            nonTaxable.NonCommissionable = true;
            invoice.AddInvoiceLine(taxable);
            invoice.AddInvoiceLine(nonTaxable);
            invoice.AddInvoiceSalesperson(new InvoiceSalesperson { CommissionPercentage = 5m });
            invoice.AddInvoiceSalesperson(new InvoiceSalesperson { CommissionPercentage = 3m });
            invoice.FreightCharge = 10m;

            // A null rounding type leaves the tax unrounded, as the next test shows.
            invoice.Calculate(null, 2);

            Assert.Equal(100m, invoice.TaxableAmount);
            Assert.Equal(50m, invoice.NonTaxableAmount);
            Assert.Equal(5m, invoice.SalesTax1Amount);
            Assert.Equal(2.1m, invoice.SalesTax2Amount);
            Assert.Equal(8m, invoice.CommissionAmount);
            Assert.Equal(167.1m, invoice.TotalAmount);

            // A deleted line drops out of the totals.
            invoice.DeleteInvoiceLine(nonTaxable);
            // Recalculated after the delete: 100 + 5 + 2.1 + 10 = 117.1.
            invoice.Calculate(null, 2);
            Assert.Equal(0m, invoice.NonTaxableAmount);
            Assert.Equal(117.1m, invoice.TotalAmount);
        }

        [Fact]
        public void TaxIsRoundedOnEachLineWhenTheDivisionRoundsByLine()
        {
            Invoice invoice = new Invoice();
            for (int i = 0; i < 3; i++)
            {
                // Each line's tax 1 is 10.01 x 7.25% = 0.725725.
                invoice.AddInvoiceLine(Line(10.01m, true, 7.25m));
            }

            // With no rounding type the three line taxes are summed as they are: 3 x 0.725725 =
            // 2.177175.
            invoice.Calculate(null, 2);
            Assert.Equal(2.177175m, invoice.SalesTax1Amount);

            // Rounding type "002" rounds each line's tax before summing: 3 x 0.73 = 2.19, and the
            // total is 30.03 + 2.19 = 32.22; rounding the sum instead would give 2.18.
            invoice.Calculate(new SalesTaxRoundingType { Code = "002" }, 2);
            Assert.Equal(2.19m, invoice.SalesTax1Amount);
            Assert.Equal(32.22m, invoice.TotalAmount);
        }

        [Fact]
        public void TaxableLineWithoutTaxCountsAsNonTaxable()
        {
            Invoice invoice = new Invoice();
            // Marked taxable but with a null tax 1 rate, so the 40 goes to the non-taxable amount
            // and adds no tax.
            invoice.AddInvoiceLine(Line(40m, true, null));
            invoice.Calculate(null, 2);
            Assert.Equal(0m, invoice.TaxableAmount);
            Assert.Equal(40m, invoice.NonTaxableAmount);
            Assert.Equal(40m, invoice.TotalAmount);
        }

        [Fact]
        public void DueAndDiscountDatesFollowTheShipDateAndTerms()
        {
            Invoice invoice = new Invoice();
            // Term type "001" with 30 due days counts the due date from the ship date; the term
            // has no discount days.
            invoice.Term = new Term { DueDays = 30, DueType = new TermType { Code = "001" } };
            // Set beforehand so the test can show that recalculating with a ship date clears it.
            invoice.DiscountDate = new DateTime(2024, 1, 20);

            // No ship date yet: nothing changes.
            invoice.CalculatePaymentDueDate();
            invoice.CalculateDiscountDate();
            Assert.Null(invoice.PaymentDueDate);

            invoice.ShipDate = new DateTime(2024, 1, 15);
            invoice.CalculatePaymentDueDate();
            invoice.CalculateDiscountDate();
            // 30 days after the ship date, across the month end.
            Assert.Equal(new DateTime(2024, 2, 14), invoice.PaymentDueDate);
            // Terms without discount days clear the discount date.
            Assert.Null(invoice.DiscountDate);
        }
    }

    /// <summary>
    /// The entries a pick list takes from a sales order or work order (PickListItemSelectionWindow and
    /// the pick list group's project orders): open quantities, weights, children and selection.
    /// </summary>
    public class PickListSelectionTests
    {
        private static Item Item(string partNumber, decimal? weight)
        {
            Item item = new Item();
            item.PartNumber = partNumber;
            item.Weight = weight;
            return item;
        }

        /// <summary>
        /// Every line gets part A-100 at weight 2.5 and two kits: K-1 at quantity 3 and weight 1,
        /// and K-2 with a negative quantity and no weight.
        /// </summary>
        private static SalesOrderLine SalesOrderLine(decimal? ordered, decimal? shipped)
        {
            SalesOrderLine line = new SalesOrderLine();
            line.Item = Item("A-100", 2.5m);
            line.QuantityOrdered = ordered;
            line.QuantityShipped = shipped;
            line.Kits.Add(new Kit { Component = Item("K-1", 1m), ComponentQuantity = 3m });
            line.Kits.Add(new Kit { Component = Item("K-2", null), ComponentQuantity = -1m });
            return line;
        }

        [Fact]
        public void SalesOrderLineEntryTakesTheOpenQuantityAndItsKits()
        {
            // Open quantity is 10 ordered - 3 shipped = 7, and the total weight 7 x 2.5 = 17.5.
            PickListItemSelection entry = new PickListItemSelection(SalesOrderLine(10m, 3m));

            Assert.Equal("A-100", entry.PartNumber);
            Assert.Equal(7m, entry.Quantity);
            Assert.Equal(17.5m, entry.TotalWeight);
            Assert.True(entry.IsSelected && entry.IsExpanded && entry.IsSalesOrderLine);
            Assert.Equal(new[] { "K-1", "K-2" }, entry.Children.Select(child => child.PartNumber));
            // A kit child's weight uses its own component quantity, not the parent's open
            // quantity: 3 x 1 = 3.
            Assert.Equal(3m, entry.Children[0].TotalWeight);
            // A kit's own quantity, with a negative one left at 0.
            Assert.Equal(0m, entry.Children[1].Quantity);
            Assert.True(entry.Children.All(child => child.IsKit && child.IsSelected && !child.IsExpanded));

            // Shipped more than ordered: nothing is open.
            Assert.Equal(0m, new PickListItemSelection(SalesOrderLine(10m, 12m)).Quantity);
        }

        [Fact]
        public void WorkOrderReleaseEntryTakesTheQuantityLeftToShipAndItsAssemblies()
        {
            WorkOrderRelease release = new WorkOrderRelease();
            release.MainItem = Item("W-1", 4m);
            // Quantity left is 5 to fabricate - 2 shipped = 3, and the total weight 3 x 4 = 12.
            release.QuantityToFabricate = 5m;
            release.QuantityShipped = 2m;
            WorkOrderAssembly assembly = new WorkOrderAssembly();
            assembly.MainItem = Item("S-1", 1m);
            assembly.QuantityToFabricate = 6m;
            // The assembly becomes the only child and keeps its own quantity to fabricate, 6.
            release.WorkOrderAssemblies.Add(assembly);

            PickListItemSelection entry = new PickListItemSelection(release);

            Assert.Equal(3m, entry.Quantity);
            Assert.Equal(12m, entry.TotalWeight);
            Assert.True(entry.IsWorkOrderRelease);
            Assert.Equal("S-1", entry.Children.Single().PartNumber);
            Assert.Equal(6m, entry.Children.Single().Quantity);
        }

        [Fact]
        public void SelectingAnEntrySelectsItsChildren()
        {
            PickListItemSelection entry = new PickListItemSelection(SalesOrderLine(10m, 0m));
            List<string> changed = new List<string>();
            // Only child 0's events are recorded, to check that deselecting the parent raises
            // exactly one IsSelected change on it.
            entry.Children[0].PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Deselecting the parent clears every child.
            entry.IsSelected = false;
            Assert.True(entry.Children.All(child => !child.IsSelected));
            Assert.Equal(new[] { "IsSelected" }, changed);

            // A child picked on its own stays picked while its parent keeps its value.
            entry.Children[1].IsSelected = true;
            entry.IsSelected = false;
            Assert.True(entry.Children[1].IsSelected);
            // Setting the parent back to true selects every child again, including the one picked
            // on its own.
            entry.IsSelected = true;
            Assert.True(entry.Children.All(child => child.IsSelected));
        }

        [Fact]
        public void TheListShowsChildrenUnderExpandedEntriesOnly()
        {
            PickListItemSelection expanded = new PickListItemSelection(SalesOrderLine(1m, 0m));
            PickListItemSelection collapsed = new PickListItemSelection(SalesOrderLine(1m, 0m));
            // Only the second entry is collapsed; both start expanded as built from a sales order
            // line.
            collapsed.IsExpanded = false;

            // BuildTree flattens the entries in order, each expanded entry followed by its
            // children, so the collapsed entry contributes only itself.
            var list = PickListItemSelection.BuildTree(new List<PickListItemSelection> { expanded, collapsed });

            Assert.Equal(new[] { expanded, expanded.Children[0], expanded.Children[1], collapsed }, list);
        }
    }

    /// <summary>
    /// The report designs the invoice, manifest, pick list group and invoice query screens print.
    /// </summary>
    public class InvoiceReportDesignTests
    {
        /// <summary>The type of the member at path from type, the element type for a list.</summary>
        private static Type MemberType(Type type, string path)
        {
            // Each dotted segment must name a public property of the current type; a list property
            // hands its element type to the next segment, so "InvoiceLineList.KitList" on Invoice
            // goes to the element of InvoiceLineList and then to the element of KitList.
            foreach (string name in path.Split('.'))
            {
                PropertyInfo property = type.GetProperty(name);
                Assert.True(property != null, type.Name + " has no " + name);
                type = property.PropertyType;
                // Strings are IEnumerable too and must stay strings; any other list must be
                // generic with exactly one type argument, or Single throws.
                if (type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type))
                {
                    type = type.GetGenericArguments().Single();
                }
            }
            return type;
        }

        /// <summary>Every field of band resolves on recordType; each detail report on rootType by its path.</summary>
        private static void CheckFields(XtraReportBase band, Type rootType, Type recordType)
        {
            foreach (Band child in band.Bands)
            {
                DetailReportBand list = child as DetailReportBand;
                if (list != null)
                {
                    // A detail report's DataMember is a full path from the root record, such as
                    // "InvoiceLineList.KitList", so it resolves on rootType, and the detail
                    // report's own fields then resolve on the element type that path names.
                    CheckFields(list, rootType, MemberType(rootType, list.DataMember));
                    continue;
                }
                // Every other band's bindings resolve on the current record type; MemberType fails
                // the test on the first path that does not.
                foreach (XRBinding binding in child.Controls.SelectMany(control => control.DataBindings))
                {
                    MemberType(recordType, binding.DataMember);
                }
            }
        }

        [Fact]
        public void DesignsBindFieldsOfTheRecordsTheScreensPrint()
        {
            // Each design is paired with the record type its screen hands it, used both as the
            // root and as the type of the top-level fields.
            var designs = new Dictionary<XtraReport, Type>
            {
                { new InvoiceReport(), typeof(Invoice) },
                { new InvoiceWithKitReport(), typeof(Invoice) },
                { new PackingSlipReport(), typeof(Invoice) },
                { new PackingSlipWithKitReport(), typeof(Invoice) },
                { new ManifestPackingListReport(), typeof(Manifest) },
                { new ManifestBillOfLadingReport(), typeof(Manifest) },
                { new PickListGroupReport(), typeof(PickListGroup) },
                { new PickListGroupDetailReport(), typeof(PickListGroup) }
            };
            foreach (var design in designs)
            {
                CheckFields(design.Key, design.Value, design.Value);
            }

            // The kit variants list each line's components under the line.
            DetailReportBand lines = new InvoiceWithKitReport().Bands.OfType<DetailReportBand>().Single();
            Assert.Equal("InvoiceLineList.KitList", lines.Bands.OfType<DetailReportBand>().Single().DataMember);
        }

        [Fact]
        public void QueryReportListsTheColumnsOfTheGridTable()
        {
            DataTable table = new DataTable("ReportDataTable");
            table.Columns.Add("Invoice_InvoiceNumber").Caption = "Invoice No.";
            table.Columns.Add("Party_Name").Caption = "Customer";
            InvoiceReportReport report = new InvoiceReportReport { DataSource = table };

            // The document is built twice to show that a rebuild adds no columns: the detail band
            // must still hold exactly one bound control per table column.
            report.CreateDocument(false);
            report.CreateDocument(false);

            Band detail = report.Bands.OfType<DetailBand>().Single();
            Assert.Equal(new[] { "Invoice_InvoiceNumber", "Party_Name" }, detail.Controls.Select(control => control.DataBindings.Single().DataMember));
            // Header texts come from the column captions, not the column names.
            Assert.Contains("Customer", report.Bands.OfType<ReportHeaderBand>().Single().Controls.Select(control => control.Text));
        }
    }

    /// <summary>
    /// The sort options of the invoice report, which list Amount only where the user may see amounts.
    /// </summary>
    public class InvoiceReportSortOptionsTests
    {
        [Fact]
        public void AmountIsListedAsTheCurrentUserMaySeeAmounts()
        {
            // ShowAmount is static and shared, so the dictionaries are read again after each
            // switch.
            InvoiceDictionary.ShowAmount = false;
            Assert.DoesNotContain(InvoiceDictionary.InvoiceSortOptionsCustomerEnum.Amount, InvoiceDictionary.InvoiceSortOptionsCustomer.Keys);
            Assert.DoesNotContain(InvoiceDictionary.InvoiceSortOptionsDetailEnum.Amount, InvoiceDictionary.InvoiceSortOptionsDetail.Keys);

            InvoiceDictionary.ShowAmount = true;
            Assert.Contains(InvoiceDictionary.InvoiceSortOptionsCustomerEnum.Amount, InvoiceDictionary.InvoiceSortOptionsCustomer.Keys);
            Assert.Contains(InvoiceDictionary.InvoiceSortOptionsDetailEnum.Amount, InvoiceDictionary.InvoiceSortOptionsDetail.Keys);

            // Switching back removes Amount again, so the options follow the current flag rather
            // than the first value read.
            InvoiceDictionary.ShowAmount = false;
            Assert.DoesNotContain(InvoiceDictionary.InvoiceSortOptionsCustomerEnum.Amount, InvoiceDictionary.InvoiceSortOptionsCustomer.Keys);
        }
    }
}
