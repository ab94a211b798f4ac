/*
 * Data access for Country on BaseDao, whose SetupLoadOptions builds LINQ to SQL eager-load rules
 * for Project objects. Given a ProjectDataLoadOptions, it adds one LoadWith for each flag that is
 * set. Given null, it adds all five.
 */
using Lorrania.BusinessObjects;

namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    public class CountryDao : BaseDao<Country>, Lorrania.Persistence.Maintenance.Dao.ICountryDao
    {
        #region ICountryDao Members

        public System.Data.Linq.DataLoadOptions SetupLoadOptions(Lorrania.BusinessObjects.LoadOptions.ProjectDataLoadOptions loadOptions)
        {

            System.Data.Linq.DataLoadOptions loadopts = new System.Data.Linq.DataLoadOptions();

            if (loadOptions != null)
            {
                // Flag names differ from the properties they load: Project_CreatedBy loads User
                // and Project_MaterialsVerifiedBy loads User1. Division, MaterialSource and
                // ItemClass match their flags by name. An options object with every flag false
                // yields empty options.
                if (loadOptions.Project_CreatedBy)
                    loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.User);
                    
                if (loadOptions.Project_Division)
                    loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.Division);

                if (loadOptions.Project_MaterialSource)
                    loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.MaterialSource);

                if (loadOptions.Project_MaterialsVerifiedBy)
                    loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.User1);
                    
                if (loadOptions.Project_ProjectItemClass)
                    loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.ItemClass);                
                    
            }
            else { 
                // With no options, all five related objects load with each Project, the same
                // result as passing options with every flag set.
                loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.User);
                loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.Division);
                loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.MaterialSource);
                loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.User1);
                loadopts.LoadWith<Lorrania.BusinessObjects.Project>(project => project.ItemClass);
            }

            return loadopts;
        }

        #endregion
    }
}
