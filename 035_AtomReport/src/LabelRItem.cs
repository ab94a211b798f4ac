/*
 * Builds WPF visuals for a report text label as a Border wrapping a TextBlock, with styling read
 * dynamically from the item's own properties. MakeRawVisual returns a plain version. RenderVisuals
 * adds margins and wrapping, sets the width for flow or fixed layout, and passes the result to the
 * render context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace Atom.Report {
  [ShiftableAttribute("Atom.LabelRItem", 2)]
  class LabelRItem : RItem {
    /// <summary>
    /// Property kinds this item offers: text, font settings, alignment and two colors.
    /// </summary>
    public  static EProp[]  AvailableProps= {EProp.Text, EProp.FontName, EProp.FontSize, EProp.FontStyle,
             EProp.FontWeight, EProp.TextAlignment, EProp.ForeColor, EProp.BackColor};
    #region RawVisual

    public override FrameworkElement MakeRawVisual() {
      // Members such as Text and Background are bound at run time, so a missing one fails only
      // when this method runs.
      dynamic self = this;
      return new Border {
        Background = self.Background,
        Child = new TextBlock {
          Text = self.Text,
          FontFamily = self.FontFamily,
          FontStyle = self.FontStyle,
          FontWeight = self.FontWeight,
          FontSize = self.FontSize,
          Foreground = self.Foreground,
          VerticalAlignment = VerticalAlignment.Center,
          TextAlignment = self.TextAlignment
        }
      };
    }

    #endregion
    #region RenderVisuals

    internal override bool RenderVisuals(RenderContext context) {
      dynamic self = this;
      Border border = new Border {
        Background = self.Background,
        Margin = new Thickness (self.LeftMargin, self.TopMargin, self.RightMargin, self.BottomMargin)
      };
      // Unlike the raw visual, this one wraps long text onto several lines within the width set
      // below.
      TextBlock textBlock = new TextBlock {
        Text = self.Text,
        FontFamily = self.FontFamily,
        FontStyle = self.FontStyle,
        FontWeight = self.FontWeight,
        FontSize = self.FontSize,
        Foreground = self.Foreground,
        VerticalAlignment = VerticalAlignment.Center,
        TextAlignment = self.TextAlignment,
        TextWrapping = TextWrapping.Wrap
      };
      if (CanFlow) SetFlowWidth(textBlock, border);  // width adjusting for flow
      else textBlock.Width = Rect.Width;
      border.Child = textBlock;
      // The x position matches the width choice above, so flowing labels use FlowXPos and fixed
      // ones use the left of their Rect.
      context.AddVisual(border, CanFlow ? FlowXPos : Rect.Left);
      return true;
    }

    #endregion
  }
}
