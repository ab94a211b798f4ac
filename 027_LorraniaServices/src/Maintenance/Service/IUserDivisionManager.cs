/*
 * Adds to IBaseManager for UserDivision a list lookup by user and a single lookup by user and
 * division.
 */
using System.Collections.Generic;
using Lorrania.BusinessObjects;
using Lorrania.Services.Maintenance.Service;
namespace Lorrania.Services.Maintenance.Service
{
	public interface IUserDivisionManager : IBaseManager<UserDivision>
	{
		List<UserDivision> FindByUserId(int id);

        /// <summary>
        /// Returns one record for a user and division pair.
        /// </summary>
        UserDivision FindByUserIdAndDivisionId(int userId, int divisionId);
	}
}
