/*
 * Stand-in for report parameters of the DevExpress report library (not served by any registry):
 * named values that a report's bindings and screens read and set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public Type Type { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }
    }
}
