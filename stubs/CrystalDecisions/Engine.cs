// Stand-in for Crystal Reports (not the real product), written for this project because no package
// registry serves the CrystalDecisions assemblies. A document only keeps what the code hands it (data,
// formula texts, subreports, selection formulas); the viewer and PrintToPrinter show that as plain tables.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        string path, name;   // name is set on subreports only
        DataTable data;

        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public Subreports Subreports { get; } = new Subreports();
        public Database Database { get; } = new Database();
        public List<ConnectionInfo> DataSourceConnections { get; } = new List<ConnectionInfo>();
        public string RecordSelectionFormula { get; set; }

        // The .rpt files are not shipped and could not be read anyway: only the path is kept, for the title.
        public void Load(string filename) { path = filename; }

        public void SetDataSource(DataTable dataTable)
        {
            data = dataTable;
            Database.Tables.Clear();
            Database.Tables.Add(new Table());
        }

        // In place of a printer: writes the report's content to reports/<title>-<time>.txt under the startup folder.
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "reports");
            Directory.CreateDirectory(dir);
            var lines = new List<string>();
            foreach (ReportDocument part in Parts())
            {
                lines.Add("[" + part.Title + "]");
                lines.AddRange(part.FormulaLines());
                DataTable rows = part.SelectedRows();
                if (rows == null) continue;
                lines.Add(string.Join("\t", rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in rows.Rows)
                    lines.Add(string.Join("\t", r.ItemArray.Select(v => Convert.ToString(v))));
                lines.Add("");
            }
            string stem = Path.Combine(dir, Title + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff")), file = stem + ".txt";
            for (int i = 2; File.Exists(file); i++) file = stem + "-" + i + ".txt";
            File.WriteAllLines(file, lines);
        }

        // What the viewer and PrintToPrinter show: this document, then its subreports.
        internal string Title => name ?? (path != null ? Path.GetFileNameWithoutExtension(path) : GetType().Name);
        internal IEnumerable<ReportDocument> Parts() =>
            new[] { this }.Concat(Subreports.Items.SelectMany(s => s.Parts()));
        internal IEnumerable<string> FormulaLines() =>
            DataDefinition.FormulaFields.Items.Select(f => f.FormulaName.Trim('{', '}') + " = " + f.Text);
        internal DataTable SelectedRows() => RecordFilter.Select(data, RecordSelectionFormula);

        internal static ReportDocument Subreport(string name) => new ReportDocument { name = name };
    }

    public class ReportClass : ReportDocument { }

    public class DataDefinition
    {
        public FormulaFields FormulaFields { get; } = new FormulaFields();
    }

    public class FormulaField
    {
        internal FormulaField(string name) { FormulaName = "{" + name + "}"; }
        public string FormulaName { get; }
        public string Text { get; set; }
    }

    // The report definitions are not available, so a field asked for by a new name is created then.
    public class FormulaFields
    {
        internal readonly List<FormulaField> Items = new List<FormulaField>();
        public int Count => Items.Count;
        public FormulaField this[int index] => Items[index];
        public FormulaField this[string name]
        {
            get
            {
                FormulaField f = Items.Find(x => string.Equals(x.FormulaName, "{" + name + "}", StringComparison.OrdinalIgnoreCase));
                if (f == null) Items.Add(f = new FormulaField(name));
                return f;
            }
        }
    }

    // Likewise a subreport asked for by a new name is created then.
    public class Subreports
    {
        internal readonly List<ReportDocument> Items = new List<ReportDocument>();
        public int Count => Items.Count;
        public ReportDocument this[int index] => Items[index];
        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument d = Items.Find(x => string.Equals(x.Title, name, StringComparison.OrdinalIgnoreCase));
                if (d == null) Items.Add(d = ReportDocument.Subreport(name));
                return d;
            }
        }
    }

    public class Database
    {
        public List<Table> Tables { get; } = new List<Table>();
    }

    public class Table
    {
        public TableLogOnInfo LogOnInfo { get; } = new TableLogOnInfo();
    }
}
