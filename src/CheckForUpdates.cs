/*
 * Downloads the update feed on the UI thread when the dialog loads, picks the release with the
 * latest date, and shows either that release's version and link or an up-to-date message. Only the
 * date parts are compared, so a release dated on the build day does not count as newer. Any
 * failure from download through parsing is caught and shown in the message label. Clicking the
 * link opens the shown address.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Reads the update feed at the URLUpdates address (http, https or file), a JSON document
    /// {"releases":[{"version":"1.1.0","date":"2027-01-10","url":"..."}]}, and compares the date
    /// of its newest release with the build date of this program.
    /// </summary>
    public class CheckForUpdates : Form
    {
        private readonly DateTime _buildDate;

        private Label lblMessage;
        private LinkLabel lnkAddress;
        private Button btnOK;

        public CheckForUpdates(DateTime buildDate)
        {
            _buildDate = buildDate;
            InitializeComponent();
        }

        private void CheckForUpdates_Load(object sender, EventArgs e)
        {
            string url = Properties.Settings.Default.URLUpdates;
            try
            {
                string json;
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    json = client.DownloadString(url);
                }
                // A missing or empty "releases" or an unconvertible date throws here and is caught
                // below; on tied dates the earlier entry in the feed wins, because the sort is
                // stable.
                JToken newest = JObject.Parse(json)["releases"].OrderByDescending(r => (DateTime)r["date"]).First();
                DateTime date = (DateTime)newest["date"];
                if (date.Date > _buildDate.Date)
                {
                    lblMessage.Text = string.Format("A newer release of {0} is available: version {1}, released {2:d}. It can be downloaded from:",
                        Application.ProductName, (string)newest["version"], date);
                    lnkAddress.Text = (string)newest["url"];
                    lnkAddress.Visible = true;
                }
                else
                {
                    lblMessage.Text = string.Format("{0} {1}, built {2:d}, is up to date.", Application.ProductName, Application.ProductVersion, _buildDate);
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = string.Format("The update information could not be read from {0}:\r\n{1}", url, ex.Message);
            }
        }

        private void lnkAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the feed's url text with the shell's default handler.
            Process.Start(lnkAddress.Text);
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            lnkAddress = new LinkLabel();
            btnOK = new Button();
            SuspendLayout();

            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(420, 60);

            lnkAddress.AutoSize = true;
            lnkAddress.Location = new Point(12, 78);
            lnkAddress.Name = "lnkAddress";
            lnkAddress.TabIndex = 1;
            lnkAddress.Visible = false;
            lnkAddress.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkAddress_LinkClicked);

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(357, 108);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            CancelButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(444, 143);
            Controls.Add(lblMessage);
            Controls.Add(lnkAddress);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CheckForUpdates";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Check for Product Updates";
            Load += new EventHandler(CheckForUpdates_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
