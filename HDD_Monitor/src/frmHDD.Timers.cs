using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace HDD_Monitor
{
    public partial class frmHDD : Form
    {
        public static long mLogLimit = 1440;
        public static long mLogLimitWeekly = 10080;
        public static EnumerationOptions mWMITimeout = new EnumerationOptions();
        public static Boolean mWMITimeoutWarnedOnce = false;

        /// <summary>
        /// Lets the three timer helpers re-post a call to themselves on the UI thread.
        /// </summary>
        private delegate void ChangeMaintenanceTimer(Boolean eState);

        public delegate void delCurrentDive(object sender, String eText);

        private delegate void selectHardDriveDelegate(String eDevice);

        private delegate void delegateGeneric();

        private delegate void delegateGenericBoolean(Boolean eState);

        private delegate void delegateQueryDevice(HardDriveQueryContainer eQueryResult, Boolean eShowStatusToast, Boolean eAutoCloseToast);

        private delegate void hddSmartCapabilities(object sender, SmartAttributesContainer pAttributes, String ePNPDeviceID);

        private delegate void showMaintenanceToastDelegate(object sender, swToastMaintenance eMaintenance);

        /// <summary>
        /// Handles a WMI hardware event by restarting polling and re-polling the drives. It is
        /// ignored while sleeping or before the self-test completes. The locks nest as mLock then
        /// mSelectedHDDLock; taking them in the other order elsewhere could deadlock.
        /// </summary>
        private void removeHWDWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    if (mSelfTestComplete && !mSleeping)
                    {
                        // Ticks are 100 ns, so 5,000,000 is half a second; a burst of events
                        // within that window triggers one re-poll.
                        if ((DateTime.Now.Ticks - mLastHardwareEventTime) > 5000000L)
                        {
                            mLastHardwareEventTime = DateTime.Now.Ticks;

                            // Stop then start restarts the timer. Off the UI thread both calls are
                            // posted in this order and run after this handler has moved on.
                            PollingTimer(false);
                            PollingTimer(true);

                            if (swConfig.getDiskUsageEnabled())
                            {
                                swDiskMonitor.RefreshCounters();
                            }

                            lock (mSelectedHDDLock)
                            {
                                mSelectedHDD = null;
                                mSelectedHDDIndex = -1;
                            }

                            pollHardDrives();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts or stops timerPollHardDrives on the UI thread. From another thread it posts
        /// itself and returns before the change applies.
        /// </summary>
        private void PollingTimer(Boolean eState)
        {
            if (lstHDD.InvokeRequired)
            {
                lstHDD.BeginInvoke(new ChangeMaintenanceTimer(PollingTimer), eState);
            }
            else
            {
                if (eState)
                {
                    timerPollHardDrives.Start();
                }
                else
                {
                    timerPollHardDrives.Stop();
                }
            }
        }

        private void MaintenanceTimer(Boolean eState)
        {
            if (lstHDD.InvokeRequired)
            {
                lstHDD.BeginInvoke(new ChangeMaintenanceTimer(MaintenanceTimer), eState);
            }
            else
            {
                if (eState)
                {
                    tsMaintenance.Start();
                }
                else
                {
                    tsMaintenance.Stop();
                }
            }
        }

        /// <summary>
        /// Thread-pool work queued by tsMaintenance_Tick. The outer finally restarts the
        /// maintenance timer on every path, whether maintenance ran, was disabled or failed.
        /// </summary>
        private void tsMaintenance_Startup(object pState)
        {
            try
            {
                if (!mMaintenanceRunning)
                {
                    lock (mMaintenanceLock)
                    {
                        if (swConfig.getPerformMaintenance())
                        {
                            try
                            {
                                mMaintenanceRunning = true;
                                // The timer is stopped for the length of the run so its ticks do
                                // not queue more work meanwhile.
                                MaintenanceTimer(false);

                                // The steps run synchronously in this order; an exception in one
                                // skips the later steps and the toast.
                                swTaskManager.StartMaintenanceCycle();
                                swTaskManager.StartDiskCleanup();
                                swTaskManager.StartDiskCheck();
                                swTaskManager.StartDefrag();
                                swTaskManager.ResetOverrideMaintenanceTime();
                                
                                mMaintenanceRunning = false;

                                // A toast is shown only when this month's maintenance is complete
                                // and some step did work.
                                swToastMaintenance lMaintenance = swTaskManager.GetMaintenanceCompleteThisMonth();
                                if (lMaintenance.mMaintenanceComplete)
                                {
                                    if (swTaskManager.DidMaintenanceWork())
                                    {
                                        showMaintenanceToast(this, lMaintenance);
                                    }
                                }
                            }
                            catch (Exception lEx)
                            {

                            }
                            finally
                            {
                                mMaintenanceRunning = false;
                            }
                        }
                    }
                }
            }
            catch (Exception lEx)
            {

            }
            finally
            {
                MaintenanceTimer(true);
            }
        }

        /// <summary>
        /// Labels each maintenance entry with its drive, then replaces any open maintenance toast
        /// with a new one unless a full-screen window is in front.
        /// </summary>
        private void showMaintenanceToast(object sender, swToastMaintenance eMaintenance)
        {
            try
            {
                if (lstHDD.InvokeRequired)
                {
                    lstHDD.BeginInvoke(new showMaintenanceToastDelegate(showMaintenanceToast), sender, eMaintenance);
                }
                else
                {
                    lock (mLock)
                    {
                        for (int i = 0; i < eMaintenance.mCurrentMaintenance.Count; i++)
                        {
                            Boolean lFound = false;
                            for (int j = 0; j < lstHDD.Items.Count; j++)
                            {
                                if (lstHDD.Items[j].Tag != null && lstHDD.Items[j].Tag.GetType() == typeof(HardDrive))
                                {
                                    HardDrive lHardDrive = (HardDrive)lstHDD.Items[j].Tag;

                                    // Entries change in place: drive number X becomes "X (display
                                    // name)", or "X (Drive Removed)" when nothing matches. Calling
                                    // twice with the same object appends the suffix twice.
                                    if (lHardDrive.DriveLetterList.Contains(eMaintenance.mCurrentMaintenance[i].mDriveNumber))
                                    {
                                        eMaintenance.mCurrentMaintenance[i].mDriveNumber = eMaintenance.mCurrentMaintenance[i].mDriveNumber + " (" + lHardDrive.GetDisplayName()+ ")";
                                        eMaintenance.mCurrentMaintenance[i].mDeviceID = lHardDrive.DeviceID;
                                        lFound = true;
                                        break;
                                    }
                                }
                            }
                            
                            if (!lFound)
                            {
                                eMaintenance.mCurrentMaintenance[i].mDriveNumber = eMaintenance.mCurrentMaintenance[i].mDriveNumber + " (Drive Removed)";
                            }
                        }
                    }

                    if (eMaintenance.mCurrentMaintenance.Count > 0)
                    {
                        try
                        {
                            for (int i = 0; i < Application.OpenForms.Count; i++)
                            {
                                if (Application.OpenForms[i].GetType() == typeof(tstMaintenance))
                                {
                                    Application.OpenForms[i].Close();
                                }
                            }
                        }
                        catch
                        {
                        }

                        // With a full-screen window in front the toast is dropped, not deferred;
                        // the entries are still rewritten.
                        if (!swForegroundWindowState.isFullScreen())
                        {
                            tstMaintenance lToast = new tstMaintenance(this, eMaintenance);
                            lToast.Visible = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Only queues the work, so the UI tick returns at once. Nothing is queued while sleeping
        /// or before the self-test completes.
        /// </summary>
        private void tsMaintenance_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!mSleeping)
                {
                    if (mSelfTestComplete)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(tsMaintenance_Startup));
                    }
                }
            }
            catch (Exception lEx)
            {
            }
        }

        /// <summary>
        /// When neither a valid key nor trial time remains, offers frmTrial modally and exits
        /// unless a valid key exists afterwards. Any exception also exits.
        /// </summary>
        private void tsTrialExpire_Tick(object sender, EventArgs e)
        {
            try
            {
                if ((!swSerialKeyRegister.hasValidSerialKey()) && (!swSerialKeyRegister.hasTrialPeriod()))
                {
                    // This timer's Tick keeps firing while a modal dialog pumps messages, so it is
                    // stopped before the dialogs to avoid stacked warnings.
                    tsTrialExpire.Stop();
                    MessageBox.Show("The trial period for this program has expired. Please purchase a copy of this program if you wish to continue using it.", "Trial Expired", MessageBoxButtons.OK);
                    frmTrial lTrial = new frmTrial(true);
                    lTrial.ShowDialog();

                    if (!swSerialKeyRegister.hasValidSerialKey())
                    {
                        mForceClose = true;
                        Visible = true;
                        Close();
                        Application.Exit();
                    }
                    else
                    {
                        if (mTrialTitle != "")
                        {
                            Text = Text.Replace(mTrialTitle, "");
                            mTrialTitle = "";
                        }
                    }
                }
            }
            catch (Exception lEx)
            {
                MessageBox.Show(lEx.Message, "Error");
                Application.Exit();
            }
        }

        private void tsUsage_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!swDiskMonitor.isUninitialized())
                {
                    String lDriveLetter = "";
                    // The drive letter is copied under mLock. An empty letter means no drive is
                    // selected, and the graphs are left as they are.
                    lock (mLock)
                    {
                        if (mSelectedHDD != null)
                        {
                            lDriveLetter = mSelectedHDD.DriveLetter;
                        }
                    }

                    lock (mIconLock)
                    {
                        if (lDriveLetter != "")
                        {
                            lgDiskWrite.StartXScaleAtFirstEntry = swDiskMonitor.GetStartedCuttingOffValues();
                            lgDiskWrite.SetGraphPoints(swDiskMonitor.GetWritingPoints(mSelectedHDD.DriveLetter));
                            lgDiskWrite.MaxValueY = swDiskMonitor.GetMaxWritingPoint(mSelectedHDD.DriveLetter);
                            
                            lgDiskRead.StartXScaleAtFirstEntry = swDiskMonitor.GetStartedCuttingOffValues();
                            lgDiskRead.SetGraphPoints(swDiskMonitor.GetReadingPoints(mSelectedHDD.DriveLetter));
                            lgDiskRead.MaxValueY = swDiskMonitor.GetMaxReadingPoint(mSelectedHDD.DriveLetter);
                        }
                    }
                }

                if (lblRefreshStopRemainingTime.Visible)
                {
                    if (lblRefreshStopRemainingTime.Tag != null && lblRefreshStopRemainingTime.Tag.GetType() == typeof(RefreshPause))
                    {
                        RefreshPause lPause = (RefreshPause)lblRefreshStopRemainingTime.Tag;

                        // Remaining time is in whole seconds, with the fraction of elapsed time
                        // dropped; e.g. a 300 s pause after 12.7 s shows 0:04:48 in the "g"
                        // format.
                        TimeSpan lElapsed = DateTime.Now - lPause.mStartTime;
                        if (lElapsed.TotalSeconds < lPause.mPauseSeconds)
                        {
                            lblRefreshStopRemainingTime.Text = new TimeSpan(0, 0, lPause.mPauseSeconds - (int)lElapsed.TotalSeconds).ToString("g");
                            // The label sits half the icon's width left of pbRefeshStopped; e.g.
                            // icon X 400 and width 32 give label X 384.
                            lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - (pbRefeshStopped.Width / 2), lblRefreshStopRemainingTime.Location.Y);
                        }
                        else
                        {
                            // After the pause runs out the label stays at 0:00:00; this tick never
                            // hides it.
                            lblRefreshStopRemainingTime.Text = new TimeSpan(0, 0, 0).ToString("g");
                            lblRefreshStopRemainingTime.Location = new Point(pbRefeshStopped.Location.X - (pbRefeshStopped.Width / 2), lblRefreshStopRemainingTime.Location.Y);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        
        private void SelfTestTimer(Boolean eState)
        {
            if (lstHDD.InvokeRequired)
            {
                lstHDD.BeginInvoke(new ChangeMaintenanceTimer(SelfTestTimer), eState);
            }
            else
            {
                if (eState)
                {
                    tsSelfTestRefresher.Start();
                }
                else
                {
                    tsSelfTestRefresher.Stop();
                }
            }
        }

        private void tsSelfTestRefresher_Tick(object sender, EventArgs e)
        {
            try
            {
                HardDrive lCurDrive = null;
                lock (mSelectedHDDLock)
                {
                    // The reference is copied under the lock so the SMART read runs without
                    // holding it. No selection or null attributes means nothing happens.
                    lCurDrive = mSelectedHDD;
                }

                if (lCurDrive != null)
                {
                    SmartAttributesContainer lAttr = lCurDrive.GetSmartAttributes();
                    if (lAttr != null)
                    {
                        hddSmartCapabilities_Changed(this, lAttr, lCurDrive.PNPDeviceID);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// While a query runs, the selected tab's icon steps one frame per tick, wrapping back to
        /// 1. Otherwise every tab icon is cleared to -1, no image.
        /// </summary>
        private void tsQueryRefreshing_Tick(object sender, EventArgs e)
        {
            updateRefreshingIcon();

            try
            {
                if (mCurrentlyQueryingHDD)
                {
                    if (tabGeneralInfo.ImageIndex < 14)
                    {
                        if (tabHost.SelectedIndex == 0)
                        {
                            tabGeneralInfo.ImageIndex += 1;
                        }
                        if (tabHost.SelectedIndex == 1)
                        {
                            tabDeviceIdentity.ImageIndex += 1;
                        }
                        if (tabHost.SelectedIndex == 2)
                        {
                            tabSmartInfo.ImageIndex += 1;
                        }
                        if (tabHost.SelectedIndex == 3)
                        {
                            tabSmartCapabilities.ImageIndex += 1;
                        }
                        if (tabHost.SelectedIndex == 4)
                        {
                            tabSmartLog.ImageIndex += 1;
                        }
                        if (tabHost.SelectedIndex == 5)
                        {
                            tabTemperature.ImageIndex += 1;
                        }
                        if (tabHost.SelectedIndex == 6)
                        {
                            tabUsage.ImageIndex += 1;
                        }
                    }
                    else
                    {
                        if (tabHost.SelectedIndex == 0)
                        {
                            tabGeneralInfo.ImageIndex = 1;
                        }
                        if (tabHost.SelectedIndex == 1)
                        {
                            tabDeviceIdentity.ImageIndex = 1;
                        }
                        if (tabHost.SelectedIndex == 2)
                        {
                            tabSmartInfo.ImageIndex = 1;
                        }
                        if (tabHost.SelectedIndex == 3)
                        {
                            tabSmartCapabilities.ImageIndex = 1;
                        }
                        if (tabHost.SelectedIndex == 4)
                        {
                            tabSmartLog.ImageIndex = 1;
                        }
                        if (tabHost.SelectedIndex == 5)
                        {
                            tabTemperature.ImageIndex = 1;
                        }
                        if (tabHost.SelectedIndex == 6)
                        {
                            tabUsage.ImageIndex = 1;
                        }
                    }
                }
                else
                {
                    if (tabGeneralInfo.ImageIndex != -1)
                    {
                        tabGeneralInfo.ImageIndex = -1;
                    }

                    if (tabDeviceIdentity.ImageIndex != -1)
                    {
                        tabDeviceIdentity.ImageIndex = -1;
                    }

                    if (tabSmartCapabilities.ImageIndex != -1)
                    {
                        tabSmartCapabilities.ImageIndex = -1;
                    }

                    if (tabSmartInfo.ImageIndex != -1)
                    {
                        tabSmartInfo.ImageIndex = -1;
                    }

                    if (tabSmartLog.ImageIndex != -1)
                    {
                        tabSmartLog.ImageIndex = -1;
                    }

                    if (tabTemperature.ImageIndex != -1)
                    {
                        tabTemperature.ImageIndex = -1;
                    }

                    if (tabUsage.ImageIndex != -1)
                    {
                        tabUsage.ImageIndex = -1;
                    }
                }
            }
            catch (Exception lEx)
            {
                // On any failure all tab icons are cleared so none keeps a stale frame.
                tabGeneralInfo.ImageIndex = -1;
                tabDeviceIdentity.ImageIndex = -1;
                tabSmartCapabilities.ImageIndex = -1;
                tabSmartInfo.ImageIndex = -1;
                tabSmartLog.ImageIndex = -1;
                tabTemperature.ImageIndex = -1;
                tabUsage.ImageIndex = -1;
            }
        }

        /// <summary>
        /// Does nothing unless mDisplayRefreshingIcon is set. The frame index wraps to 0 past the
        /// end.
        /// </summary>
        public void updateRefreshingIcon()
        {
            try
            {
                if (mDisplayRefreshingIcon)
                {
                    if (mintRefreshingIndex < 0)
                    {
                        mintRefreshingIndex = 0;
                    }

                    // The bound comes from mRefreshingIcons but the index also reads
                    // mRefreshingSmallIcons, so that array needs at least as many frames.
                    if (mintRefreshingIndex >= mRefreshingIcons.Length)
                    {
                        mintRefreshingIndex = 0;
                    }

                    Icon = mRefreshingIcons[mintRefreshingIndex];
                    Text = "Status - Refreshing - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                    notifyIcon.Text = "Synodex HDD Monitor: Status Refreshing";
                    notifyIcon.Icon = mRefreshingSmallIcons[mintRefreshingIndex];

                    mintRefreshingIndex++;
                }
            }
            catch 
            {

            }
        }

        /// <summary>
        /// Selects the row whose drive DeviceID equals pDeviceID and deselects all others,
        /// non-drive rows included; no match leaves nothing selected. Off the UI thread it posts
        /// itself and returns at once.
        /// </summary>
        public void selectHardDrive(String pDeviceID)
        {
            try
            {
                if (lstHDD.InvokeRequired)
                {
                    lstHDD.BeginInvoke(new selectHardDriveDelegate(selectHardDrive), pDeviceID);
                }
                else
                {
                    lock (mLock)
                    {
                        for (int i = 0; i < lstHDD.Items.Count; i++)
                        {
                            if (lstHDD.Items[i].Tag != null && lstHDD.Items[i].Tag.GetType() == typeof(HardDrive))
                            {
                                HardDrive HDD = (HardDrive)lstHDD.Items[i].Tag;

                                if (HDD.DeviceID.Equals(pDeviceID))
                                {
                                    lstHDD.Items[i].Selected = true;
                                }
                                else
                                {
                                    lstHDD.Items[i].Selected = false;
                                }
                            }
                            else
                            {
                                lstHDD.Items[i].Selected = false;
                            }
                        }
                    }

                    // Visible is set before Activate so a hidden window can come to the front; a
                    // minimized one is then restored.
                    this.Visible = true;
                    Activate();

                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    lstHDD.Focus();
                    restoreNormalIcons();
                }
            }
            catch
            {
            }
        }
    }
}
