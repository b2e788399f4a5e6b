using System;
using System.Runtime.InteropServices;             // Marshel.
using System.Management;                          // Search system for HDD details.

namespace HDD_Monitor
{
    // This is an our implementation of swSmartDrive to be used as a last resort
    // at quering HDD SMART Details. It uses all available MS Windows Places to try to fetch
    // the information.

    public class swSmartDriveWMI: swSmartDrive
    {
        /// <summary>
        /// Only this class's own query methods are shown, and none of them read this code.
        /// </summary>
        public static uint IOCTL_STORAGE_PREDICT_FAILURE = 0x002d1100;

        public static byte SmartCylLow = 0x4F;
        public static byte SmartCylHi = 0xC2; 
        public static byte DriveHeadReg = 0xA0;

        // Used to address HDD devices via CreateFile(...).
        [DllImport("kernel32", SetLastError = true, CharSet =
         CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr CreateFile(
            string pFile,
            uint pAccessMode,                       // use GENERIC_READ and/ or GENERIC_WRITE for device I/O.
            uint pShareMode,                        // use 0 for devices.
            IntPtr pSecurity,                       // optional security attributes. Pass IntPtr.Zero for devices.
            uint pCreationDisposition,              // open existing HDD only.
            uint pFlagsAttributes,                  // normal file... No overlap.
            IntPtr pTemplateFile);                  // Template file handle.

        // DeviceIOControl can be used to send commands to the Hard Drive and get
        // back the results.
        [DllImport("kernel32", EntryPoint = "DeviceIoControl", SetLastError = true, CharSet =
         CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr DeviceIoControlC(
            IntPtr pDevice,
            uint pIoControlCode,
            IntPtr pInput,
            uint pBufferSize,
            IntPtr pOutBuffer,
            uint pOutBufferSize,             // size of the output buffer...
            ref uint pBytesReturned,         // number of bytes returned.
            IntPtr pOverlap);                // OVERLAPPED structure.

        // CloseHandle()

        [DllImport("kernel32", SetLastError = true, CharSet =
         CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr CloseHandle(
            IntPtr pDevice);

        // Private constructor that prevents this from being created elswehere.
        private swSmartDriveWMI()
        {
        }

        // Instance
        private static swSmartDriveWMI mSelfReference = null;

        /// <summary>
        /// Lazily creates one shared instance on first call and returns that same object on every
        /// later call; the constructor is private, so this is the only way to get an instance.
        /// </summary>
        public static swSmartDriveWMI getReference()
        {
            if (mSelfReference == null)
            {
                mSelfReference = new swSmartDriveWMI();
            }

            return mSelfReference;
        }

        // Full SMART Status Report for one Drive.........

        public override void checkCapabilities(
            HDD_Monitor.HardDrive pDrive)
        {
            // NOTE That unlike the swSmartDriveAlternate this version MUST check
            // for smart enabled as well as capable.

            // Do we have the Basic Status report when expected?............
            try
            {
                // The probes that follow are independent; a failure in one does not stop the rest.
                SmartStoragePredictFailure vTemp = queryStatusStructure(pDrive.PNPDeviceID);
                if (vTemp != null)
                {
                    // A status record that can be read is taken as SMART being enabled. Flags are
                    // only ever set to true here and never cleared.
                    pDrive.CapableStatus = true;                  // yes thats the same as saying SMART is enabled.
                }
            }
            catch (System.Exception)
            {
                // Capable status is already false.
            }

            // Version.......
            try
            {
                // queryVersion always throws in this class, so CapableSmartVersion stays at
                // whatever value it already had.
                SmartVersion vVersion = queryVersion(pDrive.PNPDeviceID);
                if (vVersion != null)
                {
                    // This line cannot be reached, because queryVersion always throws.
                    pDrive.CapableSmartVersion = true;
                }
            }
            catch (System.Exception)
            {
                // SMartVersion is already false.
            }

            // Device ID.......................
            try
            {
                // queryDeviceIdentity always throws here, so CapableDeviceID is never set by this
                // class.
                SmartDeviceIdentity vDeviceID =
                    queryDeviceIdentity(pDrive.PNPDeviceID);
                if (vDeviceID != null)
                {
                    pDrive.CapableDeviceID = true;
                }
            }
            catch (System.Exception)
            {
                // DriveID is already false.
            }

            // Attributes......................
            try
            {
                // Attributes count as available only when a 512-byte block was read and parsed.
                SmartAttributesContainer vAttribs =
                    querySmartAttributes(pDrive.PNPDeviceID);
                if (vAttribs != null)
                {
                    pDrive.CapableAttributes = true;
                }
            }
            catch (System.Exception)
            {
                // Attributes already false.
            }

            // Thresholds................................
            try
            {
                // Uses the threshold query, including its ATAPISmartData fallback.
                SmartThresholdContainer vThreshold =
                    queryThreshold(pDrive.PNPDeviceID);
                if (vThreshold != null)
                {
                    pDrive.CapableThresholds = true;
                }
            }
            catch (System.Exception)
            {
                // Thresholds already false.
            }

            // Command Index Lists (too slow and contains little of value).

            // Error Log................
            try
            {
                // Reads a full log sector, so this probe costs a drive command.
                SmartSummaryLog vErr = queryErrorLog(pDrive.PNPDeviceID);
                if (vErr != null)
                {
                    pDrive.CapableErrorLog = true;
                }
            }
            catch (System.Exception)
            {
                // Already false.
            }

            // Self Test Log.........
            try
            {
                // Reads the self-test log sector, again through a drive command.
                SmartSelfTestLog vTest = querySelfTestLog(pDrive.PNPDeviceID);
                if (vTest != null)
                {
                    pDrive.CapableSelfTestLog = true;
                }
            }
            catch (System.Exception)
            {
                // Already false.
            }

            // SelfTestRunning
            // We just leave this always set to false.
        }

        /// <summary>
        /// Starts a drive self-test through the ExecuteSelfTest method of the first
        /// FailurePredictFunction object whose InstanceName contains the PNP device ID. Only an
        /// Active value of "True" starts the test. A matching object with any other Active value
        /// throws SmartUnavailable. If no object matches, the method returns without starting
        /// anything and without throwing. WMI exceptions are not caught here, so they reach the
        /// caller.
        /// </summary>
        public override void startSmartTest(string pPNPDeviceID, byte pTestType)
        {
            // Coversions required as PNPDeviceID does not have the same format
            // as InstanceName. Underscores are NOT translated :(
            string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

            // Querry for the status related stuff, using the table for the specifics required in this context.
            ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction WHERE InstanceName = '" + vInstanceName + "'");
            // Only the first matching object is acted on, because both branches below leave the
            // method.
            foreach (ManagementObject vQueryObj in vSearcher.Get())
            {
                // The MOF text is searched for property names before the indexer is used, so a
                // property missing from the class is skipped instead of throwing.
                string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                // Just to guard against a future weired by no results returned....
                if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                    (vQueryObj["InstanceName"] != null) &&
                    vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                    (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                    (vQueryObj["Active"] != null))
                {
                    // Active is compared as text, so only a value that prints as "True" (any case)
                    // counts as enabled.
                    if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                    {
                        // pTestType is passed to the drive unchanged; its meaning belongs to the
                        // caller.
                        vQueryObj.InvokeMethod("ExecuteSelfTest", new object[] { pTestType });
                        return;
                    }
                    else
                    {
                        throw new SmartUnavailable("Unable to start SMART diagnostic test. The HDD may not support this test.");
                    }
                }
            }
        }

        /// <summary>
        /// Always throws; this class offers no way to switch SMART on or off.
        /// </summary>
        public override void setSmartEnabled(string pPNPDeviceID, bool pEnabled)
        {
            // Not possible with this Class version....for test purposes mostly.
            throw new swCustomException("Enabling or Disabling Smart is not available for this HDD.", "swSmartDriveAlternate setSmartEnabled");
        }

        /// <summary>
        /// Does nothing: switching SMART is not available here, and this variant raises no exceptions.
        /// </summary>
        public override void setSmartEnabledNoExceptions(string pDeviceID, bool pEnabled)
        {
            // Not possible with this Class version....for test purposes mostly.
        }

        // Try's to return whether or not the HDD has Smart Enabled and return false if something goes wrong.
        public override bool isSmartEnabled(string pPNPDeviceID)
        {
            // Returns true when a status record could be read. queryStatusStructure wraps every
            // failure as SmartUnavailable, so the general catch below is only a backstop.
            try
            {
                // The returned structure is ignored; only success or failure matters here.
                queryStatusStructure(pPNPDeviceID);
                return true;
            }
            catch (SmartUnavailable)
            {
                return false;
            }
            catch (System.Exception)
            {
                // No other exceptions are expected.
                return false;
            }
        }

        // Try's to return whether or not the HDD has Smart capability and return false if something goes wrong.
        public override int isSmartCapable(string pPNPDeviceID)
        {
            // Uses the same probe as isSmartEnabled, so here "capable" and "enabled" always give
            // the same answer.
            try
            {
                queryStatusStructure(pPNPDeviceID);
                // 1 means capable and 0 means not; no other values are returned.
                return 1; // return 1 if query status is succesful, we are done, no way currently to get smart version
            }
            catch (System.Exception)
            {
                return 0; // return 0 if query status isn't succesful
            }
        }

        // Query SMART Version of Drive....
        public override SmartVersion queryVersion(string pPNPDeviceID)
        {
            // We cannot determine that SMART is not on.
            throw new swCustomException("Retrieving the SMART Version is unavailable for this HDD.", "swSmartDriveAlternate queryVersion");
        }

        /// <summary>
        /// Always throws, like queryVersion.
        /// </summary>
        public override byte[] queryRawVersion(string pPNPDeviceID)
        {
            // We cannot determine that SMART is not on.
            throw new swCustomException("Retrieving the SMART Version is unavailable for this HDD.", "swSmartDriveAlternate queryVersion");
        }


        // Query the the TRUE/ FALSE for SMART overall OK status.
        public override Boolean queryStatusOK(string pPNPDeviceID)
        {
            // Any failure inside the query surfaces as SmartUnavailable and is not caught here.
            SmartStoragePredictFailure vStatus = queryStatusStructure(
                pPNPDeviceID);

            // Return as a Boolean value.
            if (vStatus.PredictFailture == 0)
            {
                // PredictFailture is 0 only when WMI reported PredictFailure as something other
                // than "True", which counts as healthy.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads MSStorageDriver_FailurePredictStatus for one disk and reduces PredictFailure to a
        /// byte: 1 when it reads "True", otherwise 0. The InstanceName is built from the PNP ID by
        /// doubling each backslash and escaping single quotes for the WQL string literal, then
        /// adding "_0". For example, a PNP ID of A\B becomes A\\B_0 in the query text. Underscores
        /// act as plain characters in an equality test, so they need no escaping.
        /// </summary>
        public SmartStoragePredictFailure queryStatusStructure(
            string pPNPDeviceID)
        {
            // Every exception, including the SmartUnavailable thrown inside, is caught below and
            // rethrown as a new SmartUnavailable. Callers therefore see only that type, and the
            // original cause is dropped.
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictStatus WHERE InstanceName = '" + vInstanceName + "'");
                // The first object that passes the InstanceName and Active checks decides the
                // outcome: it either returns or throws. Objects that fail those checks are
                // skipped.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // An object that is present but has Active other than "True" means SMART
                        // is not enabled, and no later object is tried.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Status as well as that this HDD
                            // can actually be querried for its Status...............

                            // Return the status record if available (we know it is at this point).
                            if ((vQueryObjText.IndexOf("PredictFailure", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["PredictFailure"] != null))
                            {
                                SmartStoragePredictFailure vStatus = new SmartStoragePredictFailure();

                                if (vQueryObj["PredictFailure"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Predict failure is true, we are not ok....
                                    vStatus.PredictFailture = (byte)1;
                                }
                                else
                                {
                                    // Predict failure is false, HDD is healthy.
                                    vStatus.PredictFailture = (byte)0;
                                }

                                // The only successful exit from this method.
                                return vStatus;
                            }
                            else
                            {
                                // An active object without a PredictFailure value counts as
                                // unavailable.
                                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                            }
                        }
                        else
                        {
                            // Smart is not enabled...........
                            throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                        }
                    }
                }
                // Smart is not enabled...........
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
            catch (System.Exception)
            {
                // Replaces whatever was thrown with a uniform SmartUnavailable.
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// Same lookup as queryStatusStructure, but returns the result as a single-byte array: {1}
        /// when failure is predicted and {0} otherwise.
        /// </summary>
        public override byte[] queryRawStatusStructure(
            string pPNPDeviceID)
        {
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictStatus WHERE InstanceName = '" + vInstanceName + "'");
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Status as well as that this HDD
                            // can actually be querried for its Status...............

                            // Return the status record if available (we know it is at this point).
                            if ((vQueryObjText.IndexOf("PredictFailure", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["PredictFailure"] != null))
                            {
                                // The array always has length 1.
                                byte[] vStatus = new byte[1];

                                if (vQueryObj["PredictFailure"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Predict failure is true, we are not ok....
                                    vStatus[0] = (byte)1;
                                }
                                else
                                {
                                    // Predict failure is false, HDD is healthy.
                                    vStatus[0] = (byte)0;
                                }

                                return vStatus;
                            }
                            else
                            {
                                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                            }
                        }
                        else
                        {
                            // Smart is not enabled...........
                            throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                        }
                    }
                }
                // Smart is not enabled...........
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
            catch (System.Exception)
            {
                // All failures, including those thrown above, arrive here as SmartUnavailable.
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// Returns the temperature as text, or "NA" when the data cannot be read or has no
        /// attribute named Temperature. Only the first raw byte is used, so a raw first byte of
        /// 0x28 gives "40".
        /// </summary>
        public override String queryTemperature(String pPNPDeviceID)
        {
            // We need to query the attributes for the one we want.

            try
            {

                // querySmartAttributes wraps every error as SmartUnavailable, which the catch
                // below turns into "NA".
                SmartAttributesContainer vAttribs = querySmartAttributes(
                    pPNPDeviceID);

                // Attributes are matched by the name getAttributeName returns, not by ID, so the
                // first entry whose name is "Temperature" wins.
                for (int vSlot = 0; vSlot < vAttribs.mAttributes.Count; vSlot++)
                {
                    if (swSmartDrive.getAttributeName(
                        vAttribs.mAttributes[vSlot].mAttribute, "",
                        true).Equals(
                        "Temperature", StringComparison.OrdinalIgnoreCase))
                    {
                        return vAttribs.mAttributes[vSlot].mRawFirstByte.ToString();
                    }
                }
                // The data was read, but no attribute carries the temperature name.
                return "NA";
            }
            catch (SmartUnavailable)
            {
                return "NA";
            }
        }

        // Query SMart attributes.
        public override SmartAttributesContainer querySmartAttributes(
            string pPNPDeviceID)
        {
            // Reads the attribute block from MSStorageDriver_FailurePredictData and falls back to
            // MSStorageDriver_ATAPISmartData only when no object in the first class matches. The
            // block must be exactly 512 bytes before it is parsed.
            try
            {

                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictData WHERE InstanceName = '" + vInstanceName + "'");
                // A matching object in this first class is final: it returns or throws, and the
                // throw is caught below. The fallback is therefore never reached once a match
                // exists here.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // Active must read "True" before VendorSpecific is trusted.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Data(Attributes) as well as that this HDD
                            // can actually be querried for its Status...............
                            if ((vQueryObjText.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific"] != null))
                            {
                                // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                                // HDd quirks could preclude this from being accurate.
                                byte[] vSmartData = (byte[])vQueryObj["VendorSpecific"];

                                // Any other length is rejected instead of being handed to parse,
                                // which reads from offset 0.
                                if (vSmartData.Length == 512)
                                {
                                    SmartAttributesContainer vAttribs = new SmartAttributesContainer();

                                    // Success, Parse the Smart Attributes..........
                                    vAttribs.parse(vSmartData, 0);

                                    // Return.
                                    return vAttribs;
                                }
                                else
                                {
                                    // A VendorSpecific value of the wrong length ends the search;
                                    // the fallback class is not tried.
                                    throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                                }
                            }
                            else
                            {
                                // An active object without VendorSpecific also ends the search
                                // here.
                                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                            }
                        }
                        else
                        {
                            // Smart is not enabled...........
                            throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                        }
                    }
                }

                // Smart may be "Enable"...... but the device did NOT appear in thie database!? (use the other table then)
                vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_ATAPISmartData WHERE InstanceName = '" + vInstanceName + "'");
                // This fallback is reached only when no object in FailurePredictData matched.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // Unlike the first class, an inactive or malformed entry here does not
                        // throw on the spot. It falls through to the break and then to the common
                        // failure below.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Status as well as that this HDD
                            // can actually be querried for its Status...............
                            if ((vQueryObjText.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific"] != null))
                            {
                                // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                                // HDd quirks could preclude this from being accurate.
                                byte[] vSmartData = (byte[])vQueryObj["VendorSpecific"];

                                // The same 512-byte rule applies to the fallback data.
                                if (vSmartData.Length == 512)
                                {
                                    SmartAttributesContainer vAttribs = new SmartAttributesContainer();

                                    // Success, Parse the Smart Attributes..........
                                    vAttribs.parse(vSmartData, 0);

                                    // Return.
                                    return vAttribs;
                                }
                            }
                        }
                        // Only the first matching object in the fallback class is examined.
                        break;
                    }
                }

                // Its is a failure....
                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
            }
            catch (System.Exception)
            {
                // Parse errors and cast errors, such as VendorSpecific not being a byte array,
                // also end up as SmartUnavailable.
                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// Same two-class lookup as querySmartAttributes, but returns the unparsed 512-byte block.
        /// </summary>
        public override byte[] queryRawSmartAttributes(string pPNPDeviceID)
        {

            try
            {

                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictData WHERE InstanceName = '" + vInstanceName + "'");
                // A match in this class is final, as in querySmartAttributes.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // An inactive match throws at once, and the fallback class is skipped.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Data(Attributes) as well as that this HDD
                            // can actually be querried for its Status...............
                            if ((vQueryObjText.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific"] != null))
                            {
                                // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                                // HDd quirks could preclude this from being accurate.
                                byte[] vSmartData = (byte[])vQueryObj["VendorSpecific"];

                                // The returned array is always exactly 512 bytes long.
                                if (vSmartData.Length == 512)
                                {
                                    return vSmartData;
                                }
                                else
                                {
                                    throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                                }
                            }
                            else
                            {
                                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                            }
                        }
                        else
                        {
                            // Smart is not enabled...........
                            throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                        }
                    }
                }

                // Smart may be "Enable"...... but the device did NOT appear in thie database!? (use the other table then)
                vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_ATAPISmartData WHERE InstanceName = '" + vInstanceName + "'");
                // Reached only when FailurePredictData had no matching object.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // If this fails, execution falls through to the break and the common
                        // throw.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Status as well as that this HDD
                            // can actually be querried for its Status...............
                            if ((vQueryObjText.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific"] != null))
                            {
                                // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                                // HDd quirks could preclude this from being accurate.
                                byte[] vSmartData = (byte[])vQueryObj["VendorSpecific"];

                                // A block of any other length is not returned.
                                if (vSmartData.Length == 512)
                                {
                                    return vSmartData;
                                    
                                }
                            }
                        }
                        // Only the first matching fallback object counts.
                        break;
                    }
                }

                // Its is a failure....
                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
            }
            catch (System.Exception)
            {
                // All failures are reported as SmartUnavailable.
                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
            }
        }

        // Query Number of drives attached.......
        public override SmartDriveNumbers queryDriveNumbers(string pDeviceID)
        {
            // Always throws; drive numbers cannot be obtained this way.
            throw new swCustomException("Retrieving the Drive Number via SMART is not available for this HDD.", "swSmartDriveAlternate queryDriveNumbers");
        }

        // Query Device identity.
        public override SmartDeviceIdentity queryDeviceIdentity(string pDeviceID)
        {
            // Always throws, so checkCapabilities never sets CapableDeviceID through this class.
            throw new swCustomException("Retrieving the Device Identity via SMART is not available for this HDD.", "swSmartDriveAlternate queryDeviceIdentity");
        }

        /// <summary>
        /// Always throws, like queryDeviceIdentity.
        /// </summary>
        public override byte[] queryRawDeviceIdentity(string pDeviceID)
        {
            throw new swCustomException("Retrieving the Device Identity via SMART is not available for this HDD.", "swSmartDriveAlternate queryRawDeviceIdentity");
        }

        /// <summary>
        /// Reads the threshold block from MSStorageDriver_FailurePredictThresholds. If the first
        /// matching object there has no usable 512-byte VendorSpecific, it falls back to the
        /// VendorSpecific4 property of MSStorageDriver_ATAPISmartData.
        /// </summary>
        public override SmartThresholdContainer queryThreshold(
            string pPNPDeviceID)
        {
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictThresholds WHERE InstanceName = '" + vInstanceName + "'");
                // This first class is not checked for Active, unlike the attribute query.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // A missing VendorSpecific value does not throw; execution drops to the
                        // break and tries the fallback.
                        if ((vQueryObjText.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific"] != null))
                        {
                            // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                            // HDd quirks could preclude this from being accurate.
                            byte[] vSmartData = (byte[])vQueryObj["VendorSpecific"];

                            // A block of the wrong length also leads to the fallback instead of
                            // failing.
                            if (vSmartData.Length == 512)
                            {
                                // Reached only with exactly 512 bytes, which parse reads from
                                // offset 0.
                                SmartThresholdContainer vThresh = new SmartThresholdContainer();

                                // Success, Parse the Smart Attributes..........
                                vThresh.parse(vSmartData, 0);

                                // Return.
                                return vThresh;
                            }
                        }
                        // Only the first matching threshold object is examined before the
                        // fallback.
                        break;
                    }
                }

                // Second time round...using ATAPISmartData....because this descibes which tables will contain smart data (as opposed to thresholds).
                vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_ATAPISmartData WHERE InstanceName = '" + vInstanceName + "'");
                // Here thresholds come from the VendorSpecific4 property, not VendorSpecific.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // In this class, an inactive match throws at once.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Status as well as that this HDD
                            // can actually be querried for its Status...............
                            if ((vQueryObjText.IndexOf("VendorSpecific4", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific4"] != null))
                            {
                                // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                                // HDd quirks could preclude this from being accurate.
                                byte[] vSmartData = (byte[])vQueryObj["VendorSpecific4"];

                                // The fallback block must also be exactly 512 bytes.
                                if (vSmartData.Length == 512)
                                {
                                    SmartThresholdContainer vThresh = new SmartThresholdContainer();

                                    // Success, Parse the Smart Attributes..........
                                    vThresh.parse(vSmartData, 0);

                                    // Return.
                                    return vThresh;
                                }
                                else
                                {
                                    // A matching fallback object with the wrong length is final;
                                    // there is no further source.
                                    throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                                }
                            }
                            else
                            {
                                // Without VendorSpecific4 there is no further source either.
                                throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                            }
                        }
                        else
                        {
                            // Smart is not enabled...........
                            throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                        }
                    }
                }
                // Its is a failure....
                throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
            }
            catch (System.Exception)
            {
                // Every failure, including the throws above, is rethrown as SmartUnavailable.
                throw new SmartUnavailable("Querying the HDD for its SMART Threholds Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// Same two-step lookup as queryThreshold, but returns the raw 512-byte block unparsed.
        /// </summary>
        public override byte[] queryRawThreshold(
            string pPNPDeviceID)
        {
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictThresholds WHERE InstanceName = '" + vInstanceName + "'");
                // This first class is not checked for Active.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // A missing VendorSpecific value moves on to the fallback class.
                        if ((vQueryObjText.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific"] != null))
                        {
                            // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                            // HDd quirks could preclude this from being accurate.
                            byte[] vSmartData = (byte[])vQueryObj["VendorSpecific"];

                            // Only a block of exactly 512 bytes is returned from the first class;
                            // any other length falls back.
                            if (vSmartData.Length == 512)
                            {
                                // The array is returned as WMI supplied it, without being parsed.
                                return vSmartData;
                            }
                        }
                        // Only the first matching object is checked here.
                        break;
                    }
                }

                // Second time round...using ATAPISmartData....because this descibes which tables will contain smart data (as opposed to thresholds).
                vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_ATAPISmartData WHERE InstanceName = '" + vInstanceName + "'");
                // The fallback reads VendorSpecific4.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        (vQueryObjText.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["Active"] != null))
                    {
                        // An inactive fallback object throws at once.
                        if (vQueryObj["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // We still need to make sure we have a Smart Status as well as that this HDD
                            // can actually be querried for its Status...............
                            if ((vQueryObjText.IndexOf("VendorSpecific4", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vQueryObj["VendorSpecific4"] != null))
                            {
                                // We at least have packaged data smart attributes yet this proves nothing other than some data is avaialable.
                                // HDd quirks could preclude this from being accurate.
                                byte[] vSmartData = (byte[])vQueryObj["VendorSpecific4"];

                                // Any other length throws instead of returning a short or long
                                // block.
                                if (vSmartData.Length == 512)
                                {
                                    return vSmartData;
                                }
                                else
                                {
                                    // The fallback is the last source.
                                    throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                                }
                            }
                            else
                            {
                                // An active object without VendorSpecific4 is also final.
                                throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                            }
                        }
                        else
                        {
                            // Smart is not enabled...........
                            throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                        }
                    }
                }
                // Its is a failure....
                throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
            }
            catch (System.Exception)
            {
                // All failures surface as SmartUnavailable.
                throw new SmartUnavailable("Querying the HDD for its SMART Threholds Failed. It may not support SMART monitoring.");
            }
        }

        /// <summary>
        /// Reads one sector of the SmartSummary log through the ReadLogSectors method on
        /// MSStorageDriver_FailurePredictFunction and parses it. The reply must report a Length of
        /// exactly 512.
        /// </summary>
        public override SmartSummaryLog queryErrorLog(
            string pPNPDeviceID)
        {
            // Any WMI error, cast error or parse error is rethrown as SmartUnavailable.
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction WHERE InstanceName = '" + vInstanceName + "'");
                // Active is not checked here; the first object whose InstanceName contains the PNP
                // ID is used, and it returns or throws.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Ok this is the HDD, Read the Log sector............
                        ManagementBaseObject vInputParams = vQueryObj.GetMethodParameters("ReadLogSectors");

                        // Which log is read is chosen by the SmartSummary constant alone.
                        vInputParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSummary;
                        // One sector is requested, which matches the 512-byte Length check below.
                        vInputParams["SectorCount"] = 1;

                        // The method is invoked on the drive's own object, so it acts on that disk
                        // only.
                        ManagementBaseObject vInvokeRet = vQueryObj.InvokeMethod("ReadLogSectors", vInputParams, null);

                        // The MOF text of the result is checked so that missing output properties
                        // do not throw from the indexer.
                        string vRetText = vInvokeRet.GetText(TextFormat.Mof);

                        // Both Length and LogSectors must exist and be non-null before either is
                        // read.
                        if ((vRetText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vRetText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vInvokeRet["Length"] != null) &&
                                (vInvokeRet["LogSectors"] != null))
                        {
                            // Direct cast: if Length does not come back as a uint, this throws and
                            // the method reports SmartUnavailable.
                            uint Len = (uint)vInvokeRet["Length"];

                            // Anything other than one full 512-byte sector is rejected.
                            if (Len == 512)
                            {
                                // Only Length is checked; the size of the array itself is not
                                // compared with it before parsing.
                                byte[] vLogData = (byte[])vInvokeRet["LogSectors"];

                                SmartSummaryLog vLog = new SmartSummaryLog();

                                vLog.parse(vLogData, 0);

                                // A successful read returns only this single parsed sector.
                                return vLog;
                            }
                            else
                            {
                                // A read that returns a different length counts as unavailable.
                                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                            }

                        }
                        else
                        {
                            // A reply missing either output property counts as unavailable.
                            throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                        }

                    }
                }

                // Its is a failure....
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
            catch (System.Exception)
            {
                // Replaces whatever was thrown with a uniform SmartUnavailable.
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
        }

        /// <summary>
        /// Same read as queryErrorLog, but returns the sector bytes unparsed.
        /// </summary>
        public override byte[] queryRawErrorLog(string pPNPDeviceID)
        {
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction WHERE InstanceName = '" + vInstanceName + "'");
                // The first object whose InstanceName contains the PNP ID is used; Active is not
                // checked.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Ok this is the HDD, Read the Log sector............
                        ManagementBaseObject vInputParams = vQueryObj.GetMethodParameters("ReadLogSectors");

                        // Reads the SmartSummary log.
                        vInputParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSummary;
                        // One sector, checked against a Length of 512 below.
                        vInputParams["SectorCount"] = 1;

                        // WMI failures during the call are caught and reported as
                        // SmartUnavailable.
                        ManagementBaseObject vInvokeRet = vQueryObj.InvokeMethod("ReadLogSectors", vInputParams, null);

                        // Output properties are confirmed in the MOF text before they are read.
                        string vRetText = vInvokeRet.GetText(TextFormat.Mof);

                        // Both output values must be present.
                        if ((vRetText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vRetText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vInvokeRet["Length"] != null) &&
                                (vInvokeRet["LogSectors"] != null))
                        {
                            // Throws if Length is not a uint, which is reported as
                            // SmartUnavailable.
                            uint Len = (uint)vInvokeRet["Length"];

                            // Only a reported length of 512 is accepted.
                            if (Len == 512)
                            {
                                // The bytes are returned as WMI supplied them; the array length
                                // itself is not checked.
                                byte[] vLogData = (byte[])vInvokeRet["LogSectors"];

                                // A successful read returns one sector.
                                return vLogData;
                            }
                            else
                            {
                                // Any other reported length is a failure.
                                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                            }

                        }
                        else
                        {
                            // Missing output properties are a failure.
                            throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
                        }

                    }
                }

                // Its is a failure....
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
            catch (System.Exception)
            {
                // All errors are reported as SmartUnavailable.
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
        }

        /// <summary>
        /// Same procedure as queryErrorLog, but it reads the SmartSelfTest log and parses it into a
        /// SmartSelfTestLog.
        /// </summary>
        public override SmartSelfTestLog querySelfTestLog(
            string pPNPDeviceID)
        {
            // Every failure leaves this method as SmartUnavailable.
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction WHERE InstanceName = '" + vInstanceName + "'");
                // The first object whose InstanceName contains the PNP ID is used; Active is not
                // checked.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Ok this is the HDD, Read the Log sector............
                        ManagementBaseObject vInputParams = vQueryObj.GetMethodParameters("ReadLogSectors");

                        // Only the log address differs from the error-log read.
                        vInputParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSelfTest;
                        // One 512-byte sector is requested.
                        vInputParams["SectorCount"] = 1;

                        // The method is invoked on the matched drive object.
                        ManagementBaseObject vInvokeRet = vQueryObj.InvokeMethod("ReadLogSectors", vInputParams, null);

                        // The MOF text guards the property lookups below.
                        string vRetText = vInvokeRet.GetText(TextFormat.Mof);

                        // Length and LogSectors must both be present.
                        if ((vRetText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vRetText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vInvokeRet["Length"] != null) &&
                                (vInvokeRet["LogSectors"] != null))
                        {
                            // A non-uint Length throws and is reported as SmartUnavailable.
                            uint Len = (uint)vInvokeRet["Length"];

                            // Only a full single sector is parsed.
                            if (Len == 512)
                            {
                                // The array length is not compared with Length before parsing.
                                byte[] vLogData = (byte[])vInvokeRet["LogSectors"];

                                // A fresh log object is filled from offset 0.
                                SmartSelfTestLog vLog = new SmartSelfTestLog();

                                // Parse errors are caught by the outer handler.
                                vLog.parse(vLogData, 0);

                                // The parsed log is returned only after a 512-byte read.
                                return vLog;
                            }
                            else
                            {
                                // Any other reported length is a failure.
                                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
                            }

                        }
                        else
                        {
                            // Missing output properties are a failure.
                            throw new SmartUnavailable("Retrieving Self Test via SMART is not available for this HDD.");
                        }

                    }
                }

                // Its is a failure....
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
            catch (System.Exception)
            {
                // All errors are reported as SmartUnavailable.
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
        }

        /// <summary>
        /// Same read as querySelfTestLog, but returns the raw sector bytes.
        /// </summary>
        public override byte[] queryRawSelfTestLog(string pPNPDeviceID)
        {
            // Every failure leaves this method as SmartUnavailable.
            try
            {
                // Coversions required as PNPDeviceID does not have the same format
                // as InstanceName. Underscores are NOT translated :(
                string vInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Querry for the status related stuff, using the table for the specifics required in this context.
                ManagementObjectSearcher vSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction WHERE InstanceName = '" + vInstanceName + "'");
                // The first object whose InstanceName contains the PNP ID is used.
                foreach (ManagementObject vQueryObj in vSearcher.Get())
                {
                    string vQueryObjText = vQueryObj.GetText(TextFormat.Mof);

                    // Just to guard against a future weired by no results returned....
                    if ((vQueryObjText.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1) &&
                        (vQueryObj["InstanceName"] != null) &&
                        vQueryObj["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Ok this is the HDD, Read the Log sector............
                        ManagementBaseObject vInputParams = vQueryObj.GetMethodParameters("ReadLogSectors");

                        // Reads the SmartSelfTest log.
                        vInputParams["LogAddress"] = swSmartDrive.ErrorLogs.SmartSelfTest;
                        // One sector is requested.
                        vInputParams["SectorCount"] = 1;

                        // The call goes to the matched drive object.
                        ManagementBaseObject vInvokeRet = vQueryObj.InvokeMethod("ReadLogSectors", vInputParams, null);

                        // Output properties are confirmed in the MOF text before they are read.
                        string vRetText = vInvokeRet.GetText(TextFormat.Mof);

                        // Both output values must be present.
                        if ((vRetText.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vRetText.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1) &&
                                (vInvokeRet["Length"] != null) &&
                                (vInvokeRet["LogSectors"] != null))
                        {
                            // A non-uint Length throws and is reported as SmartUnavailable.
                            uint Len = (uint)vInvokeRet["Length"];

                            // Only a reported length of 512 is accepted.
                            if (Len == 512)
                            {
                                // The bytes are returned as WMI supplied them; the array length
                                // itself is not checked.
                                byte[] vLogData = (byte[])vInvokeRet["LogSectors"];

                                // One raw sector is returned.
                                return vLogData;
                            }
                            else
                            {
                                // Any other reported length is a failure.
                                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
                            }

                        }
                        else
                        {
                            // Missing output properties are a failure.
                            throw new SmartUnavailable("Retrieving Self Test via SMART is not available for this HDD.");
                        }

                    }
                }

                // Its is a failure....
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
            catch (System.Exception)
            {
                // All errors are reported as SmartUnavailable.
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }
        }
    }
}
