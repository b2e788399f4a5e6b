/*
 * Runs the version check against a local HTTP server and the e-mail alert against a local SMTP
 * server, both on 127.0.0.1. The version check answers asynchronously through the static
 * LatestCallback or ErrorCallback. CheckVersion therefore subscribes to both, starts the check and
 * pumps messages until one of them sets the answer. The mail test starts aiosmtpd as a child
 * process, collects what it prints, sets the monitor's static alert settings, and lets a drive
 * listing raise the alert.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The version check and the e-mail alerts, against servers started here on 127.0.0.1.
    /// </summary>
    public class ServerTests
    {
        // The version the program reports (Application.ProductVersion in the monitor).
        static readonly string VERSION = typeof(swConfig).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        /// <summary>
        /// Binding port 0 makes the system choose a free loopback port; the listener reads that
        /// port and releases it for a server started afterwards.
        /// </summary>
        static int FreePort()
        {
            TcpListener lFree = new TcpListener(IPAddress.Loopback, 0);
            lFree.Start();
            int lPort = ((IPEndPoint)lFree.LocalEndpoint).Port;
            lFree.Stop();
            return lPort;
        }

        // Starts the check as the monitor does, or as pCheck does, and waits for its answer.
        static object CheckVersion(Action pCheck = null)
        {
            // The answer is a swLatestVersion on success or a string on error, which the tests
            // tell apart by casting or with IsType.
            object lAnswer = null;
            swGetLatestEventHandler lLatest = pVersion => lAnswer = pVersion;
            swErrorEventHandler lError = pError => lAnswer = pError;
            swCurrentVersion.LatestCallback += lLatest;
            swCurrentVersion.ErrorCallback += lError;
            try
            {
                (pCheck ?? (() => swCurrentVersion.getLatestVersionAync(new swLatestVersionParams(false, VERSION))))();
                // Fails the test if neither callback arrives within WaitFor's 30 seconds.
                Assert.True(Private.WaitFor(() => lAnswer != null));
                return lAnswer;
            }
            finally
            {
                // Removed in finally so that later checks don't also set this lAnswer.
                swCurrentVersion.LatestCallback -= lLatest;
                swCurrentVersion.ErrorCallback -= lError;
            }
        }

        [Fact]
        public void VersionCheckSaysLatestForTheSameVersionAndOffersANewerOne()
        {
            string lReports = Path.GetTempPath();
            // When the server offers the same version, the answer is marked current.
            using (new HttpServer(VERSION, lReports))
                Assert.True(((swLatestVersion)CheckVersion()).mIsCurrent);
            // Appending "1" gives a different, longer version string, so 1.2.3 becomes 1.2.31,
            // which the check offers as newer, along with its download URL.
            using (new HttpServer(VERSION + "1", lReports))
            {
                swLatestVersion lNewer = (swLatestVersion)CheckVersion();
                Assert.False(lNewer.mIsCurrent);
                Assert.Equal(VERSION + "1", lNewer.mVersion);
                Assert.Equal("http://www.updates.example/download", lNewer.mUpdateURL);
                // Started without parameters, the check still answers with the server's version.
                Assert.Equal(VERSION + "1", ((swLatestVersion)CheckVersion(() => swCurrentVersion.getLatestVersionAync())).mVersion);
            }
        }

        [Fact]
        public void VersionCheckReportsAnUnreachableServer()
        {
            IWebProxy lProxy = WebRequest.DefaultWebProxy;
            // Points the default proxy at a port where nothing listens, so the request fails and
            // ErrorCallback answers with a string.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort());
            try
            {
                Assert.IsType<string>(CheckVersion());
            }
            finally
            {
                // The default proxy is shared by the whole process, so it is put back for the
                // other tests.
                WebRequest.DefaultWebProxy = lProxy;
            }
        }

        [Fact]
        public void WarningDriveSendsItsStatusAlertMail()
        {
            // The status log is reset first, as in the DriveTests constructor.
            Profile.ClearStatusLog();
            int lPort = FreePort();
            StringBuilder lMail = new StringBuilder();
            // -u keeps Python's output unbuffered so each line of a received mail arrives as it is
            // printed; -n and -l are aiosmtpd's no-setuid and listen-address options.
            Process lServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + lPort) { UseShellExecute = false, RedirectStandardOutput = true });
            // OutputDataReceived fires on a worker thread, so every read and write of lMail takes
            // its lock.
            lServer.OutputDataReceived += (s, e) => { lock (lMail) lMail.AppendLine(e.Data); };
            lServer.BeginOutputReadLine();
            try
            {
                // Polls until the SMTP server accepts a connection, because the process starts
                // listening some time after Process.Start returns.
                Assert.True(Private.WaitFor(() => { try { new TcpClient("127.0.0.1", lPort).Close(); return true; } catch (SocketException) { return false; } }));
                swConfig.setEmailAlert(true);
                swConfig.setToEmailAddress("admin@example.com");
                swEmailAlert.setMailServer("127.0.0.1");
                swEmailAlert.setPort(lPort);
                swEmailAlert.setFromEmail("monitor@example.com");
                swEmailAlert.setUseSSL(false);
                swEmailAlert.setUseDefaultCredentials(false);
                // The worn drive has attribute 5 with raw 50 against threshold 36 and a
                // temperature of 30; the mail must mention Reallocated and the serial W002.
                new DriveFile().Drive(0, "WORN DISK", "W002", DriveFile.Attributes(new[] { 5, 95, 50 }, new[] { 194, 100, 30 }), DriveFile.Thresholds(new[] { 5, 36 }));

                // No handler is subscribed: the listing itself sends the alert mail.
                HardDriveManager.QueryDevices();

                Assert.True(Private.WaitFor(() => { lock (lMail) return lMail.ToString().Contains("Reallocated"); }));
                Assert.Contains("W002", lMail.ToString());

                // The Options' test mail reaches an address with a dot before the at sign.
                swEmailAlert.sendTest("127.0.0.1", lPort, "", "", false, false, false, "first.last@example.com", "monitor@example.com", "Test Email", "This is a test email.", false);
                Assert.True(Private.WaitFor(() => { lock (lMail) return lMail.ToString().Contains("first.last@example.com"); }));
            }
            finally
            {
                // Kill ends the server even when an assertion fails, and turning alerts off keeps
                // later listings from sending mail.
                lServer.Kill();
                swConfig.setEmailAlert(false);
            }
        }
    }
}
