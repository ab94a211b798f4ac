/*
 * Names, as a string, an exception type for a method; the attribute may repeat on one method.
 */
using System;


namespace Atom
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class ExpectedExceptionAttribute : Attribute
	{
		public ExpectedExceptionAttribute(string typeName)
		{
			TypeName = typeName;
		}

		public string TypeName
		{
			get { return _typeName; }
			set { _typeName = value; }
		}

		public string TestTag
		{
			get { return _testTag; }
			set { _testTag = value; }
		}

		
		private string _typeName;
		/// <summary>
		/// Null unless TestTag is set where the attribute is applied.
		/// </summary>
		private string _testTag;
	}
}
