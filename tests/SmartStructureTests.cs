/*
 * Builds raw 512-byte SMART log sectors by hand, writes them into the drive description through
 * DriveFile, and checks the values that HardDrive's parsing returns. Drive writes drive 0 with one
 * attribute, one threshold and an optional extra key=value entry, then returns a HardDrive for
 * that device in ATA mode.
 */
using System;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sectors made here, read from the drive through the access classes that parse them, and
    /// checked through the fields the forms show.
    /// </summary>
    public class SmartStructureTests
    {
        static HardDrive Drive(string pExtra)
        {
            // The extra entry, such as ErrorLog= or SelfTestLog= followed by hex bytes, is what
            // each log test varies; an empty string gives the plain drive.
            new DriveFile().Drive(0, "MODEL X-100", "SER12345", DriveFile.Attributes(new[] { 194, 100, 30 }), DriveFile.Thresholds(new[] { 194, 0 }), pExtra);
            HardDrive lDrive = new HardDrive();
            lDrive.DeviceID = @"\\.\PHYSICALDRIVE0";
            lDrive.CurrentAccessMode = (int)HardDrive.DriveAccessMode.ATA;
            return lDrive;
        }

        [Fact]
        public void IdentifyGivesSerialModelFirmwareAndOui()
        {
            SmartDriveNumbers lNumbers = Drive("").GetDriveNumbers();

            Assert.Equal("SER12345", lNumbers.mSerialNumber);
            Assert.Equal("MODEL X-100", lNumbers.mModelNumber);
            Assert.Equal("FW1", lNumbers.mFirmwareNumber);
            // BitConverter.ToString joins the bytes with dashes, which gives the three-byte form
            // compared here.
            Assert.Equal("00-14-EE", BitConverter.ToString(lNumbers.mOUI.ToBytes()));
        }

        [Fact]
        public void SummaryErrorLogHoldsBothErrors()
        {
            byte[] lLog = new byte[512];
            lLog[0] = 1;
            lLog[1] = 2;                                   // the latest entry is the second
            for (int lEntry = 0; lEntry < 2; lEntry++)
            {
                // Entries are 90 bytes long after a 2-byte header, so entry 0 starts at 2 and
                // entry 1 at 92; inside an entry, five 12-byte command blocks fill the first 60
                // bytes and the error description follows.
                int lOffset = 2 + lEntry * 90;
                lLog[lOffset + 4 * 12 + 7] = 0xC8;          // READ DMA failed
                lLog[lOffset + 60 + 1] = 0x40;              // UNC
                lLog[lOffset + 60 + 7] = 0x51;              // DRDY DSC ERR
                lLog[lOffset + 60 + 27] = 0x03;             // active
                // The two-byte timestamp sits at entry offset 88: 1000 for entry 0 and 1001 for
                // entry 1.
                BitConverter.GetBytes((ushort)(1000 + lEntry)).CopyTo(lLog, lOffset + 60 + 28);
            }
            BitConverter.GetBytes((ushort)2).CopyTo(lLog, 452);

            SmartSummaryLog lErrors = Drive("ErrorLog=" + DriveFile.Hex(lLog)).GetSmartErrorLog();

            Assert.Equal(2, lErrors.mDeviceErrorCount);
            Assert.Equal(2, lErrors.mLatestErrorLogIndex);
            // The latest index is 1-based, so index 2 selects array slot 1, the entry stamped
            // 1001, while slot 0 holds the entry stamped 1000.
            SmartError lLatest = lErrors.mLastFiveErrors[lErrors.mLatestErrorLogIndex - 1];
            Assert.Equal(0xC8, lLatest.mErrorCommands[4].mContent);
            Assert.Equal(0x40, lLatest.mErrorDescription.mErrorField);
            Assert.Equal(0x51, lLatest.mErrorDescription.mStatusField);
            Assert.Equal(1001, lLatest.mErrorDescription.mLifeTimeStamp);
            Assert.Equal(1000, lErrors.mLastFiveErrors[0].mErrorDescription.mLifeTimeStamp);
            Assert.Contains("Uncorrectable Data: 1", swDeviceErrors.GetErrorRegister(lLatest));
        }

        [Fact]
        public void SelfTestLogHoldsTheFailedTest()
        {
            byte[] lLog = new byte[512];
            lLog[0] = 1;
            // Descriptors are 24 bytes long after the 2-byte header, so the second one starts at 2
            // + 24 = 26.
            int lOffset = 2 + 24;                            // the second descriptor
            lLog[lOffset] = 2;                               // extended, offline
            lLog[lOffset + 1] = 0x74;                        // read failure, 40 % left
            BitConverter.GetBytes((ushort)26100).CopyTo(lLog, lOffset + 2);
            // The four-byte LBA starts at descriptor offset 5, after the two-byte timestamp at
            // offset 2 and the byte at offset 4.
            BitConverter.GetBytes(123456u).CopyTo(lLog, lOffset + 5);
            lLog[508] = 2;

            SmartSelfTestLog lTests = Drive("SelfTestLog=" + DriveFile.Hex(lLog)).GetSmartSelfTestLog();

            Assert.Equal(2, lTests.mSelfTestIndex);
            // The index 2 is 1-based and selects slot 1; slot 2 was never written, so it must read
            // as all zero.
            SmartSelfTestDescriptor lTest = lTests.mErrorDescriptions[lTests.mSelfTestIndex - 1];
            Assert.Equal(2, lTest.mSelfTestMode);
            Assert.Equal(0x74, lTest.mSelfExecutionStatus);
            Assert.Equal(26100, lTest.mLifeTimeStamp);
            Assert.Equal(123456u, lTest.mFailingLBA28Bit);
            Assert.True(lTests.mErrorDescriptions[2].isZeroFilled());
        }
    }
}
