// Stand-in for Crystal Reports (not the real product), written for this project because no package
// registry serves the CrystalDecisions assemblies. The viewer shows, for the report and then each
// subreport, its title and formula texts in a label and its selected rows in a grid.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        object reportSource;
        string selectionFormula;

        public CrystalReportViewer() { AutoScroll = true; }

        public int ActiveViewIndex { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowLogo { get; set; }
        public bool ShowRefreshButton { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; ShowFirstPage(); }
        }

        public string SelectionFormula
        {
            get { return selectionFormula; }
            set { selectionFormula = value; ShowFirstPage(); }
        }

        public void ShowFirstPage()
        {
            ReportDocument doc = reportSource as ReportDocument;
            // The viewer's formula, when set, becomes the document's once the viewer is shown, so that
            // PrintToPrinter on the same document prints the rows shown here. A viewer never shown (a
            // report sent straight to the printer) applies nothing: the document prints by its own formula.
            if (doc != null && !string.IsNullOrEmpty(selectionFormula) && Visible) doc.RecordSelectionFormula = selectionFormula;
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            if (doc != null)
                foreach (ReportDocument part in doc.Parts())
                {
                    AddTop(new Label { AutoSize = true, Text = string.Join("\n", new[] { "[" + part.Title + "]" }.Concat(part.FormulaLines())) });
                    DataTable rows = part.SelectedRows();
                    if (rows != null)
                        AddTop(new DataGridView
                        {
                            DataSource = rows, ReadOnly = true, AllowUserToAddRows = false,
                            Height = Math.Min(400, 26 + 22 * (rows.Rows.Count + 1)),
                        });
                }
            ResumeLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) ShowFirstPage();
        }

        // Docked controls stack in reverse order of their index, so each new one goes to index 0 to sit below.
        void AddTop(Control c)
        {
            c.Dock = DockStyle.Top;
            Controls.Add(c);
            c.BringToFront();
        }
    }
}
