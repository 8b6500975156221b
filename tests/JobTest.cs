/*
 * Builds an end-to-end fixture around the real main window: the constructor clones the SAMLTD
 * template into a uniquely named database through psql and writes a connection to it, plus the
 * login settings, into Main's private fields. Tests set controls by reflection, call
 * ClickClearHistory, then check rows with Count, the log with LogText and dialogs with Messages;
 * Dispose drops the clone.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaTra.FastClearHistory;
using LansaTra.Helpers.License;

namespace FastClearHistory.Tests
{
    /// <summary>
    /// Each test gets a fresh copy of the sample company (SAMLTD) through the SQL Server stand-in, and
    /// the program's own main window, joined to it as Connect and the database list join them. Modal
    /// dialogs are answered as a user would: the confirmation gets YES, every message box is closed
    /// and its text kept in Messages.
    /// </summary>
    public abstract class JobTest : IDisposable
    {
        public const string Server = "127.0.0.1";
        public const string Login = "sa";
        public const string Password = "FastClear#1";

        /// <summary>
        /// T plus 12 upper-case hex digits, so each fixture gets its own database; psql statements
        /// double-quote the name, which keeps it upper case.
        /// </summary>
        protected readonly string Database = "T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpperInvariant();
        protected readonly string LogFolder = Path.Combine(Path.GetTempPath(), "fch-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> Messages = new List<string>();
        protected readonly Main Main;
        /// <summary>
        /// A Windows Forms timer ticks through whatever message loop is running, including a modal
        /// dialog's, so it fires while btnRun_Click waits on a dialog and can answer it.
        /// </summary>
        private readonly Timer _answerer = new Timer { Interval = 50 };

        protected JobTest()
        {
            // Psql uses its default database, postgres, here, since the clone cannot be reached
            // before it exists.
            Psql(string.Format("CREATE DATABASE \"{0}\" TEMPLATE \"SAMLTD\"", Database));
            Directory.CreateDirectory(LogFolder);
            _answerer.Tick += (s, e) => AnswerDialogs();
            _answerer.Start();

            Main = new Main();
            var connection = new SqlConnection(ConnectionString);
            connection.Open();
            Set("_databaseConnection", connection);
            Set("_serverName", Server);
            Set("_loginID", Login);
            Set("_loginPw", Password);
            Set("_logFolder", LogFolder);
            Set("_licenseData", new LicenseData("100047"));
            var databases = Get<ComboBox>("cbDatabaseName");
            databases.Items.Add(Database);
            databases.SelectedItem = Database;
        }

        protected string ConnectionString
        {
            get { return string.Format("Server={0};Database={1};User ID={2};Password={3};MultipleActiveResultSets=True", Server, Database, Login, Password); }
        }

        protected T Get<T>(string field)
        {
            // A misspelt field name makes GetField return null and this call throw
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)typeof(Main).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
        }

        protected void Set(string field, object value)
        {
            typeof(Main).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Main, value);
        }

        protected void Check(string checkBox, bool value = true) { Get<CheckBox>(checkBox).Checked = value; }

        protected void Type(string textBox, string text) { Get<TextBox>(textBox).Text = text; }

        protected void Date(string picker, DateTime value) { Get<DateTimePicker>(picker).Value = value; }

        /// <summary>Clicks Clear History, as the user does once the options are set.</summary>
        protected void ClickClearHistory()
        {
            Messages.Clear();
            // Runs the handler synchronously with Main as sender; any exception it throws arrives
            // wrapped in TargetInvocationException.
            typeof(Main).GetMethod("btnRun_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Main, EventArgs.Empty });
        }

        /// <summary>The text of today's log for this database.</summary>
        protected string LogText
        {
            get { return string.Join(Environment.NewLine, Directory.GetFiles(LogFolder).Select(File.ReadAllText)); }
        }

        protected int Count(string sql)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        protected void Exec(string sql)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private void AnswerDialogs()
        {
            // Copied first, because closing a dialog changes Application.OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Main and any other modeless windows are skipped.
                if (!form.Modal) continue;
                var confirm = form as ConfirmDialog;
                if (confirm != null)
                {
                    Messages.Add(Field<Label>(confirm, "lblTriggers").Visible ? "ConfirmDialog (triggers)" : "ConfirmDialog");
                    Field<TextBox>(confirm, "tbYES").Text = "YES";
                    Field<Button>(confirm, "btnOK").PerformClick();
                    continue;
                }
                // Other dialogs are recorded by their private msgbox_text when the type has one,
                // else by caption, and then closed with No, since setting DialogResult closes a
                // modal form.
                var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                form.DialogResult = DialogResult.No;
            }
        }

        private static T Field<T>(ConfirmDialog dialog, string name)
        {
            return (T)typeof(ConfirmDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        }

        /// <summary>Has the server refuse every statement of the kind (DELETE, INSERT) on the table, so the step that sends one fails.</summary>
        protected void Refuse(string statement, string table)
        {
            // Without FOR EACH ROW the trigger is statement-level, so it fires before every such
            // statement even when no row matches, and the raised error fails that statement.
            // Refusing the same table twice fails on the repeated trigger name.
            Psql(string.Format("CREATE OR REPLACE FUNCTION refuse() RETURNS trigger LANGUAGE plpgsql AS $$BEGIN RAISE division_by_zero; END$$; " +
                "CREATE TRIGGER refuse_{0} BEFORE {1} ON {0} EXECUTE FUNCTION refuse()", table.ToLowerInvariant(), statement), Database);
        }

        internal static void Psql(string sql, string database = "postgres")
        {
            // ON_ERROR_STOP turns a failed statement into a non-zero exit, and inner double quotes
            // are backslash-escaped so they stay inside the single -c argument.
            var start = new ProcessStartInfo("psql", string.Format("-h {0} -U {1} -q -d {3} -v ON_ERROR_STOP=1 -c \"{2}\"", Server, Login, sql.Replace("\"", "\\\""), database))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["PGPASSWORD"] = Password;
            using (var process = Process.Start(start))
            {
                // Standard error is read to the end before waiting, so a long error cannot fill
                // the pipe and stall psql.
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException(error);
            }
        }

        public void Dispose()
        {
            // Order matters: the window goes before ClearAllPools closes idle pooled connections,
            // and only then is the database dropped, with FORCE ending any session still open.
            _answerer.Dispose();
            Main.Dispose();
            SqlConnection.ClearAllPools();
            Psql(string.Format("DROP DATABASE IF EXISTS \"{0}\" WITH (FORCE)", Database));
            Directory.Delete(LogFolder, true);
        }
    }
}
