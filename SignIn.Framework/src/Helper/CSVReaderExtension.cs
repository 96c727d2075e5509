/*
 * Adds string extension methods that parse CSV text: each one builds a CSVReader over the input,
 * returns either one row or a whole DataTable, and disposes the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SignIn.Framework.Helper
{

    public static class CSVReaderExtension
    {
        public static List<object> ReadCSVLine(this String input)
        {
            using (var reader = new CSVReader(input))
                return reader.ReadRow();
        }

        public static DataTable ReadCSVTable(this String input, bool headerRow)
        {
            using (var reader = new CSVReader(input))
                return reader.CreateDataTable(headerRow);
        }
    }
}
