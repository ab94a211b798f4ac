/*
 * Computer categories as single-bit values; Domain sets the sign bit via unchecked.
 */
namespace Atom
{
    public enum ComputerType
    {
        WorkStation = 1,
        Server = 2,
        SqlServer = 4,
        DomainController = 8,
        Domain = unchecked((int)0x80000000)
    }
}
