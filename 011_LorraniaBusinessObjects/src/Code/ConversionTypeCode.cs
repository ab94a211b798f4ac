/*
 * A code class with only an empty constructor; it defines no values.
 */
namespace Lorrania.BusinessObjects.Code
{
    public class ConversionTypeCode
    {
        public ConversionTypeCode()
        { 
        
        }
    }
}
