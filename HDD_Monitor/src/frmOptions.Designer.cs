namespace HDD_Monitor {
    partial class frmOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.nmInterval = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkStartup = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();

            this.btnCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.chkEmailAlert = new System.Windows.Forms.CheckBox();
            this.grpEmailSettings = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkSelfSigned = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkUseDefaultCred = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkUseSSL = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMailServer = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkLargeWindow = new System.Windows.Forms.CheckBox();
            this.btnTestEmail = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtFromEmailAddress = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.label34 = new System.Windows.Forms.Label();
            this.nmSevereWarning = new System.Windows.Forms.NumericUpDown();
            this.label33 = new System.Windows.Forms.Label();
            this.chkUseVolumeNames = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.chkUseFahrenheit = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkFilterDeviceIdentity = new System.Windows.Forms.CheckBox();
            this.tabMonitoring = new System.Windows.Forms.TabPage();
            this.grpCustomMonitoring = new System.Windows.Forms.GroupBox();
            this.lstCustomM = new System.Windows.Forms.ListBox();
            this.btnCustomMRemove = new System.Windows.Forms.Button();
            this.chkCustomMRepeatReporting = new System.Windows.Forms.CheckBox();
            this.cmbCustomMAttributes = new System.Windows.Forms.ComboBox();
            this.nmCustomMValue = new System.Windows.Forms.NumericUpDown();
            this.cmbCustomMReportingInterval = new System.Windows.Forms.ComboBox();
            this.btnCustomMAdd = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.chkMonitorDiskUsage = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbFreeSpaceMode = new System.Windows.Forms.ComboBox();
            this.nmMinFeeSpace = new System.Windows.Forms.NumericUpDown();
            this.chkMonitorFreeSpace = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.nmMaxUncorrectableSector = new System.Windows.Forms.NumericUpDown();
            this.chkMonitorUncorrectableSector = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.nmMaxReallocatedSector = new System.Windows.Forms.NumericUpDown();
            this.chkMonitorReallocatedSector = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnSaveTwo = new System.Windows.Forms.Button();
            this.btnCancelTwo = new System.Windows.Forms.Button();
            this.nmMaxTemperature = new System.Windows.Forms.NumericUpDown();
            this.chkMonitorTemperature = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabMaintenance = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.chkPerformDefrag = new System.Windows.Forms.CheckBox();
            this.chkPerformDiskCleanup = new System.Windows.Forms.CheckBox();
            this.btnDiskCleanup = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.chkPerformDiskCheck = new System.Windows.Forms.CheckBox();
            this.chkDiskCheckAllowRestart = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.chkPerformMaintenance = new System.Windows.Forms.CheckBox();
            this.dpMaintenanceTime = new System.Windows.Forms.DateTimePicker();
            this.btnSaveThree = new System.Windows.Forms.Button();
            this.btnCancelThree = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbMaintenanceDay = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.ttOptions = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nmInterval)).BeginInit();
            this.grpEmailSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmSevereWarning)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabMonitoring.SuspendLayout();
            this.grpCustomMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCustomMValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMinFeeSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxUncorrectableSector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxReallocatedSector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxTemperature)).BeginInit();
            this.tabMaintenance.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // nmInterval
            // 
            this.nmInterval.ForeColor = System.Drawing.Color.Black;
            this.nmInterval.Location = new System.Drawing.Point(134, 9);
            this.nmInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmInterval.Name = "nmInterval";
            this.nmInterval.Size = new System.Drawing.Size(46, 20);
            this.nmInterval.TabIndex = 0;
            this.ttOptions.SetToolTip(this.nmInterval, "The time in minutes between refreshing each Hard Drive\'s status. ");
            this.nmInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(7, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Polling Interval (Minutes):";
            // 
            // chkStartup
            // 
            this.chkStartup.AutoSize = true;
            this.chkStartup.ForeColor = System.Drawing.Color.Black;
            this.chkStartup.Location = new System.Drawing.Point(134, 37);
            this.chkStartup.Name = "chkStartup";
            this.chkStartup.Size = new System.Drawing.Size(15, 14);
            this.chkStartup.TabIndex = 1;
            this.ttOptions.SetToolTip(this.chkStartup, "Ticking this option will launch the program when you log into Windows.");
            this.chkStartup.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(7, 37);

            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Start With Windows:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(161, 409);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(93, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 409);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(4, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Email Alert:";
            // 
            // chkEmailAlert
            // 
            this.chkEmailAlert.AutoSize = true;
            this.chkEmailAlert.ForeColor = System.Drawing.Color.Black;
            this.chkEmailAlert.Location = new System.Drawing.Point(138, 20);
            this.chkEmailAlert.Name = "chkEmailAlert";
            this.chkEmailAlert.Size = new System.Drawing.Size(15, 14);
            this.chkEmailAlert.TabIndex = 3;
            this.ttOptions.SetToolTip(this.chkEmailAlert, "Ticking this option will email changes in Hard Drive status to the specified address b" +
        "elow.");
            this.chkEmailAlert.UseVisualStyleBackColor = true;
            this.chkEmailAlert.CheckedChanged += new System.EventHandler(this.chkEmailAlert_CheckedChanged);
            // 
            // grpEmailSettings
            // 
            this.grpEmailSettings.Controls.Add(this.label13);
            this.grpEmailSettings.Controls.Add(this.chkSelfSigned);
            this.grpEmailSettings.Controls.Add(this.label9);
            this.grpEmailSettings.Controls.Add(this.chkUseDefaultCred);
            this.grpEmailSettings.Controls.Add(this.label8);
            this.grpEmailSettings.Controls.Add(this.txtPort);
            this.grpEmailSettings.Controls.Add(this.label7);
            this.grpEmailSettings.Controls.Add(this.chkUseSSL);
            this.grpEmailSettings.Controls.Add(this.label6);
            this.grpEmailSettings.Controls.Add(this.txtPassword);
            this.grpEmailSettings.Controls.Add(this.label5);
            this.grpEmailSettings.Controls.Add(this.txtUserName);
            this.grpEmailSettings.Controls.Add(this.label4);
            this.grpEmailSettings.Controls.Add(this.txtMailServer);
            this.grpEmailSettings.ForeColor = System.Drawing.Color.Black;
            this.grpEmailSettings.Location = new System.Drawing.Point(7, 203);
            this.grpEmailSettings.Name = "grpEmailSettings";
            this.grpEmailSettings.Size = new System.Drawing.Size(346, 196);
            this.grpEmailSettings.TabIndex = 8;
            this.grpEmailSettings.TabStop = false;
            this.grpEmailSettings.Text = "Outgoing Email Settings";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(159, 175);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(147, 13);
            this.label13.TabIndex = 15;
            this.label13.Text = "Allow Self Signed Certificates:";
            // 
            // chkSelfSigned
            // 
            this.chkSelfSigned.AutoSize = true;
            this.chkSelfSigned.Location = new System.Drawing.Point(324, 175);
            this.chkSelfSigned.Name = "chkSelfSigned";
            this.chkSelfSigned.Size = new System.Drawing.Size(15, 14);
            this.chkSelfSigned.TabIndex = 13;
            this.ttOptions.SetToolTip(this.chkSelfSigned, "Tick this option if the email server uses a self made SSL certificate. ");
            this.chkSelfSigned.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Use Default Credentials:";
            // 
            // chkUseDefaultCred
            // 
            this.chkUseDefaultCred.AutoSize = true;
            this.chkUseDefaultCred.Location = new System.Drawing.Point(138, 83);
            this.chkUseDefaultCred.Name = "chkUseDefaultCred";
            this.chkUseDefaultCred.Size = new System.Drawing.Size(15, 14);
            this.chkUseDefaultCred.TabIndex = 8;
            this.ttOptions.SetToolTip(this.chkUseDefaultCred, "Tick this option to use anonymous log in details.");
            this.chkUseDefaultCred.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Port:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(74, 53);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(87, 20);
            this.txtPort.TabIndex = 7;
            this.ttOptions.SetToolTip(this.txtPort, "The port number used by the Outgoing Email Address. This setting can be found in y" +
        "our email client or host\'s webpage. \r\nEg Gmail Port: 587\r\n");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 174);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(117, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Use SSL (STARTTLS):";
            // 
            // chkUseSSL
            // 
            this.chkUseSSL.AutoSize = true;
            this.chkUseSSL.Location = new System.Drawing.Point(130, 174);
            this.chkUseSSL.Name = "chkUseSSL";
            this.chkUseSSL.Size = new System.Drawing.Size(15, 14);
            this.chkUseSSL.TabIndex = 12;
            this.ttOptions.SetToolTip(this.chkUseSSL, "Tick this option if the email server supports Secure Socket Layer using TLS/STARTT" +
        "LS.");
            this.chkUseSSL.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(74, 141);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(266, 20);
            this.txtPassword.TabIndex = 10;
            this.ttOptions.SetToolTip(this.txtPassword, "The password corresponding to the Outgoing Email Address. This setting will be enc" +
        "rypted before being saved.");
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "User Name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(74, 109);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(266, 20);
            this.txtUserName.TabIndex = 9;
            this.ttOptions.SetToolTip(this.txtUserName, "The username corresponding to the Outgoing Email Address. \r\nEg Gmail: usr@gmail.co" +
        "m");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Mail Server:";
            // 
            // txtMailServer
            // 
            this.txtMailServer.Location = new System.Drawing.Point(73, 23);
            this.txtMailServer.Name = "txtMailServer";
            this.txtMailServer.Size = new System.Drawing.Size(267, 20);
            this.txtMailServer.TabIndex = 6;
            this.ttOptions.SetToolTip(this.txtMailServer, "The outgoing email server used by the Outgoing Email Address. This setting can be" +
        " found in your email client or host\'s webpage. \r\nEg Gmail: smtp.gmail.com ");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(3, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Destination Email Address:";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.ForeColor = System.Drawing.Color.Black;
            this.txtEmailAddress.Location = new System.Drawing.Point(138, 43);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(203, 20);
            this.txtEmailAddress.TabIndex = 4;
            this.ttOptions.SetToolTip(this.txtEmailAddress, "The destination email address for changes in Hard Drive status.");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(202, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "Use Large Window:";
            this.label12.Visible = false;
            // 
            // chkLargeWindow
            // 
            this.chkLargeWindow.AutoSize = true;
            this.chkLargeWindow.ForeColor = System.Drawing.Color.Black;
            this.chkLargeWindow.Location = new System.Drawing.Point(320, 12);
            this.chkLargeWindow.Name = "chkLargeWindow";
            this.chkLargeWindow.Size = new System.Drawing.Size(15, 14);
            this.chkLargeWindow.TabIndex = 2;
            this.chkLargeWindow.UseVisualStyleBackColor = true;
            this.chkLargeWindow.Visible = false;
            // 
            // btnTestEmail
            // 
            this.btnTestEmail.Enabled = false;
            this.btnTestEmail.Location = new System.Drawing.Point(62, 409);
            this.btnTestEmail.Name = "btnTestEmail";
            this.btnTestEmail.Size = new System.Drawing.Size(93, 23);
            this.btnTestEmail.TabIndex = 16;
            this.btnTestEmail.Text = "Test Email";
            this.btnTestEmail.UseVisualStyleBackColor = true;
            this.btnTestEmail.Click += new System.EventHandler(this.btnTestEmail_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(4, 75);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(122, 13);
            this.label14.TabIndex = 20;
            this.label14.Text = "Outgoing Email Address:";
            // 
            // txtFromEmailAddress
            // 
            this.txtFromEmailAddress.ForeColor = System.Drawing.Color.Black;
            this.txtFromEmailAddress.Location = new System.Drawing.Point(138, 72);
            this.txtFromEmailAddress.Name = "txtFromEmailAddress";
            this.txtFromEmailAddress.Size = new System.Drawing.Size(203, 20);
            this.txtFromEmailAddress.TabIndex = 5;
            this.ttOptions.SetToolTip(this.txtFromEmailAddress, "The email address the program will use to send status alert emails, utilizing the " +
        "settings below. This address should be added to junk mail safe lists.");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabMonitoring);
            this.tabControl1.Controls.Add(this.tabMaintenance);
            this.tabControl1.Location = new System.Drawing.Point(5, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(369, 462);
            this.tabControl1.TabIndex = 21;
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.White;
            this.tabGeneral.Controls.Add(this.label34);
            this.tabGeneral.Controls.Add(this.nmSevereWarning);
            this.tabGeneral.Controls.Add(this.label33);
            this.tabGeneral.Controls.Add(this.chkUseVolumeNames);
            this.tabGeneral.Controls.Add(this.groupBox1);
            this.tabGeneral.Controls.Add(this.label32);
            this.tabGeneral.Controls.Add(this.chkUseFahrenheit);
            this.tabGeneral.Controls.Add(this.label18);
            this.tabGeneral.Controls.Add(this.chkFilterDeviceIdentity);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Controls.Add(this.nmInterval);
            this.tabGeneral.Controls.Add(this.chkStartup);
            this.tabGeneral.Controls.Add(this.btnTestEmail);
            this.tabGeneral.Controls.Add(this.label2);
            this.tabGeneral.Controls.Add(this.label12);
            this.tabGeneral.Controls.Add(this.btnSave);
            this.tabGeneral.Controls.Add(this.chkLargeWindow);
            this.tabGeneral.Controls.Add(this.btnCancel);
            this.tabGeneral.Controls.Add(this.grpEmailSettings);
            this.tabGeneral.ForeColor = System.Drawing.Color.Black;
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(361, 436);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(197, 11);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(98, 13);
            this.label34.TabIndex = 28;
            this.label34.Text = "Severe Warning %:";
            // 
            // nmSevereWarning
            // 
            this.nmSevereWarning.ForeColor = System.Drawing.Color.Black;
            this.nmSevereWarning.Location = new System.Drawing.Point(315, 8);
            this.nmSevereWarning.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmSevereWarning.Name = "nmSevereWarning";
            this.nmSevereWarning.Size = new System.Drawing.Size(42, 20);
            this.nmSevereWarning.TabIndex = 27;
            this.ttOptions.SetToolTip(this.nmSevereWarning, resources.GetString("nmSevereWarning.ToolTip"));
            this.nmSevereWarning.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(197, 63);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(103, 13);
            this.label33.TabIndex = 26;
            this.label33.Text = "Use Volume Names:";
            // 
            // chkUseVolumeNames
            // 
            this.chkUseVolumeNames.AutoSize = true;
            this.chkUseVolumeNames.ForeColor = System.Drawing.Color.Black;
            this.chkUseVolumeNames.Location = new System.Drawing.Point(315, 64);
            this.chkUseVolumeNames.Name = "chkUseVolumeNames";
            this.chkUseVolumeNames.Size = new System.Drawing.Size(15, 14);
            this.chkUseVolumeNames.TabIndex = 25;
            this.ttOptions.SetToolTip(this.chkUseVolumeNames, "Ticking this option will make the program display a Hard Drive\'s first Volume Name" +
        ", instead of it\'s Model Number, on the main interface.");
            this.chkUseVolumeNames.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtEmailAddress);
            this.groupBox1.Controls.Add(this.chkEmailAlert);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtFromEmailAddress);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Location = new System.Drawing.Point(7, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 100);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Receive Email Alerts";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(7, 63);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(82, 13);
            this.label32.TabIndex = 24;
            this.label32.Text = "Use Fahrenheit:";
            // 
            // chkUseFahrenheit
            // 
            this.chkUseFahrenheit.AutoSize = true;
            this.chkUseFahrenheit.ForeColor = System.Drawing.Color.Black;
            this.chkUseFahrenheit.Location = new System.Drawing.Point(134, 62);
            this.chkUseFahrenheit.Name = "chkUseFahrenheit";
            this.chkUseFahrenheit.Size = new System.Drawing.Size(15, 14);
            this.chkUseFahrenheit.TabIndex = 23;
            this.ttOptions.SetToolTip(this.chkUseFahrenheit, "Ticking this option will display temperatures in Fahrenheit, instead of Celsius.");
            this.chkUseFahrenheit.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(197, 37);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(106, 13);
            this.label18.TabIndex = 22;
            this.label18.Text = "Filter Device Identity:";
            // 
            // chkFilterDeviceIdentity
            // 
            this.chkFilterDeviceIdentity.AutoSize = true;
            this.chkFilterDeviceIdentity.ForeColor = System.Drawing.Color.Black;
            this.chkFilterDeviceIdentity.Location = new System.Drawing.Point(315, 37);
            this.chkFilterDeviceIdentity.Name = "chkFilterDeviceIdentity";
            this.chkFilterDeviceIdentity.Size = new System.Drawing.Size(15, 14);
            this.chkFilterDeviceIdentity.TabIndex = 21;
            this.ttOptions.SetToolTip(this.chkFilterDeviceIdentity, "Unticking this option will display all fields, including reserved ones, for a Har" +
        "d Drive\'s device identity.");
            this.chkFilterDeviceIdentity.UseVisualStyleBackColor = true;
            // 
            // tabMonitoring
            // 
            this.tabMonitoring.BackColor = System.Drawing.Color.White;
            this.tabMonitoring.Controls.Add(this.grpCustomMonitoring);
            this.tabMonitoring.Controls.Add(this.label31);
            this.tabMonitoring.Controls.Add(this.chkMonitorDiskUsage);
            this.tabMonitoring.Controls.Add(this.label28);
            this.tabMonitoring.Controls.Add(this.label27);
            this.tabMonitoring.Controls.Add(this.label26);
            this.tabMonitoring.Controls.Add(this.label25);
            this.tabMonitoring.Controls.Add(this.label20);
            this.tabMonitoring.Controls.Add(this.cmbFreeSpaceMode);
            this.tabMonitoring.Controls.Add(this.nmMinFeeSpace);
            this.tabMonitoring.Controls.Add(this.chkMonitorFreeSpace);
            this.tabMonitoring.Controls.Add(this.label19);
            this.tabMonitoring.Controls.Add(this.nmMaxUncorrectableSector);
            this.tabMonitoring.Controls.Add(this.chkMonitorUncorrectableSector);
            this.tabMonitoring.Controls.Add(this.label17);
            this.tabMonitoring.Controls.Add(this.nmMaxReallocatedSector);
            this.tabMonitoring.Controls.Add(this.chkMonitorReallocatedSector);
            this.tabMonitoring.Controls.Add(this.label16);
            this.tabMonitoring.Controls.Add(this.btnSaveTwo);
            this.tabMonitoring.Controls.Add(this.btnCancelTwo);
            this.tabMonitoring.Controls.Add(this.nmMaxTemperature);
            this.tabMonitoring.Controls.Add(this.chkMonitorTemperature);
            this.tabMonitoring.Controls.Add(this.label15);
            this.tabMonitoring.Location = new System.Drawing.Point(4, 22);
            this.tabMonitoring.Name = "tabMonitoring";
            this.tabMonitoring.Padding = new System.Windows.Forms.Padding(3);
            this.tabMonitoring.Size = new System.Drawing.Size(361, 436);
            this.tabMonitoring.TabIndex = 1;
            this.tabMonitoring.Text = "Monitoring";
            // 
            // grpCustomMonitoring
            // 
            this.grpCustomMonitoring.Controls.Add(this.lstCustomM);
            this.grpCustomMonitoring.Controls.Add(this.btnCustomMRemove);
            this.grpCustomMonitoring.Controls.Add(this.chkCustomMRepeatReporting);
            this.grpCustomMonitoring.Controls.Add(this.cmbCustomMAttributes);
            this.grpCustomMonitoring.Controls.Add(this.nmCustomMValue);
            this.grpCustomMonitoring.Controls.Add(this.cmbCustomMReportingInterval);
            this.grpCustomMonitoring.Controls.Add(this.btnCustomMAdd);
            this.grpCustomMonitoring.Location = new System.Drawing.Point(5, 274);
            this.grpCustomMonitoring.Name = "grpCustomMonitoring";
            this.grpCustomMonitoring.Size = new System.Drawing.Size(350, 128);
            this.grpCustomMonitoring.TabIndex = 43;
            this.grpCustomMonitoring.TabStop = false;
            this.grpCustomMonitoring.Text = "Custom Attribute Monitoring";
            // 
            // lstCustomM
            // 
            this.lstCustomM.FormattingEnabled = true;
            this.lstCustomM.HorizontalScrollbar = true;
            this.lstCustomM.Location = new System.Drawing.Point(6, 16);
            this.lstCustomM.Name = "lstCustomM";
            this.lstCustomM.Size = new System.Drawing.Size(182, 82);
            this.lstCustomM.TabIndex = 38;
            this.ttOptions.SetToolTip(this.lstCustomM, "The current list of custom attributes to monitor.");
            this.lstCustomM.SelectedIndexChanged += new System.EventHandler(this.lstCustomM_SelectedIndexChanged);
            // 
            // btnCustomMRemove
            // 
            this.btnCustomMRemove.Location = new System.Drawing.Point(6, 101);
            this.btnCustomMRemove.Name = "btnCustomMRemove";
            this.btnCustomMRemove.Size = new System.Drawing.Size(75, 23);
            this.btnCustomMRemove.TabIndex = 39;
            this.btnCustomMRemove.Text = "Remove";
            this.btnCustomMRemove.UseVisualStyleBackColor = true;
            this.btnCustomMRemove.Click += new System.EventHandler(this.btnCustomMRemove_Click);
            // 
            // chkCustomMRepeatReporting
            // 
            this.chkCustomMRepeatReporting.AutoSize = true;
            this.chkCustomMRepeatReporting.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCustomMRepeatReporting.Location = new System.Drawing.Point(239, 79);
            this.chkCustomMRepeatReporting.Name = "chkCustomMRepeatReporting";
            this.chkCustomMRepeatReporting.Size = new System.Drawing.Size(103, 17);
            this.chkCustomMRepeatReporting.TabIndex = 42;
            this.chkCustomMRepeatReporting.Text = "Keep Reporting:";
            this.chkCustomMRepeatReporting.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.ttOptions.SetToolTip(this.chkCustomMRepeatReporting, "Ticking this option will trigger status alerts everytime the interval is reached. " +
        "Otherwise status alerts will only be generated twice.");
            this.chkCustomMRepeatReporting.UseVisualStyleBackColor = true;
            // 
            // cmbCustomMAttributes
            // 
            this.cmbCustomMAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomMAttributes.FormattingEnabled = true;
            this.cmbCustomMAttributes.Location = new System.Drawing.Point(196, 16);
            this.cmbCustomMAttributes.Name = "cmbCustomMAttributes";
            this.cmbCustomMAttributes.Size = new System.Drawing.Size(147, 21);
            this.cmbCustomMAttributes.TabIndex = 35;
            this.ttOptions.SetToolTip(this.cmbCustomMAttributes, "All known and unknown S.M.A.R.T Attributes. Individual Hard Drives do not support " +
        "all these attributes. Note: Temperature has several attributes.");
            // 
            // nmCustomMValue
            // 
            this.nmCustomMValue.Location = new System.Drawing.Point(245, 104);
            this.nmCustomMValue.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.nmCustomMValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmCustomMValue.Name = "nmCustomMValue";
            this.nmCustomMValue.Size = new System.Drawing.Size(98, 20);
            this.nmCustomMValue.TabIndex = 41;
            this.ttOptions.SetToolTip(this.nmCustomMValue, "The threshold raw value that triggers a status alert when met or exceeded.");
            this.nmCustomMValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbCustomMReportingInterval
            // 
            this.cmbCustomMReportingInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomMReportingInterval.FormattingEnabled = true;
            this.cmbCustomMReportingInterval.Items.AddRange(new object[] {
            "Daily",
            "Weekly",
            "Bi-Weekly"});
            this.cmbCustomMReportingInterval.Location = new System.Drawing.Point(245, 48);
            this.cmbCustomMReportingInterval.Name = "cmbCustomMReportingInterval";
            this.cmbCustomMReportingInterval.Size = new System.Drawing.Size(98, 21);
            this.cmbCustomMReportingInterval.TabIndex = 36;
            this.ttOptions.SetToolTip(this.cmbCustomMReportingInterval, "The interval which triggers satus alert emails. Eg: Daily will send an email every" +
        " day an attribute meets or exceeds its threshold.");
            // 
            // btnCustomMAdd
            // 
            this.btnCustomMAdd.Location = new System.Drawing.Point(113, 101);
            this.btnCustomMAdd.Name = "btnCustomMAdd";
            this.btnCustomMAdd.Size = new System.Drawing.Size(75, 23);
            this.btnCustomMAdd.TabIndex = 40;
            this.btnCustomMAdd.Text = "Add";
            this.btnCustomMAdd.UseVisualStyleBackColor = true;
            this.btnCustomMAdd.Click += new System.EventHandler(this.btnCustomMAdd_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(10, 248);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(103, 13);
            this.label31.TabIndex = 34;
            this.label31.Text = "Monitor Disk Usage:";
            // 
            // chkMonitorDiskUsage
            // 
            this.chkMonitorDiskUsage.AutoSize = true;
            this.chkMonitorDiskUsage.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMonitorDiskUsage.ForeColor = System.Drawing.Color.Black;
            this.chkMonitorDiskUsage.Location = new System.Drawing.Point(191, 248);
            this.chkMonitorDiskUsage.Name = "chkMonitorDiskUsage";
            this.chkMonitorDiskUsage.Size = new System.Drawing.Size(15, 14);
            this.chkMonitorDiskUsage.TabIndex = 33;
            this.ttOptions.SetToolTip(this.chkMonitorDiskUsage, "Tick this option to display graphs of each Hard Drive\'s usage, as Disk Read and D" +
        "isk Write.");
            this.chkMonitorDiskUsage.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(9, 166);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(103, 13);
            this.label28.TabIndex = 32;
            this.label28.Text = "Monitor Free Space:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(9, 113);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(180, 13);
            this.label27.TabIndex = 31;
            this.label27.Text = "Monitor Uncorrectable Sector Count:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(9, 62);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(170, 13);
            this.label26.TabIndex = 30;
            this.label26.Text = "Monitor Reallocated Sector Count:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(9, 12);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(114, 13);
            this.label25.TabIndex = 29;
            this.label25.Text = "Monitor Temperature:  ";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(9, 191);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(95, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = "Free Space Mode:";
            // 
            // cmbFreeSpaceMode
            // 
            this.cmbFreeSpaceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreeSpaceMode.ForeColor = System.Drawing.Color.Black;
            this.cmbFreeSpaceMode.FormattingEnabled = true;
            this.cmbFreeSpaceMode.Items.AddRange(new object[] {
            "Monitor Total Space",
            "Monitor Volume Space"});
            this.cmbFreeSpaceMode.Location = new System.Drawing.Point(191, 185);
            this.cmbFreeSpaceMode.Name = "cmbFreeSpaceMode";
            this.cmbFreeSpaceMode.Size = new System.Drawing.Size(146, 21);
            this.cmbFreeSpaceMode.TabIndex = 27;
            this.ttOptions.SetToolTip(this.cmbFreeSpaceMode, "Calculate Free Space for each volume or for all volumes as a total.");
            // 
            // nmMinFeeSpace
            // 
            this.nmMinFeeSpace.DecimalPlaces = 2;
            this.nmMinFeeSpace.ForeColor = System.Drawing.Color.Black;
            this.nmMinFeeSpace.Location = new System.Drawing.Point(191, 214);
            this.nmMinFeeSpace.Name = "nmMinFeeSpace";
            this.nmMinFeeSpace.Size = new System.Drawing.Size(69, 20);
            this.nmMinFeeSpace.TabIndex = 26;
            this.ttOptions.SetToolTip(this.nmMinFeeSpace, "The threshold value as a percentage of available space that triggers a status aler" +
        "t.");
            // 
            // chkMonitorFreeSpace
            // 
            this.chkMonitorFreeSpace.AutoSize = true;
            this.chkMonitorFreeSpace.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMonitorFreeSpace.ForeColor = System.Drawing.Color.Black;
            this.chkMonitorFreeSpace.Location = new System.Drawing.Point(191, 165);
            this.chkMonitorFreeSpace.Name = "chkMonitorFreeSpace";
            this.chkMonitorFreeSpace.Size = new System.Drawing.Size(15, 14);
            this.chkMonitorFreeSpace.TabIndex = 25;
            this.ttOptions.SetToolTip(this.chkMonitorFreeSpace, "Tick this option to monitor the available Hard Drive Space on each volume or on al" +
        "l volumes as a total, using the specified value as a threshold.");
            this.chkMonitorFreeSpace.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(10, 217);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(130, 13);
            this.label19.TabIndex = 24;
            this.label19.Text = "Min Free Space (percent):";
            // 
            // nmMaxUncorrectableSector
            // 
            this.nmMaxUncorrectableSector.ForeColor = System.Drawing.Color.Black;
            this.nmMaxUncorrectableSector.Location = new System.Drawing.Point(191, 132);
            this.nmMaxUncorrectableSector.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nmMaxUncorrectableSector.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmMaxUncorrectableSector.Name = "nmMaxUncorrectableSector";
            this.nmMaxUncorrectableSector.Size = new System.Drawing.Size(69, 20);
            this.nmMaxUncorrectableSector.TabIndex = 23;
            this.ttOptions.SetToolTip(this.nmMaxUncorrectableSector, "The threshold value that triggers a status alert.");
            this.nmMaxUncorrectableSector.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkMonitorUncorrectableSector
            // 
            this.chkMonitorUncorrectableSector.AutoSize = true;
            this.chkMonitorUncorrectableSector.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMonitorUncorrectableSector.ForeColor = System.Drawing.Color.Black;
            this.chkMonitorUncorrectableSector.Location = new System.Drawing.Point(191, 113);
            this.chkMonitorUncorrectableSector.Name = "chkMonitorUncorrectableSector";
            this.chkMonitorUncorrectableSector.Size = new System.Drawing.Size(15, 14);
            this.chkMonitorUncorrectableSector.TabIndex = 22;
            this.ttOptions.SetToolTip(this.chkMonitorUncorrectableSector, "Tick this option to monitor the Uncorrectable Sector Count attribute using the spe" +
        "cified value as a threshold. Some Hard Drives may not support this attribute.  ");
            this.chkMonitorUncorrectableSector.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(9, 134);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 13);
            this.label17.TabIndex = 21;
            this.label17.Text = "Max Sector Count:";
            // 
            // nmMaxReallocatedSector
            // 
            this.nmMaxReallocatedSector.ForeColor = System.Drawing.Color.Black;
            this.nmMaxReallocatedSector.Location = new System.Drawing.Point(191, 81);
            this.nmMaxReallocatedSector.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nmMaxReallocatedSector.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmMaxReallocatedSector.Name = "nmMaxReallocatedSector";
            this.nmMaxReallocatedSector.Size = new System.Drawing.Size(69, 20);
            this.nmMaxReallocatedSector.TabIndex = 20;
            this.ttOptions.SetToolTip(this.nmMaxReallocatedSector, "The threshold value that triggers a status alert.");
            this.nmMaxReallocatedSector.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkMonitorReallocatedSector
            // 
            this.chkMonitorReallocatedSector.AutoSize = true;
            this.chkMonitorReallocatedSector.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMonitorReallocatedSector.ForeColor = System.Drawing.Color.Black;
            this.chkMonitorReallocatedSector.Location = new System.Drawing.Point(191, 62);
            this.chkMonitorReallocatedSector.Name = "chkMonitorReallocatedSector";
            this.chkMonitorReallocatedSector.Size = new System.Drawing.Size(15, 14);
            this.chkMonitorReallocatedSector.TabIndex = 19;
            this.ttOptions.SetToolTip(this.chkMonitorReallocatedSector, "Tick this option to monitor the Reallocated Sector Count attribute using the speci" +
        "fied value as a threshold. Some Hard Drives may not support this attribute.  ");
            this.chkMonitorReallocatedSector.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(9, 83);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Max Sector Count:";
            // 
            // btnSaveTwo
            // 
            this.btnSaveTwo.Location = new System.Drawing.Point(162, 409);
            this.btnSaveTwo.Name = "btnSaveTwo";
            this.btnSaveTwo.Size = new System.Drawing.Size(93, 23);
            this.btnSaveTwo.TabIndex = 16;
            this.btnSaveTwo.Text = "Save";
            this.btnSaveTwo.UseVisualStyleBackColor = true;
            this.btnSaveTwo.Click += new System.EventHandler(this.btnSaveTwo_Click);
            // 
            // btnCancelTwo
            // 
            this.btnCancelTwo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelTwo.Location = new System.Drawing.Point(261, 409);
            this.btnCancelTwo.Name = "btnCancelTwo";
            this.btnCancelTwo.Size = new System.Drawing.Size(93, 23);
            this.btnCancelTwo.TabIndex = 17;
            this.btnCancelTwo.Text = "Cancel";
            this.btnCancelTwo.UseVisualStyleBackColor = true;
            // 
            // nmMaxTemperature
            // 
            this.nmMaxTemperature.ForeColor = System.Drawing.Color.Black;
            this.nmMaxTemperature.Location = new System.Drawing.Point(191, 31);
            this.nmMaxTemperature.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nmMaxTemperature.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.nmMaxTemperature.Name = "nmMaxTemperature";
            this.nmMaxTemperature.Size = new System.Drawing.Size(69, 20);
            this.nmMaxTemperature.TabIndex = 3;
            this.ttOptions.SetToolTip(this.nmMaxTemperature, "The threshold temperature in celsius that triggers a status alert.");
            this.nmMaxTemperature.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chkMonitorTemperature
            // 
            this.chkMonitorTemperature.AutoSize = true;
            this.chkMonitorTemperature.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMonitorTemperature.ForeColor = System.Drawing.Color.Black;
            this.chkMonitorTemperature.Location = new System.Drawing.Point(190, 12);
            this.chkMonitorTemperature.Name = "chkMonitorTemperature";
            this.chkMonitorTemperature.Size = new System.Drawing.Size(15, 14);
            this.chkMonitorTemperature.TabIndex = 2;
            this.ttOptions.SetToolTip(this.chkMonitorTemperature, "Tick this option to enable temperature monitoring using the specified temperature" +
        " as a threshold. Some Hard Drives may not support this attribute. \r\n");
            this.chkMonitorTemperature.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(9, 34);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(134, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "Max Temperature (celsius):";
            // 
            // tabMaintenance
            // 
            this.tabMaintenance.BackColor = System.Drawing.Color.White;
            this.tabMaintenance.Controls.Add(this.groupBox2);
            this.tabMaintenance.Controls.Add(this.label10);
            this.tabMaintenance.Controls.Add(this.chkPerformMaintenance);
            this.tabMaintenance.Controls.Add(this.dpMaintenanceTime);
            this.tabMaintenance.Controls.Add(this.btnSaveThree);
            this.tabMaintenance.Controls.Add(this.btnCancelThree);
            this.tabMaintenance.Controls.Add(this.label22);
            this.tabMaintenance.Controls.Add(this.cmbMaintenanceDay);
            this.tabMaintenance.Controls.Add(this.label21);
            this.tabMaintenance.Location = new System.Drawing.Point(4, 22);
            this.tabMaintenance.Name = "tabMaintenance";
            this.tabMaintenance.Size = new System.Drawing.Size(361, 436);
            this.tabMaintenance.TabIndex = 2;
            this.tabMaintenance.Text = "Maintenance";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.chkPerformDefrag);
            this.groupBox2.Controls.Add(this.chkPerformDiskCleanup);
            this.groupBox2.Controls.Add(this.btnDiskCleanup);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.chkPerformDiskCheck);
            this.groupBox2.Controls.Add(this.chkDiskCheckAllowRestart);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Location = new System.Drawing.Point(5, 97);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(350, 122);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Maintenance Activities";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(7, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(127, 13);
            this.label23.TabIndex = 22;
            this.label23.Text = "Perform Defragmentation:";
            // 
            // chkPerformDefrag
            // 
            this.chkPerformDefrag.AutoSize = true;
            this.chkPerformDefrag.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPerformDefrag.Location = new System.Drawing.Point(151, 22);
            this.chkPerformDefrag.Name = "chkPerformDefrag";
            this.chkPerformDefrag.Size = new System.Drawing.Size(15, 14);
            this.chkPerformDefrag.TabIndex = 0;
            this.chkPerformDefrag.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ttOptions.SetToolTip(this.chkPerformDefrag, "Tick this option to perform Defragmentation maintenance. This makes sure the conte" +
        "nts of each computer file are physically close together \r\non the surface of the H" +
        "ard Drive, boosting performance. ");
            this.chkPerformDefrag.UseVisualStyleBackColor = true;
            // 
            // chkPerformDiskCleanup
            // 
            this.chkPerformDiskCleanup.AutoSize = true;
            this.chkPerformDiskCleanup.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPerformDiskCleanup.Location = new System.Drawing.Point(151, 47);
            this.chkPerformDiskCleanup.Name = "chkPerformDiskCleanup";
            this.chkPerformDiskCleanup.Size = new System.Drawing.Size(15, 14);
            this.chkPerformDiskCleanup.TabIndex = 20;
            this.chkPerformDiskCleanup.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ttOptions.SetToolTip(this.chkPerformDiskCleanup, "Tick this option to perform Disk Cleanup Maintenance. This deletes files from the " +
        "recycle bin and temporary internet files directory.");
            this.chkPerformDiskCleanup.UseVisualStyleBackColor = true;
            // 
            // btnDiskCleanup
            // 
            this.btnDiskCleanup.Location = new System.Drawing.Point(181, 41);
            this.btnDiskCleanup.Name = "btnDiskCleanup";
            this.btnDiskCleanup.Size = new System.Drawing.Size(93, 23);
            this.btnDiskCleanup.TabIndex = 28;
            this.btnDiskCleanup.Text = "Setup Cleanup";
            this.btnDiskCleanup.UseVisualStyleBackColor = true;
            this.btnDiskCleanup.Click += new System.EventHandler(this.btnDiskCleanup_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(7, 46);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(112, 13);
            this.label24.TabIndex = 23;
            this.label24.Text = "Perform Disk Cleanup:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(7, 96);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(120, 13);
            this.label30.TabIndex = 27;
            this.label30.Text = "Allow Computer Restart:";
            // 
            // chkPerformDiskCheck
            // 
            this.chkPerformDiskCheck.AutoSize = true;
            this.chkPerformDiskCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPerformDiskCheck.Location = new System.Drawing.Point(151, 72);
            this.chkPerformDiskCheck.Name = "chkPerformDiskCheck";
            this.chkPerformDiskCheck.Size = new System.Drawing.Size(15, 14);
            this.chkPerformDiskCheck.TabIndex = 24;
            this.chkPerformDiskCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ttOptions.SetToolTip(this.chkPerformDiskCheck, resources.GetString("chkPerformDiskCheck.ToolTip"));
            this.chkPerformDiskCheck.UseVisualStyleBackColor = true;
            // 
            // chkDiskCheckAllowRestart
            // 
            this.chkDiskCheckAllowRestart.AutoSize = true;
            this.chkDiskCheckAllowRestart.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDiskCheckAllowRestart.Location = new System.Drawing.Point(151, 97);
            this.chkDiskCheckAllowRestart.Name = "chkDiskCheckAllowRestart";
            this.chkDiskCheckAllowRestart.Size = new System.Drawing.Size(15, 14);
            this.chkDiskCheckAllowRestart.TabIndex = 26;
            this.chkDiskCheckAllowRestart.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ttOptions.SetToolTip(this.chkDiskCheckAllowRestart, "Tick this option to allow the program to restart the computer, which may be necessa" +
        "ry for Disk Check maintenance.");
            this.chkDiskCheckAllowRestart.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Black;
            this.label29.Location = new System.Drawing.Point(7, 72);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(104, 13);
            this.label29.TabIndex = 25;
            this.label29.Text = "Perform Disk Check:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(7, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 13);
            this.label10.TabIndex = 30;
            this.label10.Text = "Perform Maintenance:";
            // 
            // chkPerformMaintenance
            // 
            this.chkPerformMaintenance.AutoSize = true;
            this.chkPerformMaintenance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkPerformMaintenance.Location = new System.Drawing.Point(151, 11);
            this.chkPerformMaintenance.Name = "chkPerformMaintenance";
            this.chkPerformMaintenance.Size = new System.Drawing.Size(15, 14);
            this.chkPerformMaintenance.TabIndex = 29;
            this.chkPerformMaintenance.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.ttOptions.SetToolTip(this.chkPerformMaintenance, "Tick this option to perform Defragmentation maintenance. This makes sure the conte" +
        "nts of each computer file are physically close together \r\non the surface of the H" +
        "ard Drive, boosting performance. ");
            this.chkPerformMaintenance.UseVisualStyleBackColor = true;
            // 
            // dpMaintenanceTime
            // 
            this.dpMaintenanceTime.CustomFormat = "HH:mm";
            this.dpMaintenanceTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpMaintenanceTime.Location = new System.Drawing.Point(152, 33);
            this.dpMaintenanceTime.Name = "dpMaintenanceTime";
            this.dpMaintenanceTime.ShowUpDown = true;
            this.dpMaintenanceTime.Size = new System.Drawing.Size(74, 20);
            this.dpMaintenanceTime.TabIndex = 21;
            this.ttOptions.SetToolTip(this.dpMaintenanceTime, resources.GetString("dpMaintenanceTime.ToolTip"));
            // 
            // btnSaveThree
            // 
            this.btnSaveThree.Location = new System.Drawing.Point(162, 409);
            this.btnSaveThree.Name = "btnSaveThree";
            this.btnSaveThree.Size = new System.Drawing.Size(93, 23);
            this.btnSaveThree.TabIndex = 18;
            this.btnSaveThree.Text = "Save";
            this.btnSaveThree.UseVisualStyleBackColor = true;
            // 
            // btnCancelThree
            // 
            this.btnCancelThree.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelThree.Location = new System.Drawing.Point(261, 409);
            this.btnCancelThree.Name = "btnCancelThree";
            this.btnCancelThree.Size = new System.Drawing.Size(93, 23);
            this.btnCancelThree.TabIndex = 19;
            this.btnCancelThree.Text = "Cancel";
            this.btnCancelThree.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(7, 64);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(139, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Maintenance Day of Month:";
            // 
            // cmbMaintenanceDay
            // 
            this.cmbMaintenanceDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaintenanceDay.FormattingEnabled = true;
            this.cmbMaintenanceDay.Items.AddRange(new object[] {
            "1st",
            "2nd",
            "3rd",
            "4th",
            "5th",
            "6th",
            "7th",
            "8th",
            "9th",
            "10th",
            "11th",
            "12th",
            "13th",
            "14th",
            "15th",
            "16th",
            "17th",
            "18th",
            "19th",
            "20th",
            "21st",
            "22nd",
            "23rd",
            "24th",
            "25th",
            "26th",
            "27th",
            "28th"});
            this.cmbMaintenanceDay.Location = new System.Drawing.Point(152, 61);
            this.cmbMaintenanceDay.Name = "cmbMaintenanceDay";
            this.cmbMaintenanceDay.Size = new System.Drawing.Size(74, 21);
            this.cmbMaintenanceDay.TabIndex = 3;
            this.ttOptions.SetToolTip(this.cmbMaintenanceDay, resources.GetString("cmbMaintenanceDay.ToolTip"));
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(7, 36);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(143, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Maintenance Time (24 hour):";
            // 
            // ttOptions
            // 
            this.ttOptions.AutoPopDelay = 5000;
            this.ttOptions.InitialDelay = 500;
            this.ttOptions.ReshowDelay = 500;
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(136)))), ((int)(((byte)(138)))));
            this.ClientSize = new System.Drawing.Size(380, 474);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.nmInterval)).EndInit();
            this.grpEmailSettings.ResumeLayout(false);
            this.grpEmailSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmSevereWarning)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabMonitoring.ResumeLayout(false);
            this.tabMonitoring.PerformLayout();
            this.grpCustomMonitoring.ResumeLayout(false);
            this.grpCustomMonitoring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCustomMValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMinFeeSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxUncorrectableSector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxReallocatedSector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmMaxTemperature)).EndInit();
            this.tabMaintenance.ResumeLayout(false);
            this.tabMaintenance.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown nmInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkStartup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkEmailAlert;
        private System.Windows.Forms.GroupBox grpEmailSettings;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMailServer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkUseSSL;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkUseDefaultCred;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkLargeWindow;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkSelfSigned;
        private System.Windows.Forms.Button btnTestEmail;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtFromEmailAddress;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabMonitoring;
        private System.Windows.Forms.Button btnSaveTwo;
        private System.Windows.Forms.Button btnCancelTwo;
        private System.Windows.Forms.NumericUpDown nmMaxTemperature;
        private System.Windows.Forms.CheckBox chkMonitorTemperature;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown nmMaxReallocatedSector;
        private System.Windows.Forms.CheckBox chkMonitorReallocatedSector;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown nmMaxUncorrectableSector;
        private System.Windows.Forms.CheckBox chkMonitorUncorrectableSector;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkFilterDeviceIdentity;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbFreeSpaceMode;
        private System.Windows.Forms.NumericUpDown nmMinFeeSpace;
        private System.Windows.Forms.CheckBox chkMonitorFreeSpace;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TabPage tabMaintenance;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chkPerformDefrag;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbMaintenanceDay;
        private System.Windows.Forms.Button btnSaveThree;
        private System.Windows.Forms.Button btnCancelThree;
        private System.Windows.Forms.CheckBox chkPerformDiskCleanup;
        private System.Windows.Forms.DateTimePicker dpMaintenanceTime;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox chkDiskCheckAllowRestart;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox chkPerformDiskCheck;
        private System.Windows.Forms.Button btnDiskCleanup;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.CheckBox chkMonitorDiskUsage;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox chkUseFahrenheit;
        private System.Windows.Forms.GroupBox grpCustomMonitoring;
        private System.Windows.Forms.ListBox lstCustomM;
        private System.Windows.Forms.Button btnCustomMRemove;
        private System.Windows.Forms.CheckBox chkCustomMRepeatReporting;
        private System.Windows.Forms.ComboBox cmbCustomMAttributes;
        private System.Windows.Forms.NumericUpDown nmCustomMValue;
        private System.Windows.Forms.ComboBox cmbCustomMReportingInterval;
        private System.Windows.Forms.Button btnCustomMAdd;
        private System.Windows.Forms.ToolTip ttOptions;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkPerformMaintenance;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.CheckBox chkUseVolumeNames;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown nmSevereWarning;
    }
}
