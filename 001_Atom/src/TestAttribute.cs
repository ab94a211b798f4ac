/*
 * Marks a method at most once, storing an optional name and two flags, Skip and OnlyThis, both
 * false unless set.
 */
using System;

namespace Atom
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class TestAttribute : Attribute
	{
		/// <summary>
		/// Name stays null when this constructor is used.
		/// </summary>
		public TestAttribute()
		{
		}
		public TestAttribute(string name)
		{
			Name = name;
		}		

		public string Name
		{
		  get { return _name; }
		  set { _name = value; }
		}
		public bool Skip
		{
			get { return _skip; }
			set { _skip = value; }
		}
		public bool OnlyThis
		{
			get { return _thisOnly; }
			set { _thisOnly = value; }
		}

		private string _name;
		private bool _skip;
		private bool _thisOnly;
	}
}
