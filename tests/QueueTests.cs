/*
 * Runs the separate queue program, referenced under the extern alias queue so its Main does not
 * clash with the same-named type JobTest uses, against a fresh QUEUETEST clone, and checks that a
 * failing batch is collected while later batches still run.
 */
extern alias queue;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Xunit;
using QueueWindow = queue::LansaTra.FastClearHistory.Main;

namespace FastClearHistory.Tests
{
    /// <summary>The queue program runs its batches on the database its config names: QUEUETEST, a copy of the sample company.</summary>
    public class QueueTests
    {
        [Fact]
        public void RunningTheQueueRunsEveryBatchInOrderAndGathersTheFailures()
        {
            // Dropped first, since no test removes it afterwards.
            JobTest.Psql("DROP DATABASE IF EXISTS \"QUEUETEST\" WITH (FORCE)");
            JobTest.Psql("CREATE DATABASE \"QUEUETEST\" TEMPLATE \"SAMLTD\"");
            string queueFile = Path.GetTempFileName();
            // Three batches split by go lines; the middle one names a missing table.
            File.WriteAllText(queueFile, "UPDATE [CSCOM] SET [HOMECUR] = 'EUR'\r\ngo\r\nDELETE FROM NOSUCHTABLE\r\ngo\r\nDELETE FROM CSCCD WHERE CURID = 'USD'\r\ngo\r\n");

            using (var window = new QueueWindow())
            {
                typeof(QueueWindow).GetField("queue_path", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, queueFile);
                var work = new DoWorkEventArgs(null);
                // RunQueue is called directly on the test thread with its own DoWorkEventArgs, and
                // its failure list is read back from Result.
                typeof(QueueWindow).GetMethod("RunQueue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { work });

                var failures = (List<string>)work.Result;
                Assert.Single(failures);
                Assert.Contains("nosuchtable", failures[0].ToLowerInvariant());
            }
            Assert.True(File.Exists(queueFile));
            using (var connection = new SqlConnection(queue::DBLib.User.ConnectionString))
            {
                connection.Open();
                Assert.Equal("EUR", new SqlCommand("SELECT HOMECUR FROM CSCOM", connection).ExecuteScalar());
                // This count being 0 shows the third batch ran after the second failed.
                Assert.Equal(0, new SqlCommand("SELECT COUNT(*) FROM CSCCD WHERE CURID = 'USD'", connection).ExecuteScalar());
            }
            SqlConnection.ClearAllPools();
            File.Delete(queueFile);
        }
    }
}
