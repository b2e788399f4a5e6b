/*
 * Runs the built task launcher under mono with a shell command that prints a percent line, sleeps
 * a second and exits with 3, and checks that the launcher exits with that same 3, once as a hidden
 * task and once shown with redirected streams, as the test names put it.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        // The launcher as the monitor starts it: quoted fields, tool first, status text fourth.
        private static int RunLauncher(string pFields)
        {
            string lLauncher = Path.Combine(Path.GetDirectoryName(typeof(HDD_Monitor.swConfig).Assembly.Location), "TaskLauncher_x64.exe");
            Process lProcess = Process.Start(new ProcessStartInfo("mono", "\"" + lLauncher + "\" " + pFields) { UseShellExecute = false });
            // A launcher that hangs fails the test after 60 seconds instead of blocking the whole
            // run.
            Assert.True(lProcess.WaitForExit(60000));
            return lProcess.ExitCode;
        }

        private const string TASK = "\"sh\" \"-c 'echo 45 percent complete; sleep 1; exit 3'\" \"2\" \"Test task\" \"0\"";

        [Fact]
        public void HiddenTaskGivesItsExitCode()
        {
            Assert.Equal(3, RunLauncher(TASK + " \"2\""));
        }

        [Fact]
        public void ShownTaskWithRedirectedStreamsGivesItsExitCode()
        {
            Assert.Equal(3, RunLauncher(TASK + " \"0\" \"1\" \"1\" \"0\""));
        }
    }
}
