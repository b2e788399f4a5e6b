using System;
using System.Text;
using System.Runtime.InteropServices;
using SmartControl = HDD_Monitor;

namespace HDD_Monitor
{
    /// <summary>
    /// This subclass of swSmartDrive supports reading SMART data from ATA drives (IDE and SATA).
    /// </summary>
    public class swSmartDriveATA : swSmartDrive
    {
        // used by all SMART attribute related functions.
        public static uint SMART_RCV_DRIVE_DATA = 0x7c088;
        // used to issue a SMART command to the drive. 
        public static uint SMART_SEND_DRIVE_COMMAND = 0x7C084;
        // query the drive for its SMART version
        public static uint SMART_GET_VERSION = 0x74080;
        // common Reg. settings for the SMART commands
        public static byte SmartCylLow = 0x4f;
        public static byte SmartCylHi = 0xC2;
        public static byte DriveHeadReg = 0xa0;

        // import the WinAPI functions we will be using
        [DllImport("kernel32", EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr CreateFile(String pFile, uint pAccessMode, uint pShareMode, IntPtr pSecurity, uint pCreationDisposition, uint pFlagsAttributes, IntPtr pTemplateFile);

        [DllImport("kernel32", EntryPoint = "DeviceIoControl", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr DeviceIoControl(System.IntPtr pDevice, uint pIoControlCode, ref SmartCommandInParams pInBuffer, uint pBufferSize, IntPtr pOutBuffer, uint pOutBufferSize, ref uint pBytesReturned, IntPtr pOverlap);

        [DllImport("kernel32", EntryPoint = "DeviceIoControl", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr DeviceIoControlB(System.IntPtr pDevice, uint pIoControlCode, IntPtr pInBuffer, uint pBufferSize, IntPtr pOutBuffer, uint pOutBufferSize, ref uint pBytesReturned, IntPtr pOverlap);

        [DllImport("kernel32", EntryPoint = "CloseHandle", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr CloseHandle(System.IntPtr pDevice);

        [DllImport("kernel32", EntryPoint = "DeviceIoControl", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr DeviceIoControlLog(System.IntPtr pDevice, uint pIoControlCode, ref IDERegs pInBuffer, uint pBufferSize, IntPtr pOutBuffer, uint pOutBufferSize, ref uint pBytesReturned, IntPtr pOverlap);

        // keep a reference to the singleton ATA Pass through Drive
        private static swSmartDriveATA mSelfReference = null;

        /// <summary>
        /// The constructor is private since we are using a singleton pattern for this class. Use getReference instead.
        /// </summary>
        private swSmartDriveATA()
            : base()
        {
        }

        /// <summary>
        /// The passed back reference is a singleton.
        /// </summary>
        /// <returns>A reference to the singelton swSmartDriveATA.</returns>
        public static swSmartDriveATA getReference()
        {// check if the singleton has been allocated in memory?
            // Created on the first call; every later call returns the same instance.
            if (mSelfReference == null)
            {// allocate it
                mSelfReference = new swSmartDriveATA();
            }
            return mSelfReference;
        }

        /// <summary>
        /// Will check the passed HardDrive to figure out its Capabilities by testing its sensors.
        /// The results are stored in the HardDrive structure. 
        /// </summary>
        /// <param name="pDrive">The HardDrive to check for SMART Capabilities.</param>
        public override void checkCapabilities(HardDrive pDrive)
        {// is Status capable?
            // Each probe is independent. A failing probe only leaves its own flag untouched and
            // never stops the later probes.
            try
            {
                queryStatusStructure(pDrive.DeviceID);
                pDrive.CapableStatus = true;
            }
            catch (Exception) { }

            // is SMART version query capable?
            try
            {
                SmartVersion lVersion = queryVersion(pDrive.DeviceID);
                if (lVersion != null)
                    pDrive.CapableSmartVersion = true;
            }
            catch (Exception) { }

            // is Device ID query capable?
            try
            {
                SmartDeviceIdentity lDeviceIdentity = queryDeviceIdentity(pDrive.DeviceID);
                if (lDeviceIdentity != null)
                    pDrive.CapableDeviceID = true;
            }
            catch (Exception) { }

            // is attributes query capable?
            try
            {
                SmartAttributesContainer lSmartAttributesContainer = querySmartAttributes(pDrive.DeviceID);
                if (lSmartAttributesContainer != null)
                    pDrive.CapableAttributes = true;
            }
            catch (Exception) { }

            // is thresholds query capable?
            try
            {
                SmartThresholdContainer lSmartThresholdContainer = queryThreshold(pDrive.DeviceID);
                if (lSmartThresholdContainer != null)
                    pDrive.CapableThresholds = true;
            }
            catch (Exception) { }

            // is driver log query capable?
            try
            {
                SmartSummaryLog lSmartSummaryLog = queryErrorLog(pDrive.DeviceID);
                if (lSmartSummaryLog != null)
                    pDrive.CapableErrorLog = true;
            }
            catch (Exception) { }

            // is self log query capable?
            try
            {
                SmartSelfTestLog lSmartSelfTestLog = querySelfTestLog(pDrive.DeviceID);
                if (lSmartSelfTestLog != null)
                    pDrive.CapableSelfTestLog = true;
            }
            catch (Exception) { }

            // is phy event query capable?
            try
            {
                // This resolves to this class's queryPhyLog, which always goes to the passthrough
                // reader.
                PhyLog lPhyLog = queryPhyLog(pDrive.DeviceID);
                if (lPhyLog != null)
                    pDrive.CapablePhyLog = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Used to tell the passed in device to begin the passed in SMART Self Test.
        /// </summary>
        /// <param name="pDeviceID">The device to start the test on.</param>
        /// <param name="pTestType">The type of SMART test to start.</param>
        public override void startSmartTest(String pDeviceID, byte pTestType)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_EXECUTE_OFFLINE;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                // The caller's test type goes into the sector number register unchanged; no range
                // check is made here.
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = pTestType;
                lSmartCommandInParams.mDriveReg.mCylLowReg = SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;
                
                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_SEND_DRIVE_COMMAND, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                // The handle is closed before the result is checked, so every later exit path,
                // including the passthrough fallback, runs with the handle already closed.
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // This command carries no data block, so only the 16 header bytes (17 - 1)
                    // count as success.
                    if (lBytesReturned == (lBytesExpected - 1))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lBytesExpected-1];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lBytesExpected - 1);
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        return;
                    }
                }
                // The buffer is freed before the fallback, so the passthrough reader never sees
                // this allocation. Any error from that reader reaches the caller.
                Marshal.FreeCoTaskMem(lBuffer);
                // try the other method of starting a SMART Test
                swSmartDriveATAPassthrough.getReference().startSmartTest(pDeviceID, pTestType);
                return;
            }
            // Reached only when the device could not be opened; the passthrough reader is not
            // tried in that case.
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "startSmartTest"); ;
        }

        /// <summary>
        /// Sets SMART Enabled / Disabled on a given drive and eats all the Exceptions.
        /// </summary>
        /// <param name="pDeviceID">The device to set SMART enabled on.</param>
        /// <param name="pEnabled">True to enable.</param>
        public override void setSmartEnabledNoExceptions(String pDeviceID, bool pEnabled)
        {
            try
            {
                IntPtr lResult;
                SmartCommandOutParams lSmartCommandOutParams;

                // open the file
                System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

                if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
                {// open successful setup the parameters
                    SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                    // set the expected returned buffer size
                    uint lBytesExpected = 17;
                    // set the size of the data block the drive returns
                    uint lDataSize = 512;
                    // set the buffer size for the function being called
                    uint lBufferSize = 33;
                    // set the IDERegs struct we will be sending.
                    lSmartCommandInParams.mBufferSize = lDataSize;
                    lSmartCommandInParams.mDriveReg = new IDERegs();
                    lSmartCommandInParams.pReserved = new byte[3];
                    lSmartCommandInParams.pExtraReserved = new uint[4];
                    lSmartCommandInParams.pBuffer = new byte[1];
                    lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                    // The single flag picks the features value. The rest of the command is the
                    // same for enable and disable.
                    if (pEnabled)
                        lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_ENABLE_OPERATIONS;
                    else lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_DISABLE_OPERATIONS;
                    lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                    lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                    lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                    lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                    lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                    lSmartCommandInParams.mDriveNumber = 0x0;

                    // the number of bytes actually returned
                    uint lBytesReturned = 0x0;

                    // allocated enough space for the passed back SmartCommandOutParams structure
                    IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                    // set a pointer to where to put the passed back structure
                    lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                    // try and send the command
                    lResult = DeviceIoControl(lFileHandle, SMART_SEND_DRIVE_COMMAND, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                    // Failures here are dropped silently, including a device that cannot be
                    // opened, so callers get no signal either way.
                    CloseHandle(lFileHandle);

                    // valid bytes returned?
                    if (lResult.ToInt32() != WinAPI.FALSE && lBytesReturned == (lBytesExpected - 1))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lBytesExpected - 1];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lBytesExpected - 1);
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                    }
                    else Marshal.FreeCoTaskMem(lBuffer);
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Sets SMART Enabled / Disabled on a given drive.
        /// </summary>
        /// <param name="pDeviceID">The device to set SMART enabled on.</param>
        /// <param name="pEnabled">True to enable.</param>
        public override void setSmartEnabled(String pDeviceID, bool pEnabled)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                if (pEnabled) lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_ENABLE_OPERATIONS;
                else lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_DISABLE_OPERATIONS;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_SEND_DRIVE_COMMAND, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lBytesExpected - 1))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lBytesExpected - 1];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lBytesExpected - 1);
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        return;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                // Unlike the NoExceptions variant, a failed or short reply throws, and no
                // passthrough fallback is tried.
                throw new SmartUnavailable("Enabling SMART on the HDD Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "setSmartEnabled"); ;
        }

        /// <summary>
        /// Detects if the specified device is SMART Enabled.
        /// </summary>
        /// <param name="pDeviceID">The device to determine if SMART is Enabled.</param>
        /// <returns>True if the device's SMART is Enabled.</returns>
        public override bool isSmartEnabled(String pDeviceID)
        {// just try and pull back the device identity and the status from the drive, any exception means it is not enabled.
            // Both reads must succeed; any exception, not only SmartUnavailable, reports the drive
            // as not enabled.
            try
            {
                queryDeviceIdentity(pDeviceID);
                queryStatusStructure(pDeviceID);
                return true;
            }
            catch (SmartUnavailable) { return false; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Detects if the specified device is SMART Capable.
        /// </summary>
        /// <param name="pDeviceID">The device to determine if SMART is Capable.</param>
        /// <returns>0=false, 1 true, 2 unknown.</returns>
        public override int isSmartCapable(String pDeviceID)
        {
            try
            {// try to get the device identity info
                queryDeviceIdentity(pDeviceID);
                IDERegs lReturn = queryStatusStructure(pDeviceID);
                // Returns 1 only when the returned registers hold one of these two exact pairs and
                // 0 otherwise, including on any exception. The value 2 from the summary is never
                // returned here.
                if ((lReturn.mDriveHeadReg == 0x4F && lReturn.mFeaturesReg == 0xC2) || (lReturn.mDriveHeadReg == 0xF4 && lReturn.mFeaturesReg == 0x2C))
                    return 1;
                else return 0;
            }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// Queries the passed in device ID for its SMART Revision.
        /// </summary>
        /// <param name="pDeviceID">The device the query the SMART Revision from.</param>
        /// <returns>The SMART Version from the device.</returns>
        public override SmartVersion queryVersion(String pDeviceID)
        {
            IntPtr lResult;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                // set the expected returned buffer size
                uint lBytesExpected = 24;
                // set the buffer size for the function being called
                uint lBufferSize = 0x0000;
                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lBytesExpected);

                // try and send the command
                lResult = DeviceIoControlB(lFileHandle, SMART_GET_VERSION, IntPtr.Zero, lBufferSize, lBuffer, lBytesExpected, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // Any count other than 24 is treated as failure and throws SmartUnavailable.
                    if (lBytesReturned == lBytesExpected)
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lBytesExpected];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lBytesExpected);
                        Marshal.FreeCoTaskMem(lBuffer);
                        SmartVersion lSmartCommandOutParams = new SmartVersion();
                        // The whole 24-byte reply is parsed from offset 0; there is no header to
                        // skip for this query.
                        lSmartCommandOutParams.parse(lCopy, 0);
                        return lSmartCommandOutParams;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Version Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryVersion"); ;
        }

        /// <summary>
        /// Queries the passed in device ID for its SMART Revision.
        /// </summary>
        /// <param name="pDeviceID">The device the query the SMART Revision from.</param>
        /// <returns>The raw SMART Version from the device.</returns>
        public override byte[] queryRawVersion(String pDeviceID)
        {
            IntPtr lResult;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                // set the expected returned buffer size
                uint lBytesExpected = 24;
                // set the buffer size for the function being called
                uint lBufferSize = 0x0000;
                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lBytesExpected);

                // try and send the command
                lResult = DeviceIoControlB(lFileHandle, SMART_GET_VERSION, IntPtr.Zero, lBufferSize, lBuffer, lBytesExpected, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == lBytesExpected)
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lBytesExpected];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lBytesExpected);
                        Marshal.FreeCoTaskMem(lBuffer);
                        // The full 24-byte reply is returned unchanged; no header is stripped.
                        return lCopy;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Version Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryVersion"); ;
        }

