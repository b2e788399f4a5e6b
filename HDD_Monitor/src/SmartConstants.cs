using System;

namespace HDD_Monitor
{
    /// <summary>
    /// The Win32 and ATA values swSmartDriveATA sends, under their API names.
    /// </summary>
    public static class WinAPI
    {
        public const uint GENERIC_READ = (uint)swSmartDrive.ApiFileAccess.GenericRead;
        public const uint GENERIC_WRITE = (uint)swSmartDrive.ApiFileAccess.GenericWrite;
        public const uint FILE_SHARE_READ = (uint)swSmartDrive.ApiShareFileAccess.Read;
        public const uint FILE_SHARE_WRITE = (uint)swSmartDrive.ApiShareFileAccess.Write;
        public const uint OPEN_EXISTING = (uint)swSmartDrive.ApiCreationDisposition.Open_Existing;
        public const int INVALID_HANDLE_VALUE = -1;
        public const int FALSE = 0;

        public const byte ATAR_SMART = (byte)swSmartDrive.CommandReg.SmartCMD;
        public const byte ATAR_GENERIC_IDENTITY = (byte)swSmartDrive.CommandReg.IDCMD;
        public const byte ATAR_SMART_READ_ATTRIBUTE_VALUES = (byte)swSmartDrive.FeaturesReg.ReadAtrributes;
        public const byte ATAR_SMART_READ_ATTRIBUTE_THRESHOLDS = (byte)swSmartDrive.FeaturesReg.ReadThresholds;
        public const byte ATAR_EXECUTE_OFFLINE = (byte)swSmartDrive.FeaturesReg.ExecuteOfflineDiags;
        public const byte ATAR_SMART_READ_LOG = (byte)swSmartDrive.FeaturesReg.SmartReadLog;
        public const byte ATAR_ENABLE_OPERATIONS = (byte)swSmartDrive.FeaturesReg.EnableSmart;
        public const byte ATAR_DISABLE_OPERATIONS = (byte)swSmartDrive.FeaturesReg.DisableSmart;
        public const byte ATAR_RETURN_SMART_STATUS = (byte)swSmartDrive.FeaturesReg.ReturnSmartStatus;
    }

    /// <summary>
    /// The numbers of HardDrive.DriveAccessMode, as ints to compare with CurrentAccessMode.
    /// </summary>
    public static class AccessMode
    {
        public const int ATA = (int)HardDrive.DriveAccessMode.ATA;
        public const int ATAPass = (int)HardDrive.DriveAccessMode.ATAPassthrough;
        public const int STA = (int)HardDrive.DriveAccessMode.SCSItoATA;
        public const int Sunplus = (int)HardDrive.DriveAccessMode.SCSItoATA_SunPlus;
        public const int Alternate = (int)HardDrive.DriveAccessMode.Alternate;
        public const int WMI = (int)HardDrive.DriveAccessMode.WMI;
    }

    public static class swE_AccessMode
    {
        public const int E_ATA = AccessMode.ATA;
        public const int E_ATAPASSTHROUGH = AccessMode.ATAPass;
        public const int E_SCSItoATA = AccessMode.STA;
    }

    /// <summary>
    /// The offline data collection status byte.
    /// </summary>
    public enum swODCStatus : byte
    {
        NEVER_STARTED = 0x00,
        RESERVED_1 = 0x01,
        COMPLETED_SUCCESS = 0x02,
        IN_PROGRESS = 0x03,
        SUSPENDED_SUPERCEDED = 0x04,
        ABORTED_SUPERCEDED = 0x05,
        ABORTED_SERIOUS = 0x06,
        RESERVED_2 = 0x07,
        RESERVED_3 = 0x3F,
        VENDOR_1 = 0x40,
        VENDOR_2 = 0x7F,
        AUTO_OFFLINE_NEVER_STARTED = 0x80,
        RESERVED_4 = 0x81,
        AUTO_OFFLINE_COMPLETED_SUCCESS = 0x82,
        RESERVED_5 = 0x83,
        AUTO_OFFLINE_SUSPENDED_SUPERCEDED = 0x84,
        AUTO_OFFLINE_ABORTED_SUPERCEDED = 0x85,
        AUTO_OFFLINE_ABORTED_SERIOUS = 0x86,
        RESERVED_6 = 0x87,
        RESERVED_7 = 0xBF,
        VENDOR_3 = 0xC0,
        VENDOR_4 = 0xFF
    }

    /// <summary>
    /// The self-test execution status, the high nibble of the status byte.
    /// </summary>
    public enum swSelfTestStatus : byte
    {
        COMPLETED_SUCCESS = 0,
        ABORTED_HOST = 1,
        INTERRUPTED_HOST = 2,
        FATAL_OR_UNKNOWN_ERROR = 3,
        FAIL_UNKNOWN = 4,
        FAIL_ELECTRICAL = 5,
        FAIL_SERVO_SEEK = 6,
        FAIL_READ = 7,
        FAIL_HANDLING = 8,
        IN_PROGRESS = 15
    }

    /// <summary>
    /// The bits of the status byte's high nibble.
    /// </summary>
    public enum swC_SelfTestExecutionStatus : byte
    {
        C_1 = 0x10,
        C_2 = 0x20,
        C_4 = 0x40,
        C_8 = 0x80
    }

    /// <summary>
    /// The bits of the status byte's low nibble, the work left in tens of percent.
    /// </summary>
    public enum swA_PerecentRemaining : byte
    {
        A_0 = 0x01,
        A_10 = 0x02,
        A_20 = 0x04,
        A_30 = 0x08
    }

    public enum swE_OfflineCollectionCapabilities : byte
    {
        E_EOAIC = 0x01,
        E_VSC = 0x02,
        E_SOCS = 0x04,
        E_OR = 0x08,
        E_SET = 0x10,
        E_CSTC = 0x20,
        E_SC = 0x40
    }

    public enum swE_SmartCapabilities : byte
    {
        E_ASSH = 0x01,
        E_ASC = 0x02
    }

    public enum swE_ErrorLogingCapabilities : byte
    {
        E_EL = 0x01
    }

    /// <summary>
    /// Indexes into frmHDD's icon arrays, which follow imageList and imageListSmall: 1 green, 2
    /// orange, 3 red, 4 black, 5 the icon shown while a self-test runs.
    /// </summary>
    public enum swE_Icons
    {
        E_FULLY_16X16 = 1,
        E_FULLY_32X32 = 1,
        E_PREFAIL_16X16 = 2,
        E_PREFAIL_32X32 = 2,
        E_OTHER_FAIL_16X16 = 3,
        E_OTHER_FAIL_32X32 = 3,
        E_X_16X16 = 4,
        E_X_32X32 = 4,
        E_ST_P_52X52 = 5,
        E_ST_F_32X32 = 5,
        E_ST_PF_52X52 = 5,
        E_ST_X_32X32 = 5
    }
}
