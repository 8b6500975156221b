/*
 * Shows a fixed-size dialog with a message label, an optional 0 to 100 progress bar and an
 * optional Cancel button, for a caller that reports progress while its own work runs. The caller
 * updates the dialog through setMessage and setPercentageComplete and polls isCancelled. Each of
 * these calls Application.DoEvents, so the form repaints and a queued Cancel click is handled
 * between the caller's steps. A Cancel click only sets a flag, which the caller sees the next time
 * it polls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LansaTra.FastClearHistory
{
    public class Meter : Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnCancel;

        //convenience record of construction params
        private readonly bool _hasCancelButton;
        private readonly bool _hasProgressBar;
        /// <summary>
        /// Set only by the Cancel click handler and never reset, so once true it stays true for
        /// this instance.
        /// </summary>
        private bool _cancelled;

        //constructor
        public Meter(bool hasCancelButton, bool hasProgressBar) : base()
        {
            //construct the controls
            InitializeComponent();

            //remember the config
            _hasCancelButton = hasCancelButton;
            // A hidden button also makes isCancelled always return false and makes the click
            // handler ignore clicks.
            if (!_hasCancelButton)
            {
                btnCancel.Visible = false;
            }
            _hasProgressBar = hasProgressBar;
            if (!_hasProgressBar)
            {
                // Without a visible bar, setPercentageComplete throws instead of updating.
                progressBar1.Visible = false;
            }
            _cancelled = false;

            //configure the progress bar
            progressBar1.Minimum = 0;
            // This range matches the 0 to 100 check in setPercentageComplete, so a checked value
            // always fits the bar.
            progressBar1.Maximum = 100;
            progressBar1.Value = 0;
        }

        //constructor2
        public Meter(bool hasCancel, bool hasGuage, string title) : this(hasCancel, hasGuage)
        {
            // A null title becomes an empty caption through setTitle.
            setTitle(title);
        }

        public void setTitle(string title)
        {
            if (title == null)
            {
                title = string.Empty;
            }
            Text = title;
        }

        public void setMessage(string msg)
        {
            if (msg == null)
            {
                msg = string.Empty;
            }
            lblMessage.Text = msg;

            // Pumps pending messages so the new text is painted even while the caller keeps the UI
            // thread busy.
            Application.DoEvents();
        }

        public void setPercentageComplete(int pct)
        {
            if (!_hasProgressBar)
            {
                throw new ApplicationException("meter does not have a gauge");
            }

            // For example, a value of 101 throws here, before the bar is touched.
            if (pct < 0
            || pct > 100)
            {
                throw new ArgumentException("pct must be in range 0 to 100");
            }

            progressBar1.Value = pct;
            progressBar1.Refresh();
            Application.DoEvents();
        }

        public bool isCancelled()
        {
            if (!_hasCancelButton)
            {
                return false;
            }

            // Pending messages are processed first, so a Cancel click already queued sets the flag
            // before it is read.
            Application.DoEvents();
            return _cancelled;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!_hasCancelButton)
            {
                return;
            }
            if (!btnCancel.Visible)
            {
                return;
            }

            _cancelled = true;
            // Disabling the button stops a second click from adding the suffix to the title again.
            btnCancel.Enabled = false;
            Text = Text + " - Cancelling...";
        }

        #region Private routines

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Meter));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(12, 40);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(583, 25);
            this.progressBar1.TabIndex = 0;
            //
            //lblMessage
            //
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 18);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(58, 13);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "message 1";
            //
            //btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(269, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //Meter
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 116);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Meter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<Meter Title>";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Private routines
    }
}
