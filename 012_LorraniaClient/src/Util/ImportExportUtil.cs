using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.IO;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using CsvHelper;
using Lorrania.BusinessObjects.ImportExport;

namespace Lorrania.Client.Util
{
    public class ImportExportUtil
    {

        public static string IMPORT_HELPER_FUNCTIONS = @"

// read a Text file content (CSV, XML, etc.)
public static string ReadTextFile(string filepath) {
    StreamReader re = File.OpenText(filepath);
    string content = null;
    string line = null;
    while ((line = re.ReadLine()) != null) content += line + ""\n"";
    return content;
}

// return line-number of QuickBook Header line (IIF file)
// example: return this line index (exported ShipMethods in IIF file) => !SHIPMETH	NAME	REFNUM...
public static int GetIIFHeader(string header) {
    header = header.Trim().ToUpper();
    for (int i=0; i< lines.Length; i++) {
        if (lines[i].Trim().ToUpper().IndexOf(header) >= 0) return i;
    }
    return -1;
}

// Util Functions
public static string LeftStringFrom(string input, string stFrom) {
    return MStringUtils.LeftStringFrom(input, stFrom);
}
public static string RightStringFrom(string input, string stFrom) {
    return MStringUtils.RightStringFrom(input, stFrom);
}
";

        public static string EXPORT_HELPER_FUNCTIONS = "";

        /// <summary>
        /// The row class an import of the type (ImportExportType.Code) reads into, as the import
        /// confirmation dialog expects it; null for a type that has none.
        /// </summary>
        public static Type ImportItemType(string importExportTypeCode)
        {
            switch (importExportTypeCode)
            {
                case "001": // customer party
                case "002": // supplier party
                case "003": // salesperson party
                    return typeof(ImportPartyItem);
                case "004": return typeof(ImportAccountItem);
                case "005": return typeof(ImportShipViaItem);
                case "006": return typeof(ImportTaxCodeItem);
                case "008": return typeof(ImportItem);
                case "009": return typeof(ImportTerm);
                default: return null;
            }
        }

        /// <summary>
        /// The columns of an import file of the row class: its own properties that hold a text, a
        /// number, a date or a yes/no (not the selection and duplicate marks of ImportBaseItem).
        /// </summary>
        public static List<string> ImportColumns(Type itemType)
        {
            return itemType.GetProperties()
                .Where(property => property.CanWrite && property.DeclaringType != typeof(ImportBaseItem) && IsSimple(property.PropertyType))
                .Select(property => property.Name).ToList();
        }

        /// <summary>
        /// The columns of an export of records: the table columns of the entity type.
        /// </summary>
        public static List<string> RecordColumns(Type recordType)
        {
            return recordType.GetProperties()
                .Where(property => property.IsDefined(typeof(ColumnAttribute), true) && IsSimple(property.PropertyType))
                .Select(property => property.Name).ToList();
        }

        /// <summary>
        /// Reads a CSV file (first line: the column names) into new rows of the row class. A
        /// column sets the property of its name, or the one its label in the class's Headers
        /// (label, property, width) names; other columns and empty cells are left alone.
        /// </summary>
        public static List<object> ReadImportItems(TextReader reader, Type itemType)
        {
            string[] headers = (string[])itemType.GetField("Headers").GetValue(null);
            List<object> items = new List<object>();
            using (CsvReader csv = new CsvReader(reader, CultureInfo.InvariantCulture))
            {
                csv.Read();
                csv.ReadHeader();
                List<PropertyInfo> properties = csv.HeaderRecord.Select(column => ImportProperty(itemType, headers, column.Trim())).ToList();
                while (csv.Read())
                {
                    object item = Activator.CreateInstance(itemType);
                    for (int i = 0; i < properties.Count; i++)
                    {
                        string value = csv.GetField(i);
                        if (properties[i] != null && !string.IsNullOrEmpty(value))
                        {
                            Type type = Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType;
                            properties[i].SetValue(item, Convert.ChangeType(value.Trim(), type, CultureInfo.InvariantCulture));
                        }
                    }
                    items.Add(item);
                }
            }
            return items;
        }

        private static PropertyInfo ImportProperty(Type itemType, string[] headers, string column)
        {
            string name = ImportColumns(itemType).FirstOrDefault(property => property.Equals(column, StringComparison.OrdinalIgnoreCase));
            for (int i = 0; name == null && i + 1 < headers.Length; i += 3)
            {
                if (headers[i].Equals(column, StringComparison.OrdinalIgnoreCase))
                    name = headers[i + 1];
            }
            return name == null ? null : itemType.GetProperty(name);
        }

        /// <summary>
        /// Writes the records as a CSV file: a line of the column names, then a line a record with
        /// the values of its properties of those names (empty where it has none).
        /// </summary>
        public static void WriteRecords(TextWriter writer, IEnumerable records, IList<string> columns)
        {
            using (CsvWriter csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
            {
                foreach (string column in columns)
                    csv.WriteField(column);
                csv.NextRecord();
                foreach (object record in records)
                {
                    foreach (string column in columns)
                    {
                        PropertyInfo property = record.GetType().GetProperty(column);
                        object value = property == null ? null : property.GetValue(record);
                        csv.WriteField(value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture));
                    }
                    csv.NextRecord();
                }
            }
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }
    }
}
