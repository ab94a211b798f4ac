/*
 * Adds three bool flags with underscore names to BaseDataLoadOptions<HRTraining>, each false until
 * set.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class HRTrainingDataLoadOptions : BaseDataLoadOptions<HRTraining>
    {
        public bool HRTraining_Grade { get; set; }
        public bool HRTraining_TrainingClass { get; set; }
        public bool HRTraining_User { get; set; }
    }
}