        /// <summary>
        /// Queries the passed in device ID for information as to if the device SMART structure is valid.
        /// </summary>
        /// <param name="pDeviceID">The device the query the SMART status of.</param>
        /// <returns>True if the SMART status of the drive is valid.</returns>
        public override bool queryStatusOK(String pDeviceID)
        {
            IDERegs lIDERegs = queryStatusStructure(pDeviceID);
            // Only the 0x4F / 0xC2 pair counts as OK here, while isSmartCapable also accepts the
            // 0xF4 / 0x2C pair. A drive can therefore be capable but not OK.
            if (lIDERegs.mDriveHeadReg == 0x4F && lIDERegs.mFeaturesReg == 0xC2)
                return true;
            else return false;
        }

        /// <summary>
        /// Queries the passed in device ID for information as to if the device SMART structure is valid.
        /// </summary>
        /// <param name="pDeviceID">The device the query the SMART status of.</param>
        /// <returns>An IDERegs structure checked by isStatusOK.</returns>
        public IDERegs queryStatusStructure(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 8;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_RETURN_SMART_STATUS;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_SEND_DRIVE_COMMAND, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // A successful status read must return exactly 8 data bytes plus the 16-byte
                    // header (8 + 17 - 1 = 24); any other count falls through to the
                    // SmartUnavailable throw below.
                    if (lBytesReturned == lDataSize + (lBytesExpected - 1))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        // A non-zero driver error fails the call even when the byte count matched,
                        // so a wrong-sized or failed reply is never parsed.
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                        IDERegs lIDERegs = new IDERegs();
                        // The register block starts at offset 16, right after the header, because
                        // lBytesExpected - 1 = 16 header bytes come first.
                        lIDERegs.parse(lCopy, 16);
                        return lIDERegs;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryStatusStructure"); ;
        }

