/*
 * Tests three expression readers. ExpressionEvaluator is checked with and without length units. A
 * PostScript processor hands the commands it does not know to a host. Rivet evaluates text with
 * variables and with the members of a context object. The last test checks that all three read a
 * decimal point whatever the thread culture.
 */
using System;
using System.Collections.Generic;
using Atom;
using ExpressionEvaluator;
using Xunit;
using Assert = Xunit.Assert;

namespace Lorrania.Tests.Atom
{
    public class EvaluatorTests
    {
        /// <summary>
        /// Builds a fresh evaluator per call whose name resolver knows only w, as 5. NaN for any
        /// other name leaves it unknown, so "h*2" fails. The result code is asserted and the value
        /// returned through the ref argument.
        /// </summary>
        static double Eval(string text, teResult expected, bool units = false, teUnitType unit = teUnitType.tMM)
        {
            var ev = new ExpressionEvaluator.ExpressionEvaluator { HandleLengthUnits = units, DefaultUnit = unit };
            ev.Namer = name => name == "w" ? 5 : double.NaN;
            double v = 0;
            Assert.Equal(expected, ev.Evaluate(text, ref v));
            return v;
        }

        [Fact]
        public void ExpressionsFollowPrecedenceBracketsAndNames()
        {
            // "-3+5" gives 2, so the minus binds to the 3. A comparison gives 1 when true, as w*2
            // = 10 > 9. sqrt takes its argument without brackets.
            Assert.Equal(14, Eval("2+3*4", teResult.Ok));
            Assert.Equal(20, Eval("(2+3)*4", teResult.Ok));
            Assert.Equal(2, Eval("-3+5", teResult.Ok));
            Assert.Equal(7, Eval("10-w+2", teResult.Ok));
            Assert.Equal(1, Eval("w*2 > 9", teResult.Ok));
            Assert.Equal(3, Eval("sqrt 9", teResult.Ok));
        }

        [Fact]
        public void LengthUnitsConvertToTheDefaultUnit()
        {
            // With units on, each number is converted to the default unit: 25.4 + 2 = 27.4 mm, 254
            // mm is 10 inches and -15 cm is -150 mm. The last argument compares to 9 decimal
            // places.
            Assert.Equal(27.4, Eval("1 in + 2 mm", teResult.Ok, true), 9);
            Assert.Equal(10, Eval("254 mm", teResult.Ok, true, teUnitType.Inch), 9);
            Assert.Equal(-150, Eval("-15 cm", teResult.Ok, true), 9);
            // The unit names are no names when units are off.
            Eval("1 in", teResult.SyntaxError);
        }

        [Theory]
        [InlineData("", teResult.EmptyError)]
        [InlineData("(1+2))", teResult.ExtraCloseBracketError)]
        [InlineData("asin(2)", teResult.ArgError)]
        [InlineData("ln 0", teResult.ArgError)]
        [InlineData("2 $ 3", teResult.SyntaxError)]
        [InlineData("2 3", teResult.SyntaxError)]
        [InlineData("h*2", teResult.SyntaxError)]
        public void BadExpressionsGiveTheirError(string text, teResult error)
        {
            // asin(2) and ln 0 lie outside the functions' domains, $ is not an operator, two
            // numbers in a row lack an operator, and h is an unknown name.
            Eval(text, error);
        }

        class Host : IPostScriptHost
        {
            public readonly List<double> Printed = new List<double>();
            /// <summary>
            /// Handles only print: it records the top value and drops it with Trim(1), so the stack
            /// ends empty. False for any other command leaves that command unknown.
            /// </summary>
            public bool Execute(string cmd, PostScriptStack stack)
            {
                if (cmd != "print") return false;
                Printed.Add(stack.PeekD(0));
                stack.Trim(1);
                return true;
            }
            public void InitializeDictionary(IDictionary<string, object> dict) { }
        }

        [Fact]
        public void PostScriptRunsOperatorsMacrosAndHostCommands()
        {
            var host = new Host();
            var ps = new PostScriptProcessor(host);
            // 1 2 add 3 mul is 9, 10 4 sub is 6 and 8 2 div is 4, and the defined sq squares 7 to
            // 49. The comment line prints nothing.
            ps.Parse("1 2 add 3 mul print\n% a comment\n10 4 sub print 8 2 div print\n/sq { dup mul } def\n7 sq print", null);
            Assert.Equal(new double[] { 9, 6, 4, 49 }, host.Printed);
            // The dictionary supplies k, so get reads 21 and print records 42 at index 4, because
            // Printed keeps values across calls.
            ps.Parse("/k get 2 mul print", new Dictionary<string, object> { { "k", 21.0 } });
            Assert.Equal(42, host.Printed[4]);
            // A name is defined again, read back by get, and a procedure body runs over lines.
            ps.Parse("/r 3 def /r 4 def /sq {\n% squares the top\ndup mul } def\n/r get sq print", null);
            Assert.Equal(16, host.Printed[5]);
            Assert.Equal(0, ps.Stack.Depth);
            // Assert.Throws needs the exact type, so an unknown command refused by the host must
            // raise a plain Exception, not a subclass.
            Assert.Throws<Exception>(() => ps.Parse("1 frob", null));
        }

        public class Box
        {
            public string Label = "box";
            public double Width { get; set; }
            public double Twice(double v) { return 2 * v; }
        }

        [Fact]
        public void RivetEvaluatesExpressionsVariablesAndMembers()
        {
            var rivet = new Rivet();
            Assert.Equal("7", rivet.EvalText("1 + 2 * 3"));
            // 10 - 4 - 5 gives 1 only when subtraction groups from the left.
            Assert.Equal("1", rivet.EvalText("10 - 4 - 5"));
            // An assignment yields its value and keeps x for later calls on the same Rivet.
            Assert.Equal("4", rivet.EvalText("x = 4"));
            Assert.Equal("16", rivet.EvalText("x * x"));
            Assert.Equal("ab", rivet.EvalText("\"a\" + \"b\""));
            var box = new Box { Width = 3 };
            // With a context object, Width and Label resolve to its property and field and Twice
            // to its method, giving 2 * 3 = 6.
            Assert.Equal(6.0, rivet.Eval("Twice(Width)", box));
            Assert.Equal("box", rivet.Eval("Label", box));
            // An unclosed bracket yields a message starting with "-> " rather than an exception.
            Assert.StartsWith("-> ", rivet.EvalText("(1 + 2"));
            var xs = new List<double> { 1, 2 };
            // SetVar shares the list itself, so the indexed assignment changes the test's own xs.
            rivet.SetVar("xs", xs);
            Assert.Equal("5", rivet.EvalText("xs[1] = 5"));
            Assert.Equal(5, xs[1]);
        }

        [Fact]
        public void DecimalPointIsReadAlikeInEveryCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator. The culture is restored in finally, so
            // other code run later on the thread is unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(3, Eval("1.5*2", teResult.Ok));
                Assert.Equal("3", new Rivet().EvalText("1.5 * 2"));
                var host = new Host();
                new PostScriptProcessor(host).Parse("1.5 2 mul print", null);
                Assert.Equal(3, host.Printed[0]);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
