/*
 * Exception for parser failures, whose message is prefixed with "Parsing error: ".
 */
#region Using Directives

using System;

#endregion

namespace VisualQueryBuilder.SqlQueryParser
{   
    public class ParserException : Exception
    {
        public ParserException(string message) 
            : base("Parsing error: " + message) { }
    }
}
