using System;
using System.Collections.Generic;
using System.Linq;

namespace HDD_Monitor
{
    // This class contains all of the info relating to a single hard drive.
    // This also should have been named Disk.
    // This class must always be shared with a lock statement.
    // Stores various information about this hard drive, and a lot of access methods.
    // This class can be treated a bit like a forier readonly structure if you create a new one from the access methods at the bottom.
    public class HardDrive
    {
        /// <summary>
        /// Per-instance lock that every member takes. It is a private object, not the HardDrive
        /// itself, so a caller's lock(drive) statement and this lock are separate: holding one does
        /// not hold the other. C# lock (Monitor) is re-entrant on the same thread, which is what
        /// lets members call other locked properties of this drive while already holding it.
        /// </summary>
        private object mLock = new object();

        // This is the same as the mNewStatusWarning from the HardDriveManager class.
        // But this is the value actually gets set after a drive status update.
        public bool NewStatusWarning
        {
            get
            {
                lock (mLock)
                {
                    return mNewStatusWarning;
                }
            }
            set
            {
                lock (mLock)
                {
                    mNewStatusWarning = value;
                }
            }
        }
        private bool mNewStatusWarning = false;

        // Used to clear out all old status data.
        // Called when you are resetting everything.
        public void ClearLast()
        {
            // Resets only the per-update status memory: overall status, temperature, both warning
            // lists and the new-warning flag. Identity strings, drive letters, access mode,
            // capability flags, polling times and SelfTestStarted are kept, so a reset does not
            // force access detection to run again.
            lock (mLock)
            {
                mLastStatus = -1;
                mLastTemperature = -1;
                // Clear empties the list object in place. Anyone who fetched it through
                // LastProgramStatus or LastCustomAttributeWarning sees it emptied too. A drive
                // filled by CopyTo has its own lists and is not affected.
                mLastProgramStatus.Clear();
                mLastCustomAttributesWarning.Clear();
                mNewStatusWarning = false;
            }
        }

        // The last known status of this drive as overall.
        public int LastStatus
        {
            get
            {
                lock (mLock)
                {
                    return mLastStatus;
                }
            }
            set
            {
                lock (mLock)
                {
                    // Values outside -1..4 are dropped silently and the old value stays. The range
                    // matches the Status enum, NoStatus (-1) through Severe_Warning (4). For
                    // example, setting 5 leaves LastStatus unchanged, and so does setting -2.
                    // Adding a Status member above 4 needs this bound raised.
                    if (value >= -1 && value <= 4)
                    {
                        mLastStatus = value;
                    }
                }
            }
        }
        private int mLastStatus = -1;

        // The last known program status of this drive.
        // Caused only by WMI & complied programs into overall status.
        // Used for telling if a pop-up alert is needed or not.
        public List<CombinedWarningHolder> LastProgramStatus
        {
            get
            {
                lock (mLock)
                {
                    // Returns the live list, not a copy. The lock covers only fetching the
                    // reference. Reading or changing the list afterwards happens outside this
                    // drive's lock, unless the caller goes through the Add/Contains/Clear members.
                    return mLastProgramStatus;
                }
            }
            set
            {
                lock (mLock)
                {
                    // Stores the caller's list object as is, so later changes the caller makes to
                    // that list show up here. Assigning null would make the Add, Contains and
                    // Clear members and CopyTo throw when they use it.
                    mLastProgramStatus = value;
                }
            }
        }
        private List<CombinedWarningHolder> mLastProgramStatus = new List<CombinedWarningHolder>();

        // Used to clear out all old status data.
        // Called when you are resetting everything.
        public void ClearLastProgramStatus()
        {
            lock (mLock)
            {
                mLastProgramStatus.Clear();
            }
        }

        // Control function to add a value to the end of the last program status vector safely.
        // pWarrning tells if a new warning is contained in this status
        // (this variable is an ugly hack for pop-up alerts).
        public void AddLastProgramStatus(HardDriveManager.CombinedStatus pStatus, bool pNewWarning = false)
        {
            lock (mLock)
            {
                // Duplicates are not rejected. The same status can be added twice, for example
                // once with and once without the new-warning flag, and Contains still reports it
                // once as true.
                mLastProgramStatus.Add(new CombinedWarningHolder(pStatus, pNewWarning));
            }
        }

