/*
 * Carries the choices for a rate update: one boolean flag per cost category plus an overhead rate
 * type.
 */
using System;
using System.Windows;

namespace Lorrania.Quoting
{
    public class QuoteUpdateRatesUtil
    {

        public Boolean UpdateType { get; set; }
        public Boolean UpdateAssembly { get; set; }
        public Boolean Operation { get; set; }
        public Boolean Standard { get; set; }
        public Boolean Kit { get; set; }
        public Boolean Material { get; set; }
        public Boolean Hardware_Supplies { get; set; }
        public Boolean OutsideProcessing { get; set; }
        public Lorrania.BusinessObjects.OverheadRateType OverheadRateType { get; set; }

       /// <summary>
       /// Turns every flag off and gives OverheadRateType a fresh default instance instead of null.
       /// </summary>
       public void  ResetAll()
       {
           this.UpdateAssembly = false;
           this.UpdateType = false;
           this.Operation = false;
           this.Standard = false;
           this.Kit = false;
           this.Material = false;
           this.Hardware_Supplies = false;
           this.OutsideProcessing = false;
           this.OverheadRateType = new Lorrania.BusinessObjects.OverheadRateType();

       }

    }
}
