/*
 * Part of the main window: it refreshes the Disk Usage and Capabilities tabs from drive data, runs
 * the periodic drive poll, restores tray icons after a self-test, and handles the menu commands
 * for options, help, version check, turning SMART on or off, and raw SMART data. diskUsageVisible,
 * grpCurrentDive_Update and hddSmartCapabilities_Changed may be called off the UI thread; each
 * checks InvokeRequired and re-posts itself with BeginInvoke, so controls are set only on the UI
 * thread. Shared state such as mSelectedHDD, mSelfTestPNPID and the timers is used under mLock or
 * mIconLock. Settings are always read from swConfig. When the Options dialog returns OK, they are
 * pushed out again through swEmailAlert, applyDisplaySettings and the disk counters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.IO;
using System.Net.Mail;

namespace HDD_Monitor
{
    public partial class frmHDD : Form
    {
        /// <summary>
        /// This method controls the visibility of the Disk Usage tab page.
        /// </summary>
        /// <param name="eState">A flag to determine the visibility of the controls in the DiskUsage tabpage.</param>
        public void diskUsageVisible(bool eState)
        {
            // When called from a thread other than the one that owns grdSMART, the call is
            // re-posted to the UI thread with BeginInvoke and returns at once. The else branch
            // then runs on the UI thread, so the visibility changes below only ever happen there.
            if (grdSMART.InvokeRequired)
            {
                grdSMART.BeginInvoke(new delegateGenericBoolean(diskUsageVisible), new object[] { eState });
            }
            else
            {
                try
                {
                    // mIconLock is held while the config and counter state are read and the
                    // controls are set. hddSmartCapabilities_Changed takes the same lock around
                    // changes to mSelfTestPNPID.
                    lock (mIconLock)
                    {
                        // There are three outcomes. If usage is disabled in the config, everything
                        // is hidden except the disabled label. If it is enabled but no counters
                        // are available, only the enable label and button show. If it is enabled
                        // with counters, the graphs and their buttons follow eState.
                        if (swConfig.getDiskUsageEnabled())
                        {
                            if (swDiskMonitor.CountersAvailable())
                            {
                                // With counters present, the enable prompt is always hidden,
                                // whatever eState is.
                                lblEnableDiskUsage.Visible = false;
                                btnEnableDiskUsage.Visible = false;
                                lgDiskWrite.Visible = eState;
                                lgDiskRead.Visible = eState;
                                btnClearUsage.Visible = eState;
                                hdrDiskWrite.Visible = eState;
                                hrdDiskRead.Visible = eState;
                                btnCopyDiskUsage.Visible = eState;

                                // When eState is false the graphs stay hidden and the unavailable
                                // label shows instead, so in this branch exactly one of the graphs
                                // or that label is visible.
                                if (eState)
                                {
                                    lblDiskUsageUnavailable.Visible = false;
                                }
                                else
                                {
                                    lblDiskUsageUnavailable.Visible = true;
                                }
                            }
                            else
                            {
                                // Without counters, every usage control is hidden and only the
                                // prompt to enable disk usage is offered.
                                lgDiskWrite.Visible = false;
                                lgDiskRead.Visible = false;
                                btnClearUsage.Visible = false;
                                hdrDiskWrite.Visible = false;
                                hrdDiskRead.Visible = false;
                                btnCopyDiskUsage.Visible = false;
                                lblDiskUsageUnavailable.Visible = false;
                                lblEnableDiskUsage.Visible = true;
                                btnEnableDiskUsage.Visible = true;
                            }
                        }
                        else
                        {
                            // lblDiskUsageDisabled is shown only in this branch; mnuOptions_Click
                            // is where it is hidden again once usage is enabled.
                            lblDiskUsageDisabled.Visible = true;
                            lgDiskWrite.Visible = false;
                            lgDiskRead.Visible = false;
                            btnClearUsage.Visible = false;
                            hdrDiskWrite.Visible = false;
                            hrdDiskRead.Visible = false;
                            btnCopyDiskUsage.Visible = false;
                            lblDiskUsageUnavailable.Visible = false;
                            lblEnableDiskUsage.Visible = false;
                            btnEnableDiskUsage.Visible = false;
                        }
                    }
                }
                catch (swCustomException ex)
                {
                    // A swCustomException is shown unchanged in a modal error form.
                    frmCustomException lfrmCustomException = new frmCustomException(ex, "Show Disk Usage Failed");
                    lfrmCustomException.ShowDialog();
                }
                catch (Exception ex)
                {
                    // Any other exception is first wrapped together with this method's name, so
                    // the error form always receives a swCustomException.
                    frmCustomException lfrmCustomException = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the Disk Usage.", "diskUsageVisible", ex), "Show Disk Usage Failedd");
                    lfrmCustomException.ShowDialog();
                }
            }
        }

        /// <summary>
        /// This method controls the groupBox label on Drative tabpage that identifies the currently selected hard drive.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="eText">The currently selected drive.</param>
        public void grpCurrentDive_Update(object sender, string eText)
        {
            try
            {
                // Marshals to the UI thread the same way as diskUsageVisible. Any exception,
                // including one from BeginInvoke, is swallowed, so a failed title update never
                // reaches the caller.
                if (grpCurrentDrive.InvokeRequired)
                {
                    grpCurrentDrive.BeginInvoke(new delCurrentDive(grpCurrentDive_Update), new object[] { sender, eText });
                }
                else
                {
                    // For example, an eText of "C:" gives the group box title "Current Drive: C:".
                    grpCurrentDrive.Text = "Current Drive: " + eText;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// This methods updates the value on the Capabilities Tabpage.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="pAttributes">The SMART container that holds the attributes.</param>
        /// <param name="ePNPDeviceID">The currently selected PNP Device ID.</param>
        public void hddSmartCapabilities_Changed(object sender, SmartAttributesContainer pAttributes, string ePNPDeviceID)
        {
            try
            {
                // Re-posts itself to the UI thread with all three arguments when needed.
                // Everything below runs on the UI thread and reads
                // pAttributes.mExtendedAttributes, so a null pAttributes ends in the generic catch
                // and the error form.
                if (grdSMART.InvokeRequired)
                {
                    grdSMART.BeginInvoke(new hddSmartCapabilities(hddSmartCapabilities_Changed), new object[] { sender, pAttributes, ePNPDeviceID });
                }
                else
                {
                    // Each capability check box mirrors one bit of a capability byte: the flag is
                    // masked in, and any non-zero result checks the box. The boxes set here are
                    // read again further down to decide the self-test timer and which tests the
                    // combo box offers.
                    if ((pAttributes.mExtendedAttributes.mSmartCapability & (byte)swE_SmartCapabilities.E_ASC) > 0)
                    {
                        chkAttributeAutoSave.Checked = true;
                    }
                    else
                    {
                        chkAttributeAutoSave.Checked = false;
                    }

                    if ((pAttributes.mExtendedAttributes.mSmartCapability & (byte)swE_SmartCapabilities.E_ASSH) > 0)
                    {
                        chkSavesDataPowerMode.Checked = true;
                    }
                    else
                    {
                        chkSavesDataPowerMode.Checked = false;
                    }

                    // The error logging box reads its own byte, mErrorLoggingCapability; the boxes
                    // after it read mOfflineCollectionCapability.
                    if ((pAttributes.mExtendedAttributes.mErrorLoggingCapability & (byte)swE_ErrorLogingCapabilities.E_EL) > 0)
                    {
                        chkErrorLogging.Checked = true;
                    }
                    else
                    {
                        chkErrorLogging.Checked = false;
                    }

                    // chkExecuteOffline decides below whether any self-test can be chosen or
                    // started at all.
                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_EOAIC) > 0)
                    {
                        chkExecuteOffline.Checked = true;
                    }
                    else
                    {
                        chkExecuteOffline.Checked = false;
                    }

                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_VSC) > 0)
                    {
                        chkVendorOffline.Checked = true;
                    }
                    else
                    {
                        chkVendorOffline.Checked = false;
                    }

                    // This box works the other way round from the others: it is checked when the
                    // E_SOCS bit is clear and unchecked when the bit is set.
                    // mSelectedHDD.ResumableOffline is set by the same rule further down, and this
                    // box gates the self-test tracking.
                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_SOCS) > 0)
                    {
                        chkResumableOffline.Checked = false;
                    }
                    else
                    {
                        chkResumableOffline.Checked = true;
                    }

                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_OR) > 0)
                    {
                        chkOfflineRead.Checked = true;
                    }
                    else
                    {
                        chkOfflineRead.Checked = false;
                    }

                    // chkShortExtendedSelfTest controls both the short and the extended entries in
                    // cmbSelfTest, and chkConveyanceSelfTest controls the conveyance entry.
                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_SET) > 0)
                    {
                        chkShortExtendedSelfTest.Checked = true;
                    }
                    else
                    {
                        chkShortExtendedSelfTest.Checked = false;
                    }

                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_CSTC) > 0)
                    {
                        chkConveyanceSelfTest.Checked = true;
                    }
                    else
                    {
                        chkConveyanceSelfTest.Checked = false;
                    }

                    if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_SC) > 0)
                    {
                        chkSelectiveSelfTest.Checked = true;
                    }
                    else
                    {
                        chkSelectiveSelfTest.Checked = false;
                    }

                    // The four flags are combined into a 4-bit count of tens of percent remaining,
                    // each flag adding 1, 2, 4 or 8. For example, with A_0 and A_20 set the count
                    // is 1 + 4 = 5, so 50 percent remains and lPercentDone becomes 100 - 50 = 50.
                    int lPercentRemaining = 0;

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swA_PerecentRemaining.A_0) > 0)
                    {
                        lPercentRemaining++;
                    }

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swA_PerecentRemaining.A_10) > 0)
                    {
                        lPercentRemaining += 2;
                    }

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swA_PerecentRemaining.A_20) > 0)
                    {
                        lPercentRemaining += 4;
                    }

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swA_PerecentRemaining.A_30) > 0)
                    {
                        lPercentRemaining += 8;
                    }

                    // The remaining count in tens becomes a percentage, and the percentage done is
                    // what is left of 100. A count of 0 gives 100 percent done.
                    int lPercentDone = lPercentRemaining * 10;
                    lPercentDone = 100 - lPercentDone;

                    // lPercentRemaining can reach 15, which gives 100 - 150 = -50. Counts above 10
                    // fall outside 0..100, and the progress bar then keeps its previous value
                    // instead of the Value setter throwing.
                    if (lPercentDone >= 0 && lPercentDone <= 100)
                    {
                        pbSelfTestProgress.Maximum = 100;
                        pbSelfTestProgress.Value = lPercentDone;
                    }

                    // The same bit-by-bit build as above gives a status code from 0 to 15. It is
                    // compared against the swSelfTestStatus values, and a code that matches none
                    // of them is shown as Reserved.
                    int lsExecStatus = 0;

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swC_SelfTestExecutionStatus.C_1) > 0)
                    {
                        lsExecStatus++;
                    }

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swC_SelfTestExecutionStatus.C_2) > 0)
                    {
                        lsExecStatus += 2;
                    }

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swC_SelfTestExecutionStatus.C_4) > 0)
                    {
                        lsExecStatus += 4;
                    }

                    if ((pAttributes.mExtendedAttributes.mSelfTestExecutionStatus & (byte)swC_SelfTestExecutionStatus.C_8) > 0)
                    {
                        lsExecStatus += 8;
                    }

                    if (lsExecStatus == (byte)swSelfTestStatus.COMPLETED_SUCCESS)
                    {
                        lblCurrentSelfTestStatus.Text = "Completed Successfully.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.ABORTED_HOST)
                    {
                        lblCurrentSelfTestStatus.Text = "Aborted by the Host.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.INTERRUPTED_HOST)
                    {
                        lblCurrentSelfTestStatus.Text = "Interrupted by the Host.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.FATAL_OR_UNKNOWN_ERROR)
                    {
                        lblCurrentSelfTestStatus.Text = "A Fatal or Unknown Test Error Occurred.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.FAIL_UNKNOWN)
                    {
                        lblCurrentSelfTestStatus.Text = "Failed Test Element but the cause was Unknown.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.FAIL_ELECTRICAL)
                    {
                        lblCurrentSelfTestStatus.Text = "Electrical Test Element Failed.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.FAIL_SERVO_SEEK)
                    {
                        lblCurrentSelfTestStatus.Text = "Servo and/or Seek Test Element Failed.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.FAIL_READ)
                    {
                        lblCurrentSelfTestStatus.Text = "Read Test Element Failed.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.FAIL_HANDLING)
                    {
                        lblCurrentSelfTestStatus.Text = "Test Element Failed because of Handling Damage.";
                    }
                    else if (lsExecStatus == (byte)swSelfTestStatus.IN_PROGRESS)
                    {
                        lblCurrentSelfTestStatus.Text = "In Progress.";
                    }
                    else
                    {
                        lblCurrentSelfTestStatus.Text = "Reserved.";
                    }

                    // A self-test is tracked only while the resumable box is checked.
                    // mSelfTestPNPID holds the PNP IDs of drives seen with a test in progress.
                    // When a later update for a listed drive shows any other status, the timer
                    // stops, the asterisk sound plays and the ID is removed, so the sound plays
                    // once per finished test.
                    if (chkResumableOffline.Checked)
                    {
                        if (lsExecStatus == (byte)swSelfTestStatus.IN_PROGRESS)
                        {
                            // The timer is started and the ID is checked on every in-progress
                            // update; the Contains check keeps each ID in the list only once.
                            SelfTestTimer(true);
                            lock (mIconLock)
                            {
                                if (!mSelfTestPNPID.Contains(ePNPDeviceID))
                                {
                                    mSelfTestPNPID.Add(ePNPDeviceID);
                                }
                            }
                        }
                        else
                        {
                            if (mSelfTestPNPID.Contains(ePNPDeviceID))
                            {
                                SelfTestTimer(false);
                                // The sound marks a test that was seen in progress and has now
                                // left that state, whatever the final status was.
                                System.Media.SystemSounds.Asterisk.Play();
                                lock (mIconLock)
                                {
                                    mSelfTestPNPID.Remove(ePNPDeviceID);
                                }
                            }
                            else
                            {
                                // A drive that was never seen in progress simply stops the timer,
                                // with no sound.
                                SelfTestTimer(false);
                            }
                        }
                    }
                    else
                    {
                        // When the resumable box is unchecked, the timer is stopped and
                        // mSelfTestPNPID is left unchanged.
                        SelfTestTimer(false);
                    }

                    // Maps the offline collection status byte to a label. The plain and
                    // auto-offline forms of a state share one label, and ranges are checked
                    // inclusively. A value that matches no branch leaves the label's previous text
                    // in place.
                    if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.NEVER_STARTED || pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.AUTO_OFFLINE_NEVER_STARTED)
                    {
                        lblCurrentOfflineStatus.Text = "Never Started.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.RESERVED_1)
                    {
                        lblCurrentOfflineStatus.Text = "Reserved.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.COMPLETED_SUCCESS || pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.AUTO_OFFLINE_COMPLETED_SUCCESS)
                    {
                        lblCurrentOfflineStatus.Text = "Completed Successfully.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.IN_PROGRESS)
                    {
                        lblCurrentOfflineStatus.Text = "In Progress.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.SUSPENDED_SUPERCEDED || pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.AUTO_OFFLINE_SUSPENDED_SUPERCEDED)
                    {
                        lblCurrentOfflineStatus.Text = "Suspended because of Host Interruption.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.ABORTED_SUPERCEDED || pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.AUTO_OFFLINE_ABORTED_SUPERCEDED)
                    {
                        lblCurrentOfflineStatus.Text = "Aborted because of Host Interruption.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.ABORTED_SERIOUS || pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.AUTO_OFFLINE_ABORTED_SERIOUS)
                    {
                        lblCurrentOfflineStatus.Text = "Aborted because of a Fatal Error.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus >= (byte)swODCStatus.RESERVED_2 && pAttributes.mExtendedAttributes.mOfflineCollectionStatus <= (byte)swODCStatus.RESERVED_3)
                    {
                        lblCurrentOfflineStatus.Text = "Reserved.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus >= (byte)swODCStatus.VENDOR_1 && pAttributes.mExtendedAttributes.mOfflineCollectionStatus <= (byte)swODCStatus.VENDOR_2)
                    {
                        lblCurrentOfflineStatus.Text = "Vendor Specific.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.RESERVED_4 || pAttributes.mExtendedAttributes.mOfflineCollectionStatus == (byte)swODCStatus.RESERVED_5)
                    {
                        lblCurrentOfflineStatus.Text = "Reserved.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus >= (byte)swODCStatus.RESERVED_6 && pAttributes.mExtendedAttributes.mOfflineCollectionStatus <= (byte)swODCStatus.RESERVED_7)
                    {
                        lblCurrentOfflineStatus.Text = "Reserved.";
                    }
                    else if (pAttributes.mExtendedAttributes.mOfflineCollectionStatus >= (byte)swODCStatus.VENDOR_3 && pAttributes.mExtendedAttributes.mOfflineCollectionStatus <= (byte)swODCStatus.VENDOR_4)
                    {
                        lblCurrentOfflineStatus.Text = "Vendor Specific.";
                    }

                    // These values are copied to mSelectedHDD, the drive currently selected in the
                    // window. When no drive is selected, this step is skipped.
                    if (mSelectedHDD != null)
                    {
                        if ((pAttributes.mExtendedAttributes.mOfflineCollectionCapability & (byte)swE_OfflineCollectionCapabilities.E_SOCS) > 0)
                        {
                            // ResumableOffline follows the same inverted E_SOCS rule as
                            // chkResumableOffline above.
                            mSelectedHDD.ResumableOffline = false;
                        }
                        else
                        {
                            mSelectedHDD.ResumableOffline = true;
                        }

                        mSelectedHDD.SelfTestPollingTime = pAttributes.mExtendedAttributes.mShortSelfTestRecPollingTime;

                        // When the first extended polling time byte is 255, the value is taken
                        // from mExtendedSelfTestRecPollingTimeTwo instead.
                        if (pAttributes.mExtendedAttributes.mExtendedSelfTestRecPollingTime != 255)
                        {
                            mSelectedHDD.ExtendedSelfTestPollingTime = pAttributes.mExtendedAttributes.mExtendedSelfTestRecPollingTime;
                        }
                        else
                        {
                            mSelectedHDD.ExtendedSelfTestPollingTime = pAttributes.mExtendedAttributes.mExtendedSelfTestRecPollingTimeTwo;
                        }
                        mSelectedHDD.ConveyanceSelfTestPollingTime = pAttributes.mExtendedAttributes.mConveyanceSelfTestRecPolingTime;

                        // The self-test log button follows the drive's CapableSelfTestLog flag,
                        // not the capability bits read above.
                        btnSelfTestLog.Enabled = mSelectedHDD.CapableSelfTestLog;
                    }

                    // The text of the current selection is saved so it can be selected again after
                    // the item list is rebuilt. If reading it fails, it stays empty and no item is
                    // reselected.
                    String lSelected = "";

                    try
                    {
                        if (cmbSelfTest.SelectedIndex != -1)
                        {
                            lSelected = cmbSelfTest.Items[cmbSelfTest.SelectedIndex].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        //Do absolutely nothing.
                    }

                    // Focus moves to the progress bar before the items of cmbSelfTest are cleared
                    // and rebuilt.
                    pbSelfTestProgress.Focus();
                    cmbSelfTest.Items.Clear();

                    // Tests are offered only when offline execution is supported. Short and
                    // extended are added as a pair at indices 0 and 1, and conveyance comes after
                    // them.
                    if (chkExecuteOffline.Checked)
                    {
                        cmbSelfTest.Enabled = true;
                        btnStartSelfTest.Enabled = true;

                        if (chkShortExtendedSelfTest.Checked)
                        {
                            cmbSelfTest.Items.Add("Short Self Test");
                            cmbSelfTest.Items.Add("Extended Self Test");

                            // The comparison ignores case. A saved selection whose test is no
                            // longer offered leaves the combo box with no selection.
                            if (lSelected.Equals("Short Self Test", StringComparison.OrdinalIgnoreCase))
                            {
                                cmbSelfTest.SelectedIndex = 0;
                            }
                            else if (lSelected.Equals("Extended Self Test", StringComparison.OrdinalIgnoreCase))
                            {
                                cmbSelfTest.SelectedIndex = 1;
                            }
                        }

                        if (chkConveyanceSelfTest.Checked)
                        {
                            cmbSelfTest.Items.Add("Conveyance Self Test");

                            if (lSelected.Equals("Conveyance Self Test", StringComparison.OrdinalIgnoreCase))
                            {
                                // Count - 1 is the conveyance entry's own index: 2 when short and
                                // extended were added, 0 when they were not.
                                cmbSelfTest.SelectedIndex = cmbSelfTest.Items.Count - 1;
                            }
                        }

                        // If offline execution is supported but no test kind is, the empty combo
                        // box and the start button are disabled.
                        if (cmbSelfTest.Items.Count == 0)
                        {
                            cmbSelfTest.Enabled = false;
                            btnStartSelfTest.Enabled = false;
                        }
                    }
                    else
                    {
                        // Without offline execution the combo box stays empty, because its items
                        // were already cleared above.
                        cmbSelfTest.Enabled = false;
                        btnStartSelfTest.Enabled = false;
                    }
                }
            }
            catch (swCustomException ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(ex, "Update Capabilities Failed");
                lfrmCustomException.ShowDialog();
            }
            catch (Exception ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the Program's Capabilities Tab.", "hddSmartCapabilities_Changed", ex), "Update Capabilities Failed");
                lfrmCustomException.ShowDialog();
            }
        }

        /// <summary>
        /// This method polls all of the hard drives in the system.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a timer method.</param>
        private void timerPollHardDrives_Tick(object sender, EventArgs e)
        {
            // Any exception during polling is swallowed. The finally block still marks the
            // self-test complete and hides the refresh-stopped indicators.
            try
            {
                // mLock is held for the whole tick, so the state changes and pollHardDrives run
                // together with the other handlers that take mLock.
                lock (mLock)
                {
                    // When mSleeping is set, this tick resumes: the disk counters are initialized
                    // again if usage is enabled and they are uninitialized, stored temperatures
                    // are cleared, and the refresh and maintenance timers start again.
                    if (mSleeping && swConfig.getDiskUsageEnabled() && swDiskMonitor.isUninitialized())
                    {
                        swDiskMonitor.InitializeCounters();
                    }

                    if (mSleeping)
                    {
                        swMonitorTemperature.ClearTemperature();

                        tsQueryRefreshing.Start();
                        tsMaintenance.Start();
                    }

                    // The interval is reset from the config, multiplied by 60 and 1000, so a value
                    // of 5 gives 300000 ms. This replaces whatever interval the timer had before.
                    timerPollHardDrives.Interval = swConfig.getPollingInterval() * 60 * 1000;
                    mSelfTestComplete = true;

                    // Clearing mSleeping here means the resume steps above run only on the first
                    // tick after it was set.
                    mSleeping = false;
                    pbRefeshStopped.Visible = false;
                    lblRefreshStopRemainingTime.Visible = false;

                    DateTime l = DateTime.Now;

                    // DateTime ticks are 100 ns, so 5000000 ticks is half a second. A timer tick
                    // that comes within 0.5 s of the time held in mLastHardwareEventTime skips the
                    // poll. The time is stored again only after pollHardDrives returns.
                    if (l.Ticks - mLastHardwareEventTime > 5000000)
                    {
                        pollHardDrives();
                        mLastHardwareEventTime = DateTime.Now.Ticks;
                    }
                }
            }
            catch (swCustomException)
            {

            }
            catch (Exception)
            {

            }
            finally
            {
                // These run even when polling throws, so the window never stays showing the
                // refresh as stopped after a tick.
                mSelfTestComplete = true;
                pbRefeshStopped.Visible = false;
                lblRefreshStopRemainingTime.Visible = false;
            }
        }

        /// <summary>
        /// This method restores the program icons to the originals currently only used for Self-Tests.
        /// </summary>
        private void restoreNormalIcons()
        {
            try
            {
                lock (mLock)
                {
                    // Each check compares the tray icon's handle with one self-test icon. On a
                    // match, it puts back both the form and the tray icon for the matching state.
                    if (notifyIcon.Icon.Handle == mSmallIcons[(int)swE_Icons.E_ST_P_52X52].Handle)
                    {
                        this.Icon = mLargeIcons[(int)swE_Icons.E_FULLY_32X32];
                        this.notifyIcon.Icon = mSmallIcons[(int)swE_Icons.E_FULLY_16X16];
                    }

                    // The four checks run one after another rather than as else-if. If none
                    // matches, both icons stay as they are.
                    if (notifyIcon.Icon.Handle == mSmallIcons[(int)swE_Icons.E_ST_F_32X32].Handle)
                    {
                        this.Icon = mLargeIcons[(int)swE_Icons.E_OTHER_FAIL_32X32];
                        this.notifyIcon.Icon = mSmallIcons[(int)swE_Icons.E_OTHER_FAIL_16X16];
                    }

                    if (notifyIcon.Icon.Handle == mSmallIcons[(int)swE_Icons.E_ST_PF_52X52].Handle)
                    {
                        this.Icon = mLargeIcons[(int)swE_Icons.E_PREFAIL_32X32];
                        this.notifyIcon.Icon = mSmallIcons[(int)swE_Icons.E_PREFAIL_16X16];
                    }

                    if (notifyIcon.Icon.Handle == mSmallIcons[(int)swE_Icons.E_ST_X_32X32].Handle)
                    {
                        this.Icon = mLargeIcons[(int)swE_Icons.E_X_32X32];
                        this.notifyIcon.Icon = mSmallIcons[(int)swE_Icons.E_X_16X16];
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// This method restores the window from the System Tray.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a mouse click event.</param>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // Only a left click restores the window. Visible is set before WindowState, so
                    // a window hidden to the tray is first shown and then leaves the minimized
                    // state.
                    if (e.Button == MouseButtons.Left)
                    {
                        this.Visible = true;
                        this.WindowState = FormWindowState.Normal;
                        // restoreNormalIcons takes mLock again; this is allowed because a C# lock
                        // is reentrant on the same thread.
                        restoreNormalIcons();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Applies the settings the window shows: the temperature graph's limit line, points,
        /// unit and axis label, and the large or normal window size. The start and the Options
        /// both use it.
        /// </summary>
        private void applyDisplaySettings()
        {
            // The limit line is drawn only while temperature monitoring is on. The maximum comes
            // from the config, is treated as Celsius, and is converted when Fahrenheit is in use,
            // so the line matches the graph's unit.
            if (swConfig.getMonitorTemperature())
            {
                lgTemperature.UseMaxValueY = true;

                int liMaxTemperature = swConfig.getMaxTemperature();

                if (swConfig.getUseFahrenheit())
                {
                    liMaxTemperature = swConvertMetric.CelsiusToFahrenheit(liMaxTemperature);
                }

                lgTemperature.MaxValueY = liMaxTemperature;
            }
            else
            {
                lgTemperature.UseMaxValueY = false;
            }

            // mSelectedHDD and the temperature store are read under mLock, as elsewhere in this
            // file.
            lock (mLock)
            {
                lgTemperature.StartXScaleAtFirstEntry = swMonitorTemperature.GetStartedCuttingOffValues();

                if (mSelectedHDD != null)
                {
                    // Points are looked up by the selected drive's serial number. When no drive is
                    // selected, the graph keeps the points it already had.
                    lgTemperature.SetGraphPoints(swMonitorTemperature.GetTemperaturePoints(mSelectedHDD.SerialNumber));
                }
            }

            // The window size is chosen from the two stored sizes, so switching the option resizes
            // the open window at once.
            if (swConfig.getLargeWindow())
            {
                this.Height = mLargeWindowHeight;
                this.Width = mLargeWindowWidth;
            }
            else
            {
                this.Height = mNormalWindowHeight;
                this.Width = mNormalWindowWidth;
            }

            // The tooltip unit and the axis label follow the same Fahrenheit setting as the limit
            // line above.
            if (swConfig.getUseFahrenheit())
            {
                lgTemperature.ToolTipUnits = "°F";
                lgTemperature.YAxisLabel = "Temperature (°F)";
            }
            else
            {
                lgTemperature.ToolTipUnits = "°C";
                lgTemperature.YAxisLabel = "Temperature (°C)";
            }
        }

        /// <summary>
        /// This method displays the Options window.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a "click" event.</param>
        private void mnuOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // tsMaintenance is stopped while the modal dialog is open. It is started again in
                // finally, whether the user pressed OK or cancelled, or an error occurred.
                frmOptions lFrm = new frmOptions();
                tsMaintenance.Stop();

                // On OK, every setting is read back from swConfig and pushed to the parts that use
                // it. Cancelling changes nothing.
                if (lFrm.ShowDialog() == DialogResult.OK)
                {
                    lock (mLock)
                    {
                        // The polling interval is reset only while mSelfTestComplete is true. Stop
                        // followed by Start restarts the countdown from the new interval.
                        if (mSelfTestComplete)
                        {
                            timerPollHardDrives.Stop();
                            timerPollHardDrives.Interval = swConfig.getPollingInterval() * 60 * 1000;
                            timerPollHardDrives.Start();
                        }
                    }

                    // The email alert's own copy of the mail settings is refreshed, field by
                    // field, from the config.
                    swEmailAlert.setUseDefaultCredentials(swConfig.getUseDefaultCredentials());
                    swEmailAlert.setMailServer(swConfig.getMailServer());
                    swEmailAlert.setFromEmail(swConfig.getFromEmailAddress());
                    swEmailAlert.setPort(swConfig.getMailPort());
                    swEmailAlert.setUserName(swConfig.getUserName());
                    swEmailAlert.setPassword(swConfig.getPassword());
                    swEmailAlert.setUseSSL(swConfig.getUseSSL());

                    // With device identity filtering off, the plain grid is shown instead of the
                    // tree. With it on, the tree and its copy button appear only if a drive is
                    // selected, and the grid is hidden either way.
                    if (!swConfig.getFilterDeviceIdentity())
                    {
                        lock (mLock)
                        {
                            tvDeviceIdentity.Visible = false;
                            btnCopyDeviceIdentity.Visible = false;
                            grdDeviceIdentity.Visible = true;
                        }
                    }
                    else
                    {
                        lock (mLock)
                        {
                            if (mSelectedHDD != null)
                            {
                                tvDeviceIdentity.Visible = true;
                                btnCopyDeviceIdentity.Visible = true;
                            }
                            grdDeviceIdentity.Visible = false;
                        }
                    }
                    // Applies the graph limit, unit and window size for the new settings, in the
                    // same way the start of the program does.
                    applyDisplaySettings();

                    // There are three outcomes. Enabling usage while the counters are
                    // uninitialized shows the usage controls and initializes the counters.
                    // Disabling usage hides them and uninitializes the counters. Enabling it while
                    // the counters are already initialized changes nothing here.
                    if (swConfig.getDiskUsageEnabled() && swDiskMonitor.isUninitialized())
                    {
                        lblDiskUsageDisabled.Visible = false;
                        lblUsageMonitoringDisabledMessage.Visible = false;
                        lnkEnableDiskUsage.Visible = false;
                        hdrDiskWrite.Visible = true;
                        hrdDiskRead.Visible = true;
                        btnClearUsage.Visible = true;
                        btnCopyDiskUsage.Visible = true;
                        lgDiskRead.Visible = true;
                        lgDiskWrite.Visible = true;

                        // Counters are initialized only after the controls are shown, and only in
                        // this enabled-and-uninitialized case.
                        swDiskMonitor.InitializeCounters();
                    }
                    else if(!swConfig.getDiskUsageEnabled())
                    {
                        lblDiskUsageDisabled.Visible = true;
                        lblUsageMonitoringDisabledMessage.Visible = true;
                        lnkEnableDiskUsage.Visible = true;
                        hdrDiskWrite.Visible = false;
                        hrdDiskRead.Visible = false;
                        btnClearUsage.Visible = false;
                        btnCopyDiskUsage.Visible = false;
                        lgDiskRead.Visible = false;
                        lgDiskWrite.Visible = false;

                        // Counters are released every time usage is disabled through the options,
                        // even if they were already uninitialized.
                        swDiskMonitor.UninitializeCounters();
                    }
                }
            }
            catch (swCustomException ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(ex, "Update Options Failed");
                lfrmCustomException.ShowDialog();
            }
            catch (Exception ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the Program's Options.", "mnuOptions_Click", ex), "Update Options Failed");
                lfrmCustomException.ShowDialog();
            }
            finally
            {
                // This runs on every path, so maintenance resumes even after an error.
                tsMaintenance.Start();
            }
        }

        /// <summary>
        /// This method displays the Help file.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a "click" event.</param>
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up as readme.html in the folder the executable started from.
            String lsHelpFile = Path.Combine(Application.StartupPath, "readme.html");

            if (File.Exists(lsHelpFile))
            {
                // Where the shell can't open a document itself (Mono), the desktop's opener does.
                try { System.Diagnostics.Process.Start(lsHelpFile); }
                catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + lsHelpFile + "\""); }
            }
            else
            {
                // When the file is absent, a message is shown and nothing is started.
                MessageBox.Show("The Help file is missing.", "File Missing");
            }
        }

        /// <summary>
        /// This method asynchronously checks the version.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a "click" event.</param>
        private void mnuCheckVersion_Click(object sender, EventArgs e)
        {
            try
            {
                // Only starts the check and returns at once. false and the running
                // Application.ProductVersion are passed in swLatestVersionParams. Exceptions
                // raised while starting the check are shown in the error form.
                swCurrentVersion.getLatestVersionAync(new swLatestVersionParams(false, Application.ProductVersion));
            }
            catch (swCustomException ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(ex, "Check Version Failed");
                lfrmCustomException.ShowDialog();
            }
            catch (Exception ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(new swCustomException("The Program encountered an error while trying to check the Program's Version.", "mnuCheckVersion_Click", ex), "Check Version Failed");
                lfrmCustomException.ShowDialog();
            }
        }

        /// <summary>
        /// This method determines if the current version of the program is the latest.
        /// </summary>
        /// <param name="e">The result of the latest version check.</param>
        private void swCurrentVersion_Latest(swLatestVersion e)
        {
            try
            {
                // When mIsCurrent is true, the method only reports that no update exists.
                // Otherwise the user is asked, and on Yes the download URL is opened.
                if (e.mIsCurrent)
                {
                    MessageBox.Show("This program is the latest version.", "No Updates");
                }
                else
                {
                    if (MessageBox.Show("This program is not the latest version. Would you like to download the newest version - v" + e.mVersion + "?", "HDD Monitor Update Available", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Uri lUpdateUri;

                        // The update URL is opened only if it parses as an absolute http or https
                        // URI; any other value is ignored without a message, so nothing else
                        // reaches Process.Start. As in mnuHelp_Click, the xdg-open fallback runs
                        // if the shell start throws Win32Exception.
                        if (Uri.TryCreate(e.mUpdateURL, UriKind.Absolute, out lUpdateUri) && (lUpdateUri.Scheme == Uri.UriSchemeHttp || lUpdateUri.Scheme == Uri.UriSchemeHttps))
                        {
                            try { System.Diagnostics.Process.Start(lUpdateUri.AbsoluteUri); }
                            catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + lUpdateUri.AbsoluteUri + "\""); }
                        }
                    }
                }
            }
            catch (swCustomException ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(ex, "Check Version Failed");
                lfrmCustomException.ShowDialog();
            }
            catch (Exception ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the latest version.", "mnuCheckVersion_Latest", ex), "Check Version Failed");
                lfrmCustomException.ShowDialog();
            }
        }

        /// <summary>
        /// This method displays a error the current version of the program could not be downloaded.
        /// </summary>
        /// <param name="e">The result of the latest version check.</param>
        private void swCurrentVersion_Error(String e)
        {
            // The message text received is shown as it is.
            MessageBox.Show(e, "Check Version Unavailable");
        }

        /// <summary>
        /// This method attempts to enable the SMART functionality on the HDD.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a "click" event.</param>
        private void mnuEnableSmart_Click(object sender, EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // Goes through the selected list items and acts on the first one whose Tag is
                    // exactly a HardDrive and whose access mode is one of the three ATA-type
                    // modes. The break stops after that one drive.
                    ListView.SelectedListViewItemCollection lSelectedItems = lstHDD.SelectedItems;

                    foreach (ListViewItem lItem in lSelectedItems)
                    {
                        if (lItem.Tag != null && lItem.Tag.GetType() == typeof(HardDrive))
                        {
                            HardDrive lSelectedHDD = (HardDrive)lItem.Tag;

                            // The access mode picks which singleton sends the enable command for
                            // the drive's DeviceID.
                            if (lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATA || lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATAPASSTHROUGH || lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_SCSItoATA)
                            {
                                if (lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATA)
                                {
                                    swSmartDriveATA.getReference().setSmartEnabled(lSelectedHDD.DeviceID, true);
                                }
                                else if (lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATAPASSTHROUGH)
                                {
                                    swSmartDriveATAPassthrough.getReference().setSmartEnabled(lSelectedHDD.DeviceID, true);
                                }
                                else
                                {
                                    swSmartDriveSCSItoATA.getReference().setSmartEnabled(lSelectedHDD.DeviceID, true);
                                }

                                // The raw data menu items are shown once the enable call has
                                // returned without throwing.
                                mnuRawDeviceID.Visible = true;
                                mnuRawDeviceID.Visible = true;
                                mnuRawSmartVer.Visible = true;
                                mnuRawSmartStatus.Visible = true;
                                mnuRawSmartAttrib.Visible = true;
                                mnuRawSmartThreshold.Visible = true;
                                mnuRawSmartErrorLog.Visible = true;

                                // The shown info, SMART grid and error log are cleared.
                                // pollHardDrive is queued on the thread pool with the drive, so
                                // the data is read again off the UI thread.
                                txtHDDInfo.Clear();
                                grdSMART.Rows.Clear();
                                grdErrorLog.Rows.Clear();

                                ThreadPool.QueueUserWorkItem(new WaitCallback(pollHardDrive), lSelectedHDD);

                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including one from the setSmartEnabled calls, shows this same
                // message. A selection with no drive in an ATA-type mode does nothing and shows no
                // message.
                MessageBox.Show("SMART is not available for this HDD.","SMART Unavailable");
            }
        }

        /// <summary>
        /// This method attempts to disable the SMART functionality on the HDD.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a "click" event.</param>
        private void mnuDisableSmart_Click(object sender, EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // Works like mnuEnableSmart_Click, with the same choice of drive and
                    // singleton, but passes false and hides the raw data menu items.
                    ListView.SelectedListViewItemCollection lSelectedItems = lstHDD.SelectedItems;

                    foreach (ListViewItem lItem in lSelectedItems)
                    {
                        if (lItem.Tag != null && lItem.Tag.GetType() == typeof(HardDrive))
                        {
                            HardDrive lSelectedHDD = (HardDrive)lItem.Tag;

                            if (lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATA || lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATAPASSTHROUGH || lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_SCSItoATA)
                            {
                                if (lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATA)
                                {
                                    swSmartDriveATA.getReference().setSmartEnabled(lSelectedHDD.DeviceID, false);
                                }
                                else if (lSelectedHDD.CurrentAccessMode == swE_AccessMode.E_ATAPASSTHROUGH)
                                {
                                    swSmartDriveATAPassthrough.getReference().setSmartEnabled(lSelectedHDD.DeviceID, false);
                                }
                                else
                                {
                                    swSmartDriveSCSItoATA.getReference().setSmartEnabled(lSelectedHDD.DeviceID, false);
                                }

                                mnuRawDeviceID.Visible = false;
                                mnuRawDeviceID.Visible = false;
                                mnuRawSmartVer.Visible = false;
                                mnuRawSmartStatus.Visible = false;
                                mnuRawSmartAttrib.Visible = false;
                                mnuRawSmartThreshold.Visible = false;
                                mnuRawSmartErrorLog.Visible = false;

                                txtHDDInfo.Clear();
                                grdSMART.Rows.Clear();
                                grdErrorLog.Rows.Clear();

                                // The drive is polled again on the thread pool, so the window
                                // reflects SMART being off.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(pollHardDrive), lSelectedHDD);

                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("SMART is not available for this HDD.", "SMART Unavailable");
            }
        }

        /// <summary>
        /// This method displays the form that show the Raw SMART Data.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Valid arguments for a "click" event.</param>
        private void mnuRawView_Click(object sender, EventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // Runs only when a drive is selected and the sender is exactly a
                    // ToolStripMenuItem whose Tag is a String. The tag text is passed to
                    // frmRawSmart as its second argument.
                    if (mSelectedHDD != null && sender.GetType() == typeof(ToolStripMenuItem))
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)sender;

                        if (item.Tag != null && item.Tag.GetType() == typeof(String))
                        {
                            String lsSerialNumber = (String)item.Tag;

                            frmRawSmart lFrmRawSmart = new frmRawSmart(mSelectedHDD, lsSerialNumber);

                            // The raw data form opens modeless only when readRawData returns true;
                            // otherwise it is never shown.
                            if (lFrmRawSmart.readRawData())
                            {
                                lFrmRawSmart.Show();
                            }
                        }
                    }
                }
            }
            catch (swCustomException ex)
            {
                // Errors from building or reading the raw data form are shown in the shared error
                // form, in the same way as the other menu handlers.
                frmCustomException lfrmCustomException = new frmCustomException(ex, "Failed Displaying Raw SMART Data");
                lfrmCustomException.ShowDialog();
            }
            catch (Exception ex)
            {
                frmCustomException lfrmCustomException = new frmCustomException(new swCustomException("The Program encountered an error while trying to display Raw SMART Data.", "mnuRawView_Click", ex), "Failed Displaying Raw SMART Data");
                lfrmCustomException.ShowDialog();
            }
        }
    }
}
