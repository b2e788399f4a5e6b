/*
 * Declares the data shapes this program marshals to native code and the signatures of its own
 * callbacks. The structs use sequential layout, so marshalling writes their fields in declared
 * order, and MarshalAs sizes place fixed arrays and strings inline. A SCSI pass-through header
 * sits at the start of two container structs, followed by sense and data buffers whose positions
 * the header's offsets must describe. The enums carry fixed integer values, so their order and
 * numbering matter. The delegates only set callback signatures.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace HDD_Monitor
{
    /// <summary>
    /// Field order and sizes set the native layout; the offsets written into Passthrough must match
    /// where SenseBuffer and DataBuffer land.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ScsiContainer
    {
        /// <summary>
        /// With default packing, the 40-byte header fills bytes 0 to 39, so AlignmentOffset sits at
        /// 40 and SenseBuffer starts at 44.
        /// </summary>
        public ScsiPassthrough Passthrough;
        /// <summary>
        /// These UInt32 fields only pad the layout; they carry no data.
        /// </summary>
        public UInt32 AlignmentOffset;
        /// <summary>
        /// SenseBuffer spans bytes 44 to 75, so a SenseInfoLength above 32 would describe more room
        /// than exists here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] SenseBuffer;
        public UInt32 AlignmentOffsetTwo;
        /// <summary>
        /// After the 4 bytes of AlignmentOffsetTwo at 76, DataBuffer starts at byte 80 and holds
        /// 512 bytes, so DataTransferLength should not exceed 512.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public Byte[] DataBuffer;
    }

    /// <summary>
    /// Same layout as ScsiContainer but with a 252-byte sense buffer, so the sense and data offsets
    /// differ.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ScsiContainerLargeSense
    {
        public ScsiPassthrough Passthrough;
        public UInt32 AlignmentOffset;
        /// <summary>
        /// The sense buffer is 220 bytes longer than in ScsiContainer, so it spans bytes 44 to 295,
        /// AlignmentOffsetTwo sits at 296, and DataBuffer starts at 300 instead of 80.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 252)]
        public Byte[] SenseBuffer;
        public UInt32 AlignmentOffsetTwo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public Byte[] DataBuffer;
    }

    /// <summary>
    /// The marshalled size is 40 bytes: Length and the six single bytes fill bytes 0 to 7, the four
    /// UInt32 fields fill 8 to 23, and Cdb fills 24 to 39.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ScsiPassthrough
    {
        public UInt16 Length;
        public byte ScsiStatus;
        public byte PathId;
        public byte TargetId;
        public byte Lun;
        public byte CdbLength;
        public byte SenseInfoLength;
        public byte DataIn;
        public UInt32 DataTransferLength;
        public UInt32 TimeOutValue;
        /// <summary>
        /// To match the containers, these two offsets work out to 80 and 44 for ScsiContainer and
        /// to 300 and 44 for ScsiContainerLargeSense.
        /// </summary>
        public UInt32 DataBufferOffset;
        public UInt32 SenseInfoOffset;
        /// <summary>
        /// The command block is fixed at 16 bytes; CdbLength says how many of them are used.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Cdb;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DriverStatus
    {
        public byte mDriverError; // Error code returned by the Driver
        public byte mIDEError; //Error code returned by the drive

        /// <summary>
        /// These arrays have no MarshalAs size, so they marshal as references, not inline bytes.
        /// </summary>
        public byte[] mReserved;

        public uint[] mExtraReserved;
    }

    /// <summary>
    /// hWnd and lParam are pointer-sized, so the marshalled size is 36 bytes in a 32-bit process
    /// and 48 in a 64-bit one, where 4 padding bytes follow cbSize; Marshal.SizeOf gives the right
    /// value for either.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct AppBarData
    {
        /// <summary>
        /// cbSize must hold the marshalled size of this struct before it is passed to native code.
        /// </summary>
        public int cbSize;
        public IntPtr hWnd;
        public int uCallbackMessage;
        /// <summary>
        /// uEdge marshals as a 4-byte int, the default underlying type of AppBarEdge.
        /// </summary>
        public AppBarEdge uEdge;
        /// <summary>
        /// rc is embedded inline as four ints, taking 16 bytes.
        /// </summary>
        public AppRectangle rc;
        public IntPtr lParam;    // message specific data
    }

    /// <summary>
    /// Order sets the values 0 to 3, so members must not be reordered.
    /// </summary>
    public enum AppBarEdge
    {
        Left,
        Top,
        Right,
        Bottom
    }

    /// <summary>
    /// Values are passed to native code as they are; the numbering skips 3.
    /// </summary>
    public enum AppBarMsg
    {
        Remove = 0x00000001,
        QueryPos = 0x00000002,
        GetState = 0x00000004,
        GetTaskBarPos = 0x00000005,
        Activate = 0x00000006,
        GetAutoHideBar = 0x00000007,
        SetAutoHideBar = 0x00000008,
        WindowPosChanged = 0x00000009,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct AppRectangle
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// Each delegate below returns void, so a handler cannot report a result back through the
    /// invocation.
    /// </summary>
    public delegate void MailEventHandler(bool eState);

    public delegate void QueryDeviceHandler(HardDriveQueryContainer eQueryResult, bool eShowStatusToast, bool eAutoCloseToast);

    public delegate void QueryDevicesHandler(List<HardDrive> eDrives, bool eShowStatusToast, bool eAutoCloseToast);

    public delegate void ShowExceptionBox(swCustomException eException, String eTitle);

    public delegate void ShowMessageBox(String eTitle, String eMessage);

    public delegate void ShowMainForm();

    public delegate void ShowBalloon(String eTitle, String eText);

    /// <summary>
    /// With CharSet.Unicode, the 260-character Path takes 520 bytes inline. That gives a marshalled
    /// size of 536 bytes in a 32-bit process and 544 in a 64-bit one, where ptrIcon is 8 bytes and
    /// is preceded by 4 padding bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct StockIconInfo
    {
        public uint Size;
        public IntPtr ptrIcon;
        public int SystemImageIndex;
        public int Icon;
        /// <summary>
        /// Path marshals as an inline 260-character buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Path;
    }

    /// <summary>
    /// Numbering starts at 1; each following member takes the next value, so inserting or
    /// reordering members shifts every later value.
    /// </summary>
    public enum DeviceAttribute
    {
        /// <summary>
        /// Starting at 1 leaves 0 unnamed, so default(DeviceAttribute) matches no member.
        /// </summary>
        SmartSupported = 1,
        SmartEnabled,
        SmartErrorSupported,
        SmartSelfTestSupported,
        SerialNumber,
        FirmwareRevision,
        ModelNumber,
        UniqueID,
        ManufacturerID,
        Manufacturer,
        TotalUserSectors,
        NumberLogicaHeads,
        NumberLogicalSectorsTrack,
        CurrentLogicalCylinders,
        CurrentLogicalHeads,
        CurrentLogicalSectorsTrack,
        CapacitySectors,
        /// <summary>
        /// The ATA members run in descending order, so ATA8 is 18 and ATA1 is 25.
        /// </summary>
        ATA8,
        ATA7,
        ATA6,
        ATA5,
        ATA4,
        ATA3,
        ATA2,
        ATA1,
        TransportMajorRevision,
        TransportMinorRevision,
        /// <summary>
        /// UltraDMA6 is 28, and the values rise as the mode number falls, ending with UltraDMA0 at
        /// 34.
        /// </summary>
        UltraDMA6,
        UltraDMA5,
        UltraDMA4,
        UltraDMA3,
        UltraDMA2,
        UltraDMA1,
        UltraDMA0,
        UltraDMASupported,
        MultiwordDMASupported,
        MultiwordDMATwo,
        MultiwordDMAOne,
        MultiwordDMAZero,
        LBASupported,
        DMASupported,
        IORDYSupported,
        PIOSupported,
        /// <summary>
        /// PIOMode4 is 44, and the count runs down to PIOMode0 at 48.
        /// </summary>
        PIOMode4,
        PIOMode3,
        PIOMode2,
        PIOMode1,
        PIOMode0,
        MinimumMultiwordDMATime,
        RecommendedMultiwordDMATime,
        MinimumPIOTime,
        MinimumPIOTimeFlowControl,
        MaximumLogicalSectorsDRQ,
        CurrentLogicalSectorsDRQ,
        NOPSupported,
        ReadBufferSupported,
        WriteBufferSupported,
        HostProtectedAreaSupported,
        DeviceResetSupported,
        ServiceInterruptSupported,
        ReleaseInterruptSupported,
        LookAheadSupported,
        WriteCacheSupported,
        PacketFeaturesSupported,
        MandatoryPowerManagementSupported,
        FlushCacheExtSupported,
        FlushCacheSupported,
        DeviceConfigurationSupported,
        Addresses48BitSupported,
        AutomaticAcousticSupported,
        SetMaxSecuritySupported,
        PowerUpStandbyFeaturesSupported,
        AdvancedPowerManagementSupported,
        WriteDMAQueuedSupported,
        DownloadMicrocodeSupported,
        IdleImmediateUploadSupported,
        WorldWideNameSupported,
        WriteDMAQueuedFUASupported,
        WriteDMAFUAExtWriteMultipleSupported,
        GeneralPurposeLoggingSupported,
        SegmentedDownloadMicrocodeSupported,
        ReadWriteDMAExtGPLSupported,
        WriteUncorrectableSupported,
        WriteReadVerifySupported,
        TrustedComputingSupported,
        HostProtectedEnabled,
        ServiceInterruptEnabled,
        ReleaseInterruptEnabled,
        LookAheadEnabled,
        WriteCacheEnabled,
        PowerManagedEnabled,
        AutomaticAcousticEnabled,
        SetMaxSecurityEnabled,
        PowerUpStandbyEnabled,
        AutomaticPowerManagementEnabled,
        WriteReadVerifyEnabled,
        SecuritySupported,
        SecurityEnabled,
        SecurityLevel,
        SecurityCountExpired,
        SecurityStatusFrozen,
        SecurityStatusLocked,
        SecurityEraseTime,
        SecurityEraseEnhancedSupported,
        SecurityEraseEnhancedTime,
        NVCacheEnabled,
        NVCacheVersion,
        NVCacheSize,
        NVCacheReadSpeed,
        NVCacheWriteSpeed,
        NVCachePowerEnabled,
        NVCachePowerVersion,
        NVCacheSpinUpTime,
        MasterPasswordIdentifier,
        StreamingSupported,
        StreamingMinimumSize,
        StreamingTransferDMA,
        StreamingTransferPIO,
        StreamingLatencyDMAPIO,
        StreamingPerformanceGranularity,
        StreamingWorstTransferDMA,
        StreamingWorstTransferPIO,
        StreamingWorstLatencyDMAPIO,
        VendorRecommendedValue,
        AcousticManagementValue,
        SCTSupported,
        SCTVendorSpecific,
        SCTDataTablesSupported,
        SCTFeaturesSupported,
        SCTErrorRecoverySupported,
        SCTWriteSameSupported,
        SCTLongSectorSupported,
        StanbyTimer,
        MaxQueueDepth,
        CurrentAdvancedPowerManagement,
        InterSeekDelay,
        MinDownloadMicrocode,
        MaxDownloadMicrocode,
        CurrentWriteReadyVerifyMode,
        WriteReadyVerifyModeMode3,
        CurrentWriteReadyVerifyMode2,
        MultipleLogcalPerPhysical,
        WordsPerLogical,
        LogicalPerPhysical,
        OffsetToLogical,
        MaxSATASpeed,
        NCQSupported,
        HostInterfacePowerManagementSupported,
        PhyEventCountersSupported,
        UnloadNCQSupported,
        NCQPrioritySupported,
        HostAutomaticTransitionsSupported,
        DeviceAutomaticTransitionsSupported,
        ReadLogDMAExtEquivalent,
        CurrentSATASpeed,
        NCQStreamingSupported,
        NCQManagementSupported,
        BufferOffsetDMASetupSupported,
        DMAAutoActivateSupported,
        DeviceInterfacePowerManagementSupported,
        InOrderDataDeliverySupported,
        SoftwareSettingsPreservationSupported,
        BufferOffsetDMASetupEnabled,
        DMASetupAutoActivateEnabled,
        DeviceInterfacePowerManagementEnabled,
        InOrderDataDeliveryEnabled,
        SoftwareSettingsPreservationEnabled,
        /// <summary>
        /// As the 168th member, DeviceAutomaticTransitionsEnabled has the value 168.
        /// </summary>
        DeviceAutomaticTransitionsEnabled
    }

}
