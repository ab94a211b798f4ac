/*
 * Reads Machine rows through LINQ to SQL, fetching with each row only the associations chosen by
 * per-association flags. The constructor installs the set that fetches every association.
 * FindByWorkCenterId builds its compiled query on first use and keeps it in a static property
 * shared by every instance. CompileFunction can run that query ahead of time, so the first real
 * lookup skips compilation. Other function names are passed on to the base class.
 */
namespace Lorrania.Persistence.Maintenance.DaoImpl
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using Lorrania.BusinessObjects;
    using Lorrania.BusinessObjects.LoadOptions;
    using Lorrania.Persistence.Maintenance.Dao;

    public class MachineDao : BaseDao<Machine>, IMachineDao
    {
        /// <summary>
        /// Stays null until FindByWorkCenterId first runs, either called directly or through
        /// CompileFunction; after that every MachineDao instance reuses the same delegate.
        /// </summary>
        public static Func<LorraniaDataContext, int?, IOrderedQueryable<Machine>> FindByWorkCenterIdCompiledQuery { get; set; }

        public MachineDao()
        {
            // Passing null selects the branch that eager-loads all twelve associations, so by
            // default every lookup fills them.
            this.LoadOptions = this.SetupLoadOptions(null);
        }

        public override void CompileFunction(string functionName)
        {
            // A name already in the list is skipped, so repeated calls do not run the query again.
            string existedFunctionName = this.CompiledFunctionNameList.Where(functionName1 => functionName1 == functionName).FirstOrDefault();
            if (existedFunctionName == null)
            {
                if (functionName == "FindByWorkCenterId")
                {
                    // Running the query once builds and stores the static compiled delegate; the
                    // returned list is discarded and only that side effect matters.
                    this.FindByWorkCenterId(-1);
                    this.CompiledFunctionNameList.Add(functionName);
                }
                else
                {
                    base.CompileFunction(functionName);
                }
            }
        }

        #region Setup Load Options

        /// <summary>
        /// Each true flag adds one association to the eager-load set, so an options object with
        /// every flag false yields an empty set and nothing is fetched along with the machines.
        /// </summary>
        public DataLoadOptions SetupLoadOptions(MachineDataLoadOptions loadOptions)
        {
            DataLoadOptions dataLoad = new DataLoadOptions();

            if (null != loadOptions)
            {
                if (loadOptions.WorkCenterLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.WorkCenter);
                if (loadOptions.DivisionLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.Division);
                if (loadOptions.EmployeeShift1LoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.User);
                if (loadOptions.EmployeeShift2LoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.User1);
                if (loadOptions.EmployeeShift3LoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.User2);
                if (loadOptions.MachineCategoryLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.MachineCategory);
                if (loadOptions.MachineStatusLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.MachineStatus);
                if (loadOptions.MachineTypeLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.MachineType);
                if (loadOptions.ManufacturerLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.Party);
                if (loadOptions.SiteLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.Site);
                if (loadOptions.VendorLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.Party1);
                if (loadOptions.SchedulingModeLoadWithMachine) dataLoad.LoadWith<Machine>(machine1 => machine1.SchedulingMode);                
            }
            else
            {
                dataLoad.LoadWith<Machine>(machine1 => machine1.WorkCenter);
                dataLoad.LoadWith<Machine>(machine1 => machine1.Division);
                dataLoad.LoadWith<Machine>(machine1 => machine1.User);
                dataLoad.LoadWith<Machine>(machine1 => machine1.User1);
                dataLoad.LoadWith<Machine>(machine1 => machine1.User2);
                dataLoad.LoadWith<Machine>(machine1 => machine1.MachineCategory);
                dataLoad.LoadWith<Machine>(machine1 => machine1.MachineStatus);
                dataLoad.LoadWith<Machine>(machine1 => machine1.MachineType);
                dataLoad.LoadWith<Machine>(machine1 => machine1.Party);
                dataLoad.LoadWith<Machine>(machine1 => machine1.Site);
                dataLoad.LoadWith<Machine>(machine1 => machine1.Party1);
                dataLoad.LoadWith<Machine>(machine1 => machine1.SchedulingMode);            
            }
            return dataLoad;
        }
        #endregion

        #region Custom
        public List<Machine> FindByWorkCenterId(int id)
        {
            List<Machine> machines = null;

            // Compilation happens only on the first call; later calls go straight to the stored
            // delegate.
            if (MachineDao.FindByWorkCenterIdCompiledQuery == null)
            {
                MachineDao.FindByWorkCenterIdCompiledQuery = CompiledQuery.Compile((LorraniaDataContext dataContext1, int? id1) =>
                            from machine1 in dataContext1.Machines
                            where machine1.WorkCenterFK == id1
                            select machine1
                            into machine
                            orderby machine.MachineDescription
                            select machine);
            }

            using (LorraniaDataContext dataContext = new LorraniaDataContext())
            {
                // With tracking off, the context returns read-only entities and does not
                // defer-load associations, so only the associations named in LoadOptions are
                // filled in.
                dataContext.ObjectTrackingEnabled = false;
                dataContext.LoadOptions = this.LoadOptions;
                // ToList runs the query while the context is still open, before the using block
                // disposes it.
                machines = MachineDao.FindByWorkCenterIdCompiledQuery(dataContext, id).ToList();
            }

            return machines;
        }
        #endregion
    }
}
