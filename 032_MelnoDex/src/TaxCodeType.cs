/*
 * Tax code kinds 0 and 1, whose display texts are "Taxable" and "Non-Taxable".
 */
using MelnoDex.Configuration;

namespace MelnoDex
{
    public enum TaxCodeType
    {
        [StringValue("Taxable")]
        Taxable = 0,
        [StringValue("Non-Taxable")]
        NonTaxable = 1
    }
}
