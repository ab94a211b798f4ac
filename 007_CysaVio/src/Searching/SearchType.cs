/*
 * Common base of every search item. Each kind below it (boolean, date, text, selection) declares
 * its own condition list and SQL builder, so this base declares none.
 */
namespace CysaVio.Searching
{
    public abstract class SearchType
    {
    }
}
