/*
 * Describes one drive, sets the maintenance time to the current minute and clears each runner's
 * last-run date by reflection, then drives a maintenance cycle through the swTaskManager calls and
 * checks the status log and this month's completion summary. One test runs the cycle on the set
 * day, expects disk cleanup, disk check and defrag each logged twice and marked done, and expects
 * a second cycle the same day to do no work; the other sets tomorrow as the day and expects
 * nothing run, logged or complete.
 */
using System;
using System.IO;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Monthly maintenance through swTaskManager as the maintenance timer calls it, running the
    /// tools through the task launcher.
    /// </summary>
    public class MaintenanceTests
    {
        /// <summary>
        /// Month and year run together without padding, the form alreadyLoggedTask is given in
        /// these checks.
        /// </summary>
        static readonly string MONTH = DateTime.Today.Month.ToString() + DateTime.Today.Year.ToString();

        public MaintenanceTests()
        {
            Profile.ClearStatusLog();
            new DriveFile().Drive(0, "ONLY DISK", "O1", DriveFile.Attributes(new[] { 194, 100, 30 }), DriveFile.Thresholds(new[] { 194, 0 }));
            // Not within a minute's end, so the time set is still the time when the tasks look.
            while (DateTime.Now.Second > 50)
                System.Threading.Thread.Sleep(1000);
            // The hour plus the minute over 100 is the current minute as a time of day, so 14:07
            // gives 14.07.
            swConfig.setMaintenanceTimeOfDay(DateTime.Now.Hour + DateTime.Now.Minute / 100M);
            // A new day for the runners, which each run once a day.
            foreach (string lLast in new[] { "mLastDefrag", "mLastClean", "mLastDiskCheck" })
                typeof(swTaskManager).GetField(lLast, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, DateTime.MinValue);
        }

        static void Cycle()
        {
            swTaskManager.StartMaintenanceCycle();
            swTaskManager.StartDiskCleanup();
            swTaskManager.StartDiskCheck();
            swTaskManager.StartDefrag();
            swTaskManager.ResetOverrideMaintenanceTime();
        }

        static int Logged(string pVolume, int pType)
        {
            return swStatusLogging.alreadyLoggedTask(pVolume, MONTH, pType, 1);
        }

        [Fact]
        public void CycleOnItsDayAndTimeRunsEachTaskOnceAndLogsIt()
        {
            swConfig.setMaintenanceDayOfMonth(DateTime.Today.Day);

            Cycle();

            Assert.True(swTaskManager.DidMaintenanceWork());
            const int DONE = (int)swStatusLogging.StatusLogged.LoggedTwice;
            Assert.Equal(DONE, Logged("0", swTaskManager.mCleanDiskTaskType));
            Assert.Equal(DONE, Logged("C:", swTaskManager.mDiskCheckType));
            Assert.Equal(DONE, Logged("C:", swTaskManager.mDefragTaskType));
            swToastMaintenance lDone = swTaskManager.GetMaintenanceCompleteThisMonth();
            Assert.True(lDone.mMaintenanceComplete);
            Assert.True(lDone.mDiskCleanup);
            swToastCurrentMaintenance lVolume = Assert.Single(lDone.mCurrentMaintenance);
            Assert.Equal("C:", lVolume.mDriveNumber);
            Assert.True(lVolume.mCheckDisk && lVolume.mDefrag);

            // The runners have now run today, so a second cycle the same day must report no
            // maintenance work.
            Cycle();

            Assert.False(swTaskManager.DidMaintenanceWork());
        }

        [Fact]
        public void DayBeforeTheSetDayRunsNothing()
        {
            // The day after today, so the cycle comes one day before its set day.
            swConfig.setMaintenanceDayOfMonth(DateTime.Today.Day + 1);

            Cycle();

            Assert.False(swTaskManager.DidMaintenanceWork());
            Assert.Equal((int)swStatusLogging.StatusLogged.NotLogged, Logged("C:", swTaskManager.mDefragTaskType));
            Assert.False(swTaskManager.GetMaintenanceCompleteThisMonth().mMaintenanceComplete);
        }
    }
}
