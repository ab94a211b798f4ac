/*
 * Grid view column whose cell template is rebuilt in code whenever Binding or ContainExpander
 * changes. ApplyTemplate takes the element from the overridable CreateControlElement and wraps it
 * in a one-pixel border. When ContainExpander is true, it first places that element in a
 * horizontal stack panel, with a LorraniaListTreeViewExpander to its left. Subclasses supply the
 * cell element and read Binding while the template is being rebuilt.
 */
namespace Lorrania.Controls
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;

    using Lorrania.Resources;

	public class LorraniaListTreeViewColumn : GridViewColumn
	{
		#region Dependency property

		/// <summary>
		/// Registered as two-way by default with no change callback, so setting it does not rebuild
		/// the template.
		/// </summary>
		public static readonly DependencyProperty OwnerProperty = DependencyProperty.Register(
			"Owner",
			typeof(LorraniaListTreeView),
			typeof(LorraniaListTreeViewColumn),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public LorraniaListTreeView Owner
		{
			get { return (LorraniaListTreeView)GetValue(OwnerProperty); }
			set { SetValue(OwnerProperty, value); }
		}

		public static readonly DependencyProperty BindingProperty = DependencyProperty.Register(
			"Binding",
			typeof(Binding),
			typeof(LorraniaListTreeViewColumn),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnBindingChanged));

		public Binding Binding
		{
			get { return (Binding)GetValue(BindingProperty); }
			set { SetValue(BindingProperty, value); }
		}

		/// <summary>
		/// Rebuilds the cell template so that CreateControlElement picks up the new Binding.
		/// </summary>
		private static void OnBindingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			LorraniaListTreeViewColumn control = d as LorraniaListTreeViewColumn;
			if (control != null)
				control.ApplyTemplate();
		}

		#endregion Dependency property

		#region Public property

		public bool ContainExpander
		{
			get { return (bool)GetValue(ContainExpanderProperty); }
			set { SetValue(ContainExpanderProperty, value); }
		}

		public static readonly DependencyProperty ContainExpanderProperty = DependencyProperty.Register(
			"ContainExpander",
			typeof(bool),
			typeof(LorraniaListTreeViewColumn),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnContainExpanderChanged));

		/// <summary>
		/// Switching the expander on or off rebuilds the template with or without the expander
		/// panel.
		/// </summary>
		private static void OnContainExpanderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			LorraniaListTreeViewColumn control = d as LorraniaListTreeViewColumn;
			if (control != null)
				control.ApplyTemplate();
		}

		#endregion Public property

		public LorraniaListTreeViewColumn() { }

		/// <summary>
		/// Builds a fresh DataTemplate on each call and replaces CellTemplate; the factory tree is
		/// Border then element, or Border then a horizontal stack panel holding the expander
		/// followed by the element.
		/// </summary>
		private void ApplyTemplate()
		{

			DataTemplate dataTemplate = new DataTemplate();

			FrameworkElementFactory elementBorder = new FrameworkElementFactory(typeof(Border));
			elementBorder.SetValue(Border.BorderThicknessProperty, new Thickness(1));

			// Created before the branch, so the same element ends up either directly in the border
			// or after the expander.
			FrameworkElementFactory elementControl = CreateControlElement();

			if (ContainExpander)
			{
				FrameworkElementFactory elementContentPanel = new FrameworkElementFactory(typeof(LorraniaStackPanel));
				elementContentPanel.SetValue(StackPanel.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Left);
				elementContentPanel.SetValue(StackPanel.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Center);
				elementContentPanel.SetValue(StackPanel.OrientationProperty, System.Windows.Controls.Orientation.Horizontal);

				FrameworkElementFactory elementExpander = new FrameworkElementFactory(typeof(LorraniaListTreeViewExpander));
				elementExpander.SetValue(StackPanel.HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Left);
				elementExpander.SetValue(StackPanel.VerticalAlignmentProperty, System.Windows.VerticalAlignment.Center);
				
				elementContentPanel.AppendChild(elementExpander);
				elementContentPanel.AppendChild(elementControl);

				elementBorder.AppendChild(elementContentPanel);
			}
			else
			{
				elementBorder.AppendChild(elementControl);
			}

			dataTemplate.VisualTree = elementBorder;

			CellTemplate = dataTemplate;
		}

		/// <summary>
		/// Hook for subclasses to supply the cell's element factory; the base returns null.
		/// </summary>
		public virtual FrameworkElementFactory CreateControlElement()
		{
			return null;
		}
	}


}
