/*
 * Persists HREvaluation records and their HREvaluationScore children through LINQ to SQL on top of
 * BaseDao<HREvaluation>, eager-loading both users and the evaluation type by default. Save and
 * Delete each open a LorraniaTransaction and work in its DataContext. For a new evaluation, Save
 * runs the base save and then relinks each score to the reloaded evaluation row; Delete queues the
 * scores and the evaluation and submits them together. Each returns an empty string on success,
 * and exceptions propagate.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using Lorrania.Persistence;
using Lorrania.BusinessObjects;
using Lorrania.BusinessObjects.Enums;
using Lorrania.BusinessObjects.LoadOptions;
using Lorrania.Persistence.HumanResource.Dao;

namespace Lorrania.Persistence.HumanResource.DaoImpl
{
    public class HREvaluationDao : BaseDao<HREvaluation>, IHREvaluationDao
    {
        #region Constructors
        public HREvaluationDao() 
        {
            LoadOptions = SetupLoadOptions(null);
        }

        /// <summary>
        /// A null argument loads User, User1 and HREvaluationType; otherwise only the flagged ones
        /// are loaded. The flag names tie User to the evaluator and User1 to the employee.
        /// </summary>
        public System.Data.Linq.DataLoadOptions SetupLoadOptions(HREvaluationDataLoadOptions loadOptions)
        {
            //LoadWith dari objek utama
            var returnProperty = new System.Data.Linq.DataLoadOptions();

            if (loadOptions != null)
            {
                if (loadOptions.HREvalaution_EvaluatorUser)
                {
                    returnProperty.LoadWith<HREvaluation>(obj => obj.User);
                }

                if (loadOptions.HREvaluation_EmployeeUser)
                {
                    returnProperty.LoadWith<HREvaluation>(obj => obj.User1);
                }

                if (loadOptions.HREvaluation_EvaluationType)
                {
                    returnProperty.LoadWith<HREvaluation>(obj => obj.HREvaluationType);
                }

            }
            else
            {
                returnProperty.LoadWith<HREvaluation>(obj => obj.User);
                returnProperty.LoadWith<HREvaluation>(obj => obj.User1);
                returnProperty.LoadWith<HREvaluation>(obj => obj.HREvaluationType);
            }

            return returnProperty;
        }
        #endregion

        #region Implement IHREvaluationDao
        public override string Save(HREvaluation e)
        {
            try
            {
                using (LorraniaTransaction mt = new LorraniaTransaction())
                {
                    LorraniaDataContext dataContext = mt.DataContext;

                    if (e.IsNew == true)
                    {
                        // The lookups below query by e.Id and score.Id after base.Save. Single
                        // throws when zero or several rows match, so the null check on hre is
                        // never false.
                        base.Save(e);

                        HREvaluation hre = dataContext.HREvaluations.Where(
                            hre1 => hre1.HREvaluationPK == e.Id).Single();

                        if (hre != null)
                        {
                            foreach (HREvaluationScore score in e.HREvaluationScoreList)
                            {
                                HREvaluationScore hrs = dataContext.HREvaluationScores.Where(
                                    hrs1 => hrs1.HREvaluationScorePK == score.Id).Single();

                                // Setting the association on the score loaded in this context
                                // marks it changed, so the SubmitChanges below writes the new
                                // link.
                                hrs.HREvaluation = hre;
                            }
                        }

                    }
                    else
                    {                        
                        base.Save(e);
                    }

                    //Submit Both Save
                    dataContext.SubmitChanges();

                    // Complete is reached only after SubmitChanges succeeds; if any earlier step
                    // throws, the transaction is disposed without Complete.
                    mt.Complete();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The empty string is the success result, and failures arrive as exceptions instead.
            return "";
        }

        public override string Delete(HREvaluation e)
        {
            try
            {
                using (LorraniaTransaction mt = new LorraniaTransaction())
                {
                    LorraniaDataContext dataContext = mt.DataContext;
                    // The evaluation is reloaded by id in the transaction's context, so the
                    // caller's object need not be attached to it; Single throws if no row has that
                    // id.
                    HREvaluation hre = dataContext.HREvaluations
                        .Where(hre1 => hre1.HREvaluationPK == e.Id).Single();

                    // Queuing the child scores with their parent lets one SubmitChanges remove the
                    // rows that reference the evaluation together with it.
                    dataContext.HREvaluationScores.DeleteAllOnSubmit(hre.HREvaluationScores);
                    dataContext.HREvaluations.DeleteOnSubmit(hre);

                    dataContext.SubmitChanges();

                    mt.Complete();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return "";
        }
        #endregion

    }//end HREvaluationDao

}//end Lorrania.Persistence.HumanResource.DaoImpl
