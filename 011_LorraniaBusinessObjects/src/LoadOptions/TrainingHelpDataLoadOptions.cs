using Lorrania.BusinessObjects;

namespace Lorrania.BusinessObjects.LoadOptions
{
	/// <summary>
	/// Two switches, both false by default, cover the application type and module of a
	/// TrainingHelp.
	/// </summary>
	public class TrainingHelpDataLoadOptions : BaseDataLoadOptions<TrainingHelp>
	{
		public bool ApplicationTypeLoadWithTrainingHelp { get; set; }
		
		public bool ModuleLoadWithTrainingHelp { get; set; }
		
		
		public TrainingHelpDataLoadOptions()
	    {
	    }
	}
}
