/*
 * Adds to IBaseManager for TrainingHelp a list lookup keyed by module id.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;


namespace Lorrania.Services.Maintenance.Service
{
	public interface ITrainingHelpManager : IBaseManager<TrainingHelp>
	{
		List<TrainingHelp> FindByModuleId (int moduleId);
	}
}
