/*
 * An exception type with a default constructor and a protected constructor that rebuilds it from
 * SerializationInfo during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
            : base(info, context)   {}
        public OpenMPWithMultipleAppdomainsException() : base() { }
    }
}
