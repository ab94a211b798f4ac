/*
 * Extends the WPF ComboBox with three dependency properties and a rebuilt drop-down button. When
 * ShowEraser is true, OnApplyTemplate walks the applied template's visual tree to find the
 * drop-down ToggleButton. It replaces that button's template with a grid holding a clickable
 * eraser image and a down-arrow image, and clicking the eraser clears SelectedItem. Changes to
 * ShowEraser, AllowNull and IsEnabled all lead to ApplyTemplate. Return becomes a focus move when
 * EnterKeyBehavior is NextControl, and helper methods select an entry by business-entity Id or by
 * item, or sort the default view of ItemsSource.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using System;
using Lorrania.BusinessObjects;
using agi = CysaVio;

namespace Lorrania.Controls
{
    /// <summary>
    /// Its extra settings are dependency properties, so styles and bindings can set them; the
    /// eraser and arrow are built in code against whatever template the ComboBox has applied.
    /// </summary>
    public class LorraniaComboBox : ComboBox
    {
        #region dependency property
        /// <summary>
        ///     EnterKeyBehavior dependency property
        /// </summary>
        public static readonly DependencyProperty EnterKeyBehaviorProperty =
            DependencyProperty.Register("EnterKeyBehavior", typeof(EnterKeyBehavior), typeof(LorraniaComboBox), new FrameworkPropertyMetadata(EnterKeyBehavior.Default,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnEnterKeyBehaviorChanged)));

        /// <summary>
        /// Defaults to false, so the drop-down button keeps its stock template unless the eraser is
        /// turned on; binding two-way by default means a bound source sees values set on the
        /// control.
        /// </summary>
        public static readonly DependencyProperty ShowEraserProperty =
            DependencyProperty.Register("ShowEraser", typeof(bool), typeof(LorraniaComboBox), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnShowEraserChanged)));

        /// <summary>
        /// Defaults to true; a change only leads to a call to ApplyTemplate through
        /// OnAllowNullChanged.
        /// </summary>
        public static readonly DependencyProperty AllowNullProperty =
            DependencyProperty.Register("AllowNull", typeof(bool), typeof(LorraniaComboBox), new FrameworkPropertyMetadata(true,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnAllowNullChanged)));
        #endregion

        protected bool isNavKeyPressed;


        /// <summary>
        /// ctor
        /// </summary>
        public LorraniaComboBox()
            : base()
        {
            // Values set here are local values, which outrank style setters, so the control sizes
            // to its content at the top-left of its slot unless an instance sets these itself.
            VerticalAlignment = VerticalAlignment.Top;
            HorizontalAlignment = HorizontalAlignment.Left;
            // Enabling or disabling the control goes through the same ApplyTemplate path as the
            // ShowEraser and AllowNull callbacks.
            this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(LorraniaComboBox_IsEnabledChanged);
        }

        void LorraniaComboBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // ApplyTemplate builds the visual tree if it does not exist yet, and OnApplyTemplate,
            // which installs the eraser, runs when that happens.
            this.ApplyTemplate();
        }

        private void ReapplyTemplate()
        {
            ControlTemplate template = Template;
            if (template != null && VisualTreeHelper.GetChildrenCount(this) > 0)
            {
                SetCurrentValue(TemplateProperty, null);
                SetCurrentValue(TemplateProperty, template);
            }
            ApplyTemplate();
        }

        /// <summary>
        /// Read by OnPreviewKeyDown: only NextControl changes key handling, and Default leaves
        /// Return to the base ComboBox.
        /// </summary>
        public EnterKeyBehavior EnterKeyBehavior
        {
            get { return (EnterKeyBehavior)GetValue(EnterKeyBehaviorProperty); }
            set { SetValue(EnterKeyBehaviorProperty, value); }
        }

        private static void OnEnterKeyBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        ///     ShowEraser dependency property
        /// </summary>
        public bool ShowEraser
        {
            get { return (bool)GetValue(ShowEraserProperty); }
            set { SetValue(ShowEraserProperty, value); }
        }
        private static void OnShowEraserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The static callback receives the owner as a DependencyObject; the as-cast skips any
            // owner that is not this control before its template is applied again.
            LorraniaComboBox a = d as LorraniaComboBox;
            if (a != null)
            {
                a.ReapplyTemplate();
            }
        }

        /// <summary>
        ///     AllowNull dependency property
        /// </summary>
        public bool AllowNull
        {
            get { return (bool)GetValue(AllowNullProperty); }
            set { SetValue(AllowNullProperty, value); }
        }
        private static void OnAllowNullChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same pattern as OnShowEraserChanged: cast the owner, then ask it to apply its
            // template.
            LorraniaComboBox a = d as LorraniaComboBox;
            if (a != null)
            {
                a.ApplyTemplate();
            }
        }

        /// <summary>
        /// Does nothing beyond the base unless ShowEraser is true. Otherwise it finds the drop-down
        /// ToggleButton by its position in the template's visual tree and swaps its ControlTemplate
        /// for one built in code. Three tree shapes are recognized: a root Grid whose first child
        /// is a Border wrapping a Grid, a root Grid without that Border, and a root Border wrapping
        /// a Grid. Any other shape leaves the button untouched.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Lets ComboBox set up its own template parts before the drop-down button's template
            // is replaced below.
            base.OnApplyTemplate();

            // Because of this early return, ShowEraser is true for the rest of the method, so the
            // eraser column below is always built when this code runs.
            if (!ShowEraser)
            {
                return;
            }

            // One brush serves the arrow cell in all three branches: it runs vertically from top
            // (0,0) to bottom (0,1), and its two stops at offset 0.5 make the color change sharply
            // at mid-height instead of blending.
            LinearGradientBrush brush = new LinearGradientBrush();
            brush.StartPoint = new System.Windows.Point(0, 0);
            brush.EndPoint = new System.Windows.Point(0, 1);
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 243, 243, 243), 0));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 235, 235, 235), .5));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 221, 221, 221), .5));
            brush.GradientStops.Add(new GradientStop(Color.FromArgb(255, 205, 205, 205), 1));

            // Index of the ToggleButton among a grid's children; the right value depends on both
            // the tree shape and IsEditable, and it stays -1 until a shape is matched.
            int btnIndex = -1;
            // Child 0 of the control is the root of its applied template, and the type of that
            // root decides which branch runs.
            Grid rootGrid = VisualTreeHelper.GetChild(this, 0) as Grid;
            if (null != rootGrid)
            {
                // First shape: the root Grid's first child is a Border whose Child is the Grid
                // that holds the button.
                Border border = rootGrid.Children[0] as Border;
                if (border != null)
                {
                    rootGrid = border.Child as Grid;
                    if (null != rootGrid)
                    {
                        // In this shape the button is child 1 when editable and child 2 otherwise;
                        // the Children indexer needs at least that many children.
                        if (IsEditable)
                        {
                            btnIndex = 1;
                        }
                        else
                        {
                            btnIndex = 2;
                        }

                        // The as-cast yields null, and the template is left unchanged, when the
                        // child at that index is not a ToggleButton.
                        ToggleButton dropDownButton = rootGrid.Children[btnIndex] as ToggleButton;
                        if (dropDownButton != null)
                        {
                            // The replacement is built with FrameworkElementFactory, so each use
                            // of the template creates a fresh tree; in this shape its root is a
                            // plain stretching Grid with no border.
                            ControlTemplate template = new ControlTemplate(typeof(ToggleButton));
                            FrameworkElementFactory newroot = new FrameworkElementFactory(typeof(Grid));
                            newroot.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                            newroot.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);
                            FrameworkElementFactory containerGrid = new FrameworkElementFactory(typeof(Grid));
                            containerGrid.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                            containerGrid.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);

                            // The container gets one star row and a star first column, which takes
                            // whatever width the fixed columns leave over.
                            FrameworkElementFactory mainRowDefinition = new FrameworkElementFactory(typeof(RowDefinition));
                            mainRowDefinition.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));
                            containerGrid.AppendChild(mainRowDefinition);
                            FrameworkElementFactory mainColumnDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                            mainColumnDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Star));
                            containerGrid.AppendChild(mainColumnDefinition);

                            // colIndex tracks the column of the next element: with the eraser it
                            // goes from 0 to 1 for the eraser and from 1 to 2 for the arrow,
                            // giving columns star, 14, 14. Column definitions are appended in that
                            // same order, so the indices line up with them.
                            int colIndex = 0;
                            if (ShowEraser)
                            {
                                colIndex += 1;
                                FrameworkElementFactory colDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                                colDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(14));
                                containerGrid.AppendChild(colDefinition);

                                // The eraser is a faded 10×10 image centered in its 14-pixel
                                // column, with a hand cursor to show it can be clicked.
                                FrameworkElementFactory eraserButton = new FrameworkElementFactory(typeof(LorraniaImage));
                                eraserButton.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                                eraserButton.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                                eraserButton.SetValue(WidthProperty, 10.0);
                                eraserButton.SetValue(HeightProperty, 10.0);
                                eraserButton.SetValue(OpacityProperty, 0.3);
                                eraserButton.SetValue(Image.SourceProperty, agi.Utilities.ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/eraser.png"));
                                eraserButton.SetValue(CursorProperty, Cursors.Hand);
                                // Registering the handler on the factory attaches it to every
                                // image the template creates, so each built instance of the button
                                // has a working eraser.
                                eraserButton.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(EraserImage_PreviewMouseLeftButtonDown));
                                containerGrid.AppendChild(eraserButton);

                                eraserButton.SetValue(Grid.RowProperty, 0);
                                eraserButton.SetValue(Grid.ColumnProperty, colIndex);
                            }
                            colIndex += 1;
                            // push the button arrow to right
                            FrameworkElementFactory colDef = new FrameworkElementFactory(typeof(ColumnDefinition));
                            // With the star column first, this fixed 14-pixel column keeps the
                            // arrow at the right edge however wide the control is.
                            colDef.SetValue(ColumnDefinition.WidthProperty, new GridLength(14));
                            containerGrid.AppendChild(colDef);

                            // Arrow cell: a stretching grid painted with the shared gradient,
                            // holding a 7×4 down-arrow image centered in its single cell.
                            FrameworkElementFactory parentBtn = new FrameworkElementFactory(typeof(Grid));
                            parentBtn.SetValue(Grid.BackgroundProperty, brush);
                            parentBtn.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                            parentBtn.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);
                            FrameworkElementFactory innerRowDefinition = new FrameworkElementFactory(typeof(RowDefinition));
                            innerRowDefinition.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));
                            parentBtn.AppendChild(innerRowDefinition);
                            FrameworkElementFactory innerColumnDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                            innerColumnDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Star));
                            parentBtn.AppendChild(innerColumnDefinition);

                            FrameworkElementFactory arrowBtn = new FrameworkElementFactory(typeof(LorraniaImage));
                            arrowBtn.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                            arrowBtn.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                            arrowBtn.SetValue(WidthProperty, 7.0);
                            arrowBtn.SetValue(HeightProperty, 4.0);
                            arrowBtn.SetValue(Image.SourceProperty, agi.Utilities.ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/Down.png"));
                            arrowBtn.SetValue(CursorProperty, Cursors.Hand);
                            parentBtn.AppendChild(arrowBtn);
                            arrowBtn.SetValue(Grid.RowProperty, 0);
                            arrowBtn.SetValue(Grid.ColumnProperty, 0);
                            containerGrid.AppendChild(parentBtn);
                            parentBtn.SetValue(Grid.RowProperty, 0);
                            // The last column, index 2 when the eraser is present.
                            parentBtn.SetValue(Grid.ColumnProperty, colIndex);

                            newroot.AppendChild(containerGrid);
                            template.VisualTree = newroot;

                            // Only the button's look is replaced; the ToggleButton element itself,
                            // and whatever the ComboBox template set on it, remain.
                            dropDownButton.Template = template;
                        }
                    }
                }
                else
                {
                    // Second shape: the root Grid's first child is not a Border, so the button is
                    // looked up directly in the root Grid, at child 3 when editable and child 1
                    // otherwise.
                    if (IsEditable)
                    {
                        btnIndex = 3;
                    }
                    else
                    {
                        btnIndex = 1;
                    }

                    ToggleButton dropDownButton = rootGrid.Children[btnIndex] as ToggleButton;
                    if (null != dropDownButton)
                    {
                        // LoadContent builds an instance of the button's current template only to
                        // check that its root is a Decorator; that instance is then dropped, and a
                        // template with any other root leaves the button unchanged.
                        Decorator arrowDecor = dropDownButton.Template.LoadContent() as Decorator;
                        if (arrowDecor != null)
                        {
                            ControlTemplate template = new ControlTemplate(typeof(ToggleButton));
                            // Here the root is a Border given the button's current Background and
                            // BorderBrush and a 1-pixel border; these are set as fixed values, not
                            // bindings, so later changes to the button's brushes do not reach it.
                            FrameworkElementFactory newroot = new FrameworkElementFactory(typeof(Border));
                            newroot.SetValue(Border.BackgroundProperty, dropDownButton.Background);
                            newroot.SetValue(Border.BorderBrushProperty, dropDownButton.BorderBrush);
                            newroot.SetValue(Border.BorderThicknessProperty, new Thickness(1));
                            newroot.SetValue(Border.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                            newroot.SetValue(Border.VerticalAlignmentProperty, VerticalAlignment.Stretch);
                            FrameworkElementFactory containerGrid = new FrameworkElementFactory(typeof(Grid));
                            containerGrid.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                            containerGrid.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);

                            FrameworkElementFactory mainRowDefinition = new FrameworkElementFactory(typeof(RowDefinition));
                            mainRowDefinition.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));
                            containerGrid.AppendChild(mainRowDefinition);
                            FrameworkElementFactory mainColumnDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                            mainColumnDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Star));
                            containerGrid.AppendChild(mainColumnDefinition);

                            // Same column arithmetic as the first branch: star, then 14 for the
                            // eraser, then 14 for the arrow.
                            int colIndex = 0;
                            if (ShowEraser)
                            {
                                colIndex += 1;
                                FrameworkElementFactory colDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                                colDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(14));
                                containerGrid.AppendChild(colDefinition);

                                FrameworkElementFactory eraserButton = new FrameworkElementFactory(typeof(LorraniaImage));
                                eraserButton.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                                eraserButton.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                                eraserButton.SetValue(WidthProperty, 10.0);
                                eraserButton.SetValue(HeightProperty, 10.0);
                                eraserButton.SetValue(OpacityProperty, 0.3);
                                eraserButton.SetValue(Image.SourceProperty, agi.Utilities.ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/eraser.png"));
                                eraserButton.SetValue(CursorProperty, Cursors.Hand);
                                // Same handler wiring as in the first branch, so the eraser works
                                // in this shape too.
                                eraserButton.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(EraserImage_PreviewMouseLeftButtonDown));
                                containerGrid.AppendChild(eraserButton);

                                eraserButton.SetValue(Grid.RowProperty, 0);
                                eraserButton.SetValue(Grid.ColumnProperty, colIndex);
                            }
                            colIndex += 1;
                            // push the button arrow to right
                            FrameworkElementFactory colDef = new FrameworkElementFactory(typeof(ColumnDefinition));
                            colDef.SetValue(ColumnDefinition.WidthProperty, new GridLength(14));
                            containerGrid.AppendChild(colDef);

                            FrameworkElementFactory parentBtn = new FrameworkElementFactory(typeof(Grid));
                            parentBtn.SetValue(Grid.BackgroundProperty, brush);
                            parentBtn.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                            parentBtn.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);
                            FrameworkElementFactory innerRowDefinition = new FrameworkElementFactory(typeof(RowDefinition));
                            innerRowDefinition.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));
                            parentBtn.AppendChild(innerRowDefinition);
                            FrameworkElementFactory innerColumnDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                            innerColumnDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Star));
                            parentBtn.AppendChild(innerColumnDefinition);

                            FrameworkElementFactory arrowBtn = new FrameworkElementFactory(typeof(LorraniaImage));
                            arrowBtn.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                            arrowBtn.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                            arrowBtn.SetValue(WidthProperty, 7.0);
                            arrowBtn.SetValue(HeightProperty, 4.0);
                            arrowBtn.SetValue(Image.SourceProperty, agi.Utilities.ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/Down.png"));
                            arrowBtn.SetValue(CursorProperty, Cursors.Hand);
                            parentBtn.AppendChild(arrowBtn);
                            arrowBtn.SetValue(Grid.RowProperty, 0);
                            arrowBtn.SetValue(Grid.ColumnProperty, 0);
                            containerGrid.AppendChild(parentBtn);
                            parentBtn.SetValue(Grid.RowProperty, 0);
                            parentBtn.SetValue(Grid.ColumnProperty, colIndex);

                            newroot.AppendChild(containerGrid);
                            template.VisualTree = newroot;

                            dropDownButton.Template = template;
                        }
                    }
                }
            }
            else
            {
                // Third shape: the template root is itself a Border wrapping the Grid; the button
                // indices (1 editable, 2 otherwise) match the first shape, and the Decorator check
                // matches the second.
                var border = VisualTreeHelper.GetChild(this, 0) as Border;
                if (null != border)
                {
                    rootGrid = border.Child as Grid;
                    if (null != rootGrid)
                    {
                        if (IsEditable)
                        {
                            btnIndex = 1;
                        }
                        else
                        {
                            btnIndex = 2;
                        }

                        ToggleButton dropDownButton = rootGrid.Children[btnIndex] as ToggleButton;
                        if (dropDownButton != null)
                        {
                            Decorator arrowDecor = dropDownButton.Template.LoadContent() as Decorator;
                            if (arrowDecor != null)
                            {
                                ControlTemplate template = new ControlTemplate(typeof(ToggleButton));
                                // Border root built as in the second shape, from the button's
                                // Background and BorderBrush.
                                FrameworkElementFactory newroot = new FrameworkElementFactory(typeof(Border));
                                newroot.SetValue(Border.BackgroundProperty, dropDownButton.Background);
                                newroot.SetValue(Border.BorderBrushProperty, dropDownButton.BorderBrush);
                                newroot.SetValue(Border.BorderThicknessProperty, new Thickness(1));
                                newroot.SetValue(Border.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                                newroot.SetValue(Border.VerticalAlignmentProperty, VerticalAlignment.Stretch);
                                FrameworkElementFactory containerGrid = new FrameworkElementFactory(typeof(Grid));
                                containerGrid.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                                containerGrid.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);

                                FrameworkElementFactory mainRowDefinition = new FrameworkElementFactory(typeof(RowDefinition));
                                mainRowDefinition.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));
                                containerGrid.AppendChild(mainRowDefinition);
                                FrameworkElementFactory mainColumnDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                                mainColumnDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Star));
                                containerGrid.AppendChild(mainColumnDefinition);

                                // Column layout identical to the other two branches: star, 14 for
                                // the eraser, 14 for the arrow.
                                int colIndex = 0;
                                if (ShowEraser)
                                {
                                    colIndex += 1;
                                    FrameworkElementFactory colDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                                    colDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(14));
                                    containerGrid.AppendChild(colDefinition);

                                    FrameworkElementFactory eraserButton = new FrameworkElementFactory(typeof(LorraniaImage));
                                    eraserButton.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                                    eraserButton.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                                    eraserButton.SetValue(WidthProperty, 10.0);
                                    eraserButton.SetValue(HeightProperty, 10.0);
                                    eraserButton.SetValue(OpacityProperty, 0.3);
                                    eraserButton.SetValue(Image.SourceProperty, agi.Utilities.ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/eraser.png"));
                                    eraserButton.SetValue(CursorProperty, Cursors.Hand);
                                    eraserButton.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(EraserImage_PreviewMouseLeftButtonDown));
                                    containerGrid.AppendChild(eraserButton);

                                    eraserButton.SetValue(Grid.RowProperty, 0);
                                    eraserButton.SetValue(Grid.ColumnProperty, colIndex);
                                }
                                colIndex += 1;
                                // push the button arrow to right
                                FrameworkElementFactory colDef = new FrameworkElementFactory(typeof(ColumnDefinition));
                                colDef.SetValue(ColumnDefinition.WidthProperty, new GridLength(14));
                                containerGrid.AppendChild(colDef);

                                FrameworkElementFactory parentBtn = new FrameworkElementFactory(typeof(Grid));
                                parentBtn.SetValue(Grid.BackgroundProperty, brush);
                                parentBtn.SetValue(Grid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                                parentBtn.SetValue(Grid.VerticalAlignmentProperty, VerticalAlignment.Stretch);
                                FrameworkElementFactory innerRowDefinition = new FrameworkElementFactory(typeof(RowDefinition));
                                innerRowDefinition.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));
                                parentBtn.AppendChild(innerRowDefinition);
                                FrameworkElementFactory innerColumnDefinition = new FrameworkElementFactory(typeof(ColumnDefinition));
                                innerColumnDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(1, GridUnitType.Star));
                                parentBtn.AppendChild(innerColumnDefinition);

                                FrameworkElementFactory arrowBtn = new FrameworkElementFactory(typeof(LorraniaImage));
                                arrowBtn.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                                arrowBtn.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                                arrowBtn.SetValue(WidthProperty, 7.0);
                                arrowBtn.SetValue(HeightProperty, 4.0);
                                arrowBtn.SetValue(Image.SourceProperty, agi.Utilities.ImageUtil.ImageSourceFromPNG("pack://application:,,,/Lorrania.Resources;component/Images/Down.png"));
                                arrowBtn.SetValue(CursorProperty, Cursors.Hand);
                                parentBtn.AppendChild(arrowBtn);
                                arrowBtn.SetValue(Grid.RowProperty, 0);
                                arrowBtn.SetValue(Grid.ColumnProperty, 0);
                                containerGrid.AppendChild(parentBtn);
                                parentBtn.SetValue(Grid.RowProperty, 0);
                                parentBtn.SetValue(Grid.ColumnProperty, colIndex);

                                newroot.AppendChild(containerGrid);
                                template.VisualTree = newroot;

                                dropDownButton.Template = template;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the tunneling preview event, before the surrounding ToggleButton handles the
        /// press; when the control is read-only nothing happens and the click reaches the button as
        /// usual.
        /// </summary>
        void EraserImage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.IsReadOnly)
            {
                // Marking the preview event handled also marks its paired bubbling
                // MouseLeftButtonDown as handled, so the click clears the selection without
                // toggling the drop-down.
                e.Handled = true;

                // Setting SelectedItem to null sets SelectedIndex to -1, raises SelectionChanged
                // if something was selected, and pushes null to a binding on SelectedItem.
                SelectedItem = null;

                // Closes a list that was left open, so the user sees the cleared value.
                if (IsDropDownOpen)
                    IsDropDownOpen = false;

            }
        }

        void EraserImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!this.IsReadOnly)
            {
                SelectedItem = null;
            }
        }

        /// <summary>
        /// Intercepts Return on the tunneling pass, so when EnterKeyBehavior is NextControl neither
        /// the ComboBox nor its inner elements receive it; every other key, and Return under other
        /// behaviors, goes to the base handler.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (this.EnterKeyBehavior == EnterKeyBehavior.NextControl
                && e.Key == Key.Return)
            {
                e.Handled = true;

                // Focus moves from the element that actually holds keyboard focus, which can be an
                // element inside the ComboBox, to the next one in tab order.
                var element = Keyboard.FocusedElement as UIElement;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        /// <summary>
        /// Scans Items in order and selects the first entry whose Id equals id; with Ids 4, 9, 9
        /// and id 9, the first entry with 9 is chosen. If none matches, the current selection stays
        /// as it is.
        /// </summary>
        public void SelectItemById(int id)
        {
            // The foreach casts each item it reaches to BusinessEntityBase, so any other item met
            // before a match throws InvalidCastException.
            foreach (BusinessEntityBase item in this.Items)
            {
                if (item.Id == id)
                {
                    SelectedItem = item;
                    // Stopping at the first match means a later entry with the same Id never
                    // replaces it.
                    break;
                }
            }
        }

        /// <summary>
        /// Sets SelectedItem
        /// </summary>
        public void SelectItem(object item)
        {
            // Matches by equality through Items.IndexOf; an item not in the list gives -1, which
            // clears the selection, unlike SelectItemById, which leaves it unchanged.
            this.SelectedIndex = this.Items.IndexOf(item);
        }

        /// <summary>
        /// Set sorting for itemssource stream, then refresh says sorter. itemssource must have default view
        /// </summary>
        public virtual void Sort(string sortBy, ListSortDirection sortDirection)
        {
            // Without an ItemsSource there is no source view to sort, so items added directly to
            // Items are never sorted by this method.
            if (ItemsSource == null)
            {
                return;
            }

            // The default view is shared by every control that shows the same ItemsSource through
            // its default view, so the sort order appears in all of them.
            var view = CollectionViewSource.GetDefaultView(ItemsSource);
            // Clearing first makes sortBy the only sort key: a second call replaces the first
            // order instead of adding a secondary key.
            view.SortDescriptions.Clear();
            var sorter = new System.ComponentModel.SortDescription
            {
                PropertyName = sortBy,
                Direction = sortDirection
            };
            view.SortDescriptions.Add(sorter);
            // Refresh re-evaluates the view, so the new order is applied and shown.
            view.Refresh();
        }
    }
}
