using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using LansaTra.DBToolsLib;

namespace LansaTra.Helpers
{
    /// <summary>
    /// The SQL Server login dialog. OK connects with the values entered and closes only when the
    /// connection opens and the database passes the Require* checks; otherwise the server's
    /// message is shown and the dialog stays open.
    /// </summary>
    public class ConnectDlg : Form
    {
        private const int MAX_RECENT_SERVERS = 10;

        private readonly ComboBox cbServer = new ComboBox();
        private readonly TextBox tbLoginID = new TextBox();
        private readonly TextBox tbPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly CheckBox chkRememberPassword = new CheckBox { Text = "Remember password", AutoSize = true };
        private readonly ComboBox cbDatabase = new ComboBox();

        public string ServerName { get; set; }
        public string LoginID { get; set; }
        public string LoginPW { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// The most recent servers first, separated by ';'.
        /// </summary>
        public string RecentServers { get; set; }
        public bool RememberPassword { get; set; }
        /// <summary>
        /// The password encrypted with TripleDES when RememberPassword is set, else empty.
        /// </summary>
        public string EncryptedPassword { get; set; }
        public bool KeepConnectionOpen { get; set; }
        public bool RequireAccpacDatabase { get; set; }
        /// <summary>
        /// A company database is an accounting database that also holds CSCOM.
        /// </summary>
        public bool RequireAccpacCompany { get; set; }
        /// <summary>
        /// The open connection after OK when KeepConnectionOpen is set; the caller closes it.
        /// </summary>
        public SqlConnection DatabaseConnection { get; private set; }

        public ConnectDlg()
        {
            Text = "Connect to SQL Server";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 210);

            AddRow(0, "Server:", cbServer);
            AddRow(1, "Login ID:", tbLoginID);
            AddRow(2, "Password:", tbPassword);
            chkRememberPassword.Location = new System.Drawing.Point(110, 105);
            Controls.Add(chkRememberPassword);
            AddRow(4, "Database:", cbDatabase);
            cbDatabase.Enter += cbDatabase_Enter;

            var btnOK = new Button { Text = "OK", Location = new System.Drawing.Point(184, 172) };
            var btnCancel = new Button { Text = "Cancel", Location = new System.Drawing.Point(270, 172), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddRow(int row, string caption, Control control)
        {
            int top = 15 + row * 30;
            Controls.Add(new Label { Text = caption, Location = new System.Drawing.Point(12, top + 3), AutoSize = true });
            control.Location = new System.Drawing.Point(110, top);
            control.Width = 235;
            Controls.Add(control);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            cbServer.Items.AddRange(SplitServers(RecentServers));
            cbServer.Text = ServerName;
            tbLoginID.Text = LoginID;
            // The caller holds the plain password only for its session; a remembered one comes
            // from its encrypted form.
            tbPassword.Text = string.IsNullOrEmpty(LoginPW) && RememberPassword ? TripleDES.Decrypt(EncryptedPassword) : LoginPW;
            chkRememberPassword.Checked = RememberPassword;
            cbDatabase.Text = DatabaseName;
        }

        /// <summary>
        /// The list is read from the server, with the values entered now, each time the box is
        /// entered. Mono sizes the list before raising DropDown, so filling it there would show
        /// an empty list.
        /// </summary>
        private void cbDatabase_Enter(object sender, EventArgs e)
        {
            string text = cbDatabase.Text;
            cbDatabase.Items.Clear();
            try
            {
                Cursor = Cursors.WaitCursor;
                cbDatabase.Items.AddRange(GetDatabaseNames(cbServer.Text.Trim(), tbLoginID.Text, tbPassword.Text, RequireAccpacDatabase, RequireAccpacCompany).ToArray<object>());
            }
            catch (Exception exception)
            {
                ShowError(exception.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            cbDatabase.Text = text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string server = cbServer.Text.Trim();
            string database = cbDatabase.Text.Trim();
            if (string.IsNullOrEmpty(database))
            {
                ShowError("Choose a database.");
                return;
            }

            var conn = new SqlConnection(ConnectionString(server, tbLoginID.Text, tbPassword.Text, database));
            string error = null;
            try
            {
                Cursor = Cursors.WaitCursor;
                conn.Open();
                if (!IsAllowed(conn, RequireAccpacDatabase, RequireAccpacCompany))
                    error = string.Format("Database '{0}' is not {1}.", database, RequireAccpacCompany ? "a company database" : "an accounting database");
            }
            catch (Exception exception)
            {
                error = exception.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (error != null || !KeepConnectionOpen)
                conn.Close();
            if (error != null)
            {
                ShowError(error);
                return;
            }

            ServerName = server;
            LoginID = tbLoginID.Text;
            LoginPW = tbPassword.Text;
            DatabaseName = database;
            RememberPassword = chkRememberPassword.Checked;
            EncryptedPassword = RememberPassword ? TripleDES.Encrypt(LoginPW) : string.Empty;
            var servers = new List<string> { server };
            servers.AddRange(SplitServers(RecentServers).Where(s => !s.Equals(server, StringComparison.OrdinalIgnoreCase)));
            RecentServers = string.Join(";", servers.Take(MAX_RECENT_SERVERS));
            if (KeepConnectionOpen)
                DatabaseConnection = conn;
            DialogResult = DialogResult.OK;
        }

        private void ShowError(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static string[] SplitServers(string servers)
        {
            return (servers ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// MultipleActiveResultSets is on because the company's options are read with a second
        /// query while a reader is still open.
        /// </summary>
        private static string ConnectionString(string server, string login, string password, string database)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = server,
                UserID = login,
                Password = password,
                InitialCatalog = database,
                MultipleActiveResultSets = true
            };
            return builder.ConnectionString;
        }

        /// <summary>
        /// Whether the connection's current database is one the flags allow: an accounting
        /// database holds DATADICT, a company database holds CSCOM as well.
        /// </summary>
        private static bool IsAllowed(SqlConnection conn, bool requireAccpacDatabase, bool requireAccpacCompany)
        {
            if ((requireAccpacDatabase || requireAccpacCompany) && !Datadict.IsAccpacDatabase(conn))
                return false;
            return !requireAccpacCompany || Datadict.HasTable(conn, "CSCOM");
        }

        /// <summary>
        /// The server's databases by name, keeping those the flags allow. Each database is
        /// visited in turn on one connection; one the login cannot open is left out.
        /// </summary>
        public static List<string> GetDatabaseNames(string server, string login, string password, bool requireAccpacDatabase, bool requireAccpacCompany)
        {
            var names = new List<string>();
            using (var conn = new SqlConnection(ConnectionString(server, login, password, string.Empty)))
            {
                conn.Open();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT name FROM sys.databases ORDER BY name";
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            names.Add(reader.GetString(0));
                    }
                }

                var allowed = new List<string>();
                foreach (string name in names)
                {
                    try
                    {
                        conn.ChangeDatabase(name);
                        if (IsAllowed(conn, requireAccpacDatabase, requireAccpacCompany))
                            allowed.Add(name);
                    }
                    catch (SqlException)
                    {
                        // The login may not open every database on the server.
                    }
                }
                return allowed;
            }
        }
    }
}
