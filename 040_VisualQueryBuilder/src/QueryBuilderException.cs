/*
 * Exception carrying only a message, passed unchanged to the base Exception.
 */
using System;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder
{
	public class QueryBuilderException : Exception
	{
		public QueryBuilderException(string excepText) : base(excepText)
		{
		}
	}
}
