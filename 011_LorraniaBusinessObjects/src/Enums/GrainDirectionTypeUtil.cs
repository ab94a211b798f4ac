/*
 * Maps grain direction between a nullable bool and GrainDirectionType: true is Vertical, false is
 * Horizontal and null is None. The two methods round-trip these three values.
 */
namespace Lorrania.BusinessObjects.Enums
{
	public class GrainDirectionTypeUtil
	{
		public static GrainDirectionType ConvertToGrainDirection(bool? value)
		{
			if(value == true)
			{
				return GrainDirectionType.Vertical;
				
			}
			else if(value == false)
			{
				return GrainDirectionType.Horizontal;
			}
			
			return GrainDirectionType.None;
		}
		
		public static bool? ConvertToBool(GrainDirectionType type)
		{
			switch(type)
			{
				case GrainDirectionType.None:
                    return null;
				case GrainDirectionType.Horizontal:
					return false;
				case GrainDirectionType.Vertical:
					return true;
			}
			
			// Any other enum value also gives null.
			return null;
		}
		
	}
}
