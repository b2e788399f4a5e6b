/*
 * Builds the main window's control tree. The fields declare each control, menu, image list and
 * timer the form uses. InitializeComponent creates them, sets their look and position, nests them,
 * and wires click, tick and selection events to handlers elsewhere in the partial class. The form
 * holds a menu strip, a drive-list group and a current-drive group, and the current-drive group
 * hosts a seven-tab control. None of the timers is enabled here, so each stays idle until other
 * code starts it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static HDD_Monitor.Properties.Resources;

namespace HDD_Monitor {
    public partial class frmHDD {
        /// <summary>
        /// Main menu; it is also assigned to MainMenuStrip at the end of InitializeComponent, and
        /// its File items share the form's teal background (14, 136, 138).
        /// </summary>
        MenuStrip menuStrip;
        ToolStripMenuItem mnuFileRoot;
        ToolStripMenuItem mnuRefreshMain;
        ToolStripMenuItem mnuSleepMain;
        ToolStripMenuItem mnuSleepMain15;
        ToolStripMenuItem mnuSleepMain30;
        ToolStripMenuItem mnuSleepMain60;
        ToolStripMenuItem mnuSleepMain120;
        ToolStripMenuItem mnuSleepMainWake;
        ToolStripMenuItem mnuShutdown;
        ToolStripMenuItem mnuExit;
        ToolStripMenuItem mnuOptions;
        ToolStripMenuItem mnuAboutRoot;
        ToolStripMenuItem mnuCheckVersion;
        ToolStripMenuItem mnuHelp;
        ToolStripMenuItem mnuAbout;
        TextBox txtHDDInfo;
        /// <summary>
        /// Large drive icons for lstHDD; its twelve entries follow the same colour order as
        /// imageListSmall, so one index picks the matching icon in either list.
        /// </summary>
        ImageList imageList;
        /// <summary>
        /// Set visible during construction, so the tray icon and its ctxIconClick menu appear
        /// before the form is shown.
        /// </summary>
        NotifyIcon notifyIcon;
        ContextMenuStrip ctxIconClick;
        ToolStripMenuItem mnuOpenProgram;
        ToolStripMenuItem mnuRefresh;
        ToolStripMenuItem mnuSleep;
        ToolStripMenuItem mnuSleep15;
        ToolStripMenuItem mnuSleep30;
        ToolStripMenuItem mnuSleep60;
        ToolStripMenuItem mnuSleep120;
        ToolStripSeparator toolStripSeparator4;
        ToolStripMenuItem mnuSleepWake;
        ToolStripMenuItem mnuShutdownProgram;
        /// <summary>
        /// Interval 600000 ms, so ticks come ten minutes apart once enabled.
        /// </summary>
        System.Windows.Forms.Timer timerPollHardDrives;
        TabControl tabHost;
        TabPage tabGeneralInfo;
        Panel plGeneral;
        swListViewWarnings lstProgramWarnings;
        ImageList imageListWarnings;
        /// <summary>
        /// A borderless multiline TextBox rather than a Label, so its text can be selected and
        /// copied.
        /// </summary>
        TextBox lblMaintenance;
        TextBox txtWindowsError;
        swHeader hdrVolumesPartitions;
        swHeader hdrVolumeFreeSpace;
        swHeader swHeader7;
        swHeader swHeader6;
        Label lblWindowsStatus;
        TextBox txtSmartInfo;
        swHeader swHeader4;
        PictureBox pbWindowsStatus;
        swHeader swHeader3;
        swHeader swHeader2;
        Label lblCurrentSmartStatus;
        swHeader swHeader1;
        Button btnCopySmartGeneral;
        TextBox txtHardDriveInfo;
        PictureBox pbCurrentSmartStatus;
        swPieGraph pgPartitions;
        swPieGraph pgVolumes;
        TabPage tabDeviceIdentity;
        Label lblDeviceUnavailableDescription;
        Button btnCopyDeviceIdentity;
        TreeView tvDeviceIdentity;
        ImageList imageDevice;
        DataGridView grdDeviceIdentity;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        ContextMenuStrip ctxDeviceIdentityUnfiltered;
        ToolStripMenuItem mnuDeviceUnfilteredCopy;
        ToolStripMenuItem mnuDeviceUnfilteredCopyAll;
        swHeader hdrDisplayMoreInformation2;
        swHeader lblDeviceIdentityUnavailable;
        TabPage tabSmartInfo;
        Label lblSmartUnavailableDescription;
        DataGridView grdSMART;
        DataGridViewTextBoxColumn Attribute;
        DataGridViewTextBoxColumn CurrentValue;
        DataGridViewTextBoxColumn WorstValue;
        DataGridViewTextBoxColumn RawValue;
        DataGridViewTextBoxColumn ThresholdValue;
        DataGridViewTextBoxColumn Status;
        DataGridViewTextBoxColumn StatusFlags;
        DataGridViewTextBoxColumn OnlineCollection;
        /// <summary>
        /// Hidden column (Visible = false) that is still part of every row, so code can read it
        /// from the row's cells.
        /// </summary>
        DataGridViewTextBoxColumn AttributeID;
        swHeader lblSmartDisabled;
        swHeader lblSmartUnavailable;
        TabPage tabSmartCapabilities;
        Panel plSmartCapabilities;
        Button btnStartOfflineCollection;
        Button btnSelfTestLog;
        /// <summary>
        /// Every capability check box has AutoCheck off, so a user click does not toggle it and
        /// only code sets its state; each carries a numeric string Tag.
        /// </summary>
        CheckBox chkResumableOffline;
        Button btnCopyCapabilities;
        Button btnStartSelfTest;
        Label label2;
        ComboBox cmbSelfTest;
        swHeader swHeader8;
        CheckBox chkShortExtendedSelfTest;
        CheckBox chkAttributeAutoSave;
        CheckBox chkExecuteOffline;
        CheckBox chkErrorLogging;
        CheckBox chkSavesDataPowerMode;
        CheckBox chkSelectiveSelfTest;
        CheckBox chkVendorOffline;
        CheckBox chkConveyanceSelfTest;
        CheckBox chkOfflineRead;
        swHeader swHeader9;
        /// <summary>
        /// Uses the ProgressBar default range of 0 to 100 because no Minimum or Maximum is set.
        /// </summary>
        ProgressBar pbSelfTestProgress;
        Label label4;
        Label lblCurrentSelfTestStatus;
        Label label3;
        Label lblCurrentOfflineStatus;
        Label label1;
        Label lblSmartCapUnavailableDescription;
        swHeader hdrDisplayMoreInformation3;
        swHeader lblSmartCapDisabled;
        swHeader lblSmartCapUnavailable;
        TabPage tabSmartLog;
        ComboBox cmbErrorLogs;
        DataGridView grdPhyLog;
        DataGridViewTextBoxColumn Identifier;
        DataGridViewTextBoxColumn Count;
        ContextMenuStrip ctxPhyLog;
        ToolStripMenuItem mnuCopyPhyLog;
        ToolStripMenuItem mnuCopyPhyLogAll;
        Label lblSmartUnavailableTwoDescription;
        DataGridView grdErrorLog;
        DataGridViewTextBoxColumn ErrorNum;
        DataGridViewTextBoxColumn TimeAfterPowerOn;
        DataGridViewTextBoxColumn State;
        DataGridViewTextBoxColumn Command;
        DataGridViewTextBoxColumn ErrorMeaning;
        /// <summary>
        /// Of the eighteen error-log columns, only ErrorNum through ShowMore start visible; the
        /// eleven columns from ErrorField to ExtendedError3, and ShowLess, begin hidden.
        /// </summary>
        DataGridViewButtonColumn ShowMore;
        DataGridViewTextBoxColumn ErrorField;
        DataGridViewTextBoxColumn StatusField;
        DataGridViewTextBoxColumn DeviceField;
        DataGridViewTextBoxColumn CountField;
        DataGridViewTextBoxColumn LBAFieldOne;
        DataGridViewTextBoxColumn LBAFieldTwo;
        DataGridViewTextBoxColumn LBAFieldThree;
        DataGridViewTextBoxColumn ErrorIndex;
        DataGridViewTextBoxColumn ExtendedError;
        DataGridViewTextBoxColumn ExtendedError2;
        DataGridViewTextBoxColumn ExtendedError3;
        DataGridViewButtonColumn ShowLess;
        swHeader lblSmartDisabledTwo;
        swHeader lblSmartUnavailableTwo;
        TabPage tabTemperature;
        Label lblTemperatureUnavailableDescription;
        Button btnClearTemperature;
        Button btnCopyTemperature;
        swHeader lblTemperatureUnavailable;
        /// <summary>
        /// AutoMaxValue and UseMaxValueY are off, values show one decimal place, and the x axis is
        /// labelled in minutes.
        /// </summary>
        swLineGraph lgTemperature;
        TabPage tabUsage;
        Panel panel1;
        /// <summary>
        /// Unlike the temperature graph, this graph uses MaxValueY, shows whole numbers (Precision
        /// 0) and labels time in seconds.
        /// </summary>
        swLineGraph lgDiskRead;
        Label lblUsageMonitoringDisabledMessage;
        swHeader lblDiskUsageDisabled;
        Button btnClearUsage;
        Label lblEnableDiskUsage;
        Button btnEnableDiskUsage;
        swHeader lblDiskUsageUnavailable;
        swLineGraph lgDiskWrite;
        /// <summary>
        /// Fifteen loading frames; tabHost uses this as its tab image list.
        /// </summary>
        ImageList imageListTab;
        swHeader hrdDiskRead;
        swHeader hdrDiskWrite;
        Button btnCopyDiskUsage;
        LinkLabel lnkEnableDiskUsage;
        ContextMenuStrip ctxHDD;
        ToolStripMenuItem mnuRawWaiting;
        /// <summary>
        /// The raw-view items carry Tags "1" to "8" as strings in menu order, so code reading a Tag
        /// must parse it to get a number.
        /// </summary>
        ToolStripMenuItem mnuRawDeviceID;
        ToolStripMenuItem mnuRawSmartVer;
        ToolStripMenuItem mnuRawSmartStatus;
        ToolStripMenuItem mnuRawSmartAttrib;
        ToolStripMenuItem mnuRawSmartThreshold;
        ToolStripMenuItem mnuRawSmartErrorLog;
        ToolStripMenuItem mnuRawSmartSelfTestLog;
        ToolStripMenuItem mnuRawSataPhyLog;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem mnuAccessMethod;
        ToolStripMenuItem mnuAccessMethodATA;
        ToolStripMenuItem mnuAccessMethodATAPass;
        ToolStripMenuItem mnuAccessMethodSTA;
        ToolStripMenuItem mnuAccessMethodSunplus;
        ToolStripMenuItem mnuAccessMethodAlternate;
        ToolStripMenuItem mnuAccessMethodWMI;
        ToolStripSeparator toolStripSeparator6;
        ToolStripMenuItem mnuAccessMethodAuto;
        ToolStripSeparator toolStripSeparator2;
        ToolStripMenuItem mnuPerformMaintenance;
        ToolStripSeparator toolStripSeparator5;
        ToolStripMenuItem tsViewAlerts;
        ToolStripMenuItem tsResetAlert;
        ContextMenuStrip ctxErrorCommand;
        ToolStripMenuItem mnuViewCommands;
        ToolStripSeparator toolStripSeparator3;
        ToolStripMenuItem mnuCopyErrorLog;
        ToolStripMenuItem mnuCopyErrorLogAll;
        ImageList imageListSmall;
        /// <summary>
        /// Interval 0x36ee80 ms is 3,600,000 ms, one hour between ticks.
        /// </summary>
        System.Windows.Forms.Timer tsTrialExpire;
        ContextMenuStrip ctxDeviceTree;
        ToolStripMenuItem mnuDeviceTreeCopy;
        ToolStripMenuItem mnuDeviceTreeCopyAll;
        /// <summary>
        /// Ticks every 30000 ms, which is 30 seconds.
        /// </summary>
        System.Windows.Forms.Timer tsMaintenance;
        /// <summary>
        /// Interval 0x3e8 ms is 1000 ms, one tick per second, matching the seconds axis of
        /// lgDiskRead and lgDiskWrite.
        /// </summary>
        System.Windows.Forms.Timer tsUsage;
        ToolTip ttCapabilities;
        /// <summary>
        /// Ticks every 30 seconds, the same period as tsMaintenance.
        /// </summary>
        System.Windows.Forms.Timer tsSelfTestRefresher;
        ContextMenuStrip txtSmartData;
        ToolStripMenuItem mnuCopySmartData;
        ToolStripMenuItem mnuCopySmartDataAll;
        Label lblRefreshStopRemainingTime;
        /// <summary>
        /// No Interval is set, so once enabled it runs at the WinForms Timer default of 100 ms.
        /// </summary>
        System.Windows.Forms.Timer tsQueryRefreshing;
        /// <summary>
        /// Fourteen busy frames; imageRefreshingSmall holds the same fourteen keys.
        /// </summary>
        ImageList imageRefreshing;
        ImageList imageRefreshingSmall;
        /// <summary>
        /// This and pbRefreshing sit almost on the same spot at the top right of grpDrives, and
        /// both start hidden.
        /// </summary>
        PictureBox pbRefeshStopped;
        PictureBox pbRefreshing;
        PictureBox pbSendingMail;
        GroupBox grpDrives;
        /// <summary>
        /// MultiSelect off allows at most one selected drive for lstHDD_SelectedIndexChanged, and
        /// HideSelection off keeps the highlight when focus moves to the tabs.
        /// </summary>
        swListView lstHDD;
        GroupBox grpCurrentDrive;

        /// <summary>
        /// Must run before the form is used, since every field above stays null until it does. It
        /// first constructs every object and registers the image lists, timers, tray icon, context
        /// menus and tooltip with this.components. It then suspends layout and calls BeginInit on
        /// grids and picture boxes, so property changes are not measured while half built. Finally
        /// it sets properties per control and resumes layout from the inner containers out to the
        /// form.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHDD));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle36 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle37 = new DataGridViewCellStyle();
            this.menuStrip = new MenuStrip();
            this.mnuFileRoot = new ToolStripMenuItem();
            this.mnuRefreshMain = new ToolStripMenuItem();
            this.mnuSleepMain = new ToolStripMenuItem();
            this.mnuSleepMain15 = new ToolStripMenuItem();
            this.mnuSleepMain30 = new ToolStripMenuItem();
            this.mnuSleepMain60 = new ToolStripMenuItem();
            this.mnuSleepMain120 = new ToolStripMenuItem();
            this.mnuSleepMainWake = new ToolStripMenuItem();
            this.mnuShutdown = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.mnuOptions = new ToolStripMenuItem();
            this.mnuAboutRoot = new ToolStripMenuItem();
            this.mnuCheckVersion = new ToolStripMenuItem();
            this.mnuHelp = new ToolStripMenuItem();
            this.mnuAbout = new ToolStripMenuItem();
            this.txtHDDInfo = new TextBox();
            this.imageList = new ImageList(this.components);
            this.notifyIcon = new NotifyIcon(this.components);
            this.ctxIconClick = new ContextMenuStrip(this.components);
            this.mnuOpenProgram = new ToolStripMenuItem();
            this.mnuRefresh = new ToolStripMenuItem();
            this.mnuSleep = new ToolStripMenuItem();
            this.mnuSleep15 = new ToolStripMenuItem();
            this.mnuSleep30 = new ToolStripMenuItem();
            this.mnuSleep60 = new ToolStripMenuItem();
            this.mnuSleep120 = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.mnuSleepWake = new ToolStripMenuItem();
            this.mnuShutdownProgram = new ToolStripMenuItem();
            this.timerPollHardDrives = new System.Windows.Forms.Timer(this.components);
            this.tabHost = new TabControl();
            this.tabGeneralInfo = new TabPage();
            this.plGeneral = new Panel();
            this.lstProgramWarnings = new swListViewWarnings();
            this.imageListWarnings = new ImageList(this.components);
            this.lblMaintenance = new TextBox();
            this.txtWindowsError = new TextBox();
            this.hdrVolumesPartitions = new swHeader();
            this.hdrVolumeFreeSpace = new swHeader();
            this.swHeader7 = new swHeader();
            this.swHeader6 = new swHeader();
            this.lblWindowsStatus = new Label();
            this.txtSmartInfo = new TextBox();
            this.swHeader4 = new swHeader();
            this.pbWindowsStatus = new PictureBox();
            this.swHeader3 = new swHeader();
            this.swHeader2 = new swHeader();
            this.lblCurrentSmartStatus = new Label();
            this.swHeader1 = new swHeader();
            this.btnCopySmartGeneral = new Button();
            this.txtHardDriveInfo = new TextBox();
            this.pbCurrentSmartStatus = new PictureBox();
            this.pgPartitions = new swPieGraph();
            this.pgVolumes = new swPieGraph();
            this.tabDeviceIdentity = new TabPage();
            this.lblDeviceUnavailableDescription = new Label();
            this.btnCopyDeviceIdentity = new Button();
            this.tvDeviceIdentity = new TreeView();
            this.imageDevice = new ImageList(this.components);
            this.grdDeviceIdentity = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.ctxDeviceIdentityUnfiltered = new ContextMenuStrip(this.components);
            this.mnuDeviceUnfilteredCopy = new ToolStripMenuItem();
            this.mnuDeviceUnfilteredCopyAll = new ToolStripMenuItem();
            this.hdrDisplayMoreInformation2 = new swHeader();
            this.lblDeviceIdentityUnavailable = new swHeader();
            this.tabSmartInfo = new TabPage();
            this.lblSmartUnavailableDescription = new Label();
            this.grdSMART = new DataGridView();
            this.Attribute = new DataGridViewTextBoxColumn();
            this.CurrentValue = new DataGridViewTextBoxColumn();
            this.WorstValue = new DataGridViewTextBoxColumn();
            this.RawValue = new DataGridViewTextBoxColumn();
            this.ThresholdValue = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.StatusFlags = new DataGridViewTextBoxColumn();
            this.OnlineCollection = new DataGridViewTextBoxColumn();
            this.AttributeID = new DataGridViewTextBoxColumn();
            this.lblSmartDisabled = new swHeader();
            this.lblSmartUnavailable = new swHeader();
            this.tabSmartCapabilities = new TabPage();
            this.plSmartCapabilities = new Panel();
            this.btnStartOfflineCollection = new Button();
            this.btnSelfTestLog = new Button();
            this.chkResumableOffline = new CheckBox();
            this.btnCopyCapabilities = new Button();
            this.btnStartSelfTest = new Button();
            this.label2 = new Label();
            this.cmbSelfTest = new ComboBox();
            this.swHeader8 = new swHeader();
            this.chkShortExtendedSelfTest = new CheckBox();
            this.chkAttributeAutoSave = new CheckBox();
            this.chkExecuteOffline = new CheckBox();
            this.chkErrorLogging = new CheckBox();
            this.chkSavesDataPowerMode = new CheckBox();
            this.chkSelectiveSelfTest = new CheckBox();
            this.chkVendorOffline = new CheckBox();
            this.chkConveyanceSelfTest = new CheckBox();
            this.chkOfflineRead = new CheckBox();
            this.swHeader9 = new swHeader();
            this.pbSelfTestProgress = new ProgressBar();
            this.label4 = new Label();
            this.lblCurrentSelfTestStatus = new Label();
            this.label3 = new Label();
            this.lblCurrentOfflineStatus = new Label();
            this.label1 = new Label();
            this.lblSmartCapUnavailableDescription = new Label();
            this.hdrDisplayMoreInformation3 = new swHeader();
            this.lblSmartCapDisabled = new swHeader();
            this.lblSmartCapUnavailable = new swHeader();
            this.tabSmartLog = new TabPage();
            this.cmbErrorLogs = new ComboBox();
            this.grdPhyLog = new DataGridView();
            this.Identifier = new DataGridViewTextBoxColumn();
            this.Count = new DataGridViewTextBoxColumn();
            this.ctxPhyLog = new ContextMenuStrip(this.components);
            this.mnuCopyPhyLog = new ToolStripMenuItem();
            this.mnuCopyPhyLogAll = new ToolStripMenuItem();
            this.lblSmartUnavailableTwoDescription = new Label();
            this.grdErrorLog = new DataGridView();
            this.ErrorNum = new DataGridViewTextBoxColumn();
            this.TimeAfterPowerOn = new DataGridViewTextBoxColumn();
            this.State = new DataGridViewTextBoxColumn();
            this.Command = new DataGridViewTextBoxColumn();
            this.ErrorMeaning = new DataGridViewTextBoxColumn();
            this.ShowMore = new DataGridViewButtonColumn();
            this.ErrorField = new DataGridViewTextBoxColumn();
            this.StatusField = new DataGridViewTextBoxColumn();
            this.DeviceField = new DataGridViewTextBoxColumn();
            this.CountField = new DataGridViewTextBoxColumn();
            this.LBAFieldOne = new DataGridViewTextBoxColumn();
            this.LBAFieldTwo = new DataGridViewTextBoxColumn();
            this.LBAFieldThree = new DataGridViewTextBoxColumn();
            this.ErrorIndex = new DataGridViewTextBoxColumn();
            this.ExtendedError = new DataGridViewTextBoxColumn();
            this.ExtendedError2 = new DataGridViewTextBoxColumn();
            this.ExtendedError3 = new DataGridViewTextBoxColumn();
            this.ShowLess = new DataGridViewButtonColumn();
            this.lblSmartDisabledTwo = new swHeader();
            this.lblSmartUnavailableTwo = new swHeader();
            this.tabTemperature = new TabPage();
            this.lblTemperatureUnavailableDescription = new Label();
            this.btnClearTemperature = new Button();
            this.btnCopyTemperature = new Button();
            this.lblTemperatureUnavailable = new swHeader();
            this.lgTemperature = new swLineGraph();
            this.tabUsage = new TabPage();
            this.panel1 = new Panel();
            this.lnkEnableDiskUsage = new LinkLabel();
            this.btnCopyDiskUsage = new Button();
            this.hdrDiskWrite = new swHeader();
            this.hrdDiskRead = new swHeader();
            this.lgDiskRead = new swLineGraph();
            this.lblUsageMonitoringDisabledMessage = new Label();
            this.lblDiskUsageDisabled = new swHeader();
            this.btnClearUsage = new Button();
            this.lblEnableDiskUsage = new Label();
            this.btnEnableDiskUsage = new Button();
            this.lblDiskUsageUnavailable = new swHeader();
            this.lgDiskWrite = new swLineGraph();
            this.imageListTab = new ImageList(this.components);
            this.ctxHDD = new ContextMenuStrip(this.components);
            this.mnuRawWaiting = new ToolStripMenuItem();
            this.mnuRawDeviceID = new ToolStripMenuItem();
            this.mnuRawSmartVer = new ToolStripMenuItem();
            this.mnuRawSmartStatus = new ToolStripMenuItem();
            this.mnuRawSmartAttrib = new ToolStripMenuItem();
            this.mnuRawSmartThreshold = new ToolStripMenuItem();
            this.mnuRawSmartErrorLog = new ToolStripMenuItem();
            this.mnuRawSmartSelfTestLog = new ToolStripMenuItem();
            this.mnuRawSataPhyLog = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuAccessMethod = new ToolStripMenuItem();
            this.mnuAccessMethodATA = new ToolStripMenuItem();
            this.mnuAccessMethodATAPass = new ToolStripMenuItem();
            this.mnuAccessMethodSTA = new ToolStripMenuItem();
            this.mnuAccessMethodSunplus = new ToolStripMenuItem();
            this.mnuAccessMethodAlternate = new ToolStripMenuItem();
            this.mnuAccessMethodWMI = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.mnuAccessMethodAuto = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mnuPerformMaintenance = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.tsViewAlerts = new ToolStripMenuItem();
            this.tsResetAlert = new ToolStripMenuItem();
            this.ctxErrorCommand = new ContextMenuStrip(this.components);
            this.mnuViewCommands = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.mnuCopyErrorLog = new ToolStripMenuItem();
            this.mnuCopyErrorLogAll = new ToolStripMenuItem();
            this.imageListSmall = new ImageList(this.components);
            this.tsTrialExpire = new System.Windows.Forms.Timer(this.components);
            this.ctxDeviceTree = new ContextMenuStrip(this.components);
            this.mnuDeviceTreeCopy = new ToolStripMenuItem();
            this.mnuDeviceTreeCopyAll = new ToolStripMenuItem();
            this.tsMaintenance = new System.Windows.Forms.Timer(this.components);
            this.tsUsage = new System.Windows.Forms.Timer(this.components);
            this.ttCapabilities = new ToolTip(this.components);
            this.tsSelfTestRefresher = new System.Windows.Forms.Timer(this.components);
            this.txtSmartData = new ContextMenuStrip(this.components);
            this.mnuCopySmartData = new ToolStripMenuItem();
            this.mnuCopySmartDataAll = new ToolStripMenuItem();
            this.lblRefreshStopRemainingTime = new Label();
            this.tsQueryRefreshing = new System.Windows.Forms.Timer(this.components);
            this.imageRefreshing = new ImageList(this.components);
            this.imageRefreshingSmall = new ImageList(this.components);
            this.pbRefeshStopped = new PictureBox();
            this.pbRefreshing = new PictureBox();
            this.pbSendingMail = new PictureBox();
            this.grpDrives = new GroupBox();
            this.lstHDD = new swListView();
            this.grpCurrentDrive = new GroupBox();
            this.menuStrip.SuspendLayout();
            this.ctxIconClick.SuspendLayout();
            this.tabHost.SuspendLayout();
            this.tabGeneralInfo.SuspendLayout();
            this.plGeneral.SuspendLayout();
            ((ISupportInitialize)(this.pbWindowsStatus)).BeginInit();
            ((ISupportInitialize)(this.pbCurrentSmartStatus)).BeginInit();
            this.tabDeviceIdentity.SuspendLayout();
            ((ISupportInitialize)(this.grdDeviceIdentity)).BeginInit();
            this.ctxDeviceIdentityUnfiltered.SuspendLayout();
            this.tabSmartInfo.SuspendLayout();
            ((ISupportInitialize)(this.grdSMART)).BeginInit();
            this.tabSmartCapabilities.SuspendLayout();
            this.plSmartCapabilities.SuspendLayout();
            this.tabSmartLog.SuspendLayout();
            ((ISupportInitialize)(this.grdPhyLog)).BeginInit();
            this.ctxPhyLog.SuspendLayout();
            ((ISupportInitialize)(this.grdErrorLog)).BeginInit();
            this.tabTemperature.SuspendLayout();
            this.tabUsage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ctxHDD.SuspendLayout();
            this.ctxErrorCommand.SuspendLayout();
            this.ctxDeviceTree.SuspendLayout();
            this.txtSmartData.SuspendLayout();
            ((ISupportInitialize)(this.pbRefeshStopped)).BeginInit();
            ((ISupportInitialize)(this.pbRefreshing)).BeginInit();
            ((ISupportInitialize)(this.pbSendingMail)).BeginInit();
            this.grpDrives.SuspendLayout();
            this.grpCurrentDrive.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.menuStrip.BackgroundImage = menu_bar_background_1px_new;
            ToolStripItemCollection items = menuStrip.Items;
            ToolStripItem[] toolStripItems = { this.mnuFileRoot, this.mnuOptions, this.mnuAboutRoot };
            items.AddRange(toolStripItems);
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(532, 24);
            this.menuStrip.TabIndex = 1;
            // 
            // mnuFileRoot
            // 
            this.mnuFileRoot.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            ToolStripItemCollection dropDownItems = mnuFileRoot.DropDownItems;
            ToolStripItem[] items2 = { this.mnuRefreshMain, this.mnuSleepMain, this.mnuShutdown, this.mnuExit };
            dropDownItems.AddRange(items2);
            this.mnuFileRoot.ForeColor = Color.White;
            this.mnuFileRoot.Name = "mnuFileRoot";
            this.mnuFileRoot.Size = new Size(37, 20);
            this.mnuFileRoot.Text = "File";
            // 
            // mnuRefreshMain
            // 
            this.mnuRefreshMain.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuRefreshMain.ForeColor = Color.White;
            this.mnuRefreshMain.Name = "mnuRefreshMain";
            this.mnuRefreshMain.Size = new Size(177, 22);
            this.mnuRefreshMain.Text = "Refresh";
            // 
            // mnuSleepMain
            // 
            this.mnuSleepMain.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            ToolStripItemCollection items28 = mnuSleepMain.DropDownItems;
            ToolStripItem[] toolStripItemArray = { this.mnuSleepMain15, this.mnuSleepMain30, this.mnuSleepMain60, this.mnuSleepMain120, this.mnuSleepMainWake };
            items28.AddRange(toolStripItemArray);
            this.mnuSleepMain.ForeColor = Color.White;
            this.mnuSleepMain.Name = "mnuSleepMain";
            this.mnuSleepMain.Size = new Size(177, 22);
            this.mnuSleepMain.Text = "Sleep";
            // 
            // mnuSleepMain15
            // 
            this.mnuSleepMain15.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuSleepMain15.ForeColor = Color.White;
            this.mnuSleepMain15.Name = "mnuSleepMain15";
            this.mnuSleepMain15.Size = new Size(132, 22);
            this.mnuSleepMain15.Text = "15 Minutes";
            // 
            // mnuSleepMain30
            // 
            this.mnuSleepMain30.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuSleepMain30.ForeColor = Color.White;
            this.mnuSleepMain30.Name = "mnuSleepMain30";
            this.mnuSleepMain30.Size = new Size(132, 22);
            this.mnuSleepMain30.Text = "30 Minutes";
            // 
            // mnuSleepMain60
            // 
            this.mnuSleepMain60.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuSleepMain60.ForeColor = Color.White;
            this.mnuSleepMain60.Name = "mnuSleepMain60";
            this.mnuSleepMain60.Size = new Size(132, 22);
            this.mnuSleepMain60.Text = "1 Hour";
            // 
            // mnuSleepMain120
            // 
            this.mnuSleepMain120.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuSleepMain120.ForeColor = Color.White;
            this.mnuSleepMain120.Name = "mnuSleepMain120";
            this.mnuSleepMain120.Size = new Size(132, 22);
            this.mnuSleepMain120.Text = "2 Hours";
            // 
            // mnuSleepMainWake
            // 
            this.mnuSleepMainWake.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuSleepMainWake.ForeColor = Color.White;
            this.mnuSleepMainWake.Name = "mnuSleepMainWake";
            this.mnuSleepMainWake.Size = new Size(132, 22);
            this.mnuSleepMainWake.Text = "Wake";
            // 
            // mnuShutdown
            // 
            this.mnuShutdown.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuShutdown.ForeColor = Color.White;
            this.mnuShutdown.Name = "mnuShutdown";
            this.mnuShutdown.Size = new Size(177, 22);
            this.mnuShutdown.Text = "Shutdown Program";
            this.mnuShutdown.Click += new EventHandler(this.mnuShutdown_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuExit.ForeColor = Color.White;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new Size(177, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.ForeColor = Color.White;
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new Size(61, 20);
            this.mnuOptions.Text = "Options";
            this.mnuOptions.Click += new EventHandler(this.mnuOptions_Click);
            // 
            // mnuAboutRoot
            // 
            ToolStripItemCollection items29 = mnuAboutRoot.DropDownItems;
            ToolStripItem[] toolStripItemArray2 = { this.mnuCheckVersion, this.mnuHelp, this.mnuAbout };
            items29.AddRange(toolStripItemArray2);
            this.mnuAboutRoot.ForeColor = Color.White;
            this.mnuAboutRoot.Name = "mnuAboutRoot";
            this.mnuAboutRoot.Size = new Size(52, 20);
            this.mnuAboutRoot.Text = "About";
            // 
            // mnuCheckVersion
            // 
            this.mnuCheckVersion.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuCheckVersion.ForeColor = Color.White;
            this.mnuCheckVersion.Name = "mnuCheckVersion";
            this.mnuCheckVersion.Size = new Size(149, 22);
            this.mnuCheckVersion.Text = "Check Version";
            this.mnuCheckVersion.Click += new EventHandler(this.mnuCheckVersion_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuHelp.ForeColor = Color.White;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new Size(149, 22);
            this.mnuHelp.Text = "Help";
            this.mnuHelp.Click += new EventHandler(this.mnuHelp_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.mnuAbout.ForeColor = Color.White;
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new Size(149, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new EventHandler(this.mnuAbout_Click);
            // 
            // txtHDDInfo
            // 
            this.txtHDDInfo.Location = new Point(6, 0x11);
            this.txtHDDInfo.Multiline = true;
            this.txtHDDInfo.Name = "txtHDDInfo";
            this.txtHDDInfo.ScrollBars = ScrollBars.Vertical;
            this.txtHDDInfo.Size = new Size(0xd9, 0x6a);
            this.txtHDDInfo.TabIndex = 2;
            this.txtHDDInfo.Visible = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(0)))), ((int)(((byte)(184)))));
            this.imageList.Images.SetKeyName(0, "hdd_new.png");
            this.imageList.Images.SetKeyName(1, "hdd_new_green.png");
            this.imageList.Images.SetKeyName(2, "hdd_new_orange.png");
            this.imageList.Images.SetKeyName(3, "hdd_new_red.png");
            this.imageList.Images.SetKeyName(4, "hdd_new_black.png");
            this.imageList.Images.SetKeyName(5, "hdd_new_low.png");
            this.imageList.Images.SetKeyName(6, "hdd_new_refresh_stopped.png");
            this.imageList.Images.SetKeyName(7, "hdd_new_orange_increase.png");
            this.imageList.Images.SetKeyName(8, "hdd_new_red_increase.png");
            this.imageList.Images.SetKeyName(9, "hdd_new_black_increase.png");
            this.imageList.Images.SetKeyName(10, "hdd_new_purple.png");
            this.imageList.Images.SetKeyName(11, "hdd_new_purple_increase.png");
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipText = "HDD Monitor";
            this.notifyIcon.ContextMenuStrip = this.ctxIconClick;
            this.notifyIcon.Text = PROGRAM_NAME;
            this.notifyIcon.Visible = true;
            // 
            // ctxIconClick
            // 
            ToolStripItemCollection items30 = ctxIconClick.Items;
            ToolStripItem[] toolStripItemArray3 = { this.mnuOpenProgram, this.mnuRefresh, this.mnuSleep, this.mnuShutdownProgram };
            items30.AddRange(toolStripItemArray3);
            this.ctxIconClick.Name = "ctxIconClick";
            this.ctxIconClick.Size = new Size(129, 92);
            // 
            // mnuOpenProgram
            // 
            this.mnuOpenProgram.Name = "mnuOpenProgram";
            this.mnuOpenProgram.Size = new Size(128, 22);
            this.mnuOpenProgram.Text = "Open";
            this.mnuOpenProgram.Click += new EventHandler(this.mnuOpenProgram_Click);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Size = new Size(128, 22);
            this.mnuRefresh.Text = "Refresh";
            // 
            // mnuSleep
            // 
            ToolStripItemCollection items31 = mnuSleep.DropDownItems;
            ToolStripItem[] toolStripItemArray4 = { this.mnuSleep15, this.mnuSleep30, this.mnuSleep60, this.mnuSleep120, this.toolStripSeparator4, this.mnuSleepWake };
            items31.AddRange(toolStripItemArray4);
            this.mnuSleep.Name = "mnuSleep";
            this.mnuSleep.Size = new Size(128, 22);
            this.mnuSleep.Text = "Sleep";
            // 
            // mnuSleep15
            // 
            this.mnuSleep15.Name = "mnuSleep15";
            this.mnuSleep15.Size = new Size(132, 22);
            this.mnuSleep15.Text = "15 Minutes";
            this.mnuSleep15.Click += new EventHandler(this.mnuSleep15_Click);
            // 
            // mnuSleep30
            // 
            this.mnuSleep30.Name = "mnuSleep30";
            this.mnuSleep30.Size = new Size(132, 22);
            this.mnuSleep30.Text = "30 Minutes";
            this.mnuSleep30.Click += new EventHandler(this.mnuSleep30_Click);
            // 
            // mnuSleep60
            // 
            this.mnuSleep60.Name = "mnuSleep60";
            this.mnuSleep60.Size = new Size(132, 22);
            this.mnuSleep60.Text = "1 Hour";
            this.mnuSleep60.Click += new EventHandler(this.mnuSleep60_Click);
            // 
            // mnuSleep120
            // 
            this.mnuSleep120.Name = "mnuSleep120";
            this.mnuSleep120.Size = new Size(132, 22);
            this.mnuSleep120.Text = "2 Hours";
            this.mnuSleep120.Click += new EventHandler(this.mnuSleep120_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(129, 6);
            // 
            // mnuSleepWake
            // 
            this.mnuSleepWake.Name = "mnuSleepWake";
            this.mnuSleepWake.Size = new Size(132, 22);
            this.mnuSleepWake.Text = "Wake";
            this.mnuSleepWake.Click += new EventHandler(this.mnuSleepWake_Click);
            // 
            // mnuShutdownProgram
            // 
            this.mnuShutdownProgram.Name = "mnuShutdownProgram";
            this.mnuShutdownProgram.Size = new Size(128, 22);
            this.mnuShutdownProgram.Text = "Shutdown";
            this.mnuShutdownProgram.Click += new EventHandler(this.mnuShutdownProgram_Click);
            // 
            // timerPollHardDrives
            // 
            this.timerPollHardDrives.Interval = 600000;
            this.timerPollHardDrives.Tick += new EventHandler(this.timerPollHardDrives_Tick);
            // 
            // tabHost
            // 
            this.tabHost.Controls.Add(this.tabGeneralInfo);
            this.tabHost.Controls.Add(this.tabDeviceIdentity);
            this.tabHost.Controls.Add(this.tabSmartInfo);
            this.tabHost.Controls.Add(this.tabSmartCapabilities);
            this.tabHost.Controls.Add(this.tabSmartLog);
            this.tabHost.Controls.Add(this.tabTemperature);
            this.tabHost.Controls.Add(this.tabUsage);
            this.tabHost.Dock = DockStyle.Fill;
            this.tabHost.ImageList = this.imageListTab;
            this.tabHost.Location = new Point(6, 0x10);
            this.tabHost.Name = "tabHost";
            this.tabHost.SelectedIndex = 0;
            this.tabHost.Size = new Size(0x1f9, 0x79);
            this.tabHost.TabIndex = 4;
            // 
            // tabGeneralInfo
            // 
            this.tabGeneralInfo.AutoScroll = true;
            this.tabGeneralInfo.BackColor = Color.White;
            this.tabGeneralInfo.Controls.Add(this.plGeneral);
            this.tabGeneralInfo.Controls.Add(this.txtHDDInfo);
            this.tabGeneralInfo.ForeColor = Color.Black;
            this.tabGeneralInfo.Location = new Point(4, 0x16);
            this.tabGeneralInfo.Margin = new Padding(0);
            this.tabGeneralInfo.Name = "tabGeneralInfo";
            this.tabGeneralInfo.Size = new Size(0x1f1, 0x5f);
            this.tabGeneralInfo.TabIndex = 0;
            this.tabGeneralInfo.Text = "General";
            // 
            // plGeneral
            // 
            this.plGeneral.AutoScroll = true;
            this.plGeneral.BackColor = Color.White;
            this.plGeneral.BackgroundImageLayout = ImageLayout.Stretch;
            this.plGeneral.Controls.Add(this.lstProgramWarnings);
            this.plGeneral.Controls.Add(this.lblMaintenance);
            this.plGeneral.Controls.Add(this.txtWindowsError);
            this.plGeneral.Controls.Add(this.hdrVolumesPartitions);
            this.plGeneral.Controls.Add(this.hdrVolumeFreeSpace);
            this.plGeneral.Controls.Add(this.swHeader7);
            this.plGeneral.Controls.Add(this.swHeader6);
            this.plGeneral.Controls.Add(this.lblWindowsStatus);
            this.plGeneral.Controls.Add(this.txtSmartInfo);
            this.plGeneral.Controls.Add(this.swHeader4);
            this.plGeneral.Controls.Add(this.pbWindowsStatus);
            this.plGeneral.Controls.Add(this.swHeader3);
            this.plGeneral.Controls.Add(this.swHeader2);
            this.plGeneral.Controls.Add(this.lblCurrentSmartStatus);
            this.plGeneral.Controls.Add(this.swHeader1);
            this.plGeneral.Controls.Add(this.btnCopySmartGeneral);
            this.plGeneral.Controls.Add(this.txtHardDriveInfo);
            this.plGeneral.Controls.Add(this.pbCurrentSmartStatus);
            this.plGeneral.Controls.Add(this.pgPartitions);
            this.plGeneral.Controls.Add(this.pgVolumes);
            this.plGeneral.Dock = DockStyle.Fill;
            this.plGeneral.Location = new Point(0, 0);
            this.plGeneral.Margin = new Padding(0);
            this.plGeneral.Name = "plGeneral";
            this.plGeneral.Size = new Size(480, 123);
            this.plGeneral.TabIndex = 3;
            // 
            // lstProgramWarnings
            // 
            this.lstProgramWarnings.BackColor = Color.White;
            this.lstProgramWarnings.BorderStyle = BorderStyle.None;
            this.lstProgramWarnings.ForeColor = Color.Black;
            this.lstProgramWarnings.LargeImageList = this.imageListWarnings;
            this.lstProgramWarnings.Location = new Point(-4, 0xcd);
            this.lstProgramWarnings.MultiSelect = false;
            this.lstProgramWarnings.Name = "lstProgramWarnings";
            this.lstProgramWarnings.Size = new Size(0x253, 0x68);
            this.lstProgramWarnings.TabIndex = 0x2b;
            this.lstProgramWarnings.UseCompatibleStateImageBehavior = false;
            // 
            // imageListWarnings
            // 
            this.imageListWarnings.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListWarnings.ImageStream")));
            this.imageListWarnings.TransparentColor = Color.Transparent;
            this.imageListWarnings.Images.SetKeyName(0, "Free_Space_Warning_64.png");
            this.imageListWarnings.Images.SetKeyName(1, "temperature_64.png");
            this.imageListWarnings.Images.SetKeyName(2, "reallocated_sector_64.png");
            this.imageListWarnings.Images.SetKeyName(3, "uncorrectable_sector_64.png");
            this.imageListWarnings.Images.SetKeyName(4, "status_ok_64.png");
            this.imageListWarnings.Images.SetKeyName(5, "status_bad_64.png");
            this.imageListWarnings.Images.SetKeyName(6, "status_degraded_64.png");
            this.imageListWarnings.Images.SetKeyName(7, "status_unknown_64.png");
            this.imageListWarnings.Images.SetKeyName(8, "custom_attribute_64.png");
            this.imageListWarnings.Images.SetKeyName(9, "warning_increase_64.png");
            this.imageListWarnings.Images.SetKeyName(10, "warning_increase_64_left_align.png");
            // 
            // lblMaintenance
            // 
            this.lblMaintenance.BackColor = Color.White;
            this.lblMaintenance.BorderStyle = BorderStyle.None;
            this.lblMaintenance.ForeColor = Color.Black;
            this.lblMaintenance.Location = new Point(11, 0x1a6);
            this.lblMaintenance.Multiline = true;
            this.lblMaintenance.Name = "lblMaintenance";
            this.lblMaintenance.Size = new Size(0x151, 20);
            this.lblMaintenance.TabIndex = 60;
            // 
            // txtWindowsError
            // 
            this.txtWindowsError.BackColor = Color.White;
            this.txtWindowsError.BorderStyle = BorderStyle.None;
            this.txtWindowsError.ForeColor = Color.Black;
            this.txtWindowsError.Location = new Point(80, 0x156);
            this.txtWindowsError.Multiline = true;
            this.txtWindowsError.Name = "txtWindowsError";
            this.txtWindowsError.ScrollBars = ScrollBars.Horizontal;
            this.txtWindowsError.Size = new Size(0x185, 0x3b);
            this.txtWindowsError.TabIndex = 0x3a;
            // 
            // hdrVolumesPartitions
            // 
            this.hdrVolumesPartitions.BackColor = Color.Transparent;
            this.hdrVolumesPartitions.FillParent = true;
            this.hdrVolumesPartitions.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.hdrVolumesPartitions.ForeColor = Color.Black;
            this.hdrVolumesPartitions.HeaderHeight = 0x10;
            this.hdrVolumesPartitions.HeaderWidth = 30;
            this.hdrVolumesPartitions.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.hdrVolumesPartitions.LineHeight = 2;
            this.hdrVolumesPartitions.Location = new Point(3, 0x528);
            this.hdrVolumesPartitions.Margin = new Padding(4);
            this.hdrVolumesPartitions.Name = "hdrVolumesPartitions";
            this.hdrVolumesPartitions.Size = new Size(0x1bf, 0x15);
            this.hdrVolumesPartitions.TabIndex = 0x39;
            this.hdrVolumesPartitions.Title = "Volumes on Each Partition.";
            this.hdrVolumesPartitions.TitlePadding = new Point(5, -1);
            this.hdrVolumesPartitions.Visible = false;
            // 
            // hdrVolumeFreeSpace
            // 
            this.hdrVolumeFreeSpace.BackColor = Color.Transparent;
            this.hdrVolumeFreeSpace.FillParent = true;
            this.hdrVolumeFreeSpace.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.hdrVolumeFreeSpace.ForeColor = Color.Black;
            this.hdrVolumeFreeSpace.HeaderHeight = 0x10;
            this.hdrVolumeFreeSpace.HeaderWidth = 30;
            this.hdrVolumeFreeSpace.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.hdrVolumeFreeSpace.LineHeight = 2;
            this.hdrVolumeFreeSpace.Location = new Point(3, 0x673);
            this.hdrVolumeFreeSpace.Margin = new Padding(4);
            this.hdrVolumeFreeSpace.Name = "hdrVolumeFreeSpace";
            this.hdrVolumeFreeSpace.Size = new Size(0x1bf, 0x15);
            this.hdrVolumeFreeSpace.TabIndex = 0x37;
            this.hdrVolumeFreeSpace.Title = "Volume Free Space.";
            this.hdrVolumeFreeSpace.TitlePadding = new Point(5, -1);
            // 
            // swHeader7
            // 
            this.swHeader7.BackColor = Color.Transparent;
            this.swHeader7.FillParent = true;
            this.swHeader7.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.swHeader7.ForeColor = Color.Black;
            this.swHeader7.HeaderHeight = 0x10;
            this.swHeader7.HeaderWidth = 30;
            this.swHeader7.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.swHeader7.LineHeight = 2;
            this.swHeader7.Location = new Point(3, 0x3d7);
            this.swHeader7.Margin = new Padding(4);
            this.swHeader7.Name = "swHeader7";
            this.swHeader7.Size = new Size(0x1bf, 0x18);
            this.swHeader7.TabIndex = 0x36;
            this.swHeader7.Title = "Hard Drive Volumes.";
            this.swHeader7.TitlePadding = new Point(5, -1);
            // 
            // swHeader6
            // 
            this.swHeader6.BackColor = Color.Transparent;
            this.swHeader6.FillParent = true;
            this.swHeader6.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.swHeader6.ForeColor = Color.Black;
            this.swHeader6.HeaderHeight = 0x10;
            this.swHeader6.HeaderWidth = 30;
            this.swHeader6.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.swHeader6.LineHeight = 2;
            this.swHeader6.Location = new Point(8, 0x27e);
            this.swHeader6.Margin = new Padding(4);
            this.swHeader6.Name = "swHeader6";
            this.swHeader6.Size = new Size(0x1ba, 0x20);
            this.swHeader6.TabIndex = 0x35;
            this.swHeader6.Title = "Hard Drive Partitions.";
            this.swHeader6.TitlePadding = new Point(5, -1);
            // 
            // lblWindowsStatus
            // 
            this.lblWindowsStatus.BackColor = Color.Transparent;
            this.lblWindowsStatus.ForeColor = Color.Black;
            this.lblWindowsStatus.Location = new Point(1, 0x189);
            this.lblWindowsStatus.Name = "lblWindowsStatus";
            this.lblWindowsStatus.Size = new Size(0x4c, 20);
            this.lblWindowsStatus.TabIndex = 0x33;
            this.lblWindowsStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtSmartInfo
            // 
            this.txtSmartInfo.BackColor = Color.White;
            this.txtSmartInfo.BorderStyle = BorderStyle.None;
            this.txtSmartInfo.ForeColor = Color.Black;
            this.txtSmartInfo.Location = new Point(11, 0x74);
            this.txtSmartInfo.Multiline = true;
            this.txtSmartInfo.Name = "txtSmartInfo";
            this.txtSmartInfo.Size = new Size(0x1d9, 60);
            this.txtSmartInfo.TabIndex = 0x31;
            // 
            // swHeader4
            // 
            this.swHeader4.BackColor = Color.Transparent;
            this.swHeader4.FillParent = true;
            this.swHeader4.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.swHeader4.ForeColor = Color.Black;
            this.swHeader4.HeaderHeight = 0x10;
            this.swHeader4.HeaderWidth = 30;
            this.swHeader4.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.swHeader4.LineHeight = 2;
            this.swHeader4.Location = new Point(7, 0x1ca);
            this.swHeader4.Margin = new Padding(5, 4, 5, 4);
            this.swHeader4.Name = "swHeader4";
            this.swHeader4.Size = new Size(0x1bb, 0x17);
            this.swHeader4.TabIndex = 0x2e;
            this.swHeader4.Title = "Hard Drive Information.";
            this.swHeader4.TitlePadding = new Point(5, -1);
            // 
            // pbWindowsStatus
            // 
            this.pbWindowsStatus.BackColor = Color.Transparent;
            this.pbWindowsStatus.Location = new Point(11, 0x14f);
            this.pbWindowsStatus.Name = "pbWindowsStatus";
            this.pbWindowsStatus.Size = new Size(0x36, 0x36);
            this.pbWindowsStatus.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbWindowsStatus.TabIndex = 0x2d;
            this.pbWindowsStatus.TabStop = false;
            // 
            // swHeader3
            // 
            this.swHeader3.BackColor = Color.Transparent;
            this.swHeader3.FillParent = true;
            this.swHeader3.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.swHeader3.ForeColor = Color.Black;
            this.swHeader3.HeaderHeight = 0x10;
            this.swHeader3.HeaderWidth = 30;
            this.swHeader3.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.swHeader3.LineHeight = 2;
            this.swHeader3.Location = new Point(7, 0x128);
            this.swHeader3.Margin = new Padding(4);
            this.swHeader3.Name = "swHeader3";
            this.swHeader3.Size = new Size(0x1bb, 0x20);
            this.swHeader3.TabIndex = 0x2c;
            this.swHeader3.Title = "Windows Status.";
            this.swHeader3.TitlePadding = new Point(5, -1);
            // 
            // swHeader2
            // 
            this.swHeader2.BackColor = Color.Transparent;
            this.swHeader2.FillParent = true;
            this.swHeader2.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.swHeader2.ForeColor = Color.Black;
            this.swHeader2.HeaderHeight = 0x10;
            this.swHeader2.HeaderWidth = 30;
            this.swHeader2.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.swHeader2.LineHeight = 2;
            this.swHeader2.Location = new Point(7, 0xa6);
            this.swHeader2.Margin = new Padding(4);
            this.swHeader2.Name = "swHeader2";
            this.swHeader2.Size = new Size(0x1bb, 0x20);
            this.swHeader2.TabIndex = 0x2a;
            this.swHeader2.Title = "Program Warnings.";
            this.swHeader2.TitlePadding = new Point(5, -1);
            // 
            // lblCurrentSmartStatus
            // 
            this.lblCurrentSmartStatus.BackColor = Color.Transparent;
            this.lblCurrentSmartStatus.ForeColor = Color.Black;
            this.lblCurrentSmartStatus.Location = new Point(0, 0x58);
            this.lblCurrentSmartStatus.Name = "lblCurrentSmartStatus";
            this.lblCurrentSmartStatus.Size = new Size(0x65, 20);
            this.lblCurrentSmartStatus.TabIndex = 0x29;
            this.lblCurrentSmartStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // swHeader1
            // 
            this.swHeader1.BackColor = Color.Transparent;
            this.swHeader1.FillParent = true;
            this.swHeader1.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.swHeader1.ForeColor = Color.Black;
            this.swHeader1.HeaderHeight = 0x10;
            this.swHeader1.HeaderWidth = 30;
            this.swHeader1.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.swHeader1.LineHeight = 2;
            this.swHeader1.Location = new Point(7, 6);
            this.swHeader1.Margin = new Padding(4);
            this.swHeader1.Name = "swHeader1";
            this.swHeader1.Size = new Size(0x1bb, 30);
            this.swHeader1.TabIndex = 0x27;
            this.swHeader1.Title = "S.M.A.R.T Status.";
            this.swHeader1.TitlePadding = new Point(5, -1);
            // 
            // btnCopySmartGeneral
            // 
            this.btnCopySmartGeneral.BackgroundImage = copy_64;
            this.btnCopySmartGeneral.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCopySmartGeneral.FlatAppearance.BorderSize = 0;
            this.btnCopySmartGeneral.ForeColor = Color.Black;
            this.btnCopySmartGeneral.Location = new Point(0x19e, 40);
            this.btnCopySmartGeneral.Name = "btnCopySmartGeneral";
            this.btnCopySmartGeneral.Size = new Size(0x23, 0x23);
            this.btnCopySmartGeneral.TabIndex = 0x26;
            this.ttCapabilities.SetToolTip(this.btnCopySmartGeneral, "Copy All Details to Clipboard");
            this.btnCopySmartGeneral.UseVisualStyleBackColor = true;
            this.btnCopySmartGeneral.Click += new EventHandler(this.btnCopySmartGeneral_Click);
            // 
            // txtHardDriveInfo
            // 
            this.txtHardDriveInfo.BackColor = Color.White;
            this.txtHardDriveInfo.BorderStyle = BorderStyle.None;
            this.txtHardDriveInfo.ForeColor = Color.Black;
            this.txtHardDriveInfo.Location = new Point(11, 0x1e8);
            this.txtHardDriveInfo.Multiline = true;
            this.txtHardDriveInfo.Name = "txtHardDriveInfo";
            this.txtHardDriveInfo.Size = new Size(0x1c2, 0x97);
            this.txtHardDriveInfo.TabIndex = 0x32;
            // 
            // pbCurrentSmartStatus
            // 
            this.pbCurrentSmartStatus.BackColor = Color.Transparent;
            this.pbCurrentSmartStatus.Location = new Point(11, 0x19);
            this.pbCurrentSmartStatus.Name = "pbCurrentSmartStatus";
            this.pbCurrentSmartStatus.Size = new Size(0x40, 0x40);
            this.pbCurrentSmartStatus.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbCurrentSmartStatus.TabIndex = 40;
            this.pbCurrentSmartStatus.TabStop = false;
            // 
            // pgPartitions
            // 
            this.pgPartitions.BackColor = Color.Transparent;
            this.pgPartitions.CenterPointWidth = 6;
            this.pgPartitions.ForeColor = Color.Black;
            this.pgPartitions.GraphTitle = "";
            this.pgPartitions.LineColor = Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(160)))), ((int)(((byte)(162)))));
            this.pgPartitions.LineWidth = 2;
            this.pgPartitions.Location = new Point(5, 0x29b);
            this.pgPartitions.Name = "pgPartitions";
            this.pgPartitions.Precision = 2;
            this.pgPartitions.SectionColors = (List<ColorPair>)resources.GetObject("pgPartitions.SectionColors");
            this.pgPartitions.ShowLabelValues = true;
            this.pgPartitions.Size = new Size(0x1b8, 0x13a);
            this.pgPartitions.TabIndex = 0x34;
            this.pgPartitions.TitleFont = new Font("Arial", 9f);
            this.pgPartitions.ToolTipUnits = "GB";
            // 
            // pgVolumes
            // 
            this.pgVolumes.BackColor = Color.Transparent;
            this.pgVolumes.CenterPointWidth = 6;
            this.pgVolumes.ForeColor = Color.Black;
            this.pgVolumes.GraphTitle = "";
            this.pgVolumes.LineColor = Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(160)))), ((int)(((byte)(162)))));
            this.pgVolumes.LineWidth = 2;
            this.pgVolumes.Location = new Point(5, 0x3eb);
            this.pgVolumes.Name = "pgVolumes";
            this.pgVolumes.Precision = 2;
            this.pgVolumes.SectionColors = (List<ColorPair>)resources.GetObject("pgVolumes.SectionColors");
            this.pgVolumes.ShowLabelValues = true;
            this.pgVolumes.Size = new Size(0x1b8, 0x13a);
            this.pgVolumes.TabIndex = 0x38;
            this.pgVolumes.TitleFont = new Font("Arial", 9f);
            this.pgVolumes.ToolTipUnits = "GB";
            // 
            // tabDeviceIdentity
            // 
            this.tabDeviceIdentity.BackColor = Color.White;
            this.tabDeviceIdentity.Controls.Add(this.lblDeviceUnavailableDescription);
            this.tabDeviceIdentity.Controls.Add(this.btnCopyDeviceIdentity);
            this.tabDeviceIdentity.Controls.Add(this.tvDeviceIdentity);
            this.tabDeviceIdentity.Controls.Add(this.grdDeviceIdentity);
            this.tabDeviceIdentity.Controls.Add(this.hdrDisplayMoreInformation2);
            this.tabDeviceIdentity.Controls.Add(this.lblDeviceIdentityUnavailable);
            this.tabDeviceIdentity.Location = new Point(4, 0x16);
            this.tabDeviceIdentity.Name = "tabDeviceIdentity";
            this.tabDeviceIdentity.Size = new Size(0x1f1, 0x5f);
            this.tabDeviceIdentity.TabIndex = 3;
            this.tabDeviceIdentity.Text = "Device Identity";
            // 
            // lblDeviceUnavailableDescription
            // 
            this.lblDeviceUnavailableDescription.AutoSize = true;
            this.lblDeviceUnavailableDescription.BackColor = Color.Transparent;
            this.lblDeviceUnavailableDescription.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDeviceUnavailableDescription.ForeColor = Color.Black;
            this.lblDeviceUnavailableDescription.Location = new Point(0x25, 0x5f);
            this.lblDeviceUnavailableDescription.Name = "lblDeviceUnavailableDescription";
            this.lblDeviceUnavailableDescription.Size = new Size(0x1c9, 0x12);
            this.lblDeviceUnavailableDescription.TabIndex = 0x53;
            this.lblDeviceUnavailableDescription.Text = "This Hard Drive or System does not support this S.M.A.R.T function.";
            this.lblDeviceUnavailableDescription.Visible = false;
            // 
            // btnCopyDeviceIdentity
            // 
            this.btnCopyDeviceIdentity.BackColor = Color.White;
            this.btnCopyDeviceIdentity.BackgroundImage = copy_64;
            this.btnCopyDeviceIdentity.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCopyDeviceIdentity.FlatAppearance.BorderSize = 0;
            this.btnCopyDeviceIdentity.Location = new Point(0x1d8, 0x10);
            this.btnCopyDeviceIdentity.Name = "btnCopyDeviceIdentity";
            this.btnCopyDeviceIdentity.Size = new Size(0x23, 0x23);
            this.btnCopyDeviceIdentity.TabIndex = 0x2a;
            this.ttCapabilities.SetToolTip(this.btnCopyDeviceIdentity, "Copy All Details to Clipboard");
            this.btnCopyDeviceIdentity.UseVisualStyleBackColor = false;
            this.btnCopyDeviceIdentity.Visible = false;
            this.btnCopyDeviceIdentity.Click += new EventHandler(this.btnCopyDeviceIdentity_Click);
            // 
            // tvDeviceIdentity
            // 
            this.tvDeviceIdentity.BackColor = Color.White;
            this.tvDeviceIdentity.Dock = DockStyle.Fill;
            this.tvDeviceIdentity.ForeColor = Color.Black;
            this.tvDeviceIdentity.ImageIndex = 0;
            this.tvDeviceIdentity.ImageList = this.imageDevice;
            this.tvDeviceIdentity.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.tvDeviceIdentity.Location = new Point(0, 0);
            this.tvDeviceIdentity.Name = "tvDeviceIdentity";
            this.tvDeviceIdentity.SelectedImageIndex = 0;
            this.tvDeviceIdentity.ShowNodeToolTips = true;
            this.tvDeviceIdentity.Size = new Size(0x1f1, 0x5f);
            this.tvDeviceIdentity.TabIndex = 5;
            // 
            // imageDevice
            // 
            this.imageDevice.ImageStream = ((ImageListStreamer)(resources.GetObject("imageDevice.ImageStream")));
            this.imageDevice.TransparentColor = Color.Transparent;
            this.imageDevice.Images.SetKeyName(0, "hdd_new_24.png");
            this.imageDevice.Images.SetKeyName(1, "Unchecked box.png");
            this.imageDevice.Images.SetKeyName(2, "checkbox.png");
            this.imageDevice.Images.SetKeyName(3, "blank_13.png");
            this.imageDevice.Images.SetKeyName(4, "Settings.png");
            // 
            // grdDeviceIdentity
            // 
            this.grdDeviceIdentity.AllowUserToAddRows = false;
            this.grdDeviceIdentity.AllowUserToDeleteRows = false;
            this.grdDeviceIdentity.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdDeviceIdentity.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.grdDeviceIdentity.BackgroundColor = Color.White;
            DataGridViewColumnCollection columns = grdDeviceIdentity.Columns;
            DataGridViewColumn[] dataGridViewColumns = { this.dataGridViewTextBoxColumn1, this.dataGridViewTextBoxColumn6 };
            columns.AddRange(dataGridViewColumns);
            this.grdDeviceIdentity.ContextMenuStrip = this.ctxDeviceIdentityUnfiltered;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.grdDeviceIdentity.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdDeviceIdentity.Dock = DockStyle.Fill;
            this.grdDeviceIdentity.GridColor = Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(160)))), ((int)(((byte)(162)))));
            this.grdDeviceIdentity.Location = new Point(0, 0);
            this.grdDeviceIdentity.Name = "grdDeviceIdentity";
            this.grdDeviceIdentity.ReadOnly = true;
            this.grdDeviceIdentity.RowHeadersVisible = false;
            this.grdDeviceIdentity.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdDeviceIdentity.Size = new Size(0x1f1, 0x5f);
            this.grdDeviceIdentity.TabIndex = 3;
            this.grdDeviceIdentity.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Field";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 0x36;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle2.Padding = new Padding(3, 0, 0, 0);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn6.HeaderText = "Value";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 0x3b;
            // 
            // ctxDeviceIdentityUnfiltered
            // 
            ToolStripItemCollection items32 = ctxDeviceIdentityUnfiltered.Items;
            ToolStripItem[] toolStripItemArray5 = { this.mnuDeviceUnfilteredCopy, this.mnuDeviceUnfilteredCopyAll };
            items32.AddRange(toolStripItemArray5);
            this.ctxDeviceIdentityUnfiltered.Name = "ctxDeviceIdentityUnfiltered";
            this.ctxDeviceIdentityUnfiltered.Size = new Size(0xdb, 0x30);
            // 
            // mnuDeviceUnfilteredCopy
            // 
            this.mnuDeviceUnfilteredCopy.Name = "mnuDeviceUnfilteredCopy";
            this.mnuDeviceUnfilteredCopy.Size = new Size(0xda, 0x16);
            this.mnuDeviceUnfilteredCopy.Text = "Copy Selected to Clipboard";
            this.mnuDeviceUnfilteredCopy.Click += new EventHandler(this.mnuDeviceUnfilteredCopy_Click);
            // 
            // mnuDeviceUnfilteredCopyAll
            // 
            this.mnuDeviceUnfilteredCopyAll.Name = "mnuDeviceUnfilteredCopyAll";
            this.mnuDeviceUnfilteredCopyAll.Size = new Size(0xda, 0x16);
            this.mnuDeviceUnfilteredCopyAll.Text = "Copy All to Clipboard";
            this.mnuDeviceUnfilteredCopyAll.Click += new EventHandler(this.mnuDeviceUnfilteredCopyAll_Click);
            // 
            // hdrDisplayMoreInformation2
            // 
            this.hdrDisplayMoreInformation2.FillParent = false;
            this.hdrDisplayMoreInformation2.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.hdrDisplayMoreInformation2.ForeColor = Color.Black;
            this.hdrDisplayMoreInformation2.HeaderHeight = 0x10;
            this.hdrDisplayMoreInformation2.HeaderWidth = 30;
            this.hdrDisplayMoreInformation2.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.hdrDisplayMoreInformation2.LineHeight = 2;
            this.hdrDisplayMoreInformation2.Location = new Point(0x48, 0x22);
            this.hdrDisplayMoreInformation2.Margin = new Padding(4);
            this.hdrDisplayMoreInformation2.Name = "hdrDisplayMoreInformation2";
            this.hdrDisplayMoreInformation2.Size = new Size(0x184, 30);
            this.hdrDisplayMoreInformation2.TabIndex = 0x29;
            this.hdrDisplayMoreInformation2.Title = "Select a Drive to Display More Information.";
            this.hdrDisplayMoreInformation2.TitlePadding = new Point(5, -1);
            // 
            // lblDeviceIdentityUnavailable
            // 
            this.lblDeviceIdentityUnavailable.BackColor = Color.Transparent;
            this.lblDeviceIdentityUnavailable.FillParent = false;
            this.lblDeviceIdentityUnavailable.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblDeviceIdentityUnavailable.ForeColor = Color.Black;
            this.lblDeviceIdentityUnavailable.HeaderHeight = 0x10;
            this.lblDeviceIdentityUnavailable.HeaderWidth = 30;
            this.lblDeviceIdentityUnavailable.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblDeviceIdentityUnavailable.LineHeight = 2;
            this.lblDeviceIdentityUnavailable.Location = new Point(0x48, 0x3d);
            this.lblDeviceIdentityUnavailable.Margin = new Padding(4);
            this.lblDeviceIdentityUnavailable.Name = "lblDeviceIdentityUnavailable";
            this.lblDeviceIdentityUnavailable.Size = new Size(0x1c9, 30);
            this.lblDeviceIdentityUnavailable.TabIndex = 0x28;
            this.lblDeviceIdentityUnavailable.Title = "Device Identity Unavailable.";
            this.lblDeviceIdentityUnavailable.TitlePadding = new Point(5, -1);
            this.lblDeviceIdentityUnavailable.Visible = false;
            // 
            // tabSmartInfo
            // 
            this.tabSmartInfo.BackColor = Color.White;
            this.tabSmartInfo.Controls.Add(this.lblSmartUnavailableDescription);
            this.tabSmartInfo.Controls.Add(this.grdSMART);
            this.tabSmartInfo.Controls.Add(this.lblSmartDisabled);
            this.tabSmartInfo.Controls.Add(this.lblSmartUnavailable);
            this.tabSmartInfo.Location = new Point(4, 0x16);
            this.tabSmartInfo.Name = "tabSmartInfo";
            this.tabSmartInfo.Size = new Size(0x1f1, 0x5f);
            this.tabSmartInfo.TabIndex = 1;
            this.tabSmartInfo.Text = "S.M.A.R.T Data";
            // 
            // lblSmartUnavailableDescription
            // 
            this.lblSmartUnavailableDescription.AutoSize = true;
            this.lblSmartUnavailableDescription.BackColor = Color.Transparent;
            this.lblSmartUnavailableDescription.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSmartUnavailableDescription.ForeColor = Color.Black;
            this.lblSmartUnavailableDescription.Location = new Point(0x3f, 0x71);
            this.lblSmartUnavailableDescription.Name = "lblSmartUnavailableDescription";
            this.lblSmartUnavailableDescription.Size = new Size(0x1c9, 0x12);
            this.lblSmartUnavailableDescription.TabIndex = 0x52;
            this.lblSmartUnavailableDescription.Text = "This Hard Drive or System does not support this S.M.A.R.T function.";
            this.lblSmartUnavailableDescription.Visible = false;
            // 
            // grdSMART
            // 
            this.grdSMART.AllowUserToAddRows = false;
            this.grdSMART.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.ForeColor = Color.Black;
            this.grdSMART.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grdSMART.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdSMART.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.grdSMART.BackgroundColor = Color.White;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            this.grdSMART.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            DataGridViewColumnCollection columns2 = this.grdSMART.Columns;
            DataGridViewColumn[] dataGridViewColumnArray2 = { this.Attribute, this.CurrentValue, this.WorstValue, this.RawValue, this.ThresholdValue, this.Status, this.StatusFlags, this.OnlineCollection, this.AttributeID };
            columns2.AddRange(dataGridViewColumnArray2);
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = Color.White;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.grdSMART.DefaultCellStyle = dataGridViewCellStyle5;
            this.grdSMART.Dock = DockStyle.Fill;
            this.grdSMART.GridColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.grdSMART.Location = new Point(0, 0);
            this.grdSMART.Margin = new Padding(4);
            this.grdSMART.Name = "grdSMART";
            this.grdSMART.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.grdSMART.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.grdSMART.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = Color.White;
            dataGridViewCellStyle7.ForeColor = Color.Black;
            this.grdSMART.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.grdSMART.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            this.grdSMART.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.grdSMART.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.grdSMART.Size = new Size(0x1f1, 0x5f);
            this.grdSMART.TabIndex = 0;
            // 
            // Attribute
            // 
            dataGridViewCellStyle8.BackColor = Color.White;
            dataGridViewCellStyle8.ForeColor = Color.Black;
            this.Attribute.DefaultCellStyle = dataGridViewCellStyle8;
            this.Attribute.HeaderText = "Attribute";
            this.Attribute.Name = "Attribute";
            this.Attribute.ReadOnly = true;
            this.Attribute.Width = 0x47;
            // 
            // CurrentValue
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = Color.White;
            dataGridViewCellStyle9.ForeColor = Color.Black;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.CurrentValue.DefaultCellStyle = dataGridViewCellStyle9;
            this.CurrentValue.HeaderText = "Current Value";
            this.CurrentValue.Name = "CurrentValue";
            this.CurrentValue.ReadOnly = true;
            this.CurrentValue.Width = 0x60;
            // 
            // WorstValue
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = Color.White;
            dataGridViewCellStyle10.ForeColor = Color.Black;
            this.WorstValue.DefaultCellStyle = dataGridViewCellStyle10;
            this.WorstValue.HeaderText = "Worst Value";
            this.WorstValue.Name = "WorstValue";
            this.WorstValue.ReadOnly = true;
            this.WorstValue.Width = 90;
            // 
            // RawValue
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = Color.White;
            dataGridViewCellStyle11.ForeColor = Color.Black;
            this.RawValue.DefaultCellStyle = dataGridViewCellStyle11;
            this.RawValue.HeaderText = "Raw Value";
            this.RawValue.Name = "RawValue";
            this.RawValue.ReadOnly = true;
            this.RawValue.Width = 0x54;
            // 
            // ThresholdValue
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = Color.White;
            dataGridViewCellStyle12.ForeColor = Color.Black;
            this.ThresholdValue.DefaultCellStyle = dataGridViewCellStyle12;
            this.ThresholdValue.HeaderText = "Threshold Value";
            this.ThresholdValue.Name = "ThresholdValue";
            this.ThresholdValue.ReadOnly = true;
            this.ThresholdValue.Width = 0x6d;
            // 
            // Status
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = Color.White;
            dataGridViewCellStyle13.ForeColor = Color.Black;
            this.Status.DefaultCellStyle = dataGridViewCellStyle13;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 0x3e;
            // 
            // StatusFlags
            // 
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = Color.White;
            dataGridViewCellStyle14.ForeColor = Color.Black;
            this.StatusFlags.DefaultCellStyle = dataGridViewCellStyle14;
            this.StatusFlags.HeaderText = "Status Flags";
            this.StatusFlags.Name = "StatusFlags";
            this.StatusFlags.ReadOnly = true;
            this.StatusFlags.Width = 90;
            // 
            // OnlineCollection
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.OnlineCollection.DefaultCellStyle = dataGridViewCellStyle15;
            this.OnlineCollection.HeaderText = "Online Data Collection";
            this.OnlineCollection.Name = "OnlineCollection";
            this.OnlineCollection.ReadOnly = true;
            this.OnlineCollection.Width = 0x89;
            // 
            // AttributeID
            // 
            dataGridViewCellStyle16.BackColor = Color.White;
            dataGridViewCellStyle16.ForeColor = Color.Black;
            this.AttributeID.DefaultCellStyle = dataGridViewCellStyle16;
            this.AttributeID.HeaderText = "AttributeID";
            this.AttributeID.Name = "AttributeID";
            this.AttributeID.ReadOnly = true;
            this.AttributeID.Visible = false;
            this.AttributeID.Width = 0x52;
            // 
            // lblSmartDisabled
            // 
            this.lblSmartDisabled.FillParent = false;
            this.lblSmartDisabled.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblSmartDisabled.ForeColor = Color.Black;
            this.lblSmartDisabled.HeaderHeight = 0x10;
            this.lblSmartDisabled.HeaderWidth = 30;
            this.lblSmartDisabled.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblSmartDisabled.LineHeight = 2;
            this.lblSmartDisabled.Location = new Point(0x42, 0x3d);
            this.lblSmartDisabled.Margin = new Padding(4);
            this.lblSmartDisabled.Name = "lblSmartDisabled";
            this.lblSmartDisabled.Size = new Size(0x1c9, 30);
            this.lblSmartDisabled.TabIndex = 0x2a;
            this.lblSmartDisabled.Title = "S.M.A.R.T Data Collection Disabled.";
            this.lblSmartDisabled.TitlePadding = new Point(5, -1);
            this.lblSmartDisabled.Visible = false;
            // 
            // lblSmartUnavailable
            // 
            this.lblSmartUnavailable.BackColor = Color.Transparent;
            this.lblSmartUnavailable.FillParent = false;
            this.lblSmartUnavailable.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblSmartUnavailable.ForeColor = Color.Black;
            this.lblSmartUnavailable.HeaderHeight = 0x10;
            this.lblSmartUnavailable.HeaderWidth = 30;
            this.lblSmartUnavailable.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblSmartUnavailable.LineHeight = 2;
            this.lblSmartUnavailable.Location = new Point(0x42, 0x4f);
            this.lblSmartUnavailable.Margin = new Padding(4);
            this.lblSmartUnavailable.Name = "lblSmartUnavailable";
            this.lblSmartUnavailable.Size = new Size(0x1c9, 30);
            this.lblSmartUnavailable.TabIndex = 0x29;
            this.lblSmartUnavailable.Title = "S.M.A.R.T Data Collection Unavailable.";
            this.lblSmartUnavailable.TitlePadding = new Point(5, -1);
            this.lblSmartUnavailable.Visible = false;
            // 
            // tabSmartCapabilities
            // 
            this.tabSmartCapabilities.AutoScroll = true;
            this.tabSmartCapabilities.BackColor = Color.White;
            this.tabSmartCapabilities.Controls.Add(this.plSmartCapabilities);
            this.tabSmartCapabilities.Controls.Add(this.lblSmartCapUnavailableDescription);
            this.tabSmartCapabilities.Controls.Add(this.hdrDisplayMoreInformation3);
            this.tabSmartCapabilities.Controls.Add(this.lblSmartCapDisabled);
            this.tabSmartCapabilities.Controls.Add(this.lblSmartCapUnavailable);
            this.tabSmartCapabilities.Location = new Point(4, 0x16);
            this.tabSmartCapabilities.Name = "tabSmartCapabilities";
            this.tabSmartCapabilities.Size = new Size(0x1f1, 0x5f);
            this.tabSmartCapabilities.TabIndex = 6;
            this.tabSmartCapabilities.Text = "S.M.A.R.T Capabilities & Diagnostics";
            // 
            // plSmartCapabilities
            // 
            this.plSmartCapabilities.AutoScroll = true;
            this.plSmartCapabilities.BackColor = Color.White;
            this.plSmartCapabilities.Controls.Add(this.btnStartOfflineCollection);
            this.plSmartCapabilities.Controls.Add(this.btnSelfTestLog);
            this.plSmartCapabilities.Controls.Add(this.chkResumableOffline);
            this.plSmartCapabilities.Controls.Add(this.btnCopyCapabilities);
            this.plSmartCapabilities.Controls.Add(this.btnStartSelfTest);
            this.plSmartCapabilities.Controls.Add(this.label2);
            this.plSmartCapabilities.Controls.Add(this.cmbSelfTest);
            this.plSmartCapabilities.Controls.Add(this.swHeader8);
            this.plSmartCapabilities.Controls.Add(this.chkShortExtendedSelfTest);
            this.plSmartCapabilities.Controls.Add(this.chkAttributeAutoSave);
            this.plSmartCapabilities.Controls.Add(this.chkExecuteOffline);
            this.plSmartCapabilities.Controls.Add(this.chkErrorLogging);
            this.plSmartCapabilities.Controls.Add(this.chkSavesDataPowerMode);
            this.plSmartCapabilities.Controls.Add(this.chkSelectiveSelfTest);
            this.plSmartCapabilities.Controls.Add(this.chkVendorOffline);
            this.plSmartCapabilities.Controls.Add(this.chkConveyanceSelfTest);
            this.plSmartCapabilities.Controls.Add(this.chkOfflineRead);
            this.plSmartCapabilities.Controls.Add(this.swHeader9);
            this.plSmartCapabilities.Controls.Add(this.pbSelfTestProgress);
            this.plSmartCapabilities.Controls.Add(this.label4);
            this.plSmartCapabilities.Controls.Add(this.lblCurrentSelfTestStatus);
            this.plSmartCapabilities.Controls.Add(this.label3);
            this.plSmartCapabilities.Controls.Add(this.lblCurrentOfflineStatus);
            this.plSmartCapabilities.Controls.Add(this.label1);
            this.plSmartCapabilities.Dock = DockStyle.Fill;
            this.plSmartCapabilities.Location = new Point(0, 0);
            this.plSmartCapabilities.Name = "plSmartCapabilities";
            this.plSmartCapabilities.Size = new Size(0x20f, 0x77);
            this.plSmartCapabilities.TabIndex = 13;
            // 
            // btnStartOfflineCollection
            // 
            this.btnStartOfflineCollection.Enabled = false;
            this.btnStartOfflineCollection.ForeColor = Color.Black;
            this.btnStartOfflineCollection.Location = new Point(0x181, 0xc7);
            this.btnStartOfflineCollection.Name = "btnStartOfflineCollection";
            this.btnStartOfflineCollection.Size = new Size(0x97, 0x17);
            this.btnStartOfflineCollection.TabIndex = 0x4c;
            this.btnStartOfflineCollection.Text = "Start";
            this.btnStartOfflineCollection.UseVisualStyleBackColor = true;
            this.btnStartOfflineCollection.Visible = false;
            this.btnStartOfflineCollection.Click += new EventHandler(this.btnStartOfflineCollection_Click);
            // 
            // btnSelfTestLog
            // 
            this.btnSelfTestLog.Enabled = false;
            this.btnSelfTestLog.ForeColor = Color.Black;
            this.btnSelfTestLog.Location = new Point(0x181, 0xf8);
            this.btnSelfTestLog.Name = "btnSelfTestLog";
            this.btnSelfTestLog.Size = new Size(0x97, 0x17);
            this.btnSelfTestLog.TabIndex = 0x4b;
            this.btnSelfTestLog.Text = "View Self Test Log";
            this.btnSelfTestLog.UseVisualStyleBackColor = true;
            this.btnSelfTestLog.Click += new EventHandler(this.btnSelfTestLog_Click);
            // 
            // chkResumableOffline
            // 
            this.chkResumableOffline.AutoCheck = false;
            this.chkResumableOffline.AutoSize = true;
            this.chkResumableOffline.ForeColor = Color.Black;
            this.chkResumableOffline.Location = new Point(0x113, 0x87);
            this.chkResumableOffline.Name = "chkResumableOffline";
            this.chkResumableOffline.Size = new Size(0xca, 0x11);
            this.chkResumableOffline.TabIndex = 0x4a;
            this.chkResumableOffline.Tag = "613";
            this.chkResumableOffline.Text = "Resumes Interrupted Offline Activities";
            this.chkResumableOffline.UseVisualStyleBackColor = true;
            // 
            // btnCopyCapabilities
            // 
            this.btnCopyCapabilities.BackgroundImage = copy_64;
            this.btnCopyCapabilities.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCopyCapabilities.FlatAppearance.BorderSize = 0;
            this.btnCopyCapabilities.ForeColor = Color.Black;
            this.btnCopyCapabilities.Location = new Point(0x1c9, 0x27);
            this.btnCopyCapabilities.Name = "btnCopyCapabilities";
            this.btnCopyCapabilities.Size = new Size(0x23, 0x23);
            this.btnCopyCapabilities.TabIndex = 0x49;
            this.ttCapabilities.SetToolTip(this.btnCopyCapabilities, "Copy All Details to Clipboard");
            this.btnCopyCapabilities.UseVisualStyleBackColor = true;
            this.btnCopyCapabilities.Click += new EventHandler(this.btnCopyCapabilities_Click);
            // 
            // btnStartSelfTest
            // 
            this.btnStartSelfTest.Enabled = false;
            this.btnStartSelfTest.ForeColor = Color.Black;
            this.btnStartSelfTest.Location = new Point(0x181, 0x117);
            this.btnStartSelfTest.Name = "btnStartSelfTest";
            this.btnStartSelfTest.Size = new Size(0x97, 0x17);
            this.btnStartSelfTest.TabIndex = 70;
            this.btnStartSelfTest.Text = "Start";
            this.btnStartSelfTest.UseVisualStyleBackColor = true;
            this.btnStartSelfTest.Click += new EventHandler(this.btnStartSelfTest_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(11, 0x117);
            this.label2.Name = "label2";
            this.label2.Size = new Size(110, 13);
            this.label2.TabIndex = 0x45;
            this.label2.Text = "Start Offline Self Test:";
            // 
            // cmbSelfTest
            // 
            this.cmbSelfTest.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSelfTest.Enabled = false;
            this.cmbSelfTest.FormattingEnabled = true;
            this.cmbSelfTest.Location = new Point(0xae, 280);
            this.cmbSelfTest.Name = "cmbSelfTest";
            this.cmbSelfTest.Size = new Size(0xc3, 0x15);
            this.cmbSelfTest.TabIndex = 0x44;
            this.ttCapabilities.SetToolTip(this.cmbSelfTest, resources.GetString("cmbSelfTest.ToolTip"));
            // 
            // swHeader8
            // 
            this.swHeader8.BackColor = Color.Transparent;
            this.swHeader8.FillParent = true;
            this.swHeader8.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.swHeader8.ForeColor = Color.Black;
            this.swHeader8.HeaderHeight = 0x10;
            this.swHeader8.HeaderWidth = 30;
            this.swHeader8.LineColor = Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(160)))), ((int)(((byte)(162)))));
            this.swHeader8.LineHeight = 2;
            this.swHeader8.Location = new Point(10, 5);
            this.swHeader8.Margin = new Padding(4);
            this.swHeader8.Name = "swHeader8";
            this.swHeader8.Size = new Size(0x1e7, 30);
            this.swHeader8.TabIndex = 0x43;
            this.swHeader8.Title = "Capabilities.";
            this.swHeader8.TitlePadding = new Point(5, -1);
            // 
            // chkShortExtendedSelfTest
            // 
            this.chkShortExtendedSelfTest.AutoCheck = false;
            this.chkShortExtendedSelfTest.AutoSize = true;
            this.chkShortExtendedSelfTest.ForeColor = Color.Black;
            this.chkShortExtendedSelfTest.Location = new Point(14, 0x87);
            this.chkShortExtendedSelfTest.Name = "chkShortExtendedSelfTest";
            this.chkShortExtendedSelfTest.Size = new Size(0xde, 0x11);
            this.chkShortExtendedSelfTest.TabIndex = 0x40;
            this.chkShortExtendedSelfTest.Tag = "604";
            this.chkShortExtendedSelfTest.Text = "Short and Extended Self Tests Supported";
            this.chkShortExtendedSelfTest.UseVisualStyleBackColor = true;
            // 
            // chkAttributeAutoSave
            // 
            this.chkAttributeAutoSave.AutoCheck = false;
            this.chkAttributeAutoSave.AutoSize = true;
            this.chkAttributeAutoSave.ForeColor = Color.Black;
            this.chkAttributeAutoSave.Location = new Point(14, 0x2b);
            this.chkAttributeAutoSave.Name = "chkAttributeAutoSave";
            this.chkAttributeAutoSave.Size = new Size(0xd7, 0x11);
            this.chkAttributeAutoSave.TabIndex = 0x3a;
            this.chkAttributeAutoSave.Tag = "600";
            this.chkAttributeAutoSave.Text = "Attribute Autosave Command Supported";
            this.chkAttributeAutoSave.UseVisualStyleBackColor = true;
            // 
            // chkExecuteOffline
            // 
            this.chkExecuteOffline.AutoCheck = false;
            this.chkExecuteOffline.AutoSize = true;
            this.chkExecuteOffline.ForeColor = Color.Black;
            this.chkExecuteOffline.Location = new Point(14, 0x59);
            this.chkExecuteOffline.Name = "chkExecuteOffline";
            this.chkExecuteOffline.Size = new Size(0xc9, 0x11);
            this.chkExecuteOffline.TabIndex = 0x3b;
            this.chkExecuteOffline.Tag = "602";
            this.chkExecuteOffline.Text = "Execute Offline Immediate Supported";
            this.chkExecuteOffline.UseVisualStyleBackColor = true;
            // 
            // chkErrorLogging
            // 
            this.chkErrorLogging.AutoCheck = false;
            this.chkErrorLogging.AutoSize = true;
            this.chkErrorLogging.ForeColor = Color.Black;
            this.chkErrorLogging.Location = new Point(14, 0x42);
            this.chkErrorLogging.Name = "chkErrorLogging";
            this.chkErrorLogging.Size = new Size(141, 0x11);
            this.chkErrorLogging.TabIndex = 60;
            this.chkErrorLogging.Tag = "601";
            this.chkErrorLogging.Text = "Error Logging Supported";
            this.chkErrorLogging.UseVisualStyleBackColor = true;
            // 
            // chkSavesDataPowerMode
            // 
            this.chkSavesDataPowerMode.AutoCheck = false;
            this.chkSavesDataPowerMode.AutoSize = true;
            this.chkSavesDataPowerMode.ForeColor = Color.Black;
            this.chkSavesDataPowerMode.Location = new Point(0x113, 0x70);
            this.chkSavesDataPowerMode.Name = "chkSavesDataPowerMode";
            this.chkSavesDataPowerMode.Size = new Size(230, 0x11);
            this.chkSavesDataPowerMode.TabIndex = 0x3d;
            this.chkSavesDataPowerMode.Tag = "608";
            this.chkSavesDataPowerMode.Text = "Saves Data When Changing Power Modes";
            this.chkSavesDataPowerMode.UseVisualStyleBackColor = true;
            // 
            // chkSelectiveSelfTest
            // 
            this.chkSelectiveSelfTest.AutoCheck = false;
            this.chkSelectiveSelfTest.AutoSize = true;
            this.chkSelectiveSelfTest.ForeColor = Color.Black;
            this.chkSelectiveSelfTest.Location = new Point(0x113, 0x42);
            this.chkSelectiveSelfTest.Name = "chkSelectiveSelfTest";
            this.chkSelectiveSelfTest.Size = new Size(0xa7, 0x11);
            this.chkSelectiveSelfTest.TabIndex = 0x42;
            this.chkSelectiveSelfTest.Tag = "606";
            this.chkSelectiveSelfTest.Text = "Selective Self Test Supported";
            this.chkSelectiveSelfTest.UseVisualStyleBackColor = true;
            // 
            // chkVendorOffline
            // 
            this.chkVendorOffline.AutoCheck = false;
            this.chkVendorOffline.AutoSize = true;
            this.chkVendorOffline.ForeColor = Color.Black;
            this.chkVendorOffline.Location = new Point(0x113, 0x59);
            this.chkVendorOffline.Name = "chkVendorOffline";
            this.chkVendorOffline.Size = new Size(0xd1, 0x11);
            this.chkVendorOffline.TabIndex = 0x3e;
            this.chkVendorOffline.Tag = "607";
            this.chkVendorOffline.Text = "Vendor Specific Offline Data Collection";
            this.chkVendorOffline.UseVisualStyleBackColor = true;
            // 
            // chkConveyanceSelfTest
            // 
            this.chkConveyanceSelfTest.AutoCheck = false;
            this.chkConveyanceSelfTest.AutoSize = true;
            this.chkConveyanceSelfTest.ForeColor = Color.Black;
            this.chkConveyanceSelfTest.Location = new Point(0x113, 0x2b);
            this.chkConveyanceSelfTest.Name = "chkConveyanceSelfTest";
            this.chkConveyanceSelfTest.Size = new Size(0xb7, 0x11);
            this.chkConveyanceSelfTest.TabIndex = 0x41;
            this.chkConveyanceSelfTest.Tag = "605";
            this.chkConveyanceSelfTest.Text = "Conveyance Self Test Supported";
            this.chkConveyanceSelfTest.UseVisualStyleBackColor = true;
            // 
            // chkOfflineRead
            // 
            this.chkOfflineRead.AutoCheck = false;
            this.chkOfflineRead.AutoSize = true;
            this.chkOfflineRead.ForeColor = Color.Black;
            this.chkOfflineRead.Location = new Point(14, 0x70);
            this.chkOfflineRead.Name = "chkOfflineRead";
            this.chkOfflineRead.Size = new Size(0xb9, 0x11);
            this.chkOfflineRead.TabIndex = 0x3f;
            this.chkOfflineRead.Tag = "603";
            this.chkOfflineRead.Text = "Offline Read Scanning Supported";
            this.chkOfflineRead.UseVisualStyleBackColor = true;
            // 
            // swHeader9
            // 
            this.swHeader9.BackColor = Color.Transparent;
            this.swHeader9.FillParent = true;
            this.swHeader9.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.swHeader9.ForeColor = Color.Black;
            this.swHeader9.HeaderHeight = 0x10;
            this.swHeader9.HeaderWidth = 30;
            this.swHeader9.LineColor = Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(160)))), ((int)(((byte)(162)))));
            this.swHeader9.LineHeight = 2;
            this.swHeader9.Location = new Point(10, 0xa5);
            this.swHeader9.Margin = new Padding(4);
            this.swHeader9.Name = "swHeader9";
            this.swHeader9.Size = new Size(0x1e7, 30);
            this.swHeader9.TabIndex = 0x39;
            this.swHeader9.Title = "Diagnostics.";
            this.swHeader9.TitlePadding = new Point(5, -1);
            // 
            // pbSelfTestProgress
            // 
            this.pbSelfTestProgress.Location = new Point(0xae, 0xf8);
            this.pbSelfTestProgress.Name = "pbSelfTestProgress";
            this.pbSelfTestProgress.Size = new Size(0xc3, 0x17);
            this.pbSelfTestProgress.TabIndex = 0x38;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(11, 0xfd);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x85, 13);
            this.label4.TabIndex = 0x37;
            this.label4.Text = "Current Self Test Progress:";
            // 
            // lblCurrentSelfTestStatus
            // 
            this.lblCurrentSelfTestStatus.AutoSize = true;
            this.lblCurrentSelfTestStatus.ForeColor = Color.Black;
            this.lblCurrentSelfTestStatus.Location = new Point(0xac, 0xe3);
            this.lblCurrentSelfTestStatus.Name = "lblCurrentSelfTestStatus";
            this.lblCurrentSelfTestStatus.Size = new Size(10, 13);
            this.lblCurrentSelfTestStatus.TabIndex = 0x36;
            this.lblCurrentSelfTestStatus.Tag = "610";
            this.lblCurrentSelfTestStatus.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(11, 0xe3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x7a, 13);
            this.label3.TabIndex = 0x35;
            this.label3.Text = "Current Self Test Status:";
            // 
            // lblCurrentOfflineStatus
            // 
            this.lblCurrentOfflineStatus.AutoSize = true;
            this.lblCurrentOfflineStatus.ForeColor = Color.Black;
            this.lblCurrentOfflineStatus.Location = new Point(0xac, 0xca);
            this.lblCurrentOfflineStatus.Name = "lblCurrentOfflineStatus";
            this.lblCurrentOfflineStatus.Size = new Size(10, 13);
            this.lblCurrentOfflineStatus.TabIndex = 0x34;
            this.lblCurrentOfflineStatus.Tag = "609";
            this.lblCurrentOfflineStatus.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(11, 0xca);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x9f, 13);
            this.label1.TabIndex = 0x33;
            this.label1.Text = "Current Offline Collection Status:";
            // 
            // lblSmartCapUnavailableDescription
            // 
            this.lblSmartCapUnavailableDescription.AutoSize = true;
            this.lblSmartCapUnavailableDescription.BackColor = Color.Transparent;
            this.lblSmartCapUnavailableDescription.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSmartCapUnavailableDescription.ForeColor = Color.Black;
            this.lblSmartCapUnavailableDescription.Location = new Point(0x1b, 80);
            this.lblSmartCapUnavailableDescription.Name = "lblSmartCapUnavailableDescription";
            this.lblSmartCapUnavailableDescription.Size = new Size(0x1c9, 0x12);
            this.lblSmartCapUnavailableDescription.TabIndex = 0x54;
            this.lblSmartCapUnavailableDescription.Text = "This Hard Drive or System does not support this S.M.A.R.T function.";
            this.lblSmartCapUnavailableDescription.Visible = false;
            // 
            // hdrDisplayMoreInformation3
            // 
            this.hdrDisplayMoreInformation3.FillParent = false;
            this.hdrDisplayMoreInformation3.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.hdrDisplayMoreInformation3.ForeColor = Color.Black;
            this.hdrDisplayMoreInformation3.HeaderHeight = 0x10;
            this.hdrDisplayMoreInformation3.HeaderWidth = 30;
            this.hdrDisplayMoreInformation3.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.hdrDisplayMoreInformation3.LineHeight = 2;
            this.hdrDisplayMoreInformation3.Location = new Point(0x46, 0x2b);
            this.hdrDisplayMoreInformation3.Margin = new Padding(4);
            this.hdrDisplayMoreInformation3.Name = "hdrDisplayMoreInformation3";
            this.hdrDisplayMoreInformation3.Size = new Size(0x184, 30);
            this.hdrDisplayMoreInformation3.TabIndex = 0x49;
            this.hdrDisplayMoreInformation3.Title = "Select a Drive to Display More Information.";
            this.hdrDisplayMoreInformation3.TitlePadding = new Point(5, -1);
            // 
            // lblSmartCapDisabled
            // 
            this.lblSmartCapDisabled.BackColor = Color.Transparent;
            this.lblSmartCapDisabled.FillParent = false;
            this.lblSmartCapDisabled.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblSmartCapDisabled.ForeColor = Color.Black;
            this.lblSmartCapDisabled.HeaderHeight = 0x10;
            this.lblSmartCapDisabled.HeaderWidth = 30;
            this.lblSmartCapDisabled.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblSmartCapDisabled.LineHeight = 2;
            this.lblSmartCapDisabled.Location = new Point(0x46, 0x47);
            this.lblSmartCapDisabled.Margin = new Padding(4);
            this.lblSmartCapDisabled.Name = "lblSmartCapDisabled";
            this.lblSmartCapDisabled.Size = new Size(0x1c9, 30);
            this.lblSmartCapDisabled.TabIndex = 0x48;
            this.lblSmartCapDisabled.Title = "S.M.A.R.T Data Collection Disabled.";
            this.lblSmartCapDisabled.TitlePadding = new Point(5, -1);
            this.lblSmartCapDisabled.Visible = false;
            // 
            // lblSmartCapUnavailable
            // 
            this.lblSmartCapUnavailable.BackColor = Color.Transparent;
            this.lblSmartCapUnavailable.FillParent = false;
            this.lblSmartCapUnavailable.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblSmartCapUnavailable.ForeColor = Color.Black;
            this.lblSmartCapUnavailable.HeaderHeight = 0x10;
            this.lblSmartCapUnavailable.HeaderWidth = 30;
            this.lblSmartCapUnavailable.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblSmartCapUnavailable.LineHeight = 2;
            this.lblSmartCapUnavailable.Location = new Point(0x46, 0x59);
            this.lblSmartCapUnavailable.Margin = new Padding(4);
            this.lblSmartCapUnavailable.Name = "lblSmartCapUnavailable";
            this.lblSmartCapUnavailable.Size = new Size(0x1c9, 30);
            this.lblSmartCapUnavailable.TabIndex = 0x47;
            this.lblSmartCapUnavailable.Title = "S.M.A.R.T Data Collection Unavailable.";
            this.lblSmartCapUnavailable.TitlePadding = new Point(5, -1);
            this.lblSmartCapUnavailable.Visible = false;
            // 
            // tabSmartLog
            // 
            this.tabSmartLog.BackColor = Color.White;
            this.tabSmartLog.Controls.Add(this.cmbErrorLogs);
            this.tabSmartLog.Controls.Add(this.grdPhyLog);
            this.tabSmartLog.Controls.Add(this.lblSmartUnavailableTwoDescription);
            this.tabSmartLog.Controls.Add(this.grdErrorLog);
            this.tabSmartLog.Controls.Add(this.lblSmartDisabledTwo);
            this.tabSmartLog.Controls.Add(this.lblSmartUnavailableTwo);
            this.tabSmartLog.Location = new Point(4, 0x16);
            this.tabSmartLog.Name = "tabSmartLog";
            this.tabSmartLog.Size = new Size(0x1f1, 0x5f);
            this.tabSmartLog.TabIndex = 2;
            this.tabSmartLog.Text = "Error Logs";
            // 
            // cmbErrorLogs
            // 
            this.cmbErrorLogs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbErrorLogs.FormattingEnabled = true;
            this.cmbErrorLogs.Location = new Point(1, 6);
            this.cmbErrorLogs.Name = "cmbErrorLogs";
            this.cmbErrorLogs.Size = new Size(0xdb, 0x15);
            this.cmbErrorLogs.TabIndex = 0x55;
            this.ttCapabilities.SetToolTip(this.cmbErrorLogs, resources.GetString("cmbErrorLogs.ToolTip"));
            this.cmbErrorLogs.SelectedIndexChanged += new EventHandler(this.cmbErrorLogs_SelectedIndexChanged);
            // 
            // grdPhyLog
            // 
            this.grdPhyLog.AllowUserToAddRows = false;
            this.grdPhyLog.AllowUserToDeleteRows = false;
            this.grdPhyLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdPhyLog.BackgroundColor = Color.White;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.BackColor = Color.White;
            dataGridViewCellStyle17.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle17.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = DataGridViewTriState.True;
            this.grdPhyLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            DataGridViewColumnCollection columns3 = this.grdPhyLog.Columns;
            DataGridViewColumn[] dataGridViewColumnArray3 = { this.Identifier, this.Count };
            columns3.AddRange(dataGridViewColumnArray3);
            this.grdPhyLog.ContextMenuStrip = this.ctxPhyLog;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = SystemColors.Window;
            dataGridViewCellStyle18.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle18.ForeColor = Color.White;
            dataGridViewCellStyle18.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = DataGridViewTriState.False;
            this.grdPhyLog.DefaultCellStyle = dataGridViewCellStyle18;
            this.grdPhyLog.GridColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.grdPhyLog.Location = new Point(-1, 0x21);
            this.grdPhyLog.Name = "grdPhyLog";
            this.grdPhyLog.ReadOnly = true;
            this.grdPhyLog.RowHeadersVisible = false;
            this.grdPhyLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdPhyLog.Size = new Size(0x1bf, 0x31);
            this.grdPhyLog.TabIndex = 0x54;
            this.grdPhyLog.Visible = false;
            // 
            // Identifier
            // 
            this.Identifier.HeaderText = "Counter";
            this.Identifier.Name = "Identifier";
            this.Identifier.ReadOnly = true;
            this.Identifier.Width = 0x45;
            // 
            // Count
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Count.DefaultCellStyle = dataGridViewCellStyle19;
            this.Count.HeaderText = "Value";
            this.Count.Name = "Count";
            this.Count.ReadOnly = true;
            this.Count.Width = 0x3b;
            // 
            // ctxPhyLog
            // 
            ToolStripItemCollection items33 = this.ctxPhyLog.Items;
            ToolStripItem[] toolStripItemArray6 = { this.mnuCopyPhyLog, this.mnuCopyPhyLogAll };
            items33.AddRange(toolStripItemArray6);
            this.ctxPhyLog.Name = "ctxPhyLog";
            this.ctxPhyLog.Size = new Size(0xdb, 0x30);
            // 
            // mnuCopyPhyLog
            // 
            this.mnuCopyPhyLog.Name = "mnuCopyPhyLog";
            this.mnuCopyPhyLog.Size = new Size(0xda, 0x16);
            this.mnuCopyPhyLog.Text = "Copy Selected to Clipboard";
            this.mnuCopyPhyLog.Click += new EventHandler(this.mnuCopyPhyLog_Click);
            // 
            // mnuCopyPhyLogAll
            // 
            this.mnuCopyPhyLogAll.Name = "mnuCopyPhyLogAll";
            this.mnuCopyPhyLogAll.Size = new Size(0xda, 0x16);
            this.mnuCopyPhyLogAll.Text = "Copy All to Clipboard";
            this.mnuCopyPhyLogAll.Click += new EventHandler(this.mnuCopyPhyLogAll_Click);
            // 
            // lblSmartUnavailableTwoDescription
            // 
            this.lblSmartUnavailableTwoDescription.AutoSize = true;
            this.lblSmartUnavailableTwoDescription.BackColor = Color.Transparent;
            this.lblSmartUnavailableTwoDescription.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSmartUnavailableTwoDescription.ForeColor = Color.Black;
            this.lblSmartUnavailableTwoDescription.Location = new Point(0x27, 0x69);
            this.lblSmartUnavailableTwoDescription.Name = "lblSmartUnavailableTwoDescription";
            this.lblSmartUnavailableTwoDescription.Size = new Size(0x1f2, 0x12);
            this.lblSmartUnavailableTwoDescription.TabIndex = 0x53;
            this.lblSmartUnavailableTwoDescription.Text = "This Hard Drive or System does not support any of the available error logs.";
            this.lblSmartUnavailableTwoDescription.Visible = false;
            // 
            // grdErrorLog
            // 
            this.grdErrorLog.AllowUserToAddRows = false;
            this.grdErrorLog.AllowUserToDeleteRows = false;
            this.grdErrorLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdErrorLog.BackgroundColor = Color.White;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = SystemColors.Control;
            dataGridViewCellStyle20.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle20.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
            this.grdErrorLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            DataGridViewColumnCollection columns4 = this.grdErrorLog.Columns;
            DataGridViewColumn[] dataGridViewColumnArray4 = { this.ErrorNum, this.TimeAfterPowerOn, this.State, this.Command, this.ErrorMeaning, this.ShowMore, this.ErrorField, this.StatusField, this.DeviceField, this.CountField, this.LBAFieldOne, this.LBAFieldTwo, this.LBAFieldThree, this.ErrorIndex, this.ExtendedError, this.ExtendedError2, this.ExtendedError3, this.ShowLess };
            columns4.AddRange(dataGridViewColumnArray4);
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = Color.White;
            dataGridViewCellStyle21.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle21.ForeColor = Color.White;
            dataGridViewCellStyle21.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = DataGridViewTriState.False;
            this.grdErrorLog.DefaultCellStyle = dataGridViewCellStyle21;
            this.grdErrorLog.GridColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.grdErrorLog.Location = new Point(0, 0x21);
            this.grdErrorLog.Name = "grdErrorLog";
            this.grdErrorLog.ReadOnly = true;
            this.grdErrorLog.RowHeadersVisible = false;
            dataGridViewCellStyle22.BackColor = Color.White;
            dataGridViewCellStyle22.ForeColor = Color.Black;
            this.grdErrorLog.RowsDefaultCellStyle = dataGridViewCellStyle22;
            this.grdErrorLog.RowTemplate.Height = 0x91;
            this.grdErrorLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdErrorLog.Size = new Size(0x1f1, 0x41);
            this.grdErrorLog.TabIndex = 1;
            this.grdErrorLog.Visible = false;
            // 
            // ErrorNum
            // 
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.WrapMode = DataGridViewTriState.True;
            this.ErrorNum.DefaultCellStyle = dataGridViewCellStyle23;
            this.ErrorNum.FillWeight = 144f;
            this.ErrorNum.HeaderText = "Error Number";
            this.ErrorNum.MinimumWidth = 0x90;
            this.ErrorNum.Name = "ErrorNum";
            this.ErrorNum.ReadOnly = true;
            this.ErrorNum.Width = 0x90;
            // 
            // TimeAfterPowerOn
            // 
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.Padding = new Padding(3, 0, 3, 0);
            this.TimeAfterPowerOn.DefaultCellStyle = dataGridViewCellStyle24;
            this.TimeAfterPowerOn.HeaderText = "Lifetime Power On";
            this.TimeAfterPowerOn.Name = "TimeAfterPowerOn";
            this.TimeAfterPowerOn.ReadOnly = true;
            this.TimeAfterPowerOn.Width = 0x76;
            // 
            // State
            // 
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.Padding = new Padding(3, 0, 3, 0);
            this.State.DefaultCellStyle = dataGridViewCellStyle25;
            this.State.HeaderText = "Device State";
            this.State.Name = "State";
            this.State.ReadOnly = true;
            this.State.Width = 0x5e;
            // 
            // Command
            // 
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.Padding = new Padding(3, 0, 3, 0);
            this.Command.DefaultCellStyle = dataGridViewCellStyle26;
            this.Command.HeaderText = "Command";
            this.Command.Name = "Command";
            this.Command.ReadOnly = true;
            this.Command.Width = 0x4f;
            // 
            // ErrorMeaning
            // 
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle27.WrapMode = DataGridViewTriState.True;
            this.ErrorMeaning.DefaultCellStyle = dataGridViewCellStyle27;
            this.ErrorMeaning.FillWeight = 160f;
            this.ErrorMeaning.HeaderText = "Error Meaning";
            this.ErrorMeaning.MinimumWidth = 150;
            this.ErrorMeaning.Name = "ErrorMeaning";
            this.ErrorMeaning.ReadOnly = true;
            this.ErrorMeaning.Width = 150;
            // 
            // ShowMore
            // 
            this.ShowMore.HeaderText = "";
            this.ShowMore.Name = "ShowMore";
            this.ShowMore.ReadOnly = true;
            this.ShowMore.Resizable = DataGridViewTriState.True;
            this.ShowMore.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ShowMore.Width = 0x13;
            // 
            // ErrorField
            // 
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle28.WrapMode = DataGridViewTriState.True;
            this.ErrorField.DefaultCellStyle = dataGridViewCellStyle28;
            this.ErrorField.HeaderText = "Error Field";
            this.ErrorField.Name = "ErrorField";
            this.ErrorField.ReadOnly = true;
            this.ErrorField.Visible = false;
            this.ErrorField.Width = 0x4f;
            // 
            // StatusField
            // 
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle29.WrapMode = DataGridViewTriState.True;
            this.StatusField.DefaultCellStyle = dataGridViewCellStyle29;
            this.StatusField.HeaderText = "Status Field";
            this.StatusField.Name = "StatusField";
            this.StatusField.ReadOnly = true;
            this.StatusField.Visible = false;
            this.StatusField.Width = 0x57;
            // 
            // DeviceField
            // 
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle30.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle30.WrapMode = DataGridViewTriState.True;
            this.DeviceField.DefaultCellStyle = dataGridViewCellStyle30;
            this.DeviceField.HeaderText = "Device Field";
            this.DeviceField.Name = "DeviceField";
            this.DeviceField.ReadOnly = true;
            this.DeviceField.Visible = false;
            this.DeviceField.Width = 0x5b;
            // 
            // CountField
            // 
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.CountField.DefaultCellStyle = dataGridViewCellStyle31;
            this.CountField.HeaderText = "Sector Count Field";
            this.CountField.Name = "CountField";
            this.CountField.ReadOnly = true;
            this.CountField.Visible = false;
            this.CountField.Width = 0x77;
            // 
            // LBAFieldOne
            // 
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.LBAFieldOne.DefaultCellStyle = dataGridViewCellStyle32;
            this.LBAFieldOne.HeaderText = "Sector Number/LBA Field One";
            this.LBAFieldOne.Name = "LBAFieldOne";
            this.LBAFieldOne.ReadOnly = true;
            this.LBAFieldOne.Visible = false;
            this.LBAFieldOne.Width = 0xb0;
            // 
            // LBAFieldTwo
            // 
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.LBAFieldTwo.DefaultCellStyle = dataGridViewCellStyle33;
            this.LBAFieldTwo.HeaderText = "Cylinder Low/LBA Field Two";
            this.LBAFieldTwo.Name = "LBAFieldTwo";
            this.LBAFieldTwo.ReadOnly = true;
            this.LBAFieldTwo.Visible = false;
            this.LBAFieldTwo.Width = 0xa6;
            // 
            // LBAFieldThree
            // 
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.LBAFieldThree.DefaultCellStyle = dataGridViewCellStyle34;
            this.LBAFieldThree.HeaderText = "Cylinder High/LBA Field Three";
            this.LBAFieldThree.Name = "LBAFieldThree";
            this.LBAFieldThree.ReadOnly = true;
            this.LBAFieldThree.Visible = false;
            this.LBAFieldThree.Width = 0xaf;
            // 
            // ErrorIndex
            // 
            this.ErrorIndex.HeaderText = "Error Index";
            this.ErrorIndex.Name = "ErrorIndex";
            this.ErrorIndex.ReadOnly = true;
            this.ErrorIndex.Visible = false;
            this.ErrorIndex.Width = 0x53;
            // 
            // ExtendedError
            // 
            dataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle35.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle35.WrapMode = DataGridViewTriState.True;
            this.ExtendedError.DefaultCellStyle = dataGridViewCellStyle35;
            this.ExtendedError.HeaderText = "Extended Information";
            this.ExtendedError.Name = "ExtendedError";
            this.ExtendedError.ReadOnly = true;
            this.ExtendedError.Visible = false;
            this.ExtendedError.Width = 0x84;
            // 
            // ExtendedError2
            // 
            dataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle36.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle36.WrapMode = DataGridViewTriState.True;
            this.ExtendedError2.DefaultCellStyle = dataGridViewCellStyle36;
            this.ExtendedError2.HeaderText = "Extended Information";
            this.ExtendedError2.Name = "ExtendedError2";
            this.ExtendedError2.ReadOnly = true;
            this.ExtendedError2.Visible = false;
            this.ExtendedError2.Width = 0x84;
            // 
            // ExtendedError3
            // 
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle37.Padding = new Padding(3, 0, 3, 0);
            dataGridViewCellStyle37.WrapMode = DataGridViewTriState.True;
            this.ExtendedError3.DefaultCellStyle = dataGridViewCellStyle37;
            this.ExtendedError3.HeaderText = "Extended Information";
            this.ExtendedError3.MinimumWidth = 0x9f;
            this.ExtendedError3.Name = "ExtendedError3";
            this.ExtendedError3.ReadOnly = true;
            this.ExtendedError3.Visible = false;
            this.ExtendedError3.Width = 0x9f;
            // 
            // ShowLess
            // 
            this.ShowLess.HeaderText = "";
            this.ShowLess.Name = "ShowLess";
            this.ShowLess.ReadOnly = true;
            this.ShowLess.Visible = false;
            this.ShowLess.Width = 5;
            // 
            // lblSmartDisabledTwo
            // 
            this.lblSmartDisabledTwo.BackColor = Color.Transparent;
            this.lblSmartDisabledTwo.FillParent = false;
            this.lblSmartDisabledTwo.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblSmartDisabledTwo.ForeColor = Color.Black;
            this.lblSmartDisabledTwo.HeaderHeight = 0x10;
            this.lblSmartDisabledTwo.HeaderWidth = 30;
            this.lblSmartDisabledTwo.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblSmartDisabledTwo.LineHeight = 2;
            this.lblSmartDisabledTwo.Location = new Point(0x41, 0x35);
            this.lblSmartDisabledTwo.Margin = new Padding(4);
            this.lblSmartDisabledTwo.Name = "lblSmartDisabledTwo";
            this.lblSmartDisabledTwo.Size = new Size(0x1c9, 30);
            this.lblSmartDisabledTwo.TabIndex = 0x4a;
            this.lblSmartDisabledTwo.Title = "S.M.A.R.T Data Collection Disabled.";
            this.lblSmartDisabledTwo.TitlePadding = new Point(5, -1);
            this.lblSmartDisabledTwo.Visible = false;
            // 
            // lblSmartUnavailableTwo
            // 
            this.lblSmartUnavailableTwo.BackColor = Color.Transparent;
            this.lblSmartUnavailableTwo.FillParent = false;
            this.lblSmartUnavailableTwo.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblSmartUnavailableTwo.ForeColor = Color.Black;
            this.lblSmartUnavailableTwo.HeaderHeight = 0x10;
            this.lblSmartUnavailableTwo.HeaderWidth = 30;
            this.lblSmartUnavailableTwo.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblSmartUnavailableTwo.LineHeight = 2;
            this.lblSmartUnavailableTwo.Location = new Point(0x41, 0x47);
            this.lblSmartUnavailableTwo.Margin = new Padding(4);
            this.lblSmartUnavailableTwo.Name = "lblSmartUnavailableTwo";
            this.lblSmartUnavailableTwo.Size = new Size(0x1c9, 30);
            this.lblSmartUnavailableTwo.TabIndex = 0x49;
            this.lblSmartUnavailableTwo.Title = "Error Logs Unavailable.";
            this.lblSmartUnavailableTwo.TitlePadding = new Point(5, -1);
            this.lblSmartUnavailableTwo.Visible = false;
            // 
            // tabTemperature
            // 
            this.tabTemperature.BackColor = Color.White;
            this.tabTemperature.Controls.Add(this.lblTemperatureUnavailableDescription);
            this.tabTemperature.Controls.Add(this.btnClearTemperature);
            this.tabTemperature.Controls.Add(this.btnCopyTemperature);
            this.tabTemperature.Controls.Add(this.lblTemperatureUnavailable);
            this.tabTemperature.Controls.Add(this.lgTemperature);
            this.tabTemperature.Location = new Point(4, 0x16);
            this.tabTemperature.Name = "tabTemperature";
            this.tabTemperature.Size = new Size(0x1f1, 0x5f);
            this.tabTemperature.TabIndex = 4;
            this.tabTemperature.Text = "Temperature";
            // 
            // lblTemperatureUnavailableDescription
            // 
            this.lblTemperatureUnavailableDescription.AutoSize = true;
            this.lblTemperatureUnavailableDescription.BackColor = Color.Transparent;
            this.lblTemperatureUnavailableDescription.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTemperatureUnavailableDescription.ForeColor = Color.Black;
            this.lblTemperatureUnavailableDescription.Location = new Point(0x23, 0x52);
            this.lblTemperatureUnavailableDescription.Name = "lblTemperatureUnavailableDescription";
            this.lblTemperatureUnavailableDescription.Size = new Size(0x1c9, 0x12);
            this.lblTemperatureUnavailableDescription.TabIndex = 0x54;
            this.lblTemperatureUnavailableDescription.Text = "This Hard Drive or System does not support this S.M.A.R.T attribute.";
            this.lblTemperatureUnavailableDescription.Visible = false;
            // 
            // btnClearTemperature
            // 
            this.btnClearTemperature.ForeColor = Color.Black;
            this.btnClearTemperature.Location = new Point(380, 0x7c);
            this.btnClearTemperature.Name = "btnClearTemperature";
            this.btnClearTemperature.Size = new Size(0x4e, 0x17);
            this.btnClearTemperature.TabIndex = 6;
            this.btnClearTemperature.Text = "Clear All";
            this.btnClearTemperature.UseVisualStyleBackColor = true;
            this.btnClearTemperature.Click += new EventHandler(this.btnClearTemperature_Click);
            // 
            // btnCopyTemperature
            // 
            this.btnCopyTemperature.BackgroundImage = copy_64;
            this.btnCopyTemperature.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCopyTemperature.FlatAppearance.BorderSize = 0;
            this.btnCopyTemperature.ForeColor = Color.Black;
            this.btnCopyTemperature.Location = new Point(0x1d8, 13);
            this.btnCopyTemperature.Name = "btnCopyTemperature";
            this.btnCopyTemperature.Size = new Size(0x23, 0x23);
            this.btnCopyTemperature.TabIndex = 0x4b;
            this.ttCapabilities.SetToolTip(this.btnCopyTemperature, "Copy All Details to Clipboard");
            this.btnCopyTemperature.UseVisualStyleBackColor = true;
            this.btnCopyTemperature.Click += new EventHandler(this.btnCopyTemperature_Click);
            // 
            // lblTemperatureUnavailable
            // 
            this.lblTemperatureUnavailable.BackColor = Color.Transparent;
            this.lblTemperatureUnavailable.FillParent = false;
            this.lblTemperatureUnavailable.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblTemperatureUnavailable.ForeColor = Color.Black;
            this.lblTemperatureUnavailable.HeaderHeight = 0x10;
            this.lblTemperatureUnavailable.HeaderWidth = 30;
            this.lblTemperatureUnavailable.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblTemperatureUnavailable.LineHeight = 2;
            this.lblTemperatureUnavailable.Location = new Point(0x55, 0x30);
            this.lblTemperatureUnavailable.Margin = new Padding(4);
            this.lblTemperatureUnavailable.Name = "lblTemperatureUnavailable";
            this.lblTemperatureUnavailable.Size = new Size(0x1c9, 30);
            this.lblTemperatureUnavailable.TabIndex = 0x4a;
            this.lblTemperatureUnavailable.Title = "Temperature Unavailable.";
            this.lblTemperatureUnavailable.TitlePadding = new Point(5, -1);
            this.lblTemperatureUnavailable.Visible = false;
            // 
            // lgTemperature
            // 
            this.lgTemperature.AutoMaxValue = false;
            this.lgTemperature.AxisColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgTemperature.AxisWidth = 1f;
            this.lgTemperature.BackColor = Color.Transparent;
            this.lgTemperature.BottomPad = new Point(0x44, 40);
            this.lgTemperature.DisplayLastValue = false;
            this.lgTemperature.Dock = DockStyle.Fill;
            this.lgTemperature.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lgTemperature.ForeColor = Color.Black;
            this.lgTemperature.GraphTitle = "";
            this.lgTemperature.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgTemperature.LineWidth = 1f;
            this.lgTemperature.Location = new Point(0, 0);
            this.lgTemperature.MarkPoints = true;
            this.lgTemperature.MarkPointsWidth = 5f;
            this.lgTemperature.MaxValueColor = Color.Orange;
            this.lgTemperature.MaxValueY = 0;
            this.lgTemperature.Name = "lgTemperature";
            this.lgTemperature.Precision = 1;
            this.lgTemperature.ScaleLineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgTemperature.ScaleTextColor = Color.Black;
            this.lgTemperature.Size = new Size(0x1f1, 0x5f);
            this.lgTemperature.StartXScaleAtFirstEntry = false;
            this.lgTemperature.TabIndex = 0;
            this.lgTemperature.TitleFont = new Font("Arial", 9f);
            this.lgTemperature.ToolTipUnits = "°C";
            this.lgTemperature.UseMaxValueY = false;
            this.lgTemperature.XAxisLabel = "Time (Minutes)";
            this.lgTemperature.XScalePadY = 30;
            this.lgTemperature.XScalePointLineLength = 8;
            this.lgTemperature.XScalePoints = 5;
            this.lgTemperature.YAxisLabel = "Temperature (°C)";
            this.lgTemperature.YScalePadX = 0x3f;
            this.lgTemperature.YScalePointLineLength = 8;
            this.lgTemperature.YScalePoints = 5;
            // 
            // tabUsage
            // 
            this.tabUsage.BackColor = Color.White;
            this.tabUsage.Controls.Add(this.panel1);
            this.tabUsage.Location = new Point(4, 0x16);
            this.tabUsage.Name = "tabUsage";
            this.tabUsage.Size = new Size(0x1f1, 0x5f);
            this.tabUsage.TabIndex = 5;
            this.tabUsage.Text = "Disk Usage";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.lnkEnableDiskUsage);
            this.panel1.Controls.Add(this.btnCopyDiskUsage);
            this.panel1.Controls.Add(this.hdrDiskWrite);
            this.panel1.Controls.Add(this.hrdDiskRead);
            this.panel1.Controls.Add(this.lgDiskRead);
            this.panel1.Controls.Add(this.lblUsageMonitoringDisabledMessage);
            this.panel1.Controls.Add(this.lblDiskUsageDisabled);
            this.panel1.Controls.Add(this.btnClearUsage);
            this.panel1.Controls.Add(this.lblEnableDiskUsage);
            this.panel1.Controls.Add(this.btnEnableDiskUsage);
            this.panel1.Controls.Add(this.lblDiskUsageUnavailable);
            this.panel1.Controls.Add(this.lgDiskWrite);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x1f1, 0x5f);
            this.panel1.TabIndex = 2;
            // 
            // lnkEnableDiskUsage
            // 
            this.lnkEnableDiskUsage.AutoSize = true;
            this.lnkEnableDiskUsage.BackColor = Color.Transparent;
            this.lnkEnableDiskUsage.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnkEnableDiskUsage.ForeColor = Color.Black;
            this.lnkEnableDiskUsage.LinkColor = Color.Black;
            this.lnkEnableDiskUsage.Location = new Point(0x98, 0xcf);
            this.lnkEnableDiskUsage.Name = "lnkEnableDiskUsage";
            this.lnkEnableDiskUsage.Size = new Size(0x99, 0x12);
            this.lnkEnableDiskUsage.TabIndex = 0x52;
            this.lnkEnableDiskUsage.TabStop = true;
            this.lnkEnableDiskUsage.Text = "Click here to enable it.";
            this.lnkEnableDiskUsage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEnableDiskUsage_LinkClicked);
            // 
            // btnCopyDiskUsage
            // 
            this.btnCopyDiskUsage.BackgroundImage = copy_64;
            this.btnCopyDiskUsage.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCopyDiskUsage.FlatAppearance.BorderSize = 0;
            this.btnCopyDiskUsage.Location = new Point(0x1ca, 0x25);
            this.btnCopyDiskUsage.Name = "btnCopyDiskUsage";
            this.btnCopyDiskUsage.Size = new Size(0x23, 0x23);
            this.btnCopyDiskUsage.TabIndex = 0x4c;
            this.ttCapabilities.SetToolTip(this.btnCopyDiskUsage, "Copy All Details to Clipboard");
            this.btnCopyDiskUsage.UseVisualStyleBackColor = true;
            this.btnCopyDiskUsage.Click += new EventHandler(this.btnCopyDiskUsage_Click);
            // 
            // hdrDiskWrite
            // 
            this.hdrDiskWrite.BackColor = Color.Transparent;
            this.hdrDiskWrite.FillParent = true;
            this.hdrDiskWrite.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.hdrDiskWrite.ForeColor = Color.Black;
            this.hdrDiskWrite.HeaderHeight = 0x10;
            this.hdrDiskWrite.HeaderWidth = 30;
            this.hdrDiskWrite.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.hdrDiskWrite.LineHeight = 2;
            this.hdrDiskWrite.Location = new Point(10, 0xa3);
            this.hdrDiskWrite.Margin = new Padding(4);
            this.hdrDiskWrite.Name = "hdrDiskWrite";
            this.hdrDiskWrite.Size = new Size(0x1c9, 0x11);
            this.hdrDiskWrite.TabIndex = 0x45;
            this.hdrDiskWrite.Title = "Disk Write.";
            this.hdrDiskWrite.TitlePadding = new Point(5, -1);
            // 
            // hrdDiskRead
            // 
            this.hrdDiskRead.BackColor = Color.Transparent;
            this.hrdDiskRead.FillParent = true;
            this.hrdDiskRead.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.hrdDiskRead.ForeColor = Color.Black;
            this.hrdDiskRead.HeaderHeight = 0x10;
            this.hrdDiskRead.HeaderWidth = 30;
            this.hrdDiskRead.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.hrdDiskRead.LineHeight = 2;
            this.hrdDiskRead.Location = new Point(10, 2);
            this.hrdDiskRead.Margin = new Padding(4);
            this.hrdDiskRead.Name = "hrdDiskRead";
            this.hrdDiskRead.Size = new Size(0x1c9, 30);
            this.hrdDiskRead.TabIndex = 0x44;
            this.hrdDiskRead.Title = "Disk Read.";
            this.hrdDiskRead.TitlePadding = new Point(5, -1);
            // 
            // lgDiskRead
            // 
            this.lgDiskRead.AutoMaxValue = false;
            this.lgDiskRead.AxisColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgDiskRead.AxisWidth = 1f;
            this.lgDiskRead.BackColor = Color.Transparent;
            this.lgDiskRead.BottomPad = new Point(90, 0x23);
            this.lgDiskRead.DisplayLastValue = true;
            this.lgDiskRead.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lgDiskRead.ForeColor = Color.Black;
            this.lgDiskRead.GraphTitle = "";
            this.lgDiskRead.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgDiskRead.LineWidth = 1f;
            this.lgDiskRead.Location = new Point(3, 0x17);
            this.lgDiskRead.MarkPoints = true;
            this.lgDiskRead.MarkPointsWidth = 5f;
            this.lgDiskRead.MaxValueColor = Color.Orange;
            this.lgDiskRead.MaxValueY = 0;
            this.lgDiskRead.Name = "lgDiskRead";
            this.lgDiskRead.Precision = 0;
            this.lgDiskRead.ScaleLineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgDiskRead.ScaleTextColor = Color.Black;
            this.lgDiskRead.Size = new Size(0x1f7, 0x8f);
            this.lgDiskRead.StartXScaleAtFirstEntry = false;
            this.lgDiskRead.TabIndex = 2;
            this.lgDiskRead.TitleFont = new Font("Arial", 11f, FontStyle.Underline);
            this.ttCapabilities.SetToolTip(this.lgDiskRead, "Displays the current Hard Drive's Read Rate. Usage Monitoring can cause performance issues,\r\nand can be disabled through the Options menu.");
            this.lgDiskRead.ToolTipUnits = "KBps";
            this.lgDiskRead.UseMaxValueY = true;
            this.lgDiskRead.XAxisLabel = "Time (Seconds)";
            this.lgDiskRead.XScalePadY = 0x19;
            this.lgDiskRead.XScalePointLineLength = 8;
            this.lgDiskRead.XScalePoints = 5;
            this.lgDiskRead.YAxisLabel = "Kilobytes";
            this.lgDiskRead.YScalePadX = 0x55;
            this.lgDiskRead.YScalePointLineLength = 8;
            this.lgDiskRead.YScalePoints = 5;
            // 
            // lblUsageMonitoringDisabledMessage
            // 
            this.lblUsageMonitoringDisabledMessage.AutoSize = true;
            this.lblUsageMonitoringDisabledMessage.BackColor = Color.Transparent;
            this.lblUsageMonitoringDisabledMessage.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblUsageMonitoringDisabledMessage.ForeColor = Color.Black;
            this.lblUsageMonitoringDisabledMessage.Location = new Point(0x4d, 0xbd);
            this.lblUsageMonitoringDisabledMessage.Name = "lblUsageMonitoringDisabledMessage";
            this.lblUsageMonitoringDisabledMessage.Size = new Size(0x198, 0x24);
            this.lblUsageMonitoringDisabledMessage.TabIndex = 0x51;
            this.lblUsageMonitoringDisabledMessage.Text = "Usage monitoring is disabled by default due to the resources \r\nit requires.";
            // 
            // lblDiskUsageDisabled
            // 
            this.lblDiskUsageDisabled.BackColor = Color.Transparent;
            this.lblDiskUsageDisabled.FillParent = false;
            this.lblDiskUsageDisabled.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblDiskUsageDisabled.ForeColor = Color.Black;
            this.lblDiskUsageDisabled.HeaderHeight = 0x10;
            this.lblDiskUsageDisabled.HeaderWidth = 30;
            this.lblDiskUsageDisabled.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblDiskUsageDisabled.LineHeight = 2;
            this.lblDiskUsageDisabled.Location = new Point(80, 0xa1);
            this.lblDiskUsageDisabled.Margin = new Padding(4);
            this.lblDiskUsageDisabled.Name = "lblDiskUsageDisabled";
            this.lblDiskUsageDisabled.Size = new Size(0x1ac, 0x1d);
            this.lblDiskUsageDisabled.TabIndex = 80;
            this.lblDiskUsageDisabled.Title = "Disk Usage Monitoring Disabled.";
            this.lblDiskUsageDisabled.TitlePadding = new Point(5, -1);
            this.lblDiskUsageDisabled.Visible = false;
            // 
            // btnClearUsage
            // 
            this.btnClearUsage.ForeColor = Color.Black;
            this.btnClearUsage.Location = new Point(0x16b, 0x12b);
            this.btnClearUsage.Name = "btnClearUsage";
            this.btnClearUsage.Size = new Size(0x3a, 0x17);
            this.btnClearUsage.TabIndex = 0x4f;
            this.btnClearUsage.Text = "Clear All";
            this.btnClearUsage.UseVisualStyleBackColor = true;
            this.btnClearUsage.Click += new EventHandler(this.btnClearUsage_Click);
            // 
            // lblEnableDiskUsage
            // 
            this.lblEnableDiskUsage.AutoSize = true;
            this.lblEnableDiskUsage.BackColor = Color.Transparent;
            this.lblEnableDiskUsage.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblEnableDiskUsage.ForeColor = Color.Black;
            this.lblEnableDiskUsage.Location = new Point(0x36, 0x117);
            this.lblEnableDiskUsage.Name = "lblEnableDiskUsage";
            this.lblEnableDiskUsage.Size = new Size(0x1b7, 0x12);
            this.lblEnableDiskUsage.TabIndex = 0x4e;
            this.lblEnableDiskUsage.Text = "Disk Usage is not enabled or not working on this system.";
            this.lblEnableDiskUsage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnEnableDiskUsage
            // 
            this.btnEnableDiskUsage.ForeColor = Color.Black;
            this.btnEnableDiskUsage.Location = new Point(0xb7, 0x12f);
            this.btnEnableDiskUsage.Name = "btnEnableDiskUsage";
            this.btnEnableDiskUsage.Size = new Size(0x92, 0x1f);
            this.btnEnableDiskUsage.TabIndex = 0x4d;
            this.btnEnableDiskUsage.Text = "Try to Enable Disk Usage";
            this.btnEnableDiskUsage.UseVisualStyleBackColor = true;
            this.btnEnableDiskUsage.Click += new EventHandler(this.btnEnableDiskUsage_Click);
            // 
            // lblDiskUsageUnavailable
            // 
            this.lblDiskUsageUnavailable.BackColor = Color.Transparent;
            this.lblDiskUsageUnavailable.FillParent = false;
            this.lblDiskUsageUnavailable.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);
            this.lblDiskUsageUnavailable.ForeColor = Color.Black;
            this.lblDiskUsageUnavailable.HeaderHeight = 0x10;
            this.lblDiskUsageUnavailable.HeaderWidth = 30;
            this.lblDiskUsageUnavailable.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lblDiskUsageUnavailable.LineHeight = 2;
            this.lblDiskUsageUnavailable.Location = new Point(80, 0x14d);
            this.lblDiskUsageUnavailable.Margin = new Padding(4);
            this.lblDiskUsageUnavailable.Name = "lblDiskUsageUnavailable";
            this.lblDiskUsageUnavailable.Size = new Size(0x184, 0x1d);
            this.lblDiskUsageUnavailable.TabIndex = 0x4b;
            this.lblDiskUsageUnavailable.Title = "Disk Usage Unavailable.";
            this.lblDiskUsageUnavailable.TitlePadding = new Point(5, -1);
            this.lblDiskUsageUnavailable.Visible = false;
            // 
            // lgDiskWrite
            // 
            this.lgDiskWrite.AutoMaxValue = false;
            this.lgDiskWrite.AxisColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgDiskWrite.AxisWidth = 1f;
            this.lgDiskWrite.BackColor = Color.Transparent;
            this.lgDiskWrite.BottomPad = new Point(90, 0x23);
            this.lgDiskWrite.DisplayLastValue = true;
            this.lgDiskWrite.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lgDiskWrite.ForeColor = Color.Black;
            this.lgDiskWrite.GraphTitle = "";
            this.lgDiskWrite.LineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgDiskWrite.LineWidth = 1f;
            this.lgDiskWrite.Location = new Point(0, 0xad);
            this.lgDiskWrite.MarkPoints = true;
            this.lgDiskWrite.MarkPointsWidth = 5f;
            this.lgDiskWrite.MaxValueColor = Color.Orange;
            this.lgDiskWrite.MaxValueY = 0;
            this.lgDiskWrite.Name = "lgDiskWrite";
            this.lgDiskWrite.Precision = 0;
            this.lgDiskWrite.ScaleLineColor = Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.lgDiskWrite.ScaleTextColor = Color.Black;
            this.lgDiskWrite.Size = new Size(0x1f7, 0x95);
            this.lgDiskWrite.StartXScaleAtFirstEntry = false;
            this.lgDiskWrite.TabIndex = 1;
            this.lgDiskWrite.TitleFont = new Font("Arial", 11f, FontStyle.Underline);
            this.ttCapabilities.SetToolTip(this.lgDiskWrite, "Displays the current Hard Drive's Write Rate. Usage Monitoring can cause performance issues,\r\nand can be disabled through the Options menu.");
            this.lgDiskWrite.ToolTipUnits = "KBps";
            this.lgDiskWrite.UseMaxValueY = true;
            this.lgDiskWrite.XAxisLabel = "Time (Seconds)";
            this.lgDiskWrite.XScalePadY = 0x19;
            this.lgDiskWrite.XScalePointLineLength = 8;
            this.lgDiskWrite.XScalePoints = 5;
            this.lgDiskWrite.YAxisLabel = "Kilobytes";
            this.lgDiskWrite.YScalePadX = 0x55;
            this.lgDiskWrite.YScalePointLineLength = 8;
            this.lgDiskWrite.YScalePoints = 5;
            // 
            // imageListTab
            // 
            this.imageListTab.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListTab.ImageStream")));
            this.imageListTab.TransparentColor = Color.Transparent;
            this.imageListTab.Images.SetKeyName(0, "loading2.gif");
            this.imageListTab.Images.SetKeyName(1, "loading2_0.png");
            this.imageListTab.Images.SetKeyName(2, "loading2_1.png");
            this.imageListTab.Images.SetKeyName(3, "loading2_2.png");
            this.imageListTab.Images.SetKeyName(4, "loading2_3.png");
            this.imageListTab.Images.SetKeyName(5, "loading2_4.png");
            this.imageListTab.Images.SetKeyName(6, "loading2_5.png");
            this.imageListTab.Images.SetKeyName(7, "loading2_6.png");
            this.imageListTab.Images.SetKeyName(8, "loading2_7.png");
            this.imageListTab.Images.SetKeyName(9, "loading2_8.png");
            this.imageListTab.Images.SetKeyName(10, "loading2_9.png");
            this.imageListTab.Images.SetKeyName(11, "loading2_10.png");
            this.imageListTab.Images.SetKeyName(12, "loading2_11.png");
            this.imageListTab.Images.SetKeyName(13, "loading2_12.png");
            this.imageListTab.Images.SetKeyName(14, "loading2_13.png");
            // 
            // ctxHDD
            // 
            ToolStripItemCollection items34 = ctxHDD.Items;
            ToolStripItem[] toolStripItemArray7 = { this.mnuRawWaiting, this.mnuRawDeviceID, this.mnuRawSmartVer, this.mnuRawSmartStatus, this.mnuRawSmartAttrib, this.mnuRawSmartThreshold, this.mnuRawSmartErrorLog, this.mnuRawSmartSelfTestLog, this.mnuRawSataPhyLog, this.toolStripSeparator1, this.mnuAccessMethod, this.toolStripSeparator2, this.mnuPerformMaintenance, this.toolStripSeparator5, this.tsViewAlerts, this.tsResetAlert };
            items34.AddRange(toolStripItemArray7);
            this.ctxHDD.Name = "ctxHDD";
            this.ctxHDD.Size = new Size(0xed, 0x134);
            // 
            // mnuRawWaiting
            // 
            this.mnuRawWaiting.Name = "mnuRawWaiting";
            this.mnuRawWaiting.Size = new Size(0xec, 0x16);
            this.mnuRawWaiting.Text = "---Waiting---";
            // 
            // mnuRawDeviceID
            // 
            this.mnuRawDeviceID.Name = "mnuRawDeviceID";
            this.mnuRawDeviceID.Size = new Size(0xec, 0x16);
            this.mnuRawDeviceID.Tag = "1";
            this.mnuRawDeviceID.Text = "View Raw Device Identity";
            // 
            // mnuRawSmartVer
            // 
            this.mnuRawSmartVer.Name = "mnuRawSmartVer";
            this.mnuRawSmartVer.Size = new Size(0xec, 0x16);
            this.mnuRawSmartVer.Tag = "2";
            this.mnuRawSmartVer.Text = "View Raw SMART Version";
            // 
            // mnuRawSmartStatus
            // 
            this.mnuRawSmartStatus.Name = "mnuRawSmartStatus";
            this.mnuRawSmartStatus.Size = new Size(0xec, 0x16);
            this.mnuRawSmartStatus.Tag = "3";
            this.mnuRawSmartStatus.Text = "View Raw SMART Status";
            // 
            // mnuRawSmartAttrib
            // 
            this.mnuRawSmartAttrib.Name = "mnuRawSmartAttrib";
            this.mnuRawSmartAttrib.Size = new Size(0xec, 0x16);
            this.mnuRawSmartAttrib.Tag = "4";
            this.mnuRawSmartAttrib.Text = "View Raw SMART Attributes";
            // 
            // mnuRawSmartThreshold
            // 
            this.mnuRawSmartThreshold.Name = "mnuRawSmartThreshold";
            this.mnuRawSmartThreshold.Size = new Size(0xec, 0x16);
            this.mnuRawSmartThreshold.Tag = "5";
            this.mnuRawSmartThreshold.Text = "View Raw SMART Thresholds";
            // 
            // mnuRawSmartErrorLog
            // 
            this.mnuRawSmartErrorLog.Name = "mnuRawSmartErrorLog";
            this.mnuRawSmartErrorLog.Size = new Size(0xec, 0x16);
            this.mnuRawSmartErrorLog.Tag = "6";
            this.mnuRawSmartErrorLog.Text = "View Raw SMART Error Log";
            // 
            // mnuRawSmartSelfTestLog
            // 
            this.mnuRawSmartSelfTestLog.Name = "mnuRawSmartSelfTestLog";
            this.mnuRawSmartSelfTestLog.Size = new Size(0xec, 0x16);
            this.mnuRawSmartSelfTestLog.Tag = "7";
            this.mnuRawSmartSelfTestLog.Text = "View Raw SMART Self Test Log";
            // 
            // mnuRawSataPhyLog
            // 
            this.mnuRawSataPhyLog.Name = "mnuRawSataPhyLog";
            this.mnuRawSataPhyLog.Size = new Size(0xec, 0x16);
            this.mnuRawSataPhyLog.Tag = "8";
            this.mnuRawSataPhyLog.Text = "View Raw SATA Phy Log";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0xe9, 6);
            // 
            // mnuAccessMethod
            // 
            ToolStripItemCollection items35 = mnuAccessMethod.DropDownItems;
            ToolStripItem[] toolStripItemArray8 = { this.mnuAccessMethodATA, this.mnuAccessMethodATAPass, this.mnuAccessMethodSTA, this.mnuAccessMethodSunplus, this.mnuAccessMethodAlternate, this.mnuAccessMethodWMI, this.toolStripSeparator6, this.mnuAccessMethodAuto };
            items35.AddRange(toolStripItemArray8);
            this.mnuAccessMethod.Name = "mnuAccessMethod";
            this.mnuAccessMethod.Size = new Size(0xec, 0x16);
            this.mnuAccessMethod.Text = "Access Method";
            // 
            // mnuAccessMethodATA
            // 
            this.mnuAccessMethodATA.Name = "mnuAccessMethodATA";
            this.mnuAccessMethodATA.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodATA.Text = "ATA";
            // 
            // mnuAccessMethodATAPass
            // 
            this.mnuAccessMethodATAPass.Name = "mnuAccessMethodATAPass";
            this.mnuAccessMethodATAPass.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodATAPass.Text = "ATA Passthrough";
            // 
            // mnuAccessMethodSTA
            // 
            this.mnuAccessMethodSTA.Name = "mnuAccessMethodSTA";
            this.mnuAccessMethodSTA.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodSTA.Text = "SCSI to ATA (USB)";
            // 
            // mnuAccessMethodSunplus
            // 
            this.mnuAccessMethodSunplus.Name = "mnuAccessMethodSunplus";
            this.mnuAccessMethodSunplus.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodSunplus.Text = "Sunplus SCSI to ATA (USB)";
            // 
            // mnuAccessMethodAlternate
            // 
            this.mnuAccessMethodAlternate.Name = "mnuAccessMethodAlternate";
            this.mnuAccessMethodAlternate.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodAlternate.Text = "Alternate";
            // 
            // mnuAccessMethodWMI
            // 
            this.mnuAccessMethodWMI.Name = "mnuAccessMethodWMI";
            this.mnuAccessMethodWMI.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodWMI.Text = "WMI";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(0xd3, 6);
            // 
            // mnuAccessMethodAuto
            // 
            this.mnuAccessMethodAuto.Name = "mnuAccessMethodAuto";
            this.mnuAccessMethodAuto.Size = new Size(0xd6, 0x16);
            this.mnuAccessMethodAuto.Text = "Automatic";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(0xe9, 6);
            // 
            // mnuPerformMaintenance
            // 
            this.mnuPerformMaintenance.Name = "mnuPerformMaintenance";
            this.mnuPerformMaintenance.Size = new Size(0xec, 0x16);
            this.mnuPerformMaintenance.Text = "Perform Maintenance Now";
            this.mnuPerformMaintenance.Click += new EventHandler(this.mnuPerformMaintenance_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(0xe9, 6);
            // 
            // tsViewAlerts
            // 
            this.tsViewAlerts.Name = "tsViewAlerts";
            this.tsViewAlerts.Size = new Size(0xec, 0x16);
            this.tsViewAlerts.Text = "View Alert History";
            this.tsViewAlerts.Click += new EventHandler(this.tsViewAlerts_Click);
            // 
            // tsResetAlert
            // 
            this.tsResetAlert.Name = "tsResetAlert";
            this.tsResetAlert.Size = new Size(0xec, 0x16);
            this.tsResetAlert.Text = "Reset Alert History";
            this.tsResetAlert.Click += new EventHandler(this.tsResetAlert_Click);
            // 
            // ctxErrorCommand
            // 
            ToolStripItemCollection items36 = this.ctxErrorCommand.Items;
            ToolStripItem[] toolStripItemArray9 = { this.mnuViewCommands, this.toolStripSeparator3, this.mnuCopyErrorLog, this.mnuCopyErrorLogAll };
            items36.AddRange(toolStripItemArray9);
            this.ctxErrorCommand.Name = "ctxErrorCommand";
            this.ctxErrorCommand.Size = new Size(0xe4, 0x4c);
            // 
            // mnuViewCommands
            // 
            this.mnuViewCommands.Name = "mnuViewCommands";
            this.mnuViewCommands.Size = new Size(0xe3, 0x16);
            this.mnuViewCommands.Text = "View Proceeding Commands";
            this.mnuViewCommands.Click += new EventHandler(this.mnuViewCommands_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(0xe0, 6);
            // 
            // mnuCopyErrorLog
            // 
            this.mnuCopyErrorLog.Name = "mnuCopyErrorLog";
            this.mnuCopyErrorLog.Size = new Size(0xe3, 0x16);
            this.mnuCopyErrorLog.Text = "Copy Selected to Clipboard";
            this.mnuCopyErrorLog.Click += new EventHandler(this.mnuCopyErrorLog_Click);
            // 
            // mnuCopyErrorLogAll
            // 
            this.mnuCopyErrorLogAll.Name = "mnuCopyErrorLogAll";
            this.mnuCopyErrorLogAll.Size = new Size(0xe3, 0x16);
            this.mnuCopyErrorLogAll.Text = "Copy All to Clipboard";
            this.mnuCopyErrorLogAll.Click += new EventHandler(this.mnuCopyErrorLogAll_Click);
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(0)))), ((int)(((byte)(184)))));
            this.imageListSmall.Images.SetKeyName(0, "hdd_new_small.png");
            this.imageListSmall.Images.SetKeyName(1, "hdd_new_green_small.png");
            this.imageListSmall.Images.SetKeyName(2, "hdd_new_orange_small.png");
            this.imageListSmall.Images.SetKeyName(3, "hdd_new_red_small.png");
            this.imageListSmall.Images.SetKeyName(4, "hdd_new_black_small.png");
            this.imageListSmall.Images.SetKeyName(5, "hdd_new_small.png");
            this.imageListSmall.Images.SetKeyName(6, "hdd_new_refresh_stopped_16.png");
            this.imageListSmall.Images.SetKeyName(7, "hdd_new_orange_small_increase.png");
            this.imageListSmall.Images.SetKeyName(8, "hdd_new_red_sma__increase_2.png");
            this.imageListSmall.Images.SetKeyName(9, "hdd_new_black_small_increase.png");
            this.imageListSmall.Images.SetKeyName(10, "hdd_new_purple_24.png");
            this.imageListSmall.Images.SetKeyName(11, "hdd_new_purple_increase.png");
            // 
            // tsTrialExpire
            // 
            this.tsTrialExpire.Interval = 0x36ee80;
            this.tsTrialExpire.Tick += new EventHandler(this.tsTrialExpire_Tick);
            // 
            // ctxDeviceTree
            // 
            ToolStripItemCollection items37 = this.ctxDeviceTree.Items;
            ToolStripItem[] toolStripItemArray10 = { this.mnuDeviceTreeCopy, this.mnuDeviceTreeCopyAll };
            items37.AddRange(toolStripItemArray10);
            this.ctxDeviceTree.Name = "ctxDeviceTree";
            this.ctxDeviceTree.Size = new Size(0xcc, 0x30);
            // 
            // mnuDeviceTreeCopy
            // 
            this.mnuDeviceTreeCopy.Name = "mnuDeviceTreeCopy";
            this.mnuDeviceTreeCopy.Size = new Size(0xcb, 0x16);
            this.mnuDeviceTreeCopy.Text = "Copy Node to Clipboard";
            this.mnuDeviceTreeCopy.Click += new EventHandler(this.mnuDeviceTreeCopy_Click);
            // 
            // mnuDeviceTreeCopyAll
            // 
            this.mnuDeviceTreeCopyAll.Name = "mnuDeviceTreeCopyAll";
            this.mnuDeviceTreeCopyAll.Size = new Size(0xcb, 0x16);
            this.mnuDeviceTreeCopyAll.Text = "Copy All to Clipboard";
            this.mnuDeviceTreeCopyAll.Click += new EventHandler(this.mnuDeviceTreeCopyAll_Click);
            // 
            // tsMaintenance
            // 
            this.tsMaintenance.Interval = 30000;
            this.tsMaintenance.Tick += new EventHandler(this.tsMaintenance_Tick);
            // 
            // tsUsage
            // 
            this.tsUsage.Interval = 0x3e8;
            this.tsUsage.Tick += new EventHandler(this.tsUsage_Tick);
            // 
            // tsSelfTestRefresher
            // 
            this.tsSelfTestRefresher.Interval = 30000;
            this.tsSelfTestRefresher.Tick += new EventHandler(this.tsSelfTestRefresher_Tick);
            // 
            // txtSmartData
            // 
            ToolStripItemCollection items38 = this.txtSmartData.Items;
            ToolStripItem[] toolStripItemArray11 = { this.mnuCopySmartData, this.mnuCopySmartDataAll };
            items38.AddRange(toolStripItemArray11);
            this.txtSmartData.Name = "txtSmartData";
            this.txtSmartData.Size = new Size(0xdb, 0x30);
            // 
            // mnuCopySmartData
            // 
            this.mnuCopySmartData.Name = "mnuCopySmartData";
            this.mnuCopySmartData.Size = new Size(0xda, 0x16);
            this.mnuCopySmartData.Text = "Copy Selected to Clipboard";
            this.mnuCopySmartData.Click += new EventHandler(this.mnuCopySmartData_Click);
            // 
            // mnuCopySmartDataAll
            // 
            this.mnuCopySmartDataAll.Name = "mnuCopySmartDataAll";
            this.mnuCopySmartDataAll.Size = new Size(0xda, 0x16);
            this.mnuCopySmartDataAll.Text = "Copy All to Clipboard";
            this.mnuCopySmartDataAll.Click += new EventHandler(this.mnuCopySmartDataAll_Click);
            // 
            // lblRefreshStopRemainingTime
            // 
            this.lblRefreshStopRemainingTime.AutoSize = true;
            this.lblRefreshStopRemainingTime.BackColor = Color.White;
            this.lblRefreshStopRemainingTime.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
            this.lblRefreshStopRemainingTime.ForeColor = Color.Black;
            this.lblRefreshStopRemainingTime.Location = new Point(0x1d7, 0x37);
            this.lblRefreshStopRemainingTime.Name = "lblRefreshStopRemainingTime";
            this.lblRefreshStopRemainingTime.Size = new Size(0, 13);
            this.lblRefreshStopRemainingTime.TabIndex = 8;
            this.lblRefreshStopRemainingTime.Visible = false;
            // 
            // tsQueryRefreshing
            // 
            this.tsQueryRefreshing.Tick += new EventHandler(this.tsQueryRefreshing_Tick);
            // 
            // imageRefreshing
            // 
            this.imageRefreshing.ImageStream = ((ImageListStreamer)(resources.GetObject("imageRefreshing.ImageStream")));
            this.imageRefreshing.TransparentColor = Color.Transparent;
            this.imageRefreshing.Images.SetKeyName(0, "busy_1.png");
            this.imageRefreshing.Images.SetKeyName(1, "busy_2.png");
            this.imageRefreshing.Images.SetKeyName(2, "busy_3.png");
            this.imageRefreshing.Images.SetKeyName(3, "busy_4.png");
            this.imageRefreshing.Images.SetKeyName(4, "busy_5.png");
            this.imageRefreshing.Images.SetKeyName(5, "busy_6.png");
            this.imageRefreshing.Images.SetKeyName(6, "busy_7.png");
            this.imageRefreshing.Images.SetKeyName(7, "busy_8.png");
            this.imageRefreshing.Images.SetKeyName(8, "busy_9.png");
            this.imageRefreshing.Images.SetKeyName(9, "busy_10.png");
            this.imageRefreshing.Images.SetKeyName(10, "busy_11.png");
            this.imageRefreshing.Images.SetKeyName(11, "busy_12.png");
            this.imageRefreshing.Images.SetKeyName(12, "busy_13.png");
            this.imageRefreshing.Images.SetKeyName(13, "busy_14.png");
            // 
            // imageRefreshingSmall
            // 
            this.imageRefreshingSmall.ImageStream = ((ImageListStreamer)(resources.GetObject("imageRefreshingSmall.ImageStream")));
            this.imageRefreshingSmall.TransparentColor = Color.Transparent;
            this.imageRefreshingSmall.Images.SetKeyName(0, "busy_1.png");
            this.imageRefreshingSmall.Images.SetKeyName(1, "busy_2.png");
            this.imageRefreshingSmall.Images.SetKeyName(2, "busy_3.png");
            this.imageRefreshingSmall.Images.SetKeyName(3, "busy_4.png");
            this.imageRefreshingSmall.Images.SetKeyName(4, "busy_5.png");
            this.imageRefreshingSmall.Images.SetKeyName(5, "busy_6.png");
            this.imageRefreshingSmall.Images.SetKeyName(6, "busy_7.png");
            this.imageRefreshingSmall.Images.SetKeyName(7, "busy_8.png");
            this.imageRefreshingSmall.Images.SetKeyName(8, "busy_9.png");
            this.imageRefreshingSmall.Images.SetKeyName(9, "busy_10.png");
            this.imageRefreshingSmall.Images.SetKeyName(10, "busy_11.png");
            this.imageRefreshingSmall.Images.SetKeyName(11, "busy_12.png");
            this.imageRefreshingSmall.Images.SetKeyName(12, "busy_13.png");
            this.imageRefreshingSmall.Images.SetKeyName(13, "busy_14.png");
            // 
            // pbRefeshStopped
            // 
            this.pbRefeshStopped.BackColor = Color.White;
            this.pbRefeshStopped.Image = refresh_blocked;
            this.pbRefeshStopped.Location = new Point(0x1d7, 0x13);
            this.pbRefeshStopped.Name = "pbRefeshStopped";
            this.pbRefeshStopped.Size = new Size(0x23, 0x21);
            this.pbRefeshStopped.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbRefeshStopped.TabIndex = 7;
            this.pbRefeshStopped.TabStop = false;
            this.pbRefeshStopped.Visible = false;
            // 
            // pbRefreshing
            // 
            this.pbRefreshing.BackColor = Color.White;
            this.pbRefreshing.Image = loading2;
            this.pbRefreshing.Location = new Point(470, 0x13);
            this.pbRefreshing.Name = "pbRefreshing";
            this.pbRefreshing.Size = new Size(0x23, 0x21);
            this.pbRefreshing.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbRefreshing.TabIndex = 6;
            this.pbRefreshing.TabStop = false;
            this.pbRefreshing.Visible = false;
            // 
            // pbSendingMail
            // 
            this.pbSendingMail.BackColor = Color.Transparent;
            this.pbSendingMail.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbSendingMail.Image = mail;
            this.pbSendingMail.Location = new Point(0x1db, 100);
            this.pbSendingMail.Name = "pbSendingMail";
            this.pbSendingMail.Size = new Size(0x23, 0x21);
            this.pbSendingMail.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbSendingMail.TabIndex = 5;
            this.pbSendingMail.TabStop = false;
            this.pbSendingMail.Visible = false;
            // 
            // grpDrives
            // 
            this.grpDrives.BackColor = Color.Transparent;
            this.grpDrives.Controls.Add(this.lblRefreshStopRemainingTime);
            this.grpDrives.Controls.Add(this.pbRefeshStopped);
            this.grpDrives.Controls.Add(this.pbRefreshing);
            this.grpDrives.Controls.Add(this.lstHDD);
            this.grpDrives.ForeColor = Color.White;
            this.grpDrives.Location = new Point(5, 0x20);
            this.grpDrives.Name = "grpDrives";
            this.grpDrives.Padding = new Padding(6, 2, 6, 7);
            this.grpDrives.Size = new Size(0x206, 140);
            this.grpDrives.TabIndex = 9;
            this.grpDrives.TabStop = false;
            this.grpDrives.Text = "Attached Drives";
            // 
            // lstHDD
            // 
            this.lstHDD.BackColor = Color.White;
            this.lstHDD.Dock = DockStyle.Fill;
            this.lstHDD.ForeColor = Color.Black;
            this.lstHDD.HideSelection = false;
            this.lstHDD.LargeImageList = this.imageList;
            this.lstHDD.Location = new Point(6, 15);
            this.lstHDD.MultiSelect = false;
            this.lstHDD.Name = "lstHDD";
            this.lstHDD.Size = new Size(0x1fa, 0x76);
            this.lstHDD.TabIndex = 3;
            this.lstHDD.UseCompatibleStateImageBehavior = false;
            this.lstHDD.SelectedIndexChanged += new EventHandler(this.lstHDD_SelectedIndexChanged);
            // 
            // grpCurrentDrive
            // 
            this.grpCurrentDrive.BackColor = Color.Transparent;
            this.grpCurrentDrive.Controls.Add(this.tabHost);
            this.grpCurrentDrive.ForeColor = Color.White;
            this.grpCurrentDrive.Location = new Point(5, 0xb5);
            this.grpCurrentDrive.Name = "grpCurrentDrive";
            this.grpCurrentDrive.Padding = new Padding(6, 3, 7, 8);
            this.grpCurrentDrive.Size = new Size(0x206, 0x91);
            this.grpCurrentDrive.TabIndex = 10;
            this.grpCurrentDrive.TabStop = false;
            this.grpCurrentDrive.Text = "Current Drive: - ";
            // 
            // frmHDD
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(0x214, 0x151);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.pbSendingMail);
            this.Controls.Add(this.grpDrives);
            this.Controls.Add(this.grpCurrentDrive);
            this.DoubleBuffered = true;
            this.MainMenuStrip = menuStrip;
            this.Name = "frmHDD";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = PROGRAM_NAME_FULL;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ctxIconClick.ResumeLayout(false);
            this.tabHost.ResumeLayout(false);
            this.tabGeneralInfo.ResumeLayout(false);
            this.tabGeneralInfo.PerformLayout();
            this.plGeneral.ResumeLayout(false);
            this.plGeneral.PerformLayout();
            ((ISupportInitialize)(this.pbWindowsStatus)).EndInit();
            ((ISupportInitialize)(this.pbCurrentSmartStatus)).EndInit();
            this.tabDeviceIdentity.ResumeLayout(false);
            this.tabDeviceIdentity.PerformLayout();
            ((ISupportInitialize)(this.grdDeviceIdentity)).EndInit();
            this.ctxDeviceIdentityUnfiltered.ResumeLayout(false);
            this.tabSmartInfo.ResumeLayout(false);
            this.tabSmartInfo.PerformLayout();
            ((ISupportInitialize)(this.grdSMART)).EndInit();
            this.tabSmartCapabilities.ResumeLayout(false);
            this.tabSmartCapabilities.PerformLayout();
            this.plSmartCapabilities.ResumeLayout(false);
            this.plSmartCapabilities.PerformLayout();
            this.tabSmartLog.ResumeLayout(false);
            this.tabSmartLog.PerformLayout();
            ((ISupportInitialize)(this.grdPhyLog)).EndInit();
            this.ctxPhyLog.ResumeLayout(false);
            ((ISupportInitialize)(this.grdErrorLog)).EndInit();
            this.tabTemperature.ResumeLayout(false);
            this.tabTemperature.PerformLayout();
            this.tabUsage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ctxHDD.ResumeLayout(false);
            this.ctxErrorCommand.ResumeLayout(false);
            this.ctxDeviceTree.ResumeLayout(false);
            this.txtSmartData.ResumeLayout(false);
            ((ISupportInitialize)(this.pbRefeshStopped)).EndInit();
            ((ISupportInitialize)(this.pbRefreshing)).EndInit();
            ((ISupportInitialize)(this.pbSendingMail)).EndInit();
            this.grpDrives.ResumeLayout(false);
            this.grpDrives.PerformLayout();
            this.grpCurrentDrive.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
