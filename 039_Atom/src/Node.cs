/*
 * Builds and draws one node of the parsed expression tree: either a leaf of plain text, or an
 * operator whose operands are popped from MathBlock's operand stack. Each constructor computes
 * Width and Height at once from the owner's font, so a parent can size itself from finished
 * children. Draw then places children recursively from a top-left corner using those sizes. Scale,
 * set for exponents, rebuilds text at a new size and passes the change to children. Parenthesize
 * widens a node that must be drawn in parentheses.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;

namespace Atom
{
    internal class Node
    {
        /// <summary>
        /// Added per parenthesis level by MathBlock and stripped with % in the operator
        /// constructor, so it must exceed every operator precedence; the largest in MathBlock's
        /// table is 40.
        /// </summary>
        public const int PrecedenceUp = 100;
        private string mOperText;
        private MathBlock mOwner;
        double mfScale = 1;
        private bool miParenthesized = false;
        public string Text;
        public List<Node> Leaf;
        private FormattedText mFT;
        public double Width;
        public double Height;
        private int mnPrecedence;

        /// <summary>
        /// A leaf: a number or name drawn as plain text; it binds tighter than any operator, so it
        /// is never parenthesized.
        /// </summary>
        public Node(MathBlock owner, string symbol)
        {
            Text = mOperText = symbol;
            mOwner = owner;
            mnPrecedence = PrecedenceUp;
            mFT = new FormattedText(Text, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, owner.TypeFace,
                owner.FontSize, owner.Foreground);
            Width = mFT.Width;
            Height = mFT.Height;
        }

        /// <summary>
        /// Pops as many operands as the operator takes. The first pop is the rightmost operand, so
        /// each operand is inserted at index 0 to keep Leaf in reading order, and i == 0 means the
        /// right operand. Width and Height are then set for each operator from the children's
        /// sizes.
        /// </summary>
        public Node(MathBlock owner, Operator oper, Stack<Node> operands)
        {
            Text = mOperText = oper.Name;
            mOwner = owner;
            mnPrecedence = oper.Precedence % PrecedenceUp;

            Leaf = new List<Node>();
            for (int i = 0; i < oper.Operands; ++i)
            {
                // Example: in a-(b-c) the right operand b-c has the same precedence, 10, as the
                // outer -, so it keeps its parentheses. In (a-b)-c the equal-precedence operand is
                // on the left (i == 1) and stays bare. An operand that binds more weakly, such as
                // a+b under *, is parenthesized.
                Node operand = operands.Pop();

                // Operands of div or sqrt are never parenthesized.
                if (mOperText != "/" && mOperText != "sqrt")
                    if (operand.mnPrecedence < mnPrecedence
                        || (i == 0 && (mOperText == "-" || mOperText == "+-") && operand.mnPrecedence == mnPrecedence))
                        operand.Parenthesize();

                Leaf.Insert(0, operand);
            }

            Typeface face = owner.TypeFace;

            // The narrow no-break space U+202F pads operator symbols and serves as the spacing
            // unit for fractions and roots.
            string space = "\u202f";
            switch (mOperText)
            {
                case "+":
                case "-":
                case "*":
                case "+-":
                    Text = space + mOperText + space;
                    if (mOperText == "*")
                        Text = space + "×" + space;
                    if (mOperText == "+-")
                        Text = space + "±" + space;
                    mFT = new FormattedText(Text, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, face,
                        owner.FontSize, owner.Foreground);
                    Width = Leaf[0].Width + Leaf[1].Width + mFT.Width;
                    Height = Math.Max(Leaf[0].Height, Leaf[1].Height);
                    break;
                case "^":
                    // The exponent is drawn at 0.625 of the base size and aligned to the top, so
                    // the base alone sets the height.
                    Leaf[1].Scale = 0.5 * 1.25;
                    Width = Leaf[0].Width + Leaf[1].Width;
                    Height = Leaf[0].Height;
                    break;
                case "sqrt":
                    // The text "A" is only measured: half its line height is the width of the
                    // radical's hook, both here and in Draw.
                    mFT = new FormattedText("A", System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, face,
                        owner.FontSize, owner.Foreground);
                    // Get width of blank space character
                    double blank = (new FormattedText(space, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, face,
                        owner.FontSize, Brushes.Black)).Width;

                    // Three underline thicknesses are reserved above the radicand: Draw lowers it
                    // by two and runs the bar at half of one.
                    Height = Leaf[0].Height + 3 * face.UnderlineThickness * FontSize;
                    Width = Leaf[0].Width + mFT.Height / 2 + blank * 2;
                    break;
                case "/":
                    mFT = new FormattedText(space, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, face,
                        FontSize, Brushes.Black);
                    // Three thicknesses are reserved, of which Draw uses one above the bar's
                    // centre line and one below it. The width adds one narrow space on each side
                    // of the wider operand.
                    double thickness = 3 * face.UnderlineThickness * FontSize;
                    Width = Math.Max(Leaf[0].Width, Leaf[1].Width) + 2 * mFT.Width;
                    Height = Leaf[0].Height + Leaf[1].Height + thickness;
                    break;
                default:
                    // Functions such as sin: the name and a space come before the single operand.
                    if (Leaf.Count == 1)
                    {
                        Text = mOperText + space;
                        mFT = new FormattedText(Text, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, face,
                                owner.FontSize, owner.Foreground);
                        Width = Leaf[0].Width + mFT.Width;
                        Height = Leaf[0].Height;
                    }
                    break;
            }
        }
        /// <summary>
        /// Adds room for one '(' and one ')' at this node's current font size. Height is unchanged,
        /// because DrawParenthesis stretches both glyphs to the node's height.
        /// </summary>
        private void Parenthesize()
        {
            mnPrecedence += PrecedenceUp;
            miParenthesized = true;
            FormattedText f = new FormattedText("(", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, mOwner.TypeFace,
                      FontSize, Brushes.Black);
            Width += f.Width * 2;
        }

        private double FontSize { get { return mOwner.FontSize * Scale; } }
        private void DrawParenthesis(DrawingContext dc, ref double x, double y)
        {
            Typeface face = mOwner.TypeFace;
            FormattedText f = new FormattedText("(", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, face,
                    FontSize, Brushes.Black);
            // d is half the gap between the line height and the glyph's ink extent; it insets the
            // parentheses at the top and bottom.
            double d = (f.Height - f.Extent) / 2;

            Rect first = new Rect(x + f.OverhangLeading, y + d, f.Width - f.OverhangLeading - f.OverhangTrailing, Height - 2 * d);
            // The right parenthesis sits at the far end of Width, which Parenthesize widened by
            // two glyph widths.
            Rect second = new Rect(x + Width - f.Width + f.OverhangTrailing, y + d, first.Width, first.Height);

            double thickness = face.UnderlineThickness * FontSize;
            Pen pen = new Pen(mOwner.Foreground, thickness);
            double w = first.Width;
            pen.StartLineCap = pen.EndLineCap = System.Windows.Media.PenLineCap.Round;
            Size size = new Size(w, w);
            SweepDirection dir = SweepDirection.Counterclockwise;
            double ox = first.Left + thickness;
            StreamGeometry sg = new StreamGeometry();
            using (StreamGeometryContext ctx = sg.Open())
            {
                // Each parenthesis is stroked twice, the second path shifted 0.65 of the pen
                // thickness toward the content. This thickens the middle of the curve, while both
                // paths meet at the ends.
                ctx.BeginFigure(first.TopRight, false, false);
                ctx.ArcTo(new Point(ox, first.Top + w), size, 0, false, dir, true, true);
                ctx.LineTo(new Point(ox, first.Bottom - w), true, true);
                ctx.ArcTo(first.BottomRight, size, 0, false, dir, true, true);
                ctx.BeginFigure(first.TopRight, false, false);
                ox += thickness * 0.65;
                ctx.ArcTo(new Point(ox, first.Top + w), size, 0, false, dir, true, true);
                ctx.LineTo(new Point(ox, first.Bottom - w), true, true);
                ctx.ArcTo(first.BottomRight, size, 0, false, dir, true, true);

                dir = SweepDirection.Clockwise;
                ctx.BeginFigure(second.TopLeft, false, false);
                ox = second.Right;
                ctx.ArcTo(new Point(ox, second.Top + w), size, 0, false, dir, true, true);
                ctx.LineTo(new Point(ox, second.Bottom - w), true, true);
                ctx.ArcTo(second.BottomLeft, size, 0, false, dir, true, true);
                ctx.BeginFigure(second.TopLeft, false, false);
                ox -= thickness * 0.65;
                ctx.ArcTo(new Point(ox, second.Top + w), size, 0, false, dir, true, true);
                ctx.LineTo(new Point(ox, second.Bottom - w), true, true);
                ctx.ArcTo(second.BottomLeft, size, 0, false, dir, true, true);

                ctx.Close();
            }
            dc.DrawGeometry(null, pen, sg);

            x += f.Width;
        }

        /// <summary>
        /// Draws with (x, y) as the top-left corner. Leaves draw their text. For infix operators
        /// the operands and the symbol are each centred vertically in Height, while an exponent
        /// shares the top edge with its base.
        /// </summary>
        public void Draw(DrawingContext dc, double x, double y)
        {
            if (Leaf == null)
            {
                dc.DrawText(mFT, new Point(x, y));
                return;
            }

            Typeface face = mOwner.TypeFace;

            // First handle drawing parenthesis, if any
            if (miParenthesized)
                DrawParenthesis(dc, ref x, y);

            double thickness;
            switch (mOperText)
            {
                case "+":
                case "-":
                case "*":
                case "+-":
                    Leaf[0].Draw(dc, x, y + (Height - Leaf[0].Height) / 2);
                    x += Leaf[0].Width;
                    dc.DrawText(mFT, new Point(x, y + (Height - mFT.Height) / 2));
                    x += mFT.Width;
                    Leaf[1].Draw(dc, x, y + (Height - Leaf[1].Height) / 2);
                    break;
                case "^":
                    Leaf[0].Draw(dc, x, y);
                    x += Leaf[0].Width;
                    Leaf[1].Draw(dc, x, y);
                    break;
                case "/":
                    thickness = face.UnderlineThickness * FontSize;
                    Leaf[0].Draw(dc, x + (Width - Leaf[0].Width) / 2, y);
                    y += Leaf[0].Height + thickness;
                    // The bar's y is rounded to a whole number before the line is drawn.
                    double a = System.Math.Round(y);
                    dc.DrawLine(new Pen(mOwner.Foreground, thickness), new Point(x, a), new Point(x + Width, a));
                    y += thickness;
                    Leaf[1].Draw(dc, x + (Width - Leaf[1].Width) / 2, y);
                    break;
                case "sqrt":
                    thickness = face.UnderlineThickness * FontSize;
                    double h = Leaf[0].Height;
                    double w = mFT.Height / 2;
                    // The radicand is right-aligned, which leaves the hook and its spacing on the
                    // left, and is lowered by two thicknesses to sit under the bar.
                    Leaf[0].Draw(dc, x + Width - Leaf[0].Width, y + 2 * thickness);
                    StreamGeometry sg = new StreamGeometry();
                    StreamGeometryContext ctx = sg.Open();
                    // Radical path: from mid-height down to the bottom at half the hook width, up
                    // to the top at the full hook width, then along the bar to 5 units short of
                    // the right edge.
                    ctx.BeginFigure(new Point(x, y + h / 2), false, false);
                    ctx.LineTo(new Point(x + w / 2, y + h), true, true);
                    ctx.LineTo(new Point(x + w, y + thickness / 2), true, true);
                    ctx.LineTo(new Point(x + Width - 5, y + thickness / 2), true, true);
                    ctx.Close();
                    sg.Freeze();
                    Pen pen = new Pen(mOwner.Foreground, thickness);
                    pen.StartLineCap = pen.EndLineCap = System.Windows.Media.PenLineCap.Round;
                    dc.DrawGeometry(null, pen, sg);
                    break;
                default:
                    if (Leaf.Count == 1)
                    {
                        dc.DrawText(mFT, new Point(x, y + (Height - mFT.Height) / 2));
                        x += mFT.Width;
                        Leaf[0].Draw(dc, x, y);
                    }
                    break;
            }
        }

        public double Scale
        {
            get { return mfScale; }
            set
            {
                // ratio turns the old scale into the new one. For example, an operator node at
                // scale 1 set to 0.625 multiplies each child's own scale by 0.625, and its Width
                // and Height by 0.625, which also shrinks any room reserved for parentheses.
                double ratio = value / mfScale;
                mfScale = value;
                // A power used as an exponent (a^b^c) has no text of its own: its operands shrink with it.
                if (mOperText == "^")
                {
                    Leaf[0].Scale = value;
                    Leaf[1].Scale = value * 0.5 * 1.25;
                    Width = Leaf[0].Width + Leaf[1].Width;
                    Height = Leaf[0].Height;
                    return;
                }

                // Rebuilt from the old text at the scaled size; leaves then take their size from
                // this text.
                mFT = new FormattedText(mFT.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, mOwner.TypeFace,
                        FontSize, mOwner.Foreground);
                if (Leaf != null)
                {
                    // Any other operator used as an exponent shrinks with its operands and keeps its parentheses.
                    foreach (Node leaf in Leaf)
                        leaf.Scale = leaf.mfScale * ratio;
                    Width *= ratio;
                    Height *= ratio;
                    return;
                }
                Width = mFT.Width;
                Height = mFT.Height;
            }
        }
    }
}
