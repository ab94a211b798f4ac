/*
 * Turns the Text property into a tree of Node objects and lays it out as typeset math in a WPF
 * control. Regenerate tokenizes with GetToken and builds the tree with an operand stack and an
 * operator stack. Each Node measures itself as it is built, so MeasureOverride only adds Padding
 * to the root's size, and OnRender draws the root at the padding offset.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Atom
{
    public class MathBlock : Control
    {
        private Node mRoot;
        /// <summary>
        /// Cached for TypeFace; cleared on a FontFamily change so that nodes built next use the new
        /// family.
        /// </summary>
        private Typeface mFace = null;
        public static System.Windows.DependencyProperty TextProperty = DependencyProperty.Register("Text",
                typeof(string), typeof(MathBlock),
                new PropertyMetadata(null));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Nodes bake FontSize, Foreground and the typeface into their FormattedText when they are
        /// built, so changes to these need a full rebuild; Background is read only in OnRender, so
        /// a repaint is enough.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            switch (e.Property.Name)
            {
                case "FontFamily":
                    mFace = null;
                    Regenerate();
                    break;
                case "Foreground":
                case "FontSize":
                case "Text":
                case "Padding":
                    Regenerate();
                    break;
                case "Background":
                    InvalidateVisual();
                    break;
            }
            base.OnPropertyChanged(e);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Thickness padding = Padding;
            double Pw = padding.Left + padding.Right;
            double Ph = padding.Top + padding.Bottom;
            if (mRoot == null)
                return new Size(Pw, Ph);
            return new Size(mRoot.Width + Pw, mRoot.Height + Ph);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (mRoot != null)
            {
                Brush brush = Background;
                Thickness padding = Padding;
                double Pw = padding.Left + padding.Right;
                double Ph = padding.Top + padding.Bottom;
                if (brush != null)
                    dc.DrawRectangle(brush, null, new Rect(0, 0, mRoot.Width + Pw, mRoot.Height + Ph));

                mRoot.Draw(dc, padding.Left, padding.Top);
            }
        }

        internal Typeface TypeFace
        {
            get
            {
                if (mFace == null)
                    mFace = new Typeface(FontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                return mFace;
            }
        }

        /// <summary>
        /// Cuts the next token off s and returns a cloned Operator, a '(' or ')' char, or a leaf
        /// Node. Operators are tried first, so "sinx" reads as sin followed by x. A character that
        /// starts neither a number nor a name yields an empty symbol and throws, which ends in
        /// Regenerate's fallback.
        /// </summary>
        private object GetToken(ref string s)
        {
            foreach (Operator op in mOps)
            {
                if (s.StartsWith(op.Name))
                {
                    s = s.Substring(op.Name.Length).Trim();
                    // Cloned because Regenerate adds the parenthesis depth to Precedence; editing
                    // the shared table entry would carry that depth into later tokens.
                    return op.Clone();
                }
            }
            if (s[0] == '(' || s[0] == ')')
            {
                char c = s[0];
                s = s.Substring(1).Trim();
                return c;
            }
            else
            {
                // OK, this is a symbol
                string symbol = "";
                if (Char.IsDigit(s[0]) || s[0] == '.')
                    while (s.Length > 0 && (Char.IsDigit(s[0]) || s[0] == '.'))
                    {
                        symbol += s[0];
                        s = s.Substring(1);
                    }
                else
                    while (s.Length > 0 && (Char.IsLetterOrDigit(s[0]) || s[0] == '_'))
                    {
                        symbol += s[0];
                        s = s.Substring(1);
                    }
                if (symbol.Trim().Length == 0)
                    throw new Exception();
                s = s.Trim();
                return new Node(this, symbol);
            }
        }

        private void ApplyOperator(Operator oper, Stack<Node> operands)
        {
            Node node = new Node(this, oper, operands);
            operands.Push(node);
        }

        /// <summary>
        /// Example "(a+b)*c": '(' raises base_prec to 100, so + gets 110. ')' lowers base_prec to
        /// 0, so * gets 20, and because that is below 110 it first reduces a+b. The final reduction
        /// then builds (a+b)*c. Node later takes Precedence % 100 to decide on parentheses.
        /// </summary>
        private void Regenerate()
        {
            if (Text == null)
            {
                mRoot = null;
                InvalidateMeasure();
                InvalidateVisual();
                return;
            }

            string s = Text.Trim();

            try
            {
                Stack<Node> operands = new Stack<Node>();
                Stack<Operator> operators = new Stack<Operator>();

                // extract tokens
                int base_prec = 0;
                while (s.Length > 0)
                {
                    object token = GetToken(ref s);

                    Node node = token as Node;
                    if (node != null)
                        operands.Push(node);
                    else
                    {
                        Operator op = token as Operator;
                        // Equal precedence reduces too, which groups left to right, except for ^,
                        // which groups right (a^b^c is a^(b^c)). Unary operators never reduce,
                        // since their operand has not been read yet.
                        if (op != null)
                        {
                            // adjust operator priority
                            op.Precedence += base_prec;

                            // reduce
                            while (op.Operands != 1 && operators.Count > 0 && (op.Precedence < operators.Peek().Precedence || (op.Precedence == operators.Peek().Precedence && op.Name != "^")))
                                ApplyOperator(operators.Pop(), operands);

                            operators.Push(op);
                        }
                        else
                        {
                            // parenthesis
                            char c = (char)token;
                            if (c == '(')
                                base_prec += Node.PrecedenceUp;
                            else
                                base_prec -= Node.PrecedenceUp;
                        }
                    }
                }

                // Final reduction
                while (operators.Count > 0)
                    ApplyOperator(operators.Pop(), operands);

                // Leftover operands mean the text was not one expression. Too few operands for an
                // operator also land here, because Stack.Pop then throws inside Node.
                if (operands.Count != 1)
                    throw new Exception("Syntax error");

                mRoot = operands.Pop();
            }
            catch (Exception)
            {
                // Fallback: the whole trimmed text is shown as one leaf, so malformed input still
                // appears as typed.
                mRoot = new Node(this, Text.Trim());
            }

            InvalidateMeasure();
            InvalidateVisual();
        }

        /// <summary>
        /// Each entry is a name, an operand count and a precedence. GetToken takes the first prefix
        /// match, so "+-" must come before "+", or it would be read as "+" followed by "-".
        /// </summary>
        Operator[] mOps = new Operator[] {
            new Operator("+-", 2, 10),
            new Operator("+", 2, 10),
            new Operator("-", 2, 10),
            new Operator("*", 2, 20),
            new Operator("/", 2, 20),
            new Operator("sin", 1, 30),
            new Operator("cos", 1, 30),
            new Operator("tan", 1, 30),
            new Operator("sqrt", 1, 30),
            new Operator("^", 2, 40)
        };
    }

    internal class Operator
    {
        public string Name;
        public int Operands;
        public int Precedence;

        public Operator(string n, int o, int p)
        {
            Name = n;
            Operands = o;
            Precedence = p;
        }

        public Operator Clone()
        {
            return new Operator(Name, Operands, Precedence);
        }
    }
}
