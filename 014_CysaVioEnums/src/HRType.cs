/*
 * Fourteen HRType categories, numbered 0 through 13 in alphabetical order; the explicit values
 * keep each integer fixed if members are reordered or inserted.
 */
namespace CysaVio.Enums
{
    public enum HRType
    {
        AddressHistory = 0,
        Awards = 1,
        Benefits = 2,
        Certifications = 3,
        Dependent = 4,
        Education = 5,
        Emergency = 6,
        Evaluations = 7,
        Others = 8,
        Personal = 9,
        Training = 10,
        User = 11,
        Warnings = 12,
        WorkInformation = 13
    }
}
