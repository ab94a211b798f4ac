/*
 * Data access for HRTraining records built on the generic BaseDao, whose LoadOptions the
 * constructor sets once from SetupLoadOptions(null). SetupLoadOptions turns an
 * HRTrainingDataLoadOptions flag object into a LINQ to SQL DataLoadOptions that names which
 * related rows are fetched together with each HRTraining. Passing null selects all three
 * relations; otherwise only the flagged ones are included.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence.HumanResource.Dao;
using Lorrania.Persistence;
using System.Windows.Forms;
using System.Data.Linq;
using Lorrania.BusinessObjects.LoadOptions;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HRTrainingDao : BaseDao<HRTraining>, IHRTrainingDao
    {
        public HRTrainingDao()
        {
            #region LoadWith all Data

            LoadOptions = SetupLoadOptions(null);

            #endregion LoadWith all Data
        }

        public DataLoadOptions SetupLoadOptions(HRTrainingDataLoadOptions loadOptions)
        {
            // load with specific data
            DataLoadOptions newLoadOptions = new DataLoadOptions();
            // A non-null object with every flag off yields an empty DataLoadOptions, so nothing
            // loads eagerly, unlike null; a flag counts only when it equals true.
            if (loadOptions != null)
            {
                if (loadOptions.HRTraining_Grade == true)
                    newLoadOptions.LoadWith<HRTraining>(obj => obj.UserCodeItem);
                if (loadOptions.HRTraining_TrainingClass == true)
                    newLoadOptions.LoadWith<HRTraining>(obj => obj.UserCodeItem1);
                if (loadOptions.HRTraining_User == true)
                    newLoadOptions.LoadWith<HRTraining>(obj => obj.User);
            }

            // load with (default)
            else
            {
                // LoadWith Data
                newLoadOptions.LoadWith<HRTraining>(obj => obj.User);
                newLoadOptions.LoadWith<HRTraining>(obj => obj.UserCodeItem); // Grade
                newLoadOptions.LoadWith<HRTraining>(obj => obj.UserCodeItem1); // TrainingClass
            }

            // return
            return newLoadOptions;
        }
    }
}
