/*
 * Checks the warning limits of the monitors by calling their Process methods directly with
 * readings just under and at each limit, after clearing the status log for each test. Severe flags
 * are checked with readings above the limit, free space is checked both directly and through
 * HardDriveManager.QueryDevice on an edited drive description, and a custom attribute rule is
 * checked against parsed attribute data.
 */
using System.Collections.Generic;
using HDD_Monitor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The limits the monitors raise their warnings at, with the default settings: temperature 65
    /// C, reallocated 10, uncorrectable 1, severe 25 % above, free space 15 %.
    /// </summary>
    public class MonitoringRuleTests
    {
        /// <summary>
        /// What Process returns in these tests when a reading stays under its limit.
        /// </summary>
        const int NO_WARNING = 4;
        /// <summary>
        /// A first warning comes back as NotLogged, since the status log was cleared for the test.
        /// </summary>
        const int NEW_WARNING = (int)swStatusLogging.StatusLogged.NotLogged;

        public MonitoringRuleTests()
        {
            Profile.ClearStatusLog();
        }

        [Fact]
        public void TemperatureWarnsAtTheLimitAndIsSevereQuarterAbove()
        {
            bool lSevere = false;
            Assert.Equal(NO_WARNING, swMonitorTemperature.Process("T1", "M", "64", 60, ref lSevere));
            Assert.Equal(NEW_WARNING, swMonitorTemperature.Process("T1", "M", "65", 60, ref lSevere));
            Assert.False(lSevere);
            // A quarter above 65 is 81.25, yet 81 counts as severe and 80 does not, so the bound
            // these calls pin lies between 80 and 81.
            swMonitorTemperature.Process("T2", "M", "81", 60, ref lSevere);
            Assert.True(lSevere);
            swMonitorTemperature.Process("T3", "M", "80", 60, ref lSevere);
            Assert.False(lSevere);
        }

        [Fact]
        public void ReallocatedAndUncorrectableSectorsWarnAtTheirLimits()
        {
            bool lSevere = false;
            Assert.Equal(NO_WARNING, swMonitorReallocatedSectorCount.Process("R1", "M", 9, 60, ref lSevere));
            Assert.Equal(NEW_WARNING, swMonitorReallocatedSectorCount.Process("R1", "M", 10, 60, ref lSevere));
            Assert.False(lSevere);
            // Likewise 12 is severe for the limit of 10, though a quarter above it is 12.5.
            swMonitorReallocatedSectorCount.Process("R2", "M", 12, 60, ref lSevere);
            Assert.True(lSevere);

            Assert.Equal(NO_WARNING, swMonitorUncorrectableSectorCount.Process("U1", "M", 0, 60, ref lSevere));
            Assert.Equal(NEW_WARNING, swMonitorUncorrectableSectorCount.Process("U1", "M", 1, 60, ref lSevere));
            Assert.False(lSevere);
            swMonitorUncorrectableSectorCount.Process("U2", "M", 3, 60, ref lSevere);
            Assert.True(lSevere);

            // With uncorrectable monitoring turned off, even 50 sectors give no warning.
            swConfig.setMonitorUncorrectableSectorCount(false);
            Assert.Equal(NO_WARNING, swMonitorUncorrectableSectorCount.Process("U3", "M", 50, 60, ref lSevere));
        }

        [Fact]
        public void FreeSpaceWarnsAtTheMinimumPercentOfADiskOrVolume()
        {
            swConfig.setMonitorFreeSpace(true);
            // The results fit a used-of-total reading: 840 of 1000 leaves 16 % free, above the 15
            // % minimum, 850 leaves exactly 15 % and warns, and 99 of 100 leaves 1 %.
            Assert.Equal(NO_WARNING, swMonitorFreeSpace.Process("F1", "M", "C:", "", 840, 1000, 60));
            Assert.Equal(NEW_WARNING, swMonitorFreeSpace.Process("F1", "M", "C:", "", 850, 1000, 60));
            Assert.Equal(NEW_WARNING, swMonitorFreeSpace.Process("F2", "M", "D:", "", 99, 100, 60));
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void FreeSpaceIsWatchedPerVolumeOrForTheWholeDisk(int pMode, bool pWarns)
        {
            // The volume has 5 % free; the disk is ten times its size, mostly unallocated.
            DriveFile lFile = new DriveFile().Drive(0, "FULL DISK", "FULL1", DriveFile.Attributes(new[] { 194, 100, 30 }), DriveFile.Thresholds(new[] { 194, 0 }));
            // The Replace calls match the exact text DriveFile writes; if those values change,
            // nothing is replaced and the drive keeps its normal free space, so both cases would
            // stop testing the mode.
            System.IO.File.WriteAllText(lFile.Path, System.IO.File.ReadAllText(lFile.Path).Replace("FreeSpace:250052608000", "FreeSpace:25005260800").Replace("Size=500105249280", "Size=5001052492800"));
            swConfig.setMonitorFreeSpace(true);
            // Mode 1 judges the volume, which has 5 % free and warns; mode 0 judges the whole
            // disk, whose free share is far above the minimum.
            swConfig.setMonitorFreeSpaceMode(pMode);
            HardDrive lDrive = new HardDrive { DeviceID = @"\\.\PHYSICALDRIVE0", SerialNumber = "FULL1", ModelNumber = "FULL DISK" };

            HardDriveManager.QueryDevice(lDrive);

            Assert.Equal(pWarns, lDrive.LastProgramStatusContains(HardDriveManager.CombinedStatus.Warning_Free_Space));
        }

        [Fact]
        public void CustomAttributeWarnsAtItsLimit()
        {
            swConfig.setCustomMonitoring(new List<swCustomAttribute> { new swCustomAttribute { mAttribute = 197, mValue = 5, mReportingInterval = 24 } });
            SmartAttributesContainer lAttributes = new SmartAttributesContainer();
            string lText = "", lReport = "";
            bool lNew = false, lSevere = false;

            // The third number of each triple is the value compared with the rule's limit of 5: 4
            // gives no warning, 5 gives a new one that sets lNew but not lSevere.
            lAttributes.parse(DriveFile.Attributes(new[] { 197, 100, 4 }), 0);
            Assert.Equal(NO_WARNING, swMonitoringCustomAttribute.Process("C1", "M", lAttributes, new HardDrive(), ref lText, ref lReport, ref lNew, ref lSevere));

            lAttributes.parse(DriveFile.Attributes(new[] { 197, 100, 5 }), 0);
            Assert.Equal(NEW_WARNING, swMonitoringCustomAttribute.Process("C1", "M", lAttributes, new HardDrive(), ref lText, ref lReport, ref lNew, ref lSevere));
            Assert.True(lNew);
            Assert.False(lSevere);
            Assert.Contains("Attribute", lText);
        }
    }
}
