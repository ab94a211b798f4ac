/*
 * A last-in-first-out stack of untyped values kept in a list, with TopOfStack counting elements
 * alongside it. Peek counts from the top, where depth 0 is the top, and the typed Peek variants
 * cast that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Atom
{
    public sealed class PostScriptStack
    {
        public int Depth
        {
            get
            {
                return Data.Count();
            }
        }

        public object Peek(int depth)
        {
            return Data[TopOfStack - depth - 1];
        }
        public double PeekD(int depth)
        {
            return (double)Peek(depth);
        }
        public int PeekN(int depth)
        {
            return (int) Peek(depth);
        }
        public string PeekS(int depth)
        {
            var real=  (string) Peek (depth);
            // Strips parentheses from both ends, so (abc) becomes abc.
            return real.Trim(new char[]{'(',')'});
        }
        public void Push(object o)
        {
            Data.Add(o);
            TopOfStack++;
        }
        public void TrimPush(object o, int trimDepth)
        {
            Trim(trimDepth);
            Data.Add(o);
            TopOfStack++;
        }
        public void Trim(int depth)
        {
            // Lowers the counter first and then removes from that index: with five items, Trim(2)
            // removes indices 3 and 4.
            Data.RemoveRange(TopOfStack = TopOfStack - depth, depth);
        }
        public object Pop()
        {
            var val = Peek(0);
            Trim(1);
            return val;
        }

        List<object> Data = new List<object>();
        int TopOfStack = 0;
    }
}
