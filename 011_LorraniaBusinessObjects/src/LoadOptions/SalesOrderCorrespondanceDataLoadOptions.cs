/*
 * Two flags for loading a sales-order correspondence's type and user; unlike the other option
 * classes here, it derives from no base class.
 */
using System;
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class SalesOrderCorrespondanceDataLoadOptions
    {
        #region Boolean Properties
        public bool SalesOrderCorrespondanceTypeLoadWithSalesOrderCorrespondance
        { get; set; }
        public bool UserLoadWithSalesOrderCorrespondance { get; set; }
        #endregion
    }
}
