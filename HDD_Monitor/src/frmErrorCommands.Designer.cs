namespace HDD_Monitor
{
    partial class frmErrorCommands
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grdCommands = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdCommands)).BeginInit();
            this.SuspendLayout();
            // 
            // grdCommands
            // 
            this.grdCommands.AllowUserToAddRows = false;
            this.grdCommands.AllowUserToDeleteRows = false;
            this.grdCommands.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdCommands.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdCommands.ColumnCount = 8;
            this.grdCommands.Columns[0].HeaderText = "#";
            this.grdCommands.Columns[1].HeaderText = "Command";
            this.grdCommands.Columns[2].HeaderText = "Features";
            this.grdCommands.Columns[3].HeaderText = "Sector Count";
            this.grdCommands.Columns[4].HeaderText = "LBA";
            this.grdCommands.Columns[5].HeaderText = "Device";
            this.grdCommands.Columns[6].HeaderText = "Device Control";
            this.grdCommands.Columns[7].HeaderText = "Timestamp";
            this.grdCommands.Location = new System.Drawing.Point(12, 12);
            this.grdCommands.Name = "grdCommands";
            this.grdCommands.ReadOnly = true;
            this.grdCommands.RowHeadersVisible = false;
            this.grdCommands.Size = new System.Drawing.Size(660, 160);
            this.grdCommands.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(558, 182);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(114, 27);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmErrorCommands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 221);
            this.Controls.Add(this.grdCommands);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrorCommands";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error Commands";
            ((System.ComponentModel.ISupportInitialize)(this.grdCommands)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView grdCommands;
        private System.Windows.Forms.Button btnClose;
    }
}