        /// <summary>
        /// Queries the passed in device ID for information as to if the device SMART structure is valid.
        /// </summary>
        /// <param name="pDeviceID">The device the query the SMART status of.</param>
        /// <returns>The raw returned value of the SMART Status Structure.</returns>
        public override byte[] queryRawStatusStructure(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 8;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_RETURN_SMART_STATUS;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_SEND_DRIVE_COMMAND, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
                        // Strips the 16-byte header, so only 24 - 16 = 8 register bytes are
                        // returned.
                        byte[] lRet = new byte[lCopy.Length - 16];
                        Array.Copy(lCopy, 16, lRet, 0, lCopy.Length - 16);
                        return lRet;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryStatusStructure"); ;
        }

        /// <summary>
        /// Query the Temperature from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device to query.</param>
        /// <returns>The current temp of the drive.</returns>
        public override String queryTemperature(String pDeviceID)
        {
            SmartAttributesContainer lSmartAttributesContainer = querySmartAttributes(pDeviceID);
            // Attributes are matched by name, case-insensitively, and the first match wins.
            for(int i=0;i<lSmartAttributesContainer.mAttributes.Count;i++)
                if (swSmartDrive.getAttributeName(lSmartAttributesContainer.mAttributes[i].mAttribute, "", true).Equals("temperature", StringComparison.OrdinalIgnoreCase))
                    return lSmartAttributesContainer.mAttributes[i].mRawFirstByte.ToString();
            // Returned when no attribute maps to "temperature". Failures of the attribute read
            // itself still throw.
            return "NA";
        }

