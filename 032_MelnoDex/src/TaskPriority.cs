/*
 * Task priorities rising from None at 0 to Immediate at 5.
 */
namespace MelnoDex
{
    public enum TaskPriority
    {
        None = 0,
        Low,
        Normal,
        High,
        Urgent,
        Immediate
    }
}
