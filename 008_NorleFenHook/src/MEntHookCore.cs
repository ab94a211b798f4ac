/*
 * Defines the notifications placed on requests: Error and Warning set Kind, Message and a short
 * Name code. The subclasses fix the message and code for common failures. XMLParseException
 * returns the text it was given as its Message.
 */
using System;
using System.Linq.Expressions;
using Atom;
using DMSLib;
namespace NorleFen.Hook {
    internal class Error : Notification {
        public Error(string msg, string name) {
            Kind = "Error";
            Message = msg;
            Name = name;
        }
    }
    internal class Warning : Notification {
        public Warning(string msg, string name) {
            Kind = "Warning";
            Message = msg;
            Name = name;
        }
    }
    internal class RequestMissingError : Error {
        public RequestMissingError()
            : base("Request element is missing.", "RequestBodyMissing") {
        }
    }
    internal class InvalidRequestError : Error {
        public InvalidRequestError()
            : base("Request command missing or invalid. Add 'cmd=get, post, put or delete' to the request body.", "InvalidRequest") {
        }
    }
    internal class NotSupportedError : Error {
        public NotSupportedError()
            : base("Request not supported.", "NotSupportedError") {
        }
    }
    /// <summary>
    /// The message embeds the exception text, for example "Error running last query: timeout".
    /// </summary>
    internal class QueryError : Error {
        public QueryError(Exception ex)
            : base("Error running last query: " + ex.Message, "QueryError") {
        }
    }

    public class XMLParseException : MEntException {
        protected string Error;
        public XMLParseException(string error) {
            Error = error;
        }
        public override string Message {
            get { return Error; }
        }
    }
}
