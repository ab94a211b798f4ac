/*
 * Data context kinds: Regular is 0 and Compact is implicitly 1.
 */
namespace MelnoDex.Configuration
{
    public enum DataContextType
    {
        Regular = 0,
        Compact
    }
}
