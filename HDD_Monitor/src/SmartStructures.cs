/*
 * Turns raw byte buffers from drive queries into typed fields: version parameters, the IDENTIFY
 * data, the summary error log, the self-test log and the predict-failure block. Each class has a
 * parse(bytes, start) method that reads fixed offsets from start, with multi-byte values decoded
 * by BitConverter in the machine's byte order. Only the outer parse methods check the buffer
 * length. The nested error and descriptor parsers rely on their parent's check and do no checking
 * of their own. SmartDeviceIdentity also builds a TreeNode view of itself, and GetAsRows flattens
 * that same tree into name and value pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// Thrown when a drive or access method cannot give the SMART data asked for.
    /// </summary>
    public class SmartUnavailable : Exception
    {
        public SmartUnavailable(string pMessage) : base(pMessage) { }
    }

    /// <summary>
    /// GETVERSIONINPARAMS: version, revision, reserved, IDE device map, capabilities and 4 reserved
    /// words (24 bytes).
    /// </summary>
    public class SmartVersion
    {
        public byte mVersion;
        public byte mRevision;
        public byte mIDEDeviceMap;
        public uint mCapabilities;

        public void parse(byte[] pBytes, int pStartIndex)
        {
            // Only bytes 0 to 7 are read, so only those 8 bytes are checked; mCapabilities at
            // offset 4 is the last field read and ends at byte 7.
            if (pStartIndex < 0 || pBytes.Length < pStartIndex + 8)
                throw new Exception("Version Data Structure Invalid.");
            mVersion = pBytes[pStartIndex];
            mRevision = pBytes[pStartIndex + 1];
            // Byte 2 is the reserved byte and is skipped.
            mIDEDeviceMap = pBytes[pStartIndex + 3];
            mCapabilities = BitConverter.ToUInt32(pBytes, pStartIndex + 4);
        }
    }

    /// <summary>
    /// The drive's serial, model and firmware as text, and its IEEE OUI.
    /// </summary>
    public class SmartDriveNumbers
    {
        public string mSerialNumber = "";
        public string mModelNumber = "";
        public string mFirmwareNumber = "";
        /// <summary>
        /// Unlike the strings, mOUI has no default and stays null until it is assigned.
        /// </summary>
        public Bits mOUI;
    }

    /// <summary>
    /// The 512-byte IDENTIFY DEVICE data. The text fields are kept as the ASCII bytes in reading
    /// order (ATA stores each pair of characters swapped).
    /// </summary>
    public class SmartDeviceIdentity
    {
        public byte[] mSerialNumber = new byte[20];
        public byte[] mFirmwareRevision = new byte[8];
        public byte[] mModelNumber = new byte[40];
        /// <summary>
        /// Holds an empty 24-bit value until parse replaces it with the drive's OUI.
        /// </summary>
        public Bits mIEEOUI = new Bits(24);
        /// <summary>
        /// All 256 words of the block, which the tree builder reads by index after parse.
        /// </summary>
        public ushort[] mWords = new ushort[256];

        public void parse(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex + 512)
                throw new Exception("Device Identity Data Structure Invalid.");
            for (int i = 0; i < 256; i++)
                mWords[i] = BitConverter.ToUInt16(pBytes, pStartIndex + i * 2);
            // Word ranges end before pEndWord: serial is words 10 to 19 (20 bytes), firmware 23 to
            // 26 (8 bytes), model 27 to 46 (40 bytes).
            mSerialNumber = getString(pBytes, pStartIndex, 10, 20);
            mFirmwareRevision = getString(pBytes, pStartIndex, 23, 27);
            mModelNumber = getString(pBytes, pStartIndex, 27, 47);
            // World wide name, words 108-109: NAA in bits 15:12, then the 24-bit OUI.
            int lOUI = ((mWords[108] & 0x0FFF) << 12) | (mWords[109] >> 4);
            // The OUI is stored low byte first. For example, words 108 = 0x5123 and 109 = 0x4560
            // give (0x123 << 12) | 0x456 = 0x123456, which is stored as {0x56, 0x34, 0x12}.
            mIEEOUI = new Bits(new byte[] { (byte)lOUI, (byte)(lOUI >> 8), (byte)(lOUI >> 16) }, 0, 3);
        }

        /// <summary>
        /// Swaps the two bytes of each word so the text comes out in reading order; a pair stored
        /// as 'B','A' becomes "AB". The output length is (pEndWord - pFirstWord) × 2.
        /// </summary>
        private static byte[] getString(byte[] pBytes, int pStartIndex, int pFirstWord, int pEndWord)
        {
            byte[] lText = new byte[(pEndWord - pFirstWord) * 2];
            for (int i = 0; i < lText.Length; i += 2)
            {
                lText[i] = pBytes[pStartIndex + pFirstWord * 2 + i + 1];
                lText[i + 1] = pBytes[pStartIndex + pFirstWord * 2 + i];
            }
            return lText;
        }

        private bool bit(int pWord, int pBit)
        {
            return (mWords[pWord] & (1 << pBit)) != 0;
        }

        /// <summary>
        /// Trim runs before the NULs are removed, so spaces that sat in front of NUL padding stay
        /// in the result.
        /// </summary>
        private static string text(byte[] pBytes)
        {
            return System.Text.Encoding.ASCII.GetString(pBytes).Trim().Replace("\0", "");
        }

        /// <summary>
        /// Words 60 and 61 form one 32-bit sector count, low word first; word 60 = 0 and word 61 =
        /// 1 give 65,536.
        /// </summary>
        private uint capacity()
        {
            return (uint)(mWords[60] | (mWords[61] << 16));
        }

        private static TreeNode node(string pText, DeviceAttribute pTag, int pImageIndex)
        {
            // The same index is used for the selected image, so clicking a leaf does not change
            // its icon.
            TreeNode lNode = new TreeNode(pText, pImageIndex, pImageIndex);
            lNode.Tag = pTag;
            return lNode;
        }

        private static TreeNode check(string pText, DeviceAttribute pTag, bool pChecked)
        {
            // Image 2 marks a set flag and image 1 a clear one; GetAsRows depends on these two
            // numbers.
            return node(pText, pTag, pChecked ? 2 : 1);
        }

        /// <summary>
        /// The identity as a tree: groups with text leaves, and check leaves (image 1 unchecked,
        /// 2 checked). Each leaf's Tag names the attribute for its description.
        /// </summary>
        public List<TreeNode> GetAsFilteredTree()
        {
            List<TreeNode> lTree = new List<TreeNode>();

            // Group nodes use image 0 and text leaves use image 3, so only check leaves carry
            // images 1 or 2.
            TreeNode lIdentity = new TreeNode("Identification", 0, 0);
            lIdentity.Nodes.Add(node("Serial Number: " + text(mSerialNumber), DeviceAttribute.SerialNumber, 3));
            lIdentity.Nodes.Add(node("Firmware Revision: " + text(mFirmwareRevision), DeviceAttribute.FirmwareRevision, 3));
            lIdentity.Nodes.Add(node("Model Number: " + text(mModelNumber), DeviceAttribute.ModelNumber, 3));
            lIdentity.Nodes.Add(node("Manufacturer ID: " + BitConverter.ToString(mIEEOUI.ToBytes()), DeviceAttribute.ManufacturerID, 3));
            lTree.Add(lIdentity);

            TreeNode lSmart = new TreeNode("S.M.A.R.T", 0, 0);
            // Supported is read from word 82 bit 0, enabled from word 85 bit 0, and error logging
            // and self-test from word 84 bits 0 and 1.
            lSmart.Nodes.Add(check("S.M.A.R.T Supported", DeviceAttribute.SmartSupported, bit(82, 0)));
            lSmart.Nodes.Add(check("S.M.A.R.T Enabled", DeviceAttribute.SmartEnabled, bit(85, 0)));
            lSmart.Nodes.Add(check("S.M.A.R.T Error Logging Supported", DeviceAttribute.SmartErrorSupported, bit(84, 0)));
            lSmart.Nodes.Add(check("S.M.A.R.T Self Test Supported", DeviceAttribute.SmartSelfTestSupported, bit(84, 1)));
            lTree.Add(lSmart);

            TreeNode lGeometry = new TreeNode("Capacity", 0, 0);
            // The "n0" format adds digit grouping in the current culture and no decimals.
            lGeometry.Nodes.Add(node("Total User Sectors: " + capacity().ToString("n0"), DeviceAttribute.TotalUserSectors, 3));
            lGeometry.Nodes.Add(node("Logical Heads: " + mWords[3], DeviceAttribute.NumberLogicaHeads, 3));
            lGeometry.Nodes.Add(node("Logical Sectors per Track: " + mWords[6], DeviceAttribute.NumberLogicalSectorsTrack, 3));
            lGeometry.Nodes.Add(node("Current Logical Cylinders: " + mWords[54], DeviceAttribute.CurrentLogicalCylinders, 3));
            lGeometry.Nodes.Add(node("Current Logical Heads: " + mWords[55], DeviceAttribute.CurrentLogicalHeads, 3));
            lGeometry.Nodes.Add(node("Current Logical Sectors per Track: " + mWords[56], DeviceAttribute.CurrentLogicalSectorsTrack, 3));
            // Words 57 and 58 are combined low word first, the same way capacity() combines words
            // 60 and 61.
            lGeometry.Nodes.Add(node("Capacity in Sectors: " + ((uint)(mWords[57] | (mWords[58] << 16))).ToString("n0"), DeviceAttribute.CapacitySectors, 3));
            lTree.Add(lGeometry);

            TreeNode lStandards = new TreeNode("ATA Standards Supported", 0, 0);
            DeviceAttribute[] lVersions = { DeviceAttribute.ATA8, DeviceAttribute.ATA7, DeviceAttribute.ATA6, DeviceAttribute.ATA5, DeviceAttribute.ATA4, DeviceAttribute.ATA3, DeviceAttribute.ATA2 };
            // Entry i tests bit 8 - i, so the list runs from ATA-8 at bit 8 down to ATA-2 at bit 2
            // when i is 6.
            for (int i = 0; i < lVersions.Length; i++)
            {
                // Word 80 bit n marks ATA-n (0xFFFF means the word is not reported).
                lStandards.Nodes.Add(check("ATA-" + (8 - i), lVersions[i], mWords[80] != 0xFFFF && bit(80, 8 - i)));
            }
            lTree.Add(lStandards);
            return lTree;
        }

        /// <summary>
        /// The identity as name and value rows.
        /// </summary>
        public List<string[]> GetAsRows()
        {
            List<string[]> lRows = new List<string[]>();
            // The tree is rebuilt on every call, so the rows always reflect the current mWords.
            foreach (TreeNode lGroup in GetAsFilteredTree())
            {
                foreach (TreeNode lLeaf in lGroup.Nodes)
                {
                    // Check leaves become a Yes or No value, and their whole text becomes the
                    // name.
                    if (lLeaf.ImageIndex == 1 || lLeaf.ImageIndex == 2)
                    {
                        lRows.Add(new string[] { lLeaf.Text, lLeaf.ImageIndex == 2 ? "Yes" : "No" });
                    }
                    else
                    {
                        // Every text leaf built above contains ": ", so lSplit is found. The first
                        // occurrence is the label's own, even if the value holds another.
                        int lSplit = lLeaf.Text.IndexOf(": ");
                        lRows.Add(new string[] { lLeaf.Text.Substring(0, lSplit), lLeaf.Text.Substring(lSplit + 2) });
                    }
                }
            }
            return lRows;
        }
    }

    /// <summary>
    /// One 12-byte command data structure of the error log: device control, features, count,
    /// LBA low, mid and high, device, command, and a 4-byte timestamp.
    /// </summary>
    public class SmartErrorCommand
    {
        public byte mTransportValue;
        public byte mFeatureField;
        public byte mCountField;
        public byte mLBAFieldOne;
        public byte mLBAFieldTwo;
        public byte mLBAFieldThree;
        public byte mDeviceField;
        public byte mContent;
        public uint mTimeStamp;

        public void parse(byte[] pBytes, int pStartIndex)
        {
            // There is no bounds check here; SmartSummaryLog.parse checks the whole 512-byte
            // sector first. The structure spans bytes 0 to 11.
            mTransportValue = pBytes[pStartIndex];
            mFeatureField = pBytes[pStartIndex + 1];
            mCountField = pBytes[pStartIndex + 2];
            mLBAFieldOne = pBytes[pStartIndex + 3];
            mLBAFieldTwo = pBytes[pStartIndex + 4];
            mLBAFieldThree = pBytes[pStartIndex + 5];
            mDeviceField = pBytes[pStartIndex + 6];
            mContent = pBytes[pStartIndex + 7];
            mTimeStamp = BitConverter.ToUInt32(pBytes, pStartIndex + 8);
        }
    }

    /// <summary>
    /// The 30-byte error data structure: reserved, error, count, LBA low, mid and high, device,
    /// status, 19 bytes of extended information, state and the lifetime in hours.
    /// </summary>
    public class SmartErrorDescription
    {
        public byte mErrorField;
        public byte mCountField;
        public byte mLBAFieldOne;
        public byte mLBAFieldTwo;
        public byte mLBAFieldThree;
        public byte mDeviceField;
        public byte mStatusField;
        public byte[] mExtendedInformation = new byte[19];
        public byte mState;
        public ushort mLifeTimeStamp;

        public void parse(byte[] pBytes, int pStartIndex)
        {
            // Byte 0 is reserved and is skipped, so the fields start at offset 1.
            mErrorField = pBytes[pStartIndex + 1];
            mCountField = pBytes[pStartIndex + 2];
            mLBAFieldOne = pBytes[pStartIndex + 3];
            mLBAFieldTwo = pBytes[pStartIndex + 4];
            mLBAFieldThree = pBytes[pStartIndex + 5];
            mDeviceField = pBytes[pStartIndex + 6];
            mStatusField = pBytes[pStartIndex + 7];
            // The extended bytes fill offsets 8 to 26, which puts the state at 27 and the two-byte
            // lifetime at 28 and 29, for 30 bytes in all.
            Array.Copy(pBytes, pStartIndex + 8, mExtendedInformation, 0, 19);
            mState = pBytes[pStartIndex + 27];
            mLifeTimeStamp = BitConverter.ToUInt16(pBytes, pStartIndex + 28);
        }
    }

    /// <summary>
    /// One 90-byte error log data structure: the five commands that led up to the error, the
    /// last of them the one that failed, then the error itself.
    /// </summary>
    public class SmartError
    {
        public SmartErrorCommand[] mErrorCommands = new SmartErrorCommand[5];
        public SmartErrorDescription mErrorDescription = new SmartErrorDescription();

        public void parse(byte[] pBytes, int pStartIndex)
        {
            // The commands sit at offsets 0, 12, 24, 36 and 48, so the description starts at 60
            // and ends at 89, giving the 90-byte stride used by SmartSummaryLog.
            for (int i = 0; i < 5; i++)
            {
                mErrorCommands[i] = new SmartErrorCommand();
                mErrorCommands[i].parse(pBytes, pStartIndex + i * 12);
            }
            mErrorDescription.parse(pBytes, pStartIndex + 60);
        }
    }

    /// <summary>
    /// The SMART summary error log (log sector 1): version, the 1-based index of the latest
    /// entry, five error structures and the device's error count.
    /// </summary>
    public class SmartSummaryLog
    {
        public byte mErrorLogVersion;
        public byte mLatestErrorLogIndex;
        public SmartError[] mLastFiveErrors = new SmartError[5];
        public ushort mDeviceErrorCount;
        public byte mChecksum;

        public void parse(byte[] pBytes, int pStartIndex)
        {
            // This length check also covers the nested parsers, which do not check for themselves.
            if (pStartIndex < 0 || pBytes.Length < pStartIndex + 512)
                throw new SmartUnavailable("The Error Log Data Structure is Invalid.");
            mErrorLogVersion = pBytes[pStartIndex];
            mLatestErrorLogIndex = pBytes[pStartIndex + 1];
            for (int i = 0; i < 5; i++)
            {
                mLastFiveErrors[i] = new SmartError();
                // The entries start at 2, 92, 182, 272 and 362. The last one ends at byte 451,
                // which is why the error count is read at 452.
                mLastFiveErrors[i].parse(pBytes, pStartIndex + 2 + i * 90);
            }
            mDeviceErrorCount = BitConverter.ToUInt16(pBytes, pStartIndex + 452);
            // The checksum is stored but not verified here.
            mChecksum = pBytes[pStartIndex + 511];
        }
    }

    /// <summary>
    /// One 24-byte self-test log descriptor.
    /// </summary>
    public class SmartSelfTestDescriptor
    {
        public byte mSelfTestMode;
        public byte mSelfExecutionStatus;
        public ushort mLifeTimeStamp;
        public byte mFailureCheckpoint;
        public uint mFailingLBA28Bit;
        public byte[] mVendorSpecific = new byte[15];
        /// <summary>
        /// Starts true and is only ever cleared, so a descriptor that was never parsed reports
        /// itself as zero-filled.
        /// </summary>
        private bool mZeroFilled = true;

        public bool isZeroFilled()
        {
            return mZeroFilled;
        }

        public void parse(byte[] pBytes, int pStartIndex)
        {
            // Any non-zero byte among the 24 marks the descriptor as used; an all-zero slot can
            // then be told apart from a real entry.
            for (int i = 0; i < 24; i++)
            {
                if (pBytes[pStartIndex + i] != 0)
                    mZeroFilled = false;
            }
            mSelfTestMode = pBytes[pStartIndex];
            mSelfExecutionStatus = pBytes[pStartIndex + 1];
            mLifeTimeStamp = BitConverter.ToUInt16(pBytes, pStartIndex + 2);
            mFailureCheckpoint = pBytes[pStartIndex + 4];
            // Bytes 5 to 8 are read as one 32-bit value, and the vendor bytes follow from offset
            // 9.
            mFailingLBA28Bit = BitConverter.ToUInt32(pBytes, pStartIndex + 5);
            Array.Copy(pBytes, pStartIndex + 9, mVendorSpecific, 0, 15);
        }
    }

    /// <summary>
    /// The SMART self-test log (log sector 6): revision, 21 descriptors, vendor bytes, the 1-based
    /// index of the latest descriptor, reserved bytes and the checksum.
    /// </summary>
    public class SmartSelfTestLog
    {
        public ushort mRevisionNumber;
        public SmartSelfTestDescriptor[] mErrorDescriptions = new SmartSelfTestDescriptor[21];
        public byte[] mVendorSpecific = new byte[2];
        public byte mSelfTestIndex;
        public byte[] mReserved = new byte[2];
        public byte mChecksum;

        public void parse(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex + 512)
                throw new SmartUnavailable("The Self Test Log Data Structure is Invalid.");
            mRevisionNumber = BitConverter.ToUInt16(pBytes, pStartIndex);
            for (int i = 0; i < 21; i++)
            {
                mErrorDescriptions[i] = new SmartSelfTestDescriptor();
                // Descriptor i starts at 2 + i × 24. The last one, i = 20, spans bytes 482 to 505,
                // and the vendor bytes begin right after at 506.
                mErrorDescriptions[i].parse(pBytes, pStartIndex + 2 + i * 24);
            }
            Array.Copy(pBytes, pStartIndex + 506, mVendorSpecific, 0, 2);
            mSelfTestIndex = pBytes[pStartIndex + 508];
            Array.Copy(pBytes, pStartIndex + 509, mReserved, 0, 2);
            // As in the error log, the checksum is only stored.
            mChecksum = pBytes[pStartIndex + 511];
        }
    }

    /// <summary>
    /// STORAGE_PREDICT_FAILURE: a 4-byte flag, non-zero when failure is predicted, and 512 vendor
    /// bytes.
    /// </summary>
    public class SmartStoragePredictFailure
    {
        public uint PredictFailture;
        public byte[] mVendorSpecific = new byte[512];

        public static uint getSize()
        {
            // 4 bytes of flag plus 512 vendor bytes, 516 in all; parse checks the buffer against
            // this size.
            return 4 + 512;
        }

        public void parse(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex + getSize())
                throw new SmartUnavailable("The Predict Failure Data Structure is Invalid.");
            // A non-zero value here means a failure is predicted.
            PredictFailture = BitConverter.ToUInt32(pBytes, pStartIndex);
            Array.Copy(pBytes, pStartIndex + 4, mVendorSpecific, 0, 512);
        }
    }

    /// <summary>
    /// STORAGE_PROPERTY_QUERY.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct StoragePropertyQuery
    {
        /// <summary>
        /// Sequential layout keeps the declared order when marshalled. The trailing byte is padded
        /// out to the 4-byte alignment, so Marshal.SizeOf gives 12.
        /// </summary>
        public int PropertyId;
        public int QueryType;
        public byte AdditionalParameters;
    }
}
