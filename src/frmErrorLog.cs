/*
 * Shows the error log read-only in a text box that fills the window. The file is read once, when
 * the form loads, so errors logged while the window stays open only appear after it is opened
 * again.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CrystalDelivery
{
    public class frmErrorLog : Form
    {
        public frmErrorLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// frmMain's trace listener keeps the log open for writing, so it is read with
        /// FileShare.ReadWrite. The file only exists after the first error is logged; until then
        /// the view stays empty.
        /// </summary>
        private void frmErrorLog_Load(object sender, EventArgs e)
        {
            // The path is under the current user's ApplicationData folder, so each Windows user
            // has a separate log.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CrystalDelivery\error.log";

            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // ReadToEnd loads the whole log into the text box at once, however large the
                    // file has grown.
                    txtErrorLog.Text = sr.ReadToEnd();
                }
            }
        }

        #region "Designer Generated Items"

        private System.ComponentModel.IContainer components = null;
        private TextBox txtErrorLog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtErrorLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtErrorLog
            // 
            this.txtErrorLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrorLog.Location = new System.Drawing.Point(0, 0);
            this.txtErrorLog.Multiline = true;
            this.txtErrorLog.Name = "txtErrorLog";
            this.txtErrorLog.ReadOnly = true;
            this.txtErrorLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtErrorLog.Size = new System.Drawing.Size(684, 462);
            this.txtErrorLog.TabIndex = 0;
            // 
            // frmErrorLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.txtErrorLog);
            this.Name = "frmErrorLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error Log";
            this.Load += new System.EventHandler(this.frmErrorLog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #endregion
    }
}
