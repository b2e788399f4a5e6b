/*
 * Declares the shared base for SMART drive access. It holds the Win32-style and ATA constants a
 * concrete drive reader needs, two static helpers that turn SMART data into display text, and the
 * abstract operations each subclass must implement for a device ID string. getAttributeName maps a
 * one-byte attribute code to a readable name; for three codes the name also depends on the
 * manufacturer string. getExtendedAttributeNames flattens a SmartAttributesExtended record into an
 * ordered list of name, value and tag entries. Neither helper keeps state, so both can be called
 * without an instance, but the public static fields are writable and shared by every subclass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Management;

namespace HDD_Monitor
{
    /// <summary>
    /// This class provides the properties of a device.
    /// You use it to retrieve the device's attributes.
    /// </summary>
    public abstract class swSmartDrive
    {
        /// <summary>
        /// The values match the Win32 FILE_ATTRIBUTE_* constants used with CreateFile. Each is a
        /// single bit, so several can be combined by casting to uint and OR-ing them.
        /// </summary>
        public enum ApiFileAttribute : uint
        {
            Archive = 0x00000020,
            Encrypted = 0x00004000,
            Hidden = 0x00000002,
            Normal = 0x00000080,
            Offline = 0x00001000,
            ReadOnly = 0x00000001,
            System = 0x00000004,
            Temporary = 0x00000100
        }

        /// <summary>
        /// These match the Win32 GENERIC_* access rights; for example, GenericRead | GenericWrite
        /// gives 0xC0000000, a read-write request. The backing type is uint because GenericRead
        /// sets the top bit, which a signed int could not hold as a positive value.
        /// </summary>
        public enum ApiFileAccess : uint
        {
            GenericAll = 0x10000000,
            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
        }

        /// <summary>
        /// Share modes are bit flags as well. Exclusive is zero, so OR-ing it into another value
        /// changes nothing; it only means no sharing when it is passed alone.
        /// </summary>
        public enum ApiShareFileAccess : uint
        {
            Exclusive = 0x00000000,
            Delete = 0x00000004,
            Read = 0x00000001,
            Write = 0x00000002
        }

        /// <summary>
        /// Unlike the other Api enums, these are plain ordinals from 1 to 5, not bits. Exactly one
        /// value is passed at a time, and the values must not be OR-ed together.
        /// </summary>
        public enum ApiCreationDisposition : uint
        {
            Create_Always = 2,
            Create_New = 1,
            Open_Always = 4,
            Open_Existing = 3,
            Truncate_Existing = 5
        }

        /// <summary>
        /// An ATA SMART command needs 0x4F and 0xC2 in the cylinder low and high registers. These
        /// fields are static and writable, so changing one affects every subclass that reads it.
        /// </summary>
        public static byte SmartCylLow = 0x4F;
        public static byte SmartCylHi = 0xC2;
        public static byte DriveHeadReg = 0xA0;

        /// <summary>
        /// Zero means no SMART support, so an uninitialised or default value reads as Incapable.
        /// </summary>
        public enum SmartCapable
        {
            Incapable = 0,
            CapableAndEnabled = 1,
            CapableAndDisabled = 2
        };

        /// <summary>
        /// This is a uint while the command values in CommandReg are bytes, so it needs a cast
        /// wherever a command register byte is expected.
        /// </summary>
        public static uint READ_LOG_EXT = 0x2F;

        /// <summary>
        /// Values for the ATA command register. SmartCMD does nothing on its own; the actual SMART
        /// action is picked by a FeaturesReg value sent with it.
        /// </summary>
        public enum CommandReg : byte
        {
            IDCMD = 0xEC,
            ATAPIIDCMD = 0xA1,
            SmartCMD = 0xB0
        }

        /// <summary>
        /// Subcommands written to the features register together with CommandReg.SmartCMD (0xB0).
        /// For example, ReadThresholds (0xD1) with 0xB0 asks for the threshold data. The member
        /// names are used as they stand elsewhere, so renaming one breaks its callers.
        /// </summary>
        public enum FeaturesReg : byte
        {
            ReadAtrributes = 0xD0,
            ReadThresholds = 0xD1,
            EnableDisableAutoSave = 0xD2,
            SaveAttributeValues = 0xD3,
            ExecuteOfflineDiags = 0xD4,
            SmartReadLog = 0xD5,
            SmartWriteLog = 0xD6,
            EnableSmart = 0xD8,
            DisableSmart = 0xD9,
            ReturnSmartStatus = 0xDA,
            EnableDisableAutoOffline = 0xDB
        }

        /// <summary>
        /// Log addresses are not contiguous: 0x08 to 0x10 have no member and PhyLog sits at 0x11.
        /// Casting an unlisted byte to this enum still works but matches no name.
        /// </summary>
        public enum ErrorLogs : byte
        {
            LogDirectory = 0x00,
            SmartSummary = 0x01,
            SmartComprehensive = 0x02,
            SmartExtendedComprehensive = 0x03, // ATA8
            DeviceStatistics = 0x04, // ATA8
            Reserved = 0x05,
            SmartSelfTest = 0x06,
            SmartExtendedSelfTest = 0x07,
            PhyLog = 0x11
        }

        /// <summary>
        /// Each member is one bit, from PosZero as bit 0 up to PosFifteen as bit 15, so together
        /// they cover one 16-bit word. For example, (word &amp; (int)ExtendedPosition.PosThree) !=
        /// 0 tests bit 3 (0x0008).
        /// </summary>
        [Flags]
        public enum ExtendedPosition
        {
            PosZero = 0x0001,
            PosOne = 0x0002,
            PosTwo = 0x0004,
            PosThree = 0x0008,
            PosFour = 0x0010,
            PosFive = 0x0020,
            PosSix = 0x0040,
            PosSeven = 0x0080,
            PosEight = 0x0100,
            PosNine = 0x0200,
            PosTen = 0x0400,
            PosEleven = 0x0800,
            PosTwelve = 0x1000,
            PosThirteen = 0x2000,
            PosFourteen = 0x4000,
            PosFifteen = 0x8000
        }

        /// <summary>
        /// Values returned by the SMART STATUS command (0xDA)
        /// </summary>
        public enum SmartStatus
        {
            /// <summary>
            /// Numbering starts at 1, so default(SmartStatus), which is 0, matches no named member.
            /// </summary>
            OK = 1,
            PredictedToFail = 2,
            Degraded = 3,
            Fault = 4,
            Unknown = 5
        }

        public enum ErrorStatus
        {
            /// <summary>
            /// Only the ends of the reserved range (5 to 10) and the vendor range (11 to 15) are
            /// named. A value such as 7 passes a range check, but Enum.ToString prints it as the
            /// digits "7" because no member matches it.
            /// </summary>
            Unknown = 0,
            Sleep = 1,
            Standby = 2,
            ActiveOrIdle = 3,
            ExecutingOffLineOrSelfTest = 4,
            ReservedBegin = 5,
            ReservedEnd = 10,
            VedorBegin = 11,
            VendorEnd = 15
        }

        public enum DiagnosticTests
        {
            /// <summary>
            /// Each captive-mode value is its off-line counterpart plus 128:
            /// ShortSelfTest_OfflineMode 1 becomes 129, and SelectiveSelfTest 4 becomes 132.
            /// Off-line routine (0) and abort (127) have no captive form.
            /// </summary>
            OfflineRoutine_OfflineMode = 0,
            ShortSelfTest_OfflineMode = 1,
            ExtendedSelfTest_OfflineMode = 2,
            ConveyanceSelfTest_OfflineMode = 3,
            SelectiveSelfTest_OfflineMode = 4,
            AbortSelfTest_OfflineMode = 127,
            ShortSelfTest_CaptiveMode = 129,
            ExtendedSelfTest_CaptiveMode = 130,
            ConveyanceSelfTest_CaptiveMode = 131,
            SelectiveSelfTest_CaptiveMode = 132
        }

        /// <summary>
        /// A flat switch maps each known attribute code to a fixed English name; no table is built
        /// or cached. Some names appear under two codes: 13 and 201 both give "Soft Read Error
        /// Rate", 191 and 221 both give "G-Sense Error Rate", and 194 and 231 both give
        /// "Temperature". A name is therefore not a unique key back to a code.
        /// </summary>
        public static String getAttributeName(byte pCode, String pManufacturer, Boolean pAddUnknownNumber = true)
        {
            switch (pCode)
            {
                case 1:
                    {
                        return "Read Error Rate";
                    }
                case 2:
                    {
                        return "Throughput Performance";
                    }
                case 3:
                    {
                        return "Spin-Up Time";
                    }
                case 4:
                    {
                        return "Start/Stop Count";
                    }
                case 5:
                    {
                        return "Reallocated Sectors Count";
                    }
                case 6:
                    {
                        return "Read Channel Margin";
                    }
                case 7:
                    {
                        return "Seek Error Rate";
                    }
                case 8:
                    {
                        return "Seek Time Performance";
                    }
                case 9:
                    {
                        return "Power On Hours";
                    }
                case 10:
                    {
                        return "Spin Retry Count";
                    }
                case 11:
                    {
                        return "Recalibration Retries";
                    }
                case 12:
                    {
                        return "Power Cycle Count";
                    }
                case 13:
                    {
                        return "Soft Read Error Rate";
                    }
                case 183:
                    {
                        return "SATA Downshift Error Count";
                    }
                case 184:
                    {
                        return "End to End Error";
                    }
                case 185:
                    {
                        return "Head Stability";
                    }
                case 186:
                    {
                        return "Induced Op Vibration Detection";
                    }
                case 187:
                    {
                        return "Reported Uncorrectable Errors";
                    }
                case 188:
                    {
                        return "Command Timeout";
                    }
                case 189:
                    {
                        return "High Fly Writes";
                    }
                case 190:
                    {
                        // An empty or "Unknown" manufacturer yields both candidate names, since
                        // the meaning cannot be chosen. Any other value is matched with
                        // case-sensitive Contains, so "western digital" falls to the second name.
                        // A null manufacturer fails both equality tests and reaches Contains,
                        // which throws; callers must pass a non-null string for codes 190, 200 and
                        // 240.
                        if (pManufacturer == "" || pManufacturer == "Unknown")
                            return "Airflow Temperature or Temperature Difference from 100";
                        else
                            if (pManufacturer.Contains("Western Digital"))
                                return "Airflow Temperature";
                            else
                                return "Temperature Difference from 100";
                    }
                case 191:
                    {
                        return "G-Sense Error Rate";
                    }
                case 192:
                    {
                        return "Power off Retract Count";
                    }
                case 193:
                    {
                        return "Load Cycle Count";
                    }
                case 194:
                    {
                        return "Temperature";
                    }
                case 195:
                    {
                        return "Hardware ECC Recovered";
                    }
                case 196:
                    {
                        return "Reallocation Event Count";
                    }
                case 197:
                    {
                        return "Current Pending Sector Count";
                    }
                case 198:
                    {
                        return "Uncorrectable Sector Count";
                    }
                case 199:
                    {
                        return "UltraDMC CRC Error Count";
                    }
                case 200:
                    {
                        // Same three-way choice as code 190, but here the Fujitsu match selects
                        // the alternative name and every other maker gets "Multizone Error Rate".
                        if (pManufacturer == "" || pManufacturer == "Unknown")
                            return "Multizone Error Rate or Write Error Rate";
                        else
                            if (pManufacturer.Contains("Fujitsu"))
                                return "Write Error Rate";
                            else
                                return "Multizone Error Rate";
                    }
                case 201:
                    {
                        return "Soft Read Error Rate";
                    }
                case 202:
                    {
                        return "Data Address Mark Errors";
                    }
                case 203:
                    {
                        return "Run Out Cancel";
                    }
                case 204:
                    {
                        return "Soft ECC Correction";
                    }
                case 205:
                    {
                        return "Thermal Asperity Rate";
                    }
                case 206:
                    {
                        return "Flying Height";
                    }
                case 207:
                    {
                        return "Spin High Current";
                    }
                case 208:
                    {
                        return "Spin Buzz";
                    }
                case 209:
                    {
                        return "Offline Seek Performance";
                    }
                case 211:
                    {
                        return "Vibration During Write";
                    }
                case 212:
                    {
                        return "Shock During Write";
                    }
                case 220:
                    {
                        return "Disk Shift";
                    }
                case 221:
                    {
                        return "G-Sense Error Rate";
                    }
                case 222:
                    {
                        return "Loaded Hours";
                    }
                case 223:
                    {
                        return "Load/Unload Retry Count";
                    }
                case 224:
                    {
                        return "Load Friction";
                    }
                case 225:
                    {
                        return "Load/Unload Cycle Count";
                    }
                case 226:
                    {
                        return "Load 'In' time";
                    }
                case 227:
                    {
                        return "Torque Amplification Count";
                    }
                case 228:
                    {
                        return "Power Off Retract Cycle";
                    }
                case 230:
                    {
                        return "GMR Head Amplitude";
                    }
                case 231:
                    {
                        return "Temperature";
                    }
                case 240:
                    {
                        // Fujitsu again selects the alternative, so any manufacturer string
                        // without that exact substring reports "Head Flying Hours".
                        if (pManufacturer == "" || pManufacturer == "Unknown")
                            return "Head Flying Hours or Transfer Error Rate";
                        else
                            if (pManufacturer.Contains("Fujitsu"))
                                return "Transfer Error Rate";
                            else
                                return "Head Flying Hours";
                    }
                case 241:
                    {
                        return "Total LBAs Written";
                    }
                case 242:
                    {
                        return "Total LBAs Read";
                    }
                case 250:
                    {
                        return "Read Error Retry Rate";
                    }
                case 254:
                    {
                        return "Free Fall Protection";
                    }
                default:
                    {
                        // With the flag on, an unlisted code such as 42 gives "Unknown 42". With
                        // it off, every unlisted code gives the same "Unknown", which lets callers
                        // group them together.
                        if (pAddUnknownNumber)
                            return "Unknown " + pCode;
                        else
                            return "Unknown";
                    }
            }
        }
        /// <summary>
        /// Builds the list in a fixed order that follows the fields of the extended record, ending
        /// with one entry per reserved byte and one per vendor byte. A null record, or a null array
        /// in either loop, throws. Tags start at 256, above every possible byte attribute code, so
        /// these entries can share a collection with regular attributes without clashing.
        /// </summary>
        public static List<SmartAttributeExtendedPair> getExtendedAttributeNames(SmartAttributesExtended pExtendedAttributes)
        {
            List<SmartAttributeExtendedPair> result = new List<SmartAttributeExtendedPair>();
            // A new pair is created before each Add. Reusing one object would put the same
            // reference in the list many times, and every entry would then show the last name and
            // value written.
            SmartAttributeExtendedPair pair = new SmartAttributeExtendedPair();
            pair.mName = "Offline Data Collection Status";
            pair.mValue = pExtendedAttributes.mOfflineCollectionStatus.ToString();
            // Tags 256 to 266 each mark one kind of field. The three manufacturer-specific groups
            // all reuse 259, so a tag identifies a category rather than a single entry.
            pair.mTag = 256;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Self Test Execution Status";
            pair.mValue = pExtendedAttributes.mSelfTestExecutionStatus.ToString();
            pair.mTag = 257;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Time to Complete Offline Data Collection (seconds)";
            pair.mValue = pExtendedAttributes.mTimeToCompleteOffline.ToString();
            pair.mTag = 258;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Manufacturer Specific";
            pair.mValue = pExtendedAttributes.mVendorUniqueOne.ToString();
            pair.mTag = 259;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Offline Data Collection Capability";
            pair.mValue = pExtendedAttributes.mOfflineCollectionCapability.ToString();
            pair.mTag = 260;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "S.M.A.R.T Capability";
            pair.mValue = pExtendedAttributes.mSmartCapability.ToString();
            pair.mTag = 261;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Error Logging Capability";
            pair.mValue = pExtendedAttributes.mErrorLoggingCapability.ToString();
            pair.mTag = 262;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Manufacturer Specific";
            pair.mValue = pExtendedAttributes.mVendorUniqueTwo.ToString();
            // This tag repeats 259 on purpose so both single vendor bytes group with the vendor
            // byte run added at the end.
            pair.mTag = 259;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Short Self Test Recommended Polling Time (minutes)";
            pair.mValue = pExtendedAttributes.mShortSelfTestRecPollingTime.ToString();
            pair.mTag = 263;
            result.Add(pair);

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Extended Self Test Recommended Polling Time (minutes)";
            pair.mTag = 264;
            // 0xFF in the one-byte time field means the real value is held in
            // mExtendedSelfTestRecPollingTimeTwo. For example, a drive reporting 0xFF and 450
            // shows "450", not "255". Both branches add the entry, so it always appears exactly
            // once.
            if (pExtendedAttributes.mExtendedSelfTestRecPollingTime != 0xFF)
            {
                pair.mValue = pExtendedAttributes.mExtendedSelfTestRecPollingTime.ToString();
                result.Add(pair);
            }
            else
            {
                pair.mValue = pExtendedAttributes.mExtendedSelfTestRecPollingTimeTwo.ToString();
                result.Add(pair);
            }

            pair = new SmartAttributeExtendedPair();
            pair.mName = "Conveyance Self Test Recommended Polling Time (minutes)";
            pair.mValue = pExtendedAttributes.mConveyanceSelfTestRecPolingTime.ToString();
            pair.mTag = 265;
            result.Add(pair);

            for (int i = 0; i < pExtendedAttributes.mReserved.Length; i++)
            {
                pair = new SmartAttributeExtendedPair();
                // The label shows the byte offset inside the data block, starting at 377: index 0
                // is "Reserved (Byte 377)" and index 2 is "Reserved (Byte 379)". If the array
                // length changes, these numbers stay tied only to the starting offset.
                pair.mName = "Reserved (Byte " + (i + 377) + ")";
                pair.mValue = pExtendedAttributes.mReserved[i].ToString();
                pair.mTag = 266;
                result.Add(pair);
            }

            for (int i = 0; i < pExtendedAttributes.mVendorUniqueThree.Length; i++)
            {
                pair = new SmartAttributeExtendedPair();
                // Vendor bytes are labelled from offset 386, so index 0 prints "Manufacturer
                // Specific (Byte 386)". All of them share tag 259 with the earlier vendor fields.
                pair.mName = "Manufacturer Specific (Byte " + (386 + i) + ")";
                pair.mValue = pExtendedAttributes.mVendorUniqueThree[i].ToString();
                pair.mTag = 259;
                result.Add(pair);
            }
            return result;
        }
        /// <summary>
        /// Subclasses supply the device access. Every query takes the device ID string, and most
        /// parsed queries are paired with a byte[] variant that returns the same data unparsed.
        /// startSmartTest takes a byte, so a DiagnosticTests value must be cast, for example
        /// (byte)DiagnosticTests.ShortSelfTest_CaptiveMode, which is 129.
        /// </summary>
        public abstract void checkCapabilities(HardDrive pDrive);
        public abstract void startSmartTest(String pDeviceID, byte pTestType);
        /// <summary>
        /// Two enabling methods are declared: one permitted to throw and one, by its name, expected
        /// to swallow failures. Callers choose based on whether they can handle an exception.
        /// </summary>
        public abstract void setSmartEnabledNoExceptions(String pDeviceID, Boolean pEnabled);
        public abstract void setSmartEnabled(String pDeviceID, Boolean pEnabled);
        public abstract Boolean isSmartEnabled(String pDeviceID);
        public abstract Int32 isSmartCapable(String pDeviceID);
        public abstract SmartVersion queryVersion(String pDeviceID);
        public abstract byte[] queryRawVersion(String pDeviceID);
        public abstract Boolean queryStatusOK(String pDeviceID);
        public abstract byte[] queryRawStatusStructure(String pDeviceID);
        public abstract String queryTemperature(String pDeviceID);
        public abstract SmartAttributesContainer querySmartAttributes(String pDeviceID);
        public abstract byte[] queryRawSmartAttributes(String pDeviceID);
        public abstract SmartDriveNumbers queryDriveNumbers(String pDeviceID);
        public abstract SmartDeviceIdentity queryDeviceIdentity(String pDeviceID);
        public abstract byte[] queryRawDeviceIdentity(String pDeviceID);
        public abstract SmartThresholdContainer queryThreshold(String pDeviceID);
        public abstract byte[] queryRawThreshold(String pDeviceID);
        public abstract SmartSummaryLog queryErrorLog(String pDeviceID);
        public abstract byte[] queryRawErrorLog(String pDeviceID);
        public abstract SmartSelfTestLog querySelfTestLog(String pDeviceID);
        public abstract byte[] queryRawSelfTestLog(String pDeviceID);
    }
}
