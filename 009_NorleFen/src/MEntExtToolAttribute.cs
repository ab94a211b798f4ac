/*
 * Attribute naming and describing an external tool, placed on an assembly or a class.
 */
using System;

namespace NorleFen {
	[AttributeUsage( AttributeTargets.Assembly | AttributeTargets.Class )]
	public class MEntExtToolAttribute : Attribute {
		public string Name;
		public string Description;
	}
}
