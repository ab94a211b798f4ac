/*
 * An exception whose message is formatted from fmt and objs, with kind stored in Data under
 * TestTag.
 */
using System;

namespace Atom
{
    public sealed class ShifterException : Exception
    {
        public ShifterException(string kind, string fmt, params object[] objs)
            : base(string.Format(fmt, objs))
        {
            Data.Add("TestTag", kind);
        }
    }
}
