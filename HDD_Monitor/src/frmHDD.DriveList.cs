/*
 * Rebuilds the drive list, tray icon, tray menu and window title from a newly polled set of hard
 * drives, and handles selecting and right-clicking drives in that list. queryDevices_EventHandler
 * gets the latest drives and moves itself onto the UI thread. Under mLock it rebuilds the rows,
 * temperature labels, warning badges and tray menu items, then combines every drive's status into
 * one worst status that picks the icon, tooltip and title and may show a toast through
 * showStatusToast. Afterwards updateScrollPosition reselects the row at mSelectedHDDIndex with
 * mSuppressSelectedHDDIndexChange set, so lstHDD_SelectedIndexChanged does not start a new poll; a
 * user's selection instead copies the drive into mSelectedHDD and polls it on the thread pool.
 * mLock, mSelectedHDDLock and mIconLock guard the list, the selected drive and the icons, and
 * several methods post themselves back with BeginInvoke when called off the UI thread.
 */
namespace HDD_Monitor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class frmHDD : Form
    {
        // Delegates used to handle async calls from background threads. This is 
        // necessary since these utility functions will be called from a non-UI thread
        // and any UI manipulation from a non-UI thread will cause the program to crash
        private delegate void delegateQueryDevices(List<HardDrive> eHardDrives, bool eShowStatusToast, bool eAutoCloseToast);
        /// <summary>
        /// Handles one finished poll. It must run on the UI thread and in this order: rebuild every
        /// row from eHardDrives, compute the worst status and the problem that caused it, update
        /// the icons and text, decide on the toast, then re-poll the drive the user is viewing.
        /// eShowStatusToast asks for a toast on this pass, and eAutoCloseToast is passed to the
        /// toast that the request produces.
        /// </summary>
        private void queryDevices_EventHandler(List<HardDrive> eHardDrives, bool eShowStatusToast, bool eAutoCloseToast)
        {
            // A result that comes after the program has closed the window is dropped.
            if (!IsHandleCreated)
                return;
            // This call was made by a background thread and needs to be changed to
            // run on the UI-thread
            if (lstHDD.InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once. The
                // queued call finds InvokeRequired false and does the real work, so the background
                // caller never waits for the UI.
                lstHDD.BeginInvoke(new delegateQueryDevices(queryDevices_EventHandler), eHardDrives, eShowStatusToast, eAutoCloseToast);
                return;
            }

            // The two early returns above come before this try, so its finally block, which sets
            // mPollingComplete, runs only on the pass that actually ran on the UI thread.
            try
            {
                // Overall status values reported by each hard drive
                const int statusUnknown = 0;
                // These codes are compared with HardDrive.LastStatus. Their numeric order is not
                // the order of severity: the worst-status loop below ranks predicted failure (3)
                // above everything else, and severe warning (4) above warning (2).
                const int statusOk = 1;
                const int statusWarning = 2;
                const int statusPredictedFailure = 3;
                const int statusSevereWarning = 4;

                // Status Toast Setup; a poll that raised an alert asks for the toast as Refresh does.
                swToastStatus statusToast = new swToastStatus();
                if (eShowStatusToast) mShowToastStatus = true;

                // Other variables
                bool showExclaimationIcon = false;
                // Set when this pass selects the first row itself. In that case the re-poll of the
                // viewed drive at the end is skipped, because the selection change already handles
                // that drive.
                bool forceLstHddSelectedIndexChanged = false;

                // Steps:
                // 1. Change list view items based on hard drive
                // 2. Change other items (i.e. program icon) based
                //    on the worst status of the hard drives
                lock (mLock)
                {
                    // The rows, their labels and badges, and the tray's drive items are made anew.
                    lstHDD.Items.Clear();
                    while (lstHDD.Controls.Count > 0) lstHDD.Controls[0].Dispose();
                    // Disposing a control takes it out of lstHDD.Controls, so the loop above ends
                    // once every old label and badge is gone. The tray menu keeps its first four
                    // fixed entries and loses only the per-drive entries added by earlier passes,
                    // so drive items never pile up across polls.
                    mTemperatureLabels.Clear();
                    while (ctxIconClick.Items.Count > 4) ctxIconClick.Items.RemoveAt(4);

                    // === Change List View Items Based On Hard Drives ==
                    for (int i = 0; i < eHardDrives.Count; i++)
                    {
                        // Each row keeps its HardDrive in Tag. The selection handler and the
                        // context menu read the drive back from that Tag.
                        ListViewItem hddItem = new ListViewItem();

                        // Set Initial Icon
                        hddItem.ImageIndex = 4;

                        // Set List View Text
                        hddItem.Text = eHardDrives[i].GetDisplayName();

                        // Set List View Hard Drive
                        hddItem.Tag = eHardDrives[i];

                        // Set & Change Icon On Based On Overall Status
                        if (eHardDrives[i].LastStatus == statusOk)
                        {
                            // Image indexes map the status to a row icon: OK gets 1, warning 2,
                            // severe warning 10 and predicted failure 3. Any other status, unknown
                            // included, keeps the starting image 4.
                            hddItem.ImageIndex = 1;
                        }
                        else if (eHardDrives[i].LastStatus == statusWarning)
                        {
                            hddItem.ImageIndex = 2;
                        }
                        else if (eHardDrives[i].LastStatus == statusSevereWarning)
                        {
                            hddItem.ImageIndex = 10;
                        }
                        else if (eHardDrives[i].LastStatus == statusPredictedFailure)
                        {
                            hddItem.ImageIndex = 3;
                        }

                        // Add Item To List
                        lstHDD.Items.Add(hddItem);
                        // The bounds of the row that was just added place its overlays. For
                        // example, with r.X = 0, r.Width = 200 and r.Y = 30, the 44-pixel
                        // temperature label sits at (156, 34) on the right edge and the badge at
                        // (8, 35) on the left.
                        Rectangle r = lstHDD.GetItemRect(lstHDD.Items.Count - 1);

                        // Add Temperature
                        if (eHardDrives[i].LastTempature != -1)
                        {
                            // A LastTempature of -1 takes the other branch, which adds a blank
                            // label. Every row therefore gets exactly one label, and
                            // mTemperatureLabels stays in step with the row indexes.
                            Label lblTempature = new Label();
                            
                            // If Fahrenheit enabled, show Fahrenheit, otherwise Celsius
                            if (swConfig.getUseFahrenheit())
                            {
                                // The value is stored in Celsius and converted only for display;
                                // the tray menu text below uses the same setting.
                                lblTempature.Text = swConvertMetric.CelsiusToFahrenheit(eHardDrives[i].LastTempature) + "°F";
                            }
                            else
                            {
                                lblTempature.Text = eHardDrives[i].LastTempature + "°C";
                            }

                            lblTempature.Visible = true;
                            lblTempature.BackColor = Color.Transparent;
                            lblTempature.AutoSize = false;
                            lblTempature.Height = 16;
                            lblTempature.Width = 44;
                            lblTempature.Location = new System.Drawing.Point(r.X + r.Width - lblTempature.Width, r.Y + 4);
                            lblTempature.Font = new System.Drawing.Font(lblTempature.Font, System.Drawing.FontStyle.Bold | FontStyle.Underline);
                            // Tag holds the row index i, which is the position of this drive in
                            // eHardDrives and in lstHDD.Items.
                            lblTempature.Tag = i;

                            // The label turns red only when temperature monitoring is on and the
                            // reading has reached the limit. For example, with a limit of 50 a
                            // reading of 50 is red and 49 is not.
                            if (swConfig.getMonitorTemperature() && swConfig.getMaxTemperature() <= eHardDrives[i].LastTempature)
                            {
                                lblTempature.ForeColor = Color.Red;
                            }

                            // The label is added as a child control of the list view, so it is
                            // laid over the row at the computed point and is disposed at the start
                            // of the next pass.
                            lstHDD.Controls.Add(lblTempature);
                            mTemperatureLabels.Add(lblTempature);
                        }
                        else
                        {
                            // The placeholder is 38 by 13 pixels instead of 44 by 16 and has empty
                            // text. It still counts as this row's entry in mTemperatureLabels.
                            Label lblTempature = new Label();
                            lblTempature.Text = "";
                            lblTempature.Visible = true;
                            lblTempature.BackColor = Color.Transparent;
                            lblTempature.AutoSize = false;
                            lblTempature.Height = 13;
                            lblTempature.Width = 38;
                            lblTempature.Location = new System.Drawing.Point(r.X + r.Width - lblTempature.Width, r.Y + 4);
                            lblTempature.Font = new System.Drawing.Font(lblTempature.Font, System.Drawing.FontStyle.Bold | FontStyle.Underline);
                            lblTempature.Tag = i;

                            lstHDD.Controls.Add(lblTempature);
                            mTemperatureLabels.Add(lblTempature);
                        }

                        // Add Warning Badge
                        try
                        {
                            // This check runs before this pass adds any entries, so it reflects
                            // only warnings recorded by earlier passes. A drive found here keeps
                            // showing its badge on later polls even after its new-warning flag
                            // clears.
                            bool badgeAlreadyDisplayed = false;
                            for (int j = 0; j < mNewStatusWarning.Count; j++)
                            {
                                // The match ignores case. mNewStatusWarning is never pruned in
                                // this method, so once a drive has an entry it keeps matching.
                                if (mNewStatusWarning[j].mPNPDeviceID.Equals(eHardDrives[i].PNPDeviceID, StringComparison.OrdinalIgnoreCase))
                                {
                                    badgeAlreadyDisplayed = true;
                                }
                            }

                            // Each time a drive reports a new overall warning, an entry stamped
                            // with the current time is added. Repeated new warnings add more
                            // entries.
                            if (eHardDrives[i].NewStatusWarning == true)
                            {
                                mNewStatusWarning.Add(new NewStatusPair(DateTime.Now, eHardDrives[i].PNPDeviceID, false, 255));
                            }


                            // Try and exclude overall program wide warning codes from the newStatusWarning list
                            for (int j = 0; j < eHardDrives[i].LastProgramStatus.Count; j++)
                            {
                                // Only these four program warnings are recorded, and only when
                                // they are flagged as new. The entry stores the warning value cast
                                // to a byte.
                                if (eHardDrives[i].LastProgramStatus[j].mWarning == HardDriveManager.CombinedStatus.Warning_Free_Space ||
                                    eHardDrives[i].LastProgramStatus[j].mWarning == HardDriveManager.CombinedStatus.Warning_Reallocated_Sector ||
                                    eHardDrives[i].LastProgramStatus[j].mWarning == HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector ||
                                    eHardDrives[i].LastProgramStatus[j].mWarning == HardDriveManager.CombinedStatus.Warning_Temperature)
                                {
                                    if (eHardDrives[i].LastProgramStatus[j].mNewWarning == true)
                                    {
                                        mNewStatusWarning.Add(new NewStatusPair(DateTime.Now, eHardDrives[i].PNPDeviceID, true, (byte)eHardDrives[i].LastProgramStatus[j].mWarning));
                                    }
                                }
                            }

                            // Custom attribute warnings are recorded per attribute and only when
                            // the drive's program status includes Warning_Custom. The entry stores
                            // the attribute instead of a warning code.
                            if (eHardDrives[i].LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Custom))
                            {
                                for (int j = 0; j < eHardDrives[i].LastCustomAttributeWarning.Count; j++)
                                {
                                    if (eHardDrives[i].LastCustomAttributeWarning[j].mNewWarning == true)
                                    {
                                        mNewStatusWarning.Add(new NewStatusPair(DateTime.Now, eHardDrives[i].PNPDeviceID, false, eHardDrives[i].LastCustomAttributeWarning[j].mAttribute));
                                    }
                                }
                            }
                                                   
                            // The badge shows when the drive has a new warning now or had one
                            // recorded before this pass.
                            if (eHardDrives[i].NewStatusWarning == true || badgeAlreadyDisplayed == true)
                            {
                                if (eHardDrives[i].NewStatusWarning == true)
                                {
                                    // The tray and window switch to the exclamation icon variant
                                    // only when a new warning arrives while the form is hidden or
                                    // minimized. A user who is looking at the window gets the
                                    // plain icon.
                                    if (this.Visible == false || this.WindowState == FormWindowState.Minimized)
                                    {
                                        showExclaimationIcon = true;
                                    }        
                                }

                                PictureBox pictureBoxExclamation = new PictureBox();
                                pictureBoxExclamation.SizeMode = PictureBoxSizeMode.StretchImage;

                                // The same fixed image from imageListWarnings is used for every
                                // kind of warning. The badge does not show which warning it was.
                                pictureBoxExclamation.Image = imageListWarnings.Images[9];
                                pictureBoxExclamation.Height = 22;
                                pictureBoxExclamation.Width = 22;
                                // Tag again holds the row index. Any exception while building the
                                // badge is swallowed by the empty catch, so the rest of the row,
                                // the selection step and the menu item still get built.
                                pictureBoxExclamation.Location = new Point(r.X + 8, r.Y + 5);
                                pictureBoxExclamation.Tag = i;
                                lstHDD.Controls.Add(pictureBoxExclamation);

                            }
                        }
                        catch (Exception) { }

                        // When the first row is added and no drive has been chosen yet, that row
                        // is selected. Selecting it can raise lstHDD_SelectedIndexChanged, which
                        // copies this drive into mSelectedHDD and polls it. That handler takes
                        // mLock again, which works because Monitor locks can be re-entered on the
                        // same thread.
                        lock (mSelectedHDDLock)
                        {
                            // If this is the first item in the list view and the user has not
                            // selected another hard drive, select the slected hard drive and make
                            // sure to reselect that hard drive
                            if (lstHDD.Items.Count == 1 && mSelectedHDD == null)
                            {
                                lstHDD.Items[0].Selected = true;
                                forceLstHddSelectedIndexChanged = true;
                            }
                        }

                        // === Add Menu Item To Flashing Icon's Context Menu ===
                        ToolStripMenuItem hddMenuItem = new ToolStripMenuItem(
                            eHardDrives[i].GetDisplayName());

                        // The tray entry shows the drive name plus its temperature in the chosen
                        // unit, such as "Name - 40°C". A drive without a reading shows only its
                        // name.
                        if (eHardDrives[i].LastTempature != -1)
                        {
                            // If Fahrenheit enabled, show Fahrenheit, otherwise Celsius
                            if (swConfig.getUseFahrenheit())
                            {
                                hddMenuItem.Text += " - " + swConvertMetric.CelsiusToFahrenheit(
                                    eHardDrives[i].LastTempature) + "°F";
                            }
                            else
                            {
                                hddMenuItem.Text += " - " + eHardDrives[i].LastTempature + "°C";
                            }
                        }

                        // Menu item event handler reads the toast message, stored in the tag,
                        // and shows a balloon toast
                        hddMenuItem.Tag = eHardDrives[i].DeviceID;
                        // Tag holds the DeviceID that the MouseDown handler receives with the menu
                        // item.
                        hddMenuItem.MouseDown += new MouseEventHandler(mnuStatus_MouseDown);
                        ctxIconClick.Items.Add(hddMenuItem);
                        // Each drive adds its name, status and DeviceID to the toast that may be
                        // shown after the loop, so the toast lists the same drives as the list.
                        statusToast.mCurrentStatus.Add(new swToastCurrentStatus(eHardDrives[i].GetDisplayName(),
                            eHardDrives[i].LastStatus, eHardDrives[i].DeviceID));
                    }

                    // Change Icon's Graph To Worst Status On The Current Lastest Check
                    // Status From Hard Drives

                    // Find Worst Status For Notifying User Of Predicted Failure
                    int worstStatusOverall = statusUnknown;
                    // problemStatus holds the CombinedStatus code that explains the worst status
                    // and picks the tooltip and title text; -1 means no specific cause was found.
                    int problemStatus = -1;

                    // Between each check, there's a minor debouncing effect enforced so that
                    // predicted failures aren't caused by one drive's status flashing "OK" while
                    // a drive's status flashed "Warning" as the disk array was being polled
                    for (int j = 0; j < eHardDrives.Count; j++)
                    {
                        // Do Not Break Because Device May Have Multiple Partitions,
                        // So Worst Status Might Be By A Device Besides The First
                        if (eHardDrives[j].LastStatus == statusPredictedFailure)
                        {
                            // A predicted failure wins outright: the loop stops here and
                            // problemStatus keeps whatever earlier drives set.
                            worstStatusOverall = eHardDrives[j].LastStatus;
                            break;
                        }
                        // Unknown drives are skipped, so if every drive is unknown the worst
                        // status stays statusUnknown and the Unknown icon is used.
                        if (eHardDrives[j].LastStatus != statusUnknown)
                        {
                            // Traces: [OK, Warning, OK] starts at Unknown, becomes OK through
                            // default, then Warning, and the last OK cannot replace a warning, so
                            // the result is Warning. [Severe, Warning] becomes Severe and stays
                            // Severe. [OK, Severe, OK] ends at Severe.
                            switch (worstStatusOverall)
                            {
                                case statusWarning:
                                case statusSevereWarning:
                                    // A warning is only replaced by a severe warning
                                    if (eHardDrives[j].LastStatus == statusSevereWarning)
                                    {
                                        worstStatusOverall = eHardDrives[j].LastStatus;
                                    }
                                    break;
                                default:
                                    // Only Unknown and OK reach the default branch, so any drive
                                    // that is not unknown replaces them, even with OK.
                                    worstStatusOverall = eHardDrives[j].LastStatus;
                                    break;
                            }

                            // Find out what caused a Severe_Warning and report it as a problem
                            if (eHardDrives[j].LastStatus == statusSevereWarning)
                            {
                                // Severe causes are ranked uncorrectable sector, reallocated
                                // sector, temperature, free space, then custom. A lower-ranked
                                // cause from a later drive never replaces a higher one already
                                // found. For example, drive A with reallocated sectors and drive B
                                // with free space give Severe_Warning_Reallocated_Sector.
                                if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector))
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Severe_Warning_Temperature)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Severe_Warning_Temperature;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Severe_Warning_Free_Space)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Temperature)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Severe_Warning_Free_Space;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Severe_Warning_Custom)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Temperature
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Severe_Warning_Free_Space)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Severe_Warning_Custom;
                                }
                            }
                            else if (eHardDrives[j].LastStatus == statusWarning
                                && worstStatusOverall != statusSevereWarning)
                            {
                                // Warning causes use the same ranking, and they are collected only
                                // while no severe warning has been seen. Once a drive is severe,
                                // later plain warnings cannot change problemStatus.
                                if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector))
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Reallocated_Sector)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Warning_Reallocated_Sector;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Temperature)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Reallocated_Sector)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Warning_Temperature;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Free_Space)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Reallocated_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Temperature)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Warning_Free_Space;
                                }
                                else if (eHardDrives[j].LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Custom)
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Reallocated_Sector
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Temperature
                                    && problemStatus != (int)HardDriveManager.CombinedStatus.Warning_Free_Space)
                                {
                                    problemStatus = (int)HardDriveManager.CombinedStatus.Warning_Custom;
                                }
                            }
                        }
                    }

                    // The worst status is stored on the form as mPreviousWorstStatus and is also
                    // handed to the toast as its overall status.
                    mPreviousWorstStatus = worstStatusOverall;

                    // Show status toast every database check interval until user exits or removes drives
                    statusToast.mOverallStatus = worstStatusOverall;

                    // Don't Change Icons When No New Information Is Available,
                    // Otherwise A Flickering Icon Legend Image In The Tray Will
                    // Be Created When Regular HDD Polling Kicks In
                    try
                    {
                        // Each branch changes the icons only when the current tooltip lacks that
                        // status's keyword. A steady status therefore does not reassign the icon
                        // on every poll, while the tooltip and title are rewritten each time.
                        lock (mIconLock)
                        {
                            if (worstStatusOverall == statusOk)
                            {
                                // Only the OK status has no exclamation icon variant; OK always
                                // uses icon index 1.
                                if (!notifyIcon.Text.Contains("Status OK"))
                                {
                                    this.Icon = mLargeIcons[1];
                                    notifyIcon.Icon = mSmallIcons[1];
                                }
                                // Tooltip strings are kept short because NotifyIcon.Text rejects
                                // text longer than 63 characters; that is why some severe texts
                                // abbreviate "Sector" and "Attribute".
                                notifyIcon.Text = "Synodex HDD Monitor: Status OK";
                                this.Text = "Status - OK - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                            }
                            else if (worstStatusOverall == statusPredictedFailure)
                            {
                                if (!notifyIcon.Text.Contains("Predicted"))
                                {
                                    if (showExclaimationIcon == false)
                                    {
                                        this.Icon = mLargeIcons[3];
                                        notifyIcon.Icon = mSmallIcons[3];
                                    }
                                    else
                                    {
                                        this.Icon = mLargeIcons[7];
                                        notifyIcon.Icon = mSmallIcons[7];
                                    }
                                }

                                notifyIcon.Text = "Synodex HDD Monitor: Status Predicted to Fail";
                                this.Text = "Status - Predicted to Fail - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                            }
                            else if (worstStatusOverall == statusWarning)
                            {
                                // "Severe Warning" also contains "Warning", so the second test is
                                // needed. Without it, a drop from severe to plain warning would
                                // keep the severe icon.
                                if (!notifyIcon.Text.Contains("Warning") || notifyIcon.Text.Contains("Severe Warning"))
                                {
                                    if (showExclaimationIcon == false)
                                    {
                                        this.Icon = mLargeIcons[2];
                                        notifyIcon.Icon = mSmallIcons[2];
                                    }
                                    else
                                    {
                                        this.Icon = mLargeIcons[6];
                                        notifyIcon.Icon = mSmallIcons[6];
                                    }
                                }

                                // If problemStatus matches none of these codes, for example -1,
                                // the tooltip and title keep the text from the previous pass while
                                // the icon may have changed.
                                if (problemStatus == (int)HardDriveManager.CombinedStatus.Warning_Temperature)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Temperature Warning";
                                    this.Text = "Status - Temperature Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Warning_Reallocated_Sector)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Reallocated Sector Warning";
                                    this.Text = "Status - Reallocated Sector Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Uncorrectable Sector Warning";
                                    this.Text = "Status - Uncorrectable Sector Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Warning_Free_Space)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Free Space Warning";
                                    this.Text = "Status - Free Space Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Warning_Custom)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Custom Attribute Warning";
                                    this.Text = "Status - Custom Attribute Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                            }
                            else if (worstStatusOverall == statusSevereWarning)
                            {
                                if (!notifyIcon.Text.Contains("Severe Warning"))
                                {
                                    if (showExclaimationIcon == false)
                                    {
                                        this.Icon = mLargeIcons[9];
                                        notifyIcon.Icon = mSmallIcons[9];
                                    }
                                    else
                                    {
                                        this.Icon = mLargeIcons[10];
                                        notifyIcon.Icon = mSmallIcons[10];
                                    }
                                }

                                if (problemStatus == (int)HardDriveManager.CombinedStatus.Severe_Warning_Temperature)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Severe Temperature Warning";
                                    this.Text = "Status - Severe Temperature Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Severe Reallocated S Warning";
                                    this.Text = "Status - Severe Reallocated Sector Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Severe Uncorrectable S Warning";
                                    this.Text = "Status - Severe Uncorrectable Sector Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Severe_Warning_Free_Space)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Severe Free Space Warning";
                                    this.Text = "Status - Severe Free Space Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                                else if (problemStatus == (int)HardDriveManager.CombinedStatus.Severe_Warning_Custom)
                                {
                                    notifyIcon.Text = "Synodex HDD Monitor: Status Severe Custom Attr Warning";
                                    this.Text = "Status - Severe Custom Attribute Warning - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                                }
                            }
                            else
                            {
                                if (!notifyIcon.Text.Contains("Unknown"))
                                {
                                    if (showExclaimationIcon == false)
                                    {
                                        this.Icon = mLargeIcons[4];
                                        notifyIcon.Icon = mSmallIcons[4];
                                    }
                                    else
                                    {
                                        this.Icon = mLargeIcons[8];
                                        notifyIcon.Icon = mSmallIcons[8];
                                    }
                                }

                                notifyIcon.Text = "Synodex HDD Monitor: Status Unknown";
                                this.Text = "Status - Unknown - Synodex Hard Drive Monitor 2012" + mTrialTitle;
                            }

                            // The marker is added after the title is set, so it applies to
                            // whichever status text was chosen.
                            if (LIMITED_USER_MODE)
                            {
                                this.Text = this.Text + " (Limited Permissions)";
                            }
                        }

                    }
                    catch (swCustomException smartException)
                    {
                        // Icon failures are reported in a modal dialog. The pass then carries on
                        // with reselection and the toast, because this try covers only the icon
                        // update.
                        frmCustomException exCustom = new frmCustomException(smartException,
                            "Update Icon Failed");
                        exCustom.ShowDialog();
                    }
                    catch (Exception eException)
                    {
                        frmCustomException exCustom = new frmCustomException(new swCustomException(
                            "The Program was unable to Update it's System Tray Icon.",
                            "queryDevices_EventHandler", eException), "Update Icon Failed");
                        exCustom.ShowDialog();
                    }

                    // Control 1 tells updateScrollPosition to reselect the row at
                    // mSelectedHDDIndex, because lstHDD.Items.Clear at the start of the pass
                    // removed the previous selection.
                    updateScrollPosition(this, 1, mSelectedHDDIndex);

                    mDisplayRefreshingIcon = false;

                    // Calculate status toast displaying (don't show more than once a week)
                    Int64 lastCheck = swConfig.getLastStatusToast();
                    // One tick is 100 nanoseconds, so 3.6e10 ticks is one hour, 7.2e10 is two
                    // hours and 6.048e12 is seven days.
                    Int64 oneHourTicks = (long)3.6e10;
                    Int64 twoHoursTicks = (long)7.2e10;
                    Int64 minSevenDaysTicks = (long)6.048e12;

                    // When a toast was requested and the last recorded toast time plus one hour is
                    // more than seven days ago, the stored time moves forward by two hours instead
                    // of to now. The requested toast itself is shown below.
                    if (mShowToastStatus == true &&
                        (DateTime.Now.Ticks + oneHourTicks - lastCheck) > minSevenDaysTicks)
                    {
                        swConfig.setLastStatusToast(lastCheck + twoHoursTicks);
                        swConfig.save();
                    }
                    else if (mShowToastStatus == false && ((DateTime.Now.Ticks - lastCheck) > minSevenDaysTicks))
                    {
                        // With no request, once more than seven days have passed since the stored
                        // time, the time is reset to now and a toast that closes itself is shown.
                        // For example, a stored time eight days ago shows one toast now, and the
                        // next weekly toast cannot come for another seven days.
                        swConfig.setLastStatusToast(DateTime.Now.Ticks);
                        swConfig.save();

                        // Threshold toast only shows every week. If more than a week has past, deal with
                        // it by showing the toast and resetting the check timer
                        showStatusToast(this, statusToast, true);
                    }

                    // The request flag is cleared before the toast is shown, so one request
                    // produces one requested toast even though later polls reuse this method.
                    if (mShowToastStatus == true)
                    {
                        mShowToastStatus = false;
                        showStatusToast(this, statusToast, eAutoCloseToast);
                    }

                    // If user is browing other HDD, continue to poll it
                    lock (mSelectedHDDLock)
                    {
                        // This runs only when the user already had a drive selected before this
                        // pass. mSelectedHDD is replaced by the newly polled object with the same
                        // PNPDeviceID, compared as exact strings, and that drive is polled again.
                        // If the drive is no longer present, nothing is polled.
                        if (mSelectedHDD != null && forceLstHddSelectedIndexChanged == false)
                        {
                            for (int i = 0; i < eHardDrives.Count; i++)
                            {
                                if (mSelectedHDD.PNPDeviceID == eHardDrives[i].PNPDeviceID)
                                {
                                    mSelectedHDD = eHardDrives[i];
                                    pollSelectedHardDrive();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (swCustomException eException)
            {
                frmCustomException exCustom = new frmCustomException(eException, "Disk Poll Error");
                exCustom.ShowDialog();
            }
            catch (Exception eException)
            {
                frmCustomException exCustom = new frmCustomException(new swCustomException(
                    "Unable to Complete HDD Polling, the process was interupted by an error.", 
                    "queryDevices_EventHandler", eException), "Disk Poll Error");
                exCustom.ShowDialog();
            }
            finally
            {
                // These run after every UI-thread pass, even one that failed, so the refreshing
                // indicator is always switched off and mPollingComplete signals the end of the
                // poll.
                mPollingComplete = true;
                mDisplayRefreshingIcon = false;
                refreshingIcon_Changed(false);
            }
        }

        private delegate void showStatusToastDelegate(object sender, swToastStatus eStatus, bool eAutoClose);
        /// <summary>
        /// Shows one status toast at a time. Off the UI thread it posts itself with BeginInvoke; on
        /// the UI thread it closes any open tstStatus first, then opens a new one unless
        /// swForegroundWindowState.isFullScreen() returns true. In that case the toast is dropped,
        /// not delayed.
        /// </summary>
        private void showStatusToast(object sender, swToastStatus eStatus, bool eAutoClose)
        {
            try
            {
                // Lines of code that must be included if a function such as this contains access
                // to UI elements that is capable of being called from a non-UI thread
                if (lstHDD.InvokeRequired)
                {
                    // The caller's arguments are forwarded unchanged, so eAutoClose reaches the
                    // toast that the UI thread creates.
                    lstHDD.BeginInvoke(new showStatusToastDelegate(showStatusToast), sender, eStatus, eAutoClose);
                    return;
                }

                try
                {
                    //Make sure status toasts are closed before proceeding to show a new one in order
                    //to prevent multiple status toasts being displayed
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        // The comparison uses the exact type, so only tstStatus windows are
                        // closed. Errors while closing are ignored so that the new toast is still
                        // attempted.
                        if (Application.OpenForms[i].GetType() == typeof(tstStatus))
                        {
                            Application.OpenForms[i].Close();
                        }
                    }
                }
                catch (Exception) { }

                if (!swForegroundWindowState.isFullScreen())
                {
                    // The toast is made visible without ShowDialog, so this method returns at once
                    // and the toast runs beside the main window.
                    tstStatus tstStatus = new tstStatus(this, eStatus, eAutoClose);
                    tstStatus.Visible = true;
                }
            }
            catch (swCustomException eException)
            {
                frmCustomException exCustom = new frmCustomException(eException, "Disk Poll Error");
                exCustom.ShowDialog();
            }
            catch (Exception eException)
            {
                frmCustomException exCustom = new frmCustomException(new swCustomException(
                    "An error occurred while trying to show a status toast.",
                    "showStatusToast", eException), "Disk Poll Error");
                exCustom.ShowDialog();
            }
        }

        /// <summary>
        /// Starts a poll of the drive the user selected. Nothing happens while
        /// mSuppressSelectedHDDIndexChange is set by the silent reselect in updateScrollPosition,
        /// or before mSelfTestComplete is true. This prevents a poll from starting on every list
        /// rebuild or during start-up.
        /// </summary>
        private void lstHDD_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Wait for full initial list to be populated before allowing
                // automatic SelectedIndexChanged to force loading of SMART data
                if (mSuppressSelectedHDDIndexChange == false)
                {
                    lock (mLock)
                    {
                        if (mSelfTestComplete == true)
                        {
                            // An event raised when the selection is removed finds no selected
                            // items, so the graphs are not cleared and mSelectedHDD keeps the last
                            // drive.
                            ListView.SelectedListViewItemCollection selHDD = lstHDD.SelectedItems;

                            foreach (ListViewItem itm in selHDD)
                            {
                                // Clear all old information
                                lgTemperature.ClearGraphPoints();
                                lgDiskWrite.ClearGraphPoints();
                                lgDiskRead.ClearGraphPoints();

                                // Create deep copy of selected option in order to maintain a threadsafe connection to the data
                                if (itm.Tag != null && itm.Tag.GetType() == typeof(HardDrive))
                                {
                                    // The worker gets a new HardDrive filled through CopyTo, not
                                    // the row's Tag object. The next list rebuild replaces the Tag
                                    // object without affecting the drive being polled, and
                                    // mSelectedHDDIndex records the row for later reselection.
                                    lock (mSelectedHDDLock)
                                    {
                                        HardDrive hdd = (HardDrive)itm.Tag;
                                        mSelectedHDD = new HardDrive();
                                        hdd.CopyTo(mSelectedHDD);
                                        mSelectedHDDIndex = itm.Index;
                                    }

                                    // Run this block of code async
                                    ThreadPool.QueueUserWorkItem(new WaitCallback(pollHardDrive), mSelectedHDD);
                                    // Only the first selected item that holds a HardDrive is used.
                                    // With multiple selection, the other drives are ignored.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (swCustomException eException)
            {
                frmCustomException exCustom = new frmCustomException(eException, "Select HDD Failed");
                exCustom.ShowDialog();
            }
            catch (Exception eException)
            {
                frmCustomException exCustom = new frmCustomException(new swCustomException(
                    "The Program encountered an error while trying to change the selected HDD.",
                    "lstHDD_SelectedIndexChanged", eException), "Select HDD Failed");
                exCustom.ShowDialog();
            }
        }

        /// <summary>
        /// On right-click, sets up the drive context menu from the first selected drive's cached
        /// capabilities and opens it. A drive with an empty DeviceID opens no menu.
        /// </summary>
        private void lstHDD_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Left clicks and other buttons do nothing here; selecting a drive goes through
                // lstHDD_SelectedIndexChanged.
                if (e.Button == MouseButtons.Right)
                {
                    lock (mLock)
                    {                       
                        // Change Context Menu Based On Cached SMART Status
                        ListView.SelectedListViewItemCollection selectedIndexes = lstHDD.SelectedItems;
                        foreach (ListViewItem itm in selectedIndexes)
                        {
                            if (itm.Tag != null && itm.Tag.GetType() == typeof(HardDrive))
                            {
                                HardDrive hdd = (HardDrive)itm.Tag;
                                if (hdd.DeviceID != "")
                                {
                                    mnuRawWaiting.Visible = false;

                                    // Each raw data entry is shown only if the drive reports that
                                    // capability, so the menu offers just the data that drive can
                                    // return.
                                    if (hdd.CapableDeviceID)
                                    {
                                        mnuRawDeviceID.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawDeviceID.Visible = false;
                                    }

                                    if (hdd.CapableSmartVersion)
                                    {
                                        mnuRawSmartVer.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSmartVer.Visible = false;
                                    }

                                    if (hdd.CapableStatus)
                                    {
                                        mnuRawSmartStatus.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSmartStatus.Visible = false;
                                    }

                                    if (hdd.CapableAttributes)
                                    {
                                        mnuRawSmartAttrib.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSmartAttrib.Visible = false;
                                    }

                                    if (hdd.CapableThresholds)
                                    {
                                        mnuRawSmartThreshold.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSmartThreshold.Visible = false;
                                    }

                                    if (hdd.CapableErrorLog)
                                    {
                                        mnuRawSmartErrorLog.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSmartErrorLog.Visible = false;
                                    }

                                    if (hdd.CapableSelfTestLog)
                                    {
                                        mnuRawSmartSelfTestLog.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSmartSelfTestLog.Visible = false;
                                    }

                                    if (hdd.CapablePhyLog)
                                    {
                                        mnuRawSataPhyLog.Visible = true;
                                    }
                                    else
                                    {
                                        mnuRawSataPhyLog.Visible = false;
                                    }

                                    // All access-method entries are unchecked first, so exactly
                                    // one ends up checked. Separators and other non-menu items
                                    // fail the type test and are skipped.
                                    for (int i = 0; i < mnuAccessMethod.DropDownItems.Count; i++)
                                    {
                                        if (mnuAccessMethod.DropDownItems[i].GetType() == typeof(ToolStripMenuItem))
                                        {
                                            ((ToolStripMenuItem)mnuAccessMethod.DropDownItems[i]).Checked = false;
                                        }
                                    }

                                    // A UserAccessMethod of -1 checks Auto regardless of which
                                    // mode is actually in use. Any other value checks the entry
                                    // for CurrentAccessMode, and if that mode has no entry here,
                                    // nothing is checked.
                                    if (hdd.UserAccessMethod == -1)
                                    {
                                        mnuAccessMethodAuto.Checked = true;
                                    }
                                    else if (hdd.CurrentAccessMode == AccessMode.ATA)
                                    {
                                        mnuAccessMethodATA.Checked = true;
                                    }
                                    else if (hdd.CurrentAccessMode == AccessMode.ATAPass)
                                    {
                                        mnuAccessMethodATAPass.Checked = true;
                                    }
                                    else if (hdd.CurrentAccessMode == AccessMode.STA)
                                    {
                                        mnuAccessMethodSTA.Checked = true;
                                    }
                                    else if (hdd.CurrentAccessMode == AccessMode.Sunplus)
                                    {
                                        mnuAccessMethodSunplus.Checked = true;
                                    }
                                    else if (hdd.CurrentAccessMode == AccessMode.Alternate)
                                    {
                                        mnuAccessMethodAlternate.Checked = true;
                                    }
                                    else if (hdd.CurrentAccessMode == AccessMode.WMI)
                                    {
                                        mnuAccessMethodWMI.Checked = true;
                                    }

                                    // The click point is in list view coordinates and is converted
                                    // to screen coordinates for ctxHDD.Show.
                                    ctxHDD.Show(lstHDD.PointToScreen(e.Location));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (swCustomException eException)
            {
                frmCustomException exCustom = new frmCustomException(eException, "Disk Poll Error");
                exCustom.ShowDialog();
            }
            catch (Exception eException)
            {
                frmCustomException exCustom = new frmCustomException(new swCustomException(
                    "The Program encountered an error while trying to display the context menu.",
                    "lstHDD_MouseClick", eException), "Disk Poll Error");
                exCustom.ShowDialog();
            }
        }
        
        private delegate void scrollPositionUpdate(object sender, int eControl, int eScrollPos);
        /// <summary>
        /// With eControl 0, scrolls plGeneral to eScrollPos. With eControl 1, reselects the row at
        /// mSelectedHDDIndex without starting a poll; this branch reads the field and ignores
        /// eScrollPos. Exceptions are swallowed, and the finally block clears the suppression flag
        /// even after a failure.
        /// </summary>
        private void updateScrollPosition(object sender, int eControl, int eScrollPos)
        {
            try
            {
                if (lstHDD.InvokeRequired)
                {
                    lstHDD.BeginInvoke(new scrollPositionUpdate(updateScrollPosition), sender, eControl, eScrollPos);
                }
                else
                {
                    // On the UI thread, queryDevices_EventHandler calls this while it already
                    // holds mLock. Taking mLock again works because Monitor locks can be
                    // re-entered by the thread that holds them.
                    lock (mLock)
                    {
                        if (eControl == 0)
                        {
                            // The position is limited to the range 0 to Maximum. For example, with
                            // Maximum 300, a request for 450 scrolls to 300 and a request for -5
                            // leaves the scroll bar where it is.
                            if (eScrollPos >= 0 && eScrollPos <= plGeneral.VerticalScroll.Maximum)
                            {
                                plGeneral.VerticalScroll.Value = eScrollPos;
                            }
                            else if (eScrollPos > plGeneral.VerticalScroll.Maximum)
                            {
                                plGeneral.VerticalScroll.Value = plGeneral.VerticalScroll.Maximum;
                            }
                        }
                        else if (eControl == 1)
                        {
                            // An index outside the rebuilt list, for example after drives were
                            // removed, leaves the list with no selection.
                            if (mSelectedHDDIndex >= 0 && mSelectedHDDIndex < lstHDD.Items.Count)
                            {
                                // We're updating selected index silently in order to prevent a stack overflow,
                                // since reselecting would otherwise repeatedly result in a call to
                                // SelectedIndexChanged while the selected HDD index is not updated during polling.
                                mSuppressSelectedHDDIndexChange = true;
                                for (int i = 0; i < lstHDD.Items.Count; i++)
                                {
                                    lstHDD.Items[i].Selected = false;
                                }
                                // Every row is deselected first so that exactly one row ends up
                                // selected. Any SelectedIndexChanged events raised meanwhile see
                                // the flag and return without polling.
                                lstHDD.Items[mSelectedHDDIndex].Selected = true;
                                mSuppressSelectedHDDIndexChange = false;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                // The finally block also runs on the background pass that only posted the call, so
                // it clears the flag on that thread as well.
                mSuppressSelectedHDDIndexChange = false;
            }
        }

        public delegate void showForm(object sender);
        /// <summary>
        /// Shows and activates the main window from any thread by posting itself to the UI thread.
        /// Visible is set under mLock so it cannot change in the middle of a list rebuild.
        /// </summary>
        public void hddForm_Show(object sender)
        {
            try
            {
                if (lstHDD.InvokeRequired)
                {
                    lstHDD.BeginInvoke(new showForm(hddForm_Show), sender);
                }
                else
                {
                    lock (mLock)
                    {
                        this.Visible = true;
                    }
                    // Activate runs after the lock is released and brings the now-visible form to
                    // the front with focus.
                    Activate();
                }
            }
            catch (swCustomException exCustom)
            {
                frmCustomException ex = new frmCustomException(exCustom, "Display Error");
                ex.ShowDialog();
            }
            catch (Exception eException)
            {
                frmCustomException exCustom = new frmCustomException(new swCustomException(
                    "The Program encountered an error while trying to update the SMART grid.",
                    "HDDSmartGridRows", eException), "Failed to Update Grid");
                exCustom.ShowDialog();
            }
        }
    }
}
