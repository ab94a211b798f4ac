/*
 * Extends IBaseManager for Comment with list lookups by comment type id.
 */
using System;
using System.Collections.Generic;
using Lorrania.Persistence.MaintenanceParameters;
using Lorrania.BusinessObjects;

namespace Lorrania.Services.Maintenance.Service
{
    public interface ICommentManager : IBaseManager<Comment>
    {
        List<Comment> FindByCommentTypeId(Int32 commentTypeId);
        /// <summary>
        /// Unlike the type id, searchById is a String, not an integer.
        /// </summary>
        List<Comment> FindByCommentTypeIdAndId(Int32 commentTypeId, String searchById);
    }
}