        // Control function to test if the vector contains a value.
        public bool LastProgramStatusContains(HardDriveManager.CombinedStatus pStatus)
        {
            lock (mLock)
            {
                // Linear scan that compares only mWarning. The new-warning flag stored with each
                // entry plays no part in the match. An empty list gives false.
                for (int i = 0; i < mLastProgramStatus.Count; i++)
                {
                    if (mLastProgramStatus[i].mWarning == pStatus)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        // The last known warning status of customized attributes.
        // Used for telling if a pop-up alert is needed or not.
        public List<CustomWarning> LastCustomAttributeWarning
        {
            get
            {
                lock (mLock)
                {
                    // Same as LastProgramStatus: the live list is returned and the lock guards
                    // only the reference read.
                    return mLastCustomAttributesWarning;
                }
            }
            set
            {
                lock (mLock)
                {
                    // Keeps the caller's list object itself. A null here breaks the Add, Contains
                    // and Clear members and CopyTo.
                    mLastCustomAttributesWarning = value;
                }
            }
        }
        private List<CustomWarning> mLastCustomAttributesWarning = new List<CustomWarning>();

        // Used to clear out all old status data.
        // Called when you are resetting everything.
        public void ClearLastCustomAttributeWarning()
        {
            lock (mLock)
            {
                mLastCustomAttributesWarning.Clear();
            }
        }

        // Control function to add a value to the end of the custom attributes status vector safely.
        public void AddLastCustomAttributeWarning(byte pAttribute, bool pNewWarning)
        {
            lock (mLock)
            {
                // No duplicate check. Calling this twice for the same attribute byte adds two
                // entries.
                mLastCustomAttributesWarning.Add(new CustomWarning(pAttribute, pNewWarning));
            }
        }

        // Control function to test if the vector contains a value.
        public bool LastCustomAttributeWarningContains(byte pAttribute)
        {
            lock (mLock)
            {
                // Matches on the attribute byte only. The new-warning flag is ignored and an empty
                // list gives false.
                for (int i = 0; i < mLastCustomAttributesWarning.Count; i++)
                {
                    if (mLastCustomAttributesWarning[i].mAttribute == pAttribute)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        // Last know temperature of this drive.
        // -1 is to be used as unknown value.
        public int LastTempature
        {
            get
            {
                lock (mLock)
                {
                    return mLastTemperature;
                }
            }
            set
            {
                lock (mLock)
                {
                    // Unlike LastStatus, there is no range check here. Any int is stored, and -1
                    // is the only value other code treats as unknown.
                    mLastTemperature = value;
                }
            }
        }
        private int mLastTemperature = -1;

        // The volume name of this drive.
        // Only for divisions and software raids!
        public string VolumeName
        {
            get
            {
                lock (mLock)
                {
                    return mVolumeName;
                }
            }
            set
            {
                lock (mLock)
                {
                    mVolumeName = value;
                }
            }
        }
        private string mVolumeName = "";

        // The manufacturer of this drive, this can currently not be set by us.
        public string Manufacturer
        {
            get
            {
                lock (mLock)
                {
                    return mManufacturer;
                }
            }
            set
            {
                lock (mLock)
                {
                    mManufacturer = value;
                }
            }
        }
        private string mManufacturer = "";

        // Can this drive perform offline self test.
        public bool ResumableOffline
        {
            get
            {
                lock (mLock)
                {
                    return mResumableOffline;
                }
            }
            set
            {
                lock (mLock)
                {
                    mResumableOffline = value;
                }
            }
        }
        private bool mResumableOffline = false;

        // How long until the short self test is completed on this drive.
        public int SelfTestPollingTime
        {
            get
            {
                lock (mLock)
                {
                    return mSelfTestPollingTime;
                }
            }
            set
            {
                lock (mLock)
                {
                    mSelfTestPollingTime = value;
                }
            }
        }
        private int mSelfTestPollingTime = 0;

        // How long until the extended self test is completed on this drive.
        public int ExtendedSelfTestPollingTime
        {
            get
            {
                lock (mLock)
                {
                    return mExtendedSelfTestPollingTime;
                }
            }
            set
            {
                lock (mLock)
                {
                    mExtendedSelfTestPollingTime = value;
                }
            }
        }
        private int mExtendedSelfTestPollingTime = 0;

        // How long until the conveyance self test is completed on this drive.
        public int ConveyanceSelfTestPollingTime
        {
            get
            {
                lock (mLock)
                {
                    return mConveyanceSelfTestPollingTime;
                }
            }
            set
            {
                lock (mLock)
                {
                    mConveyanceSelfTestPollingTime = value;
                }
            }
        }
        private int mConveyanceSelfTestPollingTime = 0;

        // True if a self test has been started on this drive.
        // This doesn't check to see if there is a self test, just internal memory if one was started.
        public bool SelfTestStarted
        {
            get
            {
                lock (mLock)
                {
                    return mSelfTestStarted;
                }
            }
            set
            {
                lock (mLock)
                {
                    mSelfTestStarted = value;
                }
            }
        }
        private bool mSelfTestStarted = false;



        // Can we get device ID's from this drive for drive number queries.
        public bool CapableDeviceID
        {
            get
            {
                lock (mLock)
                {
                    return mCapableDeviceId;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableDeviceId = value;
                }
            }
        }
        private bool mCapableDeviceId = false;


        // Can we get SMART versions from this drive.
        public bool CapableSmartVersion
        {
            get
            {
                lock (mLock)
                {
                    return mCapableSmartVersion;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableSmartVersion = value;
                }
            }
        }
        private bool mCapableSmartVersion = false;


        // Can we get SMART status for this drive.
        public bool CapableStatus
        {
            get
            {
                lock (mLock)
                {
                    return mCapableStatus;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableStatus = value;
                }
            }
        }
        private bool mCapableStatus = false;


        // Can we get SMART attributes for this drive. 
        // Which means also temperature.
        public bool CapableAttributes
        {
            get
            {
                lock (mLock)
                {
                    return mCapableAttributes;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableAttributes = value;
                }
            }
        }
        private bool mCapableAttributes = false;


        // Can we get SMART thresholds for this drive.
        public bool CapableThresholds
        {
            get
            {
                lock (mLock)
                {
                    return mCapableThresholds;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableThresholds = value;
                }
            }
        }
        private bool mCapableThresholds = false;


        // Can we get SMART error log for this drive.
        public bool CapableErrorLog
        {
            get
            {
                lock (mLock)
                {
                    return mCapableErrorLog;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableErrorLog = value;
                }
            }
        }
        private bool mCapableErrorLog = false;


        // Can we get SMART self test log for this drive.
        public bool CapableSelfTestLog
        {
            get
            {
                lock (mLock)
                {
                    return mCapableSelfTestLog;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableSelfTestLog = value;
                }
            }
        }
        private bool mCapableSelfTestLog = false;


        // Can we get SMART extended self test log for this drive.
        public bool CapableExtendedSelfTestLog
        {
            get
            {
                lock (mLock)
                {
                    return mCapableExtendedSelfTestLog;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapableExtendedSelfTestLog = value;
                }
            }
        }
        private bool mCapableExtendedSelfTestLog = false;


        // Can we get SMART phy log for this drive.
        public bool CapablePhyLog
        {
            get
            {
                lock (mLock)
                {
                    return mCapablePhyLog;
                }
            }
            set
            {
                lock (mLock)
                {
                    mCapablePhyLog = value;
                }
            }
        }
        private bool mCapablePhyLog = false;



        // The standard device ID from windows device enumeration.
        public string DeviceID
        {
            get
            {
                lock (mLock)
                {
                    return mDeviceID;
                }
            }
            set
            {
                lock (mLock)
                {
                    mDeviceID = value;
                }
            }
        }
        private string mDeviceID = "";


        // The PNP device ID from windows device enumeration.
        public string PNPDeviceID
        {
            get
            {
                lock (mLock)
                {
                    return mPNPDeviceID;
                }
            }
            set
            {
                lock (mLock)
                {
                    mPNPDeviceID = value;
                }
            }
        }
        private string mPNPDeviceID = "";


        // The serial number of this drive.
        public string SerialNumber
        {
            get
            {
                lock (mLock)
                {
                    return mSerialNumber;
                }
            }
            set
            {
                lock (mLock)
                {
                    mSerialNumber = value;
                }
            }
        }
        private string mSerialNumber = "";


        // The model number of this drive.
        // This is also known as the drive name.
        public string ModelNumber
        {
            get
            {
                lock (mLock)
                {
                    return mModelNumber;
                }
            }
            set
            {
                lock (mLock)
                {
                    mModelNumber = value;
                }
            }
        }
        /// <summary>
        /// Starts as "Unknown", not empty. Because of that, GetADriveName falls back to the PNP
        /// device ID only after the model number has been set to a blank string.
        /// </summary>
        private string mModelNumber = "Unknown";


        // The current access mode used for this drive, and a control function to return it as a string.
        // Basically they are all the accesses that are able to work without the few programs or the user can add.
        public int CurrentAccessMode
        {
            get
            {
                lock (mLock)
                {
                    return mCurrentAccessMode;
                }
            }
            set
            {
                lock (mLock)
                {
                    // Values outside -1..8 are dropped silently and the previous mode stays.
                    // Because of this, DetectSmartCapable keeps the old mode if the stored user
                    // method is out of range. The bound follows the enum numbers, not the member
                    // count, so 2 and 3 pass this check.
                    if (value >= (int)DriveAccessMode.None && value <= (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        mCurrentAccessMode = value;
                    }
                }
            }
        }
        public string CurrentAccessModeToString()
        {
            lock (mLock)
            {
                // Reads through the property, which takes mLock again on this thread. That is
                // allowed because the lock is re-entrant.
                if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                {
                    return "ATA";
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                {
                    return "ATA Passthrough";
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                {
                    return "SCSI to ATA";
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                {
                    return "SunPlus SCSI to ATA";
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                {
                    return "Alternate";
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                {
                    return "WMI";
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                {
                    return "WMI-SCSI";
                }
                else
                {
                    // Covers None and any accepted mode without its own branch, for example 2 or
                    // 3.
                    return "-";
                }
            }
        }
        private int mCurrentAccessMode = (int)DriveAccessMode.None;


        // This allows the program or a user to force/override what access method is used for this drive.
        // Windows PnP device is used for the drive identification here.
        // Setting it to -1 removes the value set.
        public int UserAccessMethod
        {
            get
            {
                lock (mLock)
                {
                    // Not cached in this object. Each read asks swStatusLogging, keyed by the PNP
                    // device ID, so it reflects whatever is stored there now. DetectSmartCapable
                    // treats -1 as no user choice.
                    return swStatusLogging.getAccessMethod(mPNPDeviceID);
                }
            }
            set
            {
                lock (mLock)
                {
                    // Values outside None..SCSItoATA_SunPlus are ignored, with nothing stored and
                    // nothing changed.
                    if (value >= (int)DriveAccessMode.None && value <= (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        if (value == (int)DriveAccessMode.None)
                        {
                            // Clearing the user choice goes through a reset keyed by both serial
                            // number and PNP ID. CurrentAccessMode and the capability flags are
                            // left as they are until DetectSmartCapable runs again.
                            swStatusLogging.resetAccessTable(mSerialNumber, mPNPDeviceID);
                        }
                        else
                        {
                            // The order matters. The choice is stored first, then applied as the
                            // current mode, and only then are capabilities re-read, so the Capable
                            // flags describe the new mode. The mode is applied without probing
                            // whether it works.
                            swStatusLogging.addAccessMethod(mPNPDeviceID, value);
                            CurrentAccessMode = value;
                            CheckCapabilities();
                        }
                    }
                }
            }
        }


        // The drive letters of this drive.
        public List<string> DriveLetterList
        {
            get
            {
                lock (mLock)
                {
                    // Live list returned, like the warning lists. Changes made through it change
                    // this drive's letters.
                    return mDriveLetter;
                }
            }
            set
            {
                lock (mLock)
                {
                    mDriveLetter = value;
                }
            }
        }
        public string DriveLetter
        {
            get
            {
                lock (mLock)
                {
                    // An empty list gives "" instead of throwing.
                    if (mDriveLetter.Count != 0)
                    {
                        return mDriveLetter[0];
                    }
                    return "";
                }
            }
            set
            {
                lock (mLock)
                {
                    // Replaces only the first letter and keeps any others. On an empty list the
                    // value becomes the only entry.
                    if (mDriveLetter.Count != 0)
                    {
                        mDriveLetter[0] = value;
                    }
                    else
                    {
                        mDriveLetter.Add(value);
                    }
                }
            }
        }
        private List<string> mDriveLetter = new List<string>();


        // This copies all values from this drive to the new drive paramater.
        // The new drive value won't look anything like this drive that calls this function.
        // It also copies the lists through arrays to decouple the memory references.
        public void CopyTo(HardDrive pNewDrive)
        {
            lock (mLock)
            {
                // Holds this drive's lock while writing into pNewDrive. Some targets go through
                // pNewDrive's setters, which take pNewDrive's lock. Others are written straight to
                // its fields, which do not. Each drive keeps its own mLock, and pNewDrive must not
                // be null.
                pNewDrive.DeviceID = mDeviceID;
                pNewDrive.mPNPDeviceID = mPNPDeviceID;
                pNewDrive.mModelNumber = mModelNumber;
                pNewDrive.mSerialNumber = mSerialNumber;
                // The value was already range-checked when it was stored here, so pNewDrive's
                // setter accepts it.
                pNewDrive.CurrentAccessMode = mCurrentAccessMode;
                pNewDrive.VolumeName = mVolumeName;

                // The lists are copied through arrays into new List objects, so adding to or
                // clearing one drive's list never touches the other's. The elements themselves are
                // carried over as they are. An empty list gives an empty copy.
                string[] lLetters = new string[mDriveLetter.Count];
                mDriveLetter.CopyTo(lLetters);
                pNewDrive.DriveLetterList = lLetters.ToList();

                // Every other per-drive field is copied as well. This includes the status memory,
                // capability flags and self-test state, so the copy answers queries the same way
                // this drive does without running detection again.
                pNewDrive.mLastStatus = mLastStatus;
                pNewDrive.mLastTemperature = mLastTemperature;
                CombinedWarningHolder[] lStatusWarning = new CombinedWarningHolder[mLastProgramStatus.Count];
                mLastProgramStatus.CopyTo(lStatusWarning);
                pNewDrive.mLastProgramStatus = lStatusWarning.ToList();
                CustomWarning[] lCustomWarnings = new CustomWarning[mLastCustomAttributesWarning.Count];
                mLastCustomAttributesWarning.CopyTo(lCustomWarnings);
                pNewDrive.mLastCustomAttributesWarning = lCustomWarnings.ToList();
                pNewDrive.NewStatusWarning = mNewStatusWarning;

                pNewDrive.Manufacturer = mManufacturer;

                pNewDrive.mCapableDeviceId = mCapableDeviceId;
                pNewDrive.mCapableSmartVersion = mCapableSmartVersion;
                pNewDrive.mCapableStatus = mCapableStatus;
                pNewDrive.mCapableAttributes = mCapableAttributes;
                pNewDrive.mCapableThresholds = mCapableThresholds;
                pNewDrive.mCapableErrorLog = mCapableErrorLog;
                pNewDrive.mCapableSelfTestLog = mCapableSelfTestLog;
                pNewDrive.mCapableExtendedSelfTestLog = mCapableExtendedSelfTestLog;
                pNewDrive.mCapablePhyLog = mCapablePhyLog;

                pNewDrive.mResumableOffline = mResumableOffline;
                pNewDrive.mSelfTestPollingTime = mSelfTestPollingTime;
                pNewDrive.mExtendedSelfTestPollingTime = mExtendedSelfTestPollingTime;
                pNewDrive.mConveyanceSelfTestPollingTime = mConveyanceSelfTestPollingTime;
                pNewDrive.mSelfTestStarted = mSelfTestStarted;
            }
        }


        // Explicit control function to get the displayed name for this drive.
        // Checks to see if the user wants to use volume names & if so if there is a volume name,
        // else it's the drive name, aka model number.
        public string GetDisplayName()
        {
            lock (mLock)
            {
                // The volume name wins only when the setting is on and the name is not blank after
                // Trim. A name of only spaces falls back to the model number, and the untrimmed
                // name is what gets returned.
                if (swConfig.getUseVolumeNames() && mVolumeName.Trim() != "")
                {
                    return mVolumeName;
                }
                return ModelNumber;
            }
        }


        // This gets the best identifier for this drive, in this order.
        // Serial Number
        // Model Number
        // Windows enumeration PNP Device ID
        public string GetADriveName()
        {
            lock (mLock)
            {
                // Blank means empty or only whitespace after Trim. Example: serial "  ", model "X"
                // gives "X". Serial blank and model never set gives "Unknown". The PNP ID is
                // returned even when it is itself empty.
                if (mSerialNumber.Trim() != "")
                {
                    return mSerialNumber;
                }
                else if (mModelNumber.Trim() != "")
                {
                    return mModelNumber;
                }
                else
                {
                    return mPNPDeviceID;
                }
            }
        }


        // This tests the SMART capabilities of this drive.
        // True if able to read at least the SMART status from this drive.
        // Function also sets the current optimal access mode in this drive if true is returned.
        public bool DetectSmartCapable()
        {
            lock (mLock)
            {
                // A method the user stored for this PNP ID overrides probing. When one exists,
                // only that method is tried and the fixed probe order below is skipped.
                int lUserMethod = swStatusLogging.getAccessMethod(mPNPDeviceID);   // Get if there is a user set access mode
                int lMethod;

                if (lUserMethod != -1)      // Valid user access method, check status
                {
                    CurrentAccessMode = lUserMethod;
                    // Success only when the probe returns exactly 1. A 0 or any other value gives
                    // false, while CurrentAccessMode stays set to the user's method.
                    lMethod = GetSmartCapable();
                    if (lMethod != 0)
                    {
                        if (lMethod == 1)
                        {
                            return true;        // Default access method works
                        }
                        else
                        {
                            return false;       // Default access mode failed.
                        }
                    }
                    else
                    {
                        return false;           // Default access method failed.
                    }
                }

                // Probe order is ATA, ATA passthrough, SCSI to ATA, SunPlus, Alternate, then WMI.
                // The first probe returning non-zero ends the search. Reordering these blocks
                // changes which method a drive ends up using whenever more than one answers.
                lMethod = swSmartDriveATA.getReference().isSmartCapable(DeviceID);     // Test ATA
                // Any non-zero result fixes the mode to this method, even a result other than 1.
                // In that case false is returned and the later methods are not tried. Only 0 moves
                // on to the next probe.
                if (lMethod != 0)
                {
                    CurrentAccessMode = (int)DriveAccessMode.ATA;
                    if (lMethod == 1)
                    {
                        return true;
                    }
                    return false;
                }

                lMethod = swSmartDriveATAPassthrough.getReference().isSmartCapable(DeviceID);      // Test ATA pass through
                if (lMethod != 0)
                {
                    CurrentAccessMode = (int)DriveAccessMode.ATAPassthrough;
                    if (lMethod == 1)
                    {
                        return true;
                    }
                    return false;
                }

                lMethod = swSmartDriveSCSItoATA.getReference().isSmartCapable(DeviceID);     // Test SCSI to ATA over pass through
                if (lMethod != 0)
                {
                    CurrentAccessMode = (int)DriveAccessMode.SCSItoATA;
                    if (lMethod == 1)
                    {
                        return true;
                    }
                    return false;
                }

                lMethod = swSmartDriveSCSItoATA_SunPlus.getReference().isSmartCapable(DeviceID);     // Test Sun SCSI to ATA over pass through
                if (lMethod != 0)
                {
                    CurrentAccessMode = (int)DriveAccessMode.SCSItoATA_SunPlus;
                    if (lMethod == 1)
                    {
                        return true;
                    }
                    return false;
                }

                lMethod = swSmartDriveAlternate.getReference().isSmartCapable(DeviceID);      // Test HDPARM like interface
                if (lMethod != 0)
                {
                    CurrentAccessMode = (int)DriveAccessMode.Alternate;
                    if (lMethod == 1)
                    {
                        return true;
                    }
                    return false;
                }

                // WMI is addressed by PNP device ID, while the probes above use DeviceID. WMI_SCSI
                // is never probed here and is reached only through a user-set method. When every
                // probe returns 0, the mode ends as None, after which the query methods return
                // their failure values and GetSmartStatus throws.
                lMethod = swSmartDriveWMI.getReference().isSmartCapable(PNPDeviceID);      // Test WMI
                if (lMethod != 0)
                {
                    CurrentAccessMode = (int)DriveAccessMode.WMI;
                    if (lMethod == 1)
                    {
                        return true;
                    }
                    return false;
                }

                // No access method worked, to bad.
                CurrentAccessMode = (int)DriveAccessMode.None;
                return false;
            }
        }


        // This tests the SMART capabilities of this drive.
        // 1 = True if able to read at least the SMART status from this drive, using CurrentAccessMode (which is set by the DetectSmartCapable function above).
        // 0 = False, something went wrong with the capabilities tester, or no access mode is set.
        public int GetSmartCapable()
        {
            lock (mLock)
            {
                // Re-probes only the current mode and passes the probe's code through unchanged.
                // This is how DetectSmartCapable checks a user-set method.
                if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                {
                    return swSmartDriveATA.getReference().isSmartCapable(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                {
                    return swSmartDriveATAPassthrough.getReference().isSmartCapable(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                {
                    return swSmartDriveSCSItoATA.getReference().isSmartCapable(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                {
                    return swSmartDriveSCSItoATA_SunPlus.getReference().isSmartCapable(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                {
                    return swSmartDriveAlternate.getReference().isSmartCapable(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                {
                    return swSmartDriveWMI.getReference().isSmartCapable(PNPDeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                {
                    return swSmartDriveWMISCSI.getReference().isSmartCapable(PNPDeviceID);
                }

                // Returned for None and for any accepted mode without a branch, such as 2 or 3.
                return 0;
            }
        }


        // This querys which attributes are supported/readable on this drive for calls like status and attributes.
        public void CheckCapabilities()
        {
            lock (mLock)
            {
                // The flags are cleared before dispatch, so a mode without a branch (None,
                // WMI_SCSI) leaves every listed capability false. CapableExtendedSelfTestLog is
                // not in this list and keeps its earlier value unless the access class sets it.
                CapableStatus = false;
                CapableSmartVersion = false;
                CapableDeviceID = false;
                CapableAttributes = false;
                CapableThresholds = false;
                CapableErrorLog = false;
                CapableSelfTestLog = false;
                CapablePhyLog = false;

                if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                {
                    // The access class receives this drive while mLock is held and sets the
                    // Capable properties through it. Those setters re-enter the lock on the same
                    // thread.
                    swSmartDriveATA.getReference().checkCapabilities(this);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                {
                    swSmartDriveATAPassthrough.getReference().checkCapabilities(this);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                {
                    swSmartDriveSCSItoATA.getReference().checkCapabilities(this);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                {
                    swSmartDriveSCSItoATA_SunPlus.getReference().checkCapabilities(this);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                {
                    swSmartDriveAlternate.getReference().checkCapabilities(this);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                {
                    swSmartDriveWMI.getReference().checkCapabilities(this);
                }
            }
        }


        // Gets the SMART status.
        // Throws an exception if an error occurs with reading the status.
        public bool GetSmartStatus()
        {
            lock (mLock)
            {
                // This is the only query that neither catches errors nor returns a failure value.
                // Exceptions from the access class reach the caller, and an unhandled mode throws
                // below, so callers must catch.
                if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                {
                    return swSmartDriveATA.getReference().queryStatusOK(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                {
                    return swSmartDriveATAPassthrough.getReference().queryStatusOK(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                {
                    return swSmartDriveSCSItoATA.getReference().queryStatusOK(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                {
                    return swSmartDriveSCSItoATA_SunPlus.getReference().queryStatusOK(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                {
                    return swSmartDriveAlternate.getReference().queryStatusOK(DeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                {
                    return swSmartDriveWMI.getReference().queryStatusOK(PNPDeviceID);
                }
                else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                {
                    return swSmartDriveWMISCSI.getReference().queryStatusOK(PNPDeviceID);
                }
                else
                {
                    throw new Exception("Status Access Method Not Implemented.");
                }
            }
        }


        // Reads the raw value for bytes of the SMART status log, all 512 bytes.
        // Returns a new byte[1] if an exception occurs.
        public byte[] GetRawSmartStatus()
        {
            lock (mLock)
            {
                try
                {
                    // A one-element array is the failure marker, both for a mode without a branch
                    // and for any exception. Callers tell it apart by Length == 1.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawStatusStructure(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawStatusStructure(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawStatusStructure(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryRawStatusStructure(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryRawStatusStructure(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryRawStatusStructure(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryRawStatusStructure(DeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
                catch (Exception)
                {
                    return new byte[1];
                }
            }
        }


        // Queries basic device information from the drive, such as extended SMART capabilities, drive model number etc.
        // Returns null if no access method can query the device identity for this drive, or if an exception occurs.
        // Right now implemented in:
        // SmartDriveATA
        // SmartDriveATAPassthrough
        // SmartDriveSCSItoATA
        // SmartDriveSCSItoATA_SunPlus
        public SmartDeviceIdentity GetDeviceIdentity()
        {
            try
            {
                // Catching outside the lock is fine because lock releases mLock when an exception
                // leaves it.
                lock (mLock)
                {
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryDeviceIdentity(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryDeviceIdentity(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryDeviceIdentity(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryDeviceIdentity(DeviceID);
                    }
                    else
                    {
                        // Only the four ATA-style modes answer. WMI, WMI_SCSI, Alternate and None
                        // give null, the same as a failed query.
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the raw data from the STAT IDENTITY command.
        // Returns a array of one value if there is an exception or no access method can query the device identity.
        public byte[] GetRawDeviceIdentity()
        {
            try
            {
                lock (mLock)
                {
                    // Same mode coverage as GetDeviceIdentity. Failure is a one-byte array instead
                    // of null.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawDeviceIdentity(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawDeviceIdentity(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawDeviceIdentity(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryRawDeviceIdentity(DeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Queries the SMART version from the drive.
        // Returns null if there is an exception or the access method can't query the SMART version for this drive.
        // Right now implemented in:
        // SmartDriveATA
        public SmartVersion GetSmartVersion()
        {
            try
            {
                lock (mLock)
                {
                    // Only direct ATA supports this query. Every other mode returns null without
                    // trying.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryVersion(DeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the raw data from the SMART get version command.
        // Returns a array of one value if there is an exception or the access method can't query the SMART version.
        public byte[] GetRawSmartVersion()
        {
            try
            {
                lock (mLock)
                {
                    // Only direct ATA. Any other mode and any exception both give a one-byte
                    // array.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawVersion(DeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Gets the temperature from the drive using pSmartData.
        // Returns -1 if the attribute isn't found or pSmartData is null.
        // Returns the raw first byte of the Temperature attribute if it's found.
        public int GetTemperature(SmartAttributesContainer pSmartData)
        {
            // The lock below is this drive's. It does not protect pSmartData, which the caller
            // must not change while this runs.
            if (pSmartData != null)
            {
                lock (mLock)
                {
                    for (int i = 0; i < pSmartData.mAttributes.Count; i++)
                    {
                        // The temperature attribute is found by its name, not by a fixed attribute
                        // number. The name compares case-insensitively, and the first match wins.
                        // No match, or an empty attribute list, gives -1.
                        if (swSmartDrive.getAttributeName(pSmartData.mAttributes[i].mAttribute, "", true).Equals("Temperature", StringComparison.OrdinalIgnoreCase))
                        {
                            // Only the raw first byte is used. Example: a matching attribute whose
                            // raw first byte is 38 returns 38.
                            return pSmartData.mAttributes[i].mRawFirstByte;
                        }
                    }
                    return -1;
                }
            }
            return -1;
        }


        // Returns the drive temperature as a string that you can display.
        // "NA" is returned if the temperature attribute isn't found or pSmartData is null.
        // Returns the raw first byte value of the Temperature attribute converted to a string if found.
        public string GetTemperatureAsString(SmartAttributesContainer pSmartData)
        {
            if (pSmartData != null)
            {
                lock (mLock)
                {

                    for (int i = 0; i < pSmartData.mAttributes.Count; i++)
                    {
                        // Same name lookup as GetTemperature. Example: raw first byte 38 gives
                        // "38", and no match gives "NA".
                        if (swSmartDrive.getAttributeName(pSmartData.mAttributes[i].mAttribute, "", true).Equals("Temperature", StringComparison.OrdinalIgnoreCase))
                        {
                            return pSmartData.mAttributes[i].mRawFirstByte.ToString();
                        }
                    }
                    return "NA";
                }
            }
            return "NA";
        }


        // Gets the temperature as a string for this drive using the internal access method correctly.
        // Returns NA if an error happens with something.
        // This method can be faster than the one above if you need are more interested in the speed the temperature is update then making
        // sure it's always there.
        public string GetTemperatureAsString()
        {
            try
            {
                lock (mLock)
                {
                    // Asks the device directly through the current mode and returns the access
                    // class's string as is. No mode and any exception both give "NA".
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryTemperature(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryTemperature(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryTemperature(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryTemperature(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryTemperature(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryTemperature(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryTemperature(DeviceID);
                    }
                    else
                    {
                        return "NA";
                    }
                }
            }
            catch (Exception)
            {
                return "NA";
            }
        }


        // Queries the numbers required for querying the SMART attributes/status/rawstatusstructure/etc. from the access method.
        // Returns null if no access method can query the device numbers, or if an exception occurs.
        public SmartDriveNumbers GetDriveNumbers()
        {
            try
            {
                lock (mLock)
                {
                    // Each branch hands its access class either DeviceID or PNPDeviceID. Keep each
                    // branch's argument as it stands when editing, since the classes key on
                    // different identifiers.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryDriveNumbers(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryDriveNumbers(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryDriveNumbers(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryDriveNumbers(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryDriveNumbers(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryDriveNumbers(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryDriveNumbers(PNPDeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the SMART attributes from the drive, along with some device basic info in the container class.
        // Returns null if this drive can't support SMART attribute collection or an exception happens when querying.
        // This can use a bit of resources, cpu to be exact so maybe duplicate this call if you can get away with it instead.
        public SmartAttributesContainer GetSmartAttributes()
        {
            try
            {
                lock (mLock)
                {
                    // The device query runs while mLock is held. Any other thread reading a
                    // property of this drive, such as a display refresh, waits until the query
                    // returns.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().querySmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().querySmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().querySmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().querySmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().querySmartAttributes(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().querySmartAttributes(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().querySmartAttributes(DeviceID);
                    }
                    else
                    {
                        // Null covers both an unsupported mode and a failed query, so callers
                        // cannot tell the two apart.
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Gets the raw data for SMART values.
        // Will return a byte[1] if an exception happens.
        public byte[] GetRawSmartAttributes()
        {
            try
            {
                lock (mLock)
                {
                    // Same mode coverage as GetSmartAttributes. Failure of any kind gives a
                    // one-element array.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawSmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawSmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawSmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryRawSmartAttributes(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryRawSmartAttributes(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryRawSmartAttributes(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryRawSmartAttributes(DeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Gets the SMART threshold values from the drive.
        // Returns null if this drive can't support SMART thresholds or an exception happens when querying.
        public SmartThresholdContainer GetSmartThreshold()
        {
            try
            {
                lock (mLock)
                {
                    // Null means no usable mode or a thrown exception.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryThreshold(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryThreshold(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryThreshold(PNPDeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the raw data for SMART attribute thresholds.
        // Will return a byte[1] if an exception happens.
        public byte[] GetRawSmartThreshold()
        {
            try
            {
                lock (mLock)
                {
                    // A one-byte array marks both an unsupported mode and an exception.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryRawThreshold(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryRawThreshold(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryRawThreshold(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryRawThreshold(PNPDeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Gets the SMART error log (summary error log) from the drive.
        // Returns null if this drive can't support SMART error logs or an exception happens when querying.
        // The data here is specially parsed by the class this interface is from.
        public SmartSummaryLog GetSmartErrorLog()
        {
            try
            {
                lock (mLock)
                {
                    // Null means no usable mode or a thrown exception.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryErrorLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryErrorLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryErrorLog(PNPDeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the raw data for SMART error log data.
        // Will return a byte[1] if an exception happens.
        public byte[] GetRawSmartErrorLog()
        {
            try
            {
                lock (mLock)
                {
                    // A one-byte array marks both an unsupported mode and an exception.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryRawErrorLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryRawErrorLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryRawErrorLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryRawErrorLog(PNPDeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Gets the SMART self test log (summary self test log) from the drive.
        // Returns null if this drive can't support SMART self test logs or an exception happens when querying.
        // The data here is specially parsed by the class this interface is from.
        public SmartSelfTestLog GetSmartSelfTestLog()
        {
            try
            {
                lock (mLock)
                {
                    // Null means no usable mode or a thrown exception.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().querySelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().querySelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().querySelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().querySelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().querySelfTestLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().querySelfTestLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().querySelfTestLog(PNPDeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the raw data for SMART self test log data.
        // Will return a byte[1] if an exception happens.
        public byte[] GetRawSmartSelfTestLog()
        {
            try
            {
                lock (mLock)
                {
                    // A one-byte array marks both an unsupported mode and an exception.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawSelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawSelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawSelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        return swSmartDriveSCSItoATA_SunPlus.getReference().queryRawSelfTestLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        return swSmartDriveWMI.getReference().queryRawSelfTestLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI_SCSI)
                    {
                        return swSmartDriveWMISCSI.getReference().queryRawSelfTestLog(PNPDeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        return swSmartDriveAlternate.getReference().queryRawSelfTestLog(PNPDeviceID);
                    }
                    else
                    {
                        return new byte[1];
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Gets the phy log from the drive.
        // Returns null if this drive can't support phy logs or an exception happens when querying.
        // The data here is specially parsed by the class this interface is from.
        public PhyLog GetPhyLog()
        {
            try
            {
                lock (mLock)
                {
                    // Only ATA, ATA passthrough and SCSI to ATA answer. SunPlus, WMI, WMI_SCSI,
                    // Alternate and None give null.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryPhyLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryPhyLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryPhyLog(DeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        // Gets the raw data for phy log data.
        // Will return a byte[1] if an exception happens.
        public byte[] GetRawPhyLog()
        {
            try
            {
                lock (mLock)
                {
                    // Same three modes as GetPhyLog. Callers must handle two failure results: null
                    // when the mode has no branch, and a one-byte array when an exception occurs.
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        return swSmartDriveATA.getReference().queryRawPhyLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        return swSmartDriveATAPassthrough.getReference().queryRawPhyLog(DeviceID);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        return swSmartDriveSCSItoATA.getReference().queryRawPhyLog(DeviceID);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }


        // Attempts to turn on SMART, disable and exception as it maybe already on.
        // Only works for a few access methods, so test it on your system first to see if you can use it.
        // It normal is able to be turned on at startup without our interference, so we can't set this effectly.
        public void SetSmartEnabledNoException()
        {
            // A single try surrounds all four calls. If one throws, the ones after it are skipped
            // and the error is dropped, so the order decides which methods still get the request.
            try
            {
                lock (mLock)
                {
                    // Sent through all four ATA-style classes regardless of CurrentAccessMode. WMI
                    // and Alternate are never asked.
                    swSmartDriveATA.getReference().setSmartEnabledNoExceptions(DeviceID, true);     // This call has a lot of problems and maybe even buggy :-(
                    swSmartDriveATAPassthrough.getReference().setSmartEnabledNoExceptions(DeviceID, true);
                    swSmartDriveSCSItoATA.getReference().setSmartEnabledNoExceptions(DeviceID, true);
                    swSmartDriveSCSItoATA_SunPlus.getReference().setSmartEnabledNoExceptions(DeviceID, true);
                }
            }
            catch (Exception) { }
        }


        // Command to start a self test on this drive.
        // pSelfTestType is the test's code: 0 offline collection, 1 short, 2 extended, 3 conveyance, 127 abort.
        public void StartSelfTest(byte pSelfTestType)
        {
            lock (mLock)
            {
                // Types 0 to 3 and 127 are passed to the access class unchanged. Any other value
                // does nothing. WMI_SCSI and None do nothing as well, and no error is reported in
                // either case. SelfTestStarted is not set here, and exceptions from the access
                // class are not caught.
                if (pSelfTestType == 0)
                {
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        swSmartDriveATA.getReference().startSmartTest(DeviceID, 0);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        swSmartDriveATAPassthrough.getReference().startSmartTest(DeviceID, 0);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        swSmartDriveSCSItoATA.getReference().startSmartTest(DeviceID, 0);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        swSmartDriveSCSItoATA_SunPlus.getReference().startSmartTest(DeviceID, 0);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        // WMI and Alternate receive the PNP device ID for self tests, while the
                        // four ATA-style classes receive DeviceID.
                        swSmartDriveWMI.getReference().startSmartTest(PNPDeviceID, 0);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        swSmartDriveAlternate.getReference().startSmartTest(PNPDeviceID, 0);
                    }
                }
                else if (pSelfTestType == 1)
                {
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        swSmartDriveATA.getReference().startSmartTest(DeviceID, 1);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        swSmartDriveATAPassthrough.getReference().startSmartTest(DeviceID, 1);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        swSmartDriveSCSItoATA.getReference().startSmartTest(DeviceID, 1);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        swSmartDriveSCSItoATA_SunPlus.getReference().startSmartTest(DeviceID, 1);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        swSmartDriveWMI.getReference().startSmartTest(PNPDeviceID, 1);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        swSmartDriveAlternate.getReference().startSmartTest(PNPDeviceID, 1);
                    }
                }
                else if (pSelfTestType == 2)
                {
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        swSmartDriveATA.getReference().startSmartTest(DeviceID, 2);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        swSmartDriveATAPassthrough.getReference().startSmartTest(DeviceID, 2);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        swSmartDriveSCSItoATA.getReference().startSmartTest(DeviceID, 2);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        swSmartDriveSCSItoATA_SunPlus.getReference().startSmartTest(DeviceID, 2);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        swSmartDriveWMI.getReference().startSmartTest(PNPDeviceID, 2);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        swSmartDriveAlternate.getReference().startSmartTest(PNPDeviceID, 2);
                    }
                }
                else if (pSelfTestType == 3 || pSelfTestType == 127)
                {
                    if (CurrentAccessMode == (int)DriveAccessMode.ATA)
                    {
                        swSmartDriveATA.getReference().startSmartTest(DeviceID, pSelfTestType);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.ATAPassthrough)
                    {
                        swSmartDriveATAPassthrough.getReference().startSmartTest(DeviceID, pSelfTestType);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA)
                    {
                        swSmartDriveSCSItoATA.getReference().startSmartTest(DeviceID, pSelfTestType);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.SCSItoATA_SunPlus)
                    {
                        swSmartDriveSCSItoATA_SunPlus.getReference().startSmartTest(DeviceID, pSelfTestType);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.WMI)
                    {
                        swSmartDriveWMI.getReference().startSmartTest(PNPDeviceID, pSelfTestType);
                    }
                    else if (CurrentAccessMode == (int)DriveAccessMode.Alternate)
                    {
                        swSmartDriveAlternate.getReference().startSmartTest(PNPDeviceID, pSelfTestType);
                    }
                }
            }
        }

        // The known access modes.
        // For SATA SSD and hybrid, SCSI to ATA is the best method so far as I know.
        public enum DriveAccessMode
        {
            /// <summary>
            /// These numbers are stored as plain ints in mCurrentAccessMode, compared as ints
            /// everywhere, and handed to swStatusLogging. The setters accept the range -1..8 by
            /// number. Renumbering a member or adding one past 8 changes which values are accepted
            /// and how stored values are read back.
            /// </summary>
            None = -1,                              // No Access Method Set, None device
            ATA = 0,                                // Direct ATA which supports SMART may have passthrough too.
                                                    // Rare can use with SSD's.
            SCSItoATA = 1,                          // The standard method for most users and most drives.
                                                    // Supports most drives.
                                                    // Converts commands from SCSI to ATA SMART.
            SCSI_IOTCL = 2,                         // Not used. Obsolete.
            /// <summary>
            /// Still inside the range the setters accept, but no dispatch branch handles 2 or 3.
            /// Such a mode shows "-", probes as 0, and gets failure results from the queries.
            /// </summary>
            SCSI = 3,                               // Not used. Obsolete.
            Alternate = 4,                          // HD Parm interface.
                                                    // Doesn't support newer drives.
            WMI = 5,                                // Uses SMART events for status.
            ATAPassthrough = 6,                     // RAID Controllers.
            WMI_SCSI = 7,                           // WMI over SCSI access modes.
            SCSItoATA_SunPlus = 8                   // SunPlus SCSI to ATA bridges.
        }

        // This is the built in warning level for the program.
        public enum Status
        {
            /// <summary>
            /// LastStatus accepts exactly this span, -1 through 4 (Unknown 0, OK 1, Warning 2, Fail
            /// 3, Severe_Warning 4). Adding or renumbering members needs that check changed to
            /// match.
            /// </summary>
            NoStatus = -1,
            Unknown = 0,
            OK,
            Warning,
            Fail,
            Severe_Warning
        }
    }
}
