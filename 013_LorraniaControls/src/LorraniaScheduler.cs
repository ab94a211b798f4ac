/*
 * Scheduler subclass that gives the project its own type over C1Scheduler.
 */
using C1.WPF.C1Schedule;

namespace Lorrania.Controls
{
    public class LorraniaScheduler : C1Scheduler
    {
        public LorraniaScheduler()
        {

        }
    }
}
