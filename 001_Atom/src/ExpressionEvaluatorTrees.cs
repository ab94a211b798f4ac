/*
 * Builds an expression tree from the same parse that Evaluate performs, then simplifies it.
 * GetExpressionTree installs a fresh ExpressionOperands stack and runs Evaluate, so every number,
 * name and applied operator also pushes or combines tree nodes. It then removes the stack and
 * returns the single remaining root, or null when evaluation fails or leaves more than one node.
 * ExprReducer walks the tree bottom-up, folding constants, dropping zero terms and merging terms
 * in the same parameter, and DoCompactExpression chains the two steps and returns the reduced
 * tree's text. Because Evaluate also computes values, every name must resolve through Namer to a
 * number before a tree can be produced.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.Collections;
using Atom;

namespace ExpressionEvaluator
{
    /// <summary>
    /// Partial extract of library that is concerned with expression trees.
    /// </summary>
    public partial class ExpressionEvaluator
    {
        /// <summary>
        /// Read by GetToken; when true, a '.' inside a name is kept, so "a.b" reaches Namer and
        /// becomes one parameter.
        /// </summary>
        public bool AllowDotInNames = false;

        /// <summary>
        /// Throws ArgumentException when no tree can be built. With Namer resolving x, "x+0+2"
        /// reduces to "(x + 2)": the inner x+0 drops its zero term, and the outer sum is rebuilt
        /// over the new left child.
        /// </summary>
        public string DoCompactExpression(string expression)
        {
            var tree = this.GetExpressionTree(expression);
            if (tree == null)
                throw new ArgumentException("Expression could not be evaluated to a single expression tree.", "expression");
            return this.DoCompactExpressionTree(tree).ToString();
        }

        /// <summary>
        /// Returns null rather than throwing, and discards the numeric value that Evaluate
        /// computes. The field is reset to null before returning, so later plain Evaluate calls
        /// build no tree.
        /// </summary>
        public IExpr GetExpressionTree(string expression)
        {
            Stack<ExprNode> OperandStack = ExpressionOperands = new Stack<ExprNode>();
            double result = double.NaN;
            var success = Evaluate(expression, ref result);
            ExpressionOperands = null;
            if (success != teResult.eOK || OperandStack.Count != 1)
                return null;
            Debug.Assert(success == teResult.eOK);
            Debug.Assert(OperandStack.Count == 1);
            var exprTree = OperandStack.Pop();
            return exprTree;
        }

        /// <summary>
        /// Reduces the tree once; each node is handled after its children, and any rewrite that
        /// builds a new sum reduces that sum again.
        /// </summary>
        public IExpr DoCompactExpressionTree(IExpr expr)
        {
            return new ExprReducer().Reduce(expr);
        }

        /// <summary>
        /// Base of every tree node. _Operator is null for the leaf nodes (constants and
        /// parameters), so reading Operator on a leaf throws InvalidOperationException.
        /// </summary>
        abstract class ExprNode : IExpr
        {
            readonly teOperator? _Operator;

            public abstract override string ToString();

            public ExprNode(teOperator? exprType)
            {
                this._Operator = exprType;
                // Operator nodes take their symbol or function name as Payload, with the prefix
                // spacing trimmed.
                if (exprType.HasValue)
                    Payload = GetOperatorRepresentation(exprType.Value).TrimEnd();

            }

            public static ConstantExpr Constant(double value)
            {
                return new ConstantExpr(value);
            }

            public static ParameterExpr Parameter(string parameterName)
            {
                return new ParameterExpr(parameterName);
            }



            public teOperator Operator { get { return _Operator.Value; } }

            public string Payload { get; protected set; }

            /// <summary>
            /// Gives the same text as ToString.
            /// </summary>
            public string Expr { get { return ToString(); } }


        }

        /// <summary>
        /// ToString always adds parentheses, for example "(a - (2 * b))", so the text never depends
        /// on operator precedence.
        /// </summary>
        class BinaryExpr : ExprNode, IBinaryExpr
        {

            public BinaryExpr(teOperator binaryOperator, IExpr leftOperand, IExpr rightOperand)
                : base(binaryOperator)
            {
                this.Left = leftOperand;
                this.Right = rightOperand;
            }

            public override string ToString()
            {
                return string.Format("({0} {2} {1})", Left, Right, GetOperatorRepresentation(this.Operator));
            }

            public IExpr Left { get; private set; }
            public IExpr Right { get; private set; }
        }

        /// <summary>
        /// Prefix operators print before the operand, as in "-x" and "sin x", while unit operators
        /// print after it, as in "5mm".
        /// </summary>
        class UnaryExpr : ExprNode, IUnaryExpr
        {
            public readonly bool IsPrefix;

            public UnaryExpr(teOperator unaryOperator, IExpr operand)
                : base(unaryOperator)
            {
                this.Operand = operand;
                this.IsPrefix = IsPrefixOperator(unaryOperator);
            }

            public override string ToString()
            {
                if (IsPrefix)
                    return GetOperatorRepresentation(this.Operator) + Operand.ToString();
                else
                    return Operand.ToString() + GetOperatorRepresentation(this.Operator);
            }

            public IExpr Operand { get; private set; }
        }

        /// <summary>
        /// A name resolved through Namer; both Name and Payload hold the name as written.
        /// </summary>
        class ParameterExpr : ExprNode, IOperandExpr
        {
            public readonly string Name;

            public ParameterExpr(string parameterName)
                : base(null)
            {
                Payload = Name = parameterName;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Payload is the value with three decimals, then with trailing zeros and a trailing dot
        /// trimmed, so with a dot as decimal separator 2.500 becomes 2.5 and 3.000 becomes 3.
        /// ToString uses the plain ToString() form instead.
        /// </summary>
        class ConstantExpr : ExprNode, IOperandExpr
        {
            public readonly double Value;

            public ConstantExpr(double value)
                : base(null)
            {
                this.Value = value;

                Payload = Value.ToString("N3").TrimEnd(new char[] { '0' }).TrimEnd(new char[] { '.' });
            }

            public override string ToString()
            {
                return Value.ToString();
            }
        }
        /// <summary>
        /// Deep copy: MakeClone calls Visit, and each override builds a fresh node whose children
        /// are cloned through MakeClone, so the copy shares no nodes with the source. An operand
        /// node that is neither a ConstantExpr nor a ParameterExpr raises IndexOutOfRangeException.
        /// </summary>
        class ExprCloner : ExprVisitor
        {
            public IExpr MakeClone(IExpr expr)
            {
                return this.Visit(expr);
            }

            protected override IExpr VisitBinary(IBinaryExpr binaryExpr)
            {
                return new BinaryExpr(((BinaryExpr)binaryExpr).Operator, MakeClone(binaryExpr.Left), MakeClone(binaryExpr.Right));
            }
            protected override IExpr VisitUnary(IUnaryExpr unaryExpr)
            {
                return new UnaryExpr(((UnaryExpr)unaryExpr).Operator, MakeClone(unaryExpr.Operand));
            }
            protected override IExpr VisitOperand(IOperandExpr operandExpr)
            {
                if (operandExpr is ConstantExpr)
                    return new ConstantExpr(((ConstantExpr)operandExpr).Value);
                else if (operandExpr is ParameterExpr)
                    return new ParameterExpr(((ParameterExpr)operandExpr).Name);
                else
                    throw new IndexOutOfRangeException();
            }

            /// <summary>
            /// Overrides required by ExprVisitor; they rebuild a node with the old node's operator
            /// over new children.
            /// </summary>
            protected override IBinaryExpr CreateBinaryExpr(IBinaryExpr oldExpr, IExpr newLeftChild, IExpr newRightChild)
            {
                return new BinaryExpr(((BinaryExpr)oldExpr).Operator, newLeftChild, newRightChild);
            }
            protected override IUnaryExpr CreateUnaryExpr(IUnaryExpr oldExpr, IExpr newChild)
            {
                return new UnaryExpr(((UnaryExpr)oldExpr).Operator, newChild);
            }

        }

        /// <summary>
        /// Process expression tree and transform it returning a valid expression with a reduced number of elements
        /// </summary>

        class ExprReducer : ExprVisitor
        {
            /// <summary>
            /// Entry point and recursion step: VisitBinary and VisitUnary call it on their children
            /// first, so every rule below sees children that are already reduced.
            /// </summary>
            public IExpr Reduce(IExpr expr) { return this.Visit(expr); }



            /// <summary>
            /// The rules are tried in order, and the first one that applies returns. A node whose
            /// reduced children come back as the same objects is returned unchanged rather than
            /// rebuilt.
            /// </summary>
            protected override IExpr VisitBinary(IBinaryExpr _binaryExpr)
            {
                var binaryExpr = (BinaryExpr)_binaryExpr;
                var left = (ExprNode)Reduce(binaryExpr.Left);
                var right = (ExprNode)Reduce(binaryExpr.Right);


                // A sum or difference of two constants folds, and TryGetConstant also reads a
                // negated constant, so 5 - -2 gives 7.
                if (binaryExpr.Operator == teOperator.ePlus || binaryExpr.Operator == teOperator.eMinus)
                {
                    double leftValue = double.NaN;
                    double rightValue = double.NaN;
                    var leftIsConstant = TryGetConstant(left, out leftValue);
                    var rightIsConstant = TryGetConstant(right, out rightValue);

                    if (leftIsConstant && rightIsConstant)
                    {
                        if (binaryExpr.Operator == teOperator.eMinus)
                            return ExprNode.Constant(leftValue - rightValue);
                        else
                            return new ConstantExpr(leftValue + rightValue);
                    }

                    // When exactly one side is a constant equal to zero, x+0, x-0 and 0+x give x,
                    // and 0-x gives Negate(x).
                    if (leftIsConstant ^ rightIsConstant)
                    {
                        double foldValue = rightIsConstant ? rightValue : leftValue;
                        if (foldValue == 0.0)
                        {
                            return rightIsConstant ? left : (binaryExpr.Operator == teOperator.ePlus) ? right : Negate(right);
                        }

                    }

                    // Two terms in the same parameter combine their coefficients: 2*a + a gives
                    // 3*a, a - a gives 0, and 2*a - a gives a.
                    double leftCoeff = 0;
                    double rightCoeff = 0;
                    string leftName;
                    string rightName;
                    if (TryGetParameterCoefficient(left, out leftCoeff, out leftName)
                        && TryGetParameterCoefficient(right, out rightCoeff, out rightName)
                        && (leftName == rightName))
                    {
                        double c = (binaryExpr.Operator == teOperator.eMinus) ? leftCoeff - rightCoeff : leftCoeff + rightCoeff;
                        if (c == 0.0) return ExprNode.Constant(0.0);
                        if (c == 1.0) return ExprNode.Parameter(leftName);

                        return new BinaryExpr(teOperator.eMultiply, ExprNode.Constant(c), ExprNode.Parameter(leftName));
                    }
                }
                else if (binaryExpr.Operator == teOperator.eMultiply)
                {
                    // Only full constant folding and multiplication by zero are handled; a factor
                    // of 1 is kept.
                    double leftValue = double.NaN;
                    double rightValue = double.NaN;
                    var leftIsConstant = TryGetConstant(left, out leftValue);
                    var rightIsConstant = TryGetConstant(right, out rightValue);

                    if (leftIsConstant && rightIsConstant)
                    {
                        return ExprNode.Constant(leftValue * rightValue);
                    }

                    if (leftIsConstant ^ rightIsConstant)
                    {
                        if ((leftIsConstant ? leftValue : rightValue) == 0)
                            return ExprNode.Constant(0);
                    }
                }
                else if (binaryExpr.Operator == teOperator.eDivide)
                {
                    // Two constants fold to their quotient, and a constant zero numerator gives 0.
                    double leftValue = double.NaN;
                    double rightValue = double.NaN;
                    var leftIsConstant = TryGetConstant(left, out leftValue);
                    var rightIsConstant = TryGetConstant(right, out rightValue);

                    if (leftIsConstant && rightIsConstant)
                    {
                        return ExprNode.Constant(leftValue / rightValue);
                    }

                    if (leftIsConstant)
                    {
                        if (leftValue == 0)
                            return ExprNode.Constant(0);
                    }
                }
                // Reached only when none of the rules above returned. The next step pulls a lone
                // parameter term into a neighbouring sum or difference that holds the same
                // parameter.
                if (binaryExpr.Operator == teOperator.ePlus || binaryExpr.Operator == teOperator.eMinus)
                {
                    //Merge terms with same parameter
                    double leftCoeff = 0;
                    double rightCoeff = 0;
                    string leftName;
                    string rightName;
                    bool gl = TryGetParameterCoefficient(left, out leftCoeff, out leftName);
                    bool gr = TryGetParameterCoefficient(right, out rightCoeff, out rightName);



                    //Merge terms with multiple references to the same parameter
                    if (gl ^ gr)
                    {
                        // coeff carries the outer sign, since a term on the right of a minus is
                        // negated; in (b + a) - 2*a it is -2.
                        double coeff = gl ? leftCoeff : (binaryExpr.Operator == teOperator.eMinus) ? -rightCoeff : rightCoeff;
                        string parName = gl ? leftName : rightName;

                        // The other side must itself be a sum or difference, and only one level of
                        // it is inspected.
                        if ((gl && right is BinaryExpr) || (gr && left is BinaryExpr))
                        {
                            BinaryExpr bx = gl ? (BinaryExpr)right : (BinaryExpr)left;
                            if (bx.Operator == teOperator.eMinus || bx.Operator == teOperator.ePlus)
                            {
                                var l = bx.Left;
                                var r = bx.Right;

                                bool bl = TryGetParameterCoefficient(l, out leftCoeff, out leftName);
                                bool bra = TryGetParameterCoefficient(r, out rightCoeff, out rightName);

                                // The inner node was already reduced, so it cannot hold the same
                                // parameter on both of its sides.
                                if (bl && bra) System.Diagnostics.Debug.Assert(leftName != rightName);
                                if (bl) bl = leftName == parName;
                                if (bra) bra = rightName == parName;

                                if (bl || bra)
                                {
                                    //At least one of the right operands is parName*Coeff
                                    bool plusLeft = true;
                                    bool plusRight = true;

                                    // plusLeft and plusRight are the signs that bx.Left and
                                    // bx.Right carry once the whole expression is expanded. With
                                    // bx on the right, bx.Left takes the outer sign and bx.Right
                                    // is positive when the two operators match, since a - (b - c)
                                    // = a - b + c. With bx on the left, only bx.Right can be
                                    // negative.
                                    if (gl)
                                    {
                                        plusLeft = binaryExpr.Operator == teOperator.ePlus;
                                        plusRight = binaryExpr.Operator == bx.Operator;
                                    }
                                    else
                                    {
                                        plusRight = bx.Operator == teOperator.ePlus;
                                    }

                                    // For a + (2*a - b), coeff is 1 and innerTermCoeff is 2, so
                                    // newCoeff is 3. The leftover b has a minus sign and is
                                    // negated, and reducing 3*a + -b then yields ((3 * a) - b).
                                    double innerTermCoeff = bl ? plusLeft ? leftCoeff : -leftCoeff : plusRight ? rightCoeff : -rightCoeff;
                                    string innerTermParName = bl ? leftName : rightName;

                                    if (parName == innerTermParName)
                                    {
                                        var newCoeff = coeff + innerTermCoeff;

                                        IExpr parameterTerm = null;
                                        // A zero coefficient leaves a constant 0, which the
                                        // recursive Reduce then drops as a zero term.
                                        if (newCoeff == 0)
                                            parameterTerm = ExprNode.Constant(0);
                                        else if (newCoeff == 1)
                                            parameterTerm = ExprNode.Parameter(parName);
                                        else
                                            parameterTerm = new BinaryExpr(teOperator.eMultiply, ExprNode.Constant(newCoeff), ExprNode.Parameter(parName));

                                        IExpr rightOperand = bl ? bx.Right : bx.Left;
                                        if (bl ? !plusRight : !plusLeft)
                                            rightOperand = Negate(rightOperand);

                                        IExpr sum = new BinaryExpr(teOperator.ePlus, parameterTerm, rightOperand);
                                        sum = Reduce(sum);
                                        return sum;
                                    }
                                }
                            }
                        }
                    }

                    //Fold constants, such as 'Constant+(Constant+Expr) =(Constant+Constant)+Expr'
                    {
                        double leftValue = double.NaN;
                        double rightValue = double.NaN;
                        var leftIsConstant = TryGetConstant(left, out leftValue);
                        var rightIsConstant = TryGetConstant(right, out rightValue);
                        // Two constants were already folded by the first rule, and a reduced inner
                        // sum cannot hold two constants either.
                        if (leftIsConstant && rightIsConstant) System.Diagnostics.Debug.Assert(false);
                        if (leftIsConstant && right is BinaryExpr || rightIsConstant && left is BinaryExpr)
                        {

                            //(-,+)
                            BinaryExpr bx = leftIsConstant ? (BinaryExpr)right : (BinaryExpr)left;
                            if (bx.Operator == teOperator.eMinus || bx.Operator == teOperator.ePlus)
                            {
                                // For (x - 3) - 5, constVal is -5 because the outer minus negates
                                // it, and the inner 3 carries a minus sign, so the new constant is
                                // -8 and the result is (-8 + x).
                                double constVal = leftIsConstant ? leftValue : (binaryExpr.Operator == teOperator.eMinus) ? -rightValue : rightValue;
                                leftValue = rightValue = double.NaN;

                                var gxl = TryGetConstant(bx.Left, out leftValue);
                                var gxr = TryGetConstant(bx.Right, out rightValue);
                                if (gxl && gxr) System.Diagnostics.Debug.Assert(false);
                                if ( gxl || gxr)
                                {
                                    bool plusLeft = true;
                                    bool plusRight = true;

                                    if (leftIsConstant)
                                    {
                                        plusLeft = binaryExpr.Operator == teOperator.ePlus;
                                        plusRight = binaryExpr.Operator == bx.Operator;
                                    }
                                    else
                                    {
                                        plusRight = bx.Operator == teOperator.ePlus;
                                    }
                                    double innerValue = gxl ? (plusLeft ? leftValue : -leftValue) : (plusRight ? rightValue : -rightValue);
                                    var newConstNode = ExprNode.Constant(constVal + innerValue);

                                    // The operand of bx that was not folded keeps its expanded
                                    // sign and is negated through Negate when that sign is minus.
                                    IExpr rightOperand = gxl ? bx.Right : bx.Left;
                                    if (gxl ? !plusRight : !plusLeft)
                                        rightOperand = Negate(rightOperand);

                                    IExpr sum = new BinaryExpr(teOperator.ePlus, newConstNode, rightOperand);
                                    sum = Reduce(sum);


                                    return sum;
                                }

                            }
                        }


                    }

            

                    //Convert to a-(-b) to a+b
                    if (right is UnaryExpr && ((UnaryExpr)right).Operator == teOperator.eUnaryMinus)
                    {
                        // a + (-b) likewise becomes a - b; unlike the rules above, this result is
                        // not reduced again.
                        return new BinaryExpr((binaryExpr.Operator == teOperator.ePlus) ? teOperator.eMinus : teOperator.ePlus, left, ((UnaryExpr)right).Operand);
                    }
                }

                // A reference comparison: the original node is kept when reduction changed neither
                // child.
                if (binaryExpr.Left != left || binaryExpr.Right != right)
                    return new BinaryExpr(binaryExpr.Operator, left, right);
                else
                    return binaryExpr;


            }

            /// <summary>
            /// Reduces the operand first, and rebuilds the node only when the operand object has
            /// changed.
            /// </summary>
            protected override IExpr VisitUnary(IUnaryExpr _unaryExpr)
            {
                var unaryExpr = (UnaryExpr)_unaryExpr;
                var operand = (ExprNode)Reduce(_unaryExpr.Operand);

                // -(a-b) => b-a
                // -(-a) => a
                if (unaryExpr.Operator == teOperator.eUnaryMinus && operand is BinaryExpr && operand.Operator == teOperator.eMinus)
                    return new BinaryExpr(teOperator.eMinus, ((BinaryExpr)operand).Right, ((BinaryExpr)operand).Left);
                else if (unaryExpr.Operator == teOperator.eUnaryMinus && operand is UnaryExpr && operand.Operator == teOperator.eUnaryMinus)
                    return ((UnaryExpr)operand).Operand;
                else if (operand != unaryExpr.Operand)
                    return new UnaryExpr(unaryExpr.Operator, operand);
                else
                    return unaryExpr;
            }



            /// <summary>
            /// Recognises a term in a single parameter: a bare name gives coefficient 1, c*name or
            /// name*c gives c (c may itself be a negated constant), and a unary minus over such a
            /// term negates it, so -(2*a) gives -2 and a. Anything else returns false with NaN and
            /// null.
            /// </summary>
            bool TryGetParameterCoefficient(IExpr expr, out double coeff, out string parameterName)
            {
                if (expr is ParameterExpr)
                {
                    coeff = 1.0;
                    parameterName = ((ParameterExpr)expr).Name;
                    return true;
                }
                if (expr is BinaryExpr && ((BinaryExpr)expr).Operator == teOperator.eMultiply)
                {
                    var l = ((BinaryExpr)expr).Left;
                    var r = ((BinaryExpr)expr).Right;
                    double leftValue = double.NaN;
                    double rightValue = double.NaN;
                    var leftIsConstant = TryGetConstant(l, out leftValue);
                    var rightIsConstant = TryGetConstant(r, out rightValue);
                    if (leftIsConstant ^ rightIsConstant
                        && ((l is ParameterExpr) ^ (r is ParameterExpr)))
                    {
                        {
                            coeff = rightIsConstant ? rightValue : leftValue;
                            parameterName = rightIsConstant ? ((ParameterExpr)l).Name : ((ParameterExpr)r).Name;
                            return true;
                        }

                    }
                }
                if (expr is UnaryExpr && ((UnaryExpr)expr).Operator == teOperator.eUnaryMinus
                    && TryGetParameterCoefficient(((UnaryExpr)expr).Operand, out coeff, out parameterName))
                {
                    coeff = -coeff;
                    return true;
                }

                coeff = double.NaN;
                parameterName = null;
                return false;
            }

            /// <summary>
            /// Also sees through any number of unary minuses, so -(-(4)) reads as 4.
            /// </summary>
            bool TryGetConstant(IExpr expr, out double value)
            {
                if (expr is ConstantExpr)
                {
                    value = ((ConstantExpr)expr).Value;
                    return true;
                }
                if (expr is UnaryExpr && ((UnaryExpr)expr).Operator == teOperator.eUnaryMinus
                    && TryGetConstant(((UnaryExpr)expr).Operand, out value))
                {
                    value = -value;
                    return true;
                }

                value = double.NaN;
                return false;
            }

            /// <summary>
            /// Forms the negation without stacking minuses where it can: -(-x) gives x, a constant
            /// flips its sign, a - b becomes b - a, and anything else is wrapped in a unary minus.
            /// </summary>
            IExpr Negate(IExpr expr)
            {
                if (expr is UnaryExpr && ((UnaryExpr)expr).Operator == teOperator.eUnaryMinus)
                    return ((UnaryExpr)expr).Operand;
                else if (expr is ConstantExpr)
                    return new ConstantExpr(-((ConstantExpr)expr).Value);
                else if (expr is BinaryExpr && ((BinaryExpr)expr).Operator == teOperator.eMinus)
                    return new BinaryExpr(teOperator.eMinus, ((BinaryExpr)expr).Right, ((BinaryExpr)expr).Left);
                else
                    return new UnaryExpr(teOperator.eUnaryMinus, expr);
            }

            /// <summary>
            /// Overrides required by ExprVisitor; the rebuilt node keeps the old node's operator.
            /// </summary>
            protected override IBinaryExpr CreateBinaryExpr(IBinaryExpr oldExpr, IExpr newLeftChild, IExpr newRightChild)
            {
                return new BinaryExpr(((BinaryExpr)oldExpr).Operator, newLeftChild, newRightChild);
            }
            protected override IUnaryExpr CreateUnaryExpr(IUnaryExpr oldExpr, IExpr newChild)
            {
                return new UnaryExpr(((UnaryExpr)oldExpr).Operator, newChild);
            }
        }


        /// <summary>
        /// Null except during GetExpressionTree. While it is set, Evaluate clears it and pushes a
        /// ConstantExpr for each literal, GetToken pushes a ParameterExpr for each name, and
        /// ApplyOperator replaces the top one or two nodes with the operator's node, keeping it in
        /// step with the numeric operand stack.
        /// </summary>
        private Stack<ExpressionEvaluator.ExprNode> ExpressionOperands;
    }
}
