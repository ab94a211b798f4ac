/*
 * Load options for RouterWorkCenterMachine with two switches, both false by default, naming its
 * Machine and RouterWorkCenter.
 */
using CysaVio;

namespace Lorrania.BusinessObjects.LoadOptions
{
    public class RouterWorkCenterMachineDataLoadOptions : BaseDataLoadOptions<RouterWorkCenterMachine>
    {
        public bool MachineLoadWithRouterWorkCenterMachine {get;set;}

        public bool RouterWorkCenterLoadWithRouterWorkCenterMachine {get;set;}


    }
}
