/*
 * Maps each maintenance schedule progress value, in steps of ten from 0 to 100, to a percent label
 * for display. The table is built on the first read of MaintenanceScheduleProgress and the same
 * instance is returned on every later read. The labels are fixed text written here, not looked up
 * from language resources.
 */
using System;
using System.Collections.Generic;
using Lorrania.Resources;
using static Lorrania.BusinessObjects.Enums.MiscellaneousDictionary;

namespace Lorrania.Client.Dictionary
{
    public static class MaintenanceScheduleDictionary
    {
        /// <summary>
        /// Stays null until the first read of MaintenanceScheduleProgress, and nothing in this
        /// class sets it back to null.
        /// </summary>
        private static Dictionary<MaintenanceScheduleProgressEnum, String> _maintenanceScheduleProgress;
        public static Dictionary<MaintenanceScheduleProgressEnum, String> MaintenanceScheduleProgress
        {
            get
            {
                // The null check is what limits the build to one time; every later read skips this
                // block and returns the filled table.
                if (_maintenanceScheduleProgress == null)
                {
                    _maintenanceScheduleProgress = new Dictionary<MaintenanceScheduleProgressEnum, String>();
                    // Dictionary.Add throws ArgumentException if a key is added twice, so each
                    // enum value may appear only once in this list.
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent0, "0 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent10, "10 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent20, "20 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent30, "30 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent40, "40 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent50, "50 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent60, "60 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent70, "70 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent80, "80 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent90, "90 %");
                    _maintenanceScheduleProgress.Add(MaintenanceScheduleProgressEnum.Percent100, "100 %");
                }
                return _maintenanceScheduleProgress;
            }
        }
    }
}
