/*
 * Builds the main window and starts the drive monitor. The constructor connects event handlers
 * that the designer leaves unwired, and adds the S.M.A.R.T menu switches and an Abort button. load
 * then checks the serial key or trial, reads settings, prepares the status-log database and
 * lookups, turns image lists into icons, sizes the window, configures mail alerts, subscribes to
 * HardDriveManager events, starts WMI disk watchers and timers, and starts the first poll. Polls
 * run on thread-pool threads, and their results come back through HardDriveManager events; the
 * show handlers re-post themselves to the form's thread with BeginInvoke. clearForDeviceRefresh
 * removes the per-drive controls before a new result is drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// The main form's start: its constructor, load, the polling entry points and the wiring of
    /// the handlers that the designer leaves unconnected.
    /// </summary>
    public partial class frmHDD
    {
        /// <summary>
        /// The Windows message sent when the user session is about to end.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x11;

        /// <summary>
        /// mLock guards the whole per-drive refresh in queryDevice_EventHandler, mSelectedHDDLock
        /// guards the read of mSelectedHDD before a poll, and mIconLock guards the drive list icons
        /// and the disk-usage graphs.
        /// </summary>
        private object mLock = new object();
        private object mSelectedHDDLock = new object();
        private object mIconLock = new object();
        private object mMaintenanceLock = new object();
        /// <summary>
        /// Empty unless load finds the program running on trial, in which case it holds the suffix
        /// added to the window title.
        /// </summary>
        private string mTrialTitle = "";
        /// <summary>
        /// Filled in load from the four image lists in the same order as their images; index 0 of
        /// the large and small sets becomes the form and tray icon.
        /// </summary>
        private Icon[] mSmallIcons;
        private Icon[] mLargeIcons;
        private Icon[] mRefreshingIcons;
        private Icon[] mRefreshingSmallIcons;
        private bool mSelfTestComplete = true;
        /// <summary>
        /// True at start, so no poll counts as running; pollHardDrives sets it false before queuing
        /// work.
        /// </summary>
        private bool mPollingComplete = true;
        /// <summary>
        /// Pairs of PNP ID and warning, searched without regard to case; a pair's presence decides
        /// whether a new-warning badge is drawn.
        /// </summary>
        private List<NewStatusPair> mNewStatusWarning = new List<NewStatusPair>();
        /// <summary>
        /// Indexed by the row position in lstHDD, so its order must follow the drive list.
        /// </summary>
        private List<Label> mTemperatureLabels = new List<Label>();
        private List<string> mSelfTestPNPID = new List<string>();
        /// <summary>
        /// -1 means no saved log choice; an index outside the log list is reset to -1.
        /// </summary>
        private int mPreviousSelectedLogIndex = -1;
        /// <summary>
        /// Graphs made for each query as children of plGeneral; clearForDeviceRefresh removes,
        /// disposes and forgets them.
        /// </summary>
        private List<swPieGraph> mlstVolumePartitionsGraphs = new List<swPieGraph>();
        private List<swPieGraph> mlstVolumeFreeSpaceGraphs = new List<swPieGraph>();
        /// <summary>
        /// Set in the constructor from pgPartitions, after InitializeComponent, and given to every
        /// pie graph made per volume.
        /// </summary>
        private List<ColorPair> mlstPieGraphColors;
        private DateTime mLastShowedPhyLogToolTip = DateTime.MinValue;
        /// <summary>
        /// Created in load; if WMI refuses the query they are left null and drive changes only show
        /// at the next poll.
        /// </summary>
        private ManagementEventWatcher mAddHWDWatcher;
        private ManagementEventWatcher mRemoveHWDWatcher;
        private int mPreviousWorstStatus = -1;
        /// <summary>
        /// Set in load; the large size is the designer size plus 120 by 70, so 640 by 480 becomes
        /// 760 by 550.
        /// </summary>
        private int mNormalWindowWidth;
        private int mNormalWindowHeight;
        private int mLargeWindowWidth;
        private int mLargeWindowHeight;
        /// <summary>
        /// Made in code rather than by the designer; the constructor places them in ctxHDD and
        /// plSmartCapabilities.
        /// </summary>
        private ToolStripMenuItem mnuEnableSmart = new ToolStripMenuItem("Enable S.M.A.R.T");
        private ToolStripMenuItem mnuDisableSmart = new ToolStripMenuItem("Disable S.M.A.R.T");
        private Button btnAbortSelfTest = new Button();

        public frmHDD()
        {
            // Must come first: every line below uses controls that InitializeComponent creates.
            InitializeComponent();
            // Mono's NotifyIcon does not join the container it is given; joined, the form's
            // Dispose removes it from the tray, as on Windows.
            components.Add(notifyIcon);
            mlstPieGraphColors = pgPartitions.SectionColors;

            // Handlers that stand in the form but that the designer does not connect.
            lstHDD.MouseClick += new MouseEventHandler(lstHDD_MouseClick);
            notifyIcon.MouseClick += new MouseEventHandler(notifyIcon_MouseClick);
            FormClosing += new FormClosingEventHandler(frmHDD_FormClosing);
            FormClosed += new FormClosedEventHandler(frmHDD_FormClosed);
            grdSMART.MouseClick += new MouseEventHandler(grdSMART_MouseClick);
            grdSMART.CellMouseEnter += new DataGridViewCellEventHandler(grdSMART_CellMouseEnter);
            grdErrorLog.MouseClick += new MouseEventHandler(grdErrorLog_MouseClick);
            grdErrorLog.CellContentClick += new DataGridViewCellEventHandler(grdErrorLog_CellContentClick);
            grdErrorLog.CellMouseEnter += new DataGridViewCellEventHandler(grdErrorLog_CellMouseEnter);
            grdPhyLog.CellMouseEnter += new DataGridViewCellEventHandler(grdPhyLog_CellMouseEnter);
            tvDeviceIdentity.MouseClick += new MouseEventHandler(tvDeviceIdentity_MouseClick);
            tvDeviceIdentity.MouseMove += new MouseEventHandler(tvDeviceIdentity_MouseMove);
            tvDeviceIdentity.NodeMouseHover += new TreeNodeMouseHoverEventHandler(tvDeviceIdentity_NodeMouseHover);
            // Only direct children of the panel that are check boxes, labels or progress bars get
            // the hover handlers; the Abort button is added after this loop and gets none.
            foreach (Control lControl in plSmartCapabilities.Controls)
            {
                if (lControl is CheckBox || lControl is Label || lControl is ProgressBar)
                {
                    lControl.MouseEnter += new EventHandler(smartCapabilities_MouseEnter);
                    lControl.MouseLeave += new EventHandler(smartCapabilities_MouseLeave);
                }
            }
            // All raw-view items share one handler, which has to tell them apart by sender; the
            // same holds for the access-method items below.
            foreach (ToolStripMenuItem lItem in new ToolStripMenuItem[] { mnuRawDeviceID, mnuRawSmartVer, mnuRawSmartStatus, mnuRawSmartAttrib, mnuRawSmartThreshold, mnuRawSmartErrorLog, mnuRawSmartSelfTestLog, mnuRawSataPhyLog })
                lItem.Click += new EventHandler(mnuRawView_Click);
            foreach (ToolStripMenuItem lItem in new ToolStripMenuItem[] { mnuAccessMethodATA, mnuAccessMethodATAPass, mnuAccessMethodSTA, mnuAccessMethodSunplus, mnuAccessMethodAlternate, mnuAccessMethodWMI, mnuAccessMethodAuto })
                lItem.Click += new EventHandler(mnuAccessMethod_Click);
            mnuRefresh.Click += new EventHandler(mnuRefresh_Click);
            // The refresh item and the main-menu refresh item run the same poll.
            mnuRefreshMain.Click += new EventHandler(mnuRefresh_Click);
            mnuSleepMain15.Click += new EventHandler(mnuSleep15_Click);
            mnuSleepMain30.Click += new EventHandler(mnuSleep30_Click);
            mnuSleepMain60.Click += new EventHandler(mnuSleep60_Click);
            mnuSleepMain120.Click += new EventHandler(mnuSleep120_Click);
            mnuSleepMainWake.Click += new EventHandler(mnuSleepWake_Click);
            tabHost.SelectedIndexChanged += new EventHandler(tabHDDInfo_SelectedIndexChanged);

            // The drive menu's S.M.A.R.T switches, after Access Method, and Abort under Start.
            mnuEnableSmart.Click += new EventHandler(mnuEnableSmart_Click);
            mnuDisableSmart.Click += new EventHandler(mnuDisableSmart_Click);
            // Both go in at the same index, so the later insert pushes the first down: the menu
            // reads Access Method, Enable S.M.A.R.T, Disable S.M.A.R.T.
            ctxHDD.Items.Insert(ctxHDD.Items.IndexOf(mnuAccessMethod) + 1, mnuDisableSmart);
            ctxHDD.Items.Insert(ctxHDD.Items.IndexOf(mnuAccessMethod) + 1, mnuEnableSmart);
            btnAbortSelfTest.Text = "Abort";
            // Same size as Start, 6 pixels below it; a Start button whose bottom is at 100 puts
            // Abort's top at 106.
            btnAbortSelfTest.Bounds = new Rectangle(btnStartSelfTest.Left, btnStartSelfTest.Bottom + 6, btnStartSelfTest.Width, btnStartSelfTest.Height);
            btnAbortSelfTest.ForeColor = btnStartSelfTest.ForeColor;
            btnAbortSelfTest.UseVisualStyleBackColor = true;
            btnAbortSelfTest.Click += new EventHandler(btnAbortSelfTest_Click);
            plSmartCapabilities.Controls.Add(btnAbortSelfTest);
        }

        /// <summary>
        /// Sets the program going. Returns false when it must end: no serial key and no trial left.
        /// </summary>
        public bool load(bool pStartup)
        {
            // The licence first, as the hourly check does it.
            if (!swSerialKeyRegister.hasValidSerialKey())
            {
                // With a trial left the program carries on whether or not a key is entered.
                if (swSerialKeyRegister.hasTrialPeriod())
                {
                    // The time left, and a key entered there takes effect as the About window's.
                    new frmTrial(false).ShowDialog();
                    // Checked again because a key may have been entered in the trial window; only
                    // without one does the title get the suffix.
                    if (!swSerialKeyRegister.hasValidSerialKey())
                    {
                        mTrialTitle = " Trial";
                        Text = Text + mTrialTitle;
                    }
                }
                else
                {
                    MessageBox.Show("The trial period for this program has expired. Please purchase a copy of this program if you wish to continue using it.", "Trial Expired", MessageBoxButtons.OK);
                    // Expired trial: this window is the last chance to enter a key.
                    frmTrial lTrial = new frmTrial(true);
                    lTrial.ShowDialog();
                    // false tells the caller to end; no timer, watcher or handler has been set up
                    // at this point.
                    if (!swSerialKeyRegister.hasValidSerialKey())
                        return false;
                }
            }

            // Settings must be loaded before anything below reads swConfig: the working directory,
            // interval and mail settings.
            swConfig.load();

            // The status log lives beside the settings; the empty database ships beside the exe.
            System.IO.Directory.CreateDirectory(swConfig.getWorkingDirectory());
            swStatusLogging.setDBPathAsWorkingDirectory();
            // The shipped database is copied only when none exists, so an existing log is kept.
            if (!swStatusLogging.checkDBExists())
                swStatusLogging.copyDBToUsersDocuments(Application.StartupPath);
            // The table checks run after the database file is known to exist.
            swStatusLogging.CheckAndCreateGenericTable();
            swStatusLogging.CheckAndCreateTaskTable();
            swStatusLogging.CheckAndCreateHistoryTable();
            swStatusLogging.CheckAndCreateAccessMethodTable();

            swDeviceAttributeLookup.load();
            swSmartAttributeLookup.load();

            // Each image list needs at least one image, because index 0 of the large and small
            // sets is read just below.
            mLargeIcons = toIcons(imageList);
            mSmallIcons = toIcons(imageListSmall);
            mRefreshingIcons = toIcons(imageRefreshing);
            mRefreshingSmallIcons = toIcons(imageRefreshingSmall);
            Icon = mLargeIcons[0];
            notifyIcon.Icon = mSmallIcons[0];

            // The normal size is the designer's. The large one gives the tabs room for what the
            // designer puts under their graphs (the Temperature tab's Clear All), and the drive
            // list and the tabs grow with the window.
            grpDrives.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpCurrentDrive.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Read after the anchors are set and before applyDisplaySettings, so the normal size
            // is the designer's.
            mNormalWindowWidth = Width;
            mNormalWindowHeight = Height;
            mLargeWindowWidth = Width + 120;
            mLargeWindowHeight = Height + 70;
            applyDisplaySettings();
            mWMITimeout.Timeout = TimeSpan.FromSeconds(WMI_TIMEOUT);

            // Mail settings are copied into swEmailAlert once, here.
            swEmailAlert.setUseDefaultCredentials(swConfig.getUseDefaultCredentials());
            swEmailAlert.setMailServer(swConfig.getMailServer());
            swEmailAlert.setFromEmail(swConfig.getFromEmailAddress());
            swEmailAlert.setPort(swConfig.getMailPort());
            swEmailAlert.setUserName(swConfig.getUserName());
            swEmailAlert.setPassword(swConfig.getPassword());
            swEmailAlert.setUseSSL(swConfig.getUseSSL());

            // Subscribed before the first poll at the end of load, so its results have a handler.
            HardDriveManager.QueryDevicesEvent += new QueryDevicesHandler(queryDevices_EventHandler);
            HardDriveManager.QueryDeviceEvent += new QueryDeviceHandler(queryDevice_EventHandler);
            HardDriveManager.ShowMainFormEvent += new ShowMainForm(showMainForm);
            HardDriveManager.ShowBalloonEvent += new ShowBalloon(showBalloon);
            HardDriveManager.ShowMessageBoxEvent += new ShowMessageBox(showMessageBox);
            HardDriveManager.ShowExceptionBoxEvent += new ShowExceptionBox(showExceptionBox);
            swEmailAlert.MailSendingMessage += new MailEventHandler(mailSending_Changed);
            swCurrentVersion.LatestCallback += new swGetLatestEventHandler(swCurrentVersion_Latest);
            swCurrentVersion.ErrorCallback += new swErrorEventHandler(swCurrentVersion_Error);

            try
            {
                // WITHIN 2 makes WMI check for added and removed disk drives every two seconds.
                mAddHWDWatcher = new ManagementEventWatcher("SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_DiskDrive'");
                mAddHWDWatcher.EventArrived += new EventArrivedEventHandler(addHWDWatcher_EventArrived);
                mAddHWDWatcher.Start();
                mRemoveHWDWatcher = new ManagementEventWatcher("SELECT * FROM __InstanceDeletionEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_DiskDrive'");
                mRemoveHWDWatcher.EventArrived += new EventArrivedEventHandler(removeHWDWatcher_EventArrived);
                mRemoveHWDWatcher.Start();
            }
            catch (Exception)
            {
                // Without hardware events a drive added or removed shows at the next poll.
            }

            // The setting is in minutes; 5 becomes 5 × 60 × 1000 = 300000 ms.
            timerPollHardDrives.Interval = swConfig.getPollingInterval() * 60 * 1000;
            timerPollHardDrives.Start();
            tsTrialExpire.Start();
            tsMaintenance.Start();
            tsUsage.Start();
            tsSelfTestRefresher.Start();
            tsQueryRefreshing.Start();

            // The pollers hand their results to the form's thread, which needs the handle even
            // when the window starts hidden. Mono answers InvokeRequired only for a control that has
            // its own handle, which a tab's or a hidden control gets when first shown; the callbacks
            // test these three from other threads.
            CreateHandle();
            // Reading Handle makes each control create its handle; the string is thrown away.
            foreach (Control lControl in new Control[] { grdSMART, pbSendingMail, pbRefreshing })
                lControl.Handle.ToString();
            mLastHardwareEventTime = DateTime.Now.Ticks;
            // The first poll runs only after the handles exist, so its results can be marshalled.
            pollHardDrives();
            return true;
        }

        /// <summary>
        /// Each image is copied into a new Bitmap and turned into an icon, keeping the list's order
        /// so result i matches image i.
        /// </summary>
        private static Icon[] toIcons(ImageList pImages)
        {
            Icon[] lIcons = new Icon[pImages.Images.Count];
            for (int i = 0; i < lIcons.Length; i++)
                lIcons[i] = Icon.FromHandle(new Bitmap(pImages.Images[i]).GetHicon());
            return lIcons;
        }

        private void showMainForm()
        {
            hddForm_Show(this);
        }

        private void showBalloon(String pTitle, String pText)
        {
            // From another thread the call re-posts itself with the same arguments and returns at
            // once; the balloon is a warning asked to show for 5000 ms.
            if (InvokeRequired)
            {
                BeginInvoke(new ShowBalloon(showBalloon), pTitle, pText);
                return;
            }
            notifyIcon.ShowBalloonTip(5000, pTitle, pText, ToolTipIcon.Warning);
        }

        private void showMessageBox(String pTitle, String pMessage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ShowMessageBox(showMessageBox), pTitle, pMessage);
                return;
            }
            // Shown with Show rather than ShowDialog, so the form's thread carries on while it is
            // open.
            new frmMessageBox(pMessage, pTitle).Show();
        }

        private void showExceptionBox(swCustomException pException, String pTitle)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ShowExceptionBox(showExceptionBox), pException, pTitle);
                return;
            }
            // Unlike the message box, this dialog is modal and blocks the form's thread until
            // closed.
            new frmCustomException(pException, pTitle).ShowDialog();
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            // A manual refresh sets mShowToastStatus before starting the same poll that load
            // starts.
            mShowToastStatus = true;
            pollHardDrives();
        }

        /// <summary>
        /// Queries every drive on a pool thread; QueryDevicesEvent brings the result back.
        /// </summary>
        private void pollHardDrives()
        {
            // Both flags are set on the calling thread before the work is queued, so they already
            // hold when the worker starts.
            mPollingComplete = false;
            mDisplayRefreshingIcon = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                // InvalidOperationException is swallowed only when the form's handle is gone, as
                // after the window has closed; other exceptions are not caught here.
                try { HardDriveManager.QueryDevices(); }
                catch (InvalidOperationException) when (!IsHandleCreated) { }
            });
        }

        /// <summary>
        /// Queries one drive's details; QueryDeviceEvent fills the tabs. A poll that ends after
        /// the program has closed the window has nowhere to hand its result, and is dropped.
        /// </summary>
        private void pollHardDrive(object pDrive)
        {
            // Anything that is not a HardDrive, null included, is ignored and leaves the flag
            // unchanged.
            if (pDrive is HardDrive)
            {
                // Set before the query; queryDevice_EventHandler clears it in its finally block.
                mCurrentlyQueryingHDD = true;
                try { HardDriveManager.QueryDevice((HardDrive)pDrive); }
                catch (InvalidOperationException) when (!IsHandleCreated) { }
            }
        }

        private void pollSelectedHardDrive()
        {
            // The lock keeps mSelectedHDD from changing between the null check and the queuing;
            // the drive is passed as state, so the worker polls the drive selected at that moment.
            lock (mSelectedHDDLock)
            {
                if (mSelectedHDD != null)
                    ThreadPool.QueueUserWorkItem(new WaitCallback(pollHardDrive), mSelectedHDD);
            }
        }

        private void showNothingSelected(bool pNothingSelected)
        {
            // Hiding the tab host hides every per-drive tab at once.
            tabHost.Visible = !pNothingSelected;
        }

        /// <summary>
        /// Empties what a drive's last query added: the pie graphs, the program warnings and the
        /// badges over the drive list.
        /// </summary>
        private void clearForDeviceRefresh()
        {
            // Only the points are cleared on the two fixed graphs; the next result adds its points
            // to them.
            pgPartitions.ClearGraphPoints();
            pgVolumes.ClearGraphPoints();
            foreach (swPieGraph lGraph in mlstVolumePartitionsGraphs)
            {
                // Each graph is taken out of plGeneral before it is disposed, and both lists are
                // emptied afterwards so the next query lays out new graphs from the left.
                plGeneral.Controls.Remove(lGraph);
                lGraph.Dispose();
            }
            foreach (swPieGraph lGraph in mlstVolumeFreeSpaceGraphs)
            {
                plGeneral.Controls.Remove(lGraph);
                lGraph.Dispose();
            }
            mlstVolumePartitionsGraphs.Clear();
            mlstVolumeFreeSpaceGraphs.Clear();
            lstProgramWarnings.Items.Clear();
            // Disposing a control removes it from its parent's Controls, so index 0 always holds
            // the next one to remove.
            while (lstProgramWarnings.Controls.Count > 0)
                lstProgramWarnings.Controls[0].Dispose();
            // Counted down because each Dispose shortens the collection; only the PictureBox
            // badges go, and any other child of the list stays.
            for (int i = lstHDD.Controls.Count - 1; i >= 0; i--)
            {
                if (lstHDD.Controls[i] is PictureBox)
                    lstHDD.Controls[i].Dispose();
            }
        }
    }
}
