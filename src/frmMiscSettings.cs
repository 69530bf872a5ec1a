/*
 * Edits the ODBC connection string, which is kept in the application's Properties.Settings rather
 * than going through frmMain's GetSetting and SetSetting. The one text box is filled from the
 * setting on Load and written back and saved on close. frmMain, taken from Owner during Load, is
 * used only to log errors.
 */
using System;
using System.Windows.Forms;

namespace CrystalDelivery
{
    public class frmMiscSettings : Form
    {
        private frmMain m_Parent = null;

        public frmMiscSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The owner is only known once the form is shown with Show(this), so it is read here.
        /// </summary>
        private void frmMiscSettings_Load(object sender, EventArgs e)
        {
            m_Parent = (frmMain)this.Owner;

            try
            {
                // ConnectionStringCS is a different setting from ConnectionString, which
                // frmReportViewer uses to open its SQL Server Compact database.
                txtConnectionString.Text = CrystalDelivery.Properties.Settings.Default.ConnectionStringCS;
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmMiscSettings_Load");
            }
        }

        /// <summary>
        /// The ODBC connection string is a user setting, so it is saved to the user's settings
        /// file rather than to CONFIG.
        /// </summary>
        private void frmMiscSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                CrystalDelivery.Properties.Settings.Default.ConnectionStringCS = txtConnectionString.Text;
                // Assigning the property changes the value only in memory for this run. Save is
                // what makes it persist to the next start.
                CrystalDelivery.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmMiscSettings_FormClosing");
            }
        }

        #region "Designer Generated Items"

        private System.ComponentModel.IContainer components = null;
        private Label lblConnectionString;
        private TextBox txtConnectionString;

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
            this.lblConnectionString = new System.Windows.Forms.Label();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblConnectionString
            // 
            this.lblConnectionString.AutoSize = true;
            this.lblConnectionString.Location = new System.Drawing.Point(12, 15);
            this.lblConnectionString.Name = "lblConnectionString";
            this.lblConnectionString.Size = new System.Drawing.Size(124, 13);
            this.lblConnectionString.TabIndex = 0;
            this.lblConnectionString.Text = "ODBC Connection String";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(12, 31);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(410, 20);
            this.txtConnectionString.TabIndex = 1;
            // 
            // frmMiscSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 63);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.lblConnectionString);
            this.Name = "frmMiscSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Misc Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMiscSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmMiscSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #endregion
    }
}
