using System;
using System.IO;
using System.Data.SqlClient;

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
    }
}
