using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// CSV 读取器：逗号分隔，双引号包裹的值可含逗号、换行，"" 表示一个引号
    /// </summary>
    public class CSVReader : IDisposable
    {
        private readonly TextReader _reader;

        /// <summary>
        /// Null text reads as empty text, which gives no rows.
        /// </summary>
        public CSVReader(string csvText)
            : this(new StringReader(csvText ?? ""))
        {
        }

        public CSVReader(TextReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            _reader = reader;
        }

        /// <summary>
        /// The values of the next row; null at the end of the text.
        /// </summary>
        public List<object> ReadRow()
        {
            // Reading stops only at a row start, so a final line break never produces an extra
            // empty row.
            if (_reader.Peek() < 0) return null;
            var row = new List<object>();
            var value = new StringBuilder();
            var quoted = false;
            while (true)
            {
                var c = _reader.Read();
                // End of text closes the last value, even inside an unclosed quote.
                if (c < 0)
                {
                    row.Add(value.ToString());
                    return row;
                }
                var ch = (char)c;
                if (quoted)
                {
                    if (ch == '"')
                    {
                        // A doubled quote inside quotes is one literal quote: "a""b" reads as a"b.
                        if (_reader.Peek() == '"')
                        {
                            _reader.Read();
                            value.Append('"');
                        }
                        else
                        {
                            // After the closing quote, further characters still join the value:
                            // "ab"c reads as abc.
                            quoted = false;
                        }
                    }
                    else
                    {
                        value.Append(ch);
                    }
                }
                else if (ch == '"')
                {
                    // A quote opens quoting anywhere in a value, not only at its start.
                    quoted = true;
                }
                else if (ch == ',')
                {
                    row.Add(value.ToString());
                    value.Clear();
                }
                else if (ch == '\r' || ch == '\n')
                {
                    // CRLF counts as one line break; a lone CR or LF also ends the row. A blank
                    // line gives a row with one empty value.
                    if (ch == '\r' && _reader.Peek() == '\n') _reader.Read();
                    row.Add(value.ToString());
                    return row;
                }
                else
                {
                    value.Append(ch);
                }
            }
        }

        /// <summary>
        /// Reads all remaining rows; with headerRow the first one names the columns, otherwise
        /// they are Column1, Column2...
        /// </summary>
        public DataTable CreateDataTable(bool headerRow)
        {
            var rows = new List<List<object>>();
            List<object> row;
            // All rows are read first, because the column count is only known after the widest
            // row.
            while ((row = ReadRow()) != null)
            {
                rows.Add(row);
            }
            var table = new DataTable();
            // Empty text gives a table with no columns.
            if (rows.Count == 0) return table;
            var header = headerRow ? rows[0] : null;
            var columnCount = 0;
            // The widest row sets the column count; cells missing from shorter rows stay DBNull.
            foreach (var r in rows) columnCount = Math.Max(columnCount, r.Count);
            for (var i = 0; i < columnCount; i++)
            {
                // A missing or empty header cell falls back to its position name, e.g. Column3.
                var name = header != null && i < header.Count && !string.IsNullOrEmpty(Convert.ToString(header[i])) ? Convert.ToString(header[i]) : "Column" + (i + 1);
                while (table.Columns.Contains(name)) name += "_" + (i + 1);
                table.Columns.Add(name);
            }
            // The header row is not added as data. Every cell is a string.
            for (var i = headerRow ? 1 : 0; i < rows.Count; i++)
            {
                var dataRow = table.NewRow();
                for (var j = 0; j < rows[i].Count; j++) dataRow[j] = rows[i][j];
                table.Rows.Add(dataRow);
            }
            return table;
        }

        public void Dispose()
        {
            // Also disposes a TextReader passed in by the caller, so this reader owns it.
            _reader.Dispose();
        }
    }
}
