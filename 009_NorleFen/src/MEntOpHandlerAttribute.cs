/*
 * Attribute for classes or methods that pairs an MEntOp with a file type, given through the
 * constructor or as named properties.
 */
using System;

namespace NorleFen {
	[AttributeUsage(AttributeTargets.Class|AttributeTargets.Method)]
	public class MEntOpHandlerAttribute : Attribute {
		public MEntOpHandlerAttribute() {
		}

		public MEntOpHandlerAttribute(MEntOp Op, string filetype) {
			this.Operation = Op;
			this.FileType = filetype;
		}
		
		public MEntOp Operation { get; set; }
		public string FileType { get; set; }

	}
}
