/*
 * Defines the settings object that an XmlSerializer writes to and reads from XML, plus two small
 * holders that pair a warning value with a new-warning flag. All settings are public fields with
 * initializers. The serializer builds the object with its parameterless constructor, then sets
 * only the fields found in the file, so any field missing from an older file keeps the default
 * shown here.
 */
using System;
using System.Xml.Serialization;
using HDD_Monitor;

namespace HDD_Monitor
{
    /// <summary>
    /// The constructor copies both arguments into public fields without checks, so any byte value
    /// is accepted.
    /// </summary>
    public class CustomWarning
    {
        public byte mAttribute;
        public bool mNewWarning;

        public CustomWarning(byte pAttribute, bool pNewWarning)
        {
            mAttribute = pAttribute;
            mNewWarning = pNewWarning;
        }
    }

    public class CombinedWarningHolder
    {
        public HardDriveManager.CombinedStatus mWarning;
        public bool mNewWarning;

        public CombinedWarningHolder(HardDriveManager.CombinedStatus pWarning, bool pNewWarning)
        {
            mWarning = pWarning;
            mNewWarning = pNewWarning;
        }
    }

    /// <summary>
    /// The empty Namespace writes the root and its fields without an XML namespace, and IsNullable
    /// false means the root is never written as an xsi:nil element.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class swConfigFile
    {
        public float mConfigVersion = 1;

        // Monitoring settings
        public int mPollingInterval = 10;
        public bool mStartWithWindows = true;
        public bool mLargeWindow = true;

        // Email settings
        public bool mEmailAlert = false;
        public string mToEmailAddress = "";
        public string mFromEmailAddress = "";
        public string mMailServer = "";
        public int mMailPort = 25;
        public string mUserName = "";
        public string mPassword = "";
        public bool mUseDefaultCredentials = false;
        public bool mUsesSSL = false; // Does the server use SSL?
        public bool mAllowSelfSigned = false;

        // Temperature SMART settings
        public bool mMonitorTemperature = true;
        public int mMaxTemperature = 65;

        // Reallocated SMART settings
        public bool mMonitorReallocatedSectorCount = true;
        public int mMaxReallocatedSectorCount = 10;

        // Current Pending SMART settings
        public bool mMonitorUncorrectableSector = true;
        public int mMaxUncorrectableSector = 1;

        // Free space monitoring
        public bool mMonitorFreeSpace = false;
        public int mMonitorFreeSpaceMode = 0;
        public float mMinFreeSpacePercent = 15;

        // Automatic maintenance tasks
        public bool mPerformDefrag = true;
        public int mMaintenanceDayOfMonth = 1;
        /// <summary>
        /// This constructor takes low, middle and high 32-bit parts, a sign and a scale, so 20 with
        /// scale 1 gives 20 / 10 = 2.0.
        /// </summary>
        public decimal mMaintenanceTimeOfDay = new decimal(20, 0, 0, false, 1);
        public bool mDiskCheckAllowRestart = false;
        public bool mPerformCleanup = true;
        public bool mPerformDiskCheck = true;
        public bool mPerformMaintenance = true;

        public int mWarnNoAutomaticRefresh = 0;

        public bool mDiskUsageEnabled = false;
        public int mEnabledDiskUsageCount = 0;

        public bool mUseFahrenheit = false;

        public long mLastStatusToast = 0;

        public int mSevereWarning = 25;
        /// <summary>
        /// Initialized here so a file with no entries still yields an empty list rather than null.
        /// </summary>
        public System.Collections.Generic.List<swCustomAttribute> mCustomMonitoring = new System.Collections.Generic.List<swCustomAttribute>();

        // Version 2 Changes
        public bool mFilterDeviceIdentity = true;

        public bool mUseVolumeNames = false;
        public int mWarnLimitedMode = 0;
    }
}
