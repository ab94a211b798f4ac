/*
 * Codes for a file's lock or check-out state, with fixed numeric values.
 */
using System;

namespace CysaVio.Enum
{
    public enum FileStatusState
    {
        Locked = 2,
        CheckedOutInLorraniaDocs = 1,
        CheckedOutInDaemon = 0
    }
}
