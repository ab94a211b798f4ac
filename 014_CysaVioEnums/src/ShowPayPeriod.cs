/*
 * Pay period filter: Posted is 0, All is 1 and NonPosted is 2.
 */
namespace CysaVio.Enums
{
    public enum ShowPayPeriod
    {
        Posted = 0,
        All = 1,
        NonPosted = 2
    }
}
