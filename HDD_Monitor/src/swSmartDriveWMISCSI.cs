/*
 * Answers the swSmartDrive queries through WMI, reading the root\WMI classes
 * MSStorageDriver_ScsiInfoExceptions and MSStorageDriver_FailurePredictFunction and the
 * Win32_DiskDrive class. getReference hands out one lazily created instance. isSmartEnabled
 * decides from the device's ScsiInfoExceptions entry, and queryStatusOK and
 * queryRawStatusStructure call it first, throwing SmartUnavailable when it returns false. The two
 * log readers invoke ReadLogSectors on the matching FailurePredictFunction entry and accept only a
 * 512-byte result. The version, identity, attribute, threshold, self-test and enable operations
 * throw on every call, and checkCapabilities turns each probe's success or exception into a flag
 * on the HardDrive.
 */
using System;
using System.Management;
using System.Text;

namespace HDD_Monitor {
    public class swSmartDriveWMISCSI : swSmartDrive {
        #region Singleton stuff

        private static swSmartDriveWMISCSI mSelfReference = null;

        private swSmartDriveWMISCSI() {
            ;
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static swSmartDriveWMISCSI getReference() {
            if (mSelfReference == null) {
                mSelfReference = new swSmartDriveWMISCSI();
            }

            return mSelfReference;
        }

        #endregion

        /// <summary>
        /// Runs each probe in its own try block, so one failing query does not stop the rest. A
        /// flag is set to true only when its probe returns without throwing and, for the typed
        /// queries, returns non-null. No flag is set back to false here, so a flag already true on
        /// pDrive stays true. Because this class's status-structure, version, identity, attribute
        /// and threshold queries always throw, only the error-log and self-test-log probes can set
        /// a flag, and only when ReadLogSectors returns exactly 512 bytes.
        /// </summary>
        public override void checkCapabilities(HardDrive pDrive) {
            try {
                queryStatusStructure(pDrive.DeviceID);
                pDrive.CapableStatus = true;
            }
            catch (Exception) { }

            try {
                SmartVersion tempVersion = (SmartVersion)queryVersion(pDrive.DeviceID);

                if (tempVersion != null) {
                    pDrive.CapableSmartVersion = true;
                }
            }
            catch (Exception) { }

            try {
                SmartDeviceIdentity tempDeviceID = (SmartDeviceIdentity)queryDeviceIdentity(pDrive.DeviceID);

                if (tempDeviceID != null) {
                    pDrive.CapableDeviceID = true;
                }
            }
            catch (Exception) { }

            try {
                SmartAttributesContainer tempAttributes = (SmartAttributesContainer)querySmartAttributes(pDrive.DeviceID);

                if (tempAttributes != null) {
                    pDrive.CapableAttributes = true;
                }
            }
            catch (Exception) { }

            try {
                SmartThresholdContainer tempThresholds = (SmartThresholdContainer)queryThreshold(pDrive.DeviceID);

                if (tempThresholds != null) {
                    pDrive.CapableThresholds = true;
                }
            }
            catch (Exception) { }

            try {
                // This probe and the self-test probe below are the only ones here that contact the
                // drive. Each invokes ReadLogSectors through WMI, so they make up most of
                // checkCapabilities' running time.
                SmartSummaryLog tempErrorLog = (SmartSummaryLog)queryErrorLog(pDrive.DeviceID);

                if (tempErrorLog != null) {
                    pDrive.CapableErrorLog = true;
                }
            }
            catch (Exception) { }

            try {
                SmartSelfTestLog tempSelfTestLog = (SmartSelfTestLog)querySelfTestLog(pDrive.DeviceID);

                if (tempSelfTestLog != null) {
                    pDrive.CapableSelfTestLog = true;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Self-tests are not supported here. The method throws swCustomException for any arguments
        /// without examining pDeviceID or pTestType.
        /// </summary>
        public override void startSmartTest(string pDeviceID, byte pTestType) {
            throw new swCustomException("SMART Self Testing is not available for this HDD.", "swSmartDriveWMISCSI startSmartTest");
        }

        /// <summary>
        /// Throws for any input. A caller that must not throw uses setSmartEnabledNoExceptions
        /// instead.
        /// </summary>
        public override void setSmartEnabled(string pDeviceID, bool pEnabled) {
            throw new swCustomException("Enabling or Disabling Smart is not available for this HDD.", "swSmartDriveWMISCSI setSmartEnabled");
        }

        public override void setSmartEnabledNoExceptions(string pDeviceID, bool pEnabled) {
            // Not available for this HDD; as its name says, this variant raises no exceptions.
        }

        /// <summary>
        /// Returns true only when the first MSStorageDriver_ScsiInfoExceptions entry whose
        /// InstanceName contains pPNPDeviceID (ignoring case) meets three conditions: Active reads
        /// "True", Flags parses as a byte with Bits index 3 false and index 4 true, and MRIE is not
        /// "0". Every other outcome gives false, including no matching entry, a missing property or
        /// any exception.
        /// </summary>
        public override bool isSmartEnabled(string pPNPDeviceID) {
            try {
                ManagementObjectSearcher tempSearcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSStorageDriver_ScsiInfoExceptions");
                ManagementObjectCollection tempResults = tempSearcher.Get();

                foreach (ManagementObject mObj in tempResults) {
                    // Each property name is looked up in the MOF text before the indexer reads it,
                    // because ManagementBaseObject's indexer throws ManagementException for a
                    // property the object does not carry. The lookup ignores case and matches
                    // anywhere in the text, so it also succeeds when the name appears inside a
                    // longer name or a value.
                    string rawText = mObj.GetText(TextFormat.Mof);

                    // This is a substring match, so an ID contained in a longer InstanceName still
                    // counts. The first matching entry decides the result and later entries are
                    // never examined.
                    if (rawText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        mObj["InstanceName"] != null &&
                        mObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) {

                        if (rawText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObj["Active"] != null &&
                            rawText.IndexOf("Flags", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObj["Flags"] != null &&
                            rawText.IndexOf("MRIE", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObj["MRIE"] != null) {

                            // Active is compared through its string form, so a boolean true, which
                            // prints as "True", passes. Any other value returns false at once
                            // without looking at further entries.
                            if (mObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase)) {
                                byte flagValue = 0;

                                // Flags must fit in a byte. "24" parses to 24, while "300" or a
                                // negative value fails TryParse and the method returns false.
                                if (byte.TryParse(mObj["Flags"].ToString(), out flagValue)) {
                                    Bits generalFlags = new Bits(flagValue);

                                    // All three conditions must hold. MRIE is compared as text, so
                                    // for example "6" passes and only the exact string "0" fails.
                                    if (!generalFlags[3] &&
                                        generalFlags[4] &&
                                        mObj["MRIE"].ToString() != "0") {

                                        return true;
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                }

                // Reached when no entry's InstanceName contains the ID, including when the class
                // has no instances.
                return false;
            }
            catch (SmartUnavailable) {
                return false;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Applies the same checks as isSmartEnabled but returns a three-way code. It returns 1
        /// when every check passes. It returns 2 when the entry is active and Flags parses but the
        /// bit or MRIE condition fails. It returns 0 in every other case: no matching entry, a
        /// missing property, Active other than "True", an unparsable Flags or an exception. For
        /// example, Active "True" with Flags parsing and Bits index 4 false gives 2, where
        /// isSmartEnabled gives false.
        /// </summary>
        public override int isSmartCapable(string pPNPDeviceID) {
            try {
                ManagementObjectSearcher tempSearcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSStorageDriver_ScsiInfoExceptions");
                ManagementObjectCollection tempResults = tempSearcher.Get();

                foreach (ManagementObject mObj in tempResults) {
                    string rawText = mObj.GetText(TextFormat.Mof);

                    if (rawText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        mObj["InstanceName"] != null &&
                        mObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) {

                        if (rawText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObj["Active"] != null &&
                            rawText.IndexOf("Flags", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObj["Flags"] != null &&
                            rawText.IndexOf("MRIE", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObj["MRIE"] != null) {

                            if (mObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase)) {
                                byte flagValue = 0;

                                if (byte.TryParse(mObj["Flags"].ToString(), out flagValue)) {
                                    Bits generalFlags = new Bits(flagValue);

                                    // This condition is the same as the one in isSmartEnabled. A
                                    // return of 1 here corresponds to true there only while the
                                    // two conditions are kept identical.
                                    if (!generalFlags[3] &&
                                        generalFlags[4] &&
                                        mObj["MRIE"].ToString() != "0") {

                                        return 1;
                                    }
                                    else {
                                        // The value 2 separates an entry that was found and read
                                        // but fails the condition from the cases returning 0,
                                        // where the entry or its properties could not be read.
                                        return 2;
                                    }
                                }
                                else {
                                    return 0;
                                }
                            }
                            else {
                                return 0;
                            }
                        }
                        else {
                            return 0;
                        }
                    }
                }

                return 0;
            }
            catch (Exception) {
                return 0;
            }
        }

        /// <summary>
        /// Throws for every device. checkCapabilities catches the exception and leaves
        /// CapableSmartVersion unchanged.
        /// </summary>
        public override SmartVersion queryVersion(string pDeviceID) {
            throw new swCustomException("Retrieving the SMART Version is unavailable for this HDD.", "swSmartDriveWMISCSI queryVersion");
        }

        public override byte[] queryRawVersion(string pDeviceID) {
            throw new swCustomException("Retrieving the SMART Version is unavailable for this HDD.", "swSmartDriveWMISCSI  queryVersion");
        }

        /// <summary>
        /// Returns false only when Win32_DiskDrive reports Status "Pred Fail" in any letter case,
        /// and true for any other Status value. It throws SmartUnavailable when isSmartEnabled is
        /// false, when no disk matches, when the first matching disk has no Status, or on any WMI
        /// error. The same pDeviceID must match both the ScsiInfoExceptions InstanceName, as a
        /// substring, and PNPDeviceID, as a whole WQL value.
        /// </summary>
        public override bool queryStatusOK(string pDeviceID) {
            if (isSmartEnabled(pDeviceID)) {
                try {
                    // Backslashes are doubled and single quotes escaped because a WQL string
                    // literal treats the backslash as an escape character. For example, the ID
                    // A\B&1 is sent as 'A\\B&1'.
                    ManagementObjectSearcher tempSearcher = new ManagementObjectSearcher(
                        "SELECT * FROM Win32_DiskDrive WHERE PNPDeviceID='" + pDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "'");

                    ManagementObjectCollection tempResults = tempSearcher.Get();

                    foreach (ManagementObject mObj in tempResults) {
                        string rawText = mObj.GetText(TextFormat.Mof);

                        if (rawText.IndexOf("Status", StringComparison.OrdinalIgnoreCase) != -1 && mObj["Status"] != null) {
                            string tempStatus = mObj["Status"].ToString();

                            if (tempStatus.Equals("Pred Fail", StringComparison.OrdinalIgnoreCase)) {
                                return false;
                            }
                            else {
                                return true;
                            }
                        }

                        // Only the first returned disk is examined. If it has no Status the method
                        // throws instead of trying another disk.
                        throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                    }

                    throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                }
                catch (Exception) {
                    throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                }
            }
            else {
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// This method is not an override and makes no WMI call. It throws SmartUnavailable for
        /// every input, so the status probe in checkCapabilities always fails.
        /// </summary>
        public string queryStatusStructure(string pDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its SMART Status Structure Failed. It may not support SMART monitoring.");
        }

        /// <summary>
        /// Returns the same Status string that queryStatusOK evaluates, encoded as UTF-16
        /// little-endian through Encoding.Unicode. For example, "OK" becomes the four bytes 4F 00
        /// 4B 00, and decoding with Encoding.Unicode gives the text back. Unlike queryStatusOK, an
        /// empty Win32_DiskDrive result is not an error here: the method returns a one-element
        /// array holding a zero byte.
        /// </summary>
        public override byte[] queryRawStatusStructure(string pDeviceID) {
            if (isSmartEnabled(pDeviceID)) {
                try {
                    ManagementObjectSearcher tempSearcher = new ManagementObjectSearcher(
                        "SELECT * FROM Win32_DiskDrive WHERE PNPDeviceID='" + pDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "'");

                    ManagementObjectCollection tempResults = tempSearcher.Get();

                    foreach (ManagementObject mObj in tempResults) {
                        string rawText = mObj.GetText(TextFormat.Mof);

                        if (rawText.IndexOf("Status", StringComparison.OrdinalIgnoreCase) != -1 && mObj["Status"] != null) {
                            string tempStatus = mObj["Status"].ToString();
                            byte[] tempReturn = Encoding.Unicode.GetBytes(tempStatus);

                            return tempReturn;
                        }

                        throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                    }

                    return new byte[1];
                }
                catch (Exception) {
                    throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                }
            }
            else {
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// Temperature is not read for these drives, so callers always receive the literal "NA".
        /// Code that parses the result as a number must handle this value.
        /// </summary>
        public override string queryTemperature(string pDeviceID) {
            return "NA";
        }

        /// <summary>
        /// Throws for every device, so checkCapabilities in this class never sets
        /// CapableAttributes. queryRawSmartAttributes behaves the same way.
        /// </summary>
        public override SmartAttributesContainer querySmartAttributes(string pDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its SMART Attributed Failed. It may not support this feature.");
        }

        public override byte[] queryRawSmartAttributes(string pDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its SMART Attributed Failed. It may not support this feature.");
        }

        public override SmartDriveNumbers queryDriveNumbers(string pDeviceID) {
            throw new swCustomException("Retrieving the Drive Number via SMART is not available for this HDD.", "swSmartDriveWMISCSI queryDriveNumbers");
        }

        public override SmartDeviceIdentity queryDeviceIdentity(string pDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its Device Identity Failed. It may not support this feature.");
        }

        public override byte[] queryRawDeviceIdentity(string pDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its Device Identity Failed. It may not support this feature.");
        }

        public override SmartThresholdContainer queryThreshold(string pPNPDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
        }

        public override byte[] queryRawThreshold(string pPNPDeviceID) {
            throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
        }

        /// <summary>
        /// Finds the first MSStorageDriver_FailurePredictFunction entry whose InstanceName contains
        /// the ID. It invokes that entry's ReadLogSectors for one sector at
        /// swSmartDrive.ErrorLogs.SmartSummary and parses the returned LogSectors into a
        /// SmartSummaryLog. Every other outcome ends in SmartUnavailable: no matching entry, a
        /// missing Length or LogSectors, a Length other than 512, or a WMI error.
        /// </summary>
        public override SmartSummaryLog queryErrorLog(string pPNPDeviceID) {
            try {
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");
                ManagementObjectCollection mObjCollection = mSearcher.Get();

                foreach (ManagementObject mObj in mObjCollection) {
                    string rawText = mObj.GetText(TextFormat.Mof);

                    if (rawText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        mObj["InstanceName"] != null && mObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) {

                        ManagementBaseObject inParams = mObj.GetMethodParameters("ReadLogSectors");
                        inParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSummary;
                        // SectorCount 1 requests a single sector, which is why the result below is
                        // accepted only at exactly 512 bytes.
                        inParams["SectorCount"] = 1;
                        ManagementBaseObject mObjData = mObj.InvokeMethod("ReadLogSectors", inParams, null);
                        string mObjText = mObjData.GetText(TextFormat.Mof);

                        if (mObjText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjData["Length"] != null && mObjData["LogSectors"] != null) {

                            // The cast unboxes Length and requires a boxed UInt32. Any other boxed
                            // type throws InvalidCastException, which the catch turns into
                            // SmartUnavailable.
                            UInt32 tempSize = (UInt32)mObjData["Length"];

                            // Length must be exactly 512. A reported 0 or 1024, for example, takes
                            // the else branch and the buffer is not parsed.
                            if (tempSize == 512) {
                                byte[] tempBytes = (byte[])mObjData["LogSectors"];
                                SmartSummaryLog tempLog = new SmartSummaryLog();
                                tempLog.parse(tempBytes, 0);

                                return tempLog;
                            }
                            else {
                                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                            }
                        }
                        else {
                            throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                        }
                    }
                }

                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
            catch (Exception) {
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
        }

        /// <summary>
        /// Uses the same lookup and checks as queryErrorLog but returns the 512-byte LogSectors
        /// array unparsed. The two methods must change together so the raw and parsed results
        /// describe the same data.
        /// </summary>
        public override byte[] queryRawErrorLog(string pPNPDeviceID) {
            try {
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");
                ManagementObjectCollection mObjCollection = mSearcher.Get();

                foreach (ManagementObject mObj in mObjCollection) {
                    string rawText = mObj.GetText(TextFormat.Mof);

                    if (rawText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        mObj["InstanceName"] != null && mObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) {

                        ManagementBaseObject inParams = mObj.GetMethodParameters("ReadLogSectors");
                        inParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSummary;
                        inParams["SectorCount"] = 1;
                        ManagementBaseObject mObjData = mObj.InvokeMethod("ReadLogSectors", inParams, null);
                        string mObjText = mObjData.GetText(TextFormat.Mof);

                        if (mObjText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjData["Length"] != null && mObjData["LogSectors"] != null) {

                            UInt32 tempSize = (UInt32)mObjData["Length"];

                            if (tempSize == 512) {
                                byte[] tempBytes = (byte[])mObjData["LogSectors"];

                                return tempBytes;
                            }
                            else {
                                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                            }
                        }
                        else {
                            throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                        }
                    }
                }

                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
            catch (Exception) {
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
        }

        /// <summary>
        /// Follows the same path as queryErrorLog but reads swSmartDrive.ErrorLogs.SmartSelfTest
        /// and parses the result into a SmartSelfTestLog. Its failure messages name the self-test
        /// log.
        /// </summary>
        public override SmartSelfTestLog querySelfTestLog(string pPNPDeviceID) {
            try {
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");
                ManagementObjectCollection mObjCollection = mSearcher.Get();

                foreach (ManagementObject mObj in mObjCollection) {
                    string rawText = mObj.GetText(TextFormat.Mof);

                    if (rawText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        mObj["InstanceName"] != null && mObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) {

                        ManagementBaseObject inParams = mObj.GetMethodParameters("ReadLogSectors");
                        // This LogAddress is the only difference from the error-log readers. The
                        // request still asks for one sector, so the same 512-byte check applies.
                        inParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSelfTest;
                        inParams["SectorCount"] = 1;
                        ManagementBaseObject mObjData = mObj.InvokeMethod("ReadLogSectors", inParams, null);
                        string mObjText = mObjData.GetText(TextFormat.Mof);

                        if (mObjText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjData["Length"] != null && mObjData["LogSectors"] != null) {

                            UInt32 tempSize = (UInt32)mObjData["Length"];

                            if (tempSize == 512) {
                                byte[] tempBytes = (byte[])mObjData["LogSectors"];
                                SmartSelfTestLog tempLog = new SmartSelfTestLog();
                                tempLog.parse(tempBytes, 0);

                                return tempLog;
                            }
                            else {
                                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
                            }
                        }
                        else {
                            throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
                        }
                    }
                }

                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
            catch (Exception) {
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
        }

        /// <summary>
        /// Raw counterpart of querySelfTestLog: the same lookup, request and 512-byte check,
        /// returning the LogSectors array without parsing.
        /// </summary>
        public override byte[] queryRawSelfTestLog(string pPNPDeviceID) {
            try {
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");
                ManagementObjectCollection mObjCollection = mSearcher.Get();

                foreach (ManagementObject mObj in mObjCollection) {
                    string rawText = mObj.GetText(TextFormat.Mof);

                    if (rawText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        mObj["InstanceName"] != null && mObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) {

                        ManagementBaseObject inParams = mObj.GetMethodParameters("ReadLogSectors");
                        inParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSelfTest;
                        inParams["SectorCount"] = 1;
                        ManagementBaseObject mObjData = mObj.InvokeMethod("ReadLogSectors", inParams, null);
                        string mObjText = mObjData.GetText(TextFormat.Mof);

                        if (mObjText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            mObjData["Length"] != null && mObjData["LogSectors"] != null) {

                            UInt32 tempSize = (UInt32)mObjData["Length"];

                            if (tempSize == 512) {
                                byte[] tempBytes = (byte[])mObjData["LogSectors"];

                                return tempBytes;
                            }
                            else {
                                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
                            }
                        }
                        else {
                            throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
                        }
                    }
                }

                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
            catch (Exception) {
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
        }
    }
}
