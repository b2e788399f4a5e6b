/*
 * Defines command input and output parameter blocks and an eight-byte register set, each filled
 * from a raw byte buffer by parse methods that read a field and advance an index. The input
 * block's parse hands its register bytes to IDERegs.parse, and the output block's parse fills a
 * DriverStatus. IDERegs offers three byte layouts for the same registers, chosen by which parse
 * method is called. The getSize methods return fixed byte counts for the blocks.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;

namespace HDD_Monitor
{
    /// <summary>
    /// Holds a length, an inherit-handle flag and a descriptor object that starts as a new empty
    /// Object rather than null.
    /// </summary>
    public class SecurityAttributes
    {
        public uint mLength;
        public Int32 mInheritHandle;
        public Object mSecurityDescriptor = new Object() ;

        public SecurityAttributes()
        {
        }
    }
    

    /// <summary>
    /// Pack = 1 and the fixed array sizes make the marshalled layout 4 + 8 + 1 + 3 + 16 + 1 = 33
    /// bytes, the value getSize returns; adding, reordering or resizing fields changes that total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SmartCommandInParams
    {
        public uint mBufferSize;
        public IDERegs mDriveReg;

        public byte mDriveNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] pReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] pExtraReserved;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] pBuffer;

        /// <summary>
        /// Reads the same 33-byte layout in field order; the guard checks only the start index, so
        /// fewer than 33 bytes after it makes BitConverter or an array index throw.
        /// </summary>
        public void parse(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex)
                return;

            mBufferSize = BitConverter.ToUInt32(pBytes, pStartIndex);
            pStartIndex += 4;
            // A fresh IDERegs keeps the registers zero if IDERegs.parse rejects the range; parse
            // runs on the field itself, so its writes land in mDriveReg, not a copy.
            mDriveReg = new IDERegs();
            
            mDriveReg.parse(pBytes, pStartIndex);
            // Advances past the eight register bytes whether or not IDERegs.parse read them.
            pStartIndex += 8;

            mDriveNumber = pBytes[pStartIndex];
            pStartIndex++;

            pReserved = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                pReserved[i] = pBytes[pStartIndex];
                pStartIndex++;
            }

            pExtraReserved = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                pExtraReserved[i] = BitConverter.ToUInt32(pBytes, pStartIndex);
                pStartIndex += 4;
            }

            pBuffer = new byte[1];
            pBuffer[0] = pBytes[pStartIndex];

        }

        public static uint getSize()
        {
            return 33;
        }
    }
    public struct IDERegs
    {
        public byte mFeaturesReg;
        public byte mSectorCountReg;
        public byte mSectorNumberReg;
        public byte mCylLowReg;
        public byte mCylHighReg;
        public byte mDriveHeadReg;
        public byte mCommandReg;
        public byte mReserved;

        /// <summary>
        /// Buffer order is command, cylinder high, cylinder low, drive/head, features, reserved,
        /// sector count, sector number, unlike the field declaration order; fields stay unchanged
        /// unless eight bytes are available from pStartIndex.
        /// </summary>
        public void parse(byte[] pBytes, int pStartIndex)
        {
        
            if (pStartIndex < 0 || pBytes.Length < pStartIndex || 8 + pStartIndex > pBytes.Length)
                return;

            mCommandReg = pBytes[pStartIndex];
            pStartIndex++;

            mCylHighReg = pBytes[pStartIndex];
            pStartIndex++;

            mCylLowReg = pBytes[pStartIndex];
            pStartIndex++;

            mDriveHeadReg = pBytes[pStartIndex];
            pStartIndex++;

            mFeaturesReg = pBytes[pStartIndex];
            pStartIndex++;

            mReserved = pBytes[pStartIndex];
            pStartIndex++;

            mSectorCountReg = pBytes[pStartIndex];
            pStartIndex++;

            mSectorNumberReg = pBytes[pStartIndex];
            pStartIndex++;
            
        }

        /// <summary>
        /// Same as parse except offsets 3 to 5 hold reserved, drive/head and features instead of
        /// drive/head, features and reserved.
        /// </summary>
        public void parseSunPlus(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex || 8 + pStartIndex > pBytes.Length)
                return;

            mCommandReg = pBytes[pStartIndex];
            pStartIndex++;

            mCylHighReg = pBytes[pStartIndex];
            pStartIndex++;

            mCylLowReg = pBytes[pStartIndex];
            pStartIndex++;

            mReserved = pBytes[pStartIndex];
            pStartIndex++;

            mDriveHeadReg = pBytes[pStartIndex];
            pStartIndex++;

            mFeaturesReg = pBytes[pStartIndex];
            pStartIndex++;

            mSectorCountReg = pBytes[pStartIndex];
            pStartIndex++;

            mSectorNumberReg = pBytes[pStartIndex];
            pStartIndex++;
        }

        /// <summary>
        /// Registers here sit at uneven strides (2, 2, 2, 1, 1, 1), so only 6 of the 9 checked
        /// bytes are read and the cylinder registers are never set.
        /// </summary>
        public void parseATAPassthrough(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex || 9 + pStartIndex > pBytes.Length)
                return;

            mSectorNumberReg = pBytes[pStartIndex];
            pStartIndex += 2;

            mDriveHeadReg = pBytes[pStartIndex];
            pStartIndex += 2;

            mFeaturesReg = pBytes[pStartIndex];
            pStartIndex += 2;

            mSectorCountReg = pBytes[pStartIndex];
            pStartIndex += 1;

            mReserved = pBytes[pStartIndex];
            pStartIndex += 1;

            mCommandReg = pBytes[pStartIndex];
            pStartIndex += 1;

            
        }


    }
    public struct SmartCommandOutParams
    {
        public uint mBufferSize;
        public DriverStatus mDriverStatus;
        public byte[] mBuffer;

        public static uint getSize()
        {
            return 17;
        }

        /// <summary>
        /// Consumes 16 bytes, a 4-byte size, two status bytes, two reserved bytes and two 4-byte
        /// words, into a new DriverStatus and leaves mBuffer as it was; only the start index is
        /// checked, so a shorter buffer throws.
        /// </summary>
        public void parse(byte[] pBytes, int pStartIndex)
        {
            if (pStartIndex < 0 || pBytes.Length < pStartIndex)
                return;

            mBufferSize = BitConverter.ToUInt32(pBytes, pStartIndex);
            mDriverStatus = new DriverStatus();
            pStartIndex += 4;

            mDriverStatus.mDriverError = pBytes[pStartIndex];
            pStartIndex++;

            mDriverStatus.mIDEError = pBytes[pStartIndex];
            pStartIndex++;

            mDriverStatus.mReserved = new byte[2];
            mDriverStatus.mReserved[0] = pBytes[pStartIndex];
            pStartIndex++;
            mDriverStatus.mReserved[1] = pBytes[pStartIndex];
            pStartIndex++;

            mDriverStatus.mExtraReserved = new uint[2];
            mDriverStatus.mExtraReserved[0] = BitConverter.ToUInt32(pBytes, pStartIndex);
            pStartIndex += 4;
            mDriverStatus.mExtraReserved[1] = BitConverter.ToUInt32(pBytes, pStartIndex);
            pStartIndex += 4;
        }


    }
}
