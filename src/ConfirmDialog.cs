/*
 * Shows a fixed-size warning dialog asking the user to confirm backups and review before
 * proceeding, and paints a system warning icon at its top left. OK closes it with DialogResult.OK
 * only once the text box holds exactly YES; Cancel or Escape closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LansaTra.FastClearHistory
{
    public class ConfirmDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label line1;
        private Label lblYes;
        private TextBox tbYES;
        private Label line2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblTriggers;
        private Label label5;

        public ConfirmDialog(bool showTriggerWarning)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the label this sets.
            lblTriggers.Visible = showTriggerWarning;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawIcon(SystemIcons.Warning, 20, 20);

            base.OnPaint(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Case-sensitive exact match, so "yes" or " YES" leaves the dialog open without any
            // message.
            if (tbYES.Text.Equals("YES"))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            line1 = new Label();
            lblYes = new Label();
            tbYES = new TextBox();
            line2 = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            lblTriggers = new Label();
            label5 = new Label();
            SuspendLayout();

            btnOK.AccessibleRole = AccessibleRole.None;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(366, 252);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(447, 252);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            line1.AutoSize = true;
            line1.Location = new Point(70, 23);
            line1.Name = "line1";
            line1.Size = new Size(452, 13);
            line1.TabIndex = 2;
            line1.Text = "I have made a backup copy of my data and reviewed the process of running Fast Clear History";

            lblYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblYes.AutoSize = true;
            lblYes.Location = new Point(259, 220);
            lblYes.Name = "lblYes";
            lblYes.Size = new Size(198, 13);
            lblYes.TabIndex = 3;
            lblYes.Text = "Enter YES and then click OK to proceed";

            tbYES.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            tbYES.Location = new Point(463, 217);
            tbYES.Name = "tbYES";
            tbYES.Size = new Size(59, 20);
            tbYES.TabIndex = 0;

            line2.AutoSize = true;
            line2.Location = new Point(70, 43);
            line2.Name = "line2";
            line2.Size = new Size(294, 13);
            line2.TabIndex = 4;
            line2.Text = "with a Sage Certified Consultant. The review has considered:";

            label1.AutoSize = true;
            label1.Location = new Point(79, 69);
            label1.Name = "label1";
            label1.Size = new Size(212, 13);
            label1.TabIndex = 5;
            label1.Text = "   • Running on a test copy of the database";

            label2.AutoSize = true;
            label2.Location = new Point(79, 92);
            label2.Name = "label2";
            label2.Size = new Size(347, 13);
            label2.TabIndex = 6;
            label2.Text = "   • The consequences of running on a database that has integrity errors";

            label3.AutoSize = true;
            label3.Location = new Point(79, 115);
            label3.Name = "label3";
            label3.Size = new Size(212, 13);
            label3.TabIndex = 7;
            label3.Text = "   • How to assess a database after running";

            lblTriggers.AutoSize = true;
            lblTriggers.ForeColor = Color.Red;
            lblTriggers.Location = new Point(70, 179);
            lblTriggers.Name = "lblTriggers";
            lblTriggers.Size = new Size(331, 13);
            lblTriggers.TabIndex = 8;
            lblTriggers.Text = "NOTE: Some of the options selected affect tables with SQL Triggers.";

            label5.AutoSize = true;
            label5.Location = new Point(79, 137);
            label5.Name = "label5";
            label5.Size = new Size(364, 13);
            label5.TabIndex = 9;
            label5.Text = "   • Potential impacts of third party software and modified database schemas";

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(536, 287);
            Controls.Add(label5);
            Controls.Add(lblTriggers);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(line2);
            Controls.Add(tbYES);
            Controls.Add(lblYes);
            Controls.Add(line1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Warning";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
