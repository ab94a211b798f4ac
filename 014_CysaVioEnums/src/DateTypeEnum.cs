/*
 * Five kinds of date, numbered 0 through 4, starting with DueDate.
 */
namespace CysaVio.Enums
{
    public enum DateTypeEnum
    {
        DueDate = 0,
        PromiseDate = 1,
        OriginalDate = 2,
        ExpectedReleaseDate = 3,
        ReleaseDate = 4
    }
}
