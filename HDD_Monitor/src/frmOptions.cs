/*
 * Shows the application settings read from swConfig in a tabbed dialog and writes them back when
 * the user saves. The constructor copies each stored value into its control, and btnSave_Click
 * copies the controls back through swConfig setters and then calls swConfig.save. The custom
 * attribute rules are kept in mCustomMonitoring and shown in lstCustomM, and the two must stay
 * index-aligned because the add, remove and select handlers use the list box index to reach the
 * matching entry. All three Save buttons lead to btnSave_Click, and all three Cancel buttons close
 * the dialog through their DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HDD_Monitor
{
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Entry i here is the rule shown as item i in lstCustomM; btnCustomMAdd_Click and
        /// btnCustomMRemove_Click change both together so a list box index always picks the
        /// matching rule.
        /// </summary>
        private List<swCustomAttribute> mCustomMonitoring = new List<swCustomAttribute>() ;

        public frmOptions()
        {
            this.InitializeComponent();

            try
            {
                // The designer wires only the first Save button to btnSave_Click (btnSaveTwo goes
                // to an empty handler and btnSaveThree to none), so these lines give every tab's
                // Save and Cancel buttons the same behaviour.
                this.btnSaveTwo.Click += this.btnSave_Click;
                this.btnCancelTwo.Click += this.btnCancel_Click;
                this.btnSaveThree.Click += this.btnSave_Click;
                this.btnCancelThree.Click += this.btnCancel_Click;

                // A stored value outside a NumericUpDown's Minimum/Maximum makes this assignment
                // throw; the catch below then runs, and every field after the failing one keeps
                // its designer default.
                this.nmInterval.Value = swConfig.getPollingInterval();
                this.chkStartup.Checked = swConfig.getStartWithWindows();
                this.chkLargeWindow.Checked = swConfig.getLargeWindow();
                this.chkEmailAlert.Checked = swConfig.getEmailAlert();
                this.txtEmailAddress.Text = swConfig.getToEmailAddress();
                this.txtFromEmailAddress.Text = swConfig.getFromEmailAddress();
                this.txtMailServer.Text = swConfig.getMailServer();
                this.txtPort.Text = swConfig.getMailPort().ToString();
                this.chkUseDefaultCred.Checked = swConfig.getUseDefaultCredentials();
                this.txtUserName.Text = swConfig.getUserName();
                this.txtPassword.Text = swConfig.getPassword();
                this.chkUseSSL.Checked = swConfig.getUseSSL();
                this.chkSelfSigned.Checked = swConfig.getAllowSelfSignedCertificates();
                this.chkFilterDeviceIdentity.Checked = swConfig.getFilterDeviceIdentity();
                this.chkUseFahrenheit.Checked = swConfig.getUseFahrenheit();
                this.chkUseVolumeNames.Checked = swConfig.getUseVolumeNames();
                this.nmSevereWarning.Value = swConfig.getSevereWarning();
                this.chkMonitorTemperature.Checked = swConfig.getMonitorTemperature();
                this.nmMaxTemperature.Value = swConfig.getMaxTemperature();
                this.chkMonitorReallocatedSector.Checked = swConfig.getMonitorReallocatedSectorCount();
                this.nmMaxReallocatedSector.Value = swConfig.getMaxReallocatedSectorCount();
                this.chkMonitorUncorrectableSector.Checked = swConfig.getMonitorUncorrectableSectorCount();
                this.nmMaxUncorrectableSector.Value = swConfig.getMaxUncorrectableSectorCount();
                this.chkMonitorFreeSpace.Checked = swConfig.getMonitorFreeSpace();
                
                // Mode 0 selects "Monitor Total Space" and any other stored mode selects "Monitor
                // Volume Space".
                if (swConfig.getMonitorFreeSpaceMode() == 0)
                    this.cmbFreeSpaceMode.SelectedIndex = 0;
                else
                    this.cmbFreeSpaceMode.SelectedIndex = 1;

                this.nmMinFeeSpace.Value = (decimal)swConfig.getMinFreeSpacePercent();
                this.chkMonitorDiskUsage.Checked = swConfig.getDiskUsageEnabled();
                
                this.chkPerformMaintenance.Checked =               swConfig.getPerformMaintenance();
                this.chkPerformDefrag.Checked =                    swConfig.getPerformDefrag();
                
                // Time of day is stored as hours plus minutes/100, e.g. 14.30 means 14:30: the
                // integer part 14 is the hour and (14.30 - 14) * 100 = 30 is the minute; values
                // outside the tested range leave the picker at its initial value.
                decimal wpMaintenanceTimeOfDay = swConfig.getMaintenanceTimeOfDay() ; 
                if ( wpMaintenanceTimeOfDay >= 0 && wpMaintenanceTimeOfDay < 23.59M )
                {
                    this.dpMaintenanceTime.Value = new DateTime ( 
                        DateTime.Now.Year, 
                        DateTime.Now.Month, 
                        DateTime.Now.Day, 
                        (int) wpMaintenanceTimeOfDay, 
                        (int)((wpMaintenanceTimeOfDay - (int)wpMaintenanceTimeOfDay) * 100), 0 );
                }

                // Days 1 to 28 map to combo indexes 0 to 27; a stored 0 gives index -1, which
                // leaves no day selected.
                if (swConfig.getMaintenanceDayOfMonth() >= 0 && swConfig.getMaintenanceDayOfMonth() <= 28)
                    this.cmbMaintenanceDay.SelectedIndex = swConfig.getMaintenanceDayOfMonth() - 1 ;
                this.chkPerformDiskCleanup.Checked =               swConfig.getPerformCleanup();
                this.chkPerformDiskCheck.Checked =                 swConfig.getPerformDiskCheck();
                this.chkDiskCheckAllowRestart.Checked =            swConfig.getDiskCheckAllowRestart();
                // Monitoring

                for (int x = 1; x < 255; x++)
                {
                    // Fills the attribute list with IDs 1 to 254 in order, so combo index i always
                    // stands for attribute i + 1; btnCustomMAdd_Click and
                    // lstCustomM_SelectedIndexChanged depend on that offset.
                    this.cmbCustomMAttributes.Items.Add(x.ToString() + " - " +
                        swSmartDrive.getAttributeName((byte)x, "", false));
                }
                // Each stored rule is shown as "ID - name" in the same order as the list, which
                // sets up the index alignment with lstCustomM.
                mCustomMonitoring = swConfig.getCustomMonitoring() ;
                if (mCustomMonitoring != null)
                {
                    for (int x = 0; x < mCustomMonitoring.Count; x++)
                    {
                        this.lstCustomM.Items.Add(mCustomMonitoring[x].mAttribute.ToString() +
                            " - " + swSmartDrive.getAttributeName(
                            (byte)mCustomMonitoring[x].mAttribute, "", false));
                    }
                }
            }
            catch (swCustomException ex)
            {
                // A swCustomException gets its own error dialog; any other exception is shown as a
                // plain message. Either way the form still opens, with the fields loaded so far.
                frmCustomException frmCEx = new frmCustomException(ex, "Error Loading Options");
                frmCEx.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Loading Options");
            }
        }

        /// <summary>
        /// Validates the input, writes every control back through the swConfig setters, saves, and
        /// closes the dialog with OK; any validation failure returns early and leaves the dialog
        /// open with nothing written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int port = 0;
            try
            {
                // The port is parsed even when email alerts are off, so a non-numeric port blocks
                // saving any setting.
                port = Int32.Parse(txtPort.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Port Number invalid, it must be a whole number.", "Mail Port Invalid");
                return;
            }
            try
            {
                // The email checks run only while alerts are enabled; with alerts off, addresses,
                // server and a port outside 0 to 65535 are stored as typed.
                if (this.chkEmailAlert.Checked)
                {
                    if (!swEmailAlert.validEmail(this.txtEmailAddress.Text))
                    {
                        MessageBox.Show("The To Email Address you entered is invalid. " +
                         "It must not contain any spaces and must be of the form: a@b.c",
                         "Invalid Email Address");
                        return;
                    }
                    if (!swEmailAlert.validEmail(this.txtFromEmailAddress.Text))
                    {
                        MessageBox.Show("The From Email Address you entered is invalid. " +
                         "It must not contain any spaces and must be of the form: a@b.c",
                         "Email Error");
                        return;
                    }
                    if (port < 0 || port > 65535)
                    {
                        MessageBox.Show("The Mail Port Number must be between 0 and 65,535",
                            "Mail Port Invalid");
                        return;
                    }
                    if (txtMailServer.Text.Trim() == "")
                    {
                        MessageBox.Show("The Mail Server can not be empty.", "Mail Server Invalid");
                        return;
                    }
                }
                swConfig.setPollingInterval((int)nmInterval.Value);
                swConfig.setStartWithWindows(chkStartup.Checked);
                swConfig.setLargeWindow(chkLargeWindow.Checked);
                swConfig.setEmailAlert(chkEmailAlert.Checked);
                swConfig.setMailServer(txtMailServer.Text);
                swConfig.setToEmailAddress(txtEmailAddress.Text);
                swConfig.setFromEmailAddress(txtFromEmailAddress.Text);
                swConfig.setMailPort(port);
                swConfig.setUseDefaultCredentials(chkUseDefaultCred.Checked);
                swConfig.setUserName(txtUserName.Text);
                swConfig.setPassword(txtPassword.Text);
                swConfig.setUseSSL(chkUseSSL.Checked);
                swConfig.setAllowSelfSignedCertificates(chkSelfSigned.Checked);
                swConfig.setFilterDeviceIdentity(chkFilterDeviceIdentity.Checked);
                swConfig.setUseFahrenheit(chkUseFahrenheit.Checked);
                swConfig.setUseVolumeNames(chkUseVolumeNames.Checked);
                swConfig.setSevereWarning((int)nmSevereWarning.Value);
                swConfig.setMonitorTemperature(chkMonitorTemperature.Checked);
                swConfig.setMaxTemperature((int)nmMaxTemperature.Value);
                swConfig.setMonitorReallocatedSectorCount(chkMonitorReallocatedSector.Checked);
                swConfig.setMaxReallocatedSectorCount((int)nmMaxReallocatedSector.Value);
                swConfig.setMonitorUncorrectableSectorCount(chkMonitorUncorrectableSector.Checked);
                swConfig.setMaxUncorrectableSectorCount((int)nmMaxUncorrectableSector.Value);
                swConfig.setMonitorFreeSpace(chkMonitorFreeSpace.Checked);
                // The two-decimal percentage is narrowed from decimal to float for storage.
                swConfig.setMinFreeSpacePercent((float)nmMinFeeSpace.Value);
                // With no mode selected, the stored mode is left as it was.
                if (this.cmbFreeSpaceMode.SelectedIndex != -1)
                    swConfig.setMonitorFreeSpaceMode(this.cmbFreeSpaceMode.SelectedIndex);
                swConfig.setDiskUsageEnabled(this.chkMonitorDiskUsage.Checked);
                swConfig.setCustomMonitoring(mCustomMonitoring);
                swConfig.setPerformMaintenance(chkPerformMaintenance.Checked);
                swConfig.setPerformDefrag(chkPerformDefrag.Checked);

                // Encodes the picker time in the same hours.minutes form the constructor decodes,
                // e.g. 09:05 becomes 9 + 5/100 = 9.05 and 09:00 becomes 9.
                if (this.dpMaintenanceTime.Value.Minute != 0)
                    swConfig.setMaintenanceTimeOfDay(this.dpMaintenanceTime.Value.Hour
                    + this.dpMaintenanceTime.Value.Minute / 100M);
                else
                    swConfig.setMaintenanceTimeOfDay(this.dpMaintenanceTime.Value.Hour);
                // Index 0 to 27 becomes day 1 to 28, the inverse of the mapping used when loading;
                // with no day selected the stored day is left unchanged.
                if ( this.cmbMaintenanceDay.SelectedIndex != -1 )
                    swConfig.setMaintenanceDayOfMonth(
                        this.cmbMaintenanceDay.SelectedIndex + 1);
                swConfig.setPerformCleanup(chkPerformDiskCleanup.Checked);
                swConfig.setPerformDiskCheck(chkPerformDiskCheck.Checked);
                swConfig.setDiskCheckAllowRestart(chkDiskCheckAllowRestart.Checked);

                // swConfig.save is called once, after every setter has run.
                swConfig.save();
                // Setting DialogResult closes the modal dialog with OK; if save throws, this line
                // is skipped and the dialog stays open showing the error.
                this.DialogResult = DialogResult.OK;
            }
            catch (swCustomException ex)
            {
                frmCustomException frmCEx = new frmCustomException(ex, "Error Saving Options");
                frmCEx.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Saving Options");
            }
        }

        /// <summary>
        /// Left empty: each Cancel button has DialogResult.Cancel set in the designer, which closes
        /// the dialog without calling any swConfig setter.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting chkEmailAlert.Checked in the constructor raises this event when the value
        /// changes, so a stored "on" enables the test button, which the designer creates disabled.
        /// </summary>
        private void chkEmailAlert_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkEmailAlert.Checked)
                this.btnTestEmail.Enabled = true;
            else
                this.btnTestEmail.Enabled = false;
        }

        /// <summary>
        /// Repeats the save-time email checks, but always runs them and sends with the values
        /// currently typed, without storing them; the test result does not depend on what is saved.
        /// </summary>
        private void btnTestEmail_Click(object sender, EventArgs e)
        {
            try
            {
                int port = 0;
                try
                {
                    port = Int32.Parse(txtPort.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Port Number invalid. It must be a whole number.", "Mail Error");
                    return;
                }
                if (!swEmailAlert.validEmail(this.txtEmailAddress.Text))
                {
                    MessageBox.Show("The To Email Address you entered is invalid. " +
                     "It must not contain any spaces and must be of the form: a@b.c",
                     "Email Error");
                    return;
                }
                if (!swEmailAlert.validEmail(this.txtFromEmailAddress.Text))
                {
                    MessageBox.Show("The From Email Address you entered is invalid. " +
                     "It must not contain any spaces and must be of the form: a@b.c",
                     "Email Error");
                    return;
                }
                if (port < 0 || port > 65535)
                {
                    MessageBox.Show("The Mail Port Number must be between 0 and 65,535", "Mail Error");
                    return;
                }
                if (txtMailServer.Text.Trim() == "")
                {
                    MessageBox.Show("The Mail Server can not be empty.", "Mail Error");
                    return;
                }
                swEmailAlert.sendTest(txtMailServer.Text, port, txtUserName.Text, txtPassword.Text,
                    chkUseDefaultCred.Checked, chkUseSSL.Checked, chkSelfSigned.Checked,
                    txtEmailAddress.Text, txtFromEmailAddress.Text, "Test Email", "This is a test email.", false);
                MessageBox.Show("A test email was sent so please check your inbox to see if it arrived. This may take several minutes.",
                    "Mail Sent");
            }
            catch (swCustomException ex)
            {
                // For swCustomException the message meant for users is shown instead of the
                // exception text.
                MessageBox.Show(ex.UserMessage, "Mail Error");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Mail Error");
            }
        }

        /// <summary>
        /// Left empty; clicks on btnSaveTwo still save because the constructor also attaches
        /// btnSave_Click to it.
        /// </summary>
        private void btnSaveTwo_Click(object sender, EventArgs e)
        {

        }

        private void btnDiskCleanup_Click(object sender, EventArgs e)
        {
            swTaskManager.SetupDiskCleanup();
        }

        private void btnCustomMRemove_Click(object sender, EventArgs e)
        {
            // The bounds check against mCustomMonitoring.Count keeps RemoveAt from running on an
            // index the list does not hold.
            if (this.lstCustomM.SelectedIndex != -1 &&
                this.lstCustomM.SelectedIndex >= 0 &&
                this.lstCustomM.SelectedIndex < this.mCustomMonitoring.Count)
            {
                // The rule is removed before the list box item because removing the item changes
                // lstCustomM.SelectedIndex; in the other order the second RemoveAt would use a
                // different index.
                this.mCustomMonitoring.RemoveAt(this.lstCustomM.SelectedIndex);
                this.lstCustomM.Items.RemoveAt(this.lstCustomM.SelectedIndex);
            }
        }

        private void btnCustomMAdd_Click(object sender, EventArgs e)
        {
            // Both an attribute and an interval must be selected; the threshold and the repeat
            // flag always have a value.
            if ( this.cmbCustomMAttributes.SelectedIndex != -1 &&
                this.cmbCustomMReportingInterval.SelectedIndex != -1 )
            {

                swCustomAttribute customAttribute = new swCustomAttribute() ;
                // Reverses the combo offset set up in the constructor, e.g. index 4 is attribute
                // 5.
                customAttribute.mAttribute = (byte)(this.cmbCustomMAttributes.SelectedIndex + 1) ;
                
                // Intervals are stored in minutes: Daily 1440 (24 × 60), Weekly 10080 (7 × 1440),
                // Bi-Weekly 20160 (14 × 1440); any other index falls back to weekly.
                if (this.cmbCustomMReportingInterval.SelectedIndex == 0)
                    customAttribute.mReportingInterval = 1440 ;
                else if (this.cmbCustomMReportingInterval.SelectedIndex == 1)
                    customAttribute.mReportingInterval = 10080 ;
                else if ( this.cmbCustomMReportingInterval.SelectedIndex == 2 )
                    customAttribute.mReportingInterval = 20160 ;
                else
                    customAttribute.mReportingInterval = 10080 ;

                customAttribute.mKeepReporting = this.chkCustomMRepeatReporting.Checked ;
                // The up-down control limits the threshold to 1 to 50000, so the cast to uint
                // keeps the value unchanged.
                customAttribute.mValue = (uint)this.nmCustomMValue.Value;
                
                // The rule and its list box line are appended in the same order, so the new rule's
                // index in the list matches its index in lstCustomM.
                this.mCustomMonitoring.Add ( customAttribute ) ;

                this.lstCustomM.Items.Add(customAttribute.mAttribute.ToString() + " - "
                    + swSmartDrive.getAttributeName(customAttribute.mAttribute, "", false));

            }
        }

        /// <summary>
        /// Copies the selected rule back into the editor controls so it can be seen; changing them
        /// does not alter that rule, only later Add clicks use them.
        /// </summary>
        private void lstCustomM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstCustomM.SelectedIndex != -1 &&
                this.lstCustomM.SelectedIndex >= 0 &&
                this.lstCustomM.SelectedIndex < this.mCustomMonitoring.Count)
            {
                this.nmCustomMValue.Value = mCustomMonitoring[lstCustomM.SelectedIndex].mValue;
                this.chkCustomMRepeatReporting.Checked = mCustomMonitoring[lstCustomM.SelectedIndex].mKeepReporting;
                // Only the three minute values the Add handler produces are mapped; any other
                // stored interval leaves the interval combo as it was.
                if (mCustomMonitoring[lstCustomM.SelectedIndex].mReportingInterval == 1440)
                    this.cmbCustomMReportingInterval.SelectedIndex = 0;
                else if ( mCustomMonitoring[lstCustomM.SelectedIndex].mReportingInterval == 10080 )
                    this.cmbCustomMReportingInterval.SelectedIndex = 1;
                else if (mCustomMonitoring[lstCustomM.SelectedIndex].mReportingInterval == 20160)
                       this.cmbCustomMReportingInterval.SelectedIndex = 2;
	            // Attribute minus one gives its combo index, e.g. attribute 5 selects index 4.
	            this.cmbCustomMAttributes.SelectedIndex = mCustomMonitoring[lstCustomM.SelectedIndex].mAttribute - 1;
            }
        }
    }
}
