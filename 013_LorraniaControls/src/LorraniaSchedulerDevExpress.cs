/*
 * Exposes the DevExpress SchedulerControl under a Lorrania type, adding nothing beyond the base
 * constructor.
 */
using DevExpress.Xpf.Scheduler;
using System.Windows;
using System.Windows.Controls;

namespace Lorrania.Controls
{
    public class LorraniaSchedulerDevExpress : SchedulerControl
    {
        public LorraniaSchedulerDevExpress() : base()
        {

        }
    }
}
