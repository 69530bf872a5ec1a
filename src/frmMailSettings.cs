/*
 * Lets the user edit the SMTP settings that frmMain keeps: server, port, username, password, and
 * two on/off flags for SSL and HTML mail. On Load every field is filled from the owner's
 * GetSetting, and on close every field is written back through SetSetting. Closing is therefore
 * the only way to save, and there is no way to discard edits. The form must be shown with a
 * frmMain as its owner, because both handlers go through m_Parent, which Load takes from Owner.
 */
using System;
using System.Windows.Forms;

namespace CrystalDelivery
{
    public class frmMailSettings : Form
    {
        /// <summary>
        /// This is set in Load, not in the constructor, and the closing handler relies on Load
        /// having run first.
        /// </summary>
        private frmMain m_Parent = null;

        public frmMailSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The owner is only known once the form is shown with Show(this), so it is read here.
        /// </summary>
        private void frmMailSettings_Load(object sender, EventArgs e)
        {
            m_Parent = (frmMain)this.Owner;

            try
            {
                txtServer.Text = m_Parent.GetSetting("SMTP_Server");
                txtPort.Text = m_Parent.GetSetting("SMTP_Port");
                txtUsername.Text = m_Parent.GetSetting("SMTP_Username");
                // PasswordChar masks the text only on screen. Text still holds the full value, and
                // that value is saved as it is on close.
                txtPassword.Text = m_Parent.GetSetting("SMTP_Password");
                // Only the text "1" counts as on, the same test the mail code makes.
                if (m_Parent.GetSetting("SMTP_SSL") == "1") { cbSSL.Checked = true; } else { cbSSL.Checked = false; }
                if (m_Parent.GetSetting("SMTP_HTML") == "1") { cbHTML.Checked = true; } else { cbHTML.Checked = false; }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmMailSettings_Load");
            }
        }

        /// <summary>
        /// Everything is saved on close. Failures are logged and the close is never cancelled.
        /// </summary>
        private void frmMailSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                m_Parent.SetSetting("SMTP_Server", txtServer.Text);
                m_Parent.SetSetting("SMTP_Port", txtPort.Text);
                m_Parent.SetSetting("SMTP_Username", txtUsername.Text);
                m_Parent.SetSetting("SMTP_Password", txtPassword.Text);
                // The flags are written only as "1" or "0", the two values Load's test tells
                // apart. Any other stored text reads back as unchecked.
                m_Parent.SetSetting("SMTP_SSL", cbSSL.Checked ? "1" : "0");
                m_Parent.SetSetting("SMTP_HTML", cbHTML.Checked ? "1" : "0");
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmMailSettings_FormClosing");
            }
        }

        #region "Designer Generated Items"

        private System.ComponentModel.IContainer components = null;
        private Label lblServer;
        private TextBox txtServer;
        private Label lblPort;
        private TextBox txtPort;
        private Label lblUsername;
        private TextBox txtUsername;
        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox cbSSL;
        private CheckBox cbHTML;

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
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cbSSL = new System.Windows.Forms.CheckBox();
            this.cbHTML = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 15);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(71, 13);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "SMTP Server";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(89, 12);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(233, 20);
            this.txtServer.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(12, 41);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(62, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "SMTP Port";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(89, 38);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(60, 20);
            this.txtPort.TabIndex = 3;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(12, 67);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(55, 13);
            this.lblUsername.TabIndex = 4;
            this.lblUsername.Text = "Username";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(89, 64);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(233, 20);
            this.txtUsername.TabIndex = 5;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 93);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(89, 90);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(233, 20);
            this.txtPassword.TabIndex = 7;
            // 
            // cbSSL
            // 
            this.cbSSL.AutoSize = true;
            this.cbSSL.Location = new System.Drawing.Point(89, 116);
            this.cbSSL.Name = "cbSSL";
            this.cbSSL.Size = new System.Drawing.Size(68, 17);
            this.cbSSL.TabIndex = 8;
            this.cbSSL.Text = "Use SSL";
            this.cbSSL.UseVisualStyleBackColor = true;
            // 
            // cbHTML
            // 
            this.cbHTML.AutoSize = true;
            this.cbHTML.Location = new System.Drawing.Point(89, 139);
            this.cbHTML.Name = "cbHTML";
            this.cbHTML.Size = new System.Drawing.Size(80, 17);
            this.cbHTML.TabIndex = 9;
            this.cbHTML.Text = "HTML Email";
            this.cbHTML.UseVisualStyleBackColor = true;
            // 
            // frmMailSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 168);
            this.Controls.Add(this.cbHTML);
            this.Controls.Add(this.cbSSL);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblServer);
            this.Name = "frmMailSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mail Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMailSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmMailSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #endregion
    }
}
