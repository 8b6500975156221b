/*
 * Tests the connection side without the form. ConnectDlg.GetDatabaseNames is called with JobTest's
 * server and login, and its two flags progressively narrow the list: both true gives company
 * databases only, the first alone adds system databases such as SAMSYS, and neither returns every
 * database. AccpacConfig is read from the installation on the test machine.
 */
using System.Data.SqlClient;
using LansaTra.AccpacAPI;
using LansaTra.Helpers;
using Xunit;

namespace FastClearHistory.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void TheDatabaseListOffersOnlyWhatTheFlagsAllow()
        {
            var companies = ConnectDlg.GetDatabaseNames(JobTest.Server, JobTest.Login, JobTest.Password, true, true);
            var accounting = ConnectDlg.GetDatabaseNames(JobTest.Server, JobTest.Login, JobTest.Password, true, false);
            var all = ConnectDlg.GetDatabaseNames(JobTest.Server, JobTest.Login, JobTest.Password, false, false);
            // Releases the pooled connections these three calls opened.
            SqlConnection.ClearAllPools();

            Assert.Contains("SAMLTD", companies);
            Assert.DoesNotContain("SAMSYS", companies);
            Assert.DoesNotContain("PLAINDB", companies);
            Assert.Contains("SAMSYS", accounting);
            Assert.DoesNotContain("PLAINDB", accounting);
            Assert.Contains("PLAINDB", all);
        }

        [Fact]
        public void AWrongPasswordIsRefusedByTheServer()
        {
            // A bad password reaches the server, which rejects the login.
            var error = Assert.Throws<SqlException>(() => ConnectDlg.GetDatabaseNames(JobTest.Server, JobTest.Login, "wrong", true, true));
            // 18456 is SQL Server's login-failed error number.
            Assert.Equal(18456, error.Number);
        }

        [Fact]
        public void TheInstallationIsReadFromTheMachine()
        {
            // Needs an installed client on the machine running the tests, or these assertions
            // fail.
            var config = AccpacConfig.GetInstance();
            Assert.True(config.IsInstalled);
            Assert.True(config.CanAccessSharedDataDirectory);
            Assert.False(string.IsNullOrWhiteSpace(config.ClientID));
            Assert.False(string.IsNullOrWhiteSpace(config.GetVersionString("ENG")));
        }
    }
}
