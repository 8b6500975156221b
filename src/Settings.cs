/*
 * Holds one folder path in its text box, which both the logFolder property and the browser button
 * read and write; OK and Cancel close the dialog only through their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Edits the log folder, typed or chosen with a folder browser. The caller reads logFolder
    /// only when the dialog returns OK.
    /// </summary>
    public class Settings : Form
    {
        private Label lblLogFolder;
        private TextBox txtLogFolder;
        private Button btnBrowse;
        private Button btnOK;
        private Button btnCancel;

        public Settings()
        {
            InitializeComponent();
        }

        public string logFolder
        {
            get { return txtLogFolder.Text; }
            set { txtLogFolder.Text = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser opens at the current text, and cancelling it leaves the text as it was.
            using (var dlg = new FolderBrowserDialog { SelectedPath = txtLogFolder.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) txtLogFolder.Text = dlg.SelectedPath;
            }
        }

        private void InitializeComponent()
        {
            lblLogFolder = new Label();
            txtLogFolder = new TextBox();
            btnBrowse = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblLogFolder.AutoSize = true;
            lblLogFolder.Location = new Point(12, 15);
            lblLogFolder.Name = "lblLogFolder";
            lblLogFolder.Text = "Log folder:";

            txtLogFolder.Location = new Point(80, 12);
            txtLogFolder.Name = "txtLogFolder";
            txtLogFolder.Size = new Size(300, 20);
            txtLogFolder.TabIndex = 0;

            btnBrowse.Location = new Point(386, 10);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(75, 23);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(305, 50);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(386, 50);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(473, 85);
            Controls.Add(lblLogFolder);
            Controls.Add(txtLogFolder);
            Controls.Add(btnBrowse);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Settings";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settings";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
