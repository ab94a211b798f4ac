/*
 * Builds the quote window's tree of operations and bill-of-material entries from the QuoteAssembly
 * records in _masterQuote, and loads a chosen child quote into the detail grid.
 * LoadQuoteTreeItemData empties a tree node and gives it two group nodes: one lists operation
 * assemblies and one lists the remaining assemblies, and each child node carries its QuoteAssembly
 * as Header. A bill-of-material entry that references another quote is filled by calling back into
 * LoadQuoteTreeItemData, so the tree recurses until IsQuoteTreeItemValidToLoad refuses. Headers
 * are drawn through DataTemplates built in code with FrameworkElementFactory, each a horizontal
 * panel holding an image and text blocks bound to the header object. OpenExistChildQuote sets
 * _childQuote and _pictureDetail, which LoadChildQuoteData then binds to the screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Lorrania.BusinessObjects;
using Lorrania.Client.Converter;
using Lorrania.Client.Util;
using Lorrania.Controls;
using Lorrania.Resources;
using Lorrania.Services.Maintenance.Service;

namespace Lorrania.Quoting
{
    /// <summary>
    /// Quote Form
    /// </summary>
    public partial class Quote : LorraniaWindowUserControl
    {
        /// <summary>
        /// Create quote quote header data template
        /// </summary>
        /// <returns></returns>
        private DataTemplate CreateQuoteHeaderDataTemplate()
        {
            // Template for the root quote node: the home image, then QuoteNumber, "[",
            // Item.PartNumber and "] ", bound against the node's Header object. With QuoteNumber
            // "Q10" and part "P-7" the row reads Q10 [ P-7 ], with a 2-pixel left margin before
            // each text block.
            DataTemplate returnValue = new DataTemplate();

            FrameworkElementFactory childStackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            // Element names live in each template's own name scope, so reusing "splHeader",
            // "imgHeader" and "tbkHeader" in every template does not clash.
            childStackPanel.Name = "splHeader";
            childStackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory childImage = new FrameworkElementFactory(typeof(LorraniaImage));
            childImage.Name = "imgHeader";
            Binding imageBinding = new Binding();
            // A Binding with a Source and no Path yields the source object itself, so the image
            // always shows the fixed _imageHome bitmap whatever the header holds.
            imageBinding.Source = _imageHome;
            childImage.SetValue(Image.SourceProperty, imageBinding);
            childStackPanel.AppendChild(childImage);

            FrameworkElementFactory childTextblock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextblock.Name = "tbkHeader";
            Binding textBlockBinding = new Binding("QuoteNumber");
            childTextblock.SetBinding(TextBlock.TextProperty, textBlockBinding);
            childTextblock.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextblock);

            FrameworkElementFactory childTextblock1 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextblock1.Name = "tbkHeader1";
            childTextblock1.SetValue(TextBlock.TextProperty, "[");
            childTextblock1.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextblock1);

            FrameworkElementFactory childTextblock2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextblock2.Name = "tbkHeader2";
            Binding textBlockBinding2 = new Binding("Item.PartNumber");
            childTextblock2.SetBinding(TextBlock.TextProperty, textBlockBinding2);
            childTextblock2.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextblock2);

            FrameworkElementFactory childTextblock3 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextblock3.Name = "tbkHeader3";
            childTextblock3.SetValue(TextBlock.TextProperty, "] ");
            childTextblock3.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextblock3);

            // VisualTree holds only the factory description; WPF builds a fresh panel from it for
            // every header that uses the template.
            returnValue.VisualTree = childStackPanel;

            return returnValue;
        }

        private DataTemplate CreateHeaderDataTemplate(BitmapImage headerImage, string bindingFieldName)
        {
            // Generic two-part header: the given bitmap followed by one text block bound to
            // bindingFieldName on the header object. The group nodes pass ".", which binds the
            // text to the header itself, their localized title string.
            DataTemplate returnValue = new DataTemplate();

            FrameworkElementFactory childStackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            childStackPanel.Name = "splHeader";
            childStackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory childImage = new FrameworkElementFactory(typeof(LorraniaImage));
            childImage.Name = "imgHeader";
            Binding imageBinding = new Binding();
            imageBinding.Source = headerImage;
            childImage.SetValue(Image.SourceProperty, imageBinding);
            childStackPanel.AppendChild(childImage);

            FrameworkElementFactory childTextblock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextblock.Name = "tbkHeader";
            Binding textBlockBinding = new Binding(bindingFieldName);
            childTextblock.SetBinding(TextBlock.TextProperty, textBlockBinding);
            childTextblock.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextblock);

            returnValue.VisualTree = childStackPanel;

            return returnValue;
        }

        private DataTemplate CreateItemHeaderDataTemplate(BitmapImage image, string bindingFieldName)
        {
            // Same layout as CreateHeaderDataTemplate: a fixed image followed by a text block
            // bound to bindingFieldName on the header object, with a 2-pixel left margin.
            DataTemplate returnValue = new DataTemplate();

            FrameworkElementFactory childStackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            childStackPanel.Name = "splHeader";
            childStackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory childImage = new FrameworkElementFactory(typeof(LorraniaImage));
            childImage.Name = "imgHeader";
            Binding imageBinding = new Binding();
            imageBinding.Source = image;
            childImage.SetValue(Image.SourceProperty, imageBinding);
            childStackPanel.AppendChild(childImage);

            FrameworkElementFactory childTextblock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextblock.Name = "tbkHeader";
            Binding textBlockBinding = new Binding(bindingFieldName);
            childTextblock.SetBinding(TextBlock.TextProperty, textBlockBinding);
            childTextblock.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextblock);

            returnValue.VisualTree = childStackPanel;

            return returnValue;
        }

        /// <summary>
        /// Load quote tree view item
        /// </summary>
        /// <param name="quoteTreeViewItem"></param>
        /// <param name="loadQuoteAssembly"></param>
        /// <param name="expand"></param>
        private void LoadQuoteTreeItemData(TreeViewItem quoteTreeViewItem, QuoteAssembly loadQuoteAssembly, bool expand)
        {
            // Emptying the node first drops any group nodes from a previous load, so the two calls
            // below always build fresh groups, operations first and bill of material second. A
            // loadQuoteAssembly of null lists the top-level assemblies with no parent; otherwise
            // the children of that assembly are listed.
            quoteTreeViewItem.Items.Clear();

            LoadOperationItemData(quoteTreeViewItem, loadQuoteAssembly, expand);

            LoadBillOfMaterialItemData(quoteTreeViewItem, loadQuoteAssembly, expand);
        }

        /// <summary>
        /// Load operation item data
        /// </summary>
        /// <param name="quoteTreeViewItem"></param>
        private void LoadOperationItemData(TreeViewItem quoteTreeViewItem, QuoteAssembly loadQuoteAssembly, bool expand)
        {
            // Finds or creates the operation group under quoteTreeViewItem, empties it, then adds
            // one child per operation assembly, sorted by SequenceNumber. IsProcessing is raised
            // for the duration and set back to false at the end.
            IsProcessing = true;

            // The localized title is both the group's header text and the key used to find an
            // existing group among the node's children.
            string operationTreeViewItemHeaderName = LorraniaGUILanguage.GetGUIText(
                "Quote",
                "OperationTreeViewItemHeader");

            TreeViewItem operationTreeViewItem = null;

            int numberOfQuoteTreeViewItems = quoteTreeViewItem.Items.Count;

            // Group nodes carry a plain string Header, while assembly nodes carry a QuoteAssembly.
            // The type check plus text match therefore picks only the group. The cast expects
            // every child of the quote node to be a TreeViewItem.
            for (int quoteTreeViewItemIndex = 0; quoteTreeViewItemIndex < numberOfQuoteTreeViewItems; quoteTreeViewItemIndex++)
            {
                TreeViewItem childTreeViewItem =
                    (TreeViewItem)quoteTreeViewItem.Items[quoteTreeViewItemIndex];

                // GetType is called on Header directly, so every child here is expected to have a
                // non-null Header.
                Type childHeaderType = childTreeViewItem.Header.GetType();
                if (childHeaderType == typeof(string) &&
                    childTreeViewItem.Header.ToString() == operationTreeViewItemHeaderName)
                {
                    operationTreeViewItem = childTreeViewItem;
                    break;
                }
            }

            // A new group is created only when none matched. An existing group keeps its expansion
            // state and template, and only its children are rebuilt below.
            if (operationTreeViewItem == null)
            {
                operationTreeViewItem = new TreeViewItem();
                operationTreeViewItem.IsExpanded = expand;

                operationTreeViewItem.HeaderTemplate = CreateOperationHeaderDataTemplate();
                operationTreeViewItem.Header = operationTreeViewItemHeaderName;

                quoteTreeViewItem.Items.Add(operationTreeViewItem);
            }

            // Removes the previous operation nodes so that repeated loads do not duplicate them.
            operationTreeViewItem.Items.Clear();

            List<QuoteAssembly> quoteAssemblyList = null;

            // Operations are the assemblies flagged IsQuoteAssemblyOperation whose parent key
            // matches, compared with loadQuoteAssembly.Id or with null for the top level. For
            // example, ids 5 and 6 under parent 3 with SequenceNumber 20 and 10 are listed as 6
            // then 5.
            if (loadQuoteAssembly != null)
            {
                quoteAssemblyList = _masterQuote.QuoteAssemblyList
                    .Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == loadQuoteAssembly.Id
                        && quoteAssembly1.IsQuoteAssemblyOperation).OrderBy(quoteAssembly1 => quoteAssembly1.SequenceNumber).ToList();
            }
            else
            {
                quoteAssemblyList = _masterQuote.QuoteAssemblyList
                    .Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == null
                        && quoteAssembly1.IsQuoteAssemblyOperation).OrderBy(quoteAssembly1 => quoteAssembly1.SequenceNumber).ToList();
            }

            int numberOfOperations = quoteAssemblyList.Count;

            for (int loadQuoteAssemblyIndex = 0; loadQuoteAssemblyIndex < numberOfOperations; loadQuoteAssemblyIndex++)
            {
                QuoteAssembly quoteAssembly = quoteAssemblyList[loadQuoteAssemblyIndex];

                // Each operation node gets its own template instance and takes the QuoteAssembly
                // as Header, so the template's bindings resolve against that assembly.
                TreeViewItem childTreeViewItem = new TreeViewItem();
                childTreeViewItem.IsExpanded = expand;
                childTreeViewItem.HeaderTemplate = CreateOperationItemHeaderDataTemplate();
                childTreeViewItem.Header = quoteAssembly;

                operationTreeViewItem.Items.Add(childTreeViewItem);
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Create operation header data template
        /// </summary>
        /// <returns></returns>
        private DataTemplate CreateOperationHeaderDataTemplate()
        {
            // "." binds the text to the header itself, which for this group is the localized
            // operation title string.
            return CreateHeaderDataTemplate(_imageOperationHeader, ".");
        }

        /// <summary>
        /// Create operation item header data template
        /// </summary>
        /// <returns></returns>
        private DataTemplate CreateOperationItemHeaderDataTemplate()
        {
            // Operation row layout: the operation image, "[", SequenceNumber, "] ", then
            // Operation.Name, all read from the QuoteAssembly header.
            DataTemplate returnValue = new DataTemplate();

            FrameworkElementFactory childStackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            childStackPanel.Name = "splHeader";
            childStackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory childImage = new FrameworkElementFactory(typeof(LorraniaImage));
            childImage.Name = "imgHeader";
            Binding imageBinding = new Binding();
            imageBinding.Source = _imageOperationItem;
            childImage.SetValue(Image.SourceProperty, imageBinding);
            childStackPanel.AppendChild(childImage);

            FrameworkElementFactory childTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextBlock.Name = "tbkHeader1";
            childTextBlock.SetValue(TextBlock.TextProperty, "[");
            childTextBlock.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextBlock);

            FrameworkElementFactory childTextBlock1 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextBlock1.Name = "tbkHeader2";
            Binding textBlockBinding = new Binding("SequenceNumber");
            // The raw SequenceNumber goes through SequenceNumberConverter before it is shown
            // between the brackets.
            textBlockBinding.Converter = new SequenceNumberConverter();
            childTextBlock1.SetBinding(TextBlock.TextProperty, textBlockBinding);
            childTextBlock1.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextBlock1);

            FrameworkElementFactory childTextBlock2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextBlock2.Name = "tbkHeader3";
            childTextBlock2.SetValue(TextBlock.TextProperty, "] ");
            childTextBlock2.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextBlock2);

            FrameworkElementFactory childTextBlock3 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
            childTextBlock3.Name = "tbkHeader4";
            Binding textBlockBinding1 = new Binding("Operation.Name");
            childTextBlock3.SetBinding(TextBlock.TextProperty, textBlockBinding1);
            childTextBlock3.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
            childStackPanel.AppendChild(childTextBlock3);

            returnValue.VisualTree = childStackPanel;

            return returnValue;
        }

        /// <summary>
        /// Load bill of material item data
        /// </summary>
        /// <param name="quoteTreeViewItem"></param>
        private void LoadBillOfMaterialItemData(TreeViewItem quoteTreeViewItem, QuoteAssembly loadQuoteAssembly, bool expand)
        {
            // Mirrors LoadOperationItemData for the non-operation assemblies. It also classifies
            // each assembly to pick its header template, and recurses into assemblies that
            // reference a quote.
            IsProcessing = true;

            // This title comes from the "Common" section rather than "Quote", and it again doubles
            // as the lookup key for the group node.
            string billOfMaterialTreeViewItemHeaderName = LorraniaGUILanguage.GetGUIText(
                "Common",
                "BillOfMaterial");

            TreeViewItem billOfMaterialTreeViewItem = null;

            int numberOfQuoteTreeViewItems = quoteTreeViewItem.Items.Count;

            // When called from LoadQuoteTreeItemData, the operation group has just been added, so
            // this scan sees that group and compares it by title as well.
            for (int quoteTreeViewItemIndex = 0; quoteTreeViewItemIndex < numberOfQuoteTreeViewItems; quoteTreeViewItemIndex++)
            {
                TreeViewItem childTreeViewItem =
                    (TreeViewItem)quoteTreeViewItem.Items[quoteTreeViewItemIndex];

                Type childHeaderType = childTreeViewItem.Header.GetType();
                if (childHeaderType == typeof(string) &&
                    childTreeViewItem.Header.ToString() == billOfMaterialTreeViewItemHeaderName)
                {
                    billOfMaterialTreeViewItem = childTreeViewItem;
                    break;
                }
            }

            if (billOfMaterialTreeViewItem == null)
            {
                billOfMaterialTreeViewItem = new TreeViewItem();
                billOfMaterialTreeViewItem.IsExpanded = expand;

                billOfMaterialTreeViewItem.HeaderTemplate = CreateBillOfMaterialHeaderDataTemplate();
                billOfMaterialTreeViewItem.Header = billOfMaterialTreeViewItemHeaderName;

                quoteTreeViewItem.Items.Add(billOfMaterialTreeViewItem);
            }

            billOfMaterialTreeViewItem.Items.Clear();

            List<QuoteAssembly> quoteAssemblyList = null;

            if (loadQuoteAssembly != null)
            {
                // The later OrderBy replaces the earlier one as the primary key, so rows sort by
                // Number. LINQ ordering is stable, so rows with equal Number keep their
                // SequenceNumber order. Numbers 2,1,1 with SequenceNumbers 10,30,20 come out as
                // (1,20), (1,30), (2,10).
                quoteAssemblyList = _masterQuote.QuoteAssemblyList
                    .Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == loadQuoteAssembly.Id
                        && !quoteAssembly1.IsQuoteAssemblyOperation).OrderBy(quoteAssembly1 => quoteAssembly1.SequenceNumber).OrderBy(quoteAssembly1 => quoteAssembly1.Number).ToList();
            }
            else
            {
                quoteAssemblyList = _masterQuote.QuoteAssemblyList
                    .Where(quoteAssembly1 => quoteAssembly1.ParentQuoteAssemblyFK == null
                        && !quoteAssembly1.IsQuoteAssemblyOperation).OrderBy(quoteAssembly1 => quoteAssembly1.SequenceNumber).OrderBy(quoteAssembly1 => quoteAssembly1.Number).ToList();
            }

            int numberOfBoMs = quoteAssemblyList.Count;

            for (int loadQuoteAssemblyIndex = 0; loadQuoteAssemblyIndex < numberOfBoMs; loadQuoteAssemblyIndex++)
            {
                QuoteAssembly quoteAssembly = quoteAssemblyList[loadQuoteAssemblyIndex];

                TreeViewItem childTreeViewItem = new TreeViewItem();
                childTreeViewItem.IsExpanded = expand;

                Lorrania.BusinessObjects.Quote quote = quoteAssembly.ItemQuote;
                Item item = quoteAssembly.Item;
                // Kind code for the header template. It is -1 when neither ItemQuote nor Item is
                // set, and 0 when the assembly references a quote; that case is checked first, so
                // it wins over Item. It is 2 when the item's ItemType code is "007", and 1 for any
                // other item.
                int typeOfQuoteAssembly = -1;

                if (quote != null)
                {
                    typeOfQuoteAssembly = 0;
                }
                else if (item != null)
                {
                    ItemType itemType = item.ItemType;
                    if (itemType != null && itemType.Code == "007")
                    {
                        typeOfQuoteAssembly = 2;
                    }
                    else
                    {
                        typeOfQuoteAssembly = 1;
                    }
                }

                // The owning quote node is handed to the template, which passes it to
                // SequenceNumberToOperationNameConverter as ConverterParameter.
                childTreeViewItem.HeaderTemplate = CreateBillOfMaterialItemHeaderDataTemplate(typeOfQuoteAssembly, quoteTreeViewItem);
                childTreeViewItem.Header = quoteAssembly;

                // The child must be attached before the depth check, because
                // IsQuoteTreeItemValidToLoad walks upward from it through Parent.
                billOfMaterialTreeViewItem.Items.Add(childTreeViewItem);

                // Only quote-referencing entries recurse. LoadQuoteTreeItemData then gives this
                // child its own operation and bill-of-material groups listing the children of this
                // assembly, and the depth check stops the recursion when the same quote keeps
                // reappearing higher up.
                if (typeOfQuoteAssembly == 0 && IsQuoteTreeItemValidToLoad(childTreeViewItem, quote))
                {
                    LoadQuoteTreeItemData(childTreeViewItem, quoteAssembly, expand);
                }
            }

            IsProcessing = false;
        }

        /// <summary>
        /// Create bill of material header data template
        /// </summary>
        /// <returns></returns>
        private DataTemplate CreateBillOfMaterialHeaderDataTemplate()
        {
            // Same "." pattern as the operation group: the text shows the localized
            // bill-of-material title held in Header.
            return CreateHeaderDataTemplate(_imageBillOfMaterialHeader, ".");
        }

        /// <summary>
        /// Create bill of material item header data template
        /// </summary>
        /// <returns></returns>
        private DataTemplate CreateBillOfMaterialItemHeaderDataTemplate(int type, TreeViewItem quoteTreeViewItem)
        {
            // Builds one row per kind. Kind 0 shows the quote image, then [Quote.QuoteNumber],
            // Quote.Item.PartNumberExtend, " / ", [QuantityRequired] and the operation text. Every
            // other kind shows an item image, then Item.PartNumberExtend, " / ",
            // [QuoteAssemblyQuantityRequired] and the operation text.
            DataTemplate returnValue = new DataTemplate();

            FrameworkElementFactory childStackPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
            childStackPanel.Name = "splHeader";
            childStackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            if (type == 0)
            {
                FrameworkElementFactory childImage = new FrameworkElementFactory(typeof(LorraniaImage));
                childImage.Name = "imgHeader";
                Binding imageBinding = new Binding();
                imageBinding.Source = _imageBillOfMaterialItemQuote;
                childImage.SetValue(Image.SourceProperty, imageBinding);
                childStackPanel.AppendChild(childImage);

                FrameworkElementFactory childTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock.Name = "tbkHeader1";
                childTextBlock.SetValue(TextBlock.TextProperty, "[");
                childTextBlock.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock);

                FrameworkElementFactory childTextBlock1 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock1.Name = "tbkHeader2";
                // Kind-0 rows read the quote number and part through the Quote property path of
                // the header assembly, rather than through Item as the other kinds do.
                Binding textBlockBinding = new Binding("Quote.QuoteNumber");
                childTextBlock1.SetBinding(TextBlock.TextProperty, textBlockBinding);
                childTextBlock1.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock1);

                FrameworkElementFactory childTextBlock2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock2.Name = "tbkHeader3";
                childTextBlock2.SetValue(TextBlock.TextProperty, "] ");
                childTextBlock2.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock2);

                FrameworkElementFactory childTextBlock3 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock3.Name = "tbkHeader4";
                Binding textBlockBinding1 = new Binding("Quote.Item.PartNumberExtend");
                childTextBlock3.SetBinding(TextBlock.TextProperty, textBlockBinding1);
                childTextBlock3.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock3);

                FrameworkElementFactory childTextBlock4 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock4.Name = "tbkHeader5";
                childTextBlock4.SetValue(TextBlock.TextProperty, " / ");
                childTextBlock4.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock4);

                FrameworkElementFactory childTextBlock5 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock5.Name = "tbkHeader6";
                childTextBlock5.SetValue(TextBlock.TextProperty, "[");
                childTextBlock5.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock5);

                FrameworkElementFactory childTextBlock6 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock6.Name = "tbkHeader7";
                Binding textBlockBinding2 = new Binding("QuantityRequired");
                childTextBlock6.SetBinding(TextBlock.TextProperty, textBlockBinding2);
                childTextBlock6.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock6);

                FrameworkElementFactory childTextBlock7 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock7.Name = "tbkHeader8";
                childTextBlock7.SetValue(TextBlock.TextProperty, "] ");
                childTextBlock7.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock7);

                FrameworkElementFactory childTextBlock8 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
                childTextBlock8.Name = "tbkHeader9";
                Binding textBlockBinding3 = new Binding("SequenceNumber");
                textBlockBinding3.Converter = new SequenceNumberToOperationNameConverter();
                // The converter gets the SequenceNumber as its value and the owning quote node as
                // its parameter.
                textBlockBinding3.ConverterParameter = quoteTreeViewItem;
                childTextBlock8.SetBinding(TextBlock.TextProperty, textBlockBinding3);
                childTextBlock8.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
                childStackPanel.AppendChild(childTextBlock8);
            }
            else
			{
				FrameworkElementFactory childImage = new FrameworkElementFactory(typeof(LorraniaImage));
				childImage.Name = "imgHeader";
			    Binding imageBinding = new Binding();
			    // Kind 2 gets the tooling image, while kinds 1 and -1 both fall back to the plain
			    // item image. For -1 the Item-based text bindings find no Item and show empty
			    // text.
			    if (type == 2)
			    {   // Tooling
			        imageBinding.Source = _imageBillOfMaterialItemTooling;
			    }
			    else
			    {
                    imageBinding.Source = _imageBillOfMaterialItem;
                }
				childImage.SetValue(Image.SourceProperty, imageBinding);
				childStackPanel.AppendChild(childImage);

				FrameworkElementFactory childTextBlock = new FrameworkElementFactory(typeof(LorraniaTextBlock));
				childTextBlock.Name = "tbkHeader1";
				Binding textBlockBinding = new Binding("Item.PartNumberExtend");
				childTextBlock.SetBinding(TextBlock.TextProperty, textBlockBinding);
				childTextBlock.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
				childStackPanel.AppendChild(childTextBlock);

				FrameworkElementFactory childTextBlock1 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
				childTextBlock1.Name = "tbkHeader2";
				childTextBlock1.SetValue(TextBlock.TextProperty, " / ");
				childTextBlock1.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
				childStackPanel.AppendChild(childTextBlock1);

				FrameworkElementFactory childTextBlock2 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
				childTextBlock2.Name = "tbkHeader3";
				childTextBlock2.SetValue(TextBlock.TextProperty, "[");
				childTextBlock2.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
				childStackPanel.AppendChild(childTextBlock2);

                FrameworkElementFactory childTextBlock3 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
				childTextBlock3.Name = "tbkHeader4";
				// Non-quote rows show QuoteAssemblyQuantityRequired inside the brackets, where
				// kind-0 rows use QuantityRequired.
				Binding textBlockBinding1 = new Binding("QuoteAssemblyQuantityRequired");
				childTextBlock3.SetBinding(TextBlock.TextProperty, textBlockBinding1);
				childTextBlock3.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
				childStackPanel.AppendChild(childTextBlock3);

				FrameworkElementFactory childTextBlock4 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
				childTextBlock4.Name = "tbkHeader5";
				childTextBlock4.SetValue(TextBlock.TextProperty, "] ");
				childTextBlock4.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
				childStackPanel.AppendChild(childTextBlock4);

				FrameworkElementFactory childTextBlock5 = new FrameworkElementFactory(typeof(LorraniaTextBlock));
				childTextBlock5.Name = "tbkHeader6";
				Binding textBlockBinding2 = new Binding("SequenceNumber");
				textBlockBinding2.Converter = new SequenceNumberToOperationNameConverter();
				textBlockBinding2.ConverterParameter = quoteTreeViewItem;
				childTextBlock5.SetBinding(TextBlock.TextProperty, textBlockBinding2);
				childTextBlock5.SetValue(TextBlock.MarginProperty, new Thickness(2, 0, 0, 0));
				childStackPanel.AppendChild(childTextBlock5);
            }

			returnValue.VisualTree = childStackPanel;

			return returnValue;
		}

		/// <summary>
		/// Check whether the quote tree item may be loaded without nesting too deep
		/// </summary>
		/// <param name="quoteTreeViewItem"></param>
		/// <param name="loadQuote"></param>
		/// <returns></returns>
		private bool IsQuoteTreeItemValidToLoad(TreeViewItem quoteTreeViewItem, Lorrania.BusinessObjects.Quote loadQuote)
		{
			// Starts the count at 1 for the node itself, then climbs two levels per pass: from an
			// entry to its bill-of-material group, and from there to the node that owns the group.
			// Each owner whose header is a non-operation QuoteAssembly with ItemQuote.Id equal to
			// loadQuote.Id, or a Quote with that Id, adds one.
			int numberOfValidItems = 1;

			TreeViewItem findTreeViewItem = quoteTreeViewItem;
			do
			{
                // The Parent of a TreeViewItem added straight to Items is the containing
                // TreeViewItem. A null at either step means the top of the tree was reached and
                // ends the loop.
                findTreeViewItem = findTreeViewItem.Parent as TreeViewItem;
                if (findTreeViewItem != null)
				{
                	findTreeViewItem = findTreeViewItem.Parent as TreeViewItem;
                	if (findTreeViewItem != null)
					{
						Type headerType = findTreeViewItem.Header.GetType();
						if (headerType == typeof(QuoteAssembly))
						{
							QuoteAssembly header = findTreeViewItem.Header as QuoteAssembly;
							if (header != null &&
								!header.IsQuoteAssemblyOperation &&
								header.ItemQuote.Id == loadQuote.Id)
							{
								numberOfValidItems++;
							}
						}
						else if (headerType == typeof(Lorrania.BusinessObjects.Quote))
						{
							Lorrania.BusinessObjects.Quote header = findTreeViewItem.Header as Lorrania.BusinessObjects.Quote;
							if (header != null &&
								header.Id == loadQuote.Id)
							{
								numberOfValidItems++;
							}
						}
					}
				}
			} while (findTreeViewItem != null && numberOfValidItems < 5);

			// The loop stops at the tree root or when the count reaches 5, so loading is refused
			// once four owners above already show the same quote. An entry under three such owners
			// ends with count 4 and loads; a fourth owner makes the count 5 and it does not.
			return numberOfValidItems < 5;
		}

		/// <summary>
		/// Open existing child quote
		/// </summary>
        	private void OpenExistChildQuote(Lorrania.BusinessObjects.Quote existQuote)
        	{
			// Handle load child quote
			if (existQuote != null)
			{
				// The quote is fetched by Id through _quoteManager, and that result is what the
				// grid binds to. All three branches settle _childQuote, _pictureDetail and the
				// thumbnail before LoadChildQuoteData, SetControlsStatus and SetMainButtonsStatus
				// run, since those calls read that state.
				_childQuote = _quoteManager.FindById(existQuote.Id);

				// Handle load picture
				if (_childQuote != null &&
					_childQuote.Item.PictureFK != null)
				{
					// The thumbnail comes from the Photo bytes of the picture record. When the
					// item has no PictureFK, or no record is found, the thumbnail is cleared so
					// that no earlier picture stays on screen.
					_pictureDetail = _pictureManager.FindById((int)_childQuote.Item.PictureFK);
					if (_pictureDetail != null)
					{
						thumbnailImage.Source = Util.GetImageFromBinary(_pictureDetail.Photo);
					}
					else
					{
						thumbnailImage.Source = null;
					}
				}
				else
				{
					_pictureDetail = null;
					thumbnailImage.Source = null;
				}
			}
			else
			{
				// A null argument resets the quote, the picture and the thumbnail together, so the
				// calls that follow show an empty screen.
				_childQuote = null;
				_pictureDetail = null;
				thumbnailImage.Source = null;
			}

			// Handle controls data
			LoadChildQuoteData();

			// Handle screen status
			SetControlsStatus();

			// Handle main buttons
			SetMainButtonsStatus();
		}

		/// <summary>
		/// Load child quote data to screen controls
		/// </summary>
        	private void LoadChildQuoteData()
        	{
            		// IsProcessing is raised for the duration of the rebinding and set back to
            		// false afterwards.
            		IsProcessing = true;
            
            		// Handle release binding
            		itemDetailsInformationGrid.DataContext = null;

            		// Handle selected quote by user
            		if (_childQuote != null)
            		{
				// The DataContext was nulled just before, so a null _childQuote leaves the grid
				// unbound instead of still showing the previous quote. Otherwise every binding in
				// the grid now resolves against the child quote.
				itemDetailsInformationGrid.DataContext = _childQuote;
			}

			// Handle set BindingSource
			SetChildQuoteBinding();

			// SetChildQuoteBinding has already run at this point, after the grid's DataContext was
			// settled.
			IsProcessing = false;
		}
	}
}
