/*
 * Holds a comment text together with the operation ID it belongs to.
 */
using System.Windows.Controls;

using Lorrania.Client.CommonDialogs;

namespace Lorrania.Client.Util
{
    public class RouterSaveComments
    {
        public string Comment { get; set; }
        public int OperationID { get; set; }
    }
}
