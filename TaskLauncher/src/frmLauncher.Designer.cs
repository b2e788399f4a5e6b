namespace TaskLauncher
{
    partial class frmLauncher
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLauncher));
            this.btnCancel = new System.Windows.Forms.Button();
            this.tsCheckForExit = new System.Windows.Forms.Timer(this.components);
            this.lblTask = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbTaskCompletion = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.pbTaskIcon = new System.Windows.Forms.PictureBox();
            this.imageAnimation = new System.Windows.Forms.ImageList(this.components);
            this.tsAnimateIcon = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbTaskIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(90, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(194, 33);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tsCheckForExit
            // 
            this.tsCheckForExit.Interval = 2000;
            this.tsCheckForExit.Tick += new System.EventHandler(this.tsCheckForExit_Tick);
            // 
            // lblTask
            // 
            this.lblTask.AutoSize = true;
            this.lblTask.BackColor = System.Drawing.Color.Transparent;
            this.lblTask.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTask.ForeColor = System.Drawing.Color.White;
            this.lblTask.Location = new System.Drawing.Point(89, 13);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(38, 17);
            this.lblTask.TabIndex = 4;
            this.lblTask.Text = "Task";
            this.lblTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.White;
            this.txtOutput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOutput.ForeColor = System.Drawing.Color.Black;
            this.txtOutput.Location = new System.Drawing.Point(11, 154);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOutput.Size = new System.Drawing.Size(455, 145);
            this.txtOutput.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(11, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Output Log:";
            // 
            // pbTaskCompletion
            // 
            this.pbTaskCompletion.Location = new System.Drawing.Point(91, 41);
            this.pbTaskCompletion.Name = "pbTaskCompletion";
            this.pbTaskCompletion.Size = new System.Drawing.Size(374, 23);
            this.pbTaskCompletion.TabIndex = 8;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.ForeColor = System.Drawing.Color.White;
            this.lblProgress.Location = new System.Drawing.Point(134, 17);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(0, 13);
            this.lblProgress.TabIndex = 9;
            // 
            // btnViewLog
            // 
            this.btnViewLog.Location = new System.Drawing.Point(392, 76);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(73, 33);
            this.btnViewLog.TabIndex = 10;
            this.btnViewLog.Text = "View Log";
            this.btnViewLog.UseVisualStyleBackColor = true;
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // pbTaskIcon
            // 
            this.pbTaskIcon.BackColor = System.Drawing.Color.Transparent;
            this.pbTaskIcon.Location = new System.Drawing.Point(12, 17);
            this.pbTaskIcon.Name = "pbTaskIcon";
            this.pbTaskIcon.Size = new System.Drawing.Size(64, 64);
            this.pbTaskIcon.TabIndex = 11;
            this.pbTaskIcon.TabStop = false;
            // 
            // imageAnimation
            // 
            this.imageAnimation.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageAnimation.ImageStream")));
            this.imageAnimation.TransparentColor = System.Drawing.Color.Transparent;
            this.imageAnimation.Images.SetKeyName(0, "Maintenance_1.png");
            this.imageAnimation.Images.SetKeyName(1, "Maintenance_2.png");
            this.imageAnimation.Images.SetKeyName(2, "Maintenance_3.png");
            this.imageAnimation.Images.SetKeyName(3, "Maintenance_4.png");
            this.imageAnimation.Images.SetKeyName(4, "Maintenance_5.png");
            this.imageAnimation.Images.SetKeyName(5, "Maintenance_6.png");
            this.imageAnimation.Images.SetKeyName(6, "Maintenance_7.png");
            this.imageAnimation.Images.SetKeyName(7, "Maintenance_8.png");
            // 
            // tsAnimateIcon
            // 
            this.tsAnimateIcon.Interval = 50;
            this.tsAnimateIcon.Tick += new System.EventHandler(this.tsAnimateIcon_Tick);
            // 
            // frmLauncher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(478, 121);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pbTaskIcon);
            this.Controls.Add(this.btnViewLog);
            this.Controls.Add(this.pbTaskCompletion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLauncher";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pbTaskIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer tsCheckForExit;
        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar pbTaskCompletion;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.PictureBox pbTaskIcon;
        private System.Windows.Forms.ImageList imageAnimation;
        private System.Windows.Forms.Timer tsAnimateIcon;
    }
}
