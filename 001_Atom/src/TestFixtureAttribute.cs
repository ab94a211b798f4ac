/*
 * Defines a class attribute, allowed once per class, that carries a name, a tag and a numeric
 * order; both constructors set Tag and Order to the same defaults.
 */
using System;

namespace Atom
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]	
	public class TestFixtureAttribute : Attribute
	{

		#region Methods

		/// <summary>
		/// Name stays null here; only the string constructor sets it.
		/// </summary>
		public TestFixtureAttribute()
		{
			Tag = "";
			Order = UNORDERED;
		}

		public TestFixtureAttribute(string name)
		{
			Name = name;
			Tag = "";
			Order = UNORDERED;
		}
		#endregion

		#region Properties

		public string Name
		{
		  get { return _name; }
		  set { _name = value; }
		}

		public string Tag
		{
		  get { return _tag; }
		  set { _tag = value; }
		}

		public double Order
		{
		  get { return _order; }
		  set { _order = value; }
		}

		#endregion

		private string _name;
		private string _tag;
		public const double UNORDERED = 99999999;
		private double _order;
	}
}
