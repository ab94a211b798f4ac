/*
 * Reads the current time from the database server through a short-lived data context, instead of
 * using the local clock.
 */
using System;
using MelnoDex;

namespace CysaVio.Utilities
{
    public class DateAndTimeUtil
    {
        public static DateTime GetCurrentServerTime()
        {
            using (LorraniaDocsDataContext db = new LorraniaDocsDataContext())
                return db.GetServerDate();
        }

    }
}
