/*
 * Exception whose message names a missing material type, using either its short id or its name,
 * whichever the constructor received.
 */
namespace NorleFen
{
	public class MaterialTypeMissingException : MEntException
	{
		private object MType;

		public MaterialTypeMissingException(short id)
		{
			MType = id;
		}

		public MaterialTypeMissingException(string name)
		{
			MType = name;
		}

		public override string Message
		{
			get
			{
				return string.Format("MetaCAM doesn't contain material type '{0}'", MType);
			}
		}
	}
}
