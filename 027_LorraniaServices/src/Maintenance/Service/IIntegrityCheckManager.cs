/*
 * Extends IBaseManager for IntegrityCheck with a list lookup by an integer project value and a Run
 * method that takes one check and returns nothing.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface IIntegrityCheckManager : IBaseManager<IntegrityCheck>
    {
        List<IntegrityCheck> FindByProject(Int32 project);
        void Run(IntegrityCheck integrityCheck);
    }
}
