/*
 * Lays out, for marshalling, an ATA pass-through request header followed inline by a 512-byte data
 * buffer, so both travel to unmanaged code as one contiguous block.
 */
using System;
using System.Runtime.InteropServices;

namespace HDD_Monitor
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ATAContainer
    {
        public ATA_PASS_THROUGH_EX ata;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] DataBuffer;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ATA_PASS_THROUGH_EX
    {
        public ushort Length;
        public ushort AtaFlags;
        public byte PathId;
        public byte TargetId;
        public byte Lun;
        public byte ReservedAsUchar;
        public uint DataTransferLength;
        public uint TimeOutValue;
        public uint ReservedAsUlong;
        /// <summary>
        /// Being an IntPtr, this field and so the whole struct size follow the process bitness.
        /// </summary>
        public IntPtr DataBufferOffset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PreviousTaskFile;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] CurrentTaskFile;
    }
}