        /// <summary>
        /// Queries the attributes from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device to query the attributes from.</param>
        /// <returns>The container holding all the found attributes.</returns>
        public override SmartAttributesContainer querySmartAttributes(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_ATTRIBUTE_VALUES;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // A full attribute reply is 512 + 16 = 528 bytes; anything else throws.
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                        SmartAttributesContainer lAttributes = new SmartAttributesContainer();
                        lAttributes.parse(lCopy, 16);
                        return lAttributes;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "querySmartAttributes"); ;
        }

        /// <summary>
        /// Queries the attributes from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device to query the attributes from.</param>
        /// <returns>The raw bytes containing all the found attributes.</returns>
        public override byte[] queryRawSmartAttributes(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_ATTRIBUTE_VALUES;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
                        // Strips the 16-byte header, so the caller gets 528 - 16 = 512 bytes of
                        // attribute data.
                        byte[] lData = new byte[lCopy.Length - 16];
                        Array.Copy(lCopy, 16, lData, 0, lCopy.Length - 16);
                        return lData;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Attributes Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "querySmartAttributes"); ;
        }

        /// <summary>
        /// Will grab the SN and Model and map it into SmartDriveNumbers.       
        /// </summary>
        /// <param name="pDeviceID">The device to query.</param>
        /// <returns>A SmartDriveNumbers structure containing SN and Model from the device identity structure.</returns>
        public override SmartDriveNumbers queryDriveNumbers(String pDeviceID)
        {
            SmartDriveNumbers lSmartDriveNumbers = new SmartDriveNumbers();
            SmartDeviceIdentity lDeviceIdentity = queryDeviceIdentity(pDeviceID);
            // for some reason SN and Model data is 256 bytes wide and has a bunch of trailing whitespace. remove it from both.
            lSmartDriveNumbers.mSerialNumber = System.Text.Encoding.ASCII.GetString(lDeviceIdentity.mSerialNumber).Trim().Replace("\0", "");
            lSmartDriveNumbers.mModelNumber = System.Text.Encoding.ASCII.GetString(lDeviceIdentity.mModelNumber).Trim().Replace("\0", "");
            lSmartDriveNumbers.mFirmwareNumber = System.Text.Encoding.ASCII.GetString(lDeviceIdentity.mFirmwareRevision).Trim().Replace("\0", "");
            lSmartDriveNumbers.mOUI = lDeviceIdentity.mIEEOUI;
            return lSmartDriveNumbers;
        }

        /// <summary>
        /// Queries the device idenity structure from the passed in device
        /// </summary>
        /// <param name="pDeviceID">The device to query.</param>
        /// <returns>The device identity from the device.</returns>
        public override SmartDeviceIdentity queryDeviceIdentity(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_GENERIC_IDENTITY;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = 0xD1;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // The identity reply must also be 512 + 16 = 528 bytes.
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its Device Identity Failed.");
                        SmartDeviceIdentity lIdentity = new SmartDeviceIdentity();
                        lIdentity.parse(lCopy, 16);
                        return lIdentity;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its Device Identity Failed.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryDeviceIdentity"); ;
        }

        /// <summary>
        /// Queries the device idenity structure from the passed in device
        /// </summary>
        /// <param name="pDeviceID">The device to query.</param>
        /// <returns>The raw device identity from the device.</returns>
        public override byte[] queryRawDeviceIdentity(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_GENERIC_IDENTITY;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = 0xD1;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its Device Identity Failed.");
                        // Strips the 16-byte header, leaving the 512-byte identity block.
                        byte[] lIdentity = new byte[lCopy.Length - 16];
                        Array.Copy(lCopy, 16, lIdentity, 0, lCopy.Length - 16);
                        return lIdentity;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its Device Identity Failed.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryDeviceIdentity"); ;
        }

        /// <summary>
        /// Queries the threshold container from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device string for the device to query.</param>
        /// <returns>The thresholds for the given device.</returns>
        public override SmartThresholdContainer queryThreshold(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_ATTRIBUTE_THRESHOLDS;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // The threshold reply must be 512 + 16 = 528 bytes.
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                        SmartThresholdContainer lThresholds = new SmartThresholdContainer();
                        lThresholds.parse(lCopy, 16);
                        return lThresholds;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryThreshold"); ;
        }

        /// <summary>
        /// Queries the threshold container from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device string for the device to query.</param>
        /// <returns>The raw thresholds for the given device.</returns>
        public override byte[] queryRawThreshold(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_ATTRIBUTE_THRESHOLDS;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x0;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x0;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
                        // Strips the 16-byte header: 528 - 16 = 512 bytes of threshold data.
                        byte[] lData = new byte[lCopy.Length - 16];
                        Array.Copy(lCopy, 16, lData, 0, lCopy.Length - 16);
                        return lData;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                throw new SmartUnavailable("Querying the HDD for its SMART Thresholds Failed. It may not support SMART monitoring.");
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryThreshold"); ;

        }

        /// <summary>
        /// Queries the log from the passed in device.
        /// HARDWARE SUPPORT NEEDED FOR THIS FUNCTION
        /// </summary>
        /// <param name="pDeviceID">The device string to read the log from.</param>
        /// <returns>The error log container.</returns>
        public override SmartSummaryLog queryErrorLog(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_LOG;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x1;
                // Sector number 1 selects the log address read by this command; the self-test log
                // reads use 6 instead.
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x1;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // reset the byte size
                lDataSize = lSmartCommandInParams.mDriveReg.mSectorCountReg * lDataSize;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            return swSmartDriveATAPassthrough.getReference().queryErrorLog(pDeviceID);
                        SmartSummaryLog lLog = new SmartSummaryLog();
                        lLog.parse(lCopy, 16);
                        return lLog;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                // A failed call or a short reply also goes to the passthrough reader. Only an
                // unopenable handle throws from here.
                return swSmartDriveATAPassthrough.getReference().queryErrorLog(pDeviceID);
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryErrorLog"); ;
        }

        /// <summary>
        /// Queries the log from the passed in device.
        /// HARDWARE SUPPORT NEEDED FOR THIS FUNCTION
        /// </summary>
        /// <param name="pDeviceID">The device string to read the log from.</param>
        /// <returns>The raw error log.</returns>
        public override byte[] queryRawErrorLog(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_LOG;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x1;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x1;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // reset the byte size
                lDataSize = lSmartCommandInParams.mDriveReg.mSectorCountReg * lDataSize;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            return swSmartDriveATAPassthrough.getReference().queryRawErrorLog(pDeviceID);
                        // Strips the 16-byte header, so the caller gets 528 - 16 = 512 bytes.
                        byte[] lLog = new byte[lCopy.Length - 16];
                        Array.Copy(lCopy, 16, lLog, 0, lCopy.Length - 16);
                        return lLog;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                return swSmartDriveATAPassthrough.getReference().queryRawErrorLog(pDeviceID);
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryErrorLog"); ;
        }

        /// <summary>
        /// Queries the log from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device string to read the log from.</param>
        /// <returns>The self test log container.</returns>
        public override SmartSelfTestLog querySelfTestLog(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_LOG;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x1;
                // Log address 6 is read here, compared with 1 for the error log. Both read one
                // sector.
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x6;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // reset the byte size
                lDataSize = lSmartCommandInParams.mDriveReg.mSectorCountReg * lDataSize;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    // The self-test log reply must be 16 + 512 = 528 bytes; otherwise it falls
                    // back to the passthrough reader.
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        // A driver error falls back to the passthrough reader instead of throwing.
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            return swSmartDriveATAPassthrough.getReference().querySelfTestLog(pDeviceID);
                        SmartSelfTestLog lLog = new SmartSelfTestLog();
                        lLog.parse(lCopy, 16);
                        return lLog;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                return swSmartDriveATAPassthrough.getReference().querySelfTestLog(pDeviceID);
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "querySelfTestLog");
        }

        /// <summary>
        /// Queries the log from the passed in device.
        /// </summary>
        /// <param name="pDeviceID">The device string to read the log from.</param>
        /// <returns>The raw self test log.</returns>
        public override byte[] queryRawSelfTestLog(String pDeviceID)
        {
            IntPtr lResult;
            SmartCommandOutParams lSmartCommandOutParams;

            // open the file
            System.IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, System.IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, System.IntPtr.Zero);

            if (lFileHandle.ToInt32() != WinAPI.INVALID_HANDLE_VALUE)
            {// open successful setup the parameters
                SmartControl.SmartCommandInParams lSmartCommandInParams = new SmartControl.SmartCommandInParams();
                // set the expected returned buffer size
                uint lBytesExpected = 17;
                // set the size of the data block the drive returns
                uint lDataSize = 512;
                // set the buffer size for the function being called
                uint lBufferSize = 33;
                // set the IDERegs struct we will be sending.
                lSmartCommandInParams.mBufferSize = lDataSize;
                lSmartCommandInParams.mDriveReg = new IDERegs();
                lSmartCommandInParams.pReserved = new byte[3];
                lSmartCommandInParams.pExtraReserved = new uint[4];
                lSmartCommandInParams.pBuffer = new byte[1];
                lSmartCommandInParams.mDriveReg.mCommandReg = WinAPI.ATAR_SMART;
                lSmartCommandInParams.mDriveReg.mFeaturesReg = WinAPI.ATAR_SMART_READ_LOG;
                lSmartCommandInParams.mDriveReg.mSectorCountReg = 0x1;
                lSmartCommandInParams.mDriveReg.mSectorNumberReg = 0x6;
                lSmartCommandInParams.mDriveReg.mCylLowReg = swSmartDrive.SmartCylLow;
                lSmartCommandInParams.mDriveReg.mCylHighReg = swSmartDrive.SmartCylHi;
                lSmartCommandInParams.mDriveReg.mDriveHeadReg = swSmartDrive.DriveHeadReg;
                lSmartCommandInParams.mDriveNumber = 0x0;

                // reset the byte size
                lDataSize = lSmartCommandInParams.mDriveReg.mSectorCountReg * lDataSize;

                // the number of bytes actually returned
                uint lBytesReturned = 0x0;

                // allocated enough space for the passed back SmartCommandOutParams structure
                IntPtr lBuffer = Marshal.AllocCoTaskMem((int)lDataSize + ((int)lBytesExpected - 1));
                // set a pointer to where to put the passed back structure
                lSmartCommandInParams.pBuffer[0] = (byte)lBuffer;

                // try and send the command
                lResult = DeviceIoControl(lFileHandle, SMART_RCV_DRIVE_DATA, ref lSmartCommandInParams, lBufferSize, lBuffer, lDataSize + lBytesExpected - 1, ref lBytesReturned, IntPtr.Zero);
                CloseHandle(lFileHandle);

                if (lResult.ToInt32() != WinAPI.FALSE)
                {// valid bytes returned?
                    if (lBytesReturned == (lDataSize + (lBytesExpected - 1)))
                    {// load the buffer alloc'd in this function and fill, casting it to the object we are really returning, and parse and fill it.
                        byte[] lCopy = new byte[lDataSize + (lBytesExpected - 1)];
                        Marshal.Copy(lBuffer, lCopy, 0, (int)lDataSize + ((int)lBytesExpected - 1));
                        Marshal.FreeCoTaskMem(lBuffer);
                        lSmartCommandOutParams = new SmartControl.SmartCommandOutParams();
                        lSmartCommandOutParams.parse(lCopy, 0);
                        if (lSmartCommandOutParams.mDriverStatus.mIDEError != 0)
                            return swSmartDriveATAPassthrough.getReference().queryRawSelfTestLog(pDeviceID);
                        // Strips the 16-byte header: 528 - 16 = 512 bytes are returned.
                        byte[] lLog = new byte[lCopy.Length - 16];
                        Array.Copy(lCopy, 16, lLog, 0 , lCopy.Length - 16);
                        return lLog;
                    }
                }
                Marshal.FreeCoTaskMem(lBuffer);
                return swSmartDriveATAPassthrough.getReference().queryRawSelfTestLog(pDeviceID);
            }
            throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "queryRawSelfTestLog");
        }

        /// <summary>
        /// Queries the phy event counter log from the passed in device.
        /// HARDWARE SUPPORT NEEDED FOR THIS FUNCTION
        /// </summary>
        /// <param name="pDeviceID">The device string to read the log from.</param>
        /// <returns>The phy event log container.</returns>
        public new PhyLog queryPhyLog(String pDeviceID)
        {// this function relies on softare passthrough support, per the ATA Spec: log addr 0x11 requires the DMA interface to read.. since presto doesn't support this, am deffering to the passthrough drive.
            // Declared with new, so this only hides the base member. Calls made through a
            // swSmartDrive reference do not reach this method.
            return swSmartDriveATAPassthrough.getReference().queryPhyLog(pDeviceID);
        }

        /// <summary>
        /// Queries the phy event counter log from the passed in device.
        /// HARDWARE SUPPORT NEEDED FOR THIS FUNCTION
        /// </summary>
        /// <param name="pDeviceID">The device string to read the log from.</param>
        /// <returns>The phy event raw log.</returns>
        public new byte[] queryRawPhyLog(String pDeviceID)
        {// this function relies on softare passthrough support, per the ATA Spec: log addr 0x11 requires the DMA interface to read.. since presto doesn't support this, am deffering to the passthrough drive.
            // Declared with new like queryPhyLog, so calls through a base reference do not reach
            // this method.
            return swSmartDriveATAPassthrough.getReference().queryRawPhyLog(pDeviceID);
        }

    }
}
