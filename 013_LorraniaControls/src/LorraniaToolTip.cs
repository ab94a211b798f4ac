/*
 * A tooltip that shows one business object. Setting BusinessObject calls SetData, which the
 * derived tooltips override to fill their controls from it.
 */
using System.Windows.Controls;
using Lorrania.BusinessObjects;

namespace Lorrania.Controls
{
    public class LorraniaToolTip : ToolTip
    {
        private BusinessEntityBase _businessObject;

        public BusinessEntityBase BusinessObject
        {
            get { return _businessObject; }
            set
            {
                _businessObject = value;
                SetData();
            }
        }

        public virtual void SetData()
        {
        }
    }
}
