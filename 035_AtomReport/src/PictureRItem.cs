/*
 * A report picture item: the design view auto-picks an image name and draws a dashed outline;
 * rendering fetches the image from Callback at the item's size, falling back to a red rectangle.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Atom.PDF;
using System.Windows.Shapes;
using System.Windows.Media;

namespace Atom.Report
{
	[Shiftable("Atom.PictureRItem", 2)]
	class PictureRItem : RItem
	{
		public static EProp[] AvailableProps = new EProp[] {
			EProp.ImageName,
			EProp.StretchMode,
			EProp.TileMode,
		};

		public override FrameworkElement MakeRawVisual()
		{
			dynamic S = this;

			var src = (string)S.ImageName;
			if (String.IsNullOrEmpty(src))
			{
				var exist = Report.AllItems
					.OfType<PictureRItem>()
					.Select(a => (string)a.Get(EProp.ImageName))
					.ToArray();

				// Prefers a name no other picture item already uses; only if all are taken does it
				// reuse the first name, and with no names at all ImageName stays empty.
				var s = Callback.ImageNames.FirstOrDefault(a => !exist.Contains(a));
				if (s == null)
					s = Callback.ImageNames.FirstOrDefault();

				if (s != null)
					Set(EProp.ImageName, src = s);
			}

			// Dash pattern of 1 unit on, 2 off, scaled by the stroke thickness.
			var a1 = Converter.Convert<DoubleCollection>("1,2");

			return new Rectangle()
			{
				Stroke = Brushes.Black,
				StrokeThickness = 0.5,
				StrokeDashArray = a1,
			};
		}
		internal override bool RenderVisuals(RenderContext context)
		{
			dynamic S = this;

			var img_url = (string)S.ImageName;
			var img = Callback.GetImage(img_url, Rect.Width, Rect.Height);

			dynamic fe = null;

			if (img != null)
			{
				fe = new Image()
				{
					Source = img,
					Width = Rect.Width,
					Height = Rect.Height,
					Margin = new Thickness(S.LeftMargin, S.TopMargin, S.RightMargin, S.BottomMargin),
				};
			}
			else
			{
				fe = new Rectangle()
				{
					Fill = Brushes.Red,
					Width = Rect.Width,
					Height = Rect.Height,
					Margin = new Thickness(S.LeftMargin, S.TopMargin, S.RightMargin, S.BottomMargin),
				};
			}

			// Flowing items are placed at FlowXPos instead of their own left edge.
			context.AddVisual(fe, CanFlow ? FlowXPos : Rect.Left);

			return true;
		}
	}
}
