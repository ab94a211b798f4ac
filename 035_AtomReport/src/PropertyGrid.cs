/*
 * Builds a property editor for one report item, with a header row and then one row for each
 * editable property. Inspect reads the list of editable properties from the item's type and adds
 * margin properties when the item sits inside a flow element. It then creates an editor control
 * for each property based on its semantics string. Each control's Tag holds the item and the
 * property, and the control's change handler writes the new value back through the item's Set
 * method. The grid is rebuilt from scratch on every Inspect call, and the last constructed
 * instance is exposed through the static It field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Atom.Report
{
    /// <summary>
    /// Shows and updates the properties of the selected item. Buttons etc.
    /// are placed automatically
    /// </summary>
    class PropertyGrid : Grid
    {
        /// <summary>
        /// The item passed to the last Inspect call that was not null; the TLtoBR and table-name
        /// handlers use it.
        /// </summary>
        private RItem Item;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed grid.
        /// </summary>
        public static PropertyGrid It;
        /// <summary>
        /// Stored by the two-argument Inspect and written into the item's TLtoBR property on every
        /// later Inspect, including one-argument calls, until it is changed again.
        /// </summary>
        private bool miTLtoBR = true;
        /// <summary>
        /// Display labels for the CommonField choices. Each key's enum name is the value that is
        /// stored, and the text is what the combo box shows.
        /// </summary>
        private Dictionary<ECommonField, string> CommonFieldsDict = new Dictionary<ECommonField, string>();
        

        /// <summary>
        /// Constructs the property grid
        /// </summary>
        public PropertyGrid()
        {
            It = this;

            // Row 0 holds the title. Column 0 holds property labels because they get no column and
            // so default to 0. Column 2 holds editors and takes the remaining width.
            RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition());
            AddTitle();

            CommonFieldsDict.Add(ECommonField.PageNo, "Page number");
            CommonFieldsDict.Add(ECommonField.PrintedDate, "Printed date");
        }

        /// <summary>
        /// Adds the title frame at the top
        /// </summary>
        private void AddTitle()
        {
            var b = new Border
            {
                Background = Brushes.DarkSlateGray,
                Height = 18,
                Padding = new Thickness(4, 0, 4, 0),
            };
            b.Child = new TextBlock
            {
                Text = "Properties",
                Foreground = Brushes.White,
            };
            // Spans all three columns so the header covers the labels and the editors.
            SetColumnSpan(b, 3);
            Children.Add(b);
        }

        public void Inspect(RItem item, bool iTLtoBR)
        {
            miTLtoBR = iTLtoBR;
            Inspect(item);
        }

        /// <summary>
        /// Populates the property grid with the available properties of the given item
        /// </summary>
        public void Inspect(RItem item)
        {
            // Rebuilding removes every label and editor, so the title has to be re-added. A null
            // item leaves only the title and keeps the previous Item.
            Children.Clear();
            AddTitle();
            if (item == null) return;
            
            Item = item;
            // Reads a static field named AvailableProps from the item's runtime type, so every
            // inspected item type must declare one holding an EProp array.
            var availableProps = Item.GetType().GetField("AvailableProps").GetValue(null) as EProp[];
            // Sorts alphabetically by enum member name, so the row order follows the names and not
            // the enum's numeric values.
            var Props = availableProps.OrderBy(a => a.ToString()).ToArray();
            if (item.Report.ActiveSection != null)
            {
                // Finds the smallest flow element in the active section whose rectangle contains
                // this item, excluding the item itself. That element is the band the item belongs
                // to.
                var band = item.Report.ActiveSection.Items.OfType<FlowElementRItem>().Where(a => a.Rect.Contains(item.Rect) && a != item).OrderBy(a => a.Area).FirstOrDefault();
                if (band != null)
                {
                    var margins = new List<EProp> { EProp.LeftMargin, EProp.RightMargin, EProp.TopMargin, EProp.BottomMargin};
                    var props = Props.ToList();
                    // The four margin properties are appended after the sorted list, so they
                    // always appear as the last rows.
                    props.AddRange(margins);
                    Props = props.ToArray();
                }
            }

            for (int row = 0; row < Props.Length; row++)
            {
                 
                while (RowDefinitions.Count <= row+1) RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                var meta = RPropMetadata.Get(Props[row]);
                // The TLtoBR property gets no label, and its case below creates no control, so it
                // takes no visible row.
                if (meta.Name != "TLtoBR")
                {
                    var title = new Border()
                    {
                        BorderBrush = System.Windows.Media.Brushes.DarkGray,
                        BorderThickness = new Thickness(0, 0, 1, 1),
                        Background = System.Windows.Media.Brushes.White
                    };
                    title.Child = new TextBlock { Text = meta.Name, HorizontalAlignment = System.Windows.HorizontalAlignment.Right, Margin = new System.Windows.Thickness(0, 1, 4, 1) };
                    Grid.SetRow(title, row + 1);
                    Children.Add(title);
                }

                FrameworkElement control = null;
                // Without explicit semantics the CLR type name is used, so a plain double property
                // selects the Double case.
                var semantics = meta.Semantics ?? meta.Type.Name;
                var cb = item.Callback;
                switch (semantics)
                {
                    case "ImageFile":
                        {
                            var btn = new Button()
                            {
                                Content = "Pick Image",
                            };

                            // Handlers read the item and property from Tag at event time. Tag is
                            // assigned further down, after the switch.
                            btn.Click += (a, b) =>
                            {
                                var tag = (Tuple<RItem, EProp>)btn.Tag;
                                var dlg = new Microsoft.Win32.OpenFileDialog() { Filter = "Image files|*.png;*.jpg;*.bmp" };
                                if (dlg.ShowDialog() ?? false)
                                {
                                    using (var stream = new System.IO.MemoryStream())
                                    {
                                        using (var file = System.IO.File.OpenRead(dlg.FileName))
                                            file.CopyTo(stream);
                                        // The whole file is copied into memory and its bytes are
                                        // stored on the item.
                                        tag.Item1.Set(tag.Item2, stream.ToArray());
                                    }
                                }
                            };
                            control = btn;
                        }
                        break;

                    case "FontStyle":
                        {
                            var box = new ComboBox()
                            {
                                ItemsSource = new[] { FontStyles.Italic, FontStyles.Normal, FontStyles.Oblique },
                                SelectedItem = item.Get(meta.Prop),
                            };
                            box.SelectionChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)box.Tag; tag.Item1.Set(tag.Item2, box.SelectedItem); };
                            control = box;
                        }
                        break;

                    case "FontWeight":
                        {
                            var box = new ComboBox()
                            {
                                ItemsSource = new[] { FontWeights.Bold, FontWeights.Normal, FontWeights.Light },
                                SelectedItem = item.Get(meta.Prop),
                            };
                            box.SelectionChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)box.Tag; tag.Item1.Set(tag.Item2, box.SelectedItem); };
                            control = box;
                        }
                        break;

                    case "Font":
                        {
                            // Lists the source names of the installed system font families,
                            // sorted, so the stored value is a family name string.
                            var fonts = Fonts.SystemFontFamilies.Select(a => a.Source ).OrderBy(a => a).ToList();
                            var box = new ComboBox()
                            {
                                ItemsSource = fonts,
                                SelectedItem = item.Get(meta.Prop),
                            };
                            box.SelectionChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)box.Tag; tag.Item1.Set(tag.Item2, box.SelectedItem); };
                            control = box;
                        }
                        break;

                    case "String":
                        {
                            var tb = new TextBox()
                            {
                                Text = item.Get(meta.Prop).ToString(),
                                BorderBrush = System.Windows.Media.Brushes.DarkGray,
                                BorderThickness = new Thickness(0, 0, 0, 1),
                                TextWrapping = TextWrapping.Wrap,
                                Height = 60,
                                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                                IsUndoEnabled = false,
                            };
                            tb.TextChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)tb.Tag; tag.Item1.Set(tag.Item2, tb.Text); };
                            control = tb;
                        }
                        break;
                        
                    case "Double":
                        {
                            // Limits doubles to 0 through 100 in steps of 1.
                            var sc = new SpinControl() { Min = 0, Max = 100, IsLength = false, Step = 1, Value = Converter.Convert<double>(item.Get(meta.Prop)), HorizontalAlignment = HorizontalAlignment.Stretch };
                            sc.ValueChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)sc.Tag; tag.Item1.Set(tag.Item2, sc.Value); };
                            control = sc;
                        }
                        break;

                    case "Int32":
                        {
                            var sc = new SpinControl() { Min = 1, Max = 100, IsLength = false, Step = 1, Value = Converter.Convert<int>(item.Get(meta.Prop)), HorizontalAlignment = HorizontalAlignment.Stretch };
                            // Integers are limited to 1 through 100, and the spinner's value is
                            // converted to int before it is stored.
                            sc.ValueChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)sc.Tag; tag.Item1.Set(tag.Item2, Converter.Convert<int>(sc.Value)); };
                            control = sc;
                        }
                        break;

                    case "TLtoBR":
                        {
                            // Applies the stored flag directly and leaves control null, so no
                            // editor is added for this property.
                            Item.Set(Props[row], miTLtoBR);
                        }
                        break;

                    case "Color":
                        {
                            var bord = new Border
                            {
                                BorderThickness = new Thickness(1),
                                BorderBrush = Brushes.Black,
                                CornerRadius = new CornerRadius(2),
                            };
                            bord.Background = new SolidColorBrush((Color)item.Get(meta.Prop));
                            // Clicking opens the color chooser, starting from the color the swatch
                            // currently shows. The chosen color then updates both the swatch brush
                            // and the item property.
                            bord.MouseDown += (a, b) =>
                            {
                                var tag = (Tuple<RItem, EProp>)bord.Tag;

                                var color = (bord.Background as SolidColorBrush).Color;
                                var owner = UIExtensions.GetPossibleOwner();
                                color = WindowsFormsInterop.ChooseColor(owner, color, true);
                                bord.Background = new SolidColorBrush(color);
                                item.Set(meta.Prop, color);
                            };

                            control = bord;
                        }
                        break;


                    case "Enum":
                        {
                            var box = new ComboBox()
                            {
                                ItemsSource = Enum.GetValues(meta.Type),
                                SelectedItem = item.Get(meta.Prop),
                            };
                            box.SelectionChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)box.Tag; tag.Item1.Set(tag.Item2, box.SelectedItem); };

                            control = box;
                        }
                        break;
                        
                    case "FieldName":
                    case "TableName":
                    case "ImageName":
                    case "SubreportName":
                    case "CommonField":
                        {
                            IEnumerable<Tuple<string, string>> list=null;
                            var eNameKind = FieldTypeNames.ImageName;
                            // Picks the name kind whose member name matches the semantics text. If
                            // no member matches, TryParse writes the enum's default value, which
                            // replaces the ImageName initial value.
                            Enum.TryParse(semantics, out eNameKind);

                            switch (semantics)
                            {
                                case "FieldName":
                                    list = cb.FieldNames.Select(x => new Tuple<string, string>(x, cb.GetFriendlyName(x, eNameKind)));
                                    break;
                                case "TableName":
                                    list = cb.TableNames.Select(x => new Tuple<string, string>(x, cb.GetFriendlyName(x, eNameKind)));
                                    break;
                                case "SubreportName":
                                    list = cb.SubreportNames.Select(x => new Tuple<string, string>(x, cb.GetFriendlyName(x, eNameKind)));
                                    break;
                                case "CommonField":
                                    // Common fields use the fixed dictionary and not the callback,
                                    // so the stored value is the enum name, for example PageNo,
                                    // shown as Page number.
                                    list = CommonFieldsDict.Select(x => new Tuple<string, string>(x.Key.ToString(), x.Value));
                                    break;
                                default:
                                    // The ImageName semantics falls through to the default case
                                    // and uses the callback's image names.
                                    list = cb.ImageNames.Select(x => new Tuple<string, string>(x, cb.GetFriendlyName(x, eNameKind)));
                                    break;
                            }
                           

                            var box = new ComboBox()
                            {
                                ItemsSource = list.OrderBy(a => a).ToList(),
                                DisplayMemberPath = "Item2",
                                SelectedValuePath = "Item1",
                                SelectedValue = item.Get(meta.Prop),
                            };
                            // After storing the selection, a TableRItem being inspected also gets
                            // a modal column editor opened with the true flag. This happens for
                            // any of these name properties, not only TableName.
                            box.SelectionChanged += (a, b) => { var tag = (Tuple<RItem, EProp>)box.Tag; tag.Item1.Set(tag.Item2, box.SelectedValue); 
                                if(Item is TableRItem)
                                {
                                    var dialog = new ColumnListEditor((TableRItem)Item, true);
                                    dialog.ShowDialog();
                                }
                            };

                            control = box;
                        }
                        break;

                    case "ColumnSet":
                        {
                            var btn = new Button()
                            {
                                Content = "Pick Columns",
                            };

                            btn.Click += (a, b) =>
                            {
                                var tag = (Tuple<RItem, EProp>)btn.Tag;
                                // Casts the item to TableRItem, so ColumnSet should only be listed
                                // by table items. Unlike the other dialog, this one is given an
                                // owner window.
                                var dialog = new ColumnListEditor((TableRItem)item, false);
                                dialog.Owner = UIExtensions.GetPossibleOwner();
                                dialog.ShowDialog();
                            };
                            control = btn;
                        }
                        break;
                }

                if (control != null)
                {
                    // The Tag is assigned here, after the control is built, and the handlers above
                    // read it when they run. The control goes in row+1 to match its label and sit
                    // below the title.
                    control.Tag = Tuple.Create(Item, Props[row]);
                    Grid.SetRow(control, row + 1);
                    Grid.SetColumn(control, 2);
                    Children.Add(control);
                }
            }
        }
    }
}
