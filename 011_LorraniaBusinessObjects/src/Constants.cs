namespace Lorrania
{
    public static class Constants
    {
        /// <summary>
        /// UserAccrualLog.AdjustmentType values: the accrual screen stores its combo index (0 = hours
        /// accrued, 1 = hours taken) and the accrual DAOs total the logs by these values.
        /// </summary>
        public enum AdjustmentAction
        {
            Accrue = 0,
            Take = 1
        }
    }
}
