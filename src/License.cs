/*
 * Edits a LicenseData held by reference. The constructor fills the text boxes from it, and only
 * the OK handler writes the three fields back, so Cancel or Escape leaves it untouched. The link
 * label shows the latest-features URL and opens it on click.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LansaTra.Helpers.License;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Shows and edits the licensee, client ID and key of a licence. OK copies the fields back
    /// into the LicenseData; Cancel leaves it as it was.
    /// </summary>
    public class License : Form
    {
        private readonly LicenseData _licenseData;
        private readonly string _urlLatestFeatures;

        private Label lblLicensee;
        private TextBox txtLicensee;
        private Label lblClientID;
        private TextBox txtClientID;
        private Label lblLicenseKey;
        private TextBox txtLicenseKey;
        private LinkLabel lnkLatestFeatures;
        private Button btnOK;
        private Button btnCancel;

        public License(LicenseData licenseData, string urlLatestFeatures)
        {
            _licenseData = licenseData;
            _urlLatestFeatures = urlLatestFeatures;
            InitializeComponent();

            Text = Properties.Resources.TITLE_LICENSE_FORM;
            txtLicensee.Text = licenseData.Licensee;
            txtClientID.Text = licenseData.ClientID;
            txtLicenseKey.Text = licenseData.LicenseKey;
            lnkLatestFeatures.Text = "Latest features and licensing: " + urlLatestFeatures;
            // Only the URL is clickable, because the link starts after the 31-character prefix: a
            // 20-character URL gives text length 51 and LinkArea(31, 20). urlLatestFeatures must
            // not be null, since its Length is read.
            lnkLatestFeatures.LinkArea = new LinkArea(lnkLatestFeatures.Text.Length - urlLatestFeatures.Length, urlLatestFeatures.Length);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _licenseData.Licensee = txtLicensee.Text;
            _licenseData.ClientID = txtClientID.Text;
            _licenseData.LicenseKey = txtLicenseKey.Text;
            // btnOK has no DialogResult of its own, so it is set here to end ShowDialog with OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lnkLatestFeatures_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_urlLatestFeatures);
        }

        private void InitializeComponent()
        {
            lblLicensee = new Label();
            txtLicensee = new TextBox();
            lblClientID = new Label();
            txtClientID = new TextBox();
            lblLicenseKey = new Label();
            txtLicenseKey = new TextBox();
            lnkLatestFeatures = new LinkLabel();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblLicensee.AutoSize = true;
            lblLicensee.Location = new Point(12, 15);
            lblLicensee.Name = "lblLicensee";
            lblLicensee.Text = "Licensee:";

            txtLicensee.Location = new Point(100, 12);
            txtLicensee.Name = "txtLicensee";
            txtLicensee.Size = new Size(348, 20);
            txtLicensee.TabIndex = 0;

            lblClientID.AutoSize = true;
            lblClientID.Location = new Point(12, 41);
            lblClientID.Name = "lblClientID";
            lblClientID.Text = "Client ID:";

            txtClientID.Location = new Point(100, 38);
            txtClientID.Name = "txtClientID";
            txtClientID.Size = new Size(348, 20);
            txtClientID.TabIndex = 1;

            lblLicenseKey.AutoSize = true;
            lblLicenseKey.Location = new Point(12, 67);
            lblLicenseKey.Name = "lblLicenseKey";
            lblLicenseKey.Text = "License key:";

            txtLicenseKey.Location = new Point(100, 64);
            txtLicenseKey.Multiline = true;
            txtLicenseKey.Name = "txtLicenseKey";
            txtLicenseKey.ScrollBars = ScrollBars.Vertical;
            txtLicenseKey.Size = new Size(348, 100);
            txtLicenseKey.TabIndex = 2;

            lnkLatestFeatures.AutoSize = true;
            lnkLatestFeatures.Location = new Point(12, 180);
            lnkLatestFeatures.Name = "lnkLatestFeatures";
            lnkLatestFeatures.TabIndex = 3;
            lnkLatestFeatures.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkLatestFeatures_LinkClicked);

            btnOK.Location = new Point(292, 215);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(373, 215);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(460, 250);
            Controls.Add(lblLicensee);
            Controls.Add(txtLicensee);
            Controls.Add(lblClientID);
            Controls.Add(txtClientID);
            Controls.Add(lblLicenseKey);
            Controls.Add(txtLicenseKey);
            Controls.Add(lnkLatestFeatures);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "License";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
