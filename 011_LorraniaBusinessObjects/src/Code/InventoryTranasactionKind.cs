/*
 * Holds one inventory transaction kind text; ShipOut's value ends with a space, so exact
 * comparisons must include it.
 */
using System;
using System.Linq.Expressions;

namespace Lorrania.BusinessObjects.Code
{
    public class InventoryTranasactionKind
    {
        public const String ShipOut = "Shipped out ";
    }
}
