/*
 * Reads SMART health data for one drive in two ways: through the Windows storage
 * failure-prediction IOCTL on a device handle, and through WMI classes in the root\WMI namespace
 * keyed by the drive's PNP instance name. The status and attribute queries open the device path,
 * send IOCTL_STORAGE_PREDICT_FAILURE, copy the output buffer into managed memory and either parse
 * it or return a slice of it. The threshold, error-log, self-test-log and phy-log queries look up
 * the matching WMI instance, then read a property or call ReadLogSectors and check the returned
 * length. Version, identity, drive-number and enable/disable requests are not provided and throw.
 * checkCapabilities runs each query in turn and sets a capability flag on the drive for each one
 * that returns without throwing.
 */
using System;
using System.Management;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace HDD_Monitor
{
    /// <summary>
    /// Used through the single instance returned by getReference. Calls that take pDeviceID expect
    /// a device path that CreateFile can open, and calls that take pPNPDeviceID expect a PNP device
    /// ID, which is matched as a case-insensitive substring of each WMI InstanceName.
    /// </summary>
    public class swSmartDriveAlternate : swSmartDrive
    {
        /// <summary>
        /// The new modifier hides the base class field of the same name, so every IOCTL call in
        /// this class uses this value.
        /// </summary>
        public static new uint IOCTL_STORAGE_PREDICT_FAILURE = 0x2D1100;
        public static uint IOCTL_STORAGE_GET_MEDIA_SERIAL_NUMBER = 0x2D0C10;
        public static uint IOCTL_STORAGE_QUERY_PROPERTY = 0x002D1400;

        // These are for command 
        public static byte SmartCylLow = 0x4f;
        public static byte SmartCylHi = 0xc2;
        public static byte DriveHeadReg = 0xa0;



        /* Windows API Functions */
        [DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr CreateFile(
        [In()] string pFile,
        [In()] uint pAccessMode,
        [In()] uint pShareMode,
        [In()] IntPtr pSecurity,
        [In()] uint pCreationDisposition,
        [In()] uint pFlagsAttributes,
        [In()] IntPtr pTemplateFile);

        /* Windows API - 32 bits */
        [DllImport("kernel32", EntryPoint = "DeviceIoControl", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr DeviceIoControlC(
        [In()] IntPtr pDevice,
        [In()] uint pIoControlCode,
        [In()] IntPtr pInput,
        [In()] uint pBufferSize,
        [Out()] IntPtr pOutBuffer,
        [In()] uint pOutBufferSize,
        [In(), Out()] ref uint pBytesReturned,
        [In()] IntPtr pOverlap);

        /* Windows API - 32 bits */
        [DllImport("kernel32", EntryPoint = "DeviceIoControl", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr DeviceIoControlD(
        [In()] IntPtr pDevice,
        [In()] uint pIoControlCode,
        [In()] ref StoragePropertyQuery pInput,
        [In()] uint pBufferSize,
        [Out()] IntPtr pOutBuffer,
        [In()] uint pOutBufferSize,
        [In(), Out()] ref uint pBytesReturned,
        [In()] IntPtr pOverlap);


        [DllImport("kernel32", EntryPoint = "CloseHandle", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr CloseHandle([In()] IntPtr pDevice);

        /// <summary>
        /// Private so that the only way to get an instance is getReference.
        /// </summary>
        private swSmartDriveAlternate()
        {
        }

        /// <summary>
        /// Shared cached instance; it stays null until the first getReference call and is reused
        /// after that.
        /// </summary>
        private static swSmartDriveAlternate mSelfReference = null;
        public static swSmartDriveAlternate getReference()
        {
            // Lazy creation: the first call builds the instance, and every later call returns the
            // same object.
            if (mSelfReference == null)
            {
                mSelfReference = new swSmartDriveAlternate();
            }

            return mSelfReference;
        }



        // This functions checks to see which capabilities a device supports,
        // and marks it
        // accordingly
        public override void checkCapabilities(HDD_Monitor.HardDrive pDrive)
        {
            // Can we get Status info? This also counts as smart capable check
            try
            {
                // Each probe has its own try block, so a failing query leaves its flag unchanged
                // and checking moves on to the next capability. Flags are only ever set to true
                // here, never cleared. A status structure that parses without error also counts as
                // proof that the drive supports SMART.
                SmartStoragePredictFailure tPredictFailure = this.queryStatusStructure(pDrive.DeviceID);

                if (tPredictFailure != null)
                {
                    pDrive.CapableStatus = true;
                }
            }
            catch (Exception e)
            {
            }

            // Get Version return value
            try
            {
                // queryVersion throws in this class, so CapableSmartVersion is never set by this
                // method.
                SmartVersion tVersion = this.queryVersion(pDrive.DeviceID);

                if (tVersion != null)
                {
                    pDrive.CapableSmartVersion = true;
                }
            }
            catch (Exception e)
            {
            }


            // get device identity
            try
            {
                // queryDeviceIdentity throws in this class, so CapableDeviceID is never set by
                // this method.
                SmartDeviceIdentity tDeviceIdentity = this.queryDeviceIdentity(pDrive.DeviceID);

                if (tDeviceIdentity != null)
                {
                    pDrive.CapableDeviceID = true;
                }
            }
            catch (Exception e)
            {
            }

            // get SMART Attributes
            try
            {
                // The attribute read uses the same IOCTL as the status probe and adds a check on
                // the first vendor byte, so it can fail where the status probe succeeded.
                SmartAttributesContainer tAttributes = this.querySmartAttributes(pDrive.DeviceID);
                if (tAttributes != null)
                {
                    pDrive.CapableAttributes = true;
                }
            }
            catch (Exception e)
            {
            }



            // get SMART Thresholds
            try
            {
                // The threshold, error-log and self-test-log probes go through WMI, so they are
                // given the PNP device ID rather than the device path used by the IOCTL probes
                // above.
                SmartThresholdContainer tThereshold = this.queryThreshold(pDrive.PNPDeviceID);

                if (tThereshold != null)
                {
                    pDrive.CapableThresholds = true;
                }
            }
            catch (Exception e)
            {
            }

            // get Error Log
            try
            {
                SmartSummaryLog tErrorLog = this.queryErrorLog(pDrive.PNPDeviceID);

                if (tErrorLog != null)
                {
                    pDrive.CapableErrorLog = true;
                }
            }
            catch (Exception e)
            {
            }

            // get Self Test Log
            try
            {
                SmartSelfTestLog tSelfTestLog = this.querySelfTestLog(pDrive.PNPDeviceID);

                if (tSelfTestLog != null)
                {
                    pDrive.CapableSelfTestLog = true;
                }
            }
            catch (Exception e)
            {
            }

        }




        // Start the SMART diagnostic command
        public override void startSmartTest(string pPNPDeviceID, byte pTestType)
        {
            // Escapes backslashes and single quotes so that the ID can sit inside a quoted WQL
            // string, then appends "_0". For example, an ID of A\B'C becomes A\\B\'C_0 in the
            // query text.
            string tInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

            // The WHERE clause already narrows the results to the one instance name, and the loop
            // below checks InstanceName again with a substring match.
            ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI",
                "SELECT * FROM MSStorageDriver_FailurePredictFunction WHERE InstanceName = '" + tInstanceName + "'");


            // If no instance matches, the loop does nothing and the method returns without
            // starting a test and without throwing.
            foreach (ManagementObject tObject in tSearcher.Get())
            {
                // The MOF text is used to check that a property name is present before reading it,
                // because the ManagementObject indexer throws for properties that the instance
                // does not have.
                string tMof = tObject.GetText(TextFormat.Mof);

                // The object is used only when it has a non-null InstanceName containing the PNP
                // ID and a non-null Active property.
                if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                    tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                    tMof.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1 &&
                    tObject["Active"] != null)
                {
                    // Active is compared as text, so the boxed boolean must turn into "True"
                    // through ToString for the test to start.
                    if (tObject["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                    {
                        // The test type byte goes to the WMI ExecuteSelfTest method unchanged. Any
                        // exception raised by the call reaches the caller unwrapped.
                        tObject.InvokeMethod("ExecuteSelfTest" /* Method Name */, new object[] { pTestType });
                    }
                    else
                    {
                        // SMART may not be enabled - explain the circumstances
                        throw new SmartUnavailable(
                            "Unable to start SMART diagnostic test. The HDD may not support this test.");
                    }
                }
            }
        }




        /// <summary>
        /// Does nothing, so callers that must not fail can call it on a drive read through this
        /// class without a separate check.
        /// </summary>
        public override void setSmartEnabledNoExceptions(string pDeviceID, bool pEnabled)
        {
            // Not Supported
            return;
            
        }

        /// <summary>
        /// Always throws, because this class has no way to enable or disable SMART.
        /// </summary>
        public override void setSmartEnabled(string pDeviceID, bool pEnabled)
        {
            throw new swCustomException("Enabling or Disabling Smart is not available for this HDD.",
                "swSmartDriveAlternate setSmartEnabled");
        }
        

        // Determines whether Smart has been enabled for given device
        public override bool isSmartEnabled(string pDeviceID)
        {
            // Attempt to access the device
            try
            {
                // Reading the status structure is the only test of whether SMART is enabled. Any
                // exception, including an invalid handle, gives false.
                this.queryStatusStructure(pDeviceID);
            }
            catch (SmartUnavailable e)
            {
                return false;
            }
            catch (Exception e)
            {
                // problem with the device, cannot get access
                return false;
            }


            // Reached only when queryStatusStructure returned without throwing.
            return true;
        }


        // Determine whether the device supports SMART
        public override int isSmartCapable(string pDeviceID)
        {
            // Attempt to access the device
            try
            {
                // The same status read as isSmartEnabled, with the result returned as an int: 1
                // when the read succeeds and 0 on any exception.
                this.queryStatusStructure(pDeviceID);
                return 1;
            }
            catch (Exception e)
            {
                // problem with the device, cannot get access
                return 0;
            }
        }


        /// <summary>
        /// Always throws, so checkCapabilities never marks this capability for drives read through
        /// this class.
        /// </summary>
        public override SmartVersion queryVersion(string pDeviceID)
        {
            throw new swCustomException("Retrieving the SMART Version is unavailable for this HDD.",
                "swSmartDriveAlternate queryVersion");
        }

        /// <summary>
        /// Throws for the same reason as queryVersion. The error text names queryVersion as its
        /// source.
        /// </summary>
        public override byte[] queryRawVersion(string pDeviceID)
        {
            throw new swCustomException("Retrieving the SMART Version is unavailable for this HDD.",
                "swSmartDriveAlternate queryVersion");
        }

        /// <summary>
        /// Exceptions from queryStatusStructure are not caught here, so an unreadable drive throws
        /// instead of returning false.
        /// </summary>
        public override bool queryStatusOK(string pDeviceID)
        {
            SmartStoragePredictFailure tPredictFailure = this.queryStatusStructure(pDeviceID);

            // A PredictFailture value of zero is read as healthy. Any non-zero value gives false.
            if (tPredictFailure.PredictFailture == 0)
            {
                return true;
            }

            return false;
        }







        /// <summary>
        /// Opens the device, sends IOCTL_STORAGE_PREDICT_FAILURE and parses the whole output buffer
        /// from offset 0 into a SmartStoragePredictFailure. It throws swCustomException when the
        /// handle cannot be opened and SmartUnavailable when the IOCTL fails or returns fewer bytes
        /// than the buffer holds.
        /// </summary>
        public SmartStoragePredictFailure queryStatusStructure(string pDeviceID)
        {
            //authority: Administrator or user with read/write privileges to disk.
            //process flags: Interactive.

            IntPtr tDriveHandle = CreateFile(
                pDeviceID,
                0,                                 /* no access to the drive */
                (uint)(FileShare.Read | FileShare.Write), /* share mode */
                System.IntPtr.Zero,
                /* default security attributes */
                (uint)FileMode.Open,                  /* disposition */
                0,
                System.IntPtr.Zero);

            // DeviceIoControl writes the number of bytes it actually returned into this variable
            // through the ref parameter.
            uint tRead = 0;

            // CreateFile returns INVALID_HANDLE_VALUE, which is -1, on failure. In the CreateFile
            // call, an access mask of 0 asks only to query the device, and the two share flags (1
            // | 2) together with FileMode.Open (3) match the Win32 share flags and the
            // OPEN_EXISTING value.
            if (((int) tDriveHandle) != -1)
            {
                // The IOCTL output is sized to the parsed structure, so the size check after the
                // call confirms that a complete structure arrived.
                uint tBufferSize = (uint)SmartStoragePredictFailure.getSize();

                // Unmanaged output buffer. Each path below that gets this far frees it with
                // FreeCoTaskMem.
                IntPtr udata = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)tBufferSize);

                // The declared IntPtr return carries the Win32 BOOL result: zero means failure,
                // and non-zero means success.
                IntPtr tResult = DeviceIoControlC
                (
                    tDriveHandle,
                    IOCTL_STORAGE_PREDICT_FAILURE,
                    (IntPtr)IntPtr.Zero,			// input buffer 
                    (uint)0,					// size of input buffer
                    udata,			// output buffer
                    tBufferSize,	// output buffer size                       
                    ref tRead,		// number of bytes returned
                    (IntPtr)IntPtr.Zero		// overlapped I/O
                );

                // The handle is closed straight after the IOCTL, because everything after this
                // point works only on the copied buffer.
                CloseHandle(tDriveHandle);

                // Success requires a non-zero result and a byte count equal to the buffer size. A
                // shorter reply is treated the same as a failed call.
                if (((int)tResult) != 0 && tRead == tBufferSize)
                {
                    // Copies the unmanaged output into a managed array so that parse can work on
                    // ordinary bytes.
                    byte[] tBytes = new byte[tBufferSize];
                    Marshal.Copy(udata, tBytes, 0, (int)tBufferSize);

                    SmartStoragePredictFailure tStatusStructure = new SmartStoragePredictFailure();
                    // Parsing starts at offset 0 because the status structure covers the whole
                    // buffer.
                    tStatusStructure.parse(tBytes, 0);

                    // Freed only after the copy, because the bytes must be moved out before the
                    // buffer is released.
                    Marshal.FreeCoTaskMem(udata);

                    return tStatusStructure;
                }
                else
                {
                    // The failure path must also free the buffer before it throws.
                    Marshal.FreeCoTaskMem(udata);

                    // SmartUnavailable means the drive answered but gave no usable SMART status.
                    // isSmartEnabled and the other callers treat this differently from the
                    // invalid-handle case below.
                    throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                }
            }
            else
            {
                // Raised when the device path cannot be opened, for example a wrong path or
                // missing rights.
                throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryStatusStructure");
            }

        }






        /// <summary>
        /// Same IOCTL sequence as queryStatusStructure, but returns raw bytes instead of a parsed
        /// object, with the same exceptions on failure.
        /// </summary>
        public override byte[] queryRawStatusStructure(string pDeviceID)
        {
           
            // Opens the device with the same zero-access, shared-read-and-write, open-existing
            // settings as the other IOCTL queries.
            IntPtr tDriveHandle = CreateFile(
                pDeviceID,
                0,                                 /* no access to the drive */
                (uint)(FileShare.Read | FileShare.Write), /* share mode */
                System.IntPtr.Zero,
                /* default security attributes */
                (uint)FileMode.Open,                  /* disposition */
                0,
                System.IntPtr.Zero);

            uint tRead = 0;

            if (((int)tDriveHandle) != -1)
            {
                uint tBufferSize = (uint)SmartStoragePredictFailure.getSize();

                IntPtr udata = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)tBufferSize);

                IntPtr tResult = DeviceIoControlC
                (
                    tDriveHandle,
                    IOCTL_STORAGE_PREDICT_FAILURE,
                    (IntPtr)IntPtr.Zero,			// input buffer 
                    (uint)0,					// size of input buffer
                    udata,			// output buffer
                    tBufferSize,	// output buffer size                       
                    ref tRead,		// number of bytes returned
                    (IntPtr)IntPtr.Zero		// overlapped I/O
                );

                CloseHandle(tDriveHandle);

                // Only a complete reply is accepted. For example, if DeviceIoControl reported 100
                // bytes against a larger buffer, the method would throw SmartUnavailable.
                if (((int)tResult) != 0 && tRead == tBufferSize)
                {
                    byte[] tBytes = new byte[tBufferSize];
                    Marshal.Copy(udata, tBytes, 0, (int)tBufferSize);
                    // Only the first 4 bytes of the reply are returned, which is the leading
                    // PredictFailure field of the output structure. The remaining bytes are
                    // dropped.
                    byte[] tEverythingExceptStatus = new byte[4];
                    Array.Copy(tBytes, 0, tEverythingExceptStatus, 0, 4);

                    Marshal.FreeCoTaskMem(udata);

                    return tEverythingExceptStatus;
                }
                else
                {
                    Marshal.FreeCoTaskMem(udata);

                    throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                }
            }
            else
            {
                throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryStatusStructure");
            }

        }





        /// <summary>
        /// Returns the temperature as text, or "NA" when there is no temperature attribute or the
        /// attribute read throws SmartUnavailable. Other exceptions, such as the invalid-handle
        /// swCustomException, are passed on to the caller.
        /// </summary>
        public override string queryTemperature(string pDeviceID)
        {
            try
            {
                SmartAttributesContainer tAttributes = this.querySmartAttributes(pDeviceID);

                // Walks the parsed attributes in order and stops at the first match, so a later
                // duplicate Temperature entry is ignored.
                for (int i = 0; i < tAttributes.mAttributes.Count; i++)
                {
                    // The match is made on the display name from getAttributeName, compared
                    // without regard to case, rather than on the attribute's numeric ID.
                    if (swSmartDrive.getAttributeName(tAttributes.mAttributes[i].mAttribute, "", true).Equals("Temperature", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first raw byte is reported, so readings above 255 cannot be
                        // shown. For example, a first raw byte of 0x2A gives "42".
                        return tAttributes.mAttributes[i].mRawFirstByte.ToString();
                    }
                }

                // No attribute had the Temperature name.
                return "NA";
            }
            catch (SmartUnavailable e) {
                return "NA";
            }


        }








        /// <summary>
        /// Reads the same IOCTL buffer as queryStatusStructure but parses the attribute table from
        /// offset 4, after the 4-byte status field. It then accepts the result only when the byte
        /// at offset 4 has one of two set values.
        /// </summary>
        public override SmartAttributesContainer querySmartAttributes(string pDeviceID)
        {
            //authority: Administrator or user with read/write privileges to disk.
            //process flags: Interactive.

            IntPtr tDriveHandle = CreateFile(
                pDeviceID,
                0,                                 /* no access to the drive */
                (uint)(FileShare.Read | FileShare.Write), /* share mode */
                System.IntPtr.Zero,
                /* default security attributes */
                (uint)FileMode.Open,                  /* disposition */
                0,
                System.IntPtr.Zero);

            uint tRead = 0;

            if (((int)tDriveHandle) != -1)
            {
                // The buffer is sized to the status structure because the attribute data is read
                // out of that same structure.
                uint tBufferSize = (uint)SmartStoragePredictFailure.getSize();

                IntPtr udata = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)tBufferSize);

                IntPtr tResult = DeviceIoControlC
                (
                    tDriveHandle,
                    IOCTL_STORAGE_PREDICT_FAILURE,
                    (IntPtr)IntPtr.Zero,			// input buffer 
                    (uint)0,					// size of input buffer
                    udata,			// output buffer
                    tBufferSize,	// output buffer size                       
                    ref tRead,		// number of bytes returned
                    (IntPtr)IntPtr.Zero		// overlapped I/O
                );

                CloseHandle(tDriveHandle);

                if (((int)tResult) != 0 && tRead == tBufferSize)
                {
                    byte[] tBytes = new byte[tBufferSize];
                    Marshal.Copy(udata, tBytes, 0, (int)tBufferSize);

                    SmartAttributesContainer tAttributes = new SmartAttributesContainer();
                    // Offset 4 skips the leading PredictFailure field, so the parse begins at the
                    // vendor-specific bytes.
                    tAttributes.parse(tBytes, 4);

                    Marshal.FreeCoTaskMem(udata);

                    // The first vendor byte must be exactly 0x10 or 0x0a. Any other value,
                    // including 0, is treated as no attribute data, even though the IOCTL itself
                    // succeeded.
                    if (tBytes[4] == 0x10 || tBytes[4] == 0x0a)
                    {
                        return tAttributes;
                    }
                    else
                    {
                        throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                    }
                }
                else
                {
                    Marshal.FreeCoTaskMem(udata);

                    throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                }
            }
            else
            {
                throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "querySmartAttributes");
            }

        }






        /// <summary>
        /// Returns the IOCTL output with the 4-byte status field removed and applies none of the
        /// offset-4 value check used by querySmartAttributes. It throws the same exceptions on
        /// handle or IOCTL failure.
        /// </summary>
        public override byte[] queryRawSmartAttributes(string pDeviceID)
        {
            
            IntPtr tDriveHandle = CreateFile(
                pDeviceID,
                0,                                 /* no access to the drive */
                (uint)(FileShare.Read | FileShare.Write), /* share mode */
                System.IntPtr.Zero,
                /* default security attributes */
                (uint)FileMode.Open,                  /* disposition */
                0,
                System.IntPtr.Zero);

            uint tRead = 0;

            if (((int)tDriveHandle) != -1)
            {
                uint tBufferSize = (uint)SmartStoragePredictFailure.getSize();

                IntPtr udata = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)tBufferSize);

                IntPtr tResult = DeviceIoControlC
                (
                    tDriveHandle,
                    IOCTL_STORAGE_PREDICT_FAILURE,
                    (IntPtr)IntPtr.Zero,			// input buffer 
                    (uint)0,					// size of input buffer
                    udata,			// output buffer
                    tBufferSize,	// output buffer size                       
                    ref tRead,		// number of bytes returned
                    (IntPtr)IntPtr.Zero		// overlapped I/O
                );

                CloseHandle(tDriveHandle);

                if (((int)tResult) != 0 && tRead == tBufferSize)
                {
                    byte[] tBytes = new byte[tBufferSize];
                    Marshal.Copy(udata, tBytes, 0, (int)tBufferSize);

                    // The result is 4 bytes shorter than the reply. For example, a 516-byte buffer
                    // would give a 512-byte array made of bytes 4 to 515.
                    byte[] tJustAttributes = new byte[tBytes.Length-4];
                    Array.Copy(tBytes, 4, tJustAttributes, 0, tBytes.Length-4);

                    Marshal.FreeCoTaskMem(udata);

                    return tJustAttributes;                    
                }
                else
                {
                    Marshal.FreeCoTaskMem(udata);

                    throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                }
            }
            else
            {
                throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "querySmartAttributes");
            }

        }



        /// <summary>
        /// Always throws, because the IOCTL and WMI paths used here do not give drive numbers.
        /// </summary>
        public override SmartDriveNumbers queryDriveNumbers(string pDeviceID)
        {
            throw new swCustomException("Retrieving the Drive Number via SMART is not available for this HDD.",
                "swSmartDriveAlternate queryDriveNumbers");

        }



        /// <summary>
        /// Always throws, so the identity capability is never reported by this class.
        /// </summary>
        public override SmartDeviceIdentity queryDeviceIdentity(string pDeviceID)
        {
            throw new swCustomException("Retrieving the Device Identity via SMART is not available for this HDD.",
                "swSmartDriveAlternate queryDeviceIdentity");
        }


        /// <summary>
        /// Always throws, like queryDeviceIdentity. The error text names the raw method as its
        /// source.
        /// </summary>
        public override byte[] queryRawDeviceIdentity(string pDeviceID)
        {
            throw new swCustomException("Retrieving the Device Identity via SMART is not available for this HDD.",
                "swSmartDriveAlternate queryRawDeviceIdentity");
        }



        /// <summary>
        /// Tries two WMI sources in order and parses the first 512-byte block it finds. Every
        /// failure inside, whether a missing instance, a wrong length, an inactive drive or a WMI
        /// error, reaches the caller as SmartUnavailable.
        /// </summary>
        public override SmartThresholdContainer queryThreshold(string pPNPDeviceID)
        {
            try
            {
                // The escaped instance name is needed only by the second query, which filters on
                // it. The first query filters in code instead.
                string tInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                // Lists every threshold instance without a WHERE clause. The matching is done
                // below by substring.
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI",
                    "SELECT * FROM MSStorageDriver_FailurePredictThresholds");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    // Only the first instance whose InstanceName contains the PNP ID is
                    // considered.
                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // The VendorSpecific property must be present and non-null before the
                        // indexer reads it and casts it to a byte array.
                        if (tMof.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tObject["VendorSpecific"] != null)
                        {
                            byte[] tVendorBytes = (byte[])tObject["VendorSpecific"];
                            // A block of any length other than 512 is not parsed, and control
                            // falls through to the break and then to the second source.
                            if (tVendorBytes.Length == 512)
                            {
                                SmartThresholdContainer tThresholdContainer = new SmartThresholdContainer();
                                tThresholdContainer.parse(tVendorBytes, 0);
                                return tThresholdContainer;
                            }
                        }

                        // Stops after the first matching instance even when its data was unusable,
                        // so a second matching threshold instance is never tried.
                        break;

                    }

                }

                // Fallback source: the ATAPI SMART data instance with the escaped name, whose
                // VendorSpecific4 property is read as the threshold block.
                tSearcher = new ManagementObjectSearcher("root\\WMI",
                    "SELECT * FROM MSStorageDriver_ATAPISmartData WHERE InstanceName = '" + tInstanceName + "'");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        tMof.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["Active"] != null)
                    {
                        // An inactive instance throws right away instead of checking other
                        // instances.
                        if (tObject["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            // VendorSpecific4 must exist on the instance and be non-null before it
                            // is read as a byte array.
                            if (tMof.IndexOf("VendorSpecific4", StringComparison.OrdinalIgnoreCase) != -1 &&
                                tObject["VendorSpecific4"] != null)
                            {
                                byte[] tVendorBytes = (byte[])tObject["VendorSpecific4"];

                                if (tVendorBytes.Length == 512)
                                {
                                    SmartThresholdContainer tThresholdContainer = new SmartThresholdContainer();
                                    tThresholdContainer.parse(tVendorBytes, 0);
                                    return tThresholdContainer;
                                }
                            }

                            // An active instance with no 512-byte VendorSpecific4 still ends the
                            // search, because this throw is caught below and rethrown as
                            // SmartUnavailable.
                            throw new SmartUnavailable(
                                "Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");

                        }
                        else
                        {
                            // SMART may not be enabled - explain the circumstances
                            throw new SmartUnavailable(
                                "Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                        }
                    }
                }

                // Reached when neither source produced a usable block, including when no instance
                // matched at all.
                throw new SmartUnavailable(
                    "Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");


            }
            catch (Exception e)
            {
                // Wraps every exception, including the SmartUnavailable thrown above, so callers
                // see a single exception type. The original exception is not kept.
                throw new SmartUnavailable("Querying the HDD for its SMART Threholds Failed. It may not support SMART monitoring.");
            }


        }










        /// <summary>
        /// Follows the same two-source search and exception handling as queryThreshold, but returns
        /// the 512 bytes without parsing them.
        /// </summary>
        public override byte[] queryRawThreshold(string pPNPDeviceID)
        {
            try
            {
                string tInstanceName = pPNPDeviceID.Replace("\\", "\\\\").Replace("'", "\\'") + "_0";

                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI",
                    "SELECT * FROM MSStorageDriver_FailurePredictThresholds");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        if (tMof.IndexOf("VendorSpecific", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tObject["VendorSpecific"] != null)
                        {
                            byte[] tVendorBytes = (byte[])tObject["VendorSpecific"];
                            if (tVendorBytes.Length == 512)
                            {
                                // Assigns the same array reference, so the returned bytes are the
                                // whole 512-byte block as WMI provided it, with nothing removed.
                                byte[] tVendorBytesExceptStatus = tVendorBytes;
                                return tVendorBytesExceptStatus;
                            }
                        }

                        break;

                    }

                }

                tSearcher = new ManagementObjectSearcher("root\\WMI",
                    "SELECT * FROM MSStorageDriver_ATAPISmartData WHERE InstanceName = '" + tInstanceName + "'");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1 &&
                        tMof.IndexOf("Active", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["Active"] != null)
                    {
                        if (tObject["Active"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                        {
                            if (tMof.IndexOf("VendorSpecific4", StringComparison.OrdinalIgnoreCase) != -1 &&
                                tObject["VendorSpecific4"] != null)
                            {
                                byte[] tVendorBytes = (byte[])tObject["VendorSpecific4"];

                                if (tVendorBytes.Length == 512)
                                {
                                    byte[] tVendorBytesExceptStatus = tVendorBytes;
                                    return tVendorBytesExceptStatus;
                                }
                            }

                            throw new SmartUnavailable(
                                "Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");

                        }
                        else
                        {
                            // SMART may not be enabled - explain the circumstances
                            throw new SmartUnavailable(
                                "Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                        }
                    }
                }

                throw new SmartUnavailable(
                    "Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");


            }
            catch (Exception e)
            {
                throw new SmartUnavailable("Querying the HDD for its SMART Threholds Failed. It may not support SMART monitoring.");
            }


        }













        /// <summary>
        /// Reads one 512-byte sector from the log at ErrorLogs.SmartSummary through the WMI
        /// ReadLogSectors method and parses it into a SmartSummaryLog. Any failure reaches the
        /// caller as SmartUnavailable.
        /// </summary>
        public override SmartSummaryLog queryErrorLog(string pPNPDeviceID)
        {

            try
            {
                // Lists every failure-predict-function instance. The PNP ID is matched below as a
                // case-insensitive substring instead of in the query.
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    // Only the first matching instance is used, because every path inside this
                    // branch either returns or throws.
                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1) 
                    {
                        // found it
                        ManagementBaseObject tParameters = tObject.GetMethodParameters("ReadLogSectors");
                        // The log address chooses which log the drive returns. Only the address is
                        // different between the summary, self-test and phy log readers.
                        tParameters["LogAddress"] = swSmartDrive.ErrorLogs.SmartSummary;
                        // One sector is requested, which is why the checks below expect exactly
                        // 512 bytes.
                        tParameters["SectorCount"] = 1;
                        
                        // The PNP ID is not passed to the method call, because the instance found
                        // above already identifies the drive.
                        ManagementBaseObject tOutParams = tObject.InvokeMethod("ReadLogSectors", tParameters, null);

                        // The output MOF text must name both Length and LogSectors before the
                        // indexer is used to read them.
                        string tMof2 = tOutParams.GetText(TextFormat.Mof);
                        if (tMof2.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tMof2.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tOutParams["Length"] != null && tOutParams["LogSectors"] != null)
                        {
                            // The cast to uint expects the Length property to be boxed as a uint.
                            // If it is not, the cast throws, and the catch below turns that into
                            // SmartUnavailable.
                            uint tLength = (uint)tOutParams["Length"];
                            // Any other length, such as 0 from a drive without this log, ends in
                            // SmartUnavailable instead of parsing a partial sector.
                            if (tLength == 512)
                            {
                                byte[] tBytes = (byte[])tOutParams["LogSectors"];
                                SmartSummaryLog tSummaryLog = new SmartSummaryLog();
                                tSummaryLog.parse(tBytes, 0);
                                return tSummaryLog;
                            }

                            // otherwise this device does not support retrieving error logs
                            throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");

                        }

                        // The output parameters lacked Length or LogSectors, or one of them was
                        // null.
                        throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");

                    }
                }

                // No instance's InstanceName contained the PNP ID.
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
            catch (Exception e)
            {
                // Turns WMI errors, cast failures and the throws above into a single
                // SmartUnavailable for callers such as checkCapabilities.
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }

        }






        /// <summary>
        /// Same lookup and ReadLogSectors call as queryErrorLog, but returns the 512-byte sector
        /// without parsing it.
        /// </summary>
        public override byte[] queryRawErrorLog(string pPNPDeviceID)
        {

            try
            {
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // found it
                        ManagementBaseObject tParameters = tObject.GetMethodParameters("ReadLogSectors");
                        tParameters["LogAddress"] = swSmartDrive.ErrorLogs.SmartSummary;
                        tParameters["SectorCount"] = 1;

                        ManagementBaseObject tOutParams = tObject.InvokeMethod("ReadLogSectors", tParameters, null);

                        string tMof2 = tOutParams.GetText(TextFormat.Mof);
                        if (tMof2.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tMof2.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tOutParams["Length"] != null && tOutParams["LogSectors"] != null)
                        {
                            uint tLength = (uint)tOutParams["Length"];
                            if (tLength == 512)
                            {
                                byte[] tBytes = (byte[])tOutParams["LogSectors"];
                                // The LogSectors array is returned as WMI gave it, with no parse
                                // step.
                                return tBytes;
                            }

                            // otherwise this device does not support retrieving error logs
                            throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");

                        }

                        throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");

                    }
                }

                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }
            catch (Exception e)
            {
                throw new SmartUnavailable("Retrieving Error Log via SMART is not available for this HDD.");
            }

        }










        /// <summary>
        /// Same WMI ReadLogSectors sequence as queryErrorLog, reading the self-test log address and
        /// parsing the sector into a SmartSelfTestLog.
        /// </summary>
        public override SmartSelfTestLog querySelfTestLog(string pPNPDeviceID)
        {
            try
            {
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // found it
                        ManagementBaseObject tParameters = tObject.GetMethodParameters("ReadLogSectors");
                        // The SmartSelfTest address is the only change in the request compared
                        // with the error-log readers.
                        tParameters["LogAddress"] = swSmartDrive.ErrorLogs.SmartSelfTest;
                        tParameters["SectorCount"] = 1;

                        ManagementBaseObject tOutParams = tObject.InvokeMethod("ReadLogSectors", tParameters, null);

                        string tMof2 = tOutParams.GetText(TextFormat.Mof);
                        if (tMof2.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tMof2.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tOutParams["Length"] != null && tOutParams["LogSectors"] != null)
                        {
                            uint tLength = (uint)tOutParams["Length"];
                            if (tLength == 512)
                            {
                                byte[] tBytes = (byte[])tOutParams["LogSectors"];
                                SmartSelfTestLog tSelfTestLog = new SmartSelfTestLog();
                                tSelfTestLog.parse(tBytes, 0);
                                return tSelfTestLog;
                            }

                            // otherwise this device does not support retrieving error logs
                            throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");

                        }

                        throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");

                    }
                }

                // Reached when no instance matched. The catch below replaces this message with its
                // own, so the caller sees that one.
                throw new SmartUnavailable("Retrieving Self Test via SMART is not available for this HDD.");
            }
            catch (Exception e)
            {
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }

        }






        /// <summary>
        /// Returns the unparsed 512-byte self-test log sector, with the same matching and exception
        /// handling as querySelfTestLog.
        /// </summary>
        public override byte[] queryRawSelfTestLog(string pPNPDeviceID)
        {
            try
            {
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // found it
                        ManagementBaseObject tParameters = tObject.GetMethodParameters("ReadLogSectors");
                        tParameters["LogAddress"] = swSmartDrive.ErrorLogs.SmartSelfTest;
                        tParameters["SectorCount"] = 1;

                        ManagementBaseObject tOutParams = tObject.InvokeMethod("ReadLogSectors", tParameters, null);

                        string tMof2 = tOutParams.GetText(TextFormat.Mof);
                        if (tMof2.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tMof2.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tOutParams["Length"] != null && tOutParams["LogSectors"] != null)
                        {
                            uint tLength = (uint)tOutParams["Length"];
                            if (tLength == 512)
                            {
                                byte[] tBytes = (byte[])tOutParams["LogSectors"];
                                return tBytes;
                            }

                            // otherwise this device does not support retrieving error logs
                            throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");

                        }

                        throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");

                    }
                }

                throw new SmartUnavailable("Retrieving Self Test via SMART is not available for this HDD.");
            }
            catch (Exception e)
            {
                throw new SmartUnavailable("Retrieving Self Test Log via SMART is not available for this HDD.");
            }

        }

        /// <summary>
        /// Not an override. It uses the same ReadLogSectors sequence with the PhyLog address and
        /// parses the 512-byte sector into a PhyLog, throwing SmartUnavailable on any failure.
        /// </summary>
        public PhyLog queryPhyLog(string pPNPDeviceID)
        {
            try
            {
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // found it
                        ManagementBaseObject tParameters = tObject.GetMethodParameters("ReadLogSectors");
                        // The PhyLog address is the only part of the request that differs from the
                        // error-log and self-test readers.
                        tParameters["LogAddress"] = swSmartDrive.ErrorLogs.PhyLog;
                        tParameters["SectorCount"] = 1;

                        ManagementBaseObject tOutParams = tObject.InvokeMethod("ReadLogSectors", tParameters, null);

                        string tMof2 = tOutParams.GetText(TextFormat.Mof);
                        if (tMof2.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tMof2.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tOutParams["Length"] != null && tOutParams["LogSectors"] != null)
                        {
                            uint tLength = (uint)tOutParams["Length"];
                            if (tLength == 512)
                            {
                                byte[] tBytes = (byte[])tOutParams["LogSectors"];
                                PhyLog tPhyLog = new PhyLog();
                                tPhyLog.parse(tBytes, 0);
                                return tPhyLog;
                            }

                            // otherwise this device does not support retrieving error logs
                            throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");

                        }

                        throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");

                    }
                }

                throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");
            }
            catch (Exception e)
            {
                throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");
            }


        }

        /// <summary>
        /// Raw form of queryPhyLog. It returns the 512-byte sector without parsing it, and any
        /// failure becomes SmartUnavailable.
        /// </summary>
        public byte[] queryRawPhyLog(string pPNPDeviceID)
        {
            try
            {
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSStorageDriver_FailurePredictFunction");

                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    string tMof = tObject.GetText(TextFormat.Mof);

                    if (tMof.IndexOf("InstanceName", StringComparison.OrdinalIgnoreCase) != -1 &&
                        tObject["InstanceName"] != null && tObject["InstanceName"].ToString().IndexOf(pPNPDeviceID, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // found it
                        ManagementBaseObject tParameters = tObject.GetMethodParameters("ReadLogSectors");
                        tParameters["LogAddress"] = swSmartDrive.ErrorLogs.PhyLog;
                        tParameters["SectorCount"] = 1;

                        ManagementBaseObject tOutParams = tObject.InvokeMethod("ReadLogSectors", tParameters, null);

                        string tMof2 = tOutParams.GetText(TextFormat.Mof);
                        if (tMof2.IndexOf("Length", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tMof2.IndexOf("LogSectors", StringComparison.OrdinalIgnoreCase) != -1 &&
                            tOutParams["Length"] != null && tOutParams["LogSectors"] != null)
                        {
                            uint tLength = (uint)tOutParams["Length"];
                            if (tLength == 512)
                            {
                                byte[] tBytes = (byte[])tOutParams["LogSectors"];
                                return tBytes;
                            }

                            // otherwise this device does not support retrieving error logs
                            throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");

                        }

                        throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");

                    }
                }

                throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");
            }
            catch (Exception e)
            {
                throw new SmartUnavailable("Retrieving Phy Log via SMART is not available for this HDD.");
            }
        }




    }
}
