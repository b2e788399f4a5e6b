namespace HDD_Monitor
{
    public partial class frmHDD : System.Windows.Forms.Form
    {
        public const int WMI_TIMEOUT = 8;
        private const uint WM_VSCROLL = 277u;
        private const uint WM_HSCROLL = 276u;
        private const uint SB_VERT = 1u;
        private const uint SB_HORZ = 0u;
        private const uint SB_THUMBPOSITION = 4u;
        private const string PROGRAM_NAME = "Synodex HDD Monitor";
        private const string PROGRAM_NAME_FULL = "Synodex Hard Drive Monitor 2012";
        private const string LOG_PHY = "SATA Phy Event Counter Log";
        private const string LOG_SMART = "S.M.A.R.T Error Log";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.TextBox txtHDDInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRoot;
        private swListView lstHDD;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.Timer timerPollHardDrives;
        private System.Windows.Forms.ToolStripMenuItem mnuShutdown;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuAboutRoot;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckVersion;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.TabControl tabHost;
        private System.Windows.Forms.TabPage tabGeneralInfo;
        private System.Windows.Forms.TabPage tabSmartInfo;
        private System.Windows.Forms.DataGridView grdSMART;
        private System.Windows.Forms.TabPage tabSmartLog;
        private System.Windows.Forms.ContextMenuStrip ctxHDD;
        private System.Windows.Forms.DataGridView grdErrorLog;
        private System.Windows.Forms.ContextMenuStrip ctxErrorCommand;
        private System.Windows.Forms.ToolStripMenuItem mnuViewCommands;
        private System.Windows.Forms.ContextMenuStrip ctxIconClick;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenProgram;
        private System.Windows.Forms.ToolStripMenuItem mnuShutdownProgram;
        private System.Windows.Forms.ToolStripMenuItem mnuRawDeviceID;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSmartStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSmartAttrib;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSmartThreshold;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSmartErrorLog;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSmartVer;
        private System.Windows.Forms.ToolStripMenuItem mnuRawWaiting;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.Timer tsTrialExpire;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.TabPage tabDeviceIdentity;
        private System.Windows.Forms.DataGridView grdDeviceIdentity;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsResetAlert;
        private System.Windows.Forms.TabPage tabTemperature;
        private swLineGraph lgTemperature;
        private System.Windows.Forms.TreeView tvDeviceIdentity;
        private System.Windows.Forms.ContextMenuStrip ctxDeviceTree;
        private System.Windows.Forms.ToolStripMenuItem mnuDeviceTreeCopy;
        private System.Windows.Forms.Timer tsMaintenance;
        private System.Windows.Forms.ImageList imageDevice;
        private System.Windows.Forms.Button btnClearTemperature;
        private System.Windows.Forms.ToolStripMenuItem mnuPerformMaintenance;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.PictureBox pbSendingMail;
        private System.Windows.Forms.PictureBox pbRefreshing;
        private System.Windows.Forms.TabPage tabUsage;
        private swLineGraph lgDiskWrite;
        private System.Windows.Forms.Timer tsUsage;
        private System.Windows.Forms.Panel panel1;
        private swLineGraph lgDiskRead;
        private System.Windows.Forms.TabPage tabSmartCapabilities;
        private System.Windows.Forms.Panel plSmartCapabilities;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.ToolTip ttCapabilities;
        private swPieGraph swPieGraph1;
        private swPieGraph swPieGraph2;
        private swPieGraph swPieGraph3;
        private swPieGraph swPieGraph4;
        private System.Windows.Forms.ImageList imageListWarnings;
        private System.Windows.Forms.Panel plGeneral;
        private swHeader hdrVolumeFreeSpace;
        private swHeader swHeader7;
        private swHeader swHeader6;
        private System.Windows.Forms.Label lblWindowsStatus;
        private System.Windows.Forms.TextBox txtSmartInfo;
        private swHeader swHeader4;
        private System.Windows.Forms.PictureBox pbWindowsStatus;
        private swHeader swHeader3;
        private swHeader swHeader2;
        private System.Windows.Forms.Label lblCurrentSmartStatus;
        private swHeader swHeader1;
        private System.Windows.Forms.Button btnCopySmartGeneral;
        private System.Windows.Forms.TextBox txtHardDriveInfo;
        private System.Windows.Forms.PictureBox pbCurrentSmartStatus;
        private swPieGraph pgPartitions;
        private swPieGraph pgVolumes;
        private swHeader swHeader8;
        private System.Windows.Forms.CheckBox chkShortExtendedSelfTest;
        private System.Windows.Forms.CheckBox chkAttributeAutoSave;
        private System.Windows.Forms.CheckBox chkExecuteOffline;
        private System.Windows.Forms.CheckBox chkErrorLogging;
        private System.Windows.Forms.CheckBox chkSavesDataPowerMode;
        private System.Windows.Forms.CheckBox chkSelectiveSelfTest;
        private System.Windows.Forms.CheckBox chkVendorOffline;
        private System.Windows.Forms.CheckBox chkConveyanceSelfTest;
        private System.Windows.Forms.CheckBox chkOfflineRead;
        private swHeader swHeader9;
        private System.Windows.Forms.ProgressBar pbSelfTestProgress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCurrentSelfTestStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCurrentOfflineStatus;
        private System.Windows.Forms.Label label1;
        private swHeader hdrDiskWrite;
        private swHeader hrdDiskRead;
        private System.Windows.Forms.ComboBox cmbSelfTest;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnStartSelfTest;
        private System.Windows.Forms.Timer tsSelfTestRefresher;
        private swHeader hdrVolumesPartitions;
        private swHeader lblDeviceIdentityUnavailable;
        private swHeader hdrDisplayMoreInformation2;
        private swHeader lblSmartDisabled;
        private swHeader lblSmartUnavailable;
        private swHeader lblSmartCapDisabled;
        private swHeader lblSmartCapUnavailable;
        private swHeader lblSmartDisabledTwo;
        private swHeader lblSmartUnavailableTwo;
        private swHeader lblTemperatureUnavailable;
        private swHeader lblDiskUsageUnavailable;
        private swHeader hdrDisplayMoreInformation3;
        private System.Windows.Forms.ToolStripMenuItem mnuDeviceTreeCopyAll;
        private System.Windows.Forms.Button btnCopyDeviceIdentity;
        private System.Windows.Forms.Button btnCopyCapabilities;
        private System.Windows.Forms.Button btnCopyTemperature;
        private System.Windows.Forms.Button btnCopyDiskUsage;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyErrorLog;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyErrorLogAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip txtSmartData;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySmartData;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySmartDataAll;
        private System.Windows.Forms.CheckBox chkResumableOffline;
        private System.Windows.Forms.PictureBox pbRefeshStopped;
        private System.Windows.Forms.Label lblRefreshStopRemainingTime;
        private System.Windows.Forms.Label lblEnableDiskUsage;
        private System.Windows.Forms.Button btnEnableDiskUsage;
        private System.Windows.Forms.TextBox txtWindowsError;
        private System.Windows.Forms.Button btnClearUsage;
        private System.Windows.Forms.ImageList imageListTab;
        private System.Windows.Forms.Timer tsQueryRefreshing;
        private swHeader lblDiskUsageDisabled;
        private System.Windows.Forms.Label lblUsageMonitoringDisabledMessage;
        private System.Windows.Forms.Label lblSmartUnavailableDescription;
        private System.Windows.Forms.Label lblDeviceUnavailableDescription;
        private System.Windows.Forms.Label lblSmartCapUnavailableDescription;
        private System.Windows.Forms.Label lblSmartUnavailableTwoDescription;
        private System.Windows.Forms.Label lblTemperatureUnavailableDescription;
        private System.Windows.Forms.Button btnSelfTestLog;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSmartSelfTestLog;
        private System.Windows.Forms.TextBox lblMaintenance;
        private System.Windows.Forms.ImageList imageRefreshing;
        private System.Windows.Forms.ImageList imageRefreshingSmall;
        private System.Windows.Forms.LinkLabel lnkEnableDiskUsage;
        private System.Windows.Forms.ToolStripMenuItem tsViewAlerts;
        private System.Windows.Forms.GroupBox grpDrives;
        private System.Windows.Forms.GroupBox grpCurrentDrive;
        private System.Windows.Forms.DataGridView grdPhyLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn Identifier;
        private System.Windows.Forms.DataGridViewTextBoxColumn Count;
        private System.Windows.Forms.ComboBox cmbErrorLogs;
        private System.Windows.Forms.ToolStripMenuItem mnuRawSataPhyLog;
        private System.Windows.Forms.ToolStripMenuItem mnuSleep;
        private System.Windows.Forms.ToolStripMenuItem mnuSleep15;
        private System.Windows.Forms.ToolStripMenuItem mnuSleep30;
        private System.Windows.Forms.ToolStripMenuItem mnuSleep60;
        private System.Windows.Forms.ToolStripMenuItem mnuSleep120;
        private System.Windows.Forms.ContextMenuStrip ctxPhyLog;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyPhyLog;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyPhyLogAll;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepMain;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepMain15;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepMain30;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepMain60;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepMain120;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepWake;
        private System.Windows.Forms.ToolStripMenuItem mnuSleepMainWake;
        private System.Windows.Forms.ContextMenuStrip ctxDeviceIdentityUnfiltered;
        private System.Windows.Forms.ToolStripMenuItem mnuDeviceUnfilteredCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuDeviceUnfilteredCopyAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn Attribute;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn WorstValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn RawValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ThresholdValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusFlags;
        private System.Windows.Forms.DataGridViewTextBoxColumn OnlineCollection;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeID;
        private System.Windows.Forms.Button btnStartOfflineCollection;
        private swListViewWarnings lstProgramWarnings;
        private System.Windows.Forms.ToolStripMenuItem mnuRefreshMain;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethod;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodATA;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodATAPass;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodSTA;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodSunplus;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodAlternate;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodWMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuAccessMethodAuto;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeAfterPowerOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn State;
        private System.Windows.Forms.DataGridViewTextBoxColumn Command;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorMeaning;
        private System.Windows.Forms.DataGridViewButtonColumn ShowMore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorField;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusField;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceField;
        private System.Windows.Forms.DataGridViewTextBoxColumn CountField;
        private System.Windows.Forms.DataGridViewTextBoxColumn LBAFieldOne;
        private System.Windows.Forms.DataGridViewTextBoxColumn LBAFieldTwo;
        private System.Windows.Forms.DataGridViewTextBoxColumn LBAFieldThree;
        private System.Windows.Forms.DataGridViewTextBoxColumn ErrorIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtendedError;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtendedError2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExtendedError3;
        private System.Windows.Forms.DataGridViewButtonColumn ShowLess;

        private bool LIMITED_USER_MODE;
        private bool mForceClose;
        private int mFormHeight;
        private int mFormWidth;
        private HardDrive mSelectedHDD;
        private int mSelectedHDDIndex;
        private bool mSuppressSelectedHDDIndexChange;
        private bool mSuppressSelectedLogChange;
        private bool mMaintenanceRunning;
        private int mintRefreshingIndex;
        private bool mDisplayRefreshingIcon;
        private long mLastHardwareEventTime;
        private bool mCurrentlyQueryingHDD;
        private bool mShowToastStatus;
        private bool mSleeping;
        private int mGeneralPlanelScrollPos;
        private uint mDeviceScrollVertical;
        private uint mDeviceScrollHorizontal;
        private int mDeviceGridFirstRow;
        private int mDeviceGridFirstColumn;
        private int mSmartDataFirstRow;
        private int mSmartDataFirstColumn;
        private int mSmartErrorFirstRow;
        private int mSmartErrorFirstColumn;
        private int mPhyLogFirstRow;
        private int mPhyLogColumn;

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetScrollPos", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern uint GetScrollPos(System.IntPtr pWnd, uint nBar);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetScrollPos", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr SetScrollPos(System.IntPtr pWnd, uint nBar, uint nPos, uint bRedraw);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr SendMessage(System.IntPtr pWnd, uint pMsg, uint pParam, uint lParam);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
