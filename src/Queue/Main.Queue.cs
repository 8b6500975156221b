using DBLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace LansaTra.FastClearHistory
{
    public partial class Main
    {
        /// <summary>
        /// The queue: SQL batches, each ended by a line go, as ExtensionMethods.CommandAsSql writes them.
        /// </summary>
        string queue_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FastClearQueue.sql");

        List<string> batches = new List<string>();

        /// <summary>
        /// Reads the queue into batches; no file is an empty queue.
        /// </summary>
        private void ReadQueue()
        {
            batches = File.Exists(queue_path)
                ? Regex.Split(File.ReadAllText(queue_path), @"^\s*go\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                    .Where(b => string.IsNullOrWhiteSpace(b) == false).ToList()
                : new List<string>();
        }

        /// <summary>
        /// Shows in the title how many batches wait.
        /// </summary>
        private void ShowBatchesWaiting(string scope)
        {
            this.Text += " - " + batches.Count + " batches waiting";
        }

        private CancelEventArgs NewCancelEventArgs()
        {
            return new CancelEventArgs();
        }

        /// <summary>
        /// Runs every batch of the queue in order, on the database that User connects to. The
        /// message of each failure goes into the outputs (e.Result); the queue file is left as it is.
        /// </summary>
        private void RunQueue(DoWorkEventArgs e)
        {
            var outputs = new List<string>();
            ReadQueue();
            try
            {
                using (var conn = new SqlConnection(User.ConnectionString))
                {
                    conn.Open();
                    foreach (string batch in batches)
                    {
                        try
                        {
                            new SqlCommand(batch, conn) { CommandTimeout = 0 }.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            outputs.Add(ex.Message);
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                outputs.Add(ex.Message);
            }
            e.Result = outputs;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowResults("The queue ran with these errors:\n\n", (List<string>)e.Result);
            btnRunQueue.Enabled = true;
            btnClearQueue.Enabled = true;
        }
    }
}
