using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Xml.Serialization;
namespace HDD_Monitor
{
    public partial class frmHDD: Form
    {
        /// <summary>
        /// Opens the commands list for the error-log row last right-clicked, reading the value that
        /// grdErrorLog_MouseClick put into ctxErrorCommand.Tag. Only a Tag whose exact type is
        /// string and that parses as an Int32 opens anything. For example, "4" opens
        /// frmErrorCommands with index 4 and the selected drive, while a null Tag, a boxed int or
        /// "abc" does nothing. The form is opened modeless, so this handler returns at once.
        /// </summary>
        private void mnuViewCommands_Click(object sender, EventArgs e)
        {
            int lIndex;
            frmErrorCommands lfrmErrorCommands;
            try {
                lock (mLock) {
                    if (ctxErrorCommand.Tag != null && ctxErrorCommand.Tag.GetType() == typeof(string)) {
                        lIndex = -1;
                        if (Int32.TryParse(ctxErrorCommand.Tag.ToString(), out lIndex)) {
                            lfrmErrorCommands = new frmErrorCommands(lIndex, mSelectedHDD);
                            lfrmErrorCommands.Show();
                        }
                    }
                }
            } catch (swCustomException e1) {
                // A swCustomException is shown as it is, in a modal frmCustomException with a
                // title. Any other exception is first wrapped with a user message and the method
                // name. Many handlers below repeat this two-level pattern.
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Failed Displaying Error Commands");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to display Commands Leading up to an Error.", "mnuViewCommands_Click", ex), "Failed Displaying Error Commands");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Resets both status-log tables for the selected drive, keyed by its serial number and
        /// PNPDeviceID, with the generic table first. Nothing happens when no drive is selected. If
        /// the first reset throws, the second is not attempted.
        /// </summary>
        private void tsResetAlert_Click(object sender, EventArgs e)
        {
            try {
                lock (mLock) {
                    if (mSelectedHDD != null) {
                        swStatusLogging.resetGenericTable(mSelectedHDD.SerialNumber, mSelectedHDD.PNPDeviceID);
                        swStatusLogging.resetTable(mSelectedHDD.SerialNumber, mSelectedHDD.PNPDeviceID);
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Reset Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt. Reinstalling the program will fix this issue.", "tsResetAlert_Click", ex), "Reset Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Opens the alert history modelessly for the drive selected in mSelectedHDD, and does
        /// nothing if none is selected.
        /// </summary>
        private void tsViewAlerts_Click(object sender, EventArgs e)
        {
            frmAlertHistory lfrmAlertHistory;
            try {
                lock (mLock) {
                    if (mSelectedHDD != null) {
                        lfrmAlertHistory = new frmAlertHistory(mSelectedHDD);
                        lfrmAlertHistory.Show();
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "View Alerts Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt. Reinstalling the program will fix this issue.", "tsViewAlerts_Click", ex), "View Alerts Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// A right-click on the SMART grid opens the txtSmartData menu only when at least one cell
        /// is selected. e.X and e.Y are relative to the grid, so PointToScreen converts them to the
        /// screen point that Show expects.
        /// </summary>
        private void grdSMART_MouseClick(object sender, MouseEventArgs e)
        {
            try {
                lock (mLock) {
                    if (e.Button == MouseButtons.Right && grdSMART.SelectedCells.Count != 0) {
                        txtSmartData.Show(grdSMART.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Context Menu Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the Context Menu.", "grdSMART_MouseClick", ex), "Context Menu Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Shows the error-command menu only for a right-click with exactly one selected row whose
        /// first cell is neither "-" nor contains "Error". Before the menu opens, the row's column
        /// 13 value is stored in ctxErrorCommand.Tag so that mnuViewCommands_Click can read it.
        /// Column 13 is the one that grdErrorLog_CellContentClick never makes visible.
        /// </summary>
        private void grdErrorLog_MouseClick(object sender, MouseEventArgs e)
        {
            try {
                lock (mLock) {
                    if (e.Button == MouseButtons.Right && grdErrorLog.SelectedRows.Count == 1) {
                        // Value.ToString() is called on the raw cell, so a null first cell throws
                        // NullReferenceException, which the general catch reports.
                        if (grdErrorLog.SelectedRows[0].Cells[0].Value.ToString() != "-" && !grdErrorLog.SelectedRows[0].Cells[0].Value.ToString().Contains("Error")) {
                            ctxErrorCommand.Tag = grdErrorLog.SelectedRows[0].Cells[13].Value;
                            ctxErrorCommand.Show(grdErrorLog.PointToScreen(new Point(e.X, e.Y)));
                        }
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Context Menu Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the Context Menu.", "grdErrorLog_MouseClick", ex), "Context Menu Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Opens the device-tree menu at the click point when some node is selected. The menu items
        /// act on SelectedNode, which a right-click by itself does not change.
        /// </summary>
        private void tvDeviceIdentity_MouseClick(object sender, MouseEventArgs e)
        {
            try {
                lock (mLock) {
                    if (e.Button == MouseButtons.Right && tvDeviceIdentity.SelectedNode != null) {
                        ctxDeviceTree.Show(tvDeviceIdentity.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Context Menu Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the Context Menu.", "tvDeviceIdentity_MouseClick", ex), "Context Menu Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Copies the selected node's text. ImageIndex 1 and 2 mark check-state nodes: a node with
        /// Text "Cache" and ImageIndex 2 copies "Cache: Checked", with 1 it copies "Cache:
        /// Unchecked", and with any other index it copies just "Cache".
        /// </summary>
        private void mnuDeviceTreeCopy_Click(object sender, EventArgs e)
        {
            try {
                lock (mLock) {
                    if (tvDeviceIdentity.SelectedNode != null) {
                        if (tvDeviceIdentity.SelectedNode.ImageIndex == 1 || tvDeviceIdentity.SelectedNode.ImageIndex == 2) {
                            if (tvDeviceIdentity.SelectedNode.ImageIndex == 1) {
                                Clipboard.SetText(tvDeviceIdentity.SelectedNode.Text + ": Unchecked");
                            } else {
                                Clipboard.SetText(tvDeviceIdentity.SelectedNode.Text + ": Checked");
                            }
                        } else {
                            Clipboard.SetText(tvDeviceIdentity.SelectedNode.Text);
                        }
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Context Menu Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the Context Menu.", "mnuDeviceTreeCopy_Click", ex), "Context Menu Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Recursively flattens the children of pCurrentNode into text and returns "" for a node
        /// with no children. A child that has children becomes a "--Text--" header, followed by its
        /// own flattened contents and an extra newline. Leaves use the same Checked/Unchecked
        /// suffix rule as mnuDeviceTreeCopy_Click. For example, a group G holding leaf A (image 1)
        /// and leaf B yields "--G--", "A: Unchecked", "B" and then a blank line. A group node's own
        /// image index is not checked, so it never gets a suffix.
        /// </summary>
        private string copyNodeContents(TreeNode pCurrentNode)
        {
            string oStr = "";
            int I;
            for (I = 0; I <= pCurrentNode.Nodes.Count - 1; I++) {
                if (pCurrentNode.Nodes[I].Nodes.Count != 0) {
                    //Add Group Node
                    oStr = oStr + "--" + pCurrentNode.Nodes[I].Text + "--" + Environment.NewLine;
                } else if (pCurrentNode.Nodes[I].ImageIndex == 1 || pCurrentNode.Nodes[I].ImageIndex == 2) {
                    if (pCurrentNode.Nodes[I].ImageIndex == 1) {
                        oStr = oStr + pCurrentNode.Nodes[I].Text + ": Unchecked" + Environment.NewLine;
                    } else {
                        oStr = oStr + pCurrentNode.Nodes[I].Text + ": Checked" + Environment.NewLine;
                    }
                } else {
                    oStr = oStr + pCurrentNode.Nodes[I].Text + Environment.NewLine;
                }
                // Recursion comes after the header has been appended, so each group's lines follow
                // its title, and the added newline separates it from the next sibling.
                if (pCurrentNode.Nodes[I].Nodes.Count != 0) {
                    oStr = oStr + copyNodeContents(pCurrentNode.Nodes[I]) + Environment.NewLine;
                }
            }
            return oStr;
        }
        /// <summary>
        /// Builds text for the whole device tree and puts it on the clipboard. Root nodes are
        /// framed with three dashes, "---Text---", while nested groups from copyNodeContents use
        /// two, which keeps the levels apart in the copied text.
        /// </summary>
        private void mnuDeviceTreeCopyAll_Click(object sender, EventArgs e)
        {
            string resultStr;
            int I;
            try {
                lock (mLock) {
                    resultStr = "";
                    for (I = 0; I <= tvDeviceIdentity.Nodes.Count - 1; I++) {
                        //Add Root Node
                        resultStr = resultStr + "---" + tvDeviceIdentity.Nodes[I].Text + "---" + Environment.NewLine;
                        if (tvDeviceIdentity.Nodes[I].Nodes.Count != 0) {
                            resultStr = resultStr + copyNodeContents(tvDeviceIdentity.Nodes[I]) + Environment.NewLine;
                        }
                    }
                    // With no root nodes resultStr stays empty, and Clipboard.SetText throws
                    // ArgumentNullException for an empty string. The general catch below then
                    // reports it.
                    Clipboard.SetText(resultStr);
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Context Menu Failed");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to display the Context Menu.", "mnuDeviceTreeCopyAll_Click", ex), "Context Menu Failed");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Reuses the context-menu handler, so the button and the Copy All menu item produce
        /// identical text.
        /// </summary>
        private void btnCopyDeviceIdentity_Click(object sender, EventArgs e)
        {
            mnuDeviceTreeCopyAll_Click(sender, e);
        }
        /// <summary>
        /// Shows About modally, then rechecks the license once it closes. A valid key removes any "
        /// Trial" title suffix. With no key but a running trial, the suffix is set; replacing it
        /// before appending keeps exactly one copy, so "Main Trial" becomes "Main" and then "Main
        /// Trial" again. An expired trial shows the purchase dialog, and the form is force-closed
        /// unless a valid key exists afterwards.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            try {
                frmAbout lfrm = new frmAbout();
                lfrm.ShowDialog();
                if (swSerialKeyRegister.hasValidSerialKey() == false) {
                    if (swSerialKeyRegister.hasTrialPeriod()) {
                        mTrialTitle = " Trial";
                        Text = Text.Replace(mTrialTitle, "") + mTrialTitle;
                    } else {
                        // Stopping tsTrialExpire before the modal message and frmTrial keeps that
                        // timer from ticking while they are open.
                        tsTrialExpire.Stop();
                        MessageBox.Show("The trial period for Hard Drive Monitor 2012 has expired. Please purchase a copy of this program if you wish to continue using it.", "Trial Expired", MessageBoxButtons.OK);
                        frmTrial _fTrial = new frmTrial(true);
                        _fTrial.ShowDialog();
                        if (swSerialKeyRegister.hasValidSerialKey() == false) {
                            // mForceClose must be set before Close, or frmHDD_FormClosing would
                            // cancel the close and only hide the form.
                            mForceClose = true;
                            Close();
                            Application.Exit();
                        } else if (mTrialTitle != "") {
                            Text = Text.Replace(mTrialTitle, "");
                            mTrialTitle = "";
                        }
                    }
                } else if (mTrialTitle != "") {
                    Text = Text.Replace(mTrialTitle, "");
                    mTrialTitle = "";
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Failed Displaying About");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while displaying the About form.", "mnuAbout_Click", ex), "Failed Displaying About");
                lfrmCustomException2.ShowDialog();
            }
        }
        private void mnuShutdown_Click(object sender, EventArgs e)
        {
            try {
                // Setting mForceClose first lets the form close, which FormClosing would
                // otherwise cancel and hide. Close raises FormClosed, whose cleanup lets the
                // process end, and Application.Exit then ends the message loop.
                mForceClose = true;
                Close();
                Application.Exit();
            } catch (swCustomException e1) {
                //Do Exit Actions
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Shutdown Error");
                lfrmCustomException.ShowDialog();
                // If closing throws, the error is shown and the form is disposed directly, so the
                // shutdown still goes ahead.
                Dispose();
            } catch (Exception ex) {
                //Do Exit Actions
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to shutdown.", "mnuShutdown_Click", ex), "Shutdown Error");
                lfrmCustomException2.ShowDialog();
                Dispose();
            }
        }
        /// <summary>
        /// "Exit" only hides the window. The process and its tray menu keep running until a
        /// shutdown item sets mForceClose.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            Hide();
        }
        /// <summary>
        /// WM_QUERYENDSESSION arrives when the Windows session is ending. Setting mForceClose then
        /// means the close that follows is not cancelled by frmHDD_FormClosing. The message is
        /// still passed to base.WndProc for normal handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION) {
                mForceClose = true;
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Cancels the close and hides the form unless a forced close was requested or
        /// Environment.HasShutdownStarted reports that the runtime is shutting down. The
        /// non-short-circuit &amp; gives the same result here, because both operands are plain bool
        /// reads.
        /// </summary>
        private void frmHDD_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            if (!mForceClose & !Environment.HasShutdownStarted) {
                // if application has been closed, the user has clicked on the X button
                e.Cancel = true;
                Hide();
            }
        }
        /// <summary>
        /// Final cleanup after the form really closes: stop both hardware watchers, uninitialize
        /// the disk counters, then dispose the form icon. The steps run in order, so if one throws,
        /// the later ones are skipped; the error is shown and the form is disposed.
        /// </summary>
        private void frmHDD_FormClosed(System.Object sender, FormClosedEventArgs e)
        {
            try {
                mAddHWDWatcher.Stop();
                mRemoveHWDWatcher.Stop();
                swDiskMonitor.UninitializeCounters();
                if (Icon != null) {
                    Icon.Dispose();
                }
            } catch (swCustomException e1) {
                //Do Exit Actions
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Close Program Error");
                lfrmCustomException.ShowDialog();
                Dispose();
            } catch (Exception ex) {
                //Do Exit Actions
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to shutdown.", "frmHDD_FormClosed", ex), "Close Program Error");
                lfrmCustomException2.ShowDialog();
                Dispose();
            }
        }
        //''''''''''''''''''''''System Tray Events
        private void mnuOpenProgram_Click(object sender, EventArgs e)
        {
            Visible = true;
            WindowState = FormWindowState.Normal;
            restoreNormalIcons();
        }
        /// <summary>
        /// Same forced shutdown as mnuShutdown_Click, reached from the tray menu, except that the
        /// form is made visible before it is closed.
        /// </summary>
        private void mnuShutdownProgram_Click(object sender, EventArgs e)
        {
            try {
                Visible = true;
                mForceClose = true;
                Close();
                Application.Exit();
            } catch (swCustomException e1) {
                //Do Exit Actions
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Shutdown Error");
                lfrmCustomException.ShowDialog();
                Dispose();
            } catch (Exception ex) {
                //Do Exit Actions
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to shutdown.", "mnuShutdownProgram_Click", ex), "Shutdown Error");
                lfrmCustomException2.ShowDialog();
                Dispose();
            }
        }
        //''''''''''''''''''''''''''''''''''''''''''System Tray Events
        private void mnuStatus_MouseDown(object sender, MouseEventArgs e)
        {
            ToolStripMenuItem lMenuItemTemp;
            string lDeviceID;
            int I;
            HardDrive lHardDriveTemp;
            if (e.Button == MouseButtons.Left) {
                try {
                    lock (mLock) {
                        if (sender.GetType() == typeof(ToolStripMenuItem)) {
                            lMenuItemTemp = (ToolStripMenuItem)sender;
                            if (lMenuItemTemp.Tag != null && lMenuItemTemp.Tag.GetType() == typeof(string)) {
                                lDeviceID = (string)lMenuItemTemp.Tag;
                                for (I = 0; I <= lstHDD.Items.Count - 1; I++) {
                                    if (lstHDD.Items[I].Tag != null && lstHDD.Items[I].Tag.GetType() == typeof(HardDrive)) {
                                        lHardDriveTemp = (HardDrive)lstHDD.Items[I].Tag;
                                        // String.Equals here is an ordinal, case-sensitive
                                        // comparison, so the IDs must match exactly.
                                        if (lHardDriveTemp.DeviceID.Equals(lDeviceID)) {
                                            lstHDD.Items[I].Selected = true;
                                        } else {
                                            lstHDD.Items[I].Selected = false;
                                        }
                                    } else {
                                        lstHDD.Items[I].Selected = false;
                                    }
                                }
                                lstHDD.Focus();
                                Visible = true;
                            }
                        }
                    }
                } catch (swCustomException e1) {
                    frmCustomException lfrmCustomException = new frmCustomException(e1, "Display HDD Status Error");
                    lfrmCustomException.ShowDialog();
                } catch (Exception ex) {
                    frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to Display the HDD's Status.", "mnuStatus_MouseDown", ex), "Display HDD Status Error");
                    lfrmCustomException2.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Clears the stored temperature history and redraws the graph. StartXScaleAtFirstEntry is
        /// refreshed from swMonitorTemperature before the points are loaded, so the new points use
        /// the updated axis setting. The points are reloaded only for a selected drive, by its
        /// serial number.
        /// </summary>
        private void btnClearTemperature_Click(object sender, EventArgs e)
        {
            try {
                lock (mLock) {
                    swMonitorTemperature.ClearTemperature();
                    lgTemperature.StartXScaleAtFirstEntry = swMonitorTemperature.GetStartedCuttingOffValues();
                    if (mSelectedHDD != null) {
                        lgTemperature.SetGraphPoints(swMonitorTemperature.GetTemperaturePoints(mSelectedHDD.SerialNumber));
                    }
                    // Requests an immediate full garbage collection after the history has been
                    // dropped.
                    GC.Collect();
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Clear Temperature Error");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to Clear the HDD's Temperature.", "btnClearTemperature_Click", ex), "Clear Temperature Error");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Sets a hover tooltip from the row's column 8 value, looked up as a SMART attribute key.
        /// The RowIndex checks exclude the header row (-1) and out-of-range rows. The tooltip goes
        /// on the hovered cell, so every cell in a row gets its attribute's description as it is
        /// entered. An empty description leaves any earlier tooltip in place.
        /// </summary>
        private void grdSMART_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try {
                if (grdSMART.Rows.Count > 0 && e.RowIndex < grdSMART.Rows.Count && e.RowIndex >= 0) {
                    if (grdSMART.Rows[e.RowIndex].Cells[8] != null) {
                        grdSMART.ShowCellToolTips = true;
                        string lTmpMessage = swSmartAttributeLookup.getAttributeDescription(grdSMART.Rows[e.RowIndex].Cells[8].Value.ToString());
                        if (lTmpMessage != "") {
                            grdSMART.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = lTmpMessage;
                        }
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Error Looking up Attribute");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to Lookup the SMART Attribute's description.", "grdSMART_CellMouseEnter", ex), "Error Looking up Attribute");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Expands and collapses the error-log detail columns; column 5 is the '&gt;&gt;' button
        /// and column 17 is the '&lt;&lt;' button. Expanding shows every column except 13, which
        /// holds the index used by the context menu, and then hides the '&gt;&gt;' column.
        /// Collapsing hides columns 6 through Count-2 and shows '&gt;&gt;' again. With 18 columns,
        /// for example, the loop hides 6 to 16 and the next lines hide 17, leaving 0 to 5 visible.
        /// Any exception here is ignored.
        /// </summary>
        private void grdErrorLog_CellContentClick(System.Object sender, DataGridViewCellEventArgs e)
        {
            try {
                if (e.ColumnIndex == 5) {
                    for (int I = 0; I <= grdErrorLog.Columns.Count - 1; I++) {
                        if (I != 13) {
                            grdErrorLog.Columns[I].Visible = true;
                        }
                    }
                    grdErrorLog.Columns[5].Visible = false;
                } else if (e.ColumnIndex == 17) {
                    for (int I = 6; I <= grdErrorLog.Columns.Count - 2; I++) {
                        grdErrorLog.Columns[I].Visible = false;
                    }
                    grdErrorLog.Columns[5].Visible = true;
                    grdErrorLog.Columns[17].Visible = false;
                }
            } catch (swCustomException) {
            } catch (Exception) {
            }
        }
        /// <summary>
        /// On each mouse move, finds the node under the pointer and, if it has a Tag, sets its
        /// tooltip to the device attribute description keyed by that Tag's string.
        /// tvDeviceIdentity_NodeMouseHover does the same lookup, so whichever event fires first
        /// fills the tooltip. An empty description leaves the tooltip as it was.
        /// </summary>
        public void tvDeviceIdentity_MouseMove(System.Object sender, MouseEventArgs e)
        {
            TreeNode lNode;
            try {
                lNode = tvDeviceIdentity.GetNodeAt(e.X, e.Y);
                if (lNode != null) {
                    if (lNode.Tag != null) {
                        string lTmpMessage = swDeviceAttributeLookup.getAttributeDescription(lNode.Tag.ToString());
                        if (lTmpMessage != "") {
                            lNode.ToolTipText = lTmpMessage;
                        }
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Error Looking up Attribute");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to Lookup the Device Attribute's description.", "tvDeviceIdentity_MouseMove", ex), "Error Looking up Attribute");
                lfrmCustomException2.ShowDialog();
            }
        }
        public void tvDeviceIdentity_NodeMouseHover(System.Object sender, TreeNodeMouseHoverEventArgs e)
        {
            try {
                if (e.Node != null) {
                    if (e.Node.Tag != null) {
                        string lTmpMessage = swDeviceAttributeLookup.getAttributeDescription(e.Node.Tag.ToString());
                        if (lTmpMessage != "") {
                            e.Node.ToolTipText = lTmpMessage;
                        }
                    }
                }
            } catch (swCustomException e1) {
                frmCustomException lfrmCustomException = new frmCustomException(e1, "Error Looking up Attribute");
                lfrmCustomException.ShowDialog();
            } catch (Exception ex) {
                frmCustomException lfrmCustomException2 = new frmCustomException(new swCustomException("The Program encountered an error while trying to Lookup the Device Attribute's description.", "tvDeviceIdentity_NodeMouseHover", ex), "Error Looking up Attribute");
                lfrmCustomException2.ShowDialog();
            }
        }
        /// <summary>
        /// Shows a three-second hint over the '&gt;&gt;' or '&lt;&lt;' column. ToolTip.Show takes
        /// coordinates relative to the given window, so the screen-based MousePosition is converted
        /// to form client coordinates first.
        /// </summary>
        public void grdErrorLog_CellMouseEnter(System.Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 5) {
                Point lpt = this.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                ttCapabilities.Show("Press the '>>' button to show more error information.", this, lpt.X, lpt.Y, 3000);
            } else if (e.ColumnIndex == 17) {
                Point lpt = this.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                ttCapabilities.Show("Press the '<<' button to show less error information.", this, lpt.X, lpt.Y, 3000);
            }
        }
        /// <summary>
        /// Shows the FIS explanation at most once every 10 seconds. The timestamp is updated before
        /// the tip is shown: entering cells at 0 s, 5 s and 11 s shows it at 0 s and 11 s only.
        /// </summary>
        public void grdPhyLog_CellMouseEnter(System.Object sender, DataGridViewCellEventArgs e)
        {
            if ((DateTime.Now - mLastShowedPhyLogToolTip).TotalSeconds > 10) {
                mLastShowedPhyLogToolTip = DateTime.Now;
                Point lpt = this.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                ttCapabilities.Show("FIS stands for Frame Information Structure and is a part of a communication packet exchanged between the Hard Drive and the computer.", this, lpt.X, lpt.Y, 4000);
            }
        }
        /// <summary>
        /// Fills capability tooltips on hover, matching exact types only, so subclasses of these
        /// controls are ignored. A CheckBox or Label with a Tag gets its SMART attribute
        /// description, and only if it has no tooltip yet. A ProgressBar gets its current value as
        /// a percentage, such as "40%", and this is rewritten only when the text has changed. All
        /// exceptions are ignored.
        /// </summary>
        public void smartCapabilities_MouseEnter(System.Object sender, EventArgs e)
        {
            string lTmpMessage;
            try {
                if (sender.GetType() == typeof(CheckBox) | sender.GetType() == typeof(Label)) {
                    Control lTmpObjectType = (Control)sender;
                    if (lTmpObjectType.Tag != null) {
                        lTmpMessage = swSmartAttributeLookup.getAttributeDescription(lTmpObjectType.Tag.ToString());
                        if ((lTmpMessage != "" && (ttCapabilities.GetToolTip(lTmpObjectType) == null || ttCapabilities.GetToolTip(lTmpObjectType) == ""))) {
                            ttCapabilities.SetToolTip(lTmpObjectType, lTmpMessage);
                        }
                    }
                } else if (sender.GetType() == typeof(ProgressBar)) {
                    ProgressBar lTmpObjectType = (ProgressBar)sender;
                    if (ttCapabilities.GetToolTip(lTmpObjectType) == null || ttCapabilities.GetToolTip(lTmpObjectType) != lTmpObjectType.Value.ToString() + "%") {
                        ttCapabilities.SetToolTip(lTmpObjectType, lTmpObjectType.Value.ToString() + "%");
                    }
                }
            } catch (swCustomException) {
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Hides any ttCapabilities tip shown for the form window, which includes the ones placed
        /// with ttCapabilities.Show(..., this, ...).
        /// </summary>
        public void smartCapabilities_MouseLeave(System.Object sender, EventArgs e)
        {
            ttCapabilities.Hide(this);
        }
        /// <summary>
        /// Queues maintenance for the selected drive's DeviceID on a thread-pool thread, so the
        /// disk tasks do not block the UI thread. If maintenance is already running, a message is
        /// shown instead; with no drive selected and nothing running, nothing happens. Exceptions
        /// are ignored.
        /// </summary>
        private void mnuPerformMaintenance_Click(object sender, EventArgs e)
        {
            try {
                lock (mLock) {
                    if (mSelectedHDD != null && !mMaintenanceRunning) {
                        ThreadPool.QueueUserWorkItem(startSystemMaintenanceNow, mSelectedHDD.DeviceID);
                    } else if (mMaintenanceRunning) {
                        MessageBox.Show("System Maintenance can not be started because it is already running.", "HDD Monitor");
                    }
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread. It checks mMaintenanceRunning, then takes mMaintenanceLock
        /// so that only one run proceeds at a time. A run sets the flag, pauses the maintenance
        /// timer, and then runs disk cleanup, disk check and defrag in that order. The inner
        /// finally clears the flag on every path, including the early return, and the outer finally
        /// always re-enables the timer, even when the method only reports that maintenance is
        /// already running.
        /// </summary>
        private void startSystemMaintenanceNow(object pDeviceID)
        {
            string lDeviceID;
            int exitCode;
            try {
                if (!mMaintenanceRunning) {
                    lock (mMaintenanceLock) {
                        try {
                            if (pDeviceID != null && pDeviceID.GetType() == typeof(string)) {
                                lDeviceID = (string)pDeviceID;
                                // An empty or non-string DeviceID skips every task, but the
                                // finally blocks still clear the flag and restart the timer.
                                if (lDeviceID != "") {
                                    mMaintenanceRunning = true;
                                    MaintenanceTimer(false);
                                    exitCode = swTaskManager.StartDiskCleanup(lDeviceID);
                                    // exitCode ends up holding the disk check's result, and that
                                    // is the value the test below reads.
                                    exitCode = swTaskManager.StartDiskCheck(lDeviceID);
                                    // The cancel question is asked only when the disk-check window
                                    // was closed early and defrag is enabled in swConfig.
                                    // Answering Yes returns before defrag; otherwise StartDefrag
                                    // runs on this path whatever getPerformDefrag returns.
                                    if (exitCode == swTaskManager.EXIT_CODE_CLOSED_BEFORE_FINISH && swConfig.getPerformDefrag()) {
                                        //Window got closed
                                        if (MessageBox.Show("Would you like to cancel the remaining maintenance tasks?", "Cancel Maintenance?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                                            mMaintenanceRunning = false;
                                            return;
                                        }
                                    }
                                    swTaskManager.StartDefrag(lDeviceID);
                                    mMaintenanceRunning = false;
                                }
                            }
                        } catch (Exception) {
                        } finally {
                            mMaintenanceRunning = false;
                        }
                    }
                } else {
                    MessageBox.Show("System Maintenance can not be started because it is already running.");
                }
            } catch (Exception) {
            } finally {
                MaintenanceTimer(true);
            }
        }
        /// <summary>
        /// Delegate type used to re-post mailSending_Changed through BeginInvoke.
        /// </summary>
        public delegate void updateMailSending(bool eState);
        /// <summary>
        /// Shows or hides the mail-sending indicator from any thread. Off the UI thread, the call
        /// is re-posted with BeginInvoke and returns without waiting, so the icon changes later on
        /// the UI thread.
        /// </summary>
        public void mailSending_Changed(bool eState)
        {
            if (pbSendingMail.InvokeRequired) {
                pbSendingMail.BeginInvoke(new updateMailSending(mailSending_Changed), eState);
            } else {
                pbSendingMail.Visible = eState;
            }
        }
        /// <summary>
        /// Delegate type used to re-post refreshingIcon_Changed through BeginInvoke.
        /// </summary>
        public delegate void updateRefreshing(bool eState);
        /// <summary>
        /// Same thread marshalling as mailSending_Changed, applied to the refreshing indicator.
        /// </summary>
        public void refreshingIcon_Changed(bool eState)
        {
            if (pbRefreshing.InvokeRequired) {
                pbRefreshing.BeginInvoke(new updateRefreshing(refreshingIcon_Changed), eState);
            } else {
                pbRefreshing.Visible = eState;
            }
        }
        /// <summary>
        /// Copies the general SMART text. Clipboard.SetText throws on an empty string, so a single
        /// space is copied when the box is empty. Errors are ignored.
        /// </summary>
        private void btnCopySmartGeneral_Click(object sender, EventArgs e)
        {
            try {
                if (txtHDDInfo.Text != "") {
                    System.Windows.Forms.Clipboard.SetText(txtHDDInfo.Text);
                } else {
                    System.Windows.Forms.Clipboard.SetText(" ");
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Builds one "Name: Supported" or "Name: Not Supported" line for each capability checkbox,
        /// in a fixed order, then adds the offline status, self-test status and progress. For
        /// example, a checked chkErrorLogging gives "Error Logging: Supported". Lines are joined
        /// with Environment.NewLine and there is no trailing newline. Errors are ignored.
        /// </summary>
        private void btnCopyCapabilities_Click(object sender, EventArgs e)
        {
            try {
                //Attribute Autosave
                string clipboardData = "Attribute Autosave Command: ";
                if (chkAttributeAutoSave.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Error Logging Supported
                clipboardData += Environment.NewLine + "Error Logging: ";
                if (chkErrorLogging.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Execute Offline Immediate
                clipboardData += Environment.NewLine + "Execute Offline Immediate: ";
                if (chkExecuteOffline.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Offline Read Scanning
                clipboardData += Environment.NewLine + "Offline Read Scanning: ";
                if (chkOfflineRead.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Short and Extended Self Test
                clipboardData += Environment.NewLine + "Short and Extended Self Test: ";
                if (chkShortExtendedSelfTest.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Conveyance Self Test
                clipboardData += Environment.NewLine + "Conveyance Self Test: ";
                if (chkConveyanceSelfTest.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Selective Self Test
                clipboardData += Environment.NewLine + "Selective Self Test: ";
                if (chkSelectiveSelfTest.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Vendor Offline
                clipboardData += Environment.NewLine + "Vendor Specific Offline Data Collection: ";
                if (chkVendorOffline.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Save Data When Changing Power Modes
                clipboardData += Environment.NewLine + "Saves Data When Changing Power Modes: ";
                if (chkSavesDataPowerMode.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                //Resume Interrupted Offline Activities
                clipboardData += Environment.NewLine + "Resumes Interrupted Offline Activities: ";
                if (chkResumableOffline.Checked) {
                    clipboardData += "Supported";
                } else {
                    clipboardData += "Not Supported";
                }
                // Status labels are copied exactly as displayed. A progress bar value of 40
                // becomes "Current Self Test Progress: 40%".
                clipboardData += Environment.NewLine + "Current Offline Status: " + lblCurrentOfflineStatus.Text;
                clipboardData += Environment.NewLine + "Current Self Test Status: " + lblCurrentSelfTestStatus.Text;
                clipboardData += Environment.NewLine + "Current Self Test Progress: " + pbSelfTestProgress.Value + "%";
                Clipboard.SetText(clipboardData);
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Copies the temperature points only when the graph text is non-empty, because
        /// Clipboard.SetText rejects an empty string. With no points, the clipboard is left
        /// unchanged.
        /// </summary>
        private void btnCopyTemperature_Click(object sender, EventArgs e)
        {
            try {
                string clipboardData = lgTemperature.GetGraphPointsAsString(false);
                if (clipboardData != "") {
                    Clipboard.SetText(clipboardData);
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Copies read and write graph points under separate headers, with a blank line between
        /// them. Because the headers are always present, the text is never empty and is copied even
        /// when both graphs have no points.
        /// </summary>
        private void btnCopyDiskUsage_Click(object sender, EventArgs e)
        {
            try {
                string clipboardData = "---Disk Read---" + Environment.NewLine;
                clipboardData += lgDiskRead.GetGraphPointsAsString(true);
                clipboardData += Environment.NewLine + Environment.NewLine;
                clipboardData += "---Disk Write---" + Environment.NewLine;
                clipboardData += lgDiskWrite.GetGraphPointsAsString(true);
                if (clipboardData != "") {
                    Clipboard.SetText(clipboardData);
                }
            } catch (Exception) {
            }
        }
    }
}
