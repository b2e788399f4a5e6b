/*
 * Lists the commands stored with one entry of the drive's SMART error log, one grid row each.
 * Every register is shown as two hex digits and the timestamp in milliseconds.
 */
using System;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// The five commands that led up to one entry of a drive's error log, oldest first; the last
    /// is the command that failed.
    /// </summary>
    public partial class frmErrorCommands : Form
    {
        public frmErrorCommands(int pErrorIndex, HardDrive pDrive)
        {
            InitializeComponent();
            this.Text = "Commands Leading to the Error on " + pDrive.GetADriveName();
            SmartSummaryLog lLog = pDrive.GetSmartErrorLog();
            // A missing log or an out-of-range index leaves the grid empty, with only the title
            // set.
            if (lLog == null || pErrorIndex < 0 || pErrorIndex >= lLog.mLastFiveErrors.Length)
                return;
            SmartErrorCommand[] lCommands = lLog.mLastFiveErrors[pErrorIndex].mErrorCommands;
            for (int i = 0; i < lCommands.Length; i++)
            {
                // The LBA column joins the three LBA bytes from high to low, so 0x01, 0x23 and
                // 0x45 give "0x012345". A timestamp of 1234567 shows with group separators, for
                // example "1,234,567 ms".
                grdCommands.Rows.Add(
                    (i + 1).ToString(),
                    swDeviceErrors.GetCommandName(lCommands[i].mContent) + " (0x" + lCommands[i].mContent.ToString("X2") + ")",
                    "0x" + lCommands[i].mFeatureField.ToString("X2"),
                    "0x" + lCommands[i].mCountField.ToString("X2"),
                    "0x" + lCommands[i].mLBAFieldThree.ToString("X2") + lCommands[i].mLBAFieldTwo.ToString("X2") + lCommands[i].mLBAFieldOne.ToString("X2"),
                    "0x" + lCommands[i].mDeviceField.ToString("X2"),
                    "0x" + lCommands[i].mTransportValue.ToString("X2"),
                    lCommands[i].mTimeStamp.ToString("n0") + " ms");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
