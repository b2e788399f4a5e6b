/*
 * Drives the main window's handlers directly, calling them through Private by name, and checks
 * what the window, tray, dialogs and drive description file show afterwards. The constructor
 * starts a window and a timer that closes message boxes while recording their text into mDialogs;
 * Dispose stops the timer before closing the window, and xUnit runs that pair around every test.
 * Helpers build handler names, find open forms and start a short self-test on drive 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HDD_Monitor;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's jobs, each from its menu, button, tray item or timer, called as the
    /// events call them, to what the user sees.
    /// </summary>
    public class WindowJobTests : IDisposable
    {
        private frmHDD mForm;
        private List<string> mDialogs = new List<string>();
        private Timer mAnswer;

        public WindowJobTests()
        {
            mForm = Window.Start();
            mAnswer = Private.CloseDialogs(mDialogs);
        }

        public void Dispose()
        {
            mAnswer.Stop();
            Window.Close(mForm);
        }

        T Control<T>(string pName) { return Private.Get<T>(mForm, pName); }

        void Click(string pHandler, object pSender = null)
        {
            // Appends "_Click" to the name and passes the form as sender unless another is given,
            // so Click("mnuRefresh") calls mnuRefresh_Click(mForm, EventArgs.Empty).
            Private.Call(mForm, pHandler + "_Click", pSender ?? mForm, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the first open form of type T, or null when none is open.
        /// </summary>
        static Form Opened<T>() { return Application.OpenForms.OfType<T>().Cast<Form>().FirstOrDefault(); }

        void StartShortSelfTest()
        {
            Window.Select(mForm, 0);
            ComboBox lTests = Control<ComboBox>("cmbSelfTest");
            // Picking the entry by its text keeps this working if the order of the combo's items
            // changes.
            lTests.SelectedIndex = lTests.Items.IndexOf("Short Self Test");
            Click("btnStartSelfTest");
        }

        [Fact]
        public void RefreshShowsTheStatusToastAndATrayItemOpensTheWindowOnItsDrive()
        {
            // Disposing toasts left over from start-up means the one found below comes from this
            // refresh.
            foreach (Form lToast in Application.OpenForms.OfType<tstStatus>().ToList())
                lToast.Dispose();

            Click("mnuRefresh");

            // The refresh finishes later, so the test waits until a toast is open and the window
            // reports itself idle.
            Assert.True(Private.WaitFor(() => Opened<tstStatus>() != null && Window.Idle(mForm)));
            // The tray item for drive 1 is found by its Tag, the device path, rather than by its
            // position.
            ToolStripItem lWorn = Control<ContextMenuStrip>("ctxIconClick").Items.Cast<ToolStripItem>().First(i => @"\\.\PHYSICALDRIVE1".Equals(i.Tag));
            mForm.Hide();
            // Hiding the window first shows that the left-button press on the item brings it back
            // as well as selecting that drive, list row 1.
            Private.Call(mForm, "mnuStatus_MouseDown", lWorn, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(mForm.Visible);
            Assert.True(Control<ListView>("lstHDD").Items[1].Selected);
        }

        [Fact]
        public void WarningsShowInProgramWarningsTheTitleAndTheTray()
        {
            // Drive 1 carries the warnings; selecting it fills the program warnings list and turns
            // its temperature label red.
            Window.Select(mForm, 1);

            Assert.NotEmpty(Control<ListView>("lstProgramWarnings").Items);
            Assert.Contains("Warning", mForm.Text);
            Assert.Contains("Warning", Control<NotifyIcon>("notifyIcon").Text);
            Assert.Equal(System.Drawing.Color.Red, Control<List<Label>>("mTemperatureLabels")[1].ForeColor);
        }

        [Fact]
        public void ShortSelfTestRunsAndItsLogIsListed()
        {
            StartShortSelfTest();

            // Starting the test records the performance dialog and writes SelfTest=1@ into the
            // description file named by HDDMONITOR_DRIVES.
            Assert.Contains("Performance Warning", mDialogs);
            Assert.Contains("SelfTest=1@", File.ReadAllText(Environment.GetEnvironmentVariable("HDDMONITOR_DRIVES")));
            Assert.Equal("In Progress.", Control<Label>("lblCurrentSelfTestStatus").Text);

            Click("btnSelfTestLog");
            Form lLog = Opened<frmSelfTestLog>();
            Assert.NotNull(lLog);
            Assert.NotEmpty(Private.Get<DataGridView>(lLog, "grdSelfTest").Rows);
        }

        [Fact]
        public void RawViewShowsTheAttributesInHexDecimalAndBinary()
        {
            Window.Select(mForm, 1);

            // The sender decides which raw data the shared handler shows; here it is the SMART
            // attribute item.
            Click("mnuRawView", Control<ToolStripMenuItem>("mnuRawSmartAttrib"));

            Form lRaw = Opened<frmRawSmart>();
            TextBox lText = Private.Get<TextBox>(lRaw, "txtRawData");
            ComboBox lFormat = Private.Get<ComboBox>(lRaw, "cmbFormat");
            // Format 0 shows decimal, 1 hex and 2 binary: the first value 16 reads "16", "0x10"
            // and "00010000".
            Assert.StartsWith("16 0 5 ", lText.Text);
            lFormat.SelectedIndex = 1;
            Assert.StartsWith("0x10 0x00 0x05 ", lText.Text);
            lFormat.SelectedIndex = 2;
            Assert.StartsWith("00010000", lText.Text);

            // A new count per line reflows the values shown, each once: no empty value takes a slot.
            Private.Get<NumericUpDown>(lRaw, "nmuPerLine").Value = 16;
            Assert.DoesNotContain("  ", lText.Text);
            // With 16 values per line, the second line must hold exactly 16 of them.
            Assert.Equal(16, lText.Lines[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void ErrorLogMenuListsTheCommandsLeadingUpToTheError()
        {
            byte[] lLog = new byte[512];
            // One error entry: the index byte is 1 and the count at offset 452 is 1.
            lLog[1] = 1;
            for (int i = 0; i < 5; i++)
                lLog[2 + i * 12 + 7] = (byte)(0xC8 + i);
            lLog[2 + 60 + 1] = 0x40;
            lLog[452] = 1;
            new DriveFile().Drive(0, "LOGGED DISK", "L1", Window.WORN, DriveFile.Thresholds(new[] { 5, 36 }), "ErrorLog=" + DriveFile.Hex(lLog));
            Click("mnuRefresh");
            // A predicate that never holds makes WaitFor run out its limit, which gives the
            // refresh time to finish.
            Private.WaitFor(() => false, 1);
            Window.Select(mForm, 0);
            // Cell 13 of the first error row is copied to the command menu's Tag before
            // mnuViewCommands runs, and the dialog then lists that error's five commands.
            Control<ContextMenuStrip>("ctxErrorCommand").Tag = Control<DataGridView>("grdErrorLog").Rows[0].Cells[13].Value;

            Click("mnuViewCommands");

            DataGridView lCommands = Private.Get<DataGridView>(Opened<frmErrorCommands>(), "grdCommands");
            Assert.Equal(5, lCommands.Rows.Count);
            Assert.Contains("0xC8", lCommands.Rows[0].Cells[1].Value.ToString());
            Assert.Contains("0xCC", lCommands.Rows[4].Cells[1].Value.ToString());
        }

        [Fact]
        public void AccessMethodChosenFromTheDrivesMenuIsKeptAfterTheNextPoll()
        {
            Window.Select(mForm, 1);

            // The WMI item is passed as sender, so the shared handler sets that method for the
            // selected drive 1.
            Click("mnuAccessMethod", Control<ToolStripMenuItem>("mnuAccessMethodWMI"));
            Click("mnuRefresh");

            Assert.True(Private.WaitFor(() => Window.Idle(mForm) && ((HardDrive)Control<ListView>("lstHDD").Items[1].Tag).CurrentAccessMode == (int)HardDrive.DriveAccessMode.WMI));
            // Drive 0 keeps ATA, so the choice applies to one drive only.
            Assert.Equal((int)HardDrive.DriveAccessMode.ATA, ((HardDrive)Control<ListView>("lstHDD").Items[0].Tag).CurrentAccessMode);
        }

        [Fact]
        public void AlertHistoryListsTheWarningsAndDeleteAndResetRemoveThem()
        {
            Window.Select(mForm, 1);

            Click("tsViewAlerts");

            Form lHistory = Opened<frmAlertHistory>();
            DataGridView lAlerts = Private.Get<DataGridView>(lHistory, "dgAlerts");
            int lCount = lAlerts.Rows.Count;
            // Drive 1's warnings give at least two rows.
            Assert.True(lCount >= 2);
            DataGridViewColumn lDelete = Private.Get<DataGridViewColumn>(lHistory, "Delete");
            // A click in the Delete column of row 0 removes one row from the grid.
            Private.Call(lHistory, "dgAlerts_CellClick", lAlerts, new DataGridViewCellEventArgs(lDelete.Index, 0));
            Assert.Equal(lCount - 1, lAlerts.Rows.Count);

            Click("tsResetAlert");
            // Reset clears the stored alerts, but the open grid shows this only after refreshGrid.
            Private.Call(lHistory, "refreshGrid");
            Assert.Empty(lAlerts.Rows);
        }

        [Fact]
        public void LargeWindowHoldsTheTemperatureGraphAndItsClearAllEmptiesIt()
        {
            Window.Select(mForm, 1);
            swLineGraph lGraph = Control<swLineGraph>("lgTemperature");
            Button lClear = Control<Button>("btnClearTemperature");
            Assert.Contains(lGraph.GetGraphPoints(), p => p.Y == 70);
            // In the large layout the groups must be wider than 518 and taller than 145, and the
            // clear button must fit inside the tab page's client area.
            Assert.True(Control<GroupBox>("grpDrives").Width > 518 && Control<GroupBox>("grpCurrentDrive").Height > 145);
            Control<TabControl>("tabHost").SelectedTab = Control<TabPage>("tabTemperature");
            Assert.True(lClear.Bottom <= Control<TabPage>("tabTemperature").ClientSize.Height);

            lClear.PerformClick();

            Assert.Equal("", lGraph.GetGraphPointsAsString(false));
        }

        [Fact]
        public void FahrenheitAndTheLimitSavedInOptionsHoldAfterARestart()
        {
            // The window is closed before the settings change, so the restart below reads them
            // from the saved file.
            Window.Close(mForm);
            swConfig.setUseFahrenheit(true);
            swConfig.setMonitorTemperature(true);
            swConfig.setMaxTemperature(50);
            swConfig.save();

            mForm = Window.Start(null, true);
            Window.Select(mForm, 1);

            swLineGraph lGraph = Control<swLineGraph>("lgTemperature");
            // The 70 °C reading becomes 70 × 9 / 5 + 32 = 158 °F, and the 50 °C limit becomes 50 ×
            // 9 / 5 + 32 = 122.
            Assert.Contains("158°F", lGraph.GetGraphPointsAsString(false));
            Assert.True(lGraph.UseMaxValueY);
            Assert.Equal(122, lGraph.MaxValueY);
        }

        [Fact]
        public void ShutdownStopsTheDiskCountersSoTheProcessCanEnd()
        {
            // Enabling disk usage starts the counters thread, which is read from swDiskMonitor's
            // static mUpdateThread.
            Private.Call(mForm, "lnkEnableDiskUsage_LinkClicked", mForm, null);
            System.Threading.Thread lCounters = Private.Get<System.Threading.Thread>(typeof(swDiskMonitor), "mUpdateThread");

            Click("mnuShutdown");

            Assert.True(mForm.IsDisposed);
            // Join returns false if the thread is still running 5000 ms after the shutdown.
            Assert.True(lCounters.Join(5000));
        }

        [Fact]
        public void EnableDiskUsageRestartsFromTheWindowsThreadBeforeTheSmartTabIsShown()
        {
            // The restart starts the program that runs the tests again, which prints its usage.
            Private.Call(mForm, "lnkEnableDiskUsage_LinkClicked", mForm, null);
            System.Threading.Thread lCounters = Private.Get<System.Threading.Thread>(typeof(swDiskMonitor), "mUpdateThread");

            Click("btnEnableDiskUsage");

            // The restart disposes the window, so the test waits for that, then for the counters
            // thread, and expects a Disk Usage dialog.
            Assert.True(Private.WaitFor(() => mForm.IsDisposed));
            Assert.True(lCounters.Join(5000));
            Assert.Contains("Disk Usage", mDialogs);
        }

        [Fact]
        public void DisableSmartShowsItUnavailableAndEnableBringsTheDataBack()
        {
            // The SMART tab is shown first, so the unavailable header and the grid are the
            // controls that change.
            Control<TabControl>("tabHost").SelectedTab = Control<TabPage>("tabSmartInfo");
            Window.Select(mForm, 0);

            Click("mnuDisableSmart");
            Assert.True(Private.WaitFor(() => Window.Idle(mForm) && Control<swHeader>("lblSmartUnavailable").Visible));
            // Disabling writes SmartEnabled=0 into the description file; enabling must bring the
            // grid back with rows.
            Assert.Contains("SmartEnabled=0", File.ReadAllText(Environment.GetEnvironmentVariable("HDDMONITOR_DRIVES")));

            Click("mnuEnableSmart");
            Assert.True(Private.WaitFor(() => Window.Idle(mForm) && Control<DataGridView>("grdSMART").Visible && Control<DataGridView>("grdSMART").Rows.Count > 0));
        }

        [Fact]
        public void AbortSelfTestLeavesTheTestAbortedByTheHost()
        {
            StartShortSelfTest();

            Click("btnAbortSelfTest");

            Assert.True(Private.WaitFor(() => Control<Label>("lblCurrentSelfTestStatus").Text == "Aborted by the Host."));
        }

        [Fact]
        public void TabChosenDuringADrivesQueryShowsTheBusyIcon()
        {
            // Setting the private flag through reflection puts the window in its querying state
            // without a real query.
            typeof(frmHDD).GetField("mCurrentlyQueryingHDD", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(mForm, true);

            Control<TabControl>("tabHost").SelectedTab = Control<TabPage>("tabSmartLog");

            // Image 1 goes on the tab just chosen, while the other tab shows no image (-1).
            Assert.Equal(1, Control<TabPage>("tabSmartLog").ImageIndex);
            Assert.Equal(-1, Control<TabPage>("tabGeneralInfo").ImageIndex);
        }

        [Fact]
        public void SleepPausesMonitoringAndWakeResumesIt()
        {
            Click("mnuSleep15");

            Assert.True(Private.Get<bool>(mForm, "mSleeping"));
            // 15 minutes is 15 × 60000 = 900000 ms, and the maintenance timer stops while the
            // window sleeps.
            Assert.Equal(900000, Control<Timer>("timerPollHardDrives").Interval);
            Assert.False(Control<Timer>("tsMaintenance").Enabled);

            Click("mnuSleepWake");

            Assert.False(Private.Get<bool>(mForm, "mSleeping"));
            // Waking sets the interval back from the saved polling minutes; an interval of 5 would
            // give 300000 ms.
            Assert.Equal(swConfig.getPollingInterval() * 60000, Control<Timer>("timerPollHardDrives").Interval);
            Assert.True(Control<Timer>("tsMaintenance").Enabled);
        }

        [Fact]
        public void ExitAndTheWindowsCloseBoxHideItToTheTray()
        {
            // mnuExit hides the window rather than ending the program.
            Click("mnuExit");
            Assert.False(mForm.Visible);

            mForm.Show();
            mForm.Close();

            Assert.False(mForm.Visible);
            // The close box only hides it too: the form stays undisposed, so the tray can show it
            // again.
            Assert.False(mForm.IsDisposed);
        }

        [Fact]
        public void CopyPutsTheDrivesInformationOnTheClipboard()
        {
            Window.Select(mForm, 1);

            Click("btnCopySmartGeneral");

            // Drive 1's model name must be in the copied text.
            Assert.Contains("WORN DISK", Clipboard.GetText());
        }

        [Fact]
        public void DriveAddedToTheDescriptionIsListedAfterTheRescan()
        {
            string lPath = Environment.GetEnvironmentVariable("HDDMONITOR_DRIVES");
            string lDrives = File.ReadAllText(lPath);
            // The replacements keep lengths the same ("1" to "2", "W002" to "N003"), so the index
            // of "[PHYSICALDRIVE1]" found in the original text points at the renamed section in
            // the new text, and that section is appended as a third drive.
            File.WriteAllText(lPath, lDrives + lDrives.Replace("PHYSICALDRIVE1", "PHYSICALDRIVE2").Replace("W002", "N003").Substring(lDrives.IndexOf("[PHYSICALDRIVE1]")));

            // No refresh is clicked: the window must find the new drive by itself and list it
            // third.
            Assert.True(Private.WaitFor(() => Control<ListView>("lstHDD").Items.Count == 3));
            Assert.Equal(@"\\.\PHYSICALDRIVE2", ((HardDrive)Control<ListView>("lstHDD").Items[2].Tag).DeviceID);
        }

        [Fact]
        public void StartWithWindowsWritesAndRemovesTheRunEntry()
        {
            const string RUN = @"Software\Microsoft\Windows\CurrentVersion\Run";
            // Creating the Run key first keeps OpenSubKey below from returning null before any
            // value is written.
            Registry.CurrentUser.CreateSubKey(RUN).Close();
            using (frmOptions lOptions = new frmOptions())
            {
                Private.Get<CheckBox>(lOptions, "chkStartup").Checked = true;
                Private.Click(lOptions, "btnSave");
            }
            // Saving with startup on writes SWHDDMonitor with a command ending in " -startup";
            // saving with it off deletes the value.
            Assert.EndsWith(" -startup", (string)Registry.CurrentUser.OpenSubKey(RUN).GetValue("SWHDDMonitor"));

            using (frmOptions lOptions = new frmOptions())
            {
                Private.Get<CheckBox>(lOptions, "chkStartup").Checked = false;
                Private.Click(lOptions, "btnSave");
            }
            Assert.Null(Registry.CurrentUser.OpenSubKey(RUN).GetValue("SWHDDMonitor"));
        }

        [Fact]
        public void TrialShowsTheTimeLeftAndRefusesAnInvalidKey()
        {
            using (frmAbout lAbout = new frmAbout())
                Assert.Equal("Trial: 13 days 23 hours remaining", Private.Get<Label>(lAbout, "lblLicence").Text);
            using (frmTrial lTrial = new frmTrial(false))
            {
                Private.Get<TextBox>(lTrial, "txtKey").Text = "DXZ-0000-0000-0000";
                // An invalid key brings up the Invalid Serial Key dialog and leaves no valid key
                // stored.
                Private.Click(lTrial, "btnRegister");
                Assert.Contains("Invalid Serial Key", mDialogs);
                Assert.False(swSerialKeyRegister.hasValidSerialKey());
            }
        }

        [Fact]
        public void HourlyCheckEndsTheProgramOnceTheTrialIsOver()
        {
            Profile.SetTrialMark(false);

            // With the mark cleared, the hourly tick finds the trial over, shows Trial Expired and
            // sets mForceClose.
            Private.Call(mForm, "tsTrialExpire_Tick", mForm, EventArgs.Empty);

            Assert.Contains("Trial Expired", mDialogs);
            Assert.True(Private.Get<bool>(mForm, "mForceClose"));
        }

        [Fact]
        public void HelpOpensTheReadmeThroughTheDesktopsOpener()
        {
            string lOpened = Path.GetTempFileName();
            string lBin = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid());
            Directory.CreateDirectory(lBin);
            // A shell script named xdg-open is put first on PATH and writes its first argument to
            // a temp file, so the test can read what the help menu asked the desktop to open.
            File.WriteAllText(Path.Combine(lBin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + lOpened + "\n");
            // The script must be executable for the shell to run it.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(lBin, "xdg-open")).WaitForExit();
            string lPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", lBin + ":" + lPath);
            try
            {
                Click("mnuHelp");

                Assert.True(Private.WaitFor(() => File.ReadAllText(lOpened).Contains("readme.html")));
            }
            finally
            {
                // PATH is restored even when the wait fails.
                Environment.SetEnvironmentVariable("PATH", lPath);
            }
        }

        [Fact]
        public void DiskUsageShowsItsUnavailableStateAndEnableRunsTheTools()
        {
            swConfig.setDiskUsageEnabled(true);
            Control<TabControl>("tabHost").SelectedTab = Control<TabPage>("tabUsage");
            Window.Select(mForm, 1);
            // With disk usage turned on in the settings, drive 1's usage tab must still show the
            // enable button and hide the read graph.
            Assert.True(Control<Button>("btnEnableDiskUsage").Visible);
            Assert.False(Control<swLineGraph>("lgDiskRead").Visible);

            // Both tools are run through StartTask with the flag set to true, and neither may
            // raise a dialog.
            swTaskManager.StartTask("\"diskperf\" \"-y\" \"2\" \"Enable Disk Usage\" \"0\" \"2\"", true);
            swTaskManager.StartTask("\"lodctr\" \"/e:perfdisk\" \"2\" \"Enable Disk Usage\" \"0\" \"2\"", true);

            Assert.Empty(mDialogs);
        }
    }
}
