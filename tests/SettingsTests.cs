using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaTra.FastClearHistory;
using Xunit;

namespace FastClearHistory.Tests
{
    /// <summary>
    /// What one start of the program saves when it closes, the next start reads back. Each start
    /// runs the program's own exe on its own configuration file, in an AppDomain of its own, and
    /// ends at the licence prompt, which is cancelled.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void TheConnectionAndLogFolderAreKeptBetweenStarts()
        {
            // The user's settings file goes under a folder of this test's own, which is also the log folder chosen.
            string folder = Path.Combine(Path.GetTempPath(), "fch-settings-" + Guid.NewGuid().ToString("N"));
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            try
            {
                Start(folder);
                Assert.Equal(string.Join(" ", folder, JobTest.Server, JobTest.Login, true), Start(null));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Starts the program; at the licence prompt it gives what the start loaded and, when a log
        /// folder is given, sets the connection and that folder as the user had chosen them.
        /// </summary>
        private static string Start(string logFolder)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FastClearHistory.exe");
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" };
            var domain = AppDomain.CreateDomain("FastClearHistory.Tests", null, setup);
            try
            {
                domain.SetData("logFolder", logFolder);
                domain.DoCallBack(AnswerTheLicencePrompt);
                domain.ExecuteAssembly(exe);
                return (string)domain.GetData("loaded");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void AnswerTheLicencePrompt()
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var prompt = Application.OpenForms.OfType<License>().FirstOrDefault();
                if (prompt == null) return;
                timer.Stop();
                var main = Application.OpenForms.OfType<Main>().Single();
                AppDomain.CurrentDomain.SetData("loaded", string.Join(" ", Field(main, "_logFolder").GetValue(main),
                    Field(main, "_serverName").GetValue(main), Field(main, "_loginID").GetValue(main), Field(main, "_rememberPassword").GetValue(main)));
                var folder = (string)AppDomain.CurrentDomain.GetData("logFolder");
                if (folder != null)
                {
                    Field(main, "_serverName").SetValue(main, JobTest.Server);
                    Field(main, "_loginID").SetValue(main, JobTest.Login);
                    Field(main, "_rememberPassword").SetValue(main, true);
                    Field(main, "_logFolder").SetValue(main, folder);
                }
                prompt.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
        }

        private static FieldInfo Field(Main main, string name)
        {
            return typeof(Main).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
