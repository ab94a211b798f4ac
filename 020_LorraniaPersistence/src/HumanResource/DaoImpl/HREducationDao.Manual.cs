/*
 * Builds the LINQ to SQL eager-loading rules for HREducation rows. Each of the three associations
 * (User, UserCodeItem, UserCodeItem1) is loaded with the row only when its flag is set, or always
 * when no options object is given. The constructor calls this with null, so that is the default.
 */
using System;
using System.Data.Linq;
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    partial class HREducationDao
    {
        // ----------------------------------------------------------
        // Service Func:
        //  * Setup Load Options
        // ----------------------------------------------------------
        // Params: loadOptions:
        // Return: DataLoadOptions
        // ----------------------------------------------------------
        public DataLoadOptions SetupLoadOptions(BusinessObjects.LoadOptions.HREducationDataLoadOptions loadOptions)
        {
            var dataLoadOptions = new DataLoadOptions();

            // A non-null options object starts from nothing, so an all-false object loads no
            // associations, unlike null.
            if (loadOptions != null)
            {
                if (loadOptions.HREducationLoadWithUser)
                {
                    dataLoadOptions.LoadWith<HREducation>(obj => obj.User);
                }

                if (loadOptions.HREducationLoadWithDegree)
                {
                    dataLoadOptions.LoadWith<HREducation>(obj => obj.UserCodeItem);
                }

                if (loadOptions.HREducationLoadWithSchoolType)
                {
                    dataLoadOptions.LoadWith<HREducation>(obj => obj.UserCodeItem1);
                }
            }
            else
            {
                // Null means load everything: all three associations come back in the same query
                // as the education row.
                dataLoadOptions.LoadWith<HREducation>(obj => obj.User);
                dataLoadOptions.LoadWith<HREducation>(obj => obj.UserCodeItem);
                dataLoadOptions.LoadWith<HREducation>(obj => obj.UserCodeItem1);
            }

            return dataLoadOptions;
        }
    }
}
