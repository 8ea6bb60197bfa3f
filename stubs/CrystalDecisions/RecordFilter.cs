// Stand-in for Crystal Reports (not the real product), written for this project because no package
// registry serves the CrystalDecisions assemblies. This is the one place selection formulas are applied,
// for the viewer and for PrintToPrinter alike.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CrystalDecisions.CrystalReports.Engine
{
    // Understands only terms joined by AND, each one of:
    //   {table.FIELD}                 the field is true (a true boolean, or a non-zero number)
    //   not {table.FIELD}             the field is false
    //   {table.FIELD} op literal      op is = <> < > <= >=, literal is 'text', "text" or a number
    // FIELD names a column of the data (any case); the table part is ignored. A null value satisfies no
    // comparison and counts as false. Any other formula (OR, functions, brackets, unknown column) leaves
    // the rows unfiltered.
    internal static class RecordFilter
    {
        static readonly Regex Term = new Regex(
            @"\G\s*(?<not>not\s+)?\{\w+\.(?<field>\w+)\}" +
            @"(?:\s*(?<op><>|<=|>=|=|<|>)\s*(?:'(?<str>[^']*)'|""(?<str>[^""]*)""|(?<num>-?\d+(?:\.\d+)?)))?" +
            @"\s*(?:(?<and>and)\b|\z)",
            RegexOptions.IgnoreCase);

        // A copy of the table holding only the rows the formula selects.
        internal static DataTable Select(DataTable table, string formula)
        {
            if (table == null) return null;
            Func<DataRow, bool> test = Parse(table, formula);
            DataTable result = table.Clone();
            foreach (DataRow r in table.Rows)
                if (test == null || test(r)) result.ImportRow(r);
            return result;
        }

        // The formula as a row test, or null where there is nothing (understood) to filter by.
        static Func<DataRow, bool> Parse(DataTable table, string formula)
        {
            if (string.IsNullOrWhiteSpace(formula)) return null;
            var tests = new List<Func<DataRow, bool>>();
            int pos = 0;
            bool more = true;
            while (more)
            {
                Match m = Term.Match(formula, pos);
                DataColumn col = m.Success ? table.Columns[m.Groups["field"].Value] : null;
                if (col == null) return null;
                string op = m.Groups["op"].Value;
                Func<object, bool> holds;
                if (op == "")
                    holds = Truthy;
                else if (m.Groups["str"].Success)
                {
                    string s = m.Groups["str"].Value;
                    holds = v => v != DBNull.Value && Compare(op, string.CompareOrdinal(Convert.ToString(v), s));
                }
                else
                {
                    decimal n = decimal.Parse(m.Groups["num"].Value, CultureInfo.InvariantCulture);
                    holds = v => TryNumber(v, out decimal d) && Compare(op, d.CompareTo(n));
                }
                bool negate = m.Groups["not"].Success;
                tests.Add(r => holds(r[col]) != negate);
                more = m.Groups["and"].Success;
                pos = m.Index + m.Length;
            }
            return r => tests.TrueForAll(t => t(r));
        }

        static bool Compare(string op, int c)
        {
            switch (op)
            {
                case "=": return c == 0;
                case "<>": return c != 0;
                case "<": return c < 0;
                case ">": return c > 0;
                case "<=": return c <= 0;
                default: return c >= 0;
            }
        }

        static bool Truthy(object v) =>
            v is bool b ? b : TryNumber(v, out decimal d) ? d != 0 : "true".Equals(Convert.ToString(v), StringComparison.OrdinalIgnoreCase);

        static bool TryNumber(object v, out decimal d)
        {
            d = 0;
            if (v == DBNull.Value) return false;
            try { d = Convert.ToDecimal(v, CultureInfo.InvariantCulture); return true; }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { return false; }
        }
    }
}
