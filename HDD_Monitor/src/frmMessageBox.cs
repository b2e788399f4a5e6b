/*
 * A fixed-size dialog that shows a read-only, multiline message under a caller-supplied title,
 * with an OK button in a grey strip below; clicking OK or pressing Enter in the text box disposes
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace HDD_Monitor
{
   public class frmMessageBox : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;
      private TextBox txtMessage;
      private Button btnOK;
      private Panel panel1;

      public frmMessageBox()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      public frmMessageBox( string pMessage, string pTitle ) {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         this.Text = pTitle;
         // A multiline TextBox only breaks lines on "\r\n", so bare "\n" is expanded; a null
         // message throws here.
         txtMessage.Text = pMessage.Replace("\n", "\r\n");
         // Clearing the selection keeps the message from appearing highlighted when the dialog
         // opens.
         txtMessage.SelectionStart = 0;
         txtMessage.SelectionLength = 0;
         btnOK.Focus();
         txtMessage.KeyDown += new KeyEventHandler(txtMessage_KeyDown);
      }

      /// <summary>
      /// Enter in the read-only text box closes the dialog the same way the OK button does.
      /// </summary>
      void txtMessage_KeyDown(object sender, KeyEventArgs e) {
         if( e.KeyCode == Keys.Return) {
            this.Dispose();
         }
      }

      private void btnOK_Click(object sender, System.EventArgs e)
      {
         this.Dispose();
      }
      
      protected override void Dispose( bool disposing ){if( disposing ){if (components != null) {components.Dispose();}}base.Dispose( disposing );}

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.txtMessage = new TextBox();
         this.btnOK = new Button();
         this.panel1 = new Panel();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // txtMessage
         // 
         this.txtMessage.BackColor = System.Drawing.SystemColors.Window;
         this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.txtMessage.Location = new System.Drawing.Point(13, 8);
         this.txtMessage.Multiline = true;
         this.txtMessage.Name = "txtMessage";
         this.txtMessage.ReadOnly = true;
         this.txtMessage.Size = new System.Drawing.Size(453, 71);
         this.txtMessage.TabIndex = 1;
         // 
         // btnOK
         // 
         this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.btnOK.Location = new System.Drawing.Point(354, 15);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(114, 27);
         this.btnOK.TabIndex = 0;
         this.btnOK.Text = "OK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // panel1
         // 
         this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
         this.panel1.Controls.Add(this.btnOK);
         this.panel1.Location = new System.Drawing.Point(-2, 85);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(482, 55);
         this.panel1.TabIndex = 2;
         // 
         // frmMessageBox
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Window;
         this.ClientSize = new System.Drawing.Size(477, 141);
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.txtMessage);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmMessageBox";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Message";
         this.panel1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
   }
}
