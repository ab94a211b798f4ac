/*
 * Names five kinds of order date, so callers can say which date they mean.
 */
using Lorrania.BusinessObjects;
using Lorrania.Persistence;
namespace Lorrania.SalesOrders.Util
{
    public enum DateTypeEnum
    {
        DueDate,
        PromiseDate,
        OriginalDate,
        ExpectedReleaseDate,
        ReleaseDate
    }
}
