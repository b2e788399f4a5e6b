namespace HDD_Monitor
{
    partial class frmSelfTestLog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelfTestLog));
            this.grdSelfTest = new System.Windows.Forms.DataGridView();
            this.LogIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LifetimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelfTest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TestProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FailingLBA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VendorSpecific = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxCopySelfTestLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopySelectedSelfTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAllSelfTest = new System.Windows.Forms.ToolStripMenuItem();
            this.ttSelfTest = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelfTest)).BeginInit();
            this.ctxCopySelfTestLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdSelfTest
            // 
            this.grdSelfTest.AllowUserToAddRows = false;
            this.grdSelfTest.AllowUserToDeleteRows = false;
            this.grdSelfTest.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdSelfTest.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdSelfTest.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdSelfTest.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdSelfTest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSelfTest.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogIndex,
            this.LifetimeStamp,
            this.SelfTest,
            this.Status,
            this.TestProgress,
            this.CheckPoint,
            this.FailingLBA,
            this.VendorSpecific});
            this.grdSelfTest.ContextMenuStrip = this.ctxCopySelfTestLog;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdSelfTest.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdSelfTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSelfTest.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(153)))), ((int)(((byte)(155)))));
            this.grdSelfTest.Location = new System.Drawing.Point(0, 0);
            this.grdSelfTest.Name = "grdSelfTest";
            this.grdSelfTest.ReadOnly = true;
            this.grdSelfTest.RowHeadersVisible = false;
            this.grdSelfTest.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdSelfTest.Size = new System.Drawing.Size(831, 380);
            this.grdSelfTest.TabIndex = 0;
            // 
            // LogIndex
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LogIndex.DefaultCellStyle = dataGridViewCellStyle3;
            this.LogIndex.HeaderText = "Log Index";
            this.LogIndex.Name = "LogIndex";
            this.LogIndex.ReadOnly = true;
            this.LogIndex.Width = 79;
            // 
            // LifetimeStamp
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LifetimeStamp.DefaultCellStyle = dataGridViewCellStyle4;
            this.LifetimeStamp.HeaderText = "Lifetime Power On";
            this.LifetimeStamp.Name = "LifetimeStamp";
            this.LifetimeStamp.ReadOnly = true;
            this.LifetimeStamp.Width = 118;
            // 
            // SelfTest
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SelfTest.DefaultCellStyle = dataGridViewCellStyle5;
            this.SelfTest.HeaderText = "Self Test";
            this.SelfTest.Name = "SelfTest";
            this.SelfTest.ReadOnly = true;
            this.SelfTest.Width = 74;
            // 
            // Status
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Status.DefaultCellStyle = dataGridViewCellStyle6;
            this.Status.HeaderText = "Execution Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 112;
            // 
            // TestProgress
            // 
            this.TestProgress.HeaderText = "Test Progress";
            this.TestProgress.Name = "TestProgress";
            this.TestProgress.ReadOnly = true;
            this.TestProgress.Width = 97;
            // 
            // CheckPoint
            // 
            this.CheckPoint.HeaderText = "Failure Checkpoint";
            this.CheckPoint.Name = "CheckPoint";
            this.CheckPoint.ReadOnly = true;
            this.CheckPoint.Width = 120;
            // 
            // FailingLBA
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FailingLBA.DefaultCellStyle = dataGridViewCellStyle7;
            this.FailingLBA.HeaderText = "28 Bit Failing LBA*";
            this.FailingLBA.Name = "FailingLBA";
            this.FailingLBA.ReadOnly = true;
            this.FailingLBA.Width = 119;
            // 
            // VendorSpecific
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.VendorSpecific.DefaultCellStyle = dataGridViewCellStyle8;
            this.VendorSpecific.HeaderText = "Vendor Specific";
            this.VendorSpecific.Name = "VendorSpecific";
            this.VendorSpecific.ReadOnly = true;
            this.VendorSpecific.Width = 107;
            // 
            // ctxCopySelfTestLog
            // 
            this.ctxCopySelfTestLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopySelectedSelfTest,
            this.mnuCopyAllSelfTest});
            this.ctxCopySelfTestLog.Name = "ctxCopySelfTestLog";
            this.ctxCopySelfTestLog.Size = new System.Drawing.Size(219, 48);
            // 
            // mnuCopySelectedSelfTest
            // 
            this.mnuCopySelectedSelfTest.Name = "mnuCopySelectedSelfTest";
            this.mnuCopySelectedSelfTest.Size = new System.Drawing.Size(218, 22);
            this.mnuCopySelectedSelfTest.Text = "Copy Selected to Clipboard";
            this.mnuCopySelectedSelfTest.Click += new System.EventHandler(this.mnuCopySelectedSelfTest_Click);
            // 
            // mnuCopyAllSelfTest
            // 
            this.mnuCopyAllSelfTest.Name = "mnuCopyAllSelfTest";
            this.mnuCopyAllSelfTest.Size = new System.Drawing.Size(218, 22);
            this.mnuCopyAllSelfTest.Text = "Copy All to Clipboard";
            this.mnuCopyAllSelfTest.Click += new System.EventHandler(this.mnuCopyAllSelfTest_Click);
            // 
            // frmSelfTestLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 380);
            this.Controls.Add(this.grdSelfTest);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSelfTestLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Self Test Log";
            ((System.ComponentModel.ISupportInitialize)(this.grdSelfTest)).EndInit();
            this.ctxCopySelfTestLog.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView grdSelfTest;
        private System.Windows.Forms.ToolTip ttSelfTest;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn LifetimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelfTest;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn CheckPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn FailingLBA;
        private System.Windows.Forms.DataGridViewTextBoxColumn VendorSpecific;
        private System.Windows.Forms.ContextMenuStrip ctxCopySelfTestLog;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectedSelfTest;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllSelfTest;
    }
}
