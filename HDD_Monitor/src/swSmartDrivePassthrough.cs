/*
 * Reads SMART data and runs SMART commands by sending raw ATA commands to a drive through one of
 * three transports. Each public query goes through smartCommand or command, which opens the
 * device, hands the registers to the subclass's sendCommand, checks the returned status register
 * for the error bit and closes the handle; parsers then turn the 512-byte block into attribute,
 * threshold, identity or log objects. The subclasses differ in how sendCommand packages the
 * registers (a native ATA pass-through structure, a SAT CDB, or a pair of vendor CDBs) and how it
 * recovers the returned task file. Each subclass is used through one lazily created instance.
 */
using System;
using System.Runtime.InteropServices;

namespace HDD_Monitor
{
    /// <summary>
    /// What the three pass-through access methods share: each SMART query is one ATA command sent
    /// through the method's own transport, which hands back the 512-byte data block and the
    /// returned task file in IDEREGS order (error, count, LBA low, cylinder low, cylinder high,
    /// device, status, reserved).
    /// </summary>
    public abstract class swSmartDrivePassthrough : swSmartDrive
    {
        [DllImport("kernel32", EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr CreateFile(String pFile, uint pAccessMode, uint pShareMode, IntPtr pSecurity, uint pCreationDisposition, uint pFlagsAttributes, IntPtr pTemplateFile);

        [DllImport("kernel32", EntryPoint = "DeviceIoControl", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr DeviceIoControl(System.IntPtr pDevice, uint pIoControlCode, IntPtr pInBuffer, uint pBufferSize, IntPtr pOutBuffer, uint pOutBufferSize, ref uint pBytesReturned, IntPtr pOverlap);

        [DllImport("kernel32", EntryPoint = "CloseHandle", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern System.IntPtr CloseHandle(System.IntPtr pDevice);

        /// <summary>
        /// The LOG_ values are log addresses that travel in the LBA low register: the summary error
        /// and self-test logs through SMART READ LOG, the phy log with ATA_READ_LOG_EXT as the
        /// command itself.
        /// </summary>
        public const byte ATA_READ_LOG_EXT = 0x2F;
        public const byte LOG_SUMMARY_ERROR = 0x01;
        public const byte LOG_SELF_TEST = 0x06;
        public const byte LOG_SATA_PHY = 0x11;

        /// <summary>
        /// Sends one ATA command; pRegisters gets the returned task file. Returns the data block
        /// when pDataIn is set, otherwise null.
        /// </summary>
        protected abstract byte[] sendCommand(IntPtr pHandle, byte pFeatures, byte pCount, byte pLBALow, byte pCommand, bool pDataIn, byte[] pRegisters);

        /// <summary>
        /// Sends a structure to the drive with one DeviceIoControl and reads the structure back.
        /// </summary>
        protected static T deviceIoControl<T>(IntPtr pHandle, uint pIoControlCode, T pRequest) where T : struct
        {
            // The structure is marshalled into one unmanaged buffer that serves as both input and
            // output of DeviceIoControl, so the driver writes its reply over the request and the
            // same layout is read back.
            int lSize = Marshal.SizeOf(typeof(T));
            IntPtr lBuffer = Marshal.AllocHGlobal(lSize);
            try
            {
                Marshal.StructureToPtr(pRequest, lBuffer, false);
                uint lBytesReturned = 0;
                IntPtr lResult = DeviceIoControl(pHandle, pIoControlCode, lBuffer, (uint)lSize, lBuffer, (uint)lSize, ref lBytesReturned, IntPtr.Zero);
                // DeviceIoControl returns a nonzero BOOL on success; a zero result becomes
                // SmartUnavailable, which the capability probes and the isSmart checks catch.
                if (lResult.ToInt32() == WinAPI.FALSE)
                    throw new SmartUnavailable("The drive did not accept the command.");
                return (T)Marshal.PtrToStructure(lBuffer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(lBuffer);
            }
        }

        private byte[] command(String pDeviceID, byte pFeatures, byte pCount, byte pLBALow, byte pCommand, bool pDataIn, byte[] pRegisters)
        {
            // A new handle is opened for each command and closed in the finally below, so no
            // handle is held between queries; read and write access are both requested.
            IntPtr lFileHandle = CreateFile(pDeviceID, WinAPI.GENERIC_WRITE | WinAPI.GENERIC_READ, WinAPI.FILE_SHARE_WRITE | WinAPI.FILE_SHARE_READ, IntPtr.Zero, WinAPI.OPEN_EXISTING, 0, IntPtr.Zero);
            // This throws swCustomException rather than SmartUnavailable; callers that catch
            // Exception treat both the same.
            if (lFileHandle.ToInt32() == WinAPI.INVALID_HANDLE_VALUE)
                throw new swCustomException("Invalid HDD Handle, unable to complete operation.", "sendCommand");
            try
            {
                // pRegisters must hold at least eight bytes; sendCommand overwrites it with the
                // returned task file in IDEREGS order, so index 6 is the status register checked
                // below.
                byte[] lData = sendCommand(lFileHandle, pFeatures, pCount, pLBALow, pCommand, pDataIn, pRegisters);
                // A set error bit in the status register fails the command.
                if ((pRegisters[6] & 0x01) != 0)
                    throw new SmartUnavailable("The drive reported an error for the command.");
                return lData;
            }
            finally
            {
                CloseHandle(lFileHandle);
            }
        }

        private byte[] smartCommand(String pDeviceID, byte pFeatures, byte pLBALow, bool pDataIn)
        {
            // The sector count is 1 when a 512-byte block is read and 0 for non-data commands; the
            // features byte selects the SMART subcommand.
            return command(pDeviceID, pFeatures, (byte)(pDataIn ? 1 : 0), pLBALow, WinAPI.ATAR_SMART, pDataIn, new byte[8]);
        }

        private byte[] readLog(String pDeviceID, byte pLog)
        {
            // SMART READ LOG takes the log address in LBA low, such as LOG_SELF_TEST, and reads it
            // as one sector.
            return smartCommand(pDeviceID, WinAPI.ATAR_SMART_READ_LOG, pLog, true);
        }

        /// <summary>
        /// Each probe runs on its own and opens its own handle; a probe that throws leaves its flag
        /// untouched rather than clearing it, so flags set earlier stay set.
        /// </summary>
        public override void checkCapabilities(HardDrive pDrive)
        {
            try { queryStatusOK(pDrive.DeviceID); pDrive.CapableStatus = true; } catch (Exception) { }
            try { queryDeviceIdentity(pDrive.DeviceID); pDrive.CapableDeviceID = true; } catch (Exception) { }
            try { querySmartAttributes(pDrive.DeviceID); pDrive.CapableAttributes = true; } catch (Exception) { }
            try { queryThreshold(pDrive.DeviceID); pDrive.CapableThresholds = true; } catch (Exception) { }
            try { queryErrorLog(pDrive.DeviceID); pDrive.CapableErrorLog = true; } catch (Exception) { }
            try { querySelfTestLog(pDrive.DeviceID); pDrive.CapableSelfTestLog = true; } catch (Exception) { }
            try { queryPhyLog(pDrive.DeviceID); pDrive.CapablePhyLog = true; } catch (Exception) { }
        }

        public override void startSmartTest(String pDeviceID, byte pTestType)
        {
            // The test type travels in LBA low of the offline-execute subcommand, and no data is
            // transferred.
            smartCommand(pDeviceID, WinAPI.ATAR_EXECUTE_OFFLINE, pTestType, false);
        }

        public override void setSmartEnabledNoExceptions(String pDeviceID, bool pEnabled)
        {
            try { setSmartEnabled(pDeviceID, pEnabled); }
            catch (Exception) { }
        }

        public override void setSmartEnabled(String pDeviceID, bool pEnabled)
        {
            smartCommand(pDeviceID, pEnabled ? WinAPI.ATAR_ENABLE_OPERATIONS : WinAPI.ATAR_DISABLE_OPERATIONS, 0, false);
        }

        public override bool isSmartEnabled(String pDeviceID)
        {
            // SMART counts as enabled when both the identity read and the status query return; the
            // status result itself, healthy or not, is not looked at, only that no exception was
            // thrown.
            try
            {
                queryDeviceIdentity(pDeviceID);
                queryStatusOK(pDeviceID);
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <returns>1 when the drive answers the identity and status commands, else 0.</returns>
        public override int isSmartCapable(String pDeviceID)
        {
            // Runs the same two probes as isSmartEnabled, so the two give the same answer unless
            // the drive's replies change between calls.
            try
            {
                queryDeviceIdentity(pDeviceID);
                queryStatusOK(pDeviceID);
                return 1;
            }
            catch (Exception) { return 0; }
        }

        public override SmartVersion queryVersion(String pDeviceID)
        {
            // Both version queries throw for every transport here, so callers must be ready for
            // SmartUnavailable.
            throw new SmartUnavailable("The SMART version can not be read through this access method.");
        }

        public override byte[] queryRawVersion(String pDeviceID)
        {
            throw new SmartUnavailable("The SMART version can not be read through this access method.");
        }

        /// <summary>
        /// SMART RETURN STATUS leaves 4Fh/C2h in the cylinder registers when the drive is fine and
        /// F4h/2Ch when a threshold is exceeded.
        /// </summary>
        public override bool queryStatusOK(String pDeviceID)
        {
            // lRegisters[3] and [4] are the cylinder low and high registers of the returned task
            // file.
            byte[] lRegisters = queryRawStatusStructure(pDeviceID);
            // SmartCylLow and SmartCylHi are the values every sendCommand here writes into the
            // cylinder registers, so a drive that leaves them as sent reads as healthy.
            if (lRegisters[3] == SmartCylLow && lRegisters[4] == SmartCylHi)
                return true;
            if (lRegisters[3] == 0xF4 && lRegisters[4] == 0x2C)
                return false;
            // Any other pair, such as a reply of zeros, is treated as SMART being unsupported
            // rather than as a failing drive.
            throw new SmartUnavailable("Querying the HDD for its SMART Status Failed. It may not support SMART monitoring.");
        }

        public override byte[] queryRawStatusStructure(String pDeviceID)
        {
            byte[] lRegisters = new byte[8];
            // RETURN SMART STATUS moves no data, so the result is the register array, not the null
            // data block.
            command(pDeviceID, WinAPI.ATAR_RETURN_SMART_STATUS, 0, 0, WinAPI.ATAR_SMART, false, lRegisters);
            return lRegisters;
        }

        public override String queryTemperature(String pDeviceID)
        {
            SmartAttributesContainer lSmartAttributesContainer = querySmartAttributes(pDeviceID);
            // The first attribute whose name is temperature wins and its raw first byte is
            // returned as text, so a raw byte of 38 gives "38"; "NA" comes back when no attribute
            // matches, while a failed attribute read throws.
            for (int i = 0; i < lSmartAttributesContainer.mAttributes.Count; i++)
                if (swSmartDrive.getAttributeName(lSmartAttributesContainer.mAttributes[i].mAttribute, "", true).Equals("temperature", StringComparison.OrdinalIgnoreCase))
                    return lSmartAttributesContainer.mAttributes[i].mRawFirstByte.ToString();
            return "NA";
        }

        public override SmartAttributesContainer querySmartAttributes(String pDeviceID)
        {
            SmartAttributesContainer lAttributes = new SmartAttributesContainer();
            // The 512-byte block is parsed from offset 0; the threshold, identity and log parsers
            // below are used the same way.
            lAttributes.parse(queryRawSmartAttributes(pDeviceID), 0);
            return lAttributes;
        }

        public override byte[] queryRawSmartAttributes(String pDeviceID)
        {
            return smartCommand(pDeviceID, WinAPI.ATAR_SMART_READ_ATTRIBUTE_VALUES, 0, true);
        }

        public override SmartDriveNumbers queryDriveNumbers(String pDeviceID)
        {
            SmartDriveNumbers lSmartDriveNumbers = new SmartDriveNumbers();
            SmartDeviceIdentity lDeviceIdentity = queryDeviceIdentity(pDeviceID);
            // Each field is decoded as ASCII, trimmed of surrounding whitespace and then cleared
            // of NUL characters.
            lSmartDriveNumbers.mSerialNumber = System.Text.Encoding.ASCII.GetString(lDeviceIdentity.mSerialNumber).Trim().Replace("\0", "");
            lSmartDriveNumbers.mModelNumber = System.Text.Encoding.ASCII.GetString(lDeviceIdentity.mModelNumber).Trim().Replace("\0", "");
            lSmartDriveNumbers.mFirmwareNumber = System.Text.Encoding.ASCII.GetString(lDeviceIdentity.mFirmwareRevision).Trim().Replace("\0", "");
            lSmartDriveNumbers.mOUI = lDeviceIdentity.mIEEOUI;
            return lSmartDriveNumbers;
        }

        public override SmartDeviceIdentity queryDeviceIdentity(String pDeviceID)
        {
            SmartDeviceIdentity lIdentity = new SmartDeviceIdentity();
            lIdentity.parse(queryRawDeviceIdentity(pDeviceID), 0);
            return lIdentity;
        }

        public override byte[] queryRawDeviceIdentity(String pDeviceID)
        {
            // The identity command is not a SMART subcommand, so it goes straight to command with
            // features 0 and a count of 1 for its single sector.
            return command(pDeviceID, 0, 1, 0, WinAPI.ATAR_GENERIC_IDENTITY, true, new byte[8]);
        }

        public override SmartThresholdContainer queryThreshold(String pDeviceID)
        {
            SmartThresholdContainer lThresholds = new SmartThresholdContainer();
            lThresholds.parse(queryRawThreshold(pDeviceID), 0);
            return lThresholds;
        }

        public override byte[] queryRawThreshold(String pDeviceID)
        {
            return smartCommand(pDeviceID, WinAPI.ATAR_SMART_READ_ATTRIBUTE_THRESHOLDS, 0, true);
        }

        public override SmartSummaryLog queryErrorLog(String pDeviceID)
        {
            SmartSummaryLog lLog = new SmartSummaryLog();
            lLog.parse(queryRawErrorLog(pDeviceID), 0);
            return lLog;
        }

        public override byte[] queryRawErrorLog(String pDeviceID)
        {
            return readLog(pDeviceID, LOG_SUMMARY_ERROR);
        }

        public override SmartSelfTestLog querySelfTestLog(String pDeviceID)
        {
            SmartSelfTestLog lLog = new SmartSelfTestLog();
            lLog.parse(queryRawSelfTestLog(pDeviceID), 0);
            return lLog;
        }

        public override byte[] queryRawSelfTestLog(String pDeviceID)
        {
            return readLog(pDeviceID, LOG_SELF_TEST);
        }

        /// <summary>
        /// The SATA phy event counters are a general purpose log, read with READ LOG EXT.
        /// </summary>
        public PhyLog queryPhyLog(String pDeviceID)
        {
            PhyLog lLog = new PhyLog();
            lLog.parse(queryRawPhyLog(pDeviceID), 0);
            return lLog;
        }

        public byte[] queryRawPhyLog(String pDeviceID)
        {
            // READ LOG EXT takes the log address in LBA low and the page count, here 1 for one
            // 512-byte page, in the count register.
            return command(pDeviceID, 0, 1, LOG_SATA_PHY, ATA_READ_LOG_EXT, true, new byte[8]);
        }
    }

    /// <summary>
    /// SMART through IOCTL_ATA_PASS_THROUGH, for drives behind RAID controllers.
    /// </summary>
    public class swSmartDriveATAPassthrough : swSmartDrivePassthrough
    {
        public static uint IOCTL_ATA_PASS_THROUGH = 0x4D02C;
        private const ushort ATA_FLAGS_DRDY_REQUIRED = 0x01;
        private const ushort ATA_FLAGS_DATA_IN = 0x02;

        private static swSmartDriveATAPassthrough mSelfReference = null;

        private swSmartDriveATAPassthrough()
            : base()
        {
        }

        /// <summary>
        /// Created on first call and reused after; the constructor is private, so this is the only
        /// way to obtain an instance, and the other two transports do the same.
        /// </summary>
        public static swSmartDriveATAPassthrough getReference()
        {
            if (mSelfReference == null)
                mSelfReference = new swSmartDriveATAPassthrough();
            return mSelfReference;
        }

        protected override byte[] sendCommand(IntPtr pHandle, byte pFeatures, byte pCount, byte pLBALow, byte pCommand, bool pDataIn, byte[] pRegisters)
        {
            ATAContainer lRequest = new ATAContainer();
            // The buffer is allocated even for non-data commands, where a DataTransferLength of 0
            // tells the driver to move nothing.
            lRequest.DataBuffer = new byte[512];
            lRequest.ata.Length = (ushort)Marshal.SizeOf(typeof(ATA_PASS_THROUGH_EX));
            // Drive ready is required for every command; the data-in bit is added only when a
            // block is read.
            lRequest.ata.AtaFlags = (ushort)(ATA_FLAGS_DRDY_REQUIRED | (pDataIn ? ATA_FLAGS_DATA_IN : 0));
            lRequest.ata.DataTransferLength = pDataIn ? 512u : 0u;
            lRequest.ata.TimeOutValue = 10;
            // The offset is the DataBuffer field's position inside ATAContainer, because request
            // and data live in the one buffer deviceIoControl allocates.
            lRequest.ata.DataBufferOffset = Marshal.OffsetOf(typeof(ATAContainer), "DataBuffer");
            lRequest.ata.PreviousTaskFile = new byte[8];
            // CurrentTaskFile uses the same order as pRegisters: features, count, LBA low,
            // cylinder low, cylinder high, device, command, reserved; on return the command slot
            // holds the status.
            lRequest.ata.CurrentTaskFile = new byte[] { pFeatures, pCount, pLBALow, SmartCylLow, SmartCylHi, DriveHeadReg, pCommand, 0 };

            ATAContainer lReply = deviceIoControl(pHandle, IOCTL_ATA_PASS_THROUGH, lRequest);
            // Copying the returned task file straight into pRegisters works because both use the
            // same byte order.
            Array.Copy(lReply.ata.CurrentTaskFile, pRegisters, 8);
            return pDataIn ? lReply.DataBuffer : null;
        }
    }

    /// <summary>
    /// SMART through IOCTL_SCSI_PASS_THROUGH with the SAT ATA PASS-THROUGH (12) command, for USB
    /// bridges that speak SCSI to ATA translation. The task file comes back in the ATA Return
    /// descriptor of the sense data.
    /// </summary>
    public class swSmartDriveSCSItoATA : swSmartDrivePassthrough
    {
        public static uint IOCTL_SCSI_PASS_THROUGH = 0x4D004;
        private const byte SAT_ATA_PASS_THROUGH_12 = 0xA1;
        private const byte SCSI_IOCTL_DATA_IN = 1;
        private const byte SCSI_IOCTL_DATA_UNSPECIFIED = 2;

        private static swSmartDriveSCSItoATA mSelfReference = null;

        private swSmartDriveSCSItoATA()
            : base()
        {
        }

        public static swSmartDriveSCSItoATA getReference()
        {
            if (mSelfReference == null)
                mSelfReference = new swSmartDriveSCSItoATA();
            return mSelfReference;
        }

        protected override byte[] sendCommand(IntPtr pHandle, byte pFeatures, byte pCount, byte pLBALow, byte pCommand, bool pDataIn, byte[] pRegisters)
        {
            ScsiContainerLargeSense lRequest = new ScsiContainerLargeSense();
            // 252 bytes are allocated, but SenseInfoLength limits the driver to 32, which covers
            // the descriptor read below at bytes 8 to 21.
            lRequest.SenseBuffer = new byte[252];
            lRequest.DataBuffer = new byte[512];
            lRequest.Passthrough.Length = (ushort)Marshal.SizeOf(typeof(ScsiPassthrough));
            lRequest.Passthrough.CdbLength = 12;
            lRequest.Passthrough.SenseInfoLength = 32;
            lRequest.Passthrough.DataIn = pDataIn ? SCSI_IOCTL_DATA_IN : SCSI_IOCTL_DATA_UNSPECIFIED;
            lRequest.Passthrough.DataTransferLength = pDataIn ? 512u : 0u;
            lRequest.Passthrough.TimeOutValue = 10;
            lRequest.Passthrough.DataBufferOffset = (uint)Marshal.OffsetOf(typeof(ScsiContainerLargeSense), "DataBuffer");
            lRequest.Passthrough.SenseInfoOffset = (uint)Marshal.OffsetOf(typeof(ScsiContainerLargeSense), "SenseBuffer");
            lRequest.Passthrough.Cdb = new byte[16];
            lRequest.Passthrough.Cdb[0] = SAT_ATA_PASS_THROUGH_12;
            // Protocol PIO data-in (4) or non-data (3); then CK_COND for the registers, or
            // T_DIR from the device, BYTE_BLOCK and the length in the count field.
            lRequest.Passthrough.Cdb[1] = (byte)((pDataIn ? 4 : 3) << 1);
            // Byte 2 is 0x0E for T_DIR 0x08, BYTE_BLOCK 0x04 and T_LENGTH 2 (the count field), or
            // 0x20 for CK_COND alone; byte 1 above shifts the protocol into bits 1 to 4, giving
            // 0x08 for data-in and 0x06 for non-data.
            lRequest.Passthrough.Cdb[2] = (byte)(pDataIn ? 0x0E : 0x20);
            // Bytes 3 to 9 are the ATA registers in the order the 12-byte SAT CDB defines,
            // mirroring the task file the other transports send.
            lRequest.Passthrough.Cdb[3] = pFeatures;
            lRequest.Passthrough.Cdb[4] = pCount;
            lRequest.Passthrough.Cdb[5] = pLBALow;
            lRequest.Passthrough.Cdb[6] = SmartCylLow;
            lRequest.Passthrough.Cdb[7] = SmartCylHi;
            lRequest.Passthrough.Cdb[8] = DriveHeadReg;
            lRequest.Passthrough.Cdb[9] = pCommand;

            ScsiContainerLargeSense lReply = deviceIoControl(pHandle, IOCTL_SCSI_PASS_THROUGH, lRequest);
            // Check condition (2) with descriptor sense holding an ATA Return descriptor (09h)
            // carries the registers; a good status (0) with no sense leaves them as sent.
            if (lReply.Passthrough.ScsiStatus == 2 && lReply.SenseBuffer[0] == 0x72 && lReply.SenseBuffer[8] == 0x09)
            {
                // Inside the ATA Return descriptor starting at byte 8, error, count and LBA low,
                // mid and high sit at descriptor offsets 3, 5, 7, 9 and 11, device at 12 and
                // status at 13, hence sense bytes 11 to 21.
                byte[] lSense = lReply.SenseBuffer;
                byte[] lRegisters = { lSense[11], lSense[13], lSense[15], lSense[17], lSense[19], lSense[20], lSense[21], 0 };
                Array.Copy(lRegisters, pRegisters, 8);
            }
            else if (lReply.Passthrough.ScsiStatus != 0)
            {
                // Any other non-good SCSI status, including a check condition without the ATA
                // Return descriptor, fails the command.
                throw new SmartUnavailable("The bridge did not accept the ATA pass-through command.");
            }
            else
            {
                // With good status and no returned registers, a task file is built from the
                // request: status 0x50 has no error bit and the cylinder bytes are those sent, so
                // command passes and queryStatusOK reads this as healthy.
                byte[] lRegisters = { 0, pCount, pLBALow, SmartCylLow, SmartCylHi, DriveHeadReg, 0x50, 0 };
                Array.Copy(lRegisters, pRegisters, 8);
            }
            return pDataIn ? lReply.DataBuffer : null;
        }
    }

    /// <summary>
    /// SMART through IOCTL_SCSI_PASS_THROUGH with the Sunplus bridge's vendor command (F8h): 22h
    /// runs an ATA command, 21h reads back the task file.
    /// </summary>
    public class swSmartDriveSCSItoATA_SunPlus : swSmartDrivePassthrough
    {
        public static uint IOCTL_SCSI_PASS_THROUGH = 0x4D004;
        private const byte SUNPLUS_COMMAND = 0xF8;
        private const byte SUNPLUS_EXECUTE = 0x22;
        private const byte SUNPLUS_READ_REGISTERS = 0x21;

        private static swSmartDriveSCSItoATA_SunPlus mSelfReference = null;

        private swSmartDriveSCSItoATA_SunPlus()
            : base()
        {
        }

        public static swSmartDriveSCSItoATA_SunPlus getReference()
        {
            if (mSelfReference == null)
                mSelfReference = new swSmartDriveSCSItoATA_SunPlus();
            return mSelfReference;
        }

        /// <summary>
        /// Sends one 12-byte vendor CDB and returns the reply only when the SCSI status is good;
        /// any other status throws SmartUnavailable.
        /// </summary>
        private static ScsiContainer sunPlusCommand(IntPtr pHandle, byte[] pCdb, uint pDataLength)
        {
            ScsiContainer lRequest = new ScsiContainer();
            lRequest.SenseBuffer = new byte[32];
            lRequest.DataBuffer = new byte[512];
            lRequest.Passthrough.Length = (ushort)Marshal.SizeOf(typeof(ScsiPassthrough));
            lRequest.Passthrough.CdbLength = 12;
            lRequest.Passthrough.SenseInfoLength = 32;
            // Direction is data-in for every CDB this helper sends, including a non-data execute
            // with a transfer length of 0.
            lRequest.Passthrough.DataIn = 1;
            lRequest.Passthrough.DataTransferLength = pDataLength;
            lRequest.Passthrough.TimeOutValue = 10;
            lRequest.Passthrough.DataBufferOffset = (uint)Marshal.OffsetOf(typeof(ScsiContainer), "DataBuffer");
            lRequest.Passthrough.SenseInfoOffset = (uint)Marshal.OffsetOf(typeof(ScsiContainer), "SenseBuffer");
            lRequest.Passthrough.Cdb = new byte[16];
            Array.Copy(pCdb, lRequest.Passthrough.Cdb, pCdb.Length);

            ScsiContainer lReply = deviceIoControl(pHandle, IOCTL_SCSI_PASS_THROUGH, lRequest);
            if (lReply.Passthrough.ScsiStatus != 0)
                throw new SmartUnavailable("The Sunplus bridge did not accept the command.");
            return lReply;
        }

        protected override byte[] sendCommand(IntPtr pHandle, byte pFeatures, byte pCount, byte pLBALow, byte pCommand, bool pDataIn, byte[] pRegisters)
        {
            uint lLength = pDataIn ? 512u : 0u;
            // Byte 3 is 0x10 only when a block is read, and byte 4 is the length in 512-byte
            // sectors: 512 >> 9 = 1, 0 >> 9 = 0. Bytes 5 to 11 carry the ATA registers in
            // task-file order.
            ScsiContainer lReply = sunPlusCommand(pHandle, new byte[] { SUNPLUS_COMMAND, 0, SUNPLUS_EXECUTE, (byte)(pDataIn ? 0x10 : 0x00), (byte)(lLength >> 9),
                pFeatures, pCount, pLBALow, SmartCylLow, SmartCylHi, DriveHeadReg, pCommand }, lLength);
            // The register read is sent after the execute so the bridge reports what the executed
            // command left; its 8-byte reply is parsed by IDERegs.
            ScsiContainer lRegisterReply = sunPlusCommand(pHandle, new byte[] { SUNPLUS_COMMAND, 0, SUNPLUS_READ_REGISTERS, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, 8);

            IDERegs lRegisters = new IDERegs();
            lRegisters.parseSunPlus(lRegisterReply.DataBuffer, 0);
            // The parsed registers are repacked in IDEREGS order, which puts mCommandReg at index
            // 6, where command checks the error bit.
            byte[] lTaskFile = { lRegisters.mFeaturesReg, lRegisters.mSectorCountReg, lRegisters.mSectorNumberReg, lRegisters.mCylLowReg, lRegisters.mCylHighReg, lRegisters.mDriveHeadReg, lRegisters.mCommandReg, 0 };
            Array.Copy(lTaskFile, pRegisters, 8);
            // The data block comes from the execute reply, not from the register read.
            return pDataIn ? lReply.DataBuffer : null;
        }
    }
}
