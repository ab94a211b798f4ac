/*
 * Turns a bound number into the operation name of the quote assembly with the same sequence
 * number, found by walking a tree view passed as the converter parameter. Convert looks only at
 * the children of the parameter's first child item. It reads each child's Header as a
 * QuoteAssembly and stops at the first one whose SequenceNumber equals the number. ConvertBack
 * only parses text back into an int, and the class keeps no state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Lorrania.BusinessObjects;
using System.Windows.Controls;

namespace Lorrania.Client.Converter
{
    public class SequenceNumberToOperationNameConverter : System.Windows.Data.IValueConverter
    {
        public SequenceNumberToOperationNameConverter(){

        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
               //parameter is treeview level 0
                //iterate TreeViewItem until assembly.SequenceNumber match value
                //return assembly.Operation.name

                string strValue = value.ToString();
                int iValue;
                bool isFound = false;
                // NumberStyles.Any with the binding culture accepts signs, thousands separators
                // and currency symbols, but the result must be a whole number that fits an int.
                // Text that fails to parse skips the search and ends as an empty string.
                if (int.TryParse(strValue, System.Globalization.NumberStyles.Any, culture, out iValue))
                {
                    TreeViewItem treeViewItem = parameter as TreeViewItem;
                    if (treeViewItem != null && treeViewItem.Items.Count > 0)
                    {
                        TreeViewItem testTreeViewItem = treeViewItem.Items[0] as TreeViewItem;
                        if (testTreeViewItem != null)
                        {
                            // The search goes one level deep under the first child only. For value
                            // 20 and children with sequence numbers 10, 20, 20, the loop stops at
                            // the second child, so the later duplicate 20 is never reached.
                            for (int i = testTreeViewItem.Items.Count, j = 0; j < i; j++)
                            {
                                TreeViewItem tvi = testTreeViewItem.Items[j] as TreeViewItem;
                                if (tvi != null)
                                {

                                    QuoteAssembly qAssembly = tvi.Header as QuoteAssembly;
                                    if (qAssembly != null)
                                    {
                                        int? iSequence = qAssembly.SequenceNumber;
                                        int iSequenceValue = iValue;

                                        // A null SequenceNumber never equals an int, so assemblies
                                        // without a sequence number are passed over.
                                        if (iSequence == iSequenceValue && iSequence.HasValue)
                                        {
                                            strValue = qAssembly.Operation.Name;
                                            isFound = true;
                                            break;
                                        }


                                    }
                                }
                            }
                        }


                    }


                }//end parsing
                // A non-null value that matches nothing comes back as an empty string rather than
                // the original number, so the bound text shows blank.
                if (isFound == false)
                {
                    strValue = "";
                }
                return strValue;
            }
            return value;
        }

  


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string strValue = value.ToString();
                int iValue;
                // Text that is not a whole number is handed back unchanged, as is a null value.
                if (int.TryParse(strValue, System.Globalization.NumberStyles.Any, culture, out iValue))
                {
                    return iValue;
                }

            }
            return value;
        }
    }
}
