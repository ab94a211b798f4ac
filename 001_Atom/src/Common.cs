using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Atom {
	/// <summary>
	/// We, the front end, have typed persistance values like int that
	/// persist in different ways by platform.  This is a Lingo enum
	/// with those prims specified.
	/// </summary>
	public enum PrimKind {
		Bool, Byte, Char, Double, Float,
		Int, Long, Short, String, UInt, ULong, UShort,
		Unknown
	}

	/* IPostScriptHost -- an interface that is needed to service our needs
	 * when we're running into embedded PostScript.
	 */
	public interface IPostScriptHost {
		// cmd - incoming cmd
		// stack - postscript stack.
		//		true - command was recognized, and executed.
		//		false - command was not recognized
		bool Execute(string cmd, PostScriptStack stack);

		// dict - dictionary of named objects (created using 'def' operator)
		// Initialize this dictionary with any objects you would like to export to the client script
		void InitializeDictionary(IDictionary<string, object> dict);
	} // IPostScriptHost

	public interface IUnaryExpr :IExpr {
		IExpr Operand { get; }

	}
	public interface IBinaryExpr : IExpr {
		IExpr Left { get; }
		IExpr Right { get; }
	}
	public interface IOperandExpr : IExpr {
	}
	public interface IExpr {
		string Payload { get; }
		string Expr { get; }
	}

	// interface to shift for serialization / De-serialization
	public interface IShiftable {
		void Shift(Shifter shifter);
	}
}
