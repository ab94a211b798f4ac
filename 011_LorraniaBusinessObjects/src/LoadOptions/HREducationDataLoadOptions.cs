/*
 * Three switches, false by default, choose whether the user, degree and school type are fetched
 * with an HREducation.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	public class HREducationDataLoadOptions : BaseDataLoadOptions<HREducation>
	{
		public bool HREducationLoadWithUser { get; set; }

		public bool HREducationLoadWithDegree { get; set; }

		public bool HREducationLoadWithSchoolType { get; set; }

		public HREducationDataLoadOptions()
	    {
	    }
	}
}
