/*
 * Walks an expression tree and rebuilds only the parts that change. Visit dispatches each node by
 * kind, and binary and unary nodes visit their children first. A subclass supplies the Create
 * methods that build the replacement nodes. Leaves are returned as they are unless VisitOperand is
 * overridden.
 */
using System;

namespace Atom {
    public abstract class ExprVisitor
    {
        protected abstract IBinaryExpr CreateBinaryExpr(IBinaryExpr oldExpr, IExpr newLeftChild, IExpr newRightChild);
        protected abstract IUnaryExpr CreateUnaryExpr(IUnaryExpr oldExpr, IExpr newChild);

        /// <summary>
        /// Checks run binary, then unary, then operand, so a node that implements several of these
        /// interfaces takes the first match; null or any other kind throws
        /// IndexOutOfRangeException.
        /// </summary>
        public IExpr Visit(IExpr expr)
        {
            if (expr is IBinaryExpr)
                return VisitBinary((IBinaryExpr)expr);

            if (expr is IUnaryExpr)
                return VisitUnary((IUnaryExpr)expr);

            if (expr is IOperandExpr)
                return VisitOperand((IOperandExpr)expr);

            throw new IndexOutOfRangeException();
        }

        protected virtual IExpr VisitBinary(IBinaryExpr binaryExpr)
        {
            IExpr newLeft = Visit(binaryExpr.Left);
            IExpr newRight = Visit(binaryExpr.Right);

            // Children are compared by reference, so an unchanged subtree comes back as the same
            // object rather than a rebuilt copy.
            if (newLeft != binaryExpr.Left || newRight != binaryExpr.Right)
                return CreateBinaryExpr(binaryExpr, newLeft, newRight);

            return binaryExpr;
        }

        protected virtual IExpr VisitUnary(IUnaryExpr unaryExpr)
        {
            IExpr newOperand = Visit(unaryExpr.Operand);
            if (newOperand != unaryExpr.Operand)
                return CreateUnaryExpr(unaryExpr, newOperand);

            return unaryExpr;
        }

        protected virtual IExpr VisitOperand(IOperandExpr operandExpr)
        {
            return operandExpr;
        }
    }
}
