/*
 * Exercises swStatusLogging against the database in the working directory: repeat detection for
 * generic warnings and tasks, newest-first history and reset, the stored access method per drive,
 * and the error path when the file is not a database. The constructor empties the status log
 * before each test, so every test starts with no rows.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The status log as the monitors use it, on the database that ships beside the exe.
    /// </summary>
    public class StatusLogTests
    {
        /// <summary>
        /// Cast once so the asserts compare the plain ints that alreadyLoggedGeneric and
        /// alreadyLoggedTask return.
        /// </summary>
        const int NOT_LOGGED = (int)swStatusLogging.StatusLogged.NotLogged;

        public StatusLogTests()
        {
            Profile.ClearStatusLog();
        }

        [Fact]
        public void WarningIsLoggedOnceAndItsTimeLimitLetsItThroughAgain()
        {
            Assert.Equal(NOT_LOGGED, swStatusLogging.alreadyLoggedGeneric("S1", "Temperature Warning", 60, 1, false));

            swStatusLogging.addLogGeneric("S1", "Temperature Warning", 1, "70", false);

            // After one entry, the same query with 60 gives LoggedOnceTimeLimit and with -1 gives
            // LoggedOnce; the lookup on S2 shows that entries are kept per serial.
            Assert.Equal((int)swStatusLogging.StatusLogged.LoggedOnceTimeLimit, swStatusLogging.alreadyLoggedGeneric("S1", "Temperature Warning", 60, 1, false));
            Assert.Equal((int)swStatusLogging.StatusLogged.LoggedOnce, swStatusLogging.alreadyLoggedGeneric("S1", "Temperature Warning", -1, 1, false));
            Assert.Equal(NOT_LOGGED, swStatusLogging.alreadyLoggedGeneric("S2", "Temperature Warning", 60, 1, false));
        }

        [Fact]
        public void AlertHistoryListsNewestFirstAndResetEmptiesIt()
        {
            swStatusLogging.addLog("S1", "Older");
            swStatusLogging.addLogGeneric("S1", "Older Warning", 1, "1", false);
            // The using closes this connection before swStatusLogging writes again.
            using (JetStandIn.OleDbConnection lDb = new JetStandIn.OleDbConnection("Data Source=" + Path.Combine(swConfig.getWorkingDirectory(), "StatusLog.mdb")))
            {
                lDb.Open();
                // Moving the first rows' LastTimeReported back by 5 makes them strictly older than
                // the rows added next, so newest-first order can be checked even when the adds
                // land close together.
                new JetStandIn.OleDbCommand("UPDATE tblStatusLog SET LastTimeReported = LastTimeReported - 5", lDb).ExecuteNonQuery();
                new JetStandIn.OleDbCommand("UPDATE tblGenericStatusLog SET LastTimeReported = LastTimeReported - 5", lDb).ExecuteNonQuery();
            }
            swStatusLogging.addLog("S1", "Newer");
            swStatusLogging.addLogGeneric("S1", "Newer Warning", 2, "2", false);

            DataTable lLogs = swStatusLogging.getLogs("S1", "PNP1").Tables[0];
            DataTable lGeneric = swStatusLogging.getLogsGeneric("S1", "PNP1").Tables[0];
            Assert.Equal(new[] { "Newer", "Older" }, new[] { lLogs.Rows[0]["Status"], lLogs.Rows[1]["Status"] });
            Assert.Equal(new[] { "Newer Warning", "Older Warning" }, new[] { lGeneric.Rows[0]["Status"], lGeneric.Rows[1]["Status"] });

            // Both tables are reset for the serial and PNP pair, and each must then read back with
            // no rows.
            swStatusLogging.resetTable("S1", "PNP1");
            swStatusLogging.resetGenericTable("S1", "PNP1");

            Assert.Empty(swStatusLogging.getLogs("S1", "PNP1").Tables[0].Rows);
            Assert.Empty(swStatusLogging.getLogsGeneric("S1", "PNP1").Tables[0].Rows);
        }

        [Fact]
        public void AccessMethodChosenForADriveIsReadBack()
        {
            Assert.Equal(-1, swStatusLogging.getAccessMethod("PNP1"));

            swStatusLogging.addAccessMethod("PNP1", (int)HardDrive.DriveAccessMode.ATAPassthrough);
            swStatusLogging.addAccessMethod("PNP1", (int)HardDrive.DriveAccessMode.WMI);

            // The lookup gives -1 before any add, and the later of two adds for the same PNP ID
            // wins.
            Assert.Equal((int)HardDrive.DriveAccessMode.WMI, swStatusLogging.getAccessMethod("PNP1"));
        }

        [Fact]
        public void DamagedLogIsReportedAsFromTheTaskCheckThatReadIt()
        {
            // Overwriting the file with text makes opening it as a database fail.
            File.WriteAllText(Path.Combine(swConfig.getWorkingDirectory(), "StatusLog.mdb"), "not a database");
            string lSource = null;
            // The timer closes the error box that the failure raises and keeps its exception's
            // Source, which must name the method that hit the error.
            Timer lReport = Private.Answer<frmCustomException>(b =>
            {
                lSource = Private.Get<swCustomException>(b, "mException").Source;
                b.Close();
            });
            try
            {
                // On this failure the call still returns LoggedTwice, the same value a task that
                // is already logged gives.
                Assert.Equal((int)swStatusLogging.StatusLogged.LoggedTwice, swStatusLogging.alreadyLoggedTask("C:", "2026-12", swTaskManager.mDefragTaskType, 1));
            }
            finally
            {
                lReport.Stop();
            }
            Assert.Equal("alreadyLoggedTask", lSource);
        }

        [Fact]
        public void TaskLoggedThisMonthIsSeenAsDone()
        {
            Assert.Equal(NOT_LOGGED, swStatusLogging.alreadyLoggedTask("C:", "2026-12", swTaskManager.mDefragTaskType, 1));

            // Once the task is logged for this drive, period and task type, the next check returns
            // LoggedTwice.
            swStatusLogging.addLogTask("C:", "2026-12", "0", swTaskManager.mDefragTaskType);

            Assert.Equal((int)swStatusLogging.StatusLogged.LoggedTwice, swStatusLogging.alreadyLoggedTask("C:", "2026-12", swTaskManager.mDefragTaskType, 1));
        }
    }
}
