/*
 * Event handlers on the main form that copy grid contents to the clipboard as tab-separated text,
 * reset and enable the disk-usage graphs, start and abort drive self tests, switch the drive
 * access method, pause monitoring for a fixed time, and react to hardware-change events. The
 * handlers share the selected drive `mSelectedHDD`, guarded by `mLock` and `mSelectedHDDLock`
 * (where both are taken, `mLock` comes first), while `mIconLock` guards the disk monitor and its
 * graphs. Monitoring is paused by lengthening `timerPollHardDrives.Interval` and storing a
 * `RefreshPause` on the countdown label; wake and abort restore the configured interval. The flags
 * `mSelfTestComplete` and `mSleeping` record a pending test or sleep, and the hardware watcher
 * does nothing while either is set. Enabling disk usage runs on a thread-pool thread and returns
 * to the UI thread through `checkDiskUsage`.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Threading;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace HDD_Monitor
{
	public partial class frmHDD : Form
	{
        #region Clipboard
        /// <summary>
        /// Copies only the selected rows of the error-log grid, one row per line, with a blank line
        /// after each row.
        /// </summary>
        private void mnuCopyErrorLog_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Built by repeated concatenation, so the text grows with rows times columns; it
                // stays empty when no row is selected, and that is what stops the clipboard from
                // being overwritten.
                string aClipboardString = "";
                DataGridViewSelectedRowCollection aSelectedRows = grdErrorLog.SelectedRows;
                for (int i = 0; i <= (aSelectedRows.Count - 1); i++)
                {
                    for (int j = 0; j <= (aSelectedRows[i].Cells.Count - 1); j++)
                    {
                        // Columns 5, 13 and 17 are left out, so the copied columns do not line up
                        // one-to-one with the grid's column indexes.
                        switch (j)
                        {
                            //Skip these fields
                            case 5:
                            case 17:
                                break;
                            case 13:
                                break;

                            default:
                                if (aSelectedRows[i].Cells[j].Value != null)
                                {
                                    // Newlines inside a cell become ", " so a multi-line value
                                    // stays on one tab-separated row; for example "A\nB" is copied
                                    // as "A, B".
                                    aClipboardString += aSelectedRows[i].Cells[j].Value.ToString().Replace("\n", ", ") + " \t ";
                                }
                                else
                                {
                                    // An empty cell is written as "-" so the later columns keep
                                    // their position.
                                    aClipboardString += "- \t ";
                                }
                                break;
                        }
                    }
                    // Each selected row ends with two newlines, which leaves a blank line between
                    // rows.
                    aClipboardString += System.Environment.NewLine + System.Environment.NewLine;
                }
                
                if (aClipboardString != "")
                {
                    // Any failure here, for example when the clipboard is held by another process,
                    // lands in the empty catch, so the menu action simply has no effect.
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Copies every row of the error-log grid under a header row, skipping the same three
        /// columns as the selected-rows copy, with no blank line between rows.
        /// </summary>
        private void mnuCopyErrorLogAll_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The header names fifteen columns, which matches the grid columns left after 5,
                // 13 and 17 are skipped only if the grid has eighteen columns.
                string aClipboardString = "Error Number \t Lifetime Power On \t Device State \t Command \t Error Meaning \t Error Field \t Status Field \t Device Field \t Sector Count Field \t Sector Number/LBA Field One \t Cylinder Low/LBA Field Two \t Cylinder High/LBA Field Three \t Extended Information \t Extended Information \t Extended Information" + System.Environment.NewLine;
                DataGridViewRowCollection aRows = grdErrorLog.Rows;
                for (int i = 0; i <= aRows.Count - 1; i++)
                {
                    for (int j = 0; j <= aRows[i].Cells.Count - 1; j++)
                    {
                        switch (j)
                        {
                            //Skip these fields
                            case 5:
                            case 17:
                                break;
                            case 13:
                                break;

                            default:
                                if (aRows[i].Cells[j].Value != null)
                                {
                                    // Unlike the selected-rows copy, values are separated by a
                                    // bare tab, but empty cells still use "- \t ".
                                    aClipboardString += aRows[i].Cells[j].Value.ToString().Replace("\n", ", ") + "\t";
                                }
                                else
                                {
                                    aClipboardString += "- \t ";
                                }
                                break;
                        }
                    }
                    aClipboardString += System.Environment.NewLine;
                }
                
                // The header always makes the text non-empty, so the clipboard is set even when
                // the grid has no rows.
                if (aClipboardString != "")
                {
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Copies the selected rows of the physical-log grid with every column included; cell
        /// values are appended through string concatenation, which calls their ToString.
        /// </summary>
        private void mnuCopyPhyLog_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string aClipboardString = "";
                DataGridViewSelectedRowCollection aSelectedRows = grdPhyLog.SelectedRows;
                for (int i = 0; i <= (aSelectedRows.Count - 1); i++)
                {
                    for (int j = 0; j <= (aSelectedRows[i].Cells.Count - 1); j++)
                    {
                        if (aSelectedRows[i].Cells[j].Value != null)
                        {
                            aClipboardString += aSelectedRows[i].Cells[j].Value + "\t";
                        }
                        else
                        {
                            aClipboardString += "- \t ";
                        }
                    }
                    aClipboardString += System.Environment.NewLine;
                }

                if (aClipboardString != "")
                {
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Copies every row of the physical-log grid under a two-column "Counter / Value" header.
        /// </summary>
        private void mnuCopyPhyLogAll_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string aClipboardString = "Counter \t Value" + System.Environment.NewLine;
                DataGridViewRowCollection aRows = grdPhyLog.Rows;
                for (int i = 0; i <= aRows.Count - 1; i++)
                {
                    for (int j = 0; j <= aRows[i].Cells.Count - 1; j++)
                    {
                        if (aRows[i].Cells[j].Value != null)
                        {
                            aClipboardString += aRows[i].Cells[j].Value + "\t";
                        }
                        else
                        {
                            aClipboardString += "- \t ";
                        }
                    }
                    aClipboardString += System.Environment.NewLine;
                }

                if (aClipboardString != "")
                {
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Uses the grid's built-in clipboard content for the selected cells instead of building
        /// text by hand, so the format follows the grid's own clipboard settings.
        /// </summary>
        private void mnuCopySmartData_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(grdSMART.GetClipboardContent());
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Copies every S.M.A.R.T. attribute row under an eight-name header.
        /// </summary>
        private void mnuCopySmartDataAll_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string aClipboardString = "Attribute Name \t Current Value \t Worst Value \t Raw Value \t Threshold Value \t Status \t Status Flags \t Online Data Collection" + System.Environment.NewLine;
                DataGridViewRowCollection aRows = grdSMART.Rows;
                for (int i = 0; i <= aRows.Count - 1; i++)
                {
                    // The bound is Cells.Count - 2, so the last cell of each row is never copied;
                    // with nine cells, indexes 0 to 7 are written, which matches the eight header
                    // names.
                    for (int j = 0; j <= (aRows[i].Cells.Count - 1) - 1; j++)
                    {
                        if (aRows[i].Cells[j].Value != null)
                        {
                            aClipboardString += aRows[i].Cells[j].Value + " \t ";
                        }
                        else
                        {
                            aClipboardString += "- \t ";
                        }
                    }
                    aClipboardString += System.Environment.NewLine;
                }

                if (aClipboardString != "")
                {
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Copies the selected rows of the device-identity grid, one row per line, with every
        /// column included.
        /// </summary>
        private void mnuDeviceUnfilteredCopy_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string aClipboardString = "";
                DataGridViewSelectedRowCollection aSelectedRows = grdDeviceIdentity.SelectedRows;
                for (int i = 0; i <= (aSelectedRows.Count - 1); i++)
                {
                    for (int j = 0; j <= (aSelectedRows[i].Cells.Count - 1); j++)
                    {
                        if (aSelectedRows[i].Cells[j].Value != null)
                        {
                            aClipboardString += aSelectedRows[i].Cells[j].Value + " \t ";
                        }
                        else
                        {
                            aClipboardString += "- \t ";
                        }
                    }
                    aClipboardString += System.Environment.NewLine;
                }

                if (aClipboardString != "")
                {
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Copies the whole device-identity grid under a "Field / Value" header.
        /// </summary>
        private void mnuDeviceUnfilteredCopyAll_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                string aClipboardString = "Field \t Value" + System.Environment.NewLine;
                DataGridViewRowCollection aRows = grdDeviceIdentity.Rows;
                for (int i = 0; i <= aRows.Count - 1; i++)
                {
                    for (int j = 0; j <= aRows[i].Cells.Count - 1; j++)
                    {
                        if (aRows[i].Cells[j].Value != null)
                        {
                            aClipboardString += aRows[i].Cells[j].Value + " \t ";
                        }
                        else
                        {
                            aClipboardString += "- \t ";
                        }
                    }
                    aClipboardString += System.Environment.NewLine;
                }

                if (aClipboardString != "")
                {
                    Clipboard.SetText(aClipboardString);
                }
            }
            catch (Exception anException)
            {
            }
        }
        #endregion

        #region DiskUsage
        /// <summary>
        /// Clears the collected disk read and write samples and redraws both graphs from the
        /// emptied data.
        /// </summary>
        private void btnClearUsage_Click(System.Object sender, System.EventArgs e)
        {
            string aDriveLetter = "";
            // The drive letter is read under `mLock` so the selected drive cannot be swapped
            // halfway through the read; an empty letter means no drive is selected.
            lock (mLock)
            {
                if (mSelectedHDD != null)
                {
                    aDriveLetter = mSelectedHDD.DriveLetter;
                }
            }

            // `mIconLock` is the same lock `checkDiskUsage` holds when it starts the counters, so
            // clearing and starting never overlap.
            lock (mIconLock)
            {
                // Counters are cleared even when no drive is selected; only the graph redraw
                // depends on the drive letter.
                swDiskMonitor.ClearCounters();

                // Each graph takes its first-entry flag, its points and its Y maximum from the
                // monitor right after the clear, so the axis scale matches the emptied data set.
                if (aDriveLetter != "")
                {
                    lgDiskWrite.StartXScaleAtFirstEntry = swDiskMonitor.GetStartedCuttingOffValues();
                    lgDiskWrite.SetGraphPoints(swDiskMonitor.GetWritingPoints(mSelectedHDD.DriveLetter));
                    lgDiskWrite.MaxValueY = swDiskMonitor.GetMaxWritingPoint(mSelectedHDD.DriveLetter);

                    lgDiskRead.StartXScaleAtFirstEntry = swDiskMonitor.GetStartedCuttingOffValues();
                    lgDiskRead.SetGraphPoints(swDiskMonitor.GetReadingPoints(mSelectedHDD.DriveLetter));
                    lgDiskRead.MaxValueY = swDiskMonitor.GetMaxReadingPoint(mSelectedHDD.DriveLetter);
                }

                // Forces a collection once the old sample lists are no longer referenced by the
                // graphs.
                GC.Collect();
            }
        }
        #endregion

        #region Enable/Rebuild DiskUsage
        /// <summary>
        /// The enabling commands run external programs and wait, so they are queued to the thread
        /// pool to keep the UI responsive.
        /// </summary>
        private void btnEnableDiskUsage_Click(System.Object sender, System.EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(enableDiskUsageWorker));
        }

        /// <summary>
        /// Used by `checkDiskUsage` to re-enter itself on the UI thread.
        /// </summary>
        private delegate void checkDiskDelegate();

        /// <summary>
        /// Checks whether the disk performance counters can now be read; if so it starts them and
        /// shows the usage controls, otherwise it asks the user and restarts the program.
        /// </summary>
        public void checkDiskUsage()
        {
            try
            {
                // Called from the worker threads, so the call is posted to the UI thread through
                // the grid's handle; BeginInvoke returns at once, and the worker does not wait for
                // the check.
                if (grdSMART.InvokeRequired == true)
                {
                    grdSMART.BeginInvoke(new checkDiskDelegate(checkDiskUsage));
                }
                else
                {
                    lock (mIconLock)
                    {
                        // Visibility changes and the message box happen inside `mIconLock`, so the
                        // lock is held until the user closes the box.
                        if (swDiskMonitor.CountersAvailable() == true)
                        {
                            swDiskMonitor.InitializeCounters();
                            lblEnableDiskUsage.Visible = false;
                            btnEnableDiskUsage.Visible = false;
                            lgDiskWrite.Visible = true;
                            lgDiskRead.Visible = true;
                            btnClearUsage.Visible = true;
                            hdrDiskWrite.Visible = true;
                            hrdDiskRead.Visible = true;
                            btnCopyDiskUsage.Visible = true;
                            MessageBox.Show("Successfully enabled Disk Usage.", "Disk Usage");
                        }
                        else
                        {
                            // When the counters are still unavailable, a restart is used so the
                            // new process can pick up the counter registration.
                            MessageBox.Show("The program will now restart. If Disk Usage is still not available when it does, please try restarting your computer.", "Disk Usage");
                            requestProgramRestart(this);
                        }
                    }
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread: it records the attempt, runs the Windows tools that enable
        /// disk performance counters, then checks the result on the UI thread.
        /// </summary>
        private void enableDiskUsageWorker(System.Object pState)
        {
            try
            {
                //Save how many times it was tried, too many, bad things could happen
                swConfig.setEnabledDiskUsageCount(1);

                // `diskperf -y` turns on the system's disk performance counters; the quoted string
                // also carries extra fields that `swTaskManager.StartTask` reads.
                swTaskManager.StartTask("\"diskperf\" \"-y\" \"2\" \"Enable Disk Usage\" \"0\" \"2\"", true);
                // `lodctr /e:perfdisk` enables the perfdisk counter library; it runs after
                // `diskperf` because the two StartTask calls are made one after the other.
                swTaskManager.StartTask("\"lodctr\" \"/e:perfdisk\" \"2\" \"Enable Disk Usage\" \"0\" \"2\"", true);

                // Only runs if neither StartTask call threw; otherwise the catch below shows the
                // error instead.
                checkDiskUsage();
            }
            catch (Exception anException)
            {
                // This message box is shown from the thread-pool thread, not the UI thread.
                MessageBox.Show(anException.Message, "Error Enabling Disk Usage");
            }
        }

        /// <summary>
        /// Rebuild path: resets the stored attempt count to 0 and runs `lodctr /r`, which rebuilds
        /// the performance counter settings, then checks the counters as the enable path does.
        /// </summary>
        private void rebuildDiskUsageWorker(System.Object pState)
        {
            try
            {
                swConfig.setEnabledDiskUsageCount(0);

                swTaskManager.StartTask("\"lodctr\" \"/r\" \"2\" \"Rebuild Disk Usage\" \"0\" \"2\"", true);

                checkDiskUsage();
            }
            catch (Exception anException)
            {
                MessageBox.Show(anException.Message, "Error Rebuilding Disk Usage");
            }
        }

        /// <summary>
        /// Starts a new instance of the same executable, then closes this form and exits the
        /// message loop.
        /// </summary>
        private void requestProgramRestart(object sender)
        {
            // The flag is set before Close() so that it is already set during the close that
            // follows.
            mForceClose = true;
            // The new process is started before this one shuts down, so for a short time both
            // instances run at once.
            Process.Start(Application.ExecutablePath);
            Close();
            Application.Exit();
        }
        #endregion

        #region SelfTest
        /// <summary>
        /// Opens the self-test log window for the selected drive, or greys out the button when the
        /// drive cannot supply that log.
        /// </summary>
        private void btnSelfTestLog_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mSelectedHDDLock)
                {
                    // The window is created while `mSelectedHDDLock` is held, so it receives the
                    // drive that is selected at that moment.
                    if (mSelectedHDD != null && mSelectedHDD.CapableSelfTestLog == true)
                    {
                        frmSelfTestLog anSelfTestLogForm = new frmSelfTestLog(mSelectedHDD);
                        anSelfTestLogForm.Show();
                    }
                    else
                    {
                        // With no selected drive or no log support, the button is disabled instead
                        // of showing an error.
                        btnSelfTestLog.Enabled = false;
                    }
                }
            }
            catch (Exception anException)
            {
                // Every failure is wrapped in an `swCustomException` with this handler's name and
                // shown modally.
                frmCustomException anErrorBox = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the Self Test.", "btnSelfTestLog_Click", anException), "Error Displaying Self Test Log");
                anErrorBox.ShowDialog();
            }
        }
        #endregion

        #region Self Test\Offline Collection
        /// <summary>
        /// Starts offline data collection on the selected drive by passing 0 to `StartSelfTest`.
        /// </summary>
        private void btnStartOfflineCollection_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    if (mSelectedHDD != null)
                    {
                        // This runs under `mLock`, while the self-test and abort handlers use
                        // `mSelectedHDDLock`.
                        mSelectedHDD.StartSelfTest(0);
                    }
                }
            }
            catch (Exception anException)
            {
                // On failure the completion flag is set so the hardware watcher, which waits for
                // this flag, is not left blocked.
                mSelfTestComplete = true;
                MessageBox.Show("Unable to start offline data collection. The hard drive or system may not support this feature.", "Error Starting Offline Collection");
            }
        }

        /// <summary>
        /// Starts the self test chosen in the combo box, then either keeps polling or pauses
        /// polling for the test's expected length, depending on whether the drive can resume
        /// interrupted tests.
        /// </summary>
        private void btnStartSelfTest_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                RefreshPause aRefreshPause;
                lock (mSelectedHDDLock)
                {
                    // The confirmation box is shown while `mSelectedHDDLock` is held, so other
                    // code needing that lock waits for the user.
                    if (MessageBox.Show("System performance may be adversely effected while this test is running. Continue?", "Performance Warning", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (mSelectedHDD != null)
                        {
                            mSelfTestComplete = false;

                            // Polling is stopped while the test is set up; the finally block
                            // always starts it again, with whatever interval was set here.
                            timerPollHardDrives.Stop();
                            string aSelectedItem = "";
                            try
                            {
                                if (cmbSelfTest.SelectedIndex != -1)
                                {
                                    aSelectedItem = cmbSelfTest.Items[cmbSelfTest.SelectedIndex].ToString();
                                }
                            }
                            catch (Exception anException) { }

                            // Names map to test codes: Short 1, Extended 2, Conveyance 3; the
                            // comparison ignores case, so the combo text must match these words
                            // apart from case.
                            if (aSelectedItem.Equals("Short Self Test", StringComparison.OrdinalIgnoreCase))
                            {
                                mSelectedHDD.StartSelfTest(1);
                            }
                            else if (aSelectedItem.Equals("Extended Self Test", StringComparison.OrdinalIgnoreCase))
                            {
                                mSelectedHDD.StartSelfTest(2);
                            }
                            else if (aSelectedItem.Equals("Conveyance Self Test", StringComparison.OrdinalIgnoreCase))
                            {
                                mSelectedHDD.StartSelfTest(3);
                            }

                            // The drive's PNP device ID is recorded under `mIconLock`, the same
                            // lock used for the disk monitor and graphs.
                            lock (mIconLock)
                            {
                                mSelfTestPNPID.Add(mSelectedHDD.PNPDeviceID);
                            }

                            //Check if this hard drive supports resuming, if so, just let polling continue to check
                            if (mSelectedHDD.ResumableOffline == true)
                            {
                                // A drive that can resume interrupted tests can be polled during
                                // the test, so the flag is set at once, one refresh is run right
                                // away after a 2 ms sleep, and the self-test timer is turned on.
                                mSelfTestComplete = true;
                                Thread.Sleep(2);
                                tsSelfTestRefresher_Tick(this, null);
                                SelfTestTimer(true);
                            }
                            else
                            {
                                // On the no-resume path `mSelfTestComplete` stays false, which
                                // keeps the hardware watcher from polling until wake or abort sets
                                // it again.
                                SelfTestTimer(false);
                                pbRefeshStopped.Visible = true;
                                if (aSelectedItem.Equals("Short Self Test", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Polling times are in minutes; for example a 2-minute short
                                    // test gives 2 * 60 * 1000 = 120000 ms, so the next poll,
                                    // after the restart in finally, waits until the test should
                                    // have finished.
                                    timerPollHardDrives.Interval = mSelectedHDD.SelfTestPollingTime * 60 * 1000;
                                }
                                else if (aSelectedItem.Equals("Extended Self Test", StringComparison.OrdinalIgnoreCase))
                                {
                                    timerPollHardDrives.Interval = mSelectedHDD.ExtendedSelfTestPollingTime * 60 * 1000;
                                }
                                else
                                {
                                    timerPollHardDrives.Interval = mSelectedHDD.ConveyanceSelfTestPollingTime * 60 * 1000;
                                }
                                // The pause length in seconds (120 in the example) and the start
                                // time are kept on the countdown label's Tag; the sleep handlers
                                // store a pause the same way.
                                aRefreshPause = new RefreshPause();
                                aRefreshPause.mPauseSeconds = timerPollHardDrives.Interval / 1000;
                                aRefreshPause.mStartTime = DateTime.Now;
                                lblRefreshStopRemainingTime.Tag = aRefreshPause;
                                // Starting text for the countdown, built as "0:" + minutes +
                                // ":00"; 120000 ms gives "0:2:00".
                                lblRefreshStopRemainingTime.Text = "0:" + (timerPollHardDrives.Interval / 1000 / 60).ToString() + ":00";
                                // Places the label half the picture box's width to the left of the
                                // box's X position.
                                lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - pbRefeshStopped.Width / 2, lblRefreshStopRemainingTime.Location.Y);
                                lblRefreshStopRemainingTime.Visible = true;
                                // The bar is set to 10 of 100 to show that a test is running; its
                                // exact progress is not known here.
                                pbSelfTestProgress.Maximum = 100;
                                pbSelfTestProgress.Value = 10;
                                lblCurrentSelfTestStatus.Text = "In Progress.";
                                // The minutes in the message come from the interval just set, for
                                // example 120000 / 60 / 1000 = 2.
                                MessageBox.Show("This Hard Drive does not support resuming interrupted diagnostic tests, so S.M.A.R.T Monitoring has been suspended for the next " + (timerPollHardDrives.Interval / 60 / 1000) + " minutes while the test runs.", "Monitoring Suspended");
                            }
                        }
                    }
                }
            }
            catch (Exception anException)
            {
                // Any failure marks the test as finished so the hardware watcher is not blocked,
                // and polling still restarts in finally.
                mSelfTestComplete = true;
                MessageBox.Show("Unable to start self test. The hard drive or system may not support this diagnostic test.", "Error Starting Test");
            }
            finally
            {
                // Runs after every path, including when the user answers No or no drive is
                // selected, so polling is never left stopped.
                timerPollHardDrives.Start();
            }
        }

        /// <summary>
        /// Sends code 127 to the selected drive, removes the pause display, runs one self-test
        /// refresh and puts polling back on its configured interval.
        /// </summary>
        private void btnAbortSelfTest_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mSelectedHDDLock)
                {
                    if (mSelectedHDD != null)
                    {
                        pbRefeshStopped.Visible = false;
                        lblRefreshStopRemainingTime.Visible = false;
                        // Sent before the UI state is reset; if this call throws, the indicators
                        // are already hidden but the interval is left unchanged.
                        mSelectedHDD.StartSelfTest(127);
                        mSelfTestComplete = true;
                        tsSelfTestRefresher_Tick(this, null);
                        SelfTestTimer(false);
                        timerPollHardDrives.Stop();
                        // The configured polling interval is in minutes; 5 gives 5 * 60 * 1000 =
                        // 300000 ms.
                        timerPollHardDrives.Interval = swConfig.getPollingInterval() * 60 * 1000;
                    }
                }
            }
            catch (swCustomException anException)
            {
                frmCustomException anErrorBox = new frmCustomException(anException, "Error Aborting Test");
                anErrorBox.ShowDialog();
            }
            catch (Exception anException)
            {
                frmCustomException anErrorBox = new frmCustomException(new swCustomException("The Program encountered an error while trying to abort a Self Test.", "btnAbortSelfTest_Click", anException), "Error Aborting Test");
                anErrorBox.ShowDialog();
            }
            finally
            {
                // Set again here so the flag is true even when the abort call threw, and polling
                // restarts with whichever interval is in place.
                mSelfTestComplete = true;
                timerPollHardDrives.Start();
            }
        }
        #endregion

        /// <summary>
        /// Applies the access method picked from the menu to the selected drive and re-polls it;
        /// the "Auto" item clears the user choice and re-polls every drive.
        /// </summary>
        private void mnuAccessMethod_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Clears every check mark first; the exact type test skips separators and other
                // non-menu items in the drop-down.
                for (int x = 0; x < mnuAccessMethod.DropDownItems.Count; x++)
                {
                    if (mnuAccessMethod.DropDownItems[x].GetType() == typeof(ToolStripMenuItem))
                    {
                        ((ToolStripMenuItem)mnuAccessMethod.DropDownItems[x]).Checked = false;
                    }
                }

                // A null sender or a sender that is not a menu item only clears the checks and
                // changes nothing else.
                if (sender != null && sender.GetType() == typeof(ToolStripMenuItem))
                {
                    ((ToolStripMenuItem)sender).Checked = true;

                    int aNewAccessMode = -1;
                    string aSelectedPNPID = "";
                    // `mLock` is taken before `mSelectedHDDLock`, the same order the hardware
                    // watcher uses, so the two handlers cannot deadlock each other.
                    lock (mLock)
                    {
                        lock (mSelectedHDDLock)
                        {
                            if (mSelectedHDD != null && mSelectedHDD.PNPDeviceID != "" && mSelectedHDD.PNPDeviceID.Trim() != "")
                            {
                                aSelectedPNPID = mSelectedHDD.PNPDeviceID;
                                // Menu items map to codes: ATA 0, ATA pass-through 6, STA 1,
                                // Sunplus 8, Alternate 4, WMI 5; each sets the user choice and
                                // re-polls only the selected drive.
                                if (sender.Equals(mnuAccessMethodATA))
                                {
                                    aNewAccessMode = 0;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollSelectedHardDrive();
                                }
                                else if (sender.Equals(mnuAccessMethodATAPass))
                                {
                                    aNewAccessMode = 6;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollSelectedHardDrive();
                                }
                                else if (sender.Equals(mnuAccessMethodSTA))
                                {
                                    aNewAccessMode = 1;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollSelectedHardDrive();
                                }
                                else if (sender.Equals(mnuAccessMethodSunplus))
                                {
                                    aNewAccessMode = 8;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollSelectedHardDrive();
                                }
                                else if (sender.Equals(mnuAccessMethodAlternate))
                                {
                                    aNewAccessMode = 4;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollSelectedHardDrive();
                                }
                                else if (sender.Equals(mnuAccessMethodWMI))
                                {
                                    aNewAccessMode = 5;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollSelectedHardDrive();
                                }
                                else if (sender.Equals(mnuAccessMethodAuto))
                                {
                                    // Auto stores -1, re-polls all drives and returns at once;
                                    // leaving through return still releases both locks.
                                    aNewAccessMode = -1;
                                    mSelectedHDD.UserAccessMethod = aNewAccessMode;
                                    pollHardDrives();
                                    return;
                                }
                            }
                        }

                        // After an explicit method is chosen, the first selected list item that
                        // holds a `HardDrive` gets the same mode and re-checks its capabilities.
                        ListView.SelectedListViewItemCollection aSelectedItems = lstHDD.SelectedItems;
                        foreach (ListViewItem aSelectedItem in aSelectedItems)
                        {
                            if (aSelectedItem.Tag != null && aSelectedItem.Tag.GetType() == typeof(HardDrive))
                            {
                                HardDrive aHDD = (HardDrive)aSelectedItem.Tag;
                                // The mode is copied only when the item's PNP ID matches the
                                // selected drive; an empty ID or a -1 mode leaves the item alone.
                                if (aSelectedPNPID != "" && aSelectedPNPID == aHDD.PNPDeviceID && aNewAccessMode != -1)
                                {
                                    aHDD.CurrentAccessMode = aNewAccessMode;
                                    aHDD.CheckCapabilities();
                                }
                                // The loop stops at the first `HardDrive` item whether or not it
                                // matched, so at most one item is updated.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception anException)
            {
                // Any failure, including one thrown by polling, is wrapped and shown modally.
                frmCustomException anErrorBox = new frmCustomException(new swCustomException("The Program encountered an error while trying to change the current access method.", "mnuAccessMethod_Click", anException), "Error");
                anErrorBox.ShowDialog();
            }
        }

        #region Sleep 
        /// <summary>
        /// Puts monitoring to sleep for 15 minutes: polling is pushed back by the interval,
        /// background timers and counters stop, and the form shows the sleep icon.
        /// </summary>
        private void mnuSleep15_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // Both flags block the hardware watcher until wake resets them.
                    mSelfTestComplete = false;
                    mSleeping = true;
                    pbRefeshStopped.Visible = true;
                    // 900000 ms is 15 minutes; the pause stores 900 seconds and the label reads
                    // "0:15:00".
                    timerPollHardDrives.Interval = 900000;
                    RefreshPause aRefreshPause = new RefreshPause();
                    aRefreshPause.mPauseSeconds = timerPollHardDrives.Interval / 1000;
                    aRefreshPause.mStartTime = DateTime.Now;
                    lblRefreshStopRemainingTime.Tag = aRefreshPause;
                    lblRefreshStopRemainingTime.Text = "0:" + (timerPollHardDrives.Interval / 1000 / 60).ToString() + ":00";
                    lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - pbRefeshStopped.Width / 2, lblRefreshStopRemainingTime.Location.Y);
                    lblRefreshStopRemainingTime.Visible = true;
                    // Disk counters are released and temperature data is cleared; wake starts the
                    // counters again only if disk usage is enabled in the config.
                    swDiskMonitor.UninitializeCounters();
                    swMonitorTemperature.ClearTemperature();
                    SelfTestTimer(false);
                    tsQueryRefreshing.Stop();
                    tsMaintenance.Stop();
                    // Index 5 of both icon arrays is used as the sleeping icon on the form and in
                    // the tray.
                    this.Icon = mLargeIcons[5];
                    notifyIcon.Icon = mSmallIcons[5];
                    // This 15-minute handler also forces a collection, which the 30, 60 and
                    // 120-minute handlers do not.
                    GC.Collect();
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Same as the 15-minute sleep but for 30 minutes.
        /// </summary>
        private void mnuSleep30_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    mSelfTestComplete = false;
                    mSleeping = true;
                    pbRefeshStopped.Visible = true;
                    // 1800000 ms is 30 minutes; the pause stores 1800 seconds and the label reads
                    // "0:30:00".
                    timerPollHardDrives.Interval = 1800000;
                    RefreshPause aRefreshPause = new RefreshPause();
                    aRefreshPause.mPauseSeconds = timerPollHardDrives.Interval / 1000;
                    aRefreshPause.mStartTime = DateTime.Now;
                    lblRefreshStopRemainingTime.Tag = aRefreshPause;
                    lblRefreshStopRemainingTime.Text = "0:" + (timerPollHardDrives.Interval / 1000 / 60).ToString() + ":00";
                    lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - pbRefeshStopped.Width / 2, lblRefreshStopRemainingTime.Location.Y);
                    lblRefreshStopRemainingTime.Visible = true;
                    swDiskMonitor.UninitializeCounters();
                    swMonitorTemperature.ClearTemperature();
                    SelfTestTimer(false);
                    tsQueryRefreshing.Stop();
                    tsMaintenance.Stop();
                    this.Icon = mLargeIcons[5];
                    notifyIcon.Icon = mSmallIcons[5];
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Same steps as the shorter sleeps for 60 minutes.
        /// </summary>
        private void mnuSleep60_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    mSelfTestComplete = false;
                    mSleeping = true;
                    pbRefeshStopped.Visible = true;
                    timerPollHardDrives.Interval = 3600000;
                    RefreshPause aRefreshPause = new RefreshPause();
                    aRefreshPause.mPauseSeconds = timerPollHardDrives.Interval / 1000;
                    aRefreshPause.mStartTime = DateTime.Now;
                    lblRefreshStopRemainingTime.Tag = aRefreshPause;
                    // Fixed text is used here because the "0:" + minutes + ":00" form would give
                    // "0:60:00".
                    lblRefreshStopRemainingTime.Text = "1:00:00";
                    lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - pbRefeshStopped.Width / 2, lblRefreshStopRemainingTime.Location.Y);
                    lblRefreshStopRemainingTime.Visible = true;
                    swDiskMonitor.UninitializeCounters();
                    swMonitorTemperature.ClearTemperature();
                    SelfTestTimer(false);
                    tsQueryRefreshing.Stop();
                    tsMaintenance.Stop();
                    this.Icon = mLargeIcons[5];
                    notifyIcon.Icon = mSmallIcons[5];
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Same steps as the shorter sleeps for 120 minutes.
        /// </summary>
        private void mnuSleep120_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    mSelfTestComplete = false;
                    mSleeping = true;
                    pbRefeshStopped.Visible = true;
                    // 7200000 ms is 2 hours, 7200 seconds, shown as the fixed "2:00:00".
                    timerPollHardDrives.Interval = 7200000;
                    RefreshPause aRefreshPause = new RefreshPause();
                    aRefreshPause.mPauseSeconds = timerPollHardDrives.Interval / 1000;
                    aRefreshPause.mStartTime = DateTime.Now;
                    lblRefreshStopRemainingTime.Tag = aRefreshPause;
                    lblRefreshStopRemainingTime.Text = "2:00:00";
                    lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - pbRefeshStopped.Width / 2, lblRefreshStopRemainingTime.Location.Y);
                    lblRefreshStopRemainingTime.Visible = true;
                    swDiskMonitor.UninitializeCounters();
                    swMonitorTemperature.ClearTemperature();
                    SelfTestTimer(false);
                    tsQueryRefreshing.Stop();
                    tsMaintenance.Stop();
                    this.Icon = mLargeIcons[5];
                    notifyIcon.Icon = mSmallIcons[5];
                }
            }
            catch (Exception anException)
            {
            }
        }

        /// <summary>
        /// Ends a sleep or a self-test pause: restarts what sleep stopped, restores the polling
        /// interval, clears both flags and polls all drives at once.
        /// </summary>
        private void mnuSleepWake_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // Counters and background timers are restarted only when coming out of sleep;
                    // after a self-test pause they were never stopped.
                    if (mSleeping)
                    {
                        // Counters are started again only when enabled in the config and not
                        // already started, so they are not started twice.
                        if (swConfig.getDiskUsageEnabled() && swDiskMonitor.isUninitialized())
                        {
                            swDiskMonitor.InitializeCounters();
                        }

                        if (mSleeping)
                        {
                            tsQueryRefreshing.Start();
                            tsMaintenance.Start();
                        }
                    }

                    // The interval reset and flag clearing run whether or not the form was asleep,
                    // which also ends a no-resume self-test pause early.
                    timerPollHardDrives.Stop();
                    timerPollHardDrives.Interval = swConfig.getPollingInterval() * 60 * 1000;
                    // Both flags are cleared, so the hardware watcher reacts to events again.
                    mSelfTestComplete = true;
                    mSleeping = false;
                    pbRefeshStopped.Visible = false;
                    lblRefreshStopRemainingTime.Visible = false;
                    pollHardDrives();
                }
            }
            catch (Exception anException)
            {
            }
            finally
            {
                // Polling is restarted even if something above threw, so a failed wake cannot
                // leave it stopped.
                timerPollHardDrives.Start();
            }
        }
        #endregion

        #region Tab Handlers
        /// <summary>
        /// Clears the image on all seven info tabs, then marks the newly selected tab with image 1
        /// while a drive query is running.
        /// </summary>
        private void tabHDDInfo_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Clearing every tab first ensures the busy image appears on at most one tab.
                tabGeneralInfo.ImageIndex = -1;
                tabDeviceIdentity.ImageIndex = -1;
                tabSmartCapabilities.ImageIndex = -1;
                tabSmartInfo.ImageIndex = -1;
                tabSmartLog.ImageIndex = -1;
                tabTemperature.ImageIndex = -1;
                tabUsage.ImageIndex = -1;

                // The index comes from `tabHost.SelectedIndex`, so it marks whichever page of
                // `tabHost` is currently selected.
                if (mCurrentlyQueryingHDD)
                {
                    tabHost.TabPages[tabHost.SelectedIndex].ImageIndex = 1;
                }
            }
            catch (Exception anException)
            {
            }
        }
        #endregion

        #region Usage
        /// <summary>
        /// Turns disk-usage monitoring on in the config and saves it, then shows the graphs and
        /// starts the counters if they are not running yet.
        /// </summary>
        private void lnkEnableDiskUsage_LinkClicked(System.Object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The setting is saved before the counters start, so it is kept even if starting
                // them fails.
                swConfig.setDiskUsageEnabled(true);
                swConfig.save();
                // The first part is always true just after the set call, so the result depends on
                // whether the monitor is still uninitialized.
                if ((swConfig.getDiskUsageEnabled() && swDiskMonitor.isUninitialized()) == true)
                {
                    lblDiskUsageDisabled.Visible = false;
                    lblUsageMonitoringDisabledMessage.Visible = false;
                    lnkEnableDiskUsage.Visible = false;
                    hdrDiskWrite.Visible = true;
                    hrdDiskRead.Visible = true;
                    btnClearUsage.Visible = true;
                    btnCopyDiskUsage.Visible = true;
                    lgDiskRead.Visible = true;
                    lgDiskWrite.Visible = true;
                    swDiskMonitor.InitializeCounters();
                }
            }
            catch (Exception anException)
            {
                MessageBox.Show(anException.Message, "Error");
            }
        }
        #endregion

        #region Error Logs
        /// <summary>
        /// Switches which log grid is shown when the log combo changes, unless a one-shot suppress
        /// flag asks for this change to be skipped.
        /// </summary>
        private void cmbErrorLogs_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            bool aLockObtained = false;
            try
            {
                // Monitor.Enter with a ref flag lets the finally release the lock only if it was
                // actually taken.
                Monitor.Enter(mLock, ref aLockObtained);
                // A suppressed change leaves both grids and `mPreviousSelectedLogIndex` as they
                // are and only clears the flag, so only the next change is skipped.
                if (mSuppressSelectedLogChange == false)
                {
                    mPreviousSelectedLogIndex = cmbErrorLogs.SelectedIndex;
                    if (cmbErrorLogs.SelectedIndex != -1)
                    {
                        // LOG_PHY shows the physical-log grid and LOG_SMART the error-log grid;
                        // any other item leaves visibility unchanged.
                        if (cmbErrorLogs.Items[cmbErrorLogs.SelectedIndex].ToString().Equals(LOG_PHY) == true)
                        {
                            grdPhyLog.Visible = true;
                            grdErrorLog.Visible = false;
                        }
                        else if (cmbErrorLogs.Items[cmbErrorLogs.SelectedIndex].ToString().Equals(LOG_SMART) == true)
                        {
                            grdPhyLog.Visible = false;
                            grdErrorLog.Visible = true;
                        }
                    }
                }
                else
                {
                    mSuppressSelectedLogChange = false;
                }
            }
            finally
            {
                // Released only when taken, which keeps Monitor.Exit from throwing on a lock this
                // thread does not own.
                if (aLockObtained)
                {
                    Monitor.Exit(mLock);
                }
            }
        }
        #endregion

        #region Hardware Watcher
        /// <summary>
        /// Handles a management event by restarting the polling timer, refreshing disk counters,
        /// clearing the selected drive and re-polling all drives.
        /// </summary>
        private void addHWDWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
        {
            try
            {
                bool aLockObtained = false;
                try
                {
                    Monitor.Enter(mLock, ref aLockObtained);
                    // Events are ignored while a no-resume self test is pending or monitoring is
                    // asleep, which keeps drive access from being re-polled during those pauses.
                    if (mSelfTestComplete == true && mSleeping == false)
                    {
                        //This event can get fired multiple times probably because multiple packages get installed. This will act as a semaphore to protect against the event firing multiple times
                        DateTime aDateTime = DateTime.Now;
                        // 5000000 ticks of 100 ns is 0.5 s; an event within half a second of the
                        // last handled one is dropped, e.g. events at 0.0 s and 0.3 s run once, a
                        // third at 0.7 s runs again.
                        if ((aDateTime.Ticks - mLastHardwareEventTime) > 5000000)
                        {
                            // The time is updated only for events that are handled, so dropped
                            // events do not extend the window.
                            mLastHardwareEventTime = DateTime.Now.Ticks;
                        }
                        else
                        {
                            //Skip execution
                            return;
                        }

                        // Turning the polling timer off and on again restarts its countdown from
                        // now.
                        PollingTimer(false);
                        PollingTimer(true);

                        // Counters are refreshed only when disk usage is enabled in the config.
                        if (swConfig.getDiskUsageEnabled())
                        {
                            swDiskMonitor.RefreshCounters();
                        }

                        // Clearing the selection under `mSelectedHDDLock`, nested inside `mLock`,
                        // matches the lock order of the access-method handler.
                        lock (mSelectedHDDLock)
                        {
                            mSelectedHDD = null;
                            mSelectedHDDIndex = -1;
                        }
                        // The full poll runs while `mLock` is still held.
                        pollHardDrives();
                    }
                }
                finally
                {
                    // The early return above also passes through here, so the lock is always
                    // released.
                    if (aLockObtained)
                    {
                        Monitor.Exit(mLock);
                    }
                }
            }
            catch (swCustomException anException)
            {
            }
            catch (Exception anException)
            {
            }
        }
        #endregion
	}
}
