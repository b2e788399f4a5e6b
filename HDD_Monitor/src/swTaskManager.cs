using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;

namespace HDD_Monitor
{
    /// <summary>
    /// Static holder of the maintenance state for the whole process. The last-run dates, the
    /// override flag, the cleanup-ran flag and the shutdown-pending flag all live here. Every
    /// caller shares them, and they reset only when the process restarts.
    /// </summary>
    public static class swTaskManager
    {
        /// <summary>
        /// This constant is not read by any method in this class.
        /// </summary>
        private const bool INCLUDE_NO_REBOOT_DISK_CHECK_AS_MAINTENANCE_PERFORMED = true;

        // Exit code of 0 means everything went ok
        public static int EXIT_CODE_OK = 0;

        // Exit code for when an Execption Error is thrown
        public static int EXIT_CODE_ERROR = -1;

        // Exit code of when the process closed before it was finished, and it needs to be run again
        public static int EXIT_CODE_CLOSED_BEFORE_FINISH = -2;

        // Exit code for when the process requested a restart (i.e. Check Disk)
        public static int EXIT_CODE_REQUESTED_RESTART = -3;

        // Exit code for when the other process requested a restart (i.e. Check Disk), but it was denied (i.e. when we asked them to not reboot)
        public static int EXIT_CODE_REQUESTED_RESTART_DENIED = (-4);

        // Exit code shown when the defrag process has been cancelled or stopped, but the taskmanager is still running
        public static int EXIT_CODE_DEFRAG_CANCELLED = 1223;

        // Exit code that means that the process did not even run, usually because the config was not set and you need to restart the program
        public static int EXIT_CODE_DID_NOT_RUN = -2;

        // How many months out the defrag will run
        private static int mDefragRepeatInterval = 1;
        // How many months out the disk clean will run
        private static int mCleanDiskRepeatInterval = 1;
        // How many months out the disk check will run
        private static int mDiskCheckRepeatInterval = 1;
        // Holds the last refrag time
        private static DateTime mLastDefrag;
        // Holds the last disk clean time
        private static DateTime mLastClean;
        // Holds the last disk check time
        private static DateTime mLastDiskCheck;

        // Process exe to run when starting new processess
        private static string mTaskLauncherExe = "TaskLauncher.exe";
        // Process exe to run when starting new processess that are 64bit
        private static string mTaskLauncherExe64 = "TaskLauncher_x64.exe";

        // Task Type for Defrag
        public static int mDefragTaskType = 1;

        // Task Type for Clean Disk
        public static int mCleanDiskTaskType = 2;

        // Task Type for Disk Check
        public static int mDiskCheckType = 3;

        // Hold the max cpu usage to allow maintenance to run
        private static float mMaxCPUUsage = 70;

        // Reg Entry (Unique Number) for Disk Cleanup
        private static int mCleanupRegEntry = 6163;

        // Use to run the Disk Cleanup First if set to true
        public static bool mRunCleanupFirst = false;

        // Make sure that the Cleanup ran, so we can perform defrag
        // as we need to have this one run first
        private static bool mCleanUpRan = false;

        // Used to override the hour of day setting of the maintance
        // so we don't have to wait until the time is = to the time setting
        private static bool mOverrideMaintenanceTime = false;

        // Signal if the system is trying to shutdown or not
        private static bool mShutdownPending = false;
        // Holds when the shutdown is pending for
        private static DateTime mShutdownPendingTime;
        // Holds the max amount of time in minutes to wait till we know that Shutdown is not longer pending
        private static int mMaxWaitTimeTillShutdown = 30;

        // Signals that something took place during Maintenance
        private static bool mDidMaintenanceWork = false;

        // Call to reset the Maintenance Toast Flag
        public static void StartMaintenanceCycle()
        {
            // Reset Maintenance Toast Flag
            mDidMaintenanceWork = false;
        }

        // Call to see if something took place during maintenance
        public static bool DidMaintenanceWork()
        {
            // Returns true if any runner found a due task since the last StartMaintenanceCycle,
            // even when its launcher was missing.
            return mDidMaintenanceWork;
        }

        // Call to reset the mOverrideMaintenanceTime flag
        public static void ResetOverrideMaintenanceTime()
        {
            // Clearing the override puts all three runners back to waiting for the exact
            // configured time.
            mOverrideMaintenanceTime = false;
        }

        // Used to set the shutdown flag, also
        // sets the initial time when the flag changes
        private static void SetShutdownPending()
        {
            // The time is taken afresh on each call, so a second restart request extends the
            // window.
            mShutdownPending = true;
            mShutdownPendingTime = DateTime.Now;
        }

        // Used to determine if the shutdown flag is set
        // also verifies if the elapsed time is still is =< mMaxWaitTimeTillShutdown
        private static bool IsShutdownPending()
        {
            // See if shutdown has started, if not see
            // if we set the flag and if we this is the same as when the
            // setting the Shutdown Flag

            if (Environment.HasShutdownStarted)
            {
                // Return true as shutdown has stared
                return true;
            }
            else
            {
                // The local flag counts as pending for mMaxWaitTimeTillShutdown minutes after
                // SetShutdownPending, so 30 minutes by default. After that it lapses by itself
                // even though it is never cleared.
                if (mShutdownPending)
                {
                    // Get elapsed time
                    double milliseconds = (DateTime.Now - mShutdownPendingTime).TotalMinutes;

                    // Has the elapsed time elapsed the flag is still pending
                    if (milliseconds <= mMaxWaitTimeTillShutdown)
                    {
                        // The Local Shutdown is still pending
                        return true;
                    }
                }

                // Local flag states that there is no shutdown pending
                return false;
            }
        }

