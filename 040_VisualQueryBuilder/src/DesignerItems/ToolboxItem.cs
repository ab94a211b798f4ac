/*
 * Makes a content control draggable from a toolbox. A mouse press records the start point, and a
 * later move with the left button still down serializes the content to XAML and starts a copy
 * drag-and-drop carrying a DragObject. When the parent is a WrapPanel, the drag also carries a
 * size 1.3 times the panel's item cell.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace VisualQueryBuilder.DesignerItems
{
	public class ToolboxItem : ContentControl
	{
		private Point? dragStartPoint = null;

		static ToolboxItem()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(ToolboxItem), new FrameworkPropertyMetadata(typeof(ToolboxItem)));
		}

		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseDown(e);
			dragStartPoint = new Point?(e.GetPosition(this));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Releasing the left button clears the start point, so moving with no button held
			// never starts a drag.
			if (e.LeftButton != MouseButtonState.Pressed)
			{
				dragStartPoint = null;
			}
			if (dragStartPoint.HasValue)
			{
				// Create the drag object and drag it
				string xaml = System.Windows.Markup.XamlWriter.Save(Content);
				DragObject dragObject = new DragObject();
				dragObject.Xaml = xaml;
				var panel = (VisualTreeHelper.GetParent(this) as WrapPanel);
				if (panel != null)
				{
					double magnification = 1.3;
					// A 100 by 40 cell gives a desired size of 130 by 52.
					dragObject.DesiredSize = new Size(panel.ItemWidth * magnification, panel.ItemHeight * magnification);
				}
				DragDrop.DoDragDrop(this, dragObject, DragDropEffects.Copy);
				e.Handled = true;
			}
		}
	}
	/// <summary>
	/// Drag payload; DesiredSize stays null when the parent is not a WrapPanel.
	/// </summary>
	public class DragObject
	{
		public string Xaml
		{
			get;
			set;
		}

		public Size? DesiredSize
		{
			get;
			set;
		}
	}
}
