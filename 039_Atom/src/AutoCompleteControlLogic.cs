/*
 * Declares a suggestion callback delegate taking a query string and an int, and a FuncType enum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;


namespace Atom
{
	public delegate IEnumerable AutoSuggestCallback (string queryTerm, int nRes);

	enum FuncType
	{
		Predicate,
		Handler,
		Both,
		Unknown
	}
}
