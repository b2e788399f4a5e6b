/*
 * Holds one swConfigFile in memory, shared by every accessor and guarded by a single lock. load
 * replaces it from Config.xml in the working directory, falling back to defaults, and save writes
 * it back as XML. Setters change only the in-memory copy, so a change survives a restart only if
 * save runs afterwards. setStartWithWindows is the one setter that also acts at once, adding or
 * removing the user's startup entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace HDD_Monitor
{
    /// <summary>
    /// The program's settings: one swConfigFile, kept as Config.xml in the user's data folder
    /// beside DeviceAttributes.xml.
    /// </summary>
    public static class swConfig
    {
        /// <summary>
        /// Starts with defaults, so getters called before load return the swConfigFile defaults.
        /// load swaps in a new instance rather than editing this one.
        /// </summary>
        private static swConfigFile mConfig = new swConfigFile();
        /// <summary>
        /// load, save and each accessor lock on this object, so no read or write can interleave
        /// with load swapping the instance or with save serializing it.
        /// </summary>
        private static Object mLock = new Object();

        /// <summary>
        /// The folder of the program's data, where Config.xml and StatusLog.mdb are kept.
        /// </summary>
        public static string getWorkingDirectory()
        {
            // Resolves under the user's Personal special folder (Documents) with two fixed
            // subfolders. Nothing here creates the folder; save does that before writing.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Synodex", "HDD Monitor");
        }

        public static string getConfigFile()
        {
            return Path.Combine(getWorkingDirectory(), "Config.xml");
        }

        /// <summary>
        /// The program's own exe.
        /// </summary>
        public static string getStartUpApplication()
        {
            // Application.ExecutablePath is the full path of the running exe; setStartWithWindows
            // quotes it for the startup entry.
            return Application.ExecutablePath;
        }

        /// <summary>
        /// Reads Config.xml; a missing or unreadable file gives the defaults.
        /// </summary>
        public static void load()
        {
            lock (mLock)
            {
                try
                {
                    // FileMode.Open throws when Config.xml is absent, so a first run falls into
                    // the catch below.
                    using (FileStream lStream = new FileStream(getConfigFile(), FileMode.Open, FileAccess.Read))
                    {
                        // The whole object is replaced, so any field missing from the file keeps
                        // the value that the swConfigFile constructor or its initializers give it.
                        mConfig = (swConfigFile)new XmlSerializer(typeof(swConfigFile)).Deserialize(lStream);
                    }
                }
                catch (Exception)
                {
                    // Any failure, whether a missing file, bad XML or a type mismatch, discards
                    // the current settings and starts over from defaults, and nothing is reported.
                    mConfig = new swConfigFile();
                }
            }
        }

        public static void save()
        {
            lock (mLock)
            {
                // Creates the folder on the first save and does nothing if it already exists.
                Directory.CreateDirectory(getWorkingDirectory());
                // FileMode.Create truncates an existing file, so the new XML replaces the old
                // rather than overlaying it. Exceptions here are not caught and reach the caller.
                using (FileStream lStream = new FileStream(getConfigFile(), FileMode.Create))
                {
                    new XmlSerializer(typeof(swConfigFile)).Serialize(lStream, mConfig);
                }
            }
        }

        /// <summary>
        /// Only a setter is defined for this field here.
        /// </summary>
        public static void setEnabledDiskUsageCount(int pValue) { lock (mLock) { mConfig.mEnabledDiskUsageCount = pValue; } }

        /// <summary>
        /// The value is stored as given; neither this getter nor the setter checks its range.
        /// </summary>
        public static int getPollingInterval() { lock (mLock) { return mConfig.mPollingInterval; } }
        public static void setPollingInterval(int pValue) { lock (mLock) { mConfig.mPollingInterval = pValue; } }
        public static bool getStartWithWindows() { lock (mLock) { return mConfig.mStartWithWindows; } }
        public static void setStartWithWindows(bool pValue)
        {
            // Only the field update is locked; the startup-entry calls run outside mLock.
            lock (mLock) { mConfig.mStartWithWindows = pValue; }
            // The Run entry starts the program hidden in the tray.
            swWindowsStartup.setProgramPath("\"" + getStartUpApplication() + "\"");
            swWindowsStartup.setArguments("startup");
            // The flag reaches Config.xml only through a later save, but the startup entry changes
            // immediately.
            if (pValue)
                swWindowsStartup.addCurrentUser();
            else
                swWindowsStartup.removeCurrentUser();
        }
        public static bool getLargeWindow() { lock (mLock) { return mConfig.mLargeWindow; } }
        public static void setLargeWindow(bool pValue) { lock (mLock) { mConfig.mLargeWindow = pValue; } }
        /// <summary>
        /// The mail settings below are plain fields, read and written as given; nothing here checks
        /// addresses or the port.
        /// </summary>
        public static bool getEmailAlert() { lock (mLock) { return mConfig.mEmailAlert; } }
        public static void setEmailAlert(bool pValue) { lock (mLock) { mConfig.mEmailAlert = pValue; } }
        public static string getToEmailAddress() { lock (mLock) { return mConfig.mToEmailAddress; } }
        public static void setToEmailAddress(string pValue) { lock (mLock) { mConfig.mToEmailAddress = pValue; } }
        public static string getFromEmailAddress() { lock (mLock) { return mConfig.mFromEmailAddress; } }
        public static void setFromEmailAddress(string pValue) { lock (mLock) { mConfig.mFromEmailAddress = pValue; } }
        public static string getMailServer() { lock (mLock) { return mConfig.mMailServer; } }
        public static void setMailServer(string pValue) { lock (mLock) { mConfig.mMailServer = pValue; } }
        public static int getMailPort() { lock (mLock) { return mConfig.mMailPort; } }
        public static void setMailPort(int pValue) { lock (mLock) { mConfig.mMailPort = pValue; } }
        public static string getUserName() { lock (mLock) { return mConfig.mUserName; } }
        public static void setUserName(string pValue) { lock (mLock) { mConfig.mUserName = pValue; } }
        public static string getPassword() { lock (mLock) { return mConfig.mPassword; } }
        public static void setPassword(string pValue) { lock (mLock) { mConfig.mPassword = pValue; } }
        public static bool getUseDefaultCredentials() { lock (mLock) { return mConfig.mUseDefaultCredentials; } }
        public static void setUseDefaultCredentials(bool pValue) { lock (mLock) { mConfig.mUseDefaultCredentials = pValue; } }
        /// <summary>
        /// Several accessors are named differently from their fields, such as mUsesSSL here and
        /// mAllowSelfSigned and mMonitorUncorrectableSector below; search by field name when
        /// tracing a setting.
        /// </summary>
        public static bool getUseSSL() { lock (mLock) { return mConfig.mUsesSSL; } }
        public static void setUseSSL(bool pValue) { lock (mLock) { mConfig.mUsesSSL = pValue; } }
        public static bool getAllowSelfSignedCertificates() { lock (mLock) { return mConfig.mAllowSelfSigned; } }
        public static void setAllowSelfSignedCertificates(bool pValue) { lock (mLock) { mConfig.mAllowSelfSigned = pValue; } }
        public static bool getMonitorTemperature() { lock (mLock) { return mConfig.mMonitorTemperature; } }
        public static void setMonitorTemperature(bool pValue) { lock (mLock) { mConfig.mMonitorTemperature = pValue; } }
        /// <summary>
        /// Each monitoring flag has its own limit field, and setting one does not change the other.
        /// </summary>
        public static int getMaxTemperature() { lock (mLock) { return mConfig.mMaxTemperature; } }
        public static void setMaxTemperature(int pValue) { lock (mLock) { mConfig.mMaxTemperature = pValue; } }
        public static bool getMonitorReallocatedSectorCount() { lock (mLock) { return mConfig.mMonitorReallocatedSectorCount; } }
        public static void setMonitorReallocatedSectorCount(bool pValue) { lock (mLock) { mConfig.mMonitorReallocatedSectorCount = pValue; } }
        public static int getMaxReallocatedSectorCount() { lock (mLock) { return mConfig.mMaxReallocatedSectorCount; } }
        public static void setMaxReallocatedSectorCount(int pValue) { lock (mLock) { mConfig.mMaxReallocatedSectorCount = pValue; } }
        public static bool getMonitorUncorrectableSectorCount() { lock (mLock) { return mConfig.mMonitorUncorrectableSector; } }
        public static void setMonitorUncorrectableSectorCount(bool pValue) { lock (mLock) { mConfig.mMonitorUncorrectableSector = pValue; } }
        public static int getMaxUncorrectableSectorCount() { lock (mLock) { return mConfig.mMaxUncorrectableSector; } }
        public static void setMaxUncorrectableSectorCount(int pValue) { lock (mLock) { mConfig.mMaxUncorrectableSector = pValue; } }
        public static bool getMonitorFreeSpace() { lock (mLock) { return mConfig.mMonitorFreeSpace; } }
        public static void setMonitorFreeSpace(bool pValue) { lock (mLock) { mConfig.mMonitorFreeSpace = pValue; } }
        /// <summary>
        /// Stored as an int; this class does not define what each mode number means.
        /// </summary>
        public static int getMonitorFreeSpaceMode() { lock (mLock) { return mConfig.mMonitorFreeSpaceMode; } }
        public static void setMonitorFreeSpaceMode(int pValue) { lock (mLock) { mConfig.mMonitorFreeSpaceMode = pValue; } }
        public static float getMinFreeSpacePercent() { lock (mLock) { return mConfig.mMinFreeSpacePercent; } }
        public static void setMinFreeSpacePercent(float pValue) { lock (mLock) { mConfig.mMinFreeSpacePercent = pValue; } }
        /// <summary>
        /// The maintenance flags below are independent booleans, and this class does not make one
        /// depend on another.
        /// </summary>
        public static bool getPerformDefrag() { lock (mLock) { return mConfig.mPerformDefrag; } }
        public static void setPerformDefrag(bool pValue) { lock (mLock) { mConfig.mPerformDefrag = pValue; } }
        public static int getMaintenanceDayOfMonth() { lock (mLock) { return mConfig.mMaintenanceDayOfMonth; } }
        public static void setMaintenanceDayOfMonth(int pValue) { lock (mLock) { mConfig.mMaintenanceDayOfMonth = pValue; } }
        public static decimal getMaintenanceTimeOfDay() { lock (mLock) { return mConfig.mMaintenanceTimeOfDay; } }
        public static void setMaintenanceTimeOfDay(decimal pValue) { lock (mLock) { mConfig.mMaintenanceTimeOfDay = pValue; } }
        public static bool getDiskCheckAllowRestart() { lock (mLock) { return mConfig.mDiskCheckAllowRestart; } }
        public static void setDiskCheckAllowRestart(bool pValue) { lock (mLock) { mConfig.mDiskCheckAllowRestart = pValue; } }
        public static bool getPerformCleanup() { lock (mLock) { return mConfig.mPerformCleanup; } }
        public static void setPerformCleanup(bool pValue) { lock (mLock) { mConfig.mPerformCleanup = pValue; } }
        public static bool getPerformDiskCheck() { lock (mLock) { return mConfig.mPerformDiskCheck; } }
        public static void setPerformDiskCheck(bool pValue) { lock (mLock) { mConfig.mPerformDiskCheck = pValue; } }
        public static bool getPerformMaintenance() { lock (mLock) { return mConfig.mPerformMaintenance; } }
        public static void setPerformMaintenance(bool pValue) { lock (mLock) { mConfig.mPerformMaintenance = pValue; } }
        public static bool getDiskUsageEnabled() { lock (mLock) { return mConfig.mDiskUsageEnabled; } }
        public static void setDiskUsageEnabled(bool pValue) { lock (mLock) { mConfig.mDiskUsageEnabled = pValue; } }
        public static bool getUseFahrenheit() { lock (mLock) { return mConfig.mUseFahrenheit; } }
        public static void setUseFahrenheit(bool pValue) { lock (mLock) { mConfig.mUseFahrenheit = pValue; } }
        public static long getLastStatusToast() { lock (mLock) { return mConfig.mLastStatusToast; } }
        public static void setLastStatusToast(long pValue) { lock (mLock) { mConfig.mLastStatusToast = pValue; } }
        public static int getSevereWarning() { lock (mLock) { return mConfig.mSevereWarning; } }
        public static void setSevereWarning(int pValue) { lock (mLock) { mConfig.mSevereWarning = pValue; } }
        /// <summary>
        /// Returns the stored List itself, so adding to or removing from the result changes the
        /// settings that save will write.
        /// </summary>
        public static List<swCustomAttribute> getCustomMonitoring() { lock (mLock) { return mConfig.mCustomMonitoring; } }
        /// <summary>
        /// Stores the caller's List reference rather than a copy.
        /// </summary>
        public static void setCustomMonitoring(List<swCustomAttribute> pValue) { lock (mLock) { mConfig.mCustomMonitoring = pValue; } }
        public static bool getFilterDeviceIdentity() { lock (mLock) { return mConfig.mFilterDeviceIdentity; } }
        public static void setFilterDeviceIdentity(bool pValue) { lock (mLock) { mConfig.mFilterDeviceIdentity = pValue; } }
        /// <summary>
        /// Like every accessor here, this holds the lock only for the single field read or write.
        /// </summary>
        public static bool getUseVolumeNames() { lock (mLock) { return mConfig.mUseVolumeNames; } }
        public static void setUseVolumeNames(bool pValue) { lock (mLock) { mConfig.mUseVolumeNames = pValue; } }
    }
}
