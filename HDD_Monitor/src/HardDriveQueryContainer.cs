/*
 * Plain public-field containers gather what is known about one hard drive: status codes, display
 * texts, sizes, SMART structures, and per-partition and per-volume graph points and free-space
 * figures. Text fields start empty and list fields start as empty lists, so readers find no null
 * there unless a field is reassigned.
 */
using System.Collections.Generic;

namespace HDD_Monitor
{
    public class HardDriveQueryContainer
    {
        public HardDrive mDevice;
        public int mSmartStatus;
        public string mGeneralInfoText = "";
        public string mSmartStatusText = "";
        public string mSmartInfoText = "";
        public string mHDDInfoText = "";
        public string mErrorText = "";
        public string mProgramWarningText = "";
        public string mWindowsStatus = "";
        /// <summary>
        /// Holds -1 until a value is assigned.
        /// </summary>
        public long mMaintenanceLastPerformed = -1;
        public List<ulong> mFreeSpace = new List<ulong>();
        public List<PieGraphPair> mlstPartitionPoints = new List<PieGraphPair>();
        public List<PieGraphPair> mlstVolumePoints = new List<PieGraphPair>();
        public List<VolumeFreeSpace> mlstFreeSpaceVolumes = new List<VolumeFreeSpace>();
        public List<VolumesOnPartition> mlstVolumesOnPartition = new List<VolumesOnPartition>();
        public double mManufacturerSize;
        public double mWindowsSize;
        public SmartDeviceIdentity mDeviceIdentity;
        public SmartAttributesContainer mSmartAttributes;
        public SmartThresholdContainer mSmartThreshold;
        public SmartSummaryLog mSmartErrorLog;
        public PhyLog mPhyLog;
    }

    public class VolumesOnPartition
    {
        public string mName = "";
        public List<PieGraphPair> mlstPoints = new List<PieGraphPair>();

        public VolumesOnPartition(string pName, List<PieGraphPair> plstPoints)
        {
            mName = pName;
            // The passed list itself is stored, replacing the empty default, so later changes to
            // that list show up here.
            mlstPoints = plstPoints;
        }
    }

    public class VolumeFreeSpace
    {
        public string mName = "";
        public float mUsedValue = 0;
        public float mFreeValue = 0;
        /// <summary>
        /// Stores the used and free amounts as given, without computing or checking them.
        /// </summary>
        public VolumeFreeSpace(string pName, float pUsedValue, float pFreeValue)
        {
            mName = pName;
            mUsedValue = pUsedValue;
            mFreeValue = pFreeValue;
        }
    }
}
