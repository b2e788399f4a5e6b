/*
 * Tests how the monitor lists drives and reads one drive's details against drive descriptions that
 * each test writes with DriveFile. They check the parsed model, serial, temperature, status, SMART
 * attributes, thresholds, logs and volumes. Listing and detail calls report through static events,
 * so QueryDevices and QueryDevice subscribe a handler, make the call and unsubscribe in finally,
 * which keeps handlers from piling up across tests. Each test writes its description before
 * querying, because every new DriveFile points the environment variable at a new file.
 */
using System.Collections.Generic;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Listing the drives and reading a drive's details, through HardDriveManager and HardDrive
    /// as the monitor calls them, on the WMI and kernel32 stand-ins.
    /// </summary>
    public class DriveTests
    {
        /// <summary>
        /// Entries are (id, value, raw); the raw of the 194 entry comes back as the drive's
        /// temperature, 35 here and 70 for WORN.
        /// </summary>
        static readonly byte[] HEALTHY = DriveFile.Attributes(new[] { 5, 100, 0 }, new[] { 194, 100, 35 }, new[] { 9, 90, 12000 });
        static readonly byte[] WORN = DriveFile.Attributes(new[] { 5, 95, 50 }, new[] { 194, 30, 70 }, new[] { 9, 70, 26000 });
        /// <summary>
        /// Entries are (id, threshold); the 36 given to id 5 is what getThreshold(5) returns in the
        /// detail tests.
        /// </summary>
        static readonly byte[] THRESHOLDS = DriveFile.Thresholds(new[] { 5, 36 }, new[] { 194, 0 }, new[] { 9, 0 });

        /// <summary>
        /// xUnit builds a new instance for every test, so every test starts on a fresh data folder
        /// with the status tables in place.
        /// </summary>
        public DriveTests()
        {
            Profile.ClearStatusLog();
        }

        /// <summary>
        /// Returns null if the event is not raised before HardDriveManager.QueryDevices returns;
        /// the toast and close arguments are ignored.
        /// </summary>
        static List<HardDrive> QueryDevices()
        {
            List<HardDrive> lFound = null;
            QueryDevicesHandler lHandler = (pDrives, pToast, pClose) => lFound = pDrives;
            HardDriveManager.QueryDevicesEvent += lHandler;
            try { HardDriveManager.QueryDevices(); }
            finally { HardDriveManager.QueryDevicesEvent -= lHandler; }
            return lFound;
        }

        /// <summary>
        /// Same subscribe, call and unsubscribe pattern as QueryDevices, for the details of one
        /// drive.
        /// </summary>
        static HardDriveQueryContainer QueryDevice(HardDrive pDrive)
        {
            HardDriveQueryContainer lFound = null;
            QueryDeviceHandler lHandler = (pResult, pToast, pClose) => lFound = pResult;
            HardDriveManager.QueryDeviceEvent += lHandler;
            try { HardDriveManager.QueryDevice(pDrive); }
            finally { HardDriveManager.QueryDeviceEvent -= lHandler; }
            return lFound;
        }

        /// <summary>
        /// Only DeviceID is set, so tests that need a PNP device id, as the forced access modes do,
        /// set it themselves.
        /// </summary>
        static HardDrive Drive(int pNumber)
        {
            HardDrive lDrive = new HardDrive();
            lDrive.DeviceID = @"\\.\PHYSICALDRIVE" + pNumber;
            return lDrive;
        }

        [Fact]
        public void ListsEachDriveWithItsModelStatusAndTemperature()
        {
            // Both drives go into one description; the second Drive call rewrites the file with
            // both sections.
            new DriveFile().Drive(0, "HEALTHY DISK", "H001", HEALTHY, THRESHOLDS).Drive(1, "WORN DISK", "W002", WORN, THRESHOLDS);

            List<HardDrive> lDrives = QueryDevices();

            Assert.Equal(new[] { "HEALTHY DISK", "WORN DISK" }, lDrives.ConvertAll(d => d.ModelNumber));
            Assert.Equal(new[] { "H001", "W002" }, lDrives.ConvertAll(d => d.SerialNumber));
            // These are the raws of the 194 entries in HEALTHY and WORN.
            Assert.Equal(new[] { 35, 70 }, lDrives.ConvertAll(d => d.LastTempature));
            Assert.Equal((int)HardDrive.Status.OK, lDrives[0].LastStatus);
            // Either warning level is accepted for the worn drive.
            Assert.True(lDrives[1].LastStatus == (int)HardDrive.Status.Warning || lDrives[1].LastStatus == (int)HardDrive.Status.Severe_Warning);
            // Listing settles on ATA for drive 0, the same mode that automatic detection chooses
            // in AutomaticDetectionSettlesOnAta.
            Assert.Equal((int)HardDrive.DriveAccessMode.ATA, lDrives[0].CurrentAccessMode);
        }

        [Fact]
        public void DriveThatPredictsItsFailureComesBackFailing()
        {
            // The extra key PredictFailure=1 outweighs the healthy attributes: the status is Fail
            // even though each value is above its threshold.
            new DriveFile().Drive(0, "FAILING DISK", "F001", HEALTHY, THRESHOLDS, "PredictFailure=1");

            Assert.Equal((int)HardDrive.Status.Fail, QueryDevices()[0].LastStatus);
        }

        [Fact]
        public void DriveWithoutSmartIsListedWithStatusZero()
        {
            // With Smart=0 the drive is still listed exactly once, but its status is Unknown.
            new DriveFile().Drive(0, "PLAIN DISK", "P001", HEALTHY, THRESHOLDS, "Smart=0");

            List<HardDrive> lDrives = QueryDevices();

            Assert.Single(lDrives);
            Assert.Equal((int)HardDrive.Status.Unknown, lDrives[0].LastStatus);
        }

        // One error (error field 40h) in the summary error log; one self-test in the self-test log.
        static string Logs()
        {
            byte[] lErrorLog = new byte[512];
            lErrorLog[0] = 1;
            lErrorLog[1] = 1;
            // The first error entry starts at byte 2; 60 + 1 past its start is the error field
            // that mLastFiveErrors[0].mErrorDescription.mErrorField reads back as 0x40.
            lErrorLog[2 + 60 + 1] = 0x40;
            // Byte 452 holds the count that mDeviceErrorCount reads back as 1.
            lErrorLog[452] = 1;
            byte[] lSelfTestLog = new byte[512];
            lSelfTestLog[2] = 1;
            // Byte 508 holds the index that mSelfTestIndex reads back as 1.
            lSelfTestLog[508] = 1;
            // The two logs become two hex key lines, joined by a newline so that Drive writes them
            // as separate lines of the section.
            return "ErrorLog=" + DriveFile.Hex(lErrorLog) + "\nSelfTestLog=" + DriveFile.Hex(lSelfTestLog);
        }

        [Fact]
        public void DetailsThroughWmiHoldAttributesThresholdsLogsAndVolumes()
        {
            new DriveFile().Drive(0, "WORN DISK", "W002", WORN, THRESHOLDS, Logs());
            HardDrive lDrive = QueryDevices()[0];
            // Switching the listed drive to WMI makes QueryDevice read the details through WMI
            // instead of ATA.
            lDrive.CurrentAccessMode = (int)HardDrive.DriveAccessMode.WMI;

            HardDriveQueryContainer lDetails = QueryDevice(lDrive);

            Assert.Equal(50, lDetails.mSmartAttributes.getAttributeRawValue(5));
            Assert.Equal(36, lDetails.mSmartThreshold.getThreshold(5));
            Assert.Equal(1, lDetails.mSmartErrorLog.mDeviceErrorCount);
            Assert.Equal(0x40, lDetails.mSmartErrorLog.mLastFiveErrors[0].mErrorDescription.mErrorField);
            Assert.Equal(1, lDrive.GetSmartSelfTestLog().mSelfTestIndex);
            // The name is built from the VolumeName and DeviceID of the description's Volume line,
            // which are Vol0 and C: for drive 0.
            Assert.Equal("Vol0 - C:", Assert.Single(lDetails.mlstFreeSpaceVolumes).mName);
        }

        [Fact]
        public void AtaReadsTheLogsFromADriverWithoutAtaPassThrough()
        {
            // AtaPassThrough=0 leaves the driver without ATA pass-through; ATA mode must still
            // read both logs.
            new DriveFile().Drive(0, "WORN DISK", "W002", WORN, THRESHOLDS, Logs() + "\nAtaPassThrough=0");
            HardDrive lDrive = Drive(0);
            lDrive.CurrentAccessMode = (int)HardDrive.DriveAccessMode.ATA;

            Assert.Equal(0x40, lDrive.GetSmartErrorLog().mLastFiveErrors[0].mErrorDescription.mErrorField);
            Assert.Equal(1, lDrive.GetSmartSelfTestLog().mSelfTestIndex);
        }

        [Fact]
        public void AutomaticDetectionSettlesOnAta()
        {
            new DriveFile().Drive(0, "HEALTHY DISK", "H001", HEALTHY, THRESHOLDS);
            HardDrive lDrive = Drive(0);

            // DetectSmartCapable returns true and leaves the mode it chose on the drive, here ATA.
            Assert.True(lDrive.DetectSmartCapable());
            Assert.Equal((int)HardDrive.DriveAccessMode.ATA, lDrive.CurrentAccessMode);
        }

        [Theory]
        [InlineData(HardDrive.DriveAccessMode.ATA)]
        [InlineData(HardDrive.DriveAccessMode.ATAPassthrough)]
        [InlineData(HardDrive.DriveAccessMode.SCSItoATA)]
        [InlineData(HardDrive.DriveAccessMode.SCSItoATA_SunPlus)]
        [InlineData(HardDrive.DriveAccessMode.Alternate)]
        public void EachForcedAccessMethodReadsTheAttributesAndThresholds(HardDrive.DriveAccessMode pMode)
        {
            new DriveFile().Drive(0, "WORN DISK", "W002", WORN, THRESHOLDS);
            HardDrive lDrive = Drive(0);
            // The forced modes need the PNP device id that Drive(int) leaves unset; it matches the
            // id the description gives drive 0 with serial W002.
            lDrive.PNPDeviceID = @"IDE\DISKW002\5&0&0.0";
            lDrive.CurrentAccessMode = (int)pMode;

            Assert.Equal(1, lDrive.GetSmartCapable());
            Assert.Equal(50, lDrive.GetSmartAttributes().getAttributeRawValue(5));
            // GetTemperature reads from the attributes passed to it and returns the raw 70 of the
            // 194 entry.
            Assert.Equal(70, lDrive.GetTemperature(lDrive.GetSmartAttributes()));
            // For the Alternate mode only the attributes are checked, not the thresholds.
            if (pMode != HardDrive.DriveAccessMode.Alternate)
                Assert.Equal(36, lDrive.GetSmartThreshold().getThreshold(5));
        }

        [Fact]
        public void DriveMissingFromTheDescriptionIsNotSmartCapable()
        {
            new DriveFile().Drive(0, "HEALTHY DISK", "H001", HEALTHY, THRESHOLDS);

            // Only PHYSICALDRIVE0 is described, so drive 7 is not found.
            Assert.False(Drive(7).DetectSmartCapable());
        }
    }
}
