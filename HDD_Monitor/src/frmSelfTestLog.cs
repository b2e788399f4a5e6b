/*
 * Shows a drive's SMART self-test log in a read-only grid and lets the user copy rows to the
 * clipboard as tab-separated text. The HardDrive constructor reads the log once and walks its
 * descriptor slots backwards from the most recent one. It turns each non-empty descriptor into
 * eight display strings in the grid's column order, then appends a summary row for the log's
 * revision, reserved and vendor-specific bytes. The copy handlers read back only what the grid
 * cells hold, so they need no access to the log itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HDD_Monitor
{
    public partial class frmSelfTestLog : Form
    {
        /// <summary>
        /// Device identifiers taken from the HardDrive passed in. The constructor rejects the drive
        /// if either is empty. Both start empty, so the parameterless constructor leaves them
        /// blank.
        /// </summary>
        private string mDeviceID = "";
        private string mPNPDeviceID = "";

        /// <summary>
        /// Builds the form with the tooltip handler wired but reads no log, so the grid starts with
        /// no rows.
        /// </summary>
        public frmSelfTestLog()
        {
            InitializeComponent();
            // Cell tooltips and the CellMouseEnter handler are set up here rather than in the
            // designer file, so both constructors repeat these two lines.
            grdSelfTest.ShowCellToolTips = true;
            grdSelfTest.CellMouseEnter += new DataGridViewCellEventHandler(grdSelfTest_CellMouseEnter);
        }

        /// <summary>
        /// Loads and decodes the self-test log of pDevice. Every failure is caught at the end and
        /// shown in a message box, so the form is still created, possibly with only some of its
        /// rows. This includes the empty-ID check below and a NullReferenceException from a null
        /// pDevice.
        /// </summary>
        public frmSelfTestLog(HardDrive pDevice)
        {
            try
            {
                InitializeComponent();

                grdSelfTest.ShowCellToolTips = true;
                grdSelfTest.CellMouseEnter += new DataGridViewCellEventHandler(grdSelfTest_CellMouseEnter);

                mDeviceID = pDevice.DeviceID;
                mPNPDeviceID = pDevice.PNPDeviceID;

                // Both IDs must be non-empty. The thrown exception goes straight to the general
                // catch below, which shows its message.
                if (mDeviceID == "" || mPNPDeviceID == "")
                {
                    throw new Exception("Invalid Drive Handle.");
                }

                // The log is read before the title is set, so if this call throws, the title keeps
                // its designer text.
                SmartSelfTestLog Log = pDevice.GetSmartSelfTestLog();

                this.Text = "Self Test Log for " + pDevice.GetADriveName();

                // A null log leaves the grid empty, with no summary row either.
                if (Log != null)
                {
                    // An mSelfTestIndex of zero skips the descriptor walk, but the summary row
                    // below is still added.
                    if (Log.mSelfTestIndex != 0)
                    {
                        // i counts every slot visited, displayed or skipped. LogIndex numbers only
                        // the displayed rows, starting at 0 for the most recent.
                        int i = 0;
                        int LogIndex = 0;

                        // mSelfTestIndex is treated as one-based, so the newest descriptor sits at
                        // mSelfTestIndex - 1. Example: an index of 3 over 21 descriptors visits 2,
                        // 1 and 0, then wraps to 20, 19 and so on.
                        int RecentIndex = Log.mSelfTestIndex - 1;
                        // Runs at most 21 times (i from 0 to 20), once per slot visited, whether
                        // or not that slot yields a row.
                        while (i <= 20 && i >= 0)
                        {
                            // A start position outside mErrorDescriptions ends the walk with no
                            // descriptor rows added. This happens, for example, when
                            // mSelfTestIndex exceeds the array length.
                            if (RecentIndex < 0 || RecentIndex >= Log.mErrorDescriptions.Length)
                            {
                                break;
                            }
                            // All-zero descriptors are unused slots. They add no row but still use
                            // up one of the 21 iterations.
                            if (!Log.mErrorDescriptions[RecentIndex].isZeroFilled())
                            {
                                // Positions match the grid's columns: index, lifetime hours, test
                                // type, status, progress, checkpoint, failing LBA, vendor bytes.
                                string[] SelfTest = new string[8];

                                SelfTest[0] = LogIndex.ToString();
                                LogIndex++;
                                SelfTest[1] = Log.mErrorDescriptions[RecentIndex].mLifeTimeStamp.ToString() + " hr(s)";
                                // Each captive mode is its offline mode plus 128 (1/129, 2/130,
                                // 3/131, 4/132). Any value not listed shows as "Unknown".
                                if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 1)
                                {
                                    SelfTest[2] = "Short Self Test - Offline";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 129)
                                {
                                    SelfTest[2] = "Short Self Test - Captive";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 4)
                                {
                                    SelfTest[2] = "Selective Self Test - Offline";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 132)
                                {
                                    SelfTest[2] = "Selective Self Test - Captive";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 0)
                                {
                                    SelfTest[2] = "Offline Routine";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 2)
                                {
                                    SelfTest[2] = "Extended Self Test - Offline";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 130)
                                {
                                    SelfTest[2] = "Extended Self Test - Captive";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 3)
                                {
                                    SelfTest[2] = "Conveyance Self Test - Offline";
                                }
                                else if (Log.mErrorDescriptions[RecentIndex].mSelfTestMode == 131)
                                {
                                    SelfTest[2] = "Conveyance Self Test - Captive";
                                }
                                else
                                {
                                    SelfTest[2] = "Unknown";
                                }



                                // The low four bits of the execution status byte are rebuilt into
                                // ExeStatus one bit at a time, giving 0 to 15.
                                int ExeStatus = 0;
                                if ((0x1 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus += 1;
                                }
                                if ((0x2 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus += 2;
                                }
                                if ((0x4 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus += 4;
                                }
                                if ((0x8 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus += 8;
                                }

                                //00 = 100% remaining	10 = 80% remaining
                                //01 = 90% remaining	11 = 70% remaining, etc.
                                int TestProgress = ExeStatus * 10;
                                // Progress shown is 100 minus ten times the low nibble. Example:
                                // status 0x25 has low nibble 5, which gives "50%". A low nibble
                                // above 10, such as 12, gives -20, which is out of range and shows
                                // "-".
                                TestProgress = 100 - TestProgress;
                                if (TestProgress >= 0 && TestProgress <= 100)
                                    SelfTest[4] = TestProgress + "%";
                                else
                                    SelfTest[4] = "-";

                                // Execution Status;
                                //0000 The previous self-test completed having completed the full test routine without error.
                                //0001 The previous self-test routine was aborted by the host.
                                //0010 The previous self-test routine was interrupted by the host with a hardware or software reset.
                                //0011 A fatal error or unknown test error occurred while the device was executing its self-test routine and the 	
                                //     device was unable to complete the self-test routine.
                                //0100 The previous self-test completed having a test element that failed and the test element that failed is 	not known.
                                //0101 The previous self-test completed having the electrical element of the test failed.
                                //0110 The previous self-test completed having the servo (and/or seek) test element of the test failed.
                                //0111 The previous self-test completed having the read element of the test failed.
                                //1000 The previous self-test completed having a test element that failed and the give test element that failed  	is undefined.
                                //1111 Self-test routine in progress.
                                //1001-1110 Reserved
                                int ExeStatus2 = 0;
                                // The high four bits are rebuilt the same way into ExeStatus2,
                                // from 0 to 15, and mapped to the status text. For status 0x25
                                // this is 2, "Interrupted by the Host."
                                if ((0x10 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus2 += 1;
                                }
                                if ((0x20 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus2 += 2;
                                }
                                if ((0x40 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus2 += 4;
                                }
                                if ((0x80 & Log.mErrorDescriptions[RecentIndex].mSelfExecutionStatus) > 0)
                                {
                                    ExeStatus2 += 8;
                                }
                                if (ExeStatus2 == 0)
                                {
                                    SelfTest[3] = "Completed Successfully.";
                                }
                                else if (ExeStatus2 == 1)
                                {
                                    SelfTest[3] = "Aborted by the Host.";
                                }
                                else if (ExeStatus2 == 2)
                                {
                                    SelfTest[3] = "Interrupted by the Host.";
                                }
                                else if (ExeStatus2 == 3)
                                {
                                    SelfTest[3] = "A Fatal or Unknown Test Error Occurred.";
                                }
                                else if (ExeStatus2 == 4)
                                {
                                    SelfTest[3] = "Test Element Failed but the cause was Unknown.";
                                }
                                else if (ExeStatus2 == 5)
                                {
                                    SelfTest[3] = "Electrical Test Element Failed.";
                                }
                                else if (ExeStatus2 == 6)
                                {
                                    SelfTest[3] = "Servo and/or Seek Test Element Failed.";
                                }
                                else if (ExeStatus2 == 7)
                                {
                                    SelfTest[3] = "Read Test Element Failed.";
                                }
                                else if (ExeStatus2 == 8)
                                {
                                    SelfTest[3] = "Failed because of Handling Damage.";
                                }
                                else if (ExeStatus2 == 15)
                                {
                                    SelfTest[3] = "In Progress.";
                                }
                                else
                                {
                                    // Values 9 to 14 end up here.
                                    SelfTest[3] = "Reserved.";
                                }

                                // The checkpoint is shown in decimal followed by two-digit hex,
                                // e.g. 26 becomes "26 (0x1A)".
                                SelfTest[5] = Log.mErrorDescriptions[RecentIndex].mFailureCheckpoint + " (0x" + Log.mErrorDescriptions[RecentIndex].mFailureCheckpoint.ToString("X2") + ")";
                                SelfTest[6] = Log.mErrorDescriptions[RecentIndex].mFailingLBA28Bit.ToString();
                                // The two vendor bytes are joined by a newline so the wrapping
                                // cell shows them on two lines. Both copy handlers turn that
                                // newline into ", ".
                                SelfTest[7] = Log.mErrorDescriptions[RecentIndex].mVendorSpecific[0] + " (0x" + Log.mErrorDescriptions[RecentIndex].mVendorSpecific[0].ToString("X2") + ")\n" +
                                              Log.mErrorDescriptions[RecentIndex].mVendorSpecific[1] + " (0x" + Log.mErrorDescriptions[RecentIndex].mVendorSpecific[1].ToString("X2") + ")";
                                // Rows.Add with a string array fills one cell per element, in
                                // column order.
                                grdSelfTest.Rows.Add(SelfTest);
                            }

                            // Steps back one slot. Going below zero wraps to the last element, so
                            // the walk continues into the older entries at the end of the array.
                            RecentIndex--;
                            i++;
                            if (RecentIndex > 20)
                            {
                                RecentIndex = 0;
                            }
                            else if (RecentIndex < 0)
                            {
                                RecentIndex = Log.mErrorDescriptions.Length - 1;
                            }
                        }
                    }

                    // Added after all descriptor rows whenever a log was read. The revision goes
                    // in the first column, the two reserved bytes in the failing-LBA column and
                    // the log's own two vendor bytes in the last column, each in decimal with hex.
                    grdSelfTest.Rows.Add(
                        ("Log Revision: " + Log.mRevisionNumber),
                        "-",
                        "-",
                        "-",
                        "-",
                        "-",
                        "Reserved: " + Log.mReserved[0] + " (0x" + Log.mReserved[0].ToString("X2") + ")\n" +
                        "Reserved: " + Log.mReserved[1] + " (0x" + Log.mReserved[1].ToString("X2") + ")",
                        Log.mVendorSpecific[0] + " (0x" + Log.mVendorSpecific[0].ToString("X2") + ")\n" +
                        Log.mVendorSpecific[1] + " (0x" + Log.mVendorSpecific[1].ToString("X2") + ")");

                }
            }
            catch (swCustomException x)
            {
                // swCustomException is caught before the general handler so that its UserMessage
                // is shown instead of Message.
                MessageBox.Show(x.UserMessage, "Error");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error");
            }
        }


        /// <summary>
        /// Fires for any row, the header row included, whenever the column index is 6, which is the
        /// failing-LBA column in the designer's column order. The tooltip is placed at the pointer,
        /// converted to form client coordinates, and hides after 4000 ms.
        /// </summary>
        private void grdSelfTest_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 6)
            {
                Point pnt = PointToClient(new Point(Control.MousePosition.X,Control.MousePosition.Y));
                ttSelfTest.Show("The value of this field is undefined for successful tests and for tests that fail\nfor reasons other than a bad sector.", this, pnt.X, pnt.Y, 4000);
            }
        }

        /// <summary>
        /// Copies only the selected rows. Each cell ends with " \t ", null cells become "-",
        /// embedded newlines become ", ", and each row ends with a line break.
        /// </summary>
        private void mnuCopySelectedSelfTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The text starts with a line break, so with no rows selected the clipboard
                // receives just that line break.
                string OutString = Environment.NewLine ?? "";
                DataGridViewSelectedRowCollection SelectedRows = grdSelfTest.SelectedRows;
                for (int row = 0; row < SelectedRows.Count; row++)
                {
                    for (int cell = 0; cell < SelectedRows[row].Cells.Count; cell++)
                    {
                        if (SelectedRows[row].Cells[cell].Value != null)
                        {
                            OutString += SelectedRows[row].Cells[cell].Value.ToString().Replace("\n", ", ") + " \t ";
                        }
                        else
                        {
                            OutString += "- \t ";
                        }
                    }
                    OutString += Environment.NewLine;
                }

                if (OutString != "")
                {
                    // Any exception from building the text or from Clipboard.SetText is swallowed,
                    // so a failed copy shows no message.
                    Clipboard.SetText(OutString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies every grid row, the summary row included, under a header line whose names match
        /// the column headers, with the same cell formatting as the selected-row copy.
        /// </summary>
        private void mnuCopyAllSelfTest_Click(object sender, EventArgs e)
        {
            try
            {
                string OutString = "Log Index \t Lifetime Power On \t Self Test \t Execution Status \t Test Progress \t Failure Checkpoint \t 28 Bit Failing LBA* \t Vendor Specific" + Environment.NewLine;
                DataGridViewRowCollection AllRows = grdSelfTest.Rows;
                for (int row = 0; row < AllRows.Count; row++)
                {
                    for (int cell = 0; cell < AllRows[row].Cells.Count; cell++)
                    {
                        if (AllRows[row].Cells[cell].Value != null)
                        {
                            OutString += AllRows[row].Cells[cell].Value.ToString().Replace("\n", ", ") + " \t ";
                        }
                        else
                        {
                            OutString += "- \t ";
                        }
                    }
                    OutString += Environment.NewLine;
                }

                if (OutString != "")
                {
                    Clipboard.SetText(OutString);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
