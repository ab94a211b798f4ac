/*
 * Load options for customer groups, with no flags of its own beyond the base.
 */
namespace Lorrania.BusinessObjects.LoadOptions
{
    public class CustomerGroupDataLoadOptions : BaseDataLoadOptions<CustomerGroup>
    {
        public CustomerGroupDataLoadOptions()
        {
        }

    }
}