        // Called to determine if the CPU Usage is low enough to do maintenance
        public static bool CPUUsageLow()
        {
            try
            {
                // All three names must exist before a counter can be built without throwing.
                if ((PerformanceCounterCategory.Exists("Processor")) && (PerformanceCounterCategory.InstanceExists("_Total", "Processor") && PerformanceCounterCategory.CounterExists("% Processor Time", "Processor")))
                {
                    // Get Performance Counter
                    PerformanceCounter perfCounter = new PerformanceCounter();

                    perfCounter.CategoryName = "Processor";
                    perfCounter.CounterName = "% Processor Time";
                    perfCounter.InstanceName = "_Total";
                    // The first NextValue of a new counter has no earlier sample to compare with
                    // and returns 0, so it is thrown away. The Sleep calls give the later reads a
                    // one-second spread.
                    perfCounter.NextValue();

                    // Sample the perfomance usage 3 times over a 1 second interval 
                    // and take the average the samples, seem to get better reads that way

                    float valuesum = 0;
                    valuesum = perfCounter.NextValue();

                    // This blocks the calling thread for about two seconds. If that is the UI
                    // thread, the window stops responding meanwhile.
                    System.Threading.Thread.Sleep(1000);
                    valuesum += perfCounter.NextValue();

                    System.Threading.Thread.Sleep(1000);
                    valuesum += perfCounter.NextValue();

                    // Average the returned values
                    float currentValue = valuesum / 3;

                    // The test is strictly less than, so an average of exactly 70 counts as too
                    // busy.
                    if (currentValue < mMaxCPUUsage)
                    {
                        // Return that it is low enough to run the cleanup
                        return true;
                    }
                    else
                    {
                        // The Usage is to high so return false
                        return false;
                    }
                }
                else
                {
                    // Categoty/Instance/Counter does not exists, so could not test
                    // so just return true
                    return true;
                }
            }
            catch (Exception)
            {
                // If there were any issues with determining the CPU Usage, still allow to Maintance to Run,
                // if one of the routines that results on maintenacne being performed does not allow it to be
                // ran because of too much cpu usage, they it will not be ran, this is more of a way to
                // prevent such routine methods from preventing the maintenace from running if some type of error
                // is thrown earlier

                return true;
            }
        }

