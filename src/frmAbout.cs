/*
 * A fixed-size dialog that shows the program name and the product version read from the running
 * assembly's file. Every way of closing it passes through FormClosed, which calls
 * ToolstripSet("active").
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace VALDERO
{
    /// <summary>Shows the program's name and the version of its assembly.</summary>
    public class frmAbout : Form
    {
        private Label lblName;
        private Label lblVersion;
        private Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because lblVersion is null until then.
            lblVersion.Text = "Version " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAbout_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on any close, whether from OK or from the title bar.
            AFIcontrol.Instance.ToolstripSet("active");
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblName.Location = new Point(20, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(260, 24);
            this.lblName.Text = "VALDERO";
            this.lblVersion.Location = new Point(20, 55);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(260, 20);
            this.btnOK.Location = new Point(105, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 130);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.Text = "About VALDERO";
            this.FormClosed += new FormClosedEventHandler(this.frmAbout_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
