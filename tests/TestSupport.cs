/*
 * Helpers shared by the tests: reflection access to the forms' private members, timers that answer
 * modal dialogs, a wait that pumps messages, the main window's start and close, a reset of the
 * user's profile, and DriveFile, which writes drive descriptions and points HDDMONITOR_DRIVES at
 * them. Window.Start relies on Profile and DriveFile to set up the registry mark, data folder and
 * description before the form loads. Window.Close undoes the static state the form leaves behind.
 * The dialog timers tick only while WaitFor or a modal loop pumps messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tests
{
    /// <summary>
    /// Reaches the forms' private members as their events do.
    /// </summary>
    static class Private
    {
        /// <summary>
        /// Covers public and non-public, instance and static members, so one lookup finds private
        /// and static fields alike.
        /// </summary>
        const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// pObject is either a Type, to read a static field, or an instance. The loop walks up the
        /// base types because GetField does not return private fields declared in a base class. The
        /// first match wins, and a name found nowhere throws MissingFieldException.
        /// </summary>
        public static T Get<T>(object pObject, string pName)
        {
            Type lType = pObject as Type ?? pObject.GetType();
            for (; lType != null; lType = lType.BaseType)
            {
                FieldInfo lField = lType.GetField(pName, ALL);
                if (lField != null)
                    return (T)lField.GetValue(pObject is Type ? null : pObject);
            }
            throw new MissingFieldException(pName);
        }

        /// <summary>
        /// Unlike Get, only the type's own methods are searched; a missing name makes GetMethod
        /// return null so that Invoke throws NullReferenceException, and an overloaded name makes
        /// GetMethod throw AmbiguousMatchException.
        /// </summary>
        public static object Call(object pObject, string pName, params object[] pArguments)
        {
            Type lType = pObject as Type ?? pObject.GetType();
            return lType.GetMethod(pName, ALL).Invoke(pObject is Type ? null : pObject, pArguments);
        }

        /// <summary>
        /// Calls the handler named after the control, so btnOK gives btnOK_Click, with the form as
        /// sender.
        /// </summary>
        public static void Click(object pForm, string pControl)
        {
            Call(pForm, pControl + "_Click", pForm, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the handlers a form subscribed to static events, as the end of the program does.
        /// </summary>
        public static void ClearEvents(Type pType)
        {
            // Static field-like events keep their handlers in static delegate fields, so nulling
            // each such field drops every subscriber; any other static delegate field of the type
            // is nulled too.
            foreach (FieldInfo lField in pType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                if (typeof(Delegate).IsAssignableFrom(lField.FieldType))
                    lField.SetValue(null, null);
        }

        /// <summary>
        /// Answers the modal dialogs that open meanwhile by closing them, as a user would.
        /// </summary>
        public static System.Windows.Forms.Timer CloseDialogs(List<string> pClosed)
        {
            // A Windows Forms timer ticks on the UI thread and only while messages are pumped, as
            // in a modal loop or WaitFor's DoEvents, so the dialog is open and reachable when the
            // timer fires.
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer { Interval = 300 };
            lTimer.Tick += delegate
            {
                // OpenForms is copied first because closing a form changes the collection during
                // the enumeration.
                foreach (Form lForm in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (lForm.Modal)
                    {
                        pClosed.Add(lForm.Text);
                        // The mnemonic's ampersand is dropped, so &Yes matches; a dialog without a
                        // Yes button is closed instead.
                        Button lYes = lForm.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        if (lYes != null)
                            lYes.PerformClick();
                        else
                            lForm.Close();
                    }
                }
            };
            // The timer keeps running until the caller stops the one returned.
            lTimer.Start();
            return lTimer;
        }

        /// <summary>
        /// Answers the modal dialog of type T when it opens, as the given user would.
        /// </summary>
        public static System.Windows.Forms.Timer Answer<T>(Action<T> pAnswer) where T : Form
        {
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer { Interval = 300 };
            lTimer.Tick += delegate
            {
                // Each tick answers only the first modal form of type T, and pAnswer is called
                // again every 300 ms while that form stays open, so the answer must close it.
                T lDialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (lDialog != null)
                    pAnswer(lDialog);
            };
            lTimer.Start();
            return lTimer;
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> pCondition, int pSeconds = 30)
        {
            // DateTime.Now is compared on each round, so the limit counts wall-clock time,
            // including the time pCondition takes.
            DateTime lEnd = DateTime.Now.AddSeconds(pSeconds);
            // The condition is checked before the time, so a condition that already holds returns
            // true at once, even with zero seconds.
            while (!pCondition())
            {
                if (DateTime.Now > lEnd)
                    return false;
                // DoEvents lets timers, form events and cross-thread Invoke calls run while the
                // test waits, which makes WaitFor(() => false, n) a plain n-second pump.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>
    /// The main window started as Program.Main starts it, on a description of a healthy and a
    /// worn drive, and closed as Shutdown closes it.
    /// </summary>
    static class Window
    {
        /// <summary>
        /// The self-test log given to the healthy drive of the default description.
        /// </summary>
        static readonly byte[] SelfTestLog = new byte[512];

        static Window()
        {
            SelfTestLog[2] = 1;       // a short self-test that completed, the first of the log
            // Byte 508 is the index that the self-test log reads back as 1, as in DriveTests'
            // Logs.
            SelfTestLog[508] = 1;
        }

        static string Hex(byte[] pBytes) { return DriveFile.Hex(pBytes); }

        /// <summary>
        /// Same attributes as DriveTests' WORN.
        /// </summary>
        public static readonly byte[] WORN = DriveFile.Attributes(new[] { 5, 95, 50 }, new[] { 194, 30, 70 }, new[] { 9, 70, 26000 });

        /// <summary>
        /// Starts the window; the trial window that load shows is answered with Continue. A
        /// restart keeps the profile's settings.
        /// </summary>
        public static HDD_Monitor.frmHDD Start(DriveFile pDrives = null, bool pRestart = false)
        {
            // The installed mark is set on every start, restarts included.
            Profile.SetTrialMark(true);
            // A restart keeps the data folder, so the settings saved by the earlier window are
            // loaded again.
            if (!pRestart)
                Profile.ClearData();
            // Without a description from the caller, a new DriveFile writes the default one and
            // repoints the environment variable; a caller's DriveFile already pointed it at its
            // own file when it was made.
            if (pDrives == null)
                new DriveFile().Drive(0, "HEALTHY DISK", "H001", DriveFile.Attributes(new[] { 5, 100, 0 }, new[] { 194, 100, 35 }), DriveFile.Thresholds(new[] { 5, 36 }, new[] { 194, 0 }), "SelfTestLog=" + Hex(SelfTestLog))
                               .Drive(1, "WORN DISK", "W002", WORN, DriveFile.Thresholds(new[] { 5, 36 }, new[] { 194, 0 }));
            HDD_Monitor.frmHDD lForm = new HDD_Monitor.frmHDD();
            // The timer closes every modal dialog that opens during load, answering Yes where
            // offered; it is stopped right after load, so later dialogs are left to the test.
            System.Windows.Forms.Timer lContinue = Private.CloseDialogs(new List<string>());
            // load(false) must return true, otherwise the test fails here.
            Xunit.Assert.True(lForm.load(false));
            lContinue.Stop();
            lForm.Show();
            ListView lDrives = Private.Get<ListView>(lForm, "lstHDD");
            // Waits until the list holds at least one drive and no poll is running.
            Xunit.Assert.True(Private.WaitFor(() => lDrives.Items.Count > 0 && Idle(lForm)));
            return lForm;
        }

        /// <summary>
        /// No poll is under way.
        /// </summary>
        public static bool Idle(HDD_Monitor.frmHDD pForm)
        {
            // Both are private fields of the form: the poll has completed and no drive query is in
            // progress.
            return Private.Get<bool>(pForm, "mPollingComplete") && !Private.Get<bool>(pForm, "mCurrentlyQueryingHDD");
        }

        public static void Select(HDD_Monitor.frmHDD pForm, int pDrive)
        {
            ListView lDrives = Private.Get<ListView>(pForm, "lstHDD");
            // Selects only the wanted item and clears the rest, so exactly one drive ends up
            // selected.
            foreach (ListViewItem lItem in lDrives.Items)
                lItem.Selected = lItem.Index == pDrive;
            // Waits until the form's selected drive is the item's drive, compared by the
            // PNPDeviceID of the item's Tag; mSelectedHDD is null before any selection, hence the
            // ?.
            Xunit.Assert.True(Private.WaitFor(() => Private.Get<HDD_Monitor.HardDrive>(pForm, "mSelectedHDD")?.PNPDeviceID == ((HDD_Monitor.HardDrive)lDrives.Items[pDrive].Tag).PNPDeviceID));
            // One second of pumping lets the work triggered by the selection begin before Idle is
            // checked.
            Private.WaitFor(() => false, 1);
            Xunit.Assert.True(Private.WaitFor(() => Idle(pForm)));
        }

        public static void Close(HDD_Monitor.frmHDD pForm)
        {
            // The polls the start queued finish before the form goes; closing it as Shutdown does
            // stops its hardware watchers.
            for (int i = 0; i < 2; i++)
            {
                // Two rounds of waiting and pumping, so a queued poll that starts during the first
                // round is waited out in the second.
                Private.WaitFor(() => Idle(pForm));
                Private.WaitFor(() => false, 1);
            }
            // mForceClose is private, so it is set through reflection before Close.
            typeof(HDD_Monitor.frmHDD).GetField("mForceClose", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pForm, true);
            pForm.Close();
            // Both watchers are stopped explicitly; ?. covers a form whose watcher was never
            // created.
            Private.Get<System.Management.ManagementEventWatcher>(pForm, "mAddHWDWatcher")?.Stop();
            Private.Get<System.Management.ManagementEventWatcher>(pForm, "mRemoveHWDWatcher")?.Stop();
            // These static events outlive the form, so handlers bound to it are dropped before the
            // next test starts another window.
            Private.ClearEvents(typeof(HDD_Monitor.HardDriveManager));
            Private.ClearEvents(typeof(HDD_Monitor.swEmailAlert));
            Private.ClearEvents(typeof(HDD_Monitor.swCurrentVersion));
            // OpenForms is copied first, because disposing a form removes it from the collection.
            foreach (Form lForm in new List<Form>(Application.OpenForms.Cast<Form>()))
                lForm.Dispose();
            // Mono's NotifyIcon does not join its container, so the form's Dispose leaves it.
            Private.Get<NotifyIcon>(pForm, "notifyIcon").Dispose();
            pForm.Dispose();
        }
    }

    /// <summary>
    /// The test's profile: the installer's trial mark, and a fresh data folder.
    /// </summary>
    static class Profile
    {
        public static void SetTrialMark(bool pInstalled)
        {
            // With false, a missing key raises no error; the whole tree goes, so the mark is
            // absent unless pInstalled.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Synodex", false);
            if (pInstalled)
                Registry.CurrentUser.CreateSubKey(@"Software\Synodex\HDDMonitor").SetValue("Installed", "1");
        }

        public static void ClearData()
        {
            // Deletes the folder recursively, then swConfig.load() reloads the settings without
            // it.
            if (Directory.Exists(HDD_Monitor.swConfig.getWorkingDirectory()))
                Directory.Delete(HDD_Monitor.swConfig.getWorkingDirectory(), true);
            HDD_Monitor.swConfig.load();
        }

        /// <summary>
        /// A fresh data folder with the status log set up as load() sets it up.
        /// </summary>
        public static void ClearStatusLog()
        {
            ClearData();
            // The folder must exist before the database is copied into it.
            Directory.CreateDirectory(HDD_Monitor.swConfig.getWorkingDirectory());
            HDD_Monitor.swStatusLogging.setDBPathAsWorkingDirectory();
            // The database is copied from the folder of the monitor's assembly.
            HDD_Monitor.swStatusLogging.copyDBToUsersDocuments(System.IO.Path.GetDirectoryName(typeof(HDD_Monitor.swConfig).Assembly.Location));
            // Table setup comes after the copy, so it acts on the copied database.
            HDD_Monitor.swStatusLogging.CheckAndCreateGenericTable();
            HDD_Monitor.swStatusLogging.CheckAndCreateTaskTable();
            HDD_Monitor.swStatusLogging.CheckAndCreateHistoryTable();
            HDD_Monitor.swStatusLogging.CheckAndCreateAccessMethodTable();
        }
    }

    /// <summary>
    /// A drive description (the format of stubs/drives.sample.txt) made by a test, with sectors
    /// laid out as ATA gives them.
    /// </summary>
    class DriveFile
    {
        /// <summary>
        /// GetTempFileName creates a new empty file for each DriveFile.
        /// </summary>
        public readonly string Path = System.IO.Path.GetTempFileName();
        /// <summary>
        /// Holds every section added so far; each Drive call writes all of it back.
        /// </summary>
        private StringBuilder mText = new StringBuilder();

        public DriveFile()
        {
            // Each new DriveFile repoints HDDMONITOR_DRIVES for the whole process, so the last one
            // made is the one in effect.
            Environment.SetEnvironmentVariable("HDDMONITOR_DRIVES", Path);
        }

        public static string Hex(byte[] pBytes)
        {
            // Uppercase hex without separators, two digits per byte, so { 0x40, 0x01 } gives
            // "4001".
            return BitConverter.ToString(pBytes).Replace("-", "");
        }

        public static byte[] Identify(string pSerial, string pModel, string pFirmware)
        {
            byte[] lSector = new byte[512];
            // Writes text in ATA order, swapping the two bytes of each word: "H001" at word 10
            // puts '0' in byte 20 and 'H' in byte 21. Spaces pad the field, and longer text is cut
            // at pWords * 2 characters.
            Action<int, int, string> text = (pWord, pWords, pText) =>
            {
                byte[] lText = Encoding.ASCII.GetBytes(pText.PadRight(pWords * 2));
                for (int i = 0; i < pWords * 2; i += 2)
                {
                    lSector[pWord * 2 + i] = lText[i + 1];
                    lSector[pWord * 2 + i + 1] = lText[i];
                }
            };
            text(10, 10, pSerial);
            text(23, 4, pFirmware);
            text(27, 20, pModel);
            lSector[82 * 2] = 0x01;               // SMART supported
            lSector[84 * 2] = 0x03;               // error log and self-test supported
            lSector[85 * 2] = 0x01;               // SMART enabled
            lSector[108 * 2 + 1] = 0x50;          // NAA 5, OUI 00-14-EE
            lSector[108 * 2] = 0x01;
            lSector[109 * 2 + 1] = 0x4E;
            lSector[109 * 2] = 0xE0;
            return lSector;
        }

        /// <summary>
        /// Attribute values (id, value, raw) or thresholds (id, threshold) in 12-byte entries.
        /// </summary>
        public static byte[] Attributes(params int[][] pEntries)
        {
            byte[] lSector = new byte[512];
            lSector[0] = 0x10;
            for (int i = 0; i < pEntries.Length; i++)
            {
                // Entries start at byte 2 and take 12 bytes each. The id is at +0, the value at +3
                // and +4, and the raw as a 4-byte int from +5, so on a little-endian machine 26000
                // lands as 90 65 00 00.
                int lOffset = 2 + i * 12;
                // Ids and values above 255 are cut to their low byte by the cast.
                lSector[lOffset] = (byte)pEntries[i][0];
                lSector[lOffset + 1] = 0x33;
                lSector[lOffset + 3] = (byte)pEntries[i][1];
                lSector[lOffset + 4] = (byte)pEntries[i][1];
                BitConverter.GetBytes(pEntries[i][2]).CopyTo(lSector, lOffset + 5);
            }
            lSector[367] = 0x7B;
            lSector[368] = 0x03;
            lSector[370] = 0x01;
            lSector[372] = 2;
            return Checksum(lSector);
        }

        public static byte[] Thresholds(params int[][] pEntries)
        {
            byte[] lSector = new byte[512];
            lSector[0] = 0x10;
            for (int i = 0; i < pEntries.Length; i++)
            {
                // Same 12-byte spacing from byte 2 as Attributes, with the id first and the
                // threshold right after it.
                lSector[2 + i * 12] = (byte)pEntries[i][0];
                lSector[3 + i * 12] = (byte)pEntries[i][1];
            }
            return Checksum(lSector);
        }

        /// <summary>
        /// Sets byte 511 so that all 512 bytes sum to 0 modulo 256, and returns the same array.
        /// </summary>
        static byte[] Checksum(byte[] pSector)
        {
            byte lSum = 0;
            for (int i = 0; i < 511; i++)
                lSum += pSector[i];
            // If bytes 0 to 510 sum to 0x2C, byte 511 becomes 0xD4; a sum of 0 gives 0x100, which
            // the cast turns into 0.
            pSector[511] = (byte)(0x100 - lSum);
            return pSector;
        }

        /// <summary>
        /// Appends one [PHYSICALDRIVEn] section and rewrites the whole file, so chained calls
        /// describe several drives. A null attributes or thresholds sector leaves its key out, and
        /// pExtra is written as given, as one or more key lines.
        /// </summary>
        public DriveFile Drive(int pNumber, string pModel, string pSerial, byte[] pAttributes, byte[] pThresholds, string pExtra = "")
        {
            mText.AppendLine("[PHYSICALDRIVE" + pNumber + "]");
            mText.AppendLine(@"DeviceID=\\.\PHYSICALDRIVE" + pNumber);
            mText.AppendLine(@"PNPDeviceID=IDE\DISK" + pSerial + @"\5&0&0." + pNumber);
            mText.AppendLine("Model=" + pModel);
            mText.AppendLine("SerialNumber=" + pSerial);
            mText.AppendLine("Size=500105249280");
            mText.AppendLine("Status=OK");
            mText.AppendLine("Identify=" + Hex(Identify(pSerial, pModel, "FW1")));
            if (pAttributes != null)
                mText.AppendLine("Attributes=" + Hex(pAttributes));
            if (pThresholds != null)
                mText.AppendLine("Thresholds=" + Hex(pThresholds));
            mText.AppendLine("Partition=DeviceID:Disk #" + pNumber + ", Partition #0|Name:Disk #" + pNumber + ", Partition #0|Size:500105217024");
            // The drive number sets the letter, C: for 0 and D: for 1, and the name, Vol0 for
            // drive 0.
            mText.AppendLine("Volume=Partition:Disk #" + pNumber + ", Partition #0|DeviceID:" + (char)('C' + pNumber) + ":|VolumeName:Vol" + pNumber + "|Size:500105216000|FreeSpace:250052608000|MediaType:12");
            mText.AppendLine(pExtra);
            File.WriteAllText(Path, mText.ToString());
            return this;
        }
    }
}
