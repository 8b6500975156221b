/*
 * Shows the FastClear queue and lets the user run it or clear it. When the form is first shown it
 * reads the queue and lists all waiting batches. Run Queue disables both buttons and starts the
 * background worker, which calls RunQueue off the UI thread. Clear Queue deletes the queue file
 * after the user confirms. ShowResults and ShowResult report non-blank messages in a warning box
 * unless skipDialogs is set.
 */
using DBLib;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LansaTra.FastClearHistory
{
    public partial class Main : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        bool working = true;
        bool skipDialogs = false;
        /// <summary>
        /// Field initializers run before the constructor body, so this column-size lookup happens
        /// every time a Main is created.
        /// </summary>
        int mSize = User.GetSizeOfCol("AUDTTRANNO");

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ShowResults(string header, IEnumerable<string> outputs)
        {
            if (skipDialogs == true)
                return;

            string error = "";

            // Blank entries are dropped. For example, {"a", " ", "b"} gives "a\nb\n". If every
            // entry is blank, no box is shown.
            foreach (string s in outputs)
                if (string.IsNullOrWhiteSpace(s) == false)
                    error += (s + "\n");

            if (error.Length == 0)
                return;

            // The caption joins User.Title and the product version, the same way ShowResult builds
            // it.
            MessageBox.Show(this, header + error, User.Title + " - " + Application.ProductVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 0);
        }

        private void ShowResult(string header, string output)
        {
            if (skipDialogs == true)
                return;

            if (string.IsNullOrWhiteSpace(output) == true)
                return;

            MessageBox.Show(this, header + output, User.Title + " - " + Application.ProductVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 0);
        }

        private void reset(ref CancelEventArgs e)
        {
        }

        private void btnRunQueue_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled before the worker starts, so another click cannot call
            // RunWorkerAsync while the worker is busy, which would throw.
            btnRunQueue.Enabled = false;
            btnClearQueue.Enabled = false;
            CancelEventArgs c = NewCancelEventArgs();
            // The CancelEventArgs reaches DoWork as e.Argument.
            backgroundWorker1.RunWorkerAsync(c);
        }

        private void Main_Shown(object sender, EventArgs e)
        {
            ReadQueue();
            ShowBatchesWaiting("all");
        }

        private void Main_Load(object sender, EventArgs e)
        {
            this.Text = "GE FastClear Queue (" + Application.ProductVersion + ")";
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread, not the UI thread.
            RunQueue(e);
        }

        private List<string> do_post_script(long batchKey)
        {
            return null;
        }

        private void btnClearQueue_Click(object sender, EventArgs e)
        {
            string title = "FastClear Queue";
            // Button2 is the default, so pressing Enter cancels instead of clearing.
            var d = MessageBox.Show(this, @"Are you sure to clear queue?", title, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, 0);
            if (d == DialogResult.OK)
            {
                // If the file is missing, nothing is deleted, but the "cleared" message is still
                // shown.
                if (File.Exists(queue_path))
                    File.Delete(queue_path);
                MessageBox.Show(this, "Queue has been cleared.", title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, 0);
            }
        }
    }
}
