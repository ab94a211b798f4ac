/*
 * Flags choosing which related records load with each Project, such as division, creator,
 * estimator, department, party, status and state.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
	using System.Data.Linq;
	using System.Linq.Expressions;
	
	/// <summary>
	/// Has no base class, so it holds only these flags and nothing inherited.
	/// </summary>
	public class ProjectDataLoadOptions
	{
		public bool Project_Division { get; set; }
		public bool Project_CreatedBy { get; set; }
		public bool Project_MaterialsVerifiedBy { get; set; }
		public bool Project_Estimator { get; set; }		
		public bool Project_ProjectItemClass { get; set; }
		public bool Project_MaterialSource { get; set; }
		public bool Project_Department { get; set; }
		public bool Project_Party { get; set; }
		public bool Project_ProjectStatus { get; set; }
        public bool Project_State { get; set; }
	}
}
