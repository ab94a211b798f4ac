/*
 * Evaluates infix expressions with arithmetic, comparison, logical, function and length-unit
 * operators to a double, using one stack for operands and one for pending operators. GetToken
 * scans one token at a time from a cursor. Evaluate pushes numbers and folds bracket depth into
 * operator precedence instead of stacking brackets. Whenever an incoming operator does not outrank
 * the top of the operator stack, Evaluate applies pending operators through ApplyOperator. Names
 * that are neither functions nor units are resolved through the Namer callback. When the
 * ExpressionOperands stack is set, the same pass also builds a tree node for every number, name
 * and applied operator.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
using Atom;

namespace ExpressionEvaluator
{
    // The names after the first ones are those the callers of AtomHi use.
    public enum teResult { eOK, eSyntaxError, eTooManyCloseBrackets, eNullInput, eMathError,
        Ok = eOK, SyntaxError = eSyntaxError, ExtraCloseBracketError = eTooManyCloseBrackets, EmptyError = eNullInput, ArgError = eMathError }

    // The value indexes the unit factors to millimetres; a caller with no unit means millimetres.
    public enum teUnitType { eMM, eInch, eCM, eM,
        /// <summary>
        /// Every alias equals one of the four base members, and their order must match the factor
        /// table in ApplyOperator, which holds 1, 25.4, 10 and 1000 millimetres.
        /// </summary>
        tMM = eMM, tIN = eInch, tCM = eCM, tM = eM, NONE = eMM, None = eMM, EURO = eMM, Metric = eMM, utMetric = eMM,
        USC = eInch, Inch = eInch, utEnglish = eInch }

    /// <summary>
    /// Calculate the value of an arbitrary arithmetic and/or boolean expression.
    /// </summary>
    public partial class ExpressionEvaluator
    {
        public ExpressionEvaluator()
        {
        }

        /// <summary>
        /// Returns the value for a name found in the text, or NaN when the name is unknown, which
        /// GetToken turns into an invalid token.
        /// </summary>
        public delegate double teNameLookup(string name);

        /// <summary>
        /// When this is null, any name that is neither a function nor an enabled unit makes the
        /// expression invalid.
        /// </summary>
        public teNameLookup Namer;

        /// <summary>
        /// Each character's position is its teOperator value (0 to 10), so GetToken maps a
        /// character to an operator with IndexOf and GetOperatorRepresentation maps back by index.
        /// </summary>
        const string operators = "+-*/=#|&^<>";

        /// <summary>
        /// The order matters: the first 11 members line up with the operators string, eUnaryMinus
        /// follows at 11, and eSin onward line up with funcs from 12, which the precedence and
        /// argument-count tables and GetToken rely on.
        /// </summary>
        private enum teOperator
        {
            ePlus, eMinus, eMultiply, eDivide, eEquality, eInequality, eOr, eAnd, eExclusiveOr, eLesser, eGreater,
            eUnaryMinus, eSin, eCos, eTan, eAsin, eAcos, eAtan, eLog, eLn, eExp, eSqrt, eAbs, eFix, eSqr,
            eMM, eIn, eInch, eCM, eM
        };

        /// <summary>
        /// The first 13 entries are functions and the last 5 are length units; GetToken searches
        /// the units only when HandleLengthUnits is set.
        /// </summary>
        static readonly string[] funcs = new string[] { "sin", "cos", "tan", "asin", "acos", "atan", "log", "ln", "exp", "sqrt", "abs", "fix", "sqr", "mm", "in", "inch", "cm", "m" };

        private enum teTokenType { eNumber = 0, eOperator, eFunction, eEOF, eInvalid, ePunctuation, eWhitespace };

        /// <summary>
        /// An operator waiting on the stack, with its precedence already raised by 100 for each
        /// open bracket around it.
        /// </summary>
        private struct Operator
        {
            public teOperator meOp;
            public int mnPrecedence;
        }

        /// <summary>
        /// One lexical item whose meaningful fields depend on meType; IsNamedValue marks a number
        /// that came from Namer, whose tree node GetToken has already pushed.
        /// </summary>
        private class Token
        {
            public teTokenType meType;
            public double mfValue;
            public teOperator meOp;
            public char mchPunct;
            public bool IsNamedValue;

            public Token(teTokenType eType)
            {
                meType = eType;
            }

            public Token(double f)
            {
                meType = teTokenType.eNumber;
                mfValue = f;
            }

            public Token(teOperator op)
            {
                meType = teTokenType.eOperator;
                meOp = op;
            }

            public Token(char chPunct)
            {
                meType = teTokenType.ePunctuation;
                mchPunct = chPunct;
            }
        }


        /// <summary>
        /// When false, mm, in, inch, cm and m are not recognised as units and are passed to Namer
        /// like any other name.
        /// </summary>
        public bool HandleLengthUnits;

        /// <summary>
        /// ApplyOperator uses this as an index into its factor table, so every unit operator
        /// converts its operand into this unit.
        /// </summary>
        teUnitType mDefaultUnit = teUnitType.eMM;
        public teUnitType DefaultUnit { get { return mDefaultUnit; } set { mDefaultUnit = value; } }



        /// <summary>
        /// Returns eOK with the value in V, or an error code; V is zeroed first, so it holds 0
        /// after an error. For "(2+3)*4", the '(' lifts the precedence of + from 10 to 110, so when
        /// * arrives at 20 after ')', the pending + is applied first to give 5, and then 5*4 = 20.
        /// </summary>
        public teResult Evaluate(string text, ref double V)
        {
            // The trailing space is a sentinel: the digit and name scanners in GetToken read
            // text[nCursor] without a bounds check and stop on it.
            text += ' ';
            Stack<double> operands = new Stack<double>();
            Stack<Operator> operators = new Stack<Operator>();
            int nCursor = 0;
            int nBracketNesting = 0;
            V = 0.0;
            // Seeds tokenLast with a non-number, non-bracket token so that a minus at the very
            // start is read as unary.
            Token Token = new Token(teTokenType.eEOF);
            if (ExpressionOperands != null)
                ExpressionOperands.Clear();

            bool bEOF = false;
            while (!bEOF)
            {
                Token tokenLast = Token;
                Token = GetToken(text, ref nCursor);
                switch (Token.meType)
                {
                    case teTokenType.eInvalid:
                        return teResult.eSyntaxError;
                    case teTokenType.eEOF:
                        bEOF = true;
                        break;
                    case teTokenType.eNumber:
                        operands.Push(Token.mfValue);
                        // Named values already pushed their ParameterExpr in GetToken, so only
                        // literal numbers add a constant node here.
                        if (ExpressionOperands != null && !Token.IsNamedValue)
                            ExpressionOperands.Push(ExprNode.Constant(Token.mfValue));
                        break;
                    case teTokenType.ePunctuation:
                        // Brackets never reach the operator stack; each level only adds 100 to the
                        // precedence of the operators inside it, which is more than any base
                        // precedence (at most 40). An unmatched ')' is reported at once.
                        if (Token.mchPunct == '(')
                            nBracketNesting += 100;
                        else
                        {
                            if (nBracketNesting > 0)
                                nBracketNesting -= 100;
                            else
                                return teResult.eTooManyCloseBrackets;
                        }
                        break;
                    case teTokenType.eOperator:
                        // A minus is unary unless it follows a number, a postfix unit or ')'. In
                        // "2*-3" the previous token is *, so the minus gets precedence 30 and
                        // binds to 3, giving -6.
                        if (Token.meOp == teOperator.eMinus &&
                            tokenLast.meType != teTokenType.eNumber &&
                            tokenLast.meOp != teOperator.eMM &&
                            tokenLast.meOp != teOperator.eIn &&
                            tokenLast.meOp != teOperator.eInch &&
                            tokenLast.meOp != teOperator.eCM &&
                            tokenLast.meOp != teOperator.eM &&
                            !(tokenLast.meType == teTokenType.ePunctuation && tokenLast.mchPunct == ')'))
                            Token.meOp = teOperator.eUnaryMinus;

                        // Indexed by teOperator: logical 3, equality 5, comparisons 7, additive
                        // 10, multiplicative 20, unary minus and functions 30, postfix units 40.
                        int[] nPrec = new int[] {10, //Add
											 10, //Subtract
											 20, //Multiply
											 20, //Divide
											 5, //Equality
											 5, //Inequality
											 3, //Or
											 3, //And
											 3, //Exclusive Or
											 7, //Lesser
											 7, //Greater
											 30, //Unary minus
											 30, //Sin
											 30, //Cos
											 30, //Tan
											 30, //ASin
											 30, //ACos
											 30, //Atan
											 30, //Log
											 30, //Ln
											 30, //Exp
											 30, //Sqrt
											 30, //Abs
											 30, //Fix
											 30, //Sqr

											 40, //mm,
											 40, //in
											 40, //inch
											 40, //cm
											 40 //m
        };
                        Operator op = new Operator();
                        op.meOp = Token.meOp;
                        op.mnPrecedence = nPrec[(int)Token.meOp] + nBracketNesting;
                        bool RA = IsRightAssociative(op.meOp);


                        // Left-associative operators also reduce on equal precedence, so "8-3-2"
                        // gives (8-3)-2 = 3. Prefix operators reduce only strictly higher ones, so
                        // in "- -3" the second minus stacks on the first instead of being applied
                        // to an empty operand stack.
                        while (operators.Count > 0 &&
                        (((!RA) && (op.mnPrecedence <= operators.Peek().mnPrecedence)) ||
                        ((RA) && (op.mnPrecedence < operators.Peek().mnPrecedence))))
                        {
                            teResult eResult = ApplyOperator(operators.Pop().meOp, ref operands);
                            if (eResult != teResult.eOK)
                                return eResult;
                        }
                        operators.Push(op);
                        break;
                }
            }

            // Empty or whitespace-only input, or input holding only brackets, leaves no operand.
            if (operands.Count == 0)
                return teResult.eNullInput;

            while (operators.Count > 0)
            {
                teResult eResult = ApplyOperator(operators.Pop().meOp, ref operands);
                if (eResult != teResult.eOK)
                    return eResult;
            }

            // More than one value left means adjacent operands with no operator between them, such
            // as "2 3".
            V = operands.Pop();
            if (operands.Count != 0)
                return teResult.eSyntaxError;

            return teResult.eOK;
        }

        /// <summary>
        /// Indices 0 to 10 come from the operators string, 11 is unary minus, and 12 onward map to
        /// funcs[eOp - 12]. Prefix functions get a trailing space, so eSin gives "sin " while eCM
        /// gives "cm".
        /// </summary>
        static string GetOperatorRepresentation(teOperator eOp)
        {
            if ((int)eOp < operators.Count())
                return operators[(int)eOp].ToString();
            else if (eOp == (teOperator)operators.Count())
                return "-";
            else
            {
                string Res = funcs[(int)eOp - operators.Count() - 1];
                return IsPrefixOperator(eOp) ? Res + ' ' : Res;
            }
        }


        /// <summary>
        /// Pops the operator's argument count from the operand stack and pushes one result; while a
        /// tree is being built, it also replaces the matching nodes with one UnaryExpr or
        /// BinaryExpr. Returns eSyntaxError when too few operands are present, and eMathError for
        /// asin or acos outside [-1, 1] or for log or ln of a non-positive value.
        /// </summary>
        teResult ApplyOperator(teOperator eOp, ref Stack<double> operands)
        {

            int[] nArgs = new int[] {2, //Add
											 2, //Subtract
											 2, //Multiply
											 2, //Divide
											 2, //Equality
											 2, //Inequality
											 2, //Or
											 2, //And
											 2, //Exclusive Or
											 2, //Lesser
											 2, //Greater
											 1, //Unary minus
											 1, //Sin
											 1, //Cos
											 1, //Tan
											 1, //ASin
											 1, //ACos
											 1, //Atan
											 1, //Log
											 1, //Ln
											 1, //Exp
											 1, //Sqrt
											 1, //Abs
											 1, //Fix
											 1, //Sqr

											 1, //mm,
											 1, //in
											 1, //inch
											 1, //cm
											 1 //m
        };

            // Fact gives millimetres per mm, inch, cm and m in teUnitType order; FactS maps the
            // five unit operators onto it, with in and inch sharing index 1. With
            // HandleLengthUnits set and DefaultUnit eCM, "2 in" gives 2 * 25.4 / 10 = 5.08.
            double[] Fact = new double[] { 1.0, 25.4, 10.0, 1000.0 };
            int[] FactS = new int[] { 0, 1, 1, 2, 3 };

            if (operands.Count < nArgs[(int)eOp])
                return teResult.eSyntaxError;

            // Operands[0] is the top of the stack, which is the right-hand operand, and
            // Operands[1] is the left; for one-argument operators, Operands[1] stays 0.
            double[] Operands = new double[2];
            for (int i = 0; i < nArgs[(int)eOp]; i++)
                Operands[i] = operands.Pop();

            double V = 0.0;

            // The logical operators treat any nonzero value as true and yield 1 or 0.
            bool b1 = (Operands[0] != 0.0);
            bool b2 = (Operands[1] != 0.0);

            switch (eOp)
            {
                case teOperator.ePlus:
                    V = Operands[0] + Operands[1];
                    break;
                case teOperator.eMinus:
                    V = Operands[1] - Operands[0];
                    break;
                case teOperator.eMultiply:
                    V = Operands[1] * Operands[0];
                    break;
                case teOperator.eEquality:
                    // Equality and inequality compare within 1e-6, so "0.1+0.2=0.3" yields 1
                    // despite floating-point rounding.
                    V = (Math.Abs(Operands[1] - Operands[0]) < 1e-6) ? 1 : 0;
                    break;
                case teOperator.eInequality:
                    V = (Math.Abs(Operands[1] - Operands[0]) >= 1e-6) ? 1 : 0;
                    break;
                case teOperator.eDivide:
                    // A divisor within 1e-10 of zero yields 0 rather than an error.
                    V = (Math.Abs(Operands[0]) > 1e-10) ? Operands[1] / Operands[0] : 0;
                    break;
                case teOperator.eSqr:
                    V = Operands[0] * Operands[0];
                    break;
                case teOperator.eAbs:
                    V = Math.Abs(Operands[0]);
                    break;
                case teOperator.eOr:
                    V = (b1 || b2) ? 1 : 0;
                    break;
                case teOperator.eAnd:
                    V = (b1 && b2) ? 1 : 0;
                    break;
                case teOperator.eLesser:
                    V = (Operands[1] < Operands[0]) ? 1 : 0;
                    break;
                case teOperator.eGreater:
                    V = (Operands[1] > Operands[0]) ? 1 : 0;
                    break;
                case teOperator.eUnaryMinus:
                    V = -Operands[0];
                    break;
                case teOperator.eSin:
                    // The trigonometric functions take degrees, and the inverse ones return
                    // degrees.
                    V = Math.Sin(Operands[0] * Math.PI / 180);
                    break;
                case teOperator.eCos:
                    V = Math.Cos(Operands[0] * Math.PI / 180);
                    break;
                case teOperator.eTan:
                    V = Math.Tan(Operands[0] * Math.PI / 180);
                    break;
                case teOperator.eExp:
                    V = Math.Exp(Operands[0]);
                    break;
                case teOperator.eExclusiveOr:
                    V = (b1 ^ b2) ? 1 : 0;
                    break;
                case teOperator.eAsin:
                    if (Math.Abs(Operands[0]) > 1.0)
                        return teResult.eMathError;
                    V = (180 / Math.PI) * Math.Asin(Operands[0]);
                    break;
                case teOperator.eAcos:
                    if (Math.Abs(Operands[0]) > 1.0)
                        return teResult.eMathError;
                    V = (180 / Math.PI) * Math.Acos(Operands[0]);
                    break;
                case teOperator.eAtan:
                    V = (180 / Math.PI) * Math.Atan(Operands[0]);
                    break;
                case teOperator.eLog:
                    if (Operands[0] <= 0.0)
                        return teResult.eMathError;
                    V = Math.Log10(Operands[0]);
                    break;
                case teOperator.eLn:
                    if (Operands[0] <= 0.0)
                        return teResult.eMathError;
                    V = Math.Log(Operands[0]);
                    break;
                case teOperator.eSqrt:
                    // The root is taken of the magnitude, so "sqrt -4" gives 2.
                    V = Math.Sqrt(Math.Abs(Operands[0]));
                    break;
                case teOperator.eFix:
                    // Truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
                    int nFix = (int)(Math.Abs(Operands[0]));
                    if (Operands[0] < 0)
                        nFix = -nFix;
                    V = nFix;
                    break;

                case teOperator.eMM:
                case teOperator.eIn:
                case teOperator.eInch:
                case teOperator.eCM:
                case teOperator.eM:
                    V = Operands[0] * Fact[FactS[eOp - teOperator.eMM]] / Fact[(int)mDefaultUnit];
                    break;

            }
            operands.Push(V);

            // The tree stack mirrors the operand stack: its top node is the right operand, so the
            // binary node takes the second pop as its left child.
            if (ExpressionOperands != null)
            {
                if (nArgs[(int)eOp] == 1)
                {
                    ExprNode o1 = ExpressionOperands.Pop();
                    ExpressionOperands.Push(new UnaryExpr(eOp, o1));
                }
                else
                {
                    ExprNode o1 = ExpressionOperands.Pop();
                    ExprNode o2 = ExpressionOperands.Pop();
                    ExpressionOperands.Push(new BinaryExpr(eOp, o2, o1));
                }
            }

            return teResult.eOK;
        }

        /// <summary>
        /// Skips whitespace, returns the next token starting at nCursor and advances nCursor past
        /// it; any character that starts no token yields eInvalid.
        /// </summary>
        Token GetToken(string text, ref int nCursor)
        {
            const string digits = "0123456789.";
            int nLength = text.Length;
            while (true)
            {
                int nStart = nCursor;
                if (nCursor >= nLength)
                    return new Token(teTokenType.eEOF);

                char ch = text[nCursor++];
                if (Char.IsWhiteSpace(ch))
                    continue;

                // A run of digits and dots is parsed with the invariant culture, so "1.5" is valid
                // in every locale, a lone "." is invalid, and "1.2.3" fails to parse.
                if (digits.IndexOf(ch) >= 0)
                {
                    while (digits.IndexOf(text[nCursor]) >= 0)
                        nCursor++;
                    if (ch == '.' && nCursor - nStart == 1)
                        return new Token(teTokenType.eInvalid);
                    double f = double.NaN;
                    if (double.TryParse(text.Substring(nStart, nCursor - nStart), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                        return new Token(f);
                    return new Token(teTokenType.eInvalid);

                }

                // Every operator is a single character, and its position in the string is its
                // teOperator value.
                int nIndex = operators.IndexOf(ch);
                if (nIndex >= 0)
                    return new Token((teOperator)nIndex);
                if (ch == '(' || ch == ')')
                    return new Token(ch);

                // Names start with a letter and continue over letters and digits, plus dots when
                // AllowDotInNames is set. Matching against funcs is exact and case-sensitive, and
                // nFunc + 12 is the entry's teOperator, so "sqrt" at index 9 gives eSqrt (21).
                if (Char.IsLetter(ch))
                {
                    while (Char.IsLetterOrDigit(text[nCursor]) || (AllowDotInNames && text[nCursor] == '.'))
                        nCursor++;
                    string stmp = text.Substring(nStart, nCursor - nStart);
                    for (int nFunc = 0; nFunc < (HandleLengthUnits ? 18 : 13); nFunc++)
                        if (stmp == funcs[nFunc])
                            return new Token((teOperator)(nFunc + 12));

                    // The ParameterExpr is pushed before the lookup; when Namer returns NaN, the
                    // token is invalid and Evaluate stops with eSyntaxError.
                    if (Namer != null)
                    {
                        if (ExpressionOperands != null)
                            ExpressionOperands.Push(new ParameterExpr(stmp));

                        double f = Namer(stmp);
                        if (!double.IsNaN(f))
                            return new Token(f) {IsNamedValue=true};
                    }



                    return new Token(teTokenType.eInvalid);
                }

                break;
            }





            return new Token(teTokenType.eInvalid);
        }


        /// <summary>
        /// Unary minus and the 13 functions are right-associative prefix operators; the unit
        /// operators after eSqr are not, so they act as postfix operators on the value before them.
        /// </summary>
        static bool IsRightAssociative(teOperator op)
        {
            return op >= teOperator.eUnaryMinus && op <= teOperator.eSqr;
        }

        /// <summary>
        /// Uses the same range as IsRightAssociative; it decides the spacing in
        /// GetOperatorRepresentation and whether UnaryExpr.ToString puts the operator before or
        /// after its operand.
        /// </summary>
        static bool IsPrefixOperator(teOperator op)
        {
            return op >= teOperator.eUnaryMinus && op <= teOperator.eSqr;
        }
    }
}
