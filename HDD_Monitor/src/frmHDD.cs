/*
 * Takes one drive's query result, which may arrive on a background thread, and writes it into the
 * main window. The method re-posts itself to the UI thread with BeginInvoke. Then, under mLock, it
 * clears the per-drive controls and fills each section in turn: list icon and temperature label,
 * SMART and Windows status, the program-warnings list with overlaid value boxes and new-status
 * badges, size text, pie graphs, the SMART attribute grid, the device identity tree and grid, the
 * SMART error log and Phy log, and the temperature and disk usage graphs. mNewStatusWarning
 * persists between calls and records which warnings are new for which device, which decides where
 * badges are drawn. Saved scroll positions and mPreviousSelectedLogIndex are reapplied after each
 * control is refilled, and the finally clears mCurrentlyQueryingHDD when the UI-thread pass ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Resources;
using Microsoft.Win32;
using Synodex.Toolbox;

namespace HDD_Monitor
{
    //==============================================================================
    // This is the Main Program GUI.  Where it all happens.
    //===============================================================================
    public partial class frmHDD : System.Windows.Forms.Form
    {
        //================================================================================
        // Private Sub queryDevice_EventHandler
        //
        //  This is the GUI's Event Handler per each HDD.  This Event handles all queried
        //    data from the hardDriveObserver and direcly updates the GUI's controls.
        //
        //  eQueryResults: The collection of query results.
        //
        //   eShowStatusToast: Do we show a status feedback toast?
        //   eAutoCloseToast: Do we auto-close the status feedback toast?
        //================================================================================
        private void queryDevice_EventHandler(HardDriveQueryContainer eQueryResult, bool eShowStatusToast, bool eAutoCloseToast)
        {
            // A result that comes after the program has closed the window is dropped.
            if (!IsHandleCreated)
                return;
            //Cannot update from a background thread, so we InvokeRequired...
            if (lstHDD.InvokeRequired)
            {
                // BeginInvoke queues a call of this same method, with the same three arguments,
                // onto the UI thread and returns at once. The re-entry sees InvokeRequired false
                // and takes the else branch. The calling thread never reaches the finally at the
                // bottom, so mCurrentlyQueryingHDD is cleared only by that UI-thread pass.
                lstHDD.BeginInvoke(new delegateQueryDevice(queryDevice_EventHandler), eQueryResult, eShowStatusToast, eAutoCloseToast);
            }
            else
            {
                // Most sections below have their own try/catch. A failure in one panel (SMART
                // grid, identity, logs, disk usage) shows a dialog and lets the later panels still
                // update. Anything that escapes those blocks lands in the two handlers at the
                // bottom, which skips every section after the failing one.
                try
                {
                    // mLock is held for the whole refresh. The nested lock(mLock) blocks in the
                    // error log and Phy log sections take the same lock again on the same thread,
                    // which Monitor-based C# locks allow without blocking.
                    lock (mLock)
                    {
                        //----Need to clear the GUI of the last individual drive settings in case it was not updated on previous runs.
                        clearForDeviceRefresh();

                        // A result with no device takes the else branch at the very end: the
                        // detail view is hidden through showNothingSelected(true) and the drive
                        // title becomes "-". Every section in between assumes mDevice is set.
                        if (eQueryResult.mDevice != null)
                        {
                            //----Show the GUI in case it was hidden to prevent queries after the drive was removed.
                            showNothingSelected(false);

                            //----Update drive Name
                            grpCurrentDive_Update(this, eQueryResult.mDevice.ModelNumber);

                            //------------------------
                            // NEW STATUS BLINKING
                            // We need to grab the first available program warning.
                            // We must update the Hard Drive list indicator and the Warning Status by iterating through all
                            // warnings.

                            //update devices...
                            lock (mIconLock)
                            {
                                // Only the currently selected list items are searched. A result
                                // for a drive that is not selected leaves every list icon and
                                // temperature label unchanged. This runs under mIconLock, the same
                                // lock taken around the disk usage graph update further down.
                                ListView.SelectedListViewItemCollection sSelectedItems = lstHDD.SelectedItems;

                                // Items whose Tag is null or of another type are passed over
                                // without stopping the loop. Only a HardDrive-tagged item can end
                                // it, through one of the two breaks below.
                                foreach (ListViewItem tLogicalDisk in sSelectedItems)
                                {
                                    if (tLogicalDisk.Tag != null)
                                    {
                                        // GetType() == typeof(HardDrive) is an exact type test, so
                                        // a Tag holding an instance of a class derived from
                                        // HardDrive would not match and would be passed over.
                                        if (tLogicalDisk.Tag.GetType() == typeof(HardDrive))
                                        {
                                            HardDrive tDevice = (HardDrive)tLogicalDisk.Tag;
                                            // An item with an empty DeviceID is not compared with
                                            // the result, but it still ends the loop through the
                                            // outer break, because it is HardDrive-tagged.
                                            if (tDevice.DeviceID != "")
                                            {
                                                if (tDevice.DeviceID == eQueryResult.mDevice.DeviceID)
                                                {
                                                    // Maps the device's LastStatus onto an image index
                                                    // of the list's image list: success 1, warning 2,
                                                    // severe warning 10, fail 3. Any value outside these
                                                    // four QueryStatus cases falls to index 4.
                                                    if (eQueryResult.mDevice.LastStatus == (int)HardDriveManager.QueryStatus.Query_Success)
                                                    {
                                                        tLogicalDisk.ImageIndex = 1;
                                                    }
                                                    else if (eQueryResult.mDevice.LastStatus == (int)HardDriveManager.QueryStatus.Query_Warning)
                                                    {
                                                        tLogicalDisk.ImageIndex = 2;
                                                    }
                                                    else if (eQueryResult.mDevice.LastStatus == (int)HardDriveManager.QueryStatus.Query_Severe_Warning)
                                                    {
                                                        tLogicalDisk.ImageIndex = 10;
                                                    }
                                                    else if (eQueryResult.mDevice.LastStatus == (int)HardDriveManager.QueryStatus.Query_Fail)
                                                    {
                                                        tLogicalDisk.ImageIndex = 3;
                                                    }
                                                    else
                                                    {
                                                        tLogicalDisk.ImageIndex = 4;
                                                    }

                                                    //---update temperature--
                                                    try
                                                    {
                                                        // mTemperatureLabels is indexed by the list item's
                                                        // position, so label i belongs to lstHDD item i. The
                                                        // bounds check skips the update when an item has no
                                                        // matching label, instead of throwing.
                                                        if (tLogicalDisk.Index >= 0 && tLogicalDisk.Index < mTemperatureLabels.Count)
                                                        {
                                                            // -1 is the no-reading value for LastTempature,
                                                            // checked the same way again for the temperature
                                                            // warning row and the temperature graph. With no
                                                            // reading, the label is blanked instead of keeping
                                                            // an old value.
                                                            if (eQueryResult.mDevice.LastTempature != -1)
                                                            {
                                                                if (swConfig.getUseFahrenheit())
                                                                {
                                                                    // In Fahrenheit mode only the displayed text is
                                                                    // converted. The red/black threshold test below
                                                                    // compares getMaxTemperature with the unconverted
                                                                    // LastTempature.
                                                                    mTemperatureLabels[tLogicalDisk.Index].Text = swConvertMetric.CelsiusToFahrenheit(eQueryResult.mDevice.LastTempature) + "°F";

                                                                }
                                                                else
                                                                {
                                                                    mTemperatureLabels[tLogicalDisk.Index].Text = eQueryResult.mDevice.LastTempature + "°C";
                                                                }

                                                                //set temperature highlighted if past warning
                                                                if (swConfig.getMonitorTemperature() && swConfig.getMaxTemperature() <= eQueryResult.mDevice.LastTempature)
                                                                {
                                                                    // Red only when temperature monitoring is on and the
                                                                    // reading has reached the limit. The comparison is
                                                                    // inclusive, so a limit of 50 with a reading of 50
                                                                    // turns the label red. With monitoring off, the
                                                                    // label stays black at any reading.
                                                                    mTemperatureLabels[tLogicalDisk.Index].ForeColor = Color.Red;
                                                                }
                                                                else
                                                                {
                                                                    mTemperatureLabels[tLogicalDisk.Index].ForeColor = Color.Black;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                mTemperatureLabels[tLogicalDisk.Index].Text = "";
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                    }

                                                    // Leaves the foreach once the matching item's icon
                                                    // and temperature have been set.
                                                    break;
                                                }
                                            }

                                            // Reached for the first HardDrive-tagged selected item
                                            // even when its DeviceID did not match this result, so
                                            // later selected items are never compared.
                                            break;
                                        }
                                    }
                                }
                            }
                            //---------------------

                            //----Updates Local SMART Status
                            if (eQueryResult.mSmartStatus == (int)HardDriveManager.LocalSMARTStatus.Status_Safe)
                            {
                                // Three outcomes. Status_Safe uses image 1 and "OK", Status_Bad
                                // uses image 3 and "Predicted to Fail", and any other value uses
                                // image 4 and "Unsupported". These are the same image-list indices
                                // the list icons use for success, fail and the fallback case.
                                pbCurrentSmartStatus.Image = imageList.Images[1];
                                lblCurrentSmartStatus.Text = "OK";
                            }
                            else if (eQueryResult.mSmartStatus == (int)HardDriveManager.LocalSMARTStatus.Status_Bad)
                            {
                                pbCurrentSmartStatus.Image = imageList.Images[3];
                                lblCurrentSmartStatus.Text = "Predicted to Fail";
                            }
                            else
                            {
                                pbCurrentSmartStatus.Image = imageList.Images[4];
                                lblCurrentSmartStatus.Text = "Unsupported";
                            }

                            //----Updates the Hardware Information Assembly
                            if ((txtSmartInfo.Text == "") && (eQueryResult.mSmartInfoText.StartsWith(Environment.NewLine)))
                                eQueryResult.mSmartInfoText = eQueryResult.mSmartInfoText.Remove(0, 2);
                            // The leading newline is trimmed only while the box is still empty.
                            // Remove(0, 2) relies on Environment.NewLine being the two-character
                            // carriage return plus line feed. The box's text is then replaced, not
                            // appended to.
                            txtSmartInfo.Text = eQueryResult.mSmartInfoText;

                            //-------------NEW STATUS WARNING--------------
                            try
                            {
                                // NewStatusWarning flags a status change for the drive as a whole.
                                // mNewStatusWarning, which persists across refreshes, is the list
                                // that later decides whether new-status badges are drawn next to
                                // warning rows.
                                if (eQueryResult.mDevice.NewStatusWarning == true)
                                {
                                    bool tAlreadyInList = false;

                                    // The scan looks at every entry for this PNP device ID,
                                    // built-in and custom alike, comparing without regard to case.
                                    // One hit is enough to mark the device as already listed.
                                    for (int i = 0; i < mNewStatusWarning.Count; i++)
                                    {
                                        if (mNewStatusWarning[i].mPNPDeviceID.Equals(eQueryResult.mDevice.PNPDeviceID, StringComparison.OrdinalIgnoreCase) == true)
                                        {
                                            tAlreadyInList = true;
                                        }
                                    }

                                    // An entry is appended each time a result carries
                                    // NewStatusWarning, whether or not one already exists, so the
                                    // list can hold several entries for one device. The false flag
                                    // keeps these entries out of the built-in lookup used by the
                                    // warning rows below.
                                    mNewStatusWarning.Add(new NewStatusPair(DateTime.Now, eQueryResult.mDevice.PNPDeviceID, false, 255));//value of 255 is reserved for non in built(custom changed)


                                    //add new status
                                    if (tAlreadyInList == false)
                                    {
                                        // The badge on the drive list is drawn only the first time
                                        // the device gets an entry. The scan covers every lstHDD
                                        // item, not only the selected ones, and matches on PNP
                                        // device ID, so a drive listed more than once gets a badge
                                        // on each of its items.
                                        for (int x = 0; x < lstHDD.Items.Count; x++)
                                        {
                                            if (lstHDD.Items[x].Tag != null)
                                            {
                                                if (lstHDD.Items[x].Tag.GetType() == typeof(HardDrive))
                                                {
                                                    HardDrive tDevice = (HardDrive)lstHDD.Items[x].Tag;
                                                    // PNPDeviceID is used here while the icon update
                                                    // above matched on DeviceID. Both identifiers come
                                                    // from the same result's mDevice.
                                                    if (tDevice.PNPDeviceID.Equals(eQueryResult.mDevice.PNPDeviceID, StringComparison.OrdinalIgnoreCase) == true)
                                                    {
                                                        //obtain rectangle
                                                        Rectangle tRect = lstHDD.GetItemRect(x);

                                                        // The badge is a separate 22x22 PictureBox added as
                                                        // a child of the ListView at a fixed point, not part
                                                        // of the item. Its offset is 8 px right and 5 px
                                                        // down from the item's top-left corner, so an item
                                                        // rectangle at (0, 40) puts the badge at (8, 45).
                                                        PictureBox tInfo = new PictureBox();
                                                        tInfo.SizeMode = PictureBoxSizeMode.StretchImage;
                                                        tInfo.Image = imageListWarnings.Images[9];
                                                        tInfo.Height = 22;
                                                        tInfo.Width = 22;
                                                        tInfo.Location = new Point(tRect.X + 8, tRect.Y + 5);
                                                        // The Tag stores the item index x as a plain int.
                                                        // The warning-list overlays further down store a
                                                        // MoveControlWithScroll in their Tag instead.
                                                        tInfo.Tag = x;//index

                                                        lstHDD.Controls.Add(tInfo);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            //-------------------------------------------


                            //----Updates the Windows Status Hardware Assembly
                            if (eQueryResult.mWindowsStatus.Equals("OK", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                // OK uses warning image 4. The four transitional states Degraded,
                                // Stressed, Service and Starting share image 6, Unknown uses image
                                // 7, and any other text uses image 5. All comparisons ignore case,
                                // and in every branch the label shows the status string exactly as
                                // received.
                                pbWindowsStatus.Image = imageListWarnings.Images[4];

                                lblWindowsStatus.Text = eQueryResult.mWindowsStatus;
                            }
                            else if (eQueryResult.mWindowsStatus.Equals("Degraded", StringComparison.OrdinalIgnoreCase) == true ||
                                     eQueryResult.mWindowsStatus.Equals("Stressed", StringComparison.OrdinalIgnoreCase) == true ||
                                     eQueryResult.mWindowsStatus.Equals("Service", StringComparison.OrdinalIgnoreCase) == true ||
                                     eQueryResult.mWindowsStatus.Equals("Starting", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                pbWindowsStatus.Image = imageListWarnings.Images[6];

                                lblWindowsStatus.Text = eQueryResult.mWindowsStatus;
                            }
                            else if (eQueryResult.mWindowsStatus.Equals("Unknown", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                pbWindowsStatus.Image = imageListWarnings.Images[7];

                                lblWindowsStatus.Text = eQueryResult.mWindowsStatus;
                            }
                            else
                            {
                                pbWindowsStatus.Image = imageListWarnings.Images[5];

                                lblWindowsStatus.Text = eQueryResult.mWindowsStatus;
                            }

                            //---Updates the Program Warnings Assembly---
                            lstProgramWarnings.Items.Clear();
                            // dFS walks eQueryResult.mFreeSpace in step with the free-space
                            // warnings. The first Free Space row shows mFreeSpace[0], the second
                            // shows mFreeSpace[1], and so on. Once that list is used up, further
                            // free-space rows appear without a value box.
                            int dFS = 0;
                            // Each program status becomes at most one row in lstProgramWarnings,
                            // which was emptied just above. Rows for free space, temperature,
                            // reallocated and uncorrectable sectors can also get a red value
                            // TextBox and a new-status badge laid over them as child controls of
                            // the list.
                            for (int i = 0; i < eQueryResult.mDevice.LastProgramStatus.Count; i++)
                            {
                                //---NEW STATUS WARNING----- (apply only to free space and smart attribute)
                                if (eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Free_Space ||
                                    eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Reallocated_Sector ||
                                    eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector ||
                                    eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Temperature)
                                {
                                    // Only the non-severe Warning_* forms of these four kinds are
                                    // recorded as new. Severe forms still get rows below but never
                                    // add an entry here. The entry stores the CombinedStatus value
                                    // cast to a byte, with the built-in flag set.
                                    if (eQueryResult.mDevice.LastProgramStatus[i].mNewWarning == true)
                                    {
                                        mNewStatusWarning.Add(new NewStatusPair(DateTime.Now, eQueryResult.mDevice.PNPDeviceID, true, (byte)eQueryResult.mDevice.LastProgramStatus[i].mWarning));//true = inbuilt, uses casted value
                                    }
                                }

                                // tIsNew becomes true when mNewStatusWarning holds a built-in
                                // entry for this device whose stored byte equals this status's
                                // code, whether the entry was added just now or on an earlier
                                // refresh. Only then is a badge drawn beside the value box. Custom
                                // entries are skipped because their mAttribute holds a SMART
                                // attribute number, not a status code.
                                bool tIsNew = false;
                                for (int j = 0; j < mNewStatusWarning.Count; j++)
                                {
                                    if (mNewStatusWarning[j].mPNPDeviceID.Equals(eQueryResult.mDevice.PNPDeviceID, StringComparison.OrdinalIgnoreCase) == true)
                                    {
                                        if (mNewStatusWarning[j].mInBuilt == true)
                                        {
                                            if (mNewStatusWarning[j].mAttribute == (byte)eQueryResult.mDevice.LastProgramStatus[i].mWarning)
                                            {
                                                tIsNew = true;//already contains
                                            }
                                        }
                                    }
                                }


                                // The ListViewItem is created for every status, but it is added to
                                // the list only in the four branches below. Statuses outside them,
                                // such as the custom warnings, add no row in this loop.
                                ListViewItem tWarning = new ListViewItem();
                                if (eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Free_Space ||
                                    eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Severe_Warning_Free_Space)
                                {
                                    tWarning.Text = "Free Space";
                                    tWarning.ImageIndex = 0;
                                    lstProgramWarnings.Items.Add(tWarning);

                                    if (eQueryResult.mFreeSpace.Count != 0 && dFS < eQueryResult.mFreeSpace.Count && dFS >= 0)
                                    {
                                        // The overlay is positioned against the row just added,
                                        // which is always the last item. Its index goes into the
                                        // MoveControlWithScroll Tag together with the same x
                                        // offset used for Location.
                                        int tStatusIndex = lstProgramWarnings.Items.Count - 1;

                                        //Obtain Item Rectangle to correctly Offset our New Control
                                        Rectangle tStatusRect = lstProgramWarnings.GetItemRect(lstProgramWarnings.Items.Count - 1);

                                        TextBox tStatus = new TextBox();
                                        // The byte count is converted to gigabytes by
                                        // ConvertMetric.GetFileSize and formatted with "n2", which
                                        // gives two decimals and group separators. The "GB" unit
                                        // goes on a second line of the multiline box.
                                        tStatus.Text = Synodex.Toolbox.ConvertMetric.GetFileSize(eQueryResult.mFreeSpace[dFS], Synodex.Toolbox.ConvertMetric.DataSizes.Byte, Synodex.Toolbox.ConvertMetric.DataSizes.Gigabyte).ToString("n2") + "\r\nGB";
                                        // dFS advances only when a value box is actually created,
                                        // keeping the pairing of free-space rows with mFreeSpace
                                        // entries in order.
                                        dFS++;
                                        tStatus.Multiline = true;
                                        tStatus.Visible = true;
                                        tStatus.BackColor = Color.White;
                                        tStatus.BorderStyle = BorderStyle.None;
                                        tStatus.ScrollBars = ScrollBars.None;
                                        tStatus.ForeColor = Color.Red;
                                        tStatus.Font = new Font(tStatus.Font, FontStyle.Underline);
                                        tStatus.Height = 34;
                                        tStatus.Width = 42;
                                        tStatus.WordWrap = true;

                                        // The 17 here equals the right-edge offset in the Location
                                        // below (X + Width - 17), and the two must change
                                        // together. Each warning kind uses its own pair of
                                        // numbers: 22 for temperature, 18 for the two sector
                                        // counts and 20 for custom attributes. The badges use 21,
                                        // 24, 20 and 22.
                                        tStatus.Tag = new MoveControlWithScroll(tStatusIndex, 17);

                                        // Worked example: a row rectangle at X 0, width 60, Y 100
                                        // puts the 42-px-wide box at (43, 104), so it reaches past
                                        // the row's right edge to 85.
                                        tStatus.Location = new Point(tStatusRect.X + tStatusRect.Width - 17, tStatusRect.Y + 4);
                                        // Replaces the underline-only font assigned a few lines
                                        // up. Each new Font is built from the box's current font,
                                        // so the result keeps the same family and size.
                                        tStatus.Font = new Font(tStatus.Font, FontStyle.Bold | FontStyle.Underline);
                                        lstProgramWarnings.Controls.Add(tStatus);

                                        //new status
                                        if (tIsNew == true)
                                        {
                                            // The badge is drawn only when tIsNew was set by the
                                            // built-in lookup above, and only when a value box was
                                            // made, since it sits inside the same block.
                                            PictureBox tInfo = new PictureBox();
                                            tInfo.BackColor = Color.Transparent;
                                            tInfo.SizeMode = PictureBoxSizeMode.StretchImage;
                                            tInfo.Image = imageListWarnings.Images[10];
                                            tInfo.Height = tInfo.Width = 22;
                                            // The badge's top is at Y + 59 - 22 = Y + 37, just
                                            // under the 34-px-high value box, which spans Y + 4 to
                                            // Y + 38. For a row at Y 100 and X 0 with width 60,
                                            // the badge lands at (39, 137).
                                            tInfo.Location = new Point(tStatusRect.X + tStatusRect.Width - 21, tStatusRect.Y + 59 - tInfo.Height);
                                            tInfo.Tag = new MoveControlWithScroll(tStatusIndex, 21);

                                            lstProgramWarnings.Controls.Add(tInfo);
                                        }                                    
                                    }
                                }
                                else if (eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Temperature ||
                                         eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Severe_Warning_Temperature)
                                {
                                    tWarning.Text = "Temperature";
                                    tWarning.ImageIndex = 1;
                                    lstProgramWarnings.Items.Add(tWarning);

                                    // With no reading (-1), the Temperature row is still listed
                                    // but gets neither a value box nor a badge.
                                    if (eQueryResult.mDevice.LastTempature != -1)
                                    {
                                        TextBox tStatus = new TextBox();
                                        if (swConfig.getUseFahrenheit())
                                        {
                                            // The Fahrenheit text comes from the same Celsius
                                            // reading used by the drive-list label, so the two
                                            // displays agree.
                                            tStatus.Text = swConvertMetric.CelsiusToFahrenheit(eQueryResult.mDevice.LastTempature).ToString() + "°F";//value in °F
                                        }
                                        else
                                        {
                                            tStatus.Text = eQueryResult.mDevice.LastTempature + "°C";
                                        }

                                        // Same placement scheme as the free-space box, with offset
                                        // 22 and a 30-px height. A row at X 0, width 60, Y 100
                                        // puts this box at (38, 104).
                                        int tStatusIndex = lstProgramWarnings.Items.Count - 1;

                                        //Obtain Item Rectangle to correctly Offset our New Control
                                        Rectangle tStatusRect = lstProgramWarnings.GetItemRect(lstProgramWarnings.Items.Count - 1);

                                        tStatus.Multiline = true;
                                        tStatus.Visible = true;
                                        tStatus.BackColor = Color.White;
                                        tStatus.BorderStyle = BorderStyle.None;
                                        tStatus.ScrollBars = ScrollBars.None;
                                        tStatus.ForeColor = Color.Red;
                                        tStatus.Font = new Font(tStatus.Font, FontStyle.Underline);
                                        tStatus.Height = 30;
                                        tStatus.Width = 42;
                                        tStatus.WordWrap = true;

                                        tStatus.Tag = new MoveControlWithScroll(tStatusIndex, 22);

                                        tStatus.Location = new Point(tStatusRect.X + tStatusRect.Width - 22, tStatusRect.Y + 4);
                                        tStatus.Font = new Font(tStatus.Font, FontStyle.Bold | FontStyle.Underline);
                                        lstProgramWarnings.Controls.Add(tStatus);

                                        //---New Status--
                                        if (tIsNew == true)
                                        {
                                            PictureBox tInfo = new PictureBox();
                                            tInfo.BackColor = Color.Transparent;
                                            tInfo.SizeMode = PictureBoxSizeMode.StretchImage;
                                            tInfo.Image = imageListWarnings.Images[10];
                                            tInfo.Height = tInfo.Width = 22;
                                            // The temperature badge uses offset 24 from the row's
                                            // right edge and the same Y + 37 top as the other
                                            // badges.
                                            tInfo.Location = new Point(tStatusRect.X + tStatusRect.Width - 24, tStatusRect.Y + 59 - tInfo.Height);
                                            tInfo.Tag = new MoveControlWithScroll(tStatusIndex, 24);

                                            lstProgramWarnings.Controls.Add(tInfo);
                                        }
                                    }
                                }
                                else if (eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Reallocated_Sector ||
                                         eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Severe_Warning_Reallocated_Sector)
                                {
                                    tWarning.Text = "Reallocated Sector";
                                    tWarning.ImageIndex = 2;
                                    lstProgramWarnings.Items.Add(tWarning);

                                    // Without attribute data, or when getAttributeRawValue returns
                                    // -1, only the "Reallocated Sector" row is shown, with no
                                    // count box and no badge.
                                    if (eQueryResult.mSmartAttributes != null)
                                    {
                                        int tRawValue = eQueryResult.mSmartAttributes.getAttributeRawValue(5);//Attribute # 5

                                        if (tRawValue != -1)
                                        {
                                            TextBox tStatus = new TextBox();
                                            // The box shows the raw count as a plain integer,
                                            // without group separators.
                                            tStatus.Text = tRawValue.ToString();

                                            int tStatusIndex = lstProgramWarnings.Items.Count - 1;

                                            //Obtain Item Rectangle to correctly Offset our New Control
                                            Rectangle tStatusRect = lstProgramWarnings.GetItemRect(lstProgramWarnings.Items.Count - 1);

                                            tStatus.Multiline = true;
                                            tStatus.Visible = true;
                                            tStatus.BackColor = Color.White;
                                            tStatus.BorderStyle = BorderStyle.None;
                                            tStatus.ScrollBars = ScrollBars.None;
                                            tStatus.ForeColor = Color.Red;
                                            tStatus.Font = new Font(tStatus.Font, FontStyle.Underline);
                                            tStatus.Height = 30;
                                            tStatus.Width = 39;
                                            tStatus.WordWrap = true;

                                            // The offset of 18 matches the X + Width - 18 used for
                                            // Location below. The box is 39 px wide, 3 px narrower
                                            // than the free-space and temperature boxes.
                                            tStatus.Tag = new MoveControlWithScroll(tStatusIndex, 18);

                                            tStatus.Location = new Point(tStatusRect.X + tStatusRect.Width - 18, tStatusRect.Y + 4);
                                            tStatus.Font = new Font(tStatus.Font, FontStyle.Bold | FontStyle.Underline);
                                            lstProgramWarnings.Controls.Add(tStatus);

                                            //---New Status--
                                            if (tIsNew == true)
                                            {
                                                PictureBox tInfo = new PictureBox();
                                                tInfo.BackColor = Color.Transparent;
                                                tInfo.SizeMode = PictureBoxSizeMode.StretchImage;
                                                tInfo.Image = imageListWarnings.Images[10];
                                                tInfo.Height = tInfo.Width = 22;
                                                // The sector-count badges sit 20 px in from the
                                                // row's right edge, 2 px further right than their
                                                // 18-px value box.
                                                tInfo.Location = new Point(tStatusRect.X + tStatusRect.Width - 20, tStatusRect.Y + 59 - tInfo.Height);
                                                tInfo.Tag = new MoveControlWithScroll(tStatusIndex, 20);

                                                lstProgramWarnings.Controls.Add(tInfo);
                                            }
                                        }
                                    }
                                }
                                else if (eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Warning_Uncorrectable_Sector ||
                                         eQueryResult.mDevice.LastProgramStatus[i].mWarning == HardDriveManager.CombinedStatus.Severe_Warning_Uncorrectable_Sector)
                                {
                                    tWarning.Text = "Uncorrectable Sector";
                                    tWarning.ImageIndex = 3;
                                    lstProgramWarnings.Items.Add(tWarning);

                                    if (eQueryResult.mSmartAttributes != null)
                                    {
                                        // Same pattern as the reallocated-sector row, but the
                                        // count is read from attribute 198. A value of -1 or
                                        // missing attribute data leaves the row without a box.
                                        int tRawValue = eQueryResult.mSmartAttributes.getAttributeRawValue(198);//Attribute # 198

                                        if (tRawValue != -1)
                                        {
                                            TextBox tStatus = new TextBox();
                                            tStatus.Text = tRawValue.ToString();

                                            int tStatusIndex = lstProgramWarnings.Items.Count - 1;

                                            //Obtain Item Rectangle to correctly Offset our New Control
                                            Rectangle tStatusRect = lstProgramWarnings.GetItemRect(tStatusIndex);

                                            tStatus.Multiline = true;
                                            tStatus.Visible = true;
                                            tStatus.BackColor = Color.White;
                                            tStatus.BorderStyle = BorderStyle.None;
                                            tStatus.ScrollBars = ScrollBars.None;
                                            tStatus.ForeColor = Color.Red;
                                            tStatus.Font = new Font(tStatus.Font, FontStyle.Underline);
                                            tStatus.Height = 30;
                                            tStatus.Width = 39;
                                            tStatus.WordWrap = true;

                                            tStatus.Tag = new MoveControlWithScroll(tStatusIndex, 18);

                                            tStatus.Location = new Point(tStatusRect.X + tStatusRect.Width - 18, tStatusRect.Y + 4);
                                            tStatus.Font = new Font(tStatus.Font, FontStyle.Bold | FontStyle.Underline);
                                            lstProgramWarnings.Controls.Add(tStatus);

                                            //---New Status--
                                            if (tIsNew == true)
                                            {
                                                PictureBox tInfo = new PictureBox();
                                                tInfo.BackColor = Color.Transparent;
                                                tInfo.SizeMode = PictureBoxSizeMode.StretchImage;
                                                tInfo.Image = imageListWarnings.Images[10];
                                                tInfo.Height = tInfo.Width = 22;
                                                tInfo.Location = new Point(tStatusRect.X + tStatusRect.Width - 20, tStatusRect.Y + 59 - tInfo.Height);
                                                tInfo.Tag = new MoveControlWithScroll(tStatusIndex, 20);

                                                lstProgramWarnings.Controls.Add(tInfo);
                                            }
                                        }
                                    }
                                }
                            }

                            // Custom attribute rows are built only when the program status list
                            // carries a custom code, normal or severe. In that case every entry of
                            // LastCustomAttributeWarning gets its own row, whether or not any
                            // standard warnings were listed above.
                            if (eQueryResult.mDevice.LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Custom) == true ||
                                eQueryResult.mDevice.LastProgramStatusContains(HardDriveManager.CombinedStatus.Severe_Warning_Custom) == true)
                            {
                                for (int i = 0; i < eQueryResult.mDevice.LastCustomAttributeWarning.Count; i++)
                                {
                                    //---New Status---
                                    if (eQueryResult.mDevice.LastCustomAttributeWarning[i].mNewWarning == true)
                                    {
                                        // A custom entry is stored with the built-in flag false
                                        // and the SMART attribute number as mAttribute, so only
                                        // the custom lookup just below can match it.
                                        mNewStatusWarning.Add(new NewStatusPair(DateTime.Now, eQueryResult.mDevice.PNPDeviceID, false, eQueryResult.mDevice.LastCustomAttributeWarning[i].mAttribute));//true = inbuilt, uses casted value
                                    }

                                    // Same search as for the built-in warnings, but limited to
                                    // non-built-in entries for this device and matched by
                                    // attribute number rather than by status code.
                                    bool tIsNew = false;
                                    for (int j = 0; j < mNewStatusWarning.Count; j++)
                                    {
                                        if (mNewStatusWarning[j].mPNPDeviceID.Equals(eQueryResult.mDevice.PNPDeviceID, StringComparison.OrdinalIgnoreCase) == true)
                                        {
                                            if (mNewStatusWarning[j].mInBuilt == false)
                                            {
                                                if (mNewStatusWarning[j].mAttribute == eQueryResult.mDevice.LastCustomAttributeWarning[i].mAttribute)
                                                {
                                                    tIsNew = true;//already contains
                                                }
                                            }
                                        }
                                    }

                                    ListViewItem tLV = new ListViewItem();
                                    // The row text is the attribute's display name for this
                                    // drive's manufacturer followed by " Attribute". Image 8 is
                                    // used for every custom row, whatever the attribute.
                                    tLV.Text = swSmartDrive.getAttributeName(eQueryResult.mDevice.LastCustomAttributeWarning[i].mAttribute, eQueryResult.mDevice.Manufacturer, true) + " Attribute";
                                    tLV.ImageIndex = 8;
                                    lstProgramWarnings.Items.Add(tLV);


                                    if (eQueryResult.mSmartAttributes != null)
                                    {
                                        // The raw value is looked up by the custom warning's own
                                        // attribute number, so any attribute can appear here. -1
                                        // again means nothing is shown beside the row.
                                        int tRawValue = eQueryResult.mSmartAttributes.getAttributeRawValue(eQueryResult.mDevice.LastCustomAttributeWarning[i].mAttribute);

                                        if (tRawValue != -1)
                                        {
                                            TextBox tStatus = new TextBox();
                                            tStatus.Text = tRawValue.ToString();

                                            int tStatusIndex = lstProgramWarnings.Items.Count - 1;

                                            //Obtain Item Rectangle to correctly Offset our New Control
                                            Rectangle tStatusRect = lstProgramWarnings.GetItemRect(tStatusIndex);

                                            tStatus.Multiline = true;
                                            tStatus.Visible = true;
                                            tStatus.BackColor = Color.White;
                                            tStatus.BorderStyle = BorderStyle.None;
                                            tStatus.ScrollBars = ScrollBars.None;
                                            tStatus.ForeColor = Color.Red;
                                            tStatus.Font = new Font(tStatus.Font, FontStyle.Underline);
                                            tStatus.Height = 30;
                                            tStatus.Width = 42;
                                            tStatus.WordWrap = true;

                                            // Offset 20 here matches the X + Width - 20 Location
                                            // below. A row at X 0, width 60, Y 100 puts this 42-px
                                            // box at (40, 104).
                                            tStatus.Tag = new MoveControlWithScroll(tStatusIndex, 20);

                                            tStatus.Location = new Point(tStatusRect.X + tStatusRect.Width - 20, tStatusRect.Y + 4);
                                            tStatus.Font = new Font(tStatus.Font, FontStyle.Bold | FontStyle.Underline);
                                            lstProgramWarnings.Controls.Add(tStatus);

                                            //---New Status--
                                            if (tIsNew == true)
                                            {
                                                PictureBox tInfo = new PictureBox();
                                                tInfo.SizeMode = PictureBoxSizeMode.StretchImage;
                                                tInfo.Image = imageListWarnings.Images[10];
                                                tInfo.Height = tInfo.Width = 22;
                                                // The custom badge uses offset 22 and the same Y +
                                                // 37 top as the others.
                                                tInfo.Location = new Point(tStatusRect.X + tStatusRect.Width - 22, tStatusRect.Y + 59 - tInfo.Height);
                                                tInfo.Tag = new MoveControlWithScroll(tStatusIndex, 22);

                                                lstProgramWarnings.Controls.Add(tInfo);
                                            }
                                        }
                                    }
                                }
                            }

                            //Check if no warnings...then report none!
                            if (eQueryResult.mDevice.LastProgramStatus.Count == 0)
                            {
                                // The "None" row depends on the status list being empty, not on
                                // how many rows were added above.
                                ListViewItem tWarning = new ListViewItem();
                                tWarning.Text = "None";
                                tWarning.ImageIndex = 4;
                                lstProgramWarnings.Items.Add(tWarning);
                            }


                            //-----Update last maintenance performed
                            try
                            {
                                // mMaintenanceLastPerformed holds DateTime ticks, and both 0 and
                                // -1 mean never. The DateTime constructor throws for any other
                                // negative count or one past DateTime.MaxValue, and the catch
                                // turns that into the same "Never" text.
                                if (eQueryResult.mMaintenanceLastPerformed != 0 && eQueryResult.mMaintenanceLastPerformed != -1)
                                {
                                    // Shown as 12-hour time with AM/PM, then the full month name,
                                    // day without padding and four-digit year.
                                    lblMaintenance.Text = "Maintenance Last Performed: " + (new DateTime(eQueryResult.mMaintenanceLastPerformed).ToString("hh:mm tt, MMMM d, yyyy"));
                                }
                                else //long never set if DateTime returns long.MaxValue, this prevent overflow exception
                                {
                                    lblMaintenance.Text = "Maintenance Last Performed: Never";
                                }
                            }
                            catch (Exception ex)
                            {
                                lblMaintenance.Text = "Maintenance Last Performed: Never";
                            }
                            //----------------------------

                            //----Updates the Hard Drive Information Assemblies
                            if ((txtHardDriveInfo.Text == "") && (eQueryResult.mHDDInfoText.StartsWith(Environment.NewLine)))
                                eQueryResult.mHDDInfoText = eQueryResult.mHDDInfoText.Remove(0, 2);
                            // txtHardDriveInfo is rebuilt in stages. It is reset here to the HDD
                            // info text, then the two sizes are appended. Later the SMART section
                            // adds a power-on-hours line and the error log section adds the device
                            // error count. Those appends rely on this assignment having reset the
                            // box first.
                            txtHardDriveInfo.Text = eQueryResult.mHDDInfoText;
                            // Both sizes use "f2": two decimals, no group separator. For example
                            // 931.5 becomes "931.50GB".
                            txtHardDriveInfo.Text = txtHardDriveInfo.Text + Environment.NewLine + "Windows Size: " + eQueryResult.mWindowsSize.ToString("f2") + "GB" + Environment.NewLine + "Manufacturer Size: " + eQueryResult.mManufacturerSize.ToString("f2") + "GB";
                            txtWindowsError.Text = eQueryResult.mErrorText;
                            // Reads lblCurrentSmartStatus.Text, which is set earlier in this
                            // method, so the SMART status block has to stay above this line.
                            txtHDDInfo.Text = "S.M.A.R.T Status: " + lblCurrentSmartStatus.Text + "\r\nProgram Warnings: " + eQueryResult.mProgramWarningText + "\r\n" + eQueryResult.mGeneralInfoText;

                            //FREE SPACE AND VOLUMES-------------------
                            //added program status of each free space, volume, and partition to determine where to fill in if different color when hard drive displayed

                            //---Updates the Partition Pie Graph Assembly
                            for (int i = 0; i < eQueryResult.mlstPartitionPoints.Count; i++)
                            {
                                // AddGraphPoint appends each point in list order to the main
                                // partition graph. The volume graph below is filled the same way.
                                pgPartitions.AddGraphPoint(eQueryResult.mlstPartitionPoints[i]);
                            }

                            //---Updates the Volume Pie Graph Assembly
                            for (int i = 0; i < eQueryResult.mlstVolumePoints.Count; i++)
                            {
                                pgVolumes.AddGraphPoint(eQueryResult.mlstVolumePoints[i]);
                            }

                            if (eQueryResult.mlstVolumesOnPartition.Count == 0)
                            {
                                // Without partition-level volume data, the header is hidden and
                                // the loop below adds no graphs.
                                hdrVolumesPartitions.Visible = false;
                            }
                            else
                            {
                                //need to update based on form location in case scrolled down
                                if (swOSVersion.isWindows7())
                                {
                                    // On Windows 7 the header's Y is a fixed content offset of
                                    // 1356 plus AutoScrollPosition.Y, which WinForms reports as
                                    // zero or negative. With the panel scrolled down 200 px, the
                                    // header is placed at 1156 in panel coordinates. On other
                                    // systems it goes directly under pgVolumes.
                                    hdrVolumesPartitions.Location = new Point(hdrVolumesPartitions.Location.X + plGeneral.AutoScrollPosition.X, 1356 + plGeneral.AutoScrollPosition.Y);
                                }
                                else
                                {
                                    hdrVolumesPartitions.Location = new Point(hdrVolumesPartitions.Location.X + plGeneral.AutoScrollPosition.X, pgVolumes.Location.Y + pgVolumes.Height);
                                }

                                hdrVolumesPartitions.Visible = true;
                            }

                            for (int i = 0; i < eQueryResult.mlstVolumesOnPartition.Count; i++)
                            {
                                // A new pie graph is created for each partition entry on every
                                // refresh. It copies most of pgPartitions' appearance and takes
                                // the shared colour list mlstPieGraphColors.
                                swPieGraph tPartition = new swPieGraph();
                                tPartition.Width = pgPartitions.Width;
                                tPartition.SectionColors = mlstPieGraphColors;
                                tPartition.BackColor = System.Drawing.Color.Transparent;
                                tPartition.CenterPointWidth = pgPartitions.CenterPointWidth;
                                tPartition.ForeColor = pgPartitions.ForeColor;
                                tPartition.LineColor = pgPartitions.LineColor;
                                tPartition.LineWidth = pgPartitions.LineWidth;
                                tPartition.Precision = pgPartitions.Precision;
                                tPartition.ShowLabelValues = pgPartitions.ShowLabelValues;
                                tPartition.Size = pgPartitions.Size;
                                tPartition.TitleFont = pgPartitions.TitleFont;
                                tPartition.ToolTipUnits = pgPartitions.ToolTipUnits;
                                // Replaces the TitleFont copied from pgPartitions two lines up
                                // with an 11.25 pt bold font.
                                tPartition.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));

                                // Graphs are laid out left to right. X is pgPartitions.X plus its
                                // width times the number of graphs already in
                                // mlstVolumePartitionsGraphs, so with width 200 the third graph
                                // (Count 2) starts 400 px right of pgPartitions. Y is just below
                                // the header.
                                tPartition.Location = new System.Drawing.Point(pgPartitions.Location.X + (pgPartitions.Size.Width * mlstVolumePartitionsGraphs.Count), (hdrVolumesPartitions.Location.Y + hdrVolumesPartitions.Height));
                                tPartition.GraphTitle = eQueryResult.mlstVolumesOnPartition[i].mName;
                                // The graph's slices come from that partition's volume list, set
                                // in one call rather than point by point.
                                tPartition.SetGraphPoints(eQueryResult.mlstVolumesOnPartition[i].mlstPoints);
                                mlstVolumePartitionsGraphs.Add(tPartition);
                                plGeneral.Controls.Add(tPartition);
                            }

                            if (eQueryResult.mlstFreeSpaceVolumes.Count == 0)
                            {
                                // Without per-volume free-space data, this header is hidden and no
                                // free-space graphs are created.
                                hdrVolumeFreeSpace.Visible = false;
                            }
                            else
                            {
                                //need to update based on form location in case scrolled down
                                if (swOSVersion.isWindows7())
                                {
                                    // Same scheme as the partition header, with a fixed Windows 7
                                    // offset of 1687. Elsewhere the Y is pgVolumes' top plus two
                                    // graph heights plus the partitions header height. For
                                    // example, pgVolumes at Y 900 with height 250 and a 21-px
                                    // header gives 1421.
                                    hdrVolumeFreeSpace.Location = new Point(hdrVolumeFreeSpace.Location.X + plGeneral.AutoScrollPosition.X, 1687 + plGeneral.AutoScrollPosition.Y);
                                }
                                else
                                {
                                    hdrVolumeFreeSpace.Location = new Point(hdrVolumeFreeSpace.Location.X + plGeneral.AutoScrollPosition.X, pgVolumes.Location.Y + (pgVolumes.Height * 2) + hdrVolumesPartitions.Height);
                                }

                                hdrVolumeFreeSpace.Visible = true;
                            }

                            for (int i = 0; i < eQueryResult.mlstFreeSpaceVolumes.Count; i++)
                            {
                                hdrVolumeFreeSpace.Visible = true;

                                // Free-space graphs take their width from pgVolumes but their
                                // other appearance settings from pgPartitions.
                                swPieGraph tVolume = new swPieGraph();
                                tVolume.Width = pgVolumes.Width;
                                tVolume.SectionColors = mlstPieGraphColors;
                                tVolume.BackColor = System.Drawing.Color.Transparent;
                                tVolume.CenterPointWidth = pgPartitions.CenterPointWidth;
                                tVolume.ForeColor = pgPartitions.ForeColor;
                                tVolume.LineColor = pgPartitions.LineColor;
                                tVolume.LineWidth = pgPartitions.LineWidth;
                                tVolume.Precision = pgPartitions.Precision;
                                tVolume.ShowLabelValues = pgPartitions.ShowLabelValues;
                                tVolume.Size = pgPartitions.Size;
                                tVolume.TitleFont = pgPartitions.TitleFont;
                                tVolume.ToolTipUnits = pgPartitions.ToolTipUnits;
                                tVolume.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));

                                // Columns step by pgVolumes.Width times the count already in
                                // mlstVolumeFreeSpaceGraphs. Y sits a fixed 21 px below the
                                // header's top rather than using the header's height.
                                tVolume.Location = new System.Drawing.Point(pgVolumes.Location.X + (pgVolumes.Width * mlstVolumeFreeSpaceGraphs.Count), (hdrVolumeFreeSpace.Location.Y + 21));
                                tVolume.GraphTitle = eQueryResult.mlstFreeSpaceVolumes[i].mName;
                                // Each volume graph has exactly two slices, free space first and
                                // used space second, taken from that volume's values.
                                tVolume.AddGraphPoint(new PieGraphPair("Free Space", eQueryResult.mlstFreeSpaceVolumes[i].mFreeValue));
                                tVolume.AddGraphPoint(new PieGraphPair("Used Space", eQueryResult.mlstFreeSpaceVolumes[i].mUsedValue));
                                mlstVolumeFreeSpaceGraphs.Add(tVolume);
                                plGeneral.Controls.Add(tVolume);
                            }

                            //---Updates the SMART Attributes Hardware Assembly
                            try
                            {
                                if (eQueryResult.mSmartAttributes != null)
                                {
                                    //Set Unavailalbe lbl to hidden
                                    lblSmartDisabled.Visible = false;
                                    // With attribute data present, the grid and capabilities panel
                                    // are shown and all six disabled/unavailable labels are
                                    // hidden. The null branch and the SmartUnavailable catch below
                                    // do the reverse.
                                    lblSmartUnavailable.Visible = false;
                                    lblSmartUnavailableDescription.Visible = false;
                                    lblSmartCapDisabled.Visible = false;
                                    lblSmartCapUnavailable.Visible = false;
                                    lblSmartCapUnavailableDescription.Visible = false;
                                    grdSMART.Visible = true;
                                    plSmartCapabilities.Visible = true;


                                    //we copy to a local list of the raw values so that we can manipulate the data, convert it, then parse.
                                    //This is only local data, the mSmartAttributes object is not touched, we just have a reference to it for
                                    // parsing out all the individual pieces of data, then disposing of the local copy.
                                    List<SmartAttributes> tlstSmartAttributes = null;

                                    // The assignment shares the same list object as
                                    // mSmartAttributes.mAttributes; no copy is made. The loop
                                    // below only reads it.
                                    tlstSmartAttributes = eQueryResult.mSmartAttributes.mAttributes;

                                    List<string[]> tlstGridValues = new List<string[]>();

                                    bool tFoundPowerOnHours = false;

                                    // One grid row is built per attribute, in list order. The loop
                                    // also looks for attribute 9 so its raw value can be added to
                                    // the summary text box.
                                    for (int i = 0; i < tlstSmartAttributes.Count; i++)//need to add power on hours to device larger panel for quick reading
                                    {
                                        //Filter out and convert
                                        if (eQueryResult.mSmartAttributes.mAttributes[i].mAttribute == 9)//Power On Hours
                                        {
                                            // The raw value is formatted with "n0", so 12345 hours
                                            // shows with a group separator as "12,345" in cultures
                                            // that use commas.
                                            txtHardDriveInfo.Text = txtHardDriveInfo.Text + Environment.NewLine + "Lifetime Power On Hours: " + eQueryResult.mSmartAttributes.mAttributes[i].mRawValue.ToString("n0");
                                            tFoundPowerOnHours = true;
                                        }

                                        // Row layout: 0 name, 1 current value, 2 worst, 3 raw, 4
                                        // threshold or "NA", 5 status text, 6 flags in hex, 7
                                        // Yes/No from flag bit 0x02, 8 attribute number. The array
                                        // is filled out of order, but Rows.Add places each cell by
                                        // its index.
                                        string[] tArr = new string[9];
                                        tArr[0] = swSmartDrive.getAttributeName(tlstSmartAttributes[i].mAttribute, eQueryResult.mDevice.Manufacturer, true);
                                        tArr[8] = tlstSmartAttributes[i].mAttribute.ToString();
                                        tArr[1] = tlstSmartAttributes[i].mValue.ToString();
                                        tArr[2] = tlstSmartAttributes[i].mWorstValue.ToString();
                                        if (tlstSmartAttributes[i].mAttribute == 242 || tlstSmartAttributes[i].mAttribute == 241)
                                        {
                                            // Attributes 241 and 242 show mLargeRawValue; all
                                            // others show mRawValue.
                                            tArr[3] = tlstSmartAttributes[i].mLargeRawValue.ToString();
                                        }
                                        else
                                        {
                                            tArr[3] = tlstSmartAttributes[i].mRawValue.ToString();
                                        }


                                        //added threshold null check on byte[] instead of getting rid of it
                                        if (eQueryResult.mSmartThreshold != null)//nvme does not have threshold
                                        {
                                            tArr[4] = eQueryResult.mSmartThreshold.getThreshold(tlstSmartAttributes[i].mAttribute).ToString();
                                        }
                                        else
                                        {
                                            // With no threshold data, the threshold cell reads
                                            // "NA", and the two threshold-based status rules below
                                            // are skipped for every attribute.
                                            tArr[4] = "NA";
                                        }

                                        //--------STATUS INFO------------------------
                                        if (((uint)(tlstSmartAttributes[i].mStatusFlagsRaw & 0x01) > 0) && eQueryResult.mSmartThreshold != null && tlstSmartAttributes[i].mValue <= eQueryResult.mSmartThreshold.getThreshold(tlstSmartAttributes[i].mAttribute))
                                        {
                                            tArr[5] = "Not OK";
                                        }
                                        else if ((tlstSmartAttributes[i].mStatusFlagsRaw & 0x01) == 0 && eQueryResult.mSmartThreshold != null && tlstSmartAttributes[i].mValue <= eQueryResult.mSmartThreshold.getThreshold(tlstSmartAttributes[i].mAttribute))
                                        {
                                            tArr[5] = "Age Warning";
                                        }
                                        else if (tlstSmartAttributes[i].mAttribute == 5 && tlstSmartAttributes[i].mRawValue != 0)//reallocated
                                        {
                                            // Attributes 5, 196, 198, 197 and 200 each give
                                            // "Program Warning" whenever their full raw value is
                                            // non-zero and no threshold rule matched.
                                            tArr[5] = "Program Warning";
                                        }
                                        else if (tlstSmartAttributes[i].mAttribute == 196 && tlstSmartAttributes[i].mRawValue != 0)//reallocated
                                        {
                                            tArr[5] = "Program Warning";
                                        }
                                        else if (tlstSmartAttributes[i].mAttribute == 198 && tlstSmartAttributes[i].mRawValue != 0)
                                        {
                                            tArr[5] = "Program Warning";
                                        }
                                        else if ((tlstSmartAttributes[i].mAttribute == 194 || tlstSmartAttributes[i].mAttribute == 231) && (swConfig.getMonitorTemperature() && (swConfig.getMaxTemperature() <= tlstSmartAttributes[i].mRawFirstByte)))
                                        {
                                            tArr[5] = "Program Warning";
                                        }
                                        else if (tlstSmartAttributes[i].mAttribute == 197 && tlstSmartAttributes[i].mRawValue != 0)//uncorrectable
                                        {
                                            tArr[5] = "Program Warning";
                                        }
                                        else if (tlstSmartAttributes[i].mAttribute == 200 && tlstSmartAttributes[i].mRawValue != 0)
                                        {
                                            tArr[5] = "Program Warning";
                                        }
                                        else if (eQueryResult.mDevice.LastCustomAttributeWarningContains(tlstSmartAttributes[i].mAttribute) == true)
                                        {
                                            tArr[5] = "Custom Warning";
                                        }
                                        else
                                        {
                                            tArr[5] = "OK";
                                        }
                                        // The flags are shown as "0x" plus at least four
                                        // upper-case hex digits, so a raw value of 51 shows as
                                        // "0x0033".
                                        tArr[6] = "0x" + tlstSmartAttributes[i].mStatusFlagsRaw.ToString("X4").Replace("-", "");

                                        if ((uint)(tlstSmartAttributes[i].mStatusFlagsRaw & 0x02) > 0)
                                        {
                                            tArr[7] = "Yes";
                                        }
                                        else
                                        {
                                            tArr[7] = "No";
                                        }

                                        // Row arrays are collected first and added to the grid in
                                        // one pass after the extended attributes, so the grid is
                                        // cleared only once all rows are ready.
                                        tlstGridValues.Add(tArr);
                                    }

                                    // When attribute 9 is absent, a "-" line is added so the
                                    // summary text always has a power-on-hours entry.
                                    if(tFoundPowerOnHours == false)
                                        txtHardDriveInfo.Text = txtHardDriveInfo.Text + Environment.NewLine + "Lifetime Power On Hours: -";

                                    // Extended attributes are appended after the standard ones.
                                    // Every row from getArray must have at least six cells,
                                    // because the colour test below reads index 5 of every row.
                                    List<SmartAttributeExtendedPair> tlstExtendedAttributes = swSmartDrive.getExtendedAttributeNames(eQueryResult.mSmartAttributes.mExtendedAttributes);
                                    for (int i = 0; i < tlstExtendedAttributes.Count; i++)
                                    {
                                        tlstGridValues.Add(tlstExtendedAttributes[i].getArray());
                                    }

                                    // Clearing the rows resets the grid's scroll position, which
                                    // is why the saved first row and column are put back after the
                                    // refill.
                                    grdSMART.Rows.Clear();

                                    //populate column 1st
                                    for (int i = 0; i < tlstGridValues.Count; i++)
                                    {
                                        // Each row's colour is set right after the row is added,
                                        // by indexing the last row. "Not OK" gives red, any status
                                        // containing "Warning" (case-insensitive) gives dark
                                        // orange, and everything else, "OK" included, gives black.
                                        grdSMART.Rows.Add(tlstGridValues[i]);

                                        //It appears that the Format event occurs BEFORE the background color event.
                                        //So this must be called after any assignment to the cell's value
                                        //----------------------CELL COLORS-------------
                                        if (tlstGridValues[i][5].IndexOf("Not OK", StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            grdSMART.Rows[grdSMART.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                                        }
                                        else if (tlstGridValues[i][5].IndexOf("Warning", StringComparison.OrdinalIgnoreCase) != -1)/*Age Warning, Program Warning, Custom Warning*/
                                        {
                                            grdSMART.Rows[grdSMART.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.DarkOrange;
                                        }
                                        else
                                        {
                                            grdSMART.Rows[grdSMART.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                        }
                                    }
                                    //Handle scrolling
                                    try
                                    {
                                        //Set index offset
                                        if (mSmartDataFirstRow >= 0 && mSmartDataFirstRow < grdSMART.Rows.Count)
                                        {
                                            // The saved first row and column are reapplied only
                                            // when they fall inside the new grid. A grid that now
                                            // has fewer rows keeps its default top position, and
                                            // the empty catch ignores any exception from the
                                            // assignment.
                                            grdSMART.FirstDisplayedScrollingRowIndex = mSmartDataFirstRow;
                                        }

                                        //Set if scrolling right
                                        if (mSmartDataFirstColumn >= 0 && mSmartDataFirstColumn < grdSMART.Columns.Count)
                                        {
                                            grdSMART.FirstDisplayedScrollingColumnIndex = mSmartDataFirstColumn;
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                    //-----------------

                                    grdSMART.Invalidate();


                                    //----PERFORM SELF TEST----
                                    if(eQueryResult.mDevice.PNPDeviceID.Equals(mSelfTestPNPID))
                                    {
                                        hddSmartCapabilities_Changed(this, eQueryResult.mSmartAttributes, eQueryResult.mDevice.PNPDeviceID);

                                    }                                            
                                    else
                                    {
                                        hddSmartCapabilities_Changed(this, eQueryResult.mSmartAttributes, eQueryResult.mDevice.PNPDeviceID);
                                    }
                                    //-------------------------
                                }
                                else
                                {
                                    // Without attribute data, the grid and capabilities panel are
                                    // hidden, the unavailable labels are shown, and a "-"
                                    // power-on-hours line is added to the summary text.
                                    lblSmartDisabled.Visible = false;
                                    lblSmartUnavailable.Visible = true;
                                    lblSmartUnavailableDescription.Visible = true;
                                    lblSmartCapDisabled.Visible = false;
                                    lblSmartCapUnavailable.Visible = true;
                                    lblSmartCapUnavailableDescription.Visible = true;
                                    grdSMART.Visible = false;
                                    plSmartCapabilities.Visible = false;

                                    txtHardDriveInfo.Text = txtHardDriveInfo.Text + Environment.NewLine + "Lifetime Power On Hours: -";
                                }
                            }
                            catch (SmartUnavailable)
                            {
                                // SmartUnavailable thrown anywhere in this block leads to the same
                                // hidden grid and unavailable labels as the null branch, but no
                                // "-" power-on-hours line is added.
                                lblSmartDisabled.Visible = false;
                                lblSmartUnavailable.Visible = true;
                                lblSmartUnavailableDescription.Visible = true;
                                lblSmartCapDisabled.Visible = false;
                                lblSmartCapUnavailable.Visible = true;
                                lblSmartCapUnavailableDescription.Visible = true;
                                grdSMART.Visible = false;
                                plSmartCapabilities.Visible = false;
                            }
                            catch (swCustomException cEx)
                            {
                                // A swCustomException is shown as it is, while any other exception
                                // is wrapped with a message and this method's name. ShowDialog is
                                // modal and runs while mLock is still held, so other code waiting
                                // on mLock waits until the dialog is closed.
                                frmCustomException tEx = new frmCustomException(cEx, "SMART Query Failed");
                                tEx.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to query the HDD via SMART.", "queryDevice_EventHandler", ex), "SMART Query Failed");
                                tEx.ShowDialog();
                            }



                            //-----Device Identity-----

                            try
                            {
                                // When identity data exists, both the tree and the grid are
                                // filled. The configuration then decides which one is shown.
                                if (eQueryResult.mDeviceIdentity != null)
                                {
                                    try
                                    {
                                        List<TreeNode> tlstTree = eQueryResult.mDeviceIdentity.GetAsFilteredTree();
                                        // The tree is emptied and refilled from GetAsFilteredTree
                                        // on every refresh. ExpandAll runs before the scroll
                                        // positions are set, so the full expanded height is there
                                        // for the saved vertical position.
                                        tvDeviceIdentity.Nodes.Clear();
                                        for (int i = 0; i < tlstTree.Count; i++)
                                        {
                                            tvDeviceIdentity.Nodes.Add(tlstTree[i]);
                                        }
                                        tvDeviceIdentity.ExpandAll();

                                        //ned to scroll down manually
                                        tvDeviceIdentity.BeginUpdate();
                                        try
                                        {
                                            // SetScrollPos applies mDeviceScrollVertical and
                                            // mDeviceScrollHorizontal to the vertical and
                                            // horizontal scroll bars. Its return value is ignored.
                                            SetScrollPos(tvDeviceIdentity.Handle, SB_VERT, mDeviceScrollVertical, 0);
                                            SetScrollPos(tvDeviceIdentity.Handle, SB_HORZ, mDeviceScrollHorizontal, 1);
                                        }
                                        catch (Exception ex) { }
                                        // EndUpdate is placed after the try, so tree redrawing
                                        // resumes even if setting a scroll position throws.
                                        tvDeviceIdentity.EndUpdate();
                                        tvDeviceIdentity.Invalidate();
                                    }
                                    catch (swCustomException cEx)
                                    {
                                        frmCustomException tEx = new frmCustomException(cEx, "Update Tree Failed");
                                        tEx.ShowDialog();
                                    }
                                    catch (Exception ex)
                                    {
                                        frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the Device Identity Tree.", "queryDevice_EventHandler", ex), "Update Tree Failed");
                                        tEx.ShowDialog();
                                    }

                                    try
                                    {
                                        // Grid rows come from GetAsRows. Each row is forced to
                                        // black text, since rows in this grid carry no status
                                        // colouring.
                                        List<string[]> tlstGridValues = eQueryResult.mDeviceIdentity.GetAsRows();
                                        grdDeviceIdentity.Rows.Clear();
                                        for (int i = 0; i < tlstGridValues.Count; i++)
                                        {
                                            grdDeviceIdentity.Rows.Add(tlstGridValues[i]);
                                            grdDeviceIdentity.Rows[grdDeviceIdentity.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                        }

                                        //Handle scrolling
                                        try
                                        {
                                            //Set index offset
                                            if (mDeviceGridFirstRow >= 0 && mDeviceGridFirstRow < grdDeviceIdentity.Rows.Count)
                                            {
                                                // Same bounds-checked restore as the SMART grid,
                                                // using this grid's own saved first row and column.
                                                grdDeviceIdentity.FirstDisplayedScrollingRowIndex = mDeviceGridFirstRow;
                                            }

                                            //Set if scrolling right
                                            if (mDeviceGridFirstColumn >= 0 && mDeviceGridFirstColumn < grdDeviceIdentity.Columns.Count)
                                            {
                                                grdDeviceIdentity.FirstDisplayedScrollingColumnIndex = mDeviceGridFirstColumn;
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                        }

                                        grdDeviceIdentity.Invalidate();
                                    }
                                    catch (swCustomException cEx)
                                    {
                                        frmCustomException tEx = new frmCustomException(cEx, "Update Grid Failed");
                                        tEx.ShowDialog();
                                    }
                                    catch (Exception ex)
                                    {
                                        frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the Device Identity grid.", "queryDevice_EventHandler", ex), "Update Grid Failed");
                                        tEx.ShowDialog();
                                    }

                                    // The unavailable labels are hidden whenever identity data
                                    // exists, even if filling the tree or grid raised a dialog
                                    // above.
                                    lblDeviceIdentityUnavailable.Visible = false;
                                    lblDeviceUnavailableDescription.Visible = false;
                                    // getFilterDeviceIdentity picks the view: when set, the tree
                                    // is shown with the copy button; otherwise the grid is shown
                                    // and the copy button is hidden.
                                    if (swConfig.getFilterDeviceIdentity())
                                    {
                                        grdDeviceIdentity.Visible = false;
                                        tvDeviceIdentity.Visible = true;
                                        btnCopyDeviceIdentity.Visible = true;
                                    }
                                    else
                                    {
                                        grdDeviceIdentity.Visible = true;
                                        tvDeviceIdentity.Visible = false;
                                        btnCopyDeviceIdentity.Visible = false;
                                    }
                                }
                                else
                                {
                                    // With no identity data, both views and the copy button are
                                    // hidden and the unavailable labels are shown. A
                                    // SmartUnavailable exception from this section gives the same
                                    // result.
                                    lblDeviceIdentityUnavailable.Visible = true;
                                    lblDeviceUnavailableDescription.Visible = true;
                                    grdDeviceIdentity.Visible = false;
                                    tvDeviceIdentity.Visible = false;
                                    btnCopyDeviceIdentity.Visible = false;
                                }
                            }
                            catch (SmartUnavailable)
                            {
                                lblDeviceIdentityUnavailable.Visible = true;
                                lblDeviceUnavailableDescription.Visible = true;
                                grdDeviceIdentity.Visible = false;
                                tvDeviceIdentity.Visible = false;
                                btnCopyDeviceIdentity.Visible = false;
                            }
                            catch (swCustomException cEx)
                            {
                                frmCustomException tEx = new frmCustomException(cEx, "Device Identity Query Failed");
                                tEx.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to query the HDD for it's Device Identity.", "queryDevice_EventHandler", ex), "Device Identity Failed");
                                tEx.ShowDialog();
                            }



                            //---Updates the SMART Error Log Asssembly---
                            cmbErrorLogs.Items.Clear();
                            // cmbErrorLogs was emptied just above. It is refilled in a fixed
                            // order, SMART log first and Phy log second, so each log's position in
                            // the combo box depends on which logs this drive has.
                            try
                            {
                                //--------Determine SMART Error Logs------------
                                //we need to use mErrorLogInformation array for reliability
                                if (eQueryResult.mSmartErrorLog != null)
                                {
                                    // The total error count line is appended to the summary text
                                    // box before the grid rows are built.
                                    txtHardDriveInfo.Text = txtHardDriveInfo.Text + Environment.NewLine + "Total Device Error Count: " + eQueryResult.mSmartErrorLog.mDeviceErrorCount;


                                    //---First Populate List from array backwards---
                                    int tArrayIndex = eQueryResult.mSmartErrorLog.mLatestErrorLogIndex - 1;
                                    if (tArrayIndex < 0) tArrayIndex = 4;
                                    if (eQueryResult.mSmartErrorLog.mLastFiveErrors.Length <= tArrayIndex)
                                    {
                                        tArrayIndex = eQueryResult.mSmartErrorLog.mLastFiveErrors.Length - 1;
                                    }

                                    List<string[]> tlstGridValues = new List<string[]>();
                                    // At most five slots are visited, and never more than
                                    // mDeviceErrorCount. For example, mLatestErrorLogIndex 2 with
                                    // a count of 7 visits slots 1, 0, 4, 3, 2 and numbers them 7,
                                    // 6, 5, 4, 3. With a count of 2, only slots 1 and 0 are
                                    // visited, numbered 2 and 1.
                                    for (int i = 0; i < eQueryResult.mSmartErrorLog.mDeviceErrorCount && i < 5; i++)
                                    {
                                        // A slot whose error field is 0 is skipped as empty. The
                                        // slot index and the row number still advance, so a
                                        // skipped slot leaves a gap in the numbering.
                                        if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mErrorField != 0)
                                        {
                                            //we start in reverse so first index entry equals the highest error number
                                            string[] tRow = new string[18];
                                            //Device Error Count
                                            tRow[0] = (eQueryResult.mSmartErrorLog.mDeviceErrorCount - i).ToString();
                                            //Lifetime Timestamp
                                            tRow[1] = eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLifeTimeStamp.ToString("n0") + " hr(s)";
                                            //Device State(decimal/hex)
                                            string tDeviceState = eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState.ToString("X2");
                                            // The state name is chosen from the exact byte or,
                                            // failing that, its low hex digit, tested in order.
                                            // For example, 0x13 ends in 3 and gives "Active/Idle
                                            // (0x13)". 0x25 ends in 5 and gives "Reserved". 0x0B
                                            // and 0x1B match nothing and give "Vendor Specific".
                                            // 0x10 ends in 0 and gives "Unknown".
                                            if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState == 0x00 || tDeviceState[tDeviceState.Length - 1] == '0')//from 0x00 to 0x[00-0F]
                                            {
                                                tRow[2] = "Unknown";
                                            }
                                            else if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState == 0x01 || tDeviceState[tDeviceState.Length - 1] == '1')//from 0x01 to 0x[01-0F]
                                            {
                                                tRow[2] = "Sleep";
                                            }
                                            else if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState == 0x02 || tDeviceState[tDeviceState.Length - 1] == '2')//from 0x02 to 0x[02-0F]
                                            {
                                                tRow[2] = "Standby";
                                            }
                                            else if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState == 0x03 || tDeviceState[tDeviceState.Length - 1] == '3')//from 0x03 to 0x[03 - 0F]
                                            {
                                                tRow[2] = "Active/Idle";
                                            }
                                            else if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState == 0x04 || tDeviceState[tDeviceState.Length - 1] == '4')//from 0x04 to 0x[04 - 0F]
                                            {
                                                tRow[2] = "Executing S.M.A.R.T Offline or Self Test";
                                            }
                                            else if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState <= 0x0A || tDeviceState[tDeviceState.Length - 1] == '5' || tDeviceState[tDeviceState.Length - 1] == '6' || tDeviceState[tDeviceState.Length - 1] == '7' || tDeviceState[tDeviceState.Length - 1] == '8' || tDeviceState[tDeviceState.Length - 1] == '9' || tDeviceState[tDeviceState.Length - 1] == 'A')//from 0x05 to 0x[05 - 0F]
                                            {
                                                tRow[2] = "Reserved";
                                            }
                                            else
                                            {
                                                tRow[2] = "Vendor Specific";
                                            }
                                            // Whatever name was chosen, the raw state byte is
                                            // appended in two-digit hex so the original value
                                            // stays visible.
                                            tRow[2] = tRow[2] + " (0x" + eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mState.ToString("X2") + ")";

                                            //Error Occurred During Command
                                            if (eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorCommands.Length == 5)
                                            {
                                                // The command name is taken from the fifth entry of
                                                // mErrorCommands, and only when exactly five entries
                                                // exist; otherwise the cell shows "-". The name is
                                                // followed by the command byte in hex.
                                                tRow[3] = swDeviceErrors.GetCommandName(eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorCommands[4].mContent) + " (0x" + eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorCommands[4].mContent.ToString("X2") + ")";
                                            }
                                            else
                                            {
                                                tRow[3] = "-";
                                            }


                                            //Meaning of Error
                                            tRow[4] = swDeviceErrors.GetMeaning(eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex]);
                                            //Seperator
                                            tRow[5] = ">>";
                                            //Error Register Name
                                            tRow[6] = swDeviceErrors.GetErrorRegister(eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex]);
                                            //Status Register Name (status and content)
                                            tRow[7] = swDeviceErrors.GetStatusRegister(eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex]);

                                            //Device Register Fields
                                            tRow[8] = swDeviceErrors.GetDeviceRegister(eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorCommands[4].mContent, eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mDeviceField);

                                            //Error Register Fields
                                            tRow[9] = eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mCountField + " (0x" + eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mCountField.ToString("X2") + ")";
                                            // The count and LBA fields are shown as decimal
                                            // followed by hex, so 200 appears as "200 (0xC8)".
                                            // "X2" pads to two digits but prints more for larger
                                            // values.
                                            tRow[10] = eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLBAFieldOne + " (0x" + eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLBAFieldOne.ToString("X2") + ")";
                                            tRow[11] = eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLBAFieldTwo + " (0x" + eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLBAFieldTwo.ToString("X2") + ")";
                                            tRow[12] = eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLBAFieldThree + " (0x" + eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mLBAFieldThree.ToString("X2") + ")";
                                            tRow[13] = tArrayIndex.ToString();//for file names when you wish to save, get stuff from class

                                            // Cells 14 to 16 are filled only when GetExtendedError
                                            // returns exactly three strings. Otherwise those cells
                                            // stay null and show empty in the grid.
                                            string[] tExtErrInfo = swDeviceErrors.GetExtendedError(eQueryResult.mSmartErrorLog.mLastFiveErrors[tArrayIndex].mErrorDescription.mExtendedInformation);
                                            if (tExtErrInfo.Length == 3)
                                            {
                                                tRow[14] = tExtErrInfo[0].ToString();
                                                tRow[15] = tExtErrInfo[1].ToString();
                                                tRow[16] = tExtErrInfo[2].ToString();
                                            }

                                            // ">>" at index 5 and "<<" at index 17 enclose columns
                                            // 6 to 16. The summary row added after the loop uses
                                            // the same markers in the same positions.
                                            tRow[17] = "<<";
                                            tlstGridValues.Add(tRow);
                                        }

                                        // Steps back to the previous slot, wrapping from slot 0 to
                                        // slot 4, whether or not the current slot produced a row.
                                        tArrayIndex--;
                                        if (tArrayIndex < 0) tArrayIndex = 4;
                                    }

                                    //---rough info of error log files too (including status code)---
                                    tlstGridValues.Add(new string[] { "Total Device Error Count: " + eQueryResult.mSmartErrorLog.mDeviceErrorCount + "\r\nError Log Version: " + eQueryResult.mSmartErrorLog.mErrorLogVersion + "            ", "-", "-", "-", "-", ">>", "-", "-", "-", "-", "-", "-", "-", "-", "-", "-", "-", "<<" });


                                    //----------------------
                                    try
                                    {
                                        // mLock is already held by this thread from the top of the
                                        // method, so this re-entry does not block.
                                        lock (mLock)
                                        {
                                            //Populate the dataGridView table
                                            grdErrorLog.Rows.Clear();
                                            for (int i = 0; i < tlstGridValues.Count; i++)
                                            {
                                                grdErrorLog.Rows.Add(tlstGridValues[i]);

                                            }

                                            //Handle scrolling
                                            try
                                            {
                                                //Set index offset
                                                if (mSmartErrorFirstRow > 0 && mSmartErrorFirstRow < grdErrorLog.Rows.Count)
                                                {
                                                    // A saved row or column of 0 is not reapplied (> 0,
                                                    // not >= 0). A freshly cleared grid already starts
                                                    // at row 0, so the result is the same.
                                                    grdErrorLog.FirstDisplayedScrollingRowIndex = mSmartErrorFirstRow;
                                                }

                                                //Set if scrolling right
                                                if (mSmartErrorFirstColumn > 0 && mSmartErrorFirstColumn < grdErrorLog.Columns.Count)
                                                {
                                                    grdErrorLog.FirstDisplayedScrollingColumnIndex = mSmartErrorFirstColumn;
                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                            grdErrorLog.Invalidate();
                                        }
                                    }
                                    catch (swCustomException cEx)
                                    {
                                        frmCustomException tEx = new frmCustomException(cEx, "Update Grid Failed");
                                        tEx.ShowDialog();
                                    }
                                    catch (Exception ex)
                                    {
                                        frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the SMART grid.", "queryDevice_EventHandler", ex), "Update Grid Failed");
                                        tEx.ShowDialog();
                                    }

                                    // mSuppressSelectedLogChange is set to true before each log is
                                    // added to cmbErrorLogs. It is set back to false only in the
                                    // branch below that falls back to index 0.
                                    mSuppressSelectedLogChange = true;
                                    cmbErrorLogs.Items.Add(LOG_SMART);
                                }
                                else
                                {
                                    // Without a SMART error log, the grid is hidden and a "-"
                                    // count line keeps the summary text's layout the same.
                                    grdErrorLog.Visible = false;
                                    txtHardDriveInfo.Text = txtHardDriveInfo.Text + Environment.NewLine + "Total Device Error Count: " + "-";
                                }


                            }
                            catch (SmartUnavailable)
                            {
                                grdErrorLog.Visible = false;
                            }
                            catch (swCustomException cEx)
                            {
                                frmCustomException tEx = new frmCustomException(cEx, "Error Log Query Failed");
                                tEx.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to query the HDD for it's SMART Error Log.", "queryDevice_EventHandler", ex), "Error Log Query Failed");
                                tEx.ShowDialog();
                            }
                            //----------------------------------


                            //---Updates the Phy Log Assembly---
                            try
                            {
                                // The Phy log grid is cleared even when this drive has no Phy log,
                                // so an earlier drive's counters are never left behind.
                                grdPhyLog.Rows.Clear();

                                if (eQueryResult.mPhyLog != null)
                                {
                                    for (int i = 0; i < eQueryResult.mPhyLog.mCounters.Count; i++)
                                    {
                                        // Vendor-specific counters show their identifier in hex
                                        // after the name, for example "name (0xC1)". Standard
                                        // counters show the name alone. The counter value goes in
                                        // the second column.
                                        if (eQueryResult.mPhyLog.mCounters[i].mVendorSpecific == true)
                                        {
                                            //Name of Entry
                                            grdPhyLog.Rows.Add(new string[] { PhyLog.getCounterName(eQueryResult.mPhyLog.mCounters[i].mIdentifier) + " (0x" + eQueryResult.mPhyLog.mCounters[i].mIdentifier.ToString("X2") + ")", eQueryResult.mPhyLog.mCounters[i].mValue.ToString() });
                                        }
                                        else
                                        {
                                            //Name of Entry
                                            grdPhyLog.Rows.Add(new string[] { PhyLog.getCounterName(eQueryResult.mPhyLog.mCounters[i].mIdentifier), eQueryResult.mPhyLog.mCounters[i].mValue.ToString() });
                                        }
                                        grdPhyLog.Rows[grdPhyLog.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Black;
                                    }

                                    //Handle scrolling
                                    try
                                    {
                                        // Same re-entrant use of mLock as in the error log
                                        // section.
                                        lock (mLock)
                                        {
                                            try
                                            {
                                                //Set index offset
                                                if (mPhyLogFirstRow > 0 && mPhyLogFirstRow < grdPhyLog.Rows.Count)
                                                {
                                                    // Same rule as the error log grid: saved positions
                                                    // of 0 are not reapplied, and out-of-range positions
                                                    // are ignored.
                                                    grdPhyLog.FirstDisplayedScrollingRowIndex = mPhyLogFirstRow;
                                                }

                                                //Set if scrolling right
                                                if (mPhyLogColumn > 0 && mPhyLogColumn < grdPhyLog.Columns.Count)
                                                {
                                                    grdPhyLog.FirstDisplayedScrollingColumnIndex = mPhyLogColumn;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                            grdPhyLog.Invalidate();
                                        }
                                    }
                                    catch (swCustomException cEx)
                                    {
                                        frmCustomException tEx = new frmCustomException(cEx, "Update Grid Failed");
                                        tEx.ShowDialog();
                                    }
                                    catch (Exception ex)
                                    {
                                        frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the SMART grid.", "queryDevice_EventHandler", ex), "Update Grid Failed");
                                        tEx.ShowDialog();
                                    }

                                    // The Phy log entry always comes after the SMART log entry, so
                                    // it is item 0 when the SMART log is absent and item 1 when it
                                    // is present.
                                    mSuppressSelectedLogChange = true;
                                    cmbErrorLogs.Items.Add(LOG_PHY);
                                }
                                else
                                    grdPhyLog.Visible = false;
                            }
                            catch (SmartUnavailable)
                            {
                                grdPhyLog.Visible = false;
                            }
                            catch (swCustomException cEx)
                            {
                                frmCustomException tEx = new frmCustomException(cEx, "Phy Log Query Failed");
                                tEx.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                frmCustomException tEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to query the HDD for it's SATA Phy Log.", "queryDevice_EventHandler", ex), "Phy Log Query Failed");
                                tEx.ShowDialog();
                            }
                            //--------------------------



                            //--display previously selected log as the last chion recorded--//
                            if (mPreviousSelectedLogIndex < cmbErrorLogs.Items.Count && mPreviousSelectedLogIndex >= 0)
                            {
                                // mPreviousSelectedLogIndex is kept across refreshes and
                                // reselected by position when it is still in range. Setting
                                // SelectedIndex can raise the combo's SelectedIndexChanged event,
                                // and this branch leaves mSuppressSelectedLogChange as it was set
                                // above.
                                cmbErrorLogs.SelectedIndex = mPreviousSelectedLogIndex;

                                cmbErrorLogs.Visible = true;
                                lblSmartDisabledTwo.Visible = false;
                                lblSmartUnavailableTwo.Visible = false;
                                lblSmartUnavailableTwoDescription.Visible = false;
                            }
                            else
                            {
                                // An out-of-range saved index is reset to -1. If any logs exist,
                                // the first one is selected after mSuppressSelectedLogChange has
                                // been cleared; if there are none, the combo is hidden and the
                                // unavailable labels are shown.
                                mPreviousSelectedLogIndex = -1;//reset

                                if (cmbErrorLogs.Items.Count > 0)
                                {
                                    mSuppressSelectedLogChange = false;
                                    cmbErrorLogs.SelectedIndex = 0;

                                    cmbErrorLogs.Visible = true;
                                    lblSmartDisabledTwo.Visible = false;
                                    lblSmartUnavailableTwo.Visible = false;
                                    lblSmartUnavailableTwoDescription.Visible = false;
                                    
                                }
                                else//no logs
                                {
                                    cmbErrorLogs.Visible = false;
                                    lblSmartDisabledTwo.Visible = false;
                                    lblSmartUnavailableTwo.Visible = true;
                                    lblSmartUnavailableTwoDescription.Visible = true;
                                }
                            }
                            //--------
                            
                            //------------------------------------------------------------------------------//
                            //-----------------------temperature update-------------------------------------//
                            //------------------------------------------------------------------------------//
                            //---Update Temperature graph
                            if (eQueryResult.mDevice.LastTempature != -1)
                            {
                                //---updates the MinuteGraph Information
                                lgTemperature.StartXScaleAtFirstEntry = swMonitorTemperature.GetStartedCuttingOffValues();
                                // The temperature history comes from swMonitorTemperature and is
                                // keyed by the drive's SerialNumber. The disk usage graphs below
                                // are keyed by DriveLetter instead.
                                lgTemperature.SetGraphPoints(swMonitorTemperature.GetTemperaturePoints(eQueryResult.mDevice.SerialNumber));

                                lgTemperature.Visible = true;
                                btnCopyTemperature.Visible = true;
                                btnClearTemperature.Visible = true;
                                lblTemperatureUnavailable.Visible = false;
                                lblTemperatureUnavailableDescription.Visible = false;
                            }
                            else
                            {
                                // Without a reading (-1), the temperature graph and its copy and
                                // clear buttons are hidden and the unavailable labels are shown,
                                // even if history exists for this serial number.
                                lgTemperature.Visible = false;
                                btnCopyTemperature.Visible = false;
                                btnClearTemperature.Visible = false;
                                lblTemperatureUnavailable.Visible = true;
                                lblTemperatureUnavailableDescription.Visible = true;
                            }
                            //------------------------------------------------------------------------------//
                            //--------------------------------disk usage------------------------------------//
                            //------------------------------------------------------------------------------//
                            try
                            {
                                // The disk usage graphs are shown only when both the read and the
                                // write counter exist for the drive letter. If either one is
                                // missing, both graphs are hidden through diskUsageVisible(false).
                                if (swDiskMonitor.DriveReadCounterExists(eQueryResult.mDevice.DriveLetter) == true && swDiskMonitor.DriveWriteCounterExists(eQueryResult.mDevice.DriveLetter) == true)//if it does not, it is not currently active no point in doing anything with it.
                                {
                                    diskUsageVisible(true);

                                    //---updates the MinuteGraph Information
                                    lock (mIconLock)//for when switching from Activity viewer graph list menu to this.
                                    {
                                        //disk write points
                                        lgDiskWrite.StartXScaleAtFirstEntry = swDiskMonitor.GetStartedCuttingOffValues();
                                        // This runs under mIconLock while mLock is already held,
                                        // so on this path the two locks are taken in the order
                                        // mLock, then mIconLock. Each graph's MaxValueY is set
                                        // from the largest recorded point after its points are
                                        // loaded.
                                        lgDiskWrite.SetGraphPoints(swDiskMonitor.GetWritingPoints(eQueryResult.mDevice.DriveLetter));
                                        lgDiskWrite.MaxValueY = swDiskMonitor.GetMaxWritingPoint(eQueryResult.mDevice.DriveLetter);

                                        //disk reading points
                                        lgDiskRead.StartXScaleAtFirstEntry = swDiskMonitor.GetStartedCuttingOffValues();
                                        lgDiskRead.SetGraphPoints(swDiskMonitor.GetReadingPoints(eQueryResult.mDevice.DriveLetter));
                                        lgDiskRead.MaxValueY = swDiskMonitor.GetMaxReadingPoint(eQueryResult.mDevice.DriveLetter);
                                    }
                                }
                                else
                                {
                                    diskUsageVisible(false);
                                }                        
                            }
                            catch (Exception ex)
                            {
                                // A failure in the disk usage update shows a dialog but does not
                                // stop the title update below.
                                frmCustomException eEx = new frmCustomException(new swCustomException("The Program encountered an error while trying to update the disk usage graphs.", "queryDevice_EventHandler", ex), "Error Updating Disk Usage");
                                eEx.ShowDialog();
                            }


                            // The title is set again at the end with the same model number used at
                            // the start of the refresh.
                            grpCurrentDive_Update(this, eQueryResult.mDevice.ModelNumber);
                        }
                        else
                        {
                            // With no device, the detail view is hidden and the title shows "-".
                            // Nothing else in the window is updated on this path.
                            showNothingSelected(true);

                            grpCurrentDive_Update(this, "-");
                        }
                    }
                }
                catch (swCustomException cEx)
                {
                    // A swCustomException that escapes the section handlers is shown as it is,
                    // while any other exception is wrapped with a polling message. Either one
                    // skips every section after the point of failure.
                    frmCustomException tEx = new frmCustomException(cEx, "Disk Poll Error");
                    tEx.ShowDialog();
                }
                catch (Exception e)
                {
                    frmCustomException cEx = new frmCustomException(new swCustomException("Unable to Complete HDD Polling, the process was interupted by an error.", "queryDevice_EventHandler", e), "Disk Poll Error");
                    cEx.ShowDialog();
                }
                finally
                {
                    // Runs on the UI-thread pass only, after success or after an error dialog has
                    // closed, so mCurrentlyQueryingHDD stays true until the window has finished
                    // handling the result.
                    mCurrentlyQueryingHDD = false;
                }
            }
        }
    }
}
