/*
 * Fills the dialog from a swCustomException and enables sending only when that exception allows
 * reporting. It listens on SendCallback so that the result of the asynchronous send reaches
 * lblStatus from whichever thread reports it.
 */
using System;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// The error box: what went wrong for the user, the original error, and a button that sends
    /// the report to the developer.
    /// </summary>
    public partial class frmCustomException : Form
    {
        private delegate void showSendResult(bool pResult);

        private swCustomException mException;

        public frmCustomException(swCustomException pException, string pTitle)
        {
            InitializeComponent();
            mException = pException;
            this.Text = pTitle;
            string lOriginal = pException.OriginalException != null ? pException.OriginalException.Message : "";
            // Makes every line ending CRLF for the multiline TextBox. "a\r\nb\nc" first becomes
            // "a\nb\nc", then "a\r\nb\r\nc", so existing CRLFs are not doubled.
            txtMessage.Text = (pException.UserMessage + Environment.NewLine + Environment.NewLine + lOriginal).Replace("\r\n", "\n").Replace("\n", "\r\n");
            txtMessage.SelectionStart = 0;
            txtMessage.SelectionLength = 0;
            btnSend.Enabled = pException.AllowReporting;
            mException.SendCallback += new swSendExceptionEventHandler(sendCallback);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            btnSend.Enabled = false;
            lblStatus.Text = "Sending the report...";
            mException.SendAync();
        }

        private void sendCallback(bool pResult)
        {
            if (IsDisposed)
                return;
            // The callback may arrive off the UI thread; BeginInvoke queues this same method on
            // the form's thread, where InvokeRequired is false.
            if (InvokeRequired)
            {
                BeginInvoke(new showSendResult(sendCallback), pResult);
                return;
            }
            lblStatus.Text = pResult ? "The report was sent. Thank you." : "The report could not be sent.";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in the constructor.
            mException.SendCallback -= new swSendExceptionEventHandler(sendCallback);
            Close();
        }
    }
}
