/*
 * Edits the SMS settings frmMain keeps: an enabled flag, a frequency, a shortcode and a query.
 * Values come from the owner's GetSetting on Load and go back through SetSetting on close. Closing
 * is therefore the only save, and edits can't be discarded. The form must be shown with a frmMain
 * as its owner, because both handlers use m_Parent, which Load takes from Owner.
 */
using System;
using System.Windows.Forms;

namespace CrystalDelivery
{
    public class frmTwilioSettings : Form
    {
        private frmMain m_Parent = null;

        public frmTwilioSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The owner is only known once the form is shown with Show(this), so it is read here.
        /// </summary>
        private void frmTwilioSettings_Load(object sender, EventArgs e)
        {
            m_Parent = (frmMain)this.Owner;

            try
            {
                // Only the text "1" counts as on, the same test InitiateSchedule makes.
                if (m_Parent.GetSetting("SMS_Enabled") == "1") { cbEnabled.Checked = true; } else { cbEnabled.Checked = false; }
                // Frequency, shortcode and query are copied as plain text in both directions with
                // no conversion, so what is typed is exactly what is stored.
                txtFrequency.Text = m_Parent.GetSetting("SMS_Frequency");
                txtShortcode.Text = m_Parent.GetSetting("SMS_Shortcode");
                txtQuery.Text = m_Parent.GetSetting("SMS_Query");
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmTwilioSettings_Load");
            }
        }

        /// <summary>
        /// Everything is saved on close. InitiateSchedule reads SMS_Enabled and SMS_Frequency only
        /// at startup, so those two take effect on the next start.
        /// </summary>
        private void frmTwilioSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The flag is written only as "1" or "0", so the test in Load and
                // InitiateSchedule's test read it back the same way.
                m_Parent.SetSetting("SMS_Enabled", cbEnabled.Checked ? "1" : "0");
                m_Parent.SetSetting("SMS_Frequency", txtFrequency.Text);
                m_Parent.SetSetting("SMS_Shortcode", txtShortcode.Text);
                m_Parent.SetSetting("SMS_Query", txtQuery.Text);
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmTwilioSettings_FormClosing");
            }
        }

        #region "Designer Generated Items"

        private System.ComponentModel.IContainer components = null;
        private CheckBox cbEnabled;
        private Label lblFrequency;
        private TextBox txtFrequency;
        private Label lblShortcode;
        private TextBox txtShortcode;
        private Label lblQuery;
        /// <summary>
        /// It is multiline with AcceptsReturn, so Enter adds a line break to the query instead of
        /// going to a default button. The line breaks are stored with the text.
        /// </summary>
        private TextBox txtQuery;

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
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.txtFrequency = new System.Windows.Forms.TextBox();
            this.lblShortcode = new System.Windows.Forms.Label();
            this.txtShortcode = new System.Windows.Forms.TextBox();
            this.lblQuery = new System.Windows.Forms.Label();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new System.Drawing.Point(89, 12);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new System.Drawing.Size(65, 17);
            this.cbEnabled.TabIndex = 0;
            this.cbEnabled.Text = "Enabled";
            this.cbEnabled.UseVisualStyleBackColor = true;
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(12, 38);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(57, 13);
            this.lblFrequency.TabIndex = 1;
            this.lblFrequency.Text = "Frequency";
            // 
            // txtFrequency
            // 
            this.txtFrequency.Location = new System.Drawing.Point(89, 35);
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.Size = new System.Drawing.Size(333, 20);
            this.txtFrequency.TabIndex = 2;
            // 
            // lblShortcode
            // 
            this.lblShortcode.AutoSize = true;
            this.lblShortcode.Location = new System.Drawing.Point(12, 64);
            this.lblShortcode.Name = "lblShortcode";
            this.lblShortcode.Size = new System.Drawing.Size(56, 13);
            this.lblShortcode.TabIndex = 3;
            this.lblShortcode.Text = "Shortcode";
            // 
            // txtShortcode
            // 
            this.txtShortcode.Location = new System.Drawing.Point(89, 61);
            this.txtShortcode.Name = "txtShortcode";
            this.txtShortcode.Size = new System.Drawing.Size(333, 20);
            this.txtShortcode.TabIndex = 4;
            // 
            // lblQuery
            // 
            this.lblQuery.AutoSize = true;
            this.lblQuery.Location = new System.Drawing.Point(12, 90);
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.Size = new System.Drawing.Size(35, 13);
            this.lblQuery.TabIndex = 5;
            this.lblQuery.Text = "Query";
            // 
            // txtQuery
            // 
            this.txtQuery.AcceptsReturn = true;
            this.txtQuery.Location = new System.Drawing.Point(89, 87);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQuery.Size = new System.Drawing.Size(333, 120);
            this.txtQuery.TabIndex = 6;
            // 
            // frmTwilioSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 219);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.lblQuery);
            this.Controls.Add(this.txtShortcode);
            this.Controls.Add(this.lblShortcode);
            this.Controls.Add(this.txtFrequency);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.cbEnabled);
            this.Name = "frmTwilioSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Twilio Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTwilioSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmTwilioSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #endregion
    }
}
