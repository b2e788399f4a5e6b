using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace HDD_Monitor
{
    public class frmTrial : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox txtPrompt;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnContinueExit;
        private System.Windows.Forms.PictureBox pbProgramAd;
        private bool mDoneOnceRemoveEnterSerial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrial));
            this.txtPrompt = new System.Windows.Forms.RichTextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnContinueExit = new System.Windows.Forms.Button();
            this.pbProgramAd = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgramAd)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPrompt
            // 
            this.txtPrompt.BackColor = System.Drawing.Color.FromArgb(13, 153, 155);
            this.txtPrompt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            try
            {
                this.txtPrompt.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            }
            catch (Exception)
            {
                this.txtPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            }
            this.txtPrompt.ForeColor = System.Drawing.Color.White;
            this.txtPrompt.Location = new System.Drawing.Point(12, 6);
            this.txtPrompt.Name = "txtPrompt";
            this.txtPrompt.Size = new System.Drawing.Size(537, 66);
            this.txtPrompt.TabIndex = 72;
            this.txtPrompt.Text = "";
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(11, 176);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(539, 26);
            this.btnRegister.TabIndex = 71;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            // 
            // txtKey
            // 
            this.txtKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.txtKey.Location = new System.Drawing.Point(12, 125);
            this.txtKey.Multiline = true;
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(537, 50);
            this.txtKey.TabIndex = 70;
            this.txtKey.Text = "Enter Serial Key.";
            // 
            // btnContinueExit
            // 
            this.btnContinueExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnContinueExit.Location = new System.Drawing.Point(11, 69);
            this.btnContinueExit.Name = "btnContinueExit";
            this.btnContinueExit.Size = new System.Drawing.Size(539, 42);
            this.btnContinueExit.TabIndex = 68;
            this.btnContinueExit.Text = "Continue";
            this.btnContinueExit.UseVisualStyleBackColor = true;
            // 
            // pbProgramAd
            // 
            this.pbProgramAd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbProgramAd.Image = ((System.Drawing.Image)(resources.GetObject("pbProgramAd.Image")));
            this.pbProgramAd.Location = new System.Drawing.Point(-2, 212);
            this.pbProgramAd.Name = "pbProgramAd";
            this.pbProgramAd.Size = new System.Drawing.Size(565, 116);
            this.pbProgramAd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbProgramAd.TabIndex = 67;
            this.pbProgramAd.TabStop = false;
            // 
            // frmTrial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(11, 160, 162);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(562, 327);
            this.Controls.Add(this.btnContinueExit);
            this.Controls.Add(this.txtPrompt);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.pbProgramAd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTrial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trial";
            ((System.ComponentModel.ISupportInitialize)(this.pbProgramAd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmTrial(bool pExpired)
        {

            this.InitializeComponent();

            txtPrompt.LinkClicked += txtPrompt_LinkClicked;
            pbProgramAd.Click += pbProgramAd_Click;
            btnRegister.Click += btnRegister_Click;
            txtKey.Click += txtKey_Click;

            if (pExpired == false)
            {
                if (swSerialKeyRegister.hasTrialPeriod() == true)
                {
                    long result = swSerialKeyRegister.getTrialTimeLimit() - swSerialKeyRegister.getTrialPeriod();
                    if (result > 0L)
                    {
                        long days = result / 10000000;
                        txtPrompt.SelectionAlignment = HorizontalAlignment.Center;
                        try
                        {
                            txtPrompt.SelectionFont = new Font("Arial", 15, (FontStyle.Underline | FontStyle.Bold));
                        }
                        catch (Exception)
                        {
                            txtPrompt.SelectionFont = new Font("Microsoft Sans Serif", 15, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                        }
                        txtPrompt.SelectedText = "Trial Remaining\n";
                        txtPrompt.SelectionAlignment = HorizontalAlignment.Center;
                        txtPrompt.SelectedText = ("You have " + swConvertMetric.TimeString(days) + " remaining to evaluate this program. Should it meet your expectations during this time, please purchase a copy from: www.trialsoft.example");
                        this.Text = (this.AssemblyProduct + " Trial Period");
                    }
                    else  // Expired
                    {
                        pExpired = true;
                    }
                }
                else
                {
                    pExpired = true;
                }
            }

            if (pExpired == true)
            {
                txtPrompt.SelectionAlignment = HorizontalAlignment.Center;
                try
                {
                    txtPrompt.SelectionFont = new Font("Arial", 15, (FontStyle.Underline | FontStyle.Bold));
                }
                catch (Exception)
                {
                    txtPrompt.SelectionFont = new Font("Microsoft Sans Serif", 15, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                }
                txtPrompt.SelectedText = "Trial Expired\n";
                txtPrompt.SelectionAlignment = HorizontalAlignment.Center;
                txtPrompt.SelectedText = "The evaluation period for this program has expired. If you wish to continue using it, please purchase a copy from: www.trialsoft.example.";
                this.Text = (this.AssemblyProduct + " Trial Expired");
                btnContinueExit.Text = "Exit";
            }

        }

        private void txtPrompt_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
        }

        private void pbProgramAd_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.trialsoft.example/products.php");
        }


        private void txtKey_Click(object sender, System.EventArgs e)
        {
            if (this.mDoneOnceRemoveEnterSerial == false)
            {
                this.mDoneOnceRemoveEnterSerial = true;
                this.txtKey.Text = "";
            }
        }

        private void btnRegister_Click(object sender, System.EventArgs e)
        {
            if (txtKey.Text != "")
            {
                if (HDD_Monitor.swSerialKeyRegister.isValidSerialKey(txtKey.Text) == true)
                {
                    swSerialKeyRegister.setSerialKey(txtKey.Text);
                    MessageBox.Show(("Serial Key successfully registered. Thank you for purchasing " + this.AssemblyProduct + "."), "Program Registered");
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("This Serial Key is invalid, please try entering it again.", "Invalid Serial Key");
                }
            }
            else
            {
                MessageBox.Show("This Serial Key is invalid, please try entering it again.", "Invalid Serial Key");
            }
        }



        public string AssemblyProduct
        {
            get
            {
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((System.Reflection.AssemblyProductAttribute)(attributes[0])).Product;
            }
        }


    }
}
