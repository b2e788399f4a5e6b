namespace HDD_Monitor
{
    partial class tstStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tstStatus));
            this.plDriveStatus = new System.Windows.Forms.Panel();
            this.imageStatus = new System.Windows.Forms.ImageList(this.components);
            this.imageSmallStatus = new System.Windows.Forms.ImageList(this.components);
            this.tsHideForm = new System.Windows.Forms.Timer(this.components);
            this.tsAnimateForm = new System.Windows.Forms.Timer(this.components);
            this.pbCurrentSmartStatus = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUnderlineBorder = new System.Windows.Forms.Label();
            this.plHolder = new System.Windows.Forms.Panel();
            this.btnScrollUp = new System.Windows.Forms.Button();
            this.btnScrollDown = new System.Windows.Forms.Button();
            this.swLine1 = new swLine();
            this.thumbScroll = new swRectangle();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentSmartStatus)).BeginInit();
            this.plHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // plDriveStatus
            // 
            this.plDriveStatus.AutoScroll = true;
            this.plDriveStatus.AutoSize = true;
            this.plDriveStatus.BackColor = System.Drawing.Color.Transparent;
            this.plDriveStatus.Location = new System.Drawing.Point(0, 0);
            this.plDriveStatus.Name = "plDriveStatus";
            this.plDriveStatus.Size = new System.Drawing.Size(155, 89);
            this.plDriveStatus.TabIndex = 42;
            // 
            // imageStatus
            // 
            this.imageStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageStatus.ImageStream")));
            this.imageStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageStatus.Images.SetKeyName(0, "toast_status_ok.png");
            this.imageStatus.Images.SetKeyName(1, "toast_status_degraded.png");
            this.imageStatus.Images.SetKeyName(2, "toast_status_unknown.png");
            this.imageStatus.Images.SetKeyName(3, "toast_status_bad.png");
            this.imageStatus.Images.SetKeyName(4, "close_x_new.png");
            this.imageStatus.Images.SetKeyName(5, "close_x_new_highlight.png");
            this.imageStatus.Images.SetKeyName(6, "scroll_arrow_white_up.png");
            this.imageStatus.Images.SetKeyName(7, "scroll_arrow_white_up_hover.png");
            this.imageStatus.Images.SetKeyName(8, "toast_status_severe.png");
            // 
            // imageSmallStatus
            // 
            this.imageSmallStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageSmallStatus.ImageStream")));
            this.imageSmallStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageSmallStatus.Images.SetKeyName(0, "hdd_new_green_24.png");
            this.imageSmallStatus.Images.SetKeyName(1, "hdd_new_orange_24.png");
            this.imageSmallStatus.Images.SetKeyName(2, "hdd_new_black_24.png");
            this.imageSmallStatus.Images.SetKeyName(3, "hdd_new_red_24.png");
            this.imageSmallStatus.Images.SetKeyName(4, "scroll_arrow_white_up.png");
            this.imageSmallStatus.Images.SetKeyName(5, "scroll_arrow_white_up_hover.png");
            this.imageSmallStatus.Images.SetKeyName(6, "scroll_arrow_white_down.png");
            this.imageSmallStatus.Images.SetKeyName(7, "scroll_arrow_white_down_hover.png");
            this.imageSmallStatus.Images.SetKeyName(8, "hdd_new_purple_24.png");
            // 
            // tsHideForm
            // 
            this.tsHideForm.Interval = 10000;
            this.tsHideForm.Tick += new System.EventHandler(this.tsHideForm_Tick);
            // 
            // tsAnimateForm
            // 
            this.tsAnimateForm.Interval = 10;
            this.tsAnimateForm.Tick += new System.EventHandler(this.tsAnimateForm_Tick);
            // 
            // pbCurrentSmartStatus
            // 
            this.pbCurrentSmartStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbCurrentSmartStatus.Location = new System.Drawing.Point(4, 31);
            this.pbCurrentSmartStatus.Name = "pbCurrentSmartStatus";
            this.pbCurrentSmartStatus.Size = new System.Drawing.Size(84, 84);
            this.pbCurrentSmartStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCurrentSmartStatus.TabIndex = 41;
            this.pbCurrentSmartStatus.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(239, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(17, 17);
            this.btnClose.TabIndex = 44;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 18);
            this.label1.TabIndex = 45;
            this.label1.Text = "Hard Drive Status";
            // 
            // lblUnderlineBorder
            // 
            this.lblUnderlineBorder.AutoSize = true;
            this.lblUnderlineBorder.BackColor = System.Drawing.Color.Transparent;
            this.lblUnderlineBorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnderlineBorder.ForeColor = System.Drawing.Color.White;
            this.lblUnderlineBorder.Location = new System.Drawing.Point(-6, 7);
            this.lblUnderlineBorder.Name = "lblUnderlineBorder";
            this.lblUnderlineBorder.Size = new System.Drawing.Size(329, 15);
            this.lblUnderlineBorder.TabIndex = 46;
            this.lblUnderlineBorder.Text = "______________________________________________";
            // 
            // plHolder
            // 
            this.plHolder.BackColor = System.Drawing.Color.Transparent;
            this.plHolder.Controls.Add(this.plDriveStatus);
            this.plHolder.Location = new System.Drawing.Point(85, 30);
            this.plHolder.Name = "plHolder";
            this.plHolder.Size = new System.Drawing.Size(153, 89);
            this.plHolder.TabIndex = 47;
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.BackColor = System.Drawing.Color.Transparent;
            this.btnScrollUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScrollUp.FlatAppearance.BorderSize = 0;
            this.btnScrollUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScrollUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollUp.Location = new System.Drawing.Point(244, 30);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(15, 15);
            this.btnScrollUp.TabIndex = 48;
            this.btnScrollUp.UseVisualStyleBackColor = false;
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.BackColor = System.Drawing.Color.Transparent;
            this.btnScrollDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScrollDown.FlatAppearance.BorderSize = 0;
            this.btnScrollDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScrollDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollDown.Location = new System.Drawing.Point(244, 105);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(15, 15);
            this.btnScrollDown.TabIndex = 49;
            this.btnScrollDown.UseVisualStyleBackColor = false;
            // 
            // swLine1
            // 
            this.swLine1.BackColor = System.Drawing.Color.Transparent;
            this.swLine1.FillParent = false;
            this.swLine1.LineColor = System.Drawing.Color.White;
            this.swLine1.LineHeight = 2;
            this.swLine1.Location = new System.Drawing.Point(241, 29);
            this.swLine1.Name = "swLine1";
            this.swLine1.RelativePosition = swLine.LineAlignment.Bottom;
            this.swLine1.Size = new System.Drawing.Size(3, 92);
            this.swLine1.TabIndex = 51;
            this.swLine1.Vertical = true;
            // 
            // thumbScroll
            // 
            this.thumbScroll.BackColor = System.Drawing.Color.Transparent;
            this.thumbScroll.FillParent = false;
            this.thumbScroll.ForeColor = System.Drawing.Color.White;
            this.thumbScroll.Location = new System.Drawing.Point(250, 48);
            this.thumbScroll.Name = "thumbScroll";
            this.thumbScroll.Size = new System.Drawing.Size(3, 7);
            this.thumbScroll.TabIndex = 50;
            // 
            // tstStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(261, 128);
            this.Controls.Add(this.swLine1);
            this.Controls.Add(this.thumbScroll);
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.plHolder);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblUnderlineBorder);
            this.Controls.Add(this.pbCurrentSmartStatus);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "tstStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Hard Drive Status";
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentSmartStatus)).EndInit();
            this.plHolder.ResumeLayout(false);
            this.plHolder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbCurrentSmartStatus;
        private System.Windows.Forms.Panel plDriveStatus;
        private System.Windows.Forms.ImageList imageStatus;
        private System.Windows.Forms.ImageList imageSmallStatus;
        private System.Windows.Forms.Timer tsHideForm;
        private System.Windows.Forms.Timer tsAnimateForm;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUnderlineBorder;
        private System.Windows.Forms.Panel plHolder;
        private System.Windows.Forms.Button btnScrollUp;
        private System.Windows.Forms.Button btnScrollDown;
        private swRectangle thumbScroll;
        private swLine swLine1;
    }
}
