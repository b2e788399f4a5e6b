/*
 * Checks that settings saved from the Options dialog survive a reload, that a damaged settings
 * file falls back to the defaults, and that the error box's Send posts a report and shows the
 * answer. The constructor clears stored data before every test, since xUnit builds a new instance
 * for each one. HttpServer runs a separate process on a free loopback port and sends WebRequest
 * traffic to it through the default proxy, then puts the old proxy back when disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Options dialog's settings, and the error box.
    /// </summary>
    public class SettingsTests
    {
        public SettingsTests()
        {
            Profile.ClearData();
        }

        [Fact]
        public void OptionsSavedAreReadBackAfterAFreshLoad()
        {
            using (frmOptions lOptions = new frmOptions())
            {
                // The four controls are set through Private by their field names, then btnSave is
                // clicked so the dialog writes them and closes with OK.
                Private.Get<NumericUpDown>(lOptions, "nmInterval").Value = 15;
                Private.Get<NumericUpDown>(lOptions, "nmMaxTemperature").Value = 55;
                Private.Get<CheckBox>(lOptions, "chkUseFahrenheit").Checked = true;
                Private.Get<CheckBox>(lOptions, "chkMonitorUncorrectableSector").Checked = false;
                Private.Click(lOptions, "btnSave");
                Assert.Equal(DialogResult.OK, lOptions.DialogResult);
            }
            // Changing the in-memory interval after the save means the assert below sees 15 only
            // if load really reads it back from disk; without this, a load that did nothing would
            // also pass.
            swConfig.setPollingInterval(1);

            swConfig.load();

            Assert.Equal(15, swConfig.getPollingInterval());
            Assert.Equal(55, swConfig.getMaxTemperature());
            Assert.True(swConfig.getUseFahrenheit());
            Assert.False(swConfig.getMonitorUncorrectableSectorCount());
        }

        [Fact]
        public void UnreadableSettingsFileGivesTheDefaults()
        {
            // Saving 42 first leaves a valid file behind, so the overwrite below is what the test
            // measures: load must give the fresh swConfigFile default rather than 42.
            swConfig.setPollingInterval(42);
            swConfig.save();
            // The XML is cut off mid-element, so parsing it fails.
            File.WriteAllText(Path.Combine(swConfig.getWorkingDirectory(), "Config.xml"), "<swConfigFile><mPollingInterval>x");

            swConfig.load();

            Assert.Equal(new swConfigFile().mPollingInterval, swConfig.getPollingInterval());
        }

        [Fact]
        public void ErrorBoxSendShowsTheServersAnswer()
        {
            // A unique folder per run keeps earlier reports out of the file read at the end.
            string lReports = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid());
            // An earlier mail error, whose own report may not be sent, leaves this report's Send as it is.
            new swCustomException("Unabled to send the email.", "swEmailAlert send override", new Exception(), false, false);
            using (HttpServer lServer = new HttpServer("1.0", lReports))
            using (frmCustomException lBox = new frmCustomException(new swCustomException("Reading the drive failed.", "test", new Exception("device busy")), "Disk Poll Error"))
            {
                Assert.Contains("device busy", Private.Get<TextBox>(lBox, "txtMessage").Text);
                Assert.True(Private.Get<Button>(lBox, "btnSend").Enabled);

                Private.Click(lBox, "btnSend");

                Label lStatus = Private.Get<Label>(lBox, "lblStatus");
                // Waiting for any text starting "The report" ends the wait on success or failure
                // alike, so a failed send shows up as a wrong message in the next assert instead
                // of a timeout.
                Assert.True(Private.WaitFor(() => lStatus.Text.StartsWith("The report")));
                Assert.Equal("The report was sent. Thank you.", lStatus.Text);
                // The first file in the folder is the report the process wrote, and the user
                // message must appear inside usermsg tags.
                Assert.Contains("<usermsg>Reading the drive failed.</usermsg>", File.ReadAllText(Directory.GetFiles(lReports)[0]));
            }
        }
    }

    /// <summary>
    /// The update and report server's stand-in, on a free port of 127.0.0.1, as the proxy that
    /// http_proxy names.
    /// </summary>
    class HttpServer : IDisposable
    {
        private Process mProcess;
        /// <summary>
        /// Initialized before the constructor body runs, so it holds the proxy that was in force
        /// before the constructor swaps in the local one, and Dispose puts it back.
        /// </summary>
        private IWebProxy mProxy = WebRequest.DefaultWebProxy;

        public HttpServer(string pLatestVersion, string pReports)
        {
            // Binding port 0 lets the system pick a free port; stopping the listener releases it
            // so the child process can bind the same number.
            System.Net.Sockets.TcpListener lFree = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            lFree.Start();
            int lPort = ((IPEndPoint)lFree.LocalEndpoint).Port;
            lFree.Stop();
            string lExe = Path.Combine(Path.GetDirectoryName(typeof(HttpServer).Assembly.Location), "HttpStandIn.exe");
            // The arguments are the port, the latest version, the download address and the reports
            // folder; the executable and folder paths are quoted in case they contain spaces.
            mProcess = Process.Start(new ProcessStartInfo("mono", "\"" + lExe + "\" " + lPort + " " + pLatestVersion + " http://www.updates.example/download \"" + pReports + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the child prints its first line, so no request goes out before it is
            // listening.
            mProcess.StandardOutput.ReadLine();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + lPort);
        }

        public void Dispose()
        {
            // The proxy is restored before the process is killed, and the using blocks in the
            // tests make this run even when an assert throws.
            WebRequest.DefaultWebProxy = mProxy;
            mProcess.Kill();
        }
    }
}