        // Routine to start a task
        public static void StartTask(string pTask, bool pWaitForExit)
        {
            // Picks the launcher that matches the OS bitness, looked up next to the application's
            // executable. A missing launcher shows a message box and starts nothing.
            if (Environment.Is64BitOperatingSystem)
            {
                if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                {
                    // Start the TaskLauncher with the desired commands
                    Process lProc = new Process();
                    lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                    // pTask is passed through as the whole argument string, so the caller must
                    // quote it.
                    lProc.StartInfo.Arguments = pTask;

                    lProc.Start();

                    // On a 64-bit OS, pWaitForExit decides whether to block. The 32-bit branch
                    // below does the same.
                    if (pWaitForExit)
                        lProc.WaitForExit();
                }
                else
                {
                    MessageBox.Show("The desired task can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                }
            }
            else
            {
                if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                {
                    // Start the TaskLauncher with the desired commands
                    Process lProc = new Process();
                    lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                    lProc.StartInfo.Arguments = pTask;

                    lProc.Start();
                    if (pWaitForExit)
                        lProc.WaitForExit();
                }
                else
                {
                    MessageBox.Show("The desired task can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                }
            }
        }

        // Routine to start a defrag and return by the desired drive
        public static int StartDefrag(String pDeviceID)
        {
            try
            {
                // Get we need to perform defrag
                if (swConfig.getPerformDefrag() && !IsShutdownPending())
                {
                    // Query ManagementObject Collection of Physical Disk Drives with the DeveiceID
                    ManagementObjectSearcher lSearch = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + pDeviceID + "'} WHERE ResultClass=Win32_DiskPartition");

                    // Set status to did not ran
                    int lStatus = EXIT_CODE_DID_NOT_RUN;

                    // Walks every partition of the given physical disk and every volume on each
                    // partition, and runs them one after another. The returned status is the exit
                    // code of the last volume that ran, or -2 if none ran.
                    foreach (ManagementObject lPartition in lSearch.Get())
                    {
                        // Query ManagementObject Collection of Volumes within the Partitions
                        ManagementObjectSearcher lDriveSearch = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + lPartition["DeviceID"] + "'} WHERE ResultClass=Win32_LogicalDisk");

                        foreach (ManagementObject lDrive in lDriveSearch.Get())
                        {
                            // Make sure that we got the Device ID and that it is not empty
                            string lDriveText = lDrive.GetText(TextFormat.Mof);

                            // Checking the MOF text first avoids reading a property the object
                            // does not have, since the indexer throws for unknown properties.
                            if (lDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                if (lDrive["DeviceID"] != null)
                                {
                                    // Each volume blocks here until its launcher exits.
                                    if (Environment.Is64BitOperatingSystem)
                                    {
                                        if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                                        {
                                            // Start defrag
                                            Process lProc = new Process();
                                            lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                                            // Launcher arguments are quoted fields in this order:
                                            // tool name, tool arguments, "2", status text, "0",
                                            // "2". The volume id goes both into the defrag
                                            // arguments and into the status text.
                                            lProc.StartInfo.Arguments = "\"Defrag\" \"" + lDrive["DeviceID"].ToString() + " /V\" \"2\" \"Performing Defragmention on Volume " + lDrive["DeviceID"].ToString() + "\" \"0\" \"2\"";
                                            lProc.Start();
                                            lProc.WaitForExit();
                                            lStatus = lProc.ExitCode;
                                        }
                                        else
                                        {
                                            MessageBox.Show("Defragmentation can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                        }
                                    }
                                    else
                                    {
                                        if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                                        {
                                            // Start defrag
                                            Process lProc = new Process();
                                            lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                                            lProc.StartInfo.Arguments = "\"Defrag\" \"" + lDrive["DeviceID"].ToString() + " /V\" \"2\" \"Performing Defragmention on Volume " + lDrive["DeviceID"].ToString() + "\" \"0\" \"2\"";
                                            lProc.Start();
                                            lProc.WaitForExit();
                                            lStatus = lProc.ExitCode;
                                        }
                                        else
                                        {
                                            MessageBox.Show("Defragmentation can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Return back the status
                    return lStatus;
                }
                else
                {
                    // Did not run TaskLauncher
                    return EXIT_CODE_DID_NOT_RUN;
                }
            }
            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                // Errors are shown in a modal dialog, so this call blocks until the user closes
                // it, then reports -1.
                frmError.ShowDialog();

                // Return back as an error
                return EXIT_CODE_ERROR;
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to perform defragmentation.", "swTaskManager StartDefrag", ex), "Maintenance Error");
                frmError.ShowDialog();

                // Return back as an error
                return EXIT_CODE_ERROR;
            }
        }

        // Routine to start defrag and populate log database
        public static void StartDefrag()
        {
            try
            {
                // Check to see if we need to run Cleanup First
                if (!mRunCleanupFirst || (mRunCleanupFirst && mCleanUpRan))
                {
                    // Get we need to perform defrag
                    if (swConfig.getPerformDefrag())
                    {
                        // Get the day of the current month
                        if (System.DateTime.Now.Day >= swConfig.getMaintenanceDayOfMonth())
                        {
                            // Make sure that defrag has not ran already
                            if (DateTime.Today != mLastDefrag)
                            {
                                // Get the current hour plus the +'s up to two decimal places to represent minutes
                                Decimal lCurrentTimeHour = Convert.ToDecimal(System.DateTime.Now.Hour);

                                if (System.DateTime.Now.Minute != 0)
                                {
                                    lCurrentTimeHour += Convert.ToDecimal(System.DateTime.Now.Minute) / Convert.ToDecimal(100);
                                }

                                if (!IsShutdownPending())
                                {
                                    // Override the time due to we have use all attempts of tray timer
                                    // and if the record does not exists determine if we should run the process or not
                                    // otherwise do not allow it to run
                                    if ((mOverrideMaintenanceTime) || (lCurrentTimeHour == swConfig.getMaintenanceTimeOfDay()) || (lCurrentTimeHour == (swConfig.getMaintenanceTimeOfDay() + Convert.ToDecimal(.02))))
                                    {
                                        // Override future attempts
                                        mOverrideMaintenanceTime = true;

                                        // See if the CPU Usage is low enough to start any Defrag on Hard Drives
                                        if (CPUUsageLow())
                                        {
                                            // Set the last defrag
                                            mLastDefrag = System.DateTime.Today;

                                            // Get All Logical Drives
                                            ManagementObjectSearcher logSearch = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");

                                            // Volumes come in the order WMI returns them. The
                                            // first kept volume that is due is the one
                                            // defragmented.
                                            foreach (ManagementObject logDrive in logSearch.Get())
                                            {
                                                // If it is a Removeable Drive skip it
                                                string lLogDriveText = logDrive.GetText(TextFormat.Mof);
                                                if (lLogDriveText.IndexOf("MediaType", StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    if (logDrive["MediaType"] != null)
                                                    {
                                                        string DiskType = logDrive["MediaType"].ToString();
                                                        if (!DiskType.Equals("0") && !DiskType.Equals("11") && !DiskType.Equals("12"))
                                                            continue;
                                                    }
                                                }

                                                if (lLogDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1)
                                                {
                                                    if (logDrive["DeviceID"] != null)
                                                    {
                                                        // Determine if already ran this month and if it needs to be ran again because not enough months have
                                                        // passed yet
                                                        int status = swStatusLogging.alreadyLoggedTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), mDefragTaskType, mDefragRepeatInterval);

                                                        // Process it either Defrag if it did not already ran or is out of date
                                                        if ((status == 0) || (status == 1))
                                                        {
                                                            // Since we went ahead and are going to perform the defrag now, clear 
                                                            // cleanup ran flag so that it has to run just in case it is not being ran
                                                            // since it has already ran this month
                                                            mCleanUpRan = false;

                                                            if (Environment.Is64BitOperatingSystem)
                                                            {
                                                                if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                                                                {
                                                                    // Start defrag
                                                                    Process lProc = new Process();
                                                                    lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                                                                    lProc.StartInfo.Arguments = "\"Defrag\" \"" + logDrive["DeviceID"].ToString() + " /V\" \"2\" \"Performing Defragmention on Volume " + logDrive["DeviceID"].ToString() + "\" \"0\" \"2\"";
                                                                    lProc.Start();
                                                                    lProc.WaitForExit();

                                                                    // Only log defrag if it actually ran
                                                                    // Ignore cancel or close events
                                                                    if (!(lProc.ExitCode == EXIT_CODE_CLOSED_BEFORE_FINISH) && !(lProc.ExitCode == EXIT_CODE_DEFRAG_CANCELLED))
                                                                    {
                                                                        // add db log task
                                                                        swStatusLogging.addLogTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mDefragTaskType);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    MessageBox.Show("Defragmentation can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                                                                {
                                                                    // Start defrag
                                                                    Process lProc = new Process();
                                                                    lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                                                                    lProc.StartInfo.Arguments = "\"Defrag\" \"" + logDrive["DeviceID"].ToString() + " /V\" \"2\" \"Performing Defragmention on Volume " + logDrive["DeviceID"].ToString() + "\" \"0\" \"2\"";
                                                                    lProc.Start();
                                                                    lProc.WaitForExit();

                                                                    // Only log defrag if it actually ran
                                                                    // Ignore cancel or close events
                                                                    if (!(lProc.ExitCode == EXIT_CODE_CLOSED_BEFORE_FINISH) && !(lProc.ExitCode == EXIT_CODE_DEFRAG_CANCELLED))
                                                                    {
                                                                        // add db log task
                                                                        swStatusLogging.addLogTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mDefragTaskType);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    MessageBox.Show("Defragmentation can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                                                }
                                                            }

                                                            // Signal that the defrag ran
                                                            mDidMaintenanceWork = true;

                                                            // Only one volume is defragmented per call, and the
                                                            // other due volumes wait for later calls. The break
                                                            // also runs when the launcher is missing or the
                                                            // defrag was cancelled, because the loop ends after
                                                            // any due volume.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                // Errors are shown in a modal dialog and swallowed, so callers see no failure,
                // while today's date may already be recorded.
                frmError.ShowDialog();
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to perform defragmentation.", "swTaskManager StartDefrag", ex), "Maintenance Error");
                frmError.ShowDialog();
            }
        }

        // Routine to create registry keys for disk cleanup if they don't already exists
        public static void CreateCleanUpRegistry()
        {
            try
            {
                // Only the Recycle Bin handler is tested for an existing StateFlags value. If it
                // is there, the other handlers are assumed to be set up already and are left
                // alone.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\VolumeCaches\Recycle Bin", false);

                bool lRegName = false;

                // See if the registry key exists yet
                if (key != null)
                {
                    // The value name is "StateFlags" followed by mCleanupRegEntry, the same number
                    // passed to /sageset and /sagerun.
                    if (key.GetValue("StateFlags" + mCleanupRegEntry.ToString()) != null)
                    {
                        lRegName = true;
                    }
                }

                // Create the registry key if it does not already exists
                if (!lRegName)
                {
                    // Enable All the Disk Clean Options
                    RegistryKey lNewKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\VolumeCaches\Active Setup Temp Folders", true);
                    if (lNewKey != null)
                    {
                        // Value 2 in a handler's StateFlags entry selects that handler for the
                        // matching /sagerun run. Handlers whose key is missing are skipped.
                        lNewKey.SetValue("StateFlags" + mCleanupRegEntry.ToString(), 2, RegistryValueKind.DWord);
                        lNewKey.Close();
                    }
                    lNewKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\VolumeCaches\Internet Cache Files", true);
                    if (lNewKey != null)
                    {
                        lNewKey.SetValue("StateFlags" + mCleanupRegEntry.ToString(), 2, RegistryValueKind.DWord);
                        lNewKey.Close();
                    }
                    lNewKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\VolumeCaches\Recycle Bin", true);
                    if (lNewKey != null)
                    {
                        lNewKey.SetValue("StateFlags" + mCleanupRegEntry.ToString(), 2, RegistryValueKind.DWord);
                        lNewKey.Close();
                    }
                    lNewKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\VolumeCaches\Temporary Files", true);
                    if (lNewKey != null)
                    {
                        lNewKey.SetValue("StateFlags" + mCleanupRegEntry.ToString(), 2, RegistryValueKind.DWord);
                        lNewKey.Close();
                    }
                    lNewKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\VolumeCaches\Temporary Setup Files", true);
                    if (lNewKey != null)
                    {
                        lNewKey.SetValue("StateFlags" + mCleanupRegEntry.ToString(), 2, RegistryValueKind.DWord);
                        lNewKey.Close();
                    }
                }
            }
            catch (Exception)
            {
                // an error loading the disk cleanup database won't be worth sending an error message
                // for, just ignore it
            }
        }

        // Routine used to create/setup disk cleanup
        public static void SetupDiskCleanup()
        {
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                    {
                        // Start Cleanmgr for setup
                        Process lProc = new Process();
                        lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                        // /sageset opens the cleaner's own settings dialog for this number. The
                        // process is not waited for, so this method returns at once.
                        lProc.StartInfo.Arguments = "\"Cleanmgr\" \"/sageset:" + mCleanupRegEntry.ToString() + "\" \"2\" \"Setup Disk Cleanup\" \"0\" \"1\"";
                        lProc.Start();
                    }
                    else
                    {
                        MessageBox.Show("Setup Disk Cleanup can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                    }
                }
                else
                {
                    if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                    {
                        // Start Cleanmgr for setup
                        Process lProc = new Process();
                        lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                        lProc.StartInfo.Arguments = "\"Cleanmgr\" \"/sageset:" + mCleanupRegEntry.ToString() + "\" \"2\" \"Setup Disk Cleanup\" \"0\" \"1\"";
                        lProc.Start();
                    }
                    else
                    {
                        MessageBox.Show("Setup Disk Cleanup can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                    }
                }
            }

            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                frmError.ShowDialog();
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to setup disk cleanup.", "swTaskManager SetupDiskCleanup", ex), "Maintenance Error");
                frmError.ShowDialog();
            }
        }

        // Routine to start disk cleanup
        public static int StartDiskCleanup(String pDeviceID)
        {
            try
            {
                // The pDeviceID argument is not used, because cleanup runs once for the machine.
                // CreateCleanUpRegistry runs first so /sagerun has handlers to use.
                if (swConfig.getPerformCleanup() && !IsShutdownPending())
                {
                    // Create Registry
                    CreateCleanUpRegistry();

                    if (Environment.Is64BitOperatingSystem)
                    {
                        if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                        {
                            // Start Cleanmgr
                            Process lProc = new Process();
                            lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                            lProc.StartInfo.Arguments = "\"Cleanmgr\" \"/sagerun:" + mCleanupRegEntry.ToString() + "\" \"2\" \"Performing Disk Cleaning\" \"0\" \"2\"";
                            lProc.Start();
                            lProc.WaitForExit();

                            // The cleaner's exit code is returned as is. A missing launcher falls
                            // through to -2.
                            return lProc.ExitCode;
                        }
                        else
                        {
                            MessageBox.Show("Disk Cleanup can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                        }
                    }
                    else
                    {
                        if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                        {
                            // Start Cleanmgr
                            Process lProc = new Process();
                            lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                            lProc.StartInfo.Arguments = "\"Cleanmgr\" \"/sagerun:" + mCleanupRegEntry.ToString() + "\" \"2\" \"Performing Disk Cleaning\" \"0\" \"2\"";
                            lProc.Start();
                            lProc.WaitForExit();

                            return lProc.ExitCode;
                        }
                        else
                        {
                            MessageBox.Show("Disk Cleanup can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                        }
                    }
                }
                // Did not run TaskLauncher
                return EXIT_CODE_DID_NOT_RUN;
            }
            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                frmError.ShowDialog();

                // Return back as an error
                return EXIT_CODE_ERROR;
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to perform disk cleanup.", "swTaskManager StartDiskCleanup", ex), "Maintenance Error");
                frmError.ShowDialog();

                // Return back as an error
                return EXIT_CODE_ERROR;
            }
        }

        // Routine to start disk cleanup and populate log database
        public static void StartDiskCleanup()
        {
            try
            {
                // Get we need to perform cleanup
                if (swConfig.getPerformCleanup())
                {
                    // Get the day of the current month
                    if (System.DateTime.Now.Day >= swConfig.getMaintenanceDayOfMonth())
                    {
                        // Make sure that disk cleanup has not ran already
                        if (DateTime.Today != mLastClean)
                        {
                            // Get the current hour plus the +'s up to two decimal places to represent minutes
                            Decimal lCurrentTimeHour = Convert.ToDecimal(System.DateTime.Now.Hour);

                            if (System.DateTime.Now.Minute != 0)
                            {
                                lCurrentTimeHour += Convert.ToDecimal(System.DateTime.Now.Minute) / Convert.ToDecimal(100);
                            }

                            if (!IsShutdownPending())
                            {
                                // Override the time due to we have use all attempts of tray timer
                                // and if the record does not exists determine if we should run the process or not
                                // otherwise do not allow it to run
                                if ((mOverrideMaintenanceTime) || (lCurrentTimeHour == swConfig.getMaintenanceTimeOfDay()) || (lCurrentTimeHour == (swConfig.getMaintenanceTimeOfDay() + Convert.ToDecimal(.02))))
                                {
                                    // Override future attempts
                                    mOverrideMaintenanceTime = true;

                                    // See if the CPU Usage is low enough to start any Cleanup on Hard Drives
                                    if (CPUUsageLow())
                                    {
                                        // Set the last clean
                                        mLastClean = System.DateTime.Today;

                                        // Create Registry
                                        CreateCleanUpRegistry();

                                        // Determine if already ran this month and if it needs to be ran again because not enough months have
                                        // passed yet
                                        int status = swStatusLogging.alreadyLoggedTask("0", System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), mCleanDiskTaskType, mCleanDiskRepeatInterval);

                                        // Process it either Cleanup if it did not already ran or is out of date
                                        if ((status == 0) || (status == 1))
                                        {
                                            if (Environment.Is64BitOperatingSystem)
                                            {
                                                if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                                                {
                                                    // Start Cleanmgr
                                                    Process lProc = new Process();
                                                    lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                                                    lProc.StartInfo.Arguments = "\"Cleanmgr\" \"/sagerun:" + mCleanupRegEntry.ToString() + "\" \"2\" \"Performing Disk Cleaning\" \"0\" \"2\"";
                                                    lProc.Start();
                                                    lProc.WaitForExit();

                                                    // Signal that the cleanup ran
                                                    mCleanUpRan = true;

                                                    // add db log task
                                                    swStatusLogging.addLogTask("0", System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mCleanDiskTaskType);
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Disk Cleanup can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                                }
                                            }
                                            else
                                            {
                                                if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                                                {
                                                    // Start Cleanmgr
                                                    Process lProc = new Process();
                                                    lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                                                    lProc.StartInfo.Arguments = "\"Cleanmgr\" \"/sagerun:" + mCleanupRegEntry.ToString() + "\" \"2\" \"Performing Disk Cleaning\" \"0\" \"2\"";
                                                    lProc.Start();
                                                    lProc.WaitForExit();

                                                    // Signal that the cleanup ran
                                                    mCleanUpRan = true;

                                                    // add db log task
                                                    swStatusLogging.addLogTask("0", System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mCleanDiskTaskType);
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Disk Cleanup can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                                }
                                            }

                                            // Signal that the cleanup ran
                                            mDidMaintenanceWork = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                frmError.ShowDialog();
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to perform disk cleanup.", "swTaskManager StartDiskCleanup", ex), "Maintenance Error");
                frmError.ShowDialog();
            }
        }

        // Routine to start a disk check and return by the desired drive
        public static int StartDiskCheck(String pDeviceID)
        {
            try
            {
                // Get we need to perform disk check
                if (swConfig.getPerformDiskCheck() && !IsShutdownPending())
                {
                    // Query ManagementObject Collection of Physical Disk Drives with the DeveiceID
                    ManagementObjectSearcher lSearch = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + pDeviceID + "'} WHERE ResultClass=Win32_DiskPartition");

                    // Set status to did not ran
                    int lStatus = EXIT_CODE_DID_NOT_RUN;

                    // Walks every partition of the given physical disk and every volume on each
                    // partition. A restart request returns at once; otherwise the exit code of the
                    // last volume that ran is returned.
                    foreach (ManagementObject lPartition in lSearch.Get())
                    {
                        // Query ManagementObject Collection of Volumes within the Partitions
                        ManagementObjectSearcher lDriveSearch = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + lPartition["DeviceID"] + "'} WHERE ResultClass=Win32_LogicalDisk");

                        foreach (ManagementObject lDrive in lDriveSearch.Get())
                        {
                            // Make sure that we got the Device ID and that it is not empty
                            string lDriveText = lDrive.GetText(TextFormat.Mof);

                            if (lDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                if (lDrive["DeviceID"] != null)
                                {
                                    // Determine if restarts are allowed to occur
                                    string NoReboot = "0";
                                    // The last launcher argument is "1" when restarts are allowed
                                    // and "0" when they are not.
                                    if (swConfig.getDiskCheckAllowRestart())
                                    {
                                        NoReboot = "1";
                                    }

                                    if (Environment.Is64BitOperatingSystem)
                                    {
                                        if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                                        {
                                            // Start Chkdsk
                                            Process lProc = new Process();
                                            lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                                            // Chkdsk gets extra trailing fields, ending with the
                                            // restart permission value. It runs with /f /r on the
                                            // volume.
                                            lProc.StartInfo.Arguments = "\"Chkdsk\" \"" + lDrive["DeviceID"].ToString() + " /f /r\" \"2\" \"Performing Disk Check on Volume " + lDrive["DeviceID"].ToString() + "\" \"0\" \"0\" \"1\" \"1\" \"" + NoReboot + "\"";

                                            // The lock is held only while the launcher starts, not
                                            // during WaitForExit. It serialises process start
                                            // against other code locking on the same type; the
                                            // check itself runs unlocked.
                                            lock (typeof(swStatusLogging))
                                            {
                                                lProc.Start();
                                            }

                                            lProc.WaitForExit();
                                            lStatus = lProc.ExitCode;

                                            // If we got the Exit Code for Requiring a restart, then return from the loop as 
                                            // it is the only one that we can run at this time
                                            if (lProc.ExitCode == EXIT_CODE_REQUESTED_RESTART)
                                            {
                                                // When we encounter a requested restart we need to instantly set the shutdown timer so that
                                                // when all other processes that are allowed to run between the custom defaults (i.e. Disk Defrag
                                                // and Disk Clean Up but not Disk Check as it requires a restart), when the NT timer goes off to
                                                // do check again it knows that our request to restart is on the way, if they knew that there is a 
                                                // restart pending they would also would do their checks and then allow the restart to take place while
                                                // we are waiting for ours to do so, resulting in either one only taking place or a not so smooth one
                                                SetShutdownPending();

                                                // if chkdisk wants to restart lets leave so the user thinks the drive is ok && perform the restart
                                                return lProc.ExitCode;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Disk Checking can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                        }
                                    }
                                    else
                                    {
                                        if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                                        {
                                            // Start Chkdsk
                                            Process lProc = new Process();
                                            lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                                            lProc.StartInfo.Arguments = "\"Chkdsk\" \"" + lDrive["DeviceID"].ToString() + " /f /r\" \"2\" \"Performing Disk Check on Volume " + lDrive["DeviceID"].ToString() + "\" \"0\" \"0\" \"1\" \"1\" \"" + NoReboot + "\"";

                                            lock (typeof(swStatusLogging))
                                            {
                                                lProc.Start();
                                            }

                                            lProc.WaitForExit();
                                            lStatus = lProc.ExitCode;

                                            // If we got the Exit Code for Requiring a restart, then return from the loop as 
                                            // it is the only one that we can run at this time
                                            if (lProc.ExitCode == EXIT_CODE_REQUESTED_RESTART)
                                            {
                                                // When we encounter a requested restart we need to instantly set the shutdown timer so that
                                                // when all other processes that are allowed to run between the custom defaults (i.e. Disk Defrag
                                                // and Disk Clean Up but not Disk Check as it requires a restart), when the NT timer goes off to
                                                // do check again it knows that our request to restart is on the way, if they knew that there is a 
                                                // restart pending they would also would do their checks and then allow the restart to take place while
                                                // we are waiting for ours to do so, resulting in either one only taking place or a not so smooth one
                                                SetShutdownPending();

                                                // if chkdisk wants to restart lets leave so the user thinks the drive is ok
                                                return lProc.ExitCode;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Disk Checking can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Return back the status
                    return lStatus;
                }
                else
                {
                    // Did not run TaskLauncher
                    return EXIT_CODE_DID_NOT_RUN;
                }
            }
            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                frmError.ShowDialog();

                // Return back as an error
                return EXIT_CODE_ERROR;
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to perform disk check.", "swTaskManager StartDiskCheck", ex), "Maintenance Error");
                frmError.ShowDialog();

                // Return back as an error
                return EXIT_CODE_ERROR;
            }
        }

        // Routine to start disk checks and populate log database
        public static void StartDiskCheck()
        {
            try
            {
                // Get we need to perform disk check
                if (swConfig.getPerformDiskCheck())
                {
                    // Get the day of the current month
                    if (System.DateTime.Now.Day >= swConfig.getMaintenanceDayOfMonth())
                    {
                        // Make sure that disk check has not ran already
                        if (DateTime.Today != mLastDiskCheck)
                        {
                            // Get the current hour plus the +'s up to two decimal places to represent minutes
                            Decimal lCurrentTimeHour = Convert.ToDecimal(System.DateTime.Now.Hour);

                            if (System.DateTime.Now.Minute != 0)
                            {
                                lCurrentTimeHour += Convert.ToDecimal(System.DateTime.Now.Minute) / Convert.ToDecimal(100);
                            }

                            if (!IsShutdownPending())
                            {
                                // Override the time due to we have use all attempts of tray timer
                                // and if the record does not exists determine if we should run the process or not
                                // otherwise do not allow it to run
                                if ((mOverrideMaintenanceTime) || (lCurrentTimeHour == swConfig.getMaintenanceTimeOfDay()) || (lCurrentTimeHour == (swConfig.getMaintenanceTimeOfDay() + Convert.ToDecimal(.02))))
                                {
                                    // Override future attempts
                                    mOverrideMaintenanceTime = true;

                                    // See if the CPU Usage is low enough to start any Disk Checks on Hard Drives
                                    if (CPUUsageLow())
                                    {
                                        // Set the last disk check
                                        mLastDiskCheck = System.DateTime.Today;

                                        // Start with assuming all drives will pass
                                        bool lAllDrivesPass = true;

                                        // Get All Logical Drives
                                        ManagementObjectSearcher logSearch = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");

                                        // The query lists every logical disk. Removable and
                                        // network media are filtered out below by MediaType.
                                        foreach (ManagementObject logDrive in logSearch.Get())
                                        {
                                            // If it is a Removeable Drive skip it
                                            string lLogDriveText = logDrive.GetText(TextFormat.Mof);
                                            if (lLogDriveText.IndexOf("MediaType", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                if (logDrive["MediaType"] != null)
                                                {
                                                    string DiskType = logDrive["MediaType"].ToString();
                                                    // Only MediaType values "0", "11" and "12" are kept,
                                                    // where 12 is fixed hard disk media in
                                                    // Win32_LogicalDisk. Any other reported value skips
                                                    // the volume. A volume with no MediaType property,
                                                    // or a null value, is still processed.
                                                    if (!DiskType.Equals("0") && !DiskType.Equals("11") && !DiskType.Equals("12"))
                                                        continue;
                                                }
                                            }

                                            // Start with assuming that the drive has passed the check, as we could be running this after a reboot from 
                                            // the last time we ran the check
                                            lAllDrivesPass = true;

                                            if (lLogDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                if (logDrive["DeviceID"] != null)
                                                {
                                                    // Determine if already ran this month and if it needs to be ran again because not enough months have
                                                    // passed yet
                                                    int status = swStatusLogging.alreadyLoggedTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), mDiskCheckType, mDiskCheckRepeatInterval);

                                                    // Process it either Disk Check if it did not already ran or is out of date
                                                    if ((status == 0) || (status == 1))
                                                    {
                                                        // Determine if restarts are allowed to occur
                                                        string NoReboot = "0";
                                                        if (swConfig.getDiskCheckAllowRestart())
                                                        {
                                                            NoReboot = "1";
                                                        }

                                                        if (Environment.Is64BitOperatingSystem)
                                                        {
                                                            if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe64)))
                                                            {
                                                                // Start Chkdsk
                                                                Process lProc = new Process();
                                                                lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe64);
                                                                lProc.StartInfo.Arguments = "\"Chkdsk\" \"" + logDrive["DeviceID"].ToString() + " /f /r\" \"2\" \"Performing Disk Check on Volume " + logDrive["DeviceID"].ToString() + "\" \"0\" \"0\" \"1\" \"1\" \"" + NoReboot + "\"";

                                                                lock (typeof(swStatusLogging))
                                                                {
                                                                    lProc.Start();
                                                                }

                                                                lProc.WaitForExit();

                                                                // if the user denied a restart (returned no reboot), we need to mark that we
                                                                // have scanned this disk, otherwise if it would have reboot the log would had
                                                                // never been entered
                                                                if (lProc.ExitCode == EXIT_CODE_REQUESTED_RESTART_DENIED)
                                                                {
                                                                    // The user has denied the restarted on this disk
                                                                    // so we are going to set the pass flag to false
                                                                    lAllDrivesPass = false;

                                                                    // add db log task
                                                                    swStatusLogging.addLogTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mDiskCheckType);
                                                                }
                                                                else if (!(lProc.ExitCode == EXIT_CODE_CLOSED_BEFORE_FINISH))
                                                                {
                                                                    // add db log task
                                                                    swStatusLogging.addLogTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mDiskCheckType);
                                                                }

                                                                // If we got the Exit Code for Requiring a restart, then return from the loop as 
                                                                // it is the only one that we can run at this time
                                                                // but we need to make sure that the exit code was approved, otherwise the check will run
                                                                // until the reboot really takes place
                                                                if (lProc.ExitCode == EXIT_CODE_REQUESTED_RESTART)
                                                                {
                                                                    // When we encounter a requested restart we need to instantly set the shutdown timer so that
                                                                    // when all other processes that are allowed to run between the custom defaults (i.e. Disk Defrag
                                                                    // and Disk Clean Up but not Disk Check as it requires a restart), when the NT timer goes off to
                                                                    // do check again it knows that our request to restart is on the way, if they knew that there is a 
                                                                    // restart pending they would also would do their checks and then allow the restart to take place while
                                                                    // we are waiting for ours to do so, resulting in either one only taking place or a not so smooth one
                                                                    SetShutdownPending();

                                                                    // if chkdisk wants to restart lets leave
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show("Disk Checking can not begin because the TaskLauncher_x64.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (File.Exists(Path.Combine(Application.StartupPath, mTaskLauncherExe)))
                                                            {
                                                                // Start Chkdsk
                                                                Process lProc = new Process();
                                                                lProc.StartInfo.FileName = Path.Combine(Application.StartupPath, mTaskLauncherExe);
                                                                lProc.StartInfo.Arguments = "\"Chkdsk\" \"" + logDrive["DeviceID"].ToString() + " /f /r\" \"2\" \"Performing Disk Check on Volume " + logDrive["DeviceID"].ToString() + "\" \"0\" \"0\" \"1\" \"1\" \"" + NoReboot + "\"";

                                                                lock (typeof(swStatusLogging))
                                                                {
                                                                    lProc.Start();
                                                                }

                                                                lProc.WaitForExit();

                                                                // if the user denied a restart (returned no reboot), we need to mark that we
                                                                // have scanned this disk, otherwise if it would have reboot the log would had
                                                                // never been entered
                                                                if (lProc.ExitCode == EXIT_CODE_REQUESTED_RESTART_DENIED)
                                                                {
                                                                    // The user has denied the restarted on this disk
                                                                    // so we are going to set the pass flag to false
                                                                    lAllDrivesPass = false;

                                                                    // add db log task
                                                                    swStatusLogging.addLogTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mDiskCheckType);
                                                                }
                                                                else if (!(lProc.ExitCode == EXIT_CODE_CLOSED_BEFORE_FINISH))
                                                                {
                                                                    // add db log task
                                                                    swStatusLogging.addLogTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), System.DateTime.Now.Ticks.ToString(), mDiskCheckType);
                                                                }

                                                                // If we got the Exit Code for Requiring a restart, then return from the loop as 
                                                                // it is the only one that we can run at this time
                                                                // but we need to make sure that the exit code was approved, otherwise the check will run
                                                                // until the reboot really takes place
                                                                if (lProc.ExitCode == EXIT_CODE_REQUESTED_RESTART)
                                                                {
                                                                    // When we encounter a requested restart we need to instantly set the shutdown timer so that
                                                                    // when all other processes that are allowed to run between the custom defaults (i.e. Disk Defrag
                                                                    // and Disk Clean Up but not Disk Check as it requires a restart), when the NT timer goes off to
                                                                    // do check again it knows that our request to restart is on the way, if they knew that there is a 
                                                                    // restart pending they would also would do their checks and then allow the restart to take place while
                                                                    // we are waiting for ours to do so, resulting in either one only taking place or a not so smooth one
                                                                    SetShutdownPending();

                                                                    // if chkdisk wants to restart lets leave
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                MessageBox.Show("Disk Checking can not begin because the TaskLauncher.exe is missing. Reinstalling the program will fix this issue.", "Maintenance Error");
                                                            }
                                                        }

                                                        // Signal that the disk check ran
                                                        mDidMaintenanceWork = true;

                                                        // If all drives still pass than we can leave the loop since we know all the drives
                                                        // are ok
                                                        if (lAllDrivesPass)
                                                        {
                                                            break;
                                                        }
                                                    } // end for if lstatus = 0 or 1
                                                }
                                            }

                                        } // end for logrive search
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (swCustomException swException)
            {
                // Catch any customed thrown Exceptions

                frmCustomException frmError = new frmCustomException(swException, "Maintenance Error");
                frmError.ShowDialog();
            }
            catch (Exception ex)
            {
                // Catch any unhandled system exceptions

                frmCustomException frmError = new frmCustomException(new swCustomException("The Program encountered an error while trying to perform disk check.", "swTaskManager StartDiskCheck", ex), "Maintenance Error");
                frmError.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the status report for this month. mMaintenanceComplete turns false if cleanup is
        /// due, or if any kept volume is due for a defrag or disk check whose task is enabled. The
        /// per-volume flags are true only where a task is already logged.
        /// </summary>
        public static swToastMaintenance GetMaintenanceCompleteThisMonth()
        {
            swToastMaintenance returnMaintance = new swToastMaintenance();
            // The result starts out complete, and each due, enabled task below clears that.
            returnMaintance.mMaintenanceComplete = true;

            // status is reused for each lookup, so each value holds only until the next
            // alreadyLoggedTask call.
            int status = 0;

            // See if Cleanup needs to be ran at all
            if (swConfig.getPerformCleanup())
            {
                // Determine if already ran this month and if it needs to be ran again because not enough months have
                // passed yet
                status = swStatusLogging.alreadyLoggedTask("0", System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), mCleanDiskTaskType, mCleanDiskRepeatInterval);

                // Cleanup counts only status 0 as due here. Status 1 is reported as done, whereas
                // StartDiskCleanup treats status 1 as due.
                if (status == 0)
                {
                    // See if Cleanup task is enabled again to recheck
                    if (swConfig.getPerformCleanup())
                    {
                        returnMaintance.mMaintenanceComplete = false;
                    }
                }
                else
                {
                    // Note that the CleanUp has already ran and is not dirty
                    returnMaintance.mDiskCleanup = true;
                }
            }
            else
            {
                // A disabled cleanup is reported as not done. mMaintenanceComplete is still left
                // untouched for it.
                returnMaintance.mDiskCleanup = false;
            }

            // Get All Logical Drives
            ManagementObjectSearcher logSearch = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");

            foreach (ManagementObject logDrive in logSearch.Get())
            {
                // Remove Removeable Drives from cleanmanagement
                string lLogDriveText = logDrive.GetText(TextFormat.Mof);
                if (lLogDriveText.IndexOf("MediaType", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    if (logDrive["MediaType"] != null)
                    {
                        string DiskType = logDrive["MediaType"].ToString();
                        // This uses the same MediaType filter as the runners, so the report covers
                        // the same volumes they would process.
                        if (!DiskType.Equals("0") && !DiskType.Equals("11") && !DiskType.Equals("12"))
                            continue;
                    }
                }

                if (lLogDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    if (logDrive["DeviceID"] != null)
                    {
                        // Track Driveid and Check Status
                        swToastCurrentMaintenance newTemp = new swToastCurrentMaintenance(logDrive["DeviceID"].ToString());

                        // Determine if already ran this month and if it needs to be ran again because not enough months have
                        // passed yet
                        status = swStatusLogging.alreadyLoggedTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), mDefragTaskType, mDefragRepeatInterval);

                        // Process it either Defrag if it did not already ran or is out of date
                        if ((status == 0) || (status == 1))
                        {
                            // See if Defrag task is enabled again to recheck
                            if (swConfig.getPerformDefrag())
                            {
                                returnMaintance.mMaintenanceComplete = false;
                            }
                        }
                        else
                        {
                            newTemp.mDefrag = true;
                        }

                        // Determine if already ran this month and if it needs to be ran again because not enough months have
                        // passed yet
                        status = swStatusLogging.alreadyLoggedTask(logDrive["DeviceID"].ToString(), System.DateTime.Today.Month.ToString() + System.DateTime.Today.Year.ToString(), mDiskCheckType, mDiskCheckRepeatInterval);

                        // Process it either Disk Check if it did not already ran or is out of date
                        if ((status == 0) || (status == 1))
                        {
                            // See if Disk Check task is enabled again to recheck
                            if (swConfig.getPerformDiskCheck())
                            {
                                returnMaintance.mMaintenanceComplete = false;
                            }
                        }
                        else
                        {
                            newTemp.mCheckDisk = true;
                        }

                        // Every kept volume is added with a DeviceID, whether or not anything is
                        // due on it.
                        returnMaintance.mCurrentMaintenance.Add(newTemp);
                    }
                }
            }

            return returnMaintance;
        }
    }
}
