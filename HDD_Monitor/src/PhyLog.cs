/*
 * Decodes a 512-byte phy event counter log block into a list of counters and gives each counter
 * identifier a readable label. Calling parse on a buffer fills the instance fields. It copies the
 * header, footer and checksum bytes as they are. It then walks the variable-length counter entries
 * from offset 4 and adds one PhyCounters per entry to mCounters. getCounterName is static and can
 * label any stored mIdentifier, whether or not a log has been parsed.
 */
using System;
using System.Collections.Generic;

namespace HDD_Monitor
{
    public class PhyLog
    {
        /// <summary>
        /// Raw copy of block offsets 0 to 3; parse reads the counters only after these four bytes.
        /// </summary>
        public byte[] mReservedHeader = new byte[4];
        /// <summary>
        /// parse appends to this list without clearing it, so parsing a second block into the same
        /// instance adds to the earlier entries.
        /// </summary>
        public List<PhyCounters> mCounters = new List<PhyCounters>();
        /// <summary>
        /// Raw copy of block offsets 508 to 510, between the last possible counter and the
        /// checksum.
        /// </summary>
        public byte[] mReservedFooter = new byte[3];
        /// <summary>
        /// Holds only the single byte at offset 511, widened to uint; it is not computed or checked
        /// here.
        /// </summary>
        public uint mChecksum;

        /// <summary>
        /// Maps an identifier to a fixed label, and any unlisted value falls to the default. For
        /// example, 13 gives the non-CRC label, while 12, 14, 17 and 0 give "Vendor Specific".
        /// parse adds 4096 to identifiers whose header has bit 15 set, so those values are at least
        /// 4096 and always take the default.
        /// </summary>
        public static string getCounterName(uint pIndentifier)
        {
            switch (pIndentifier)
            {
                case 1:
                    return "Interface CRC Error";
                case 2:
                    return "Data FIS Error";
                case 3:
                    return "Device to Host Data FIS Error";
                case 4:
                    return "Host to Device Data FIS Error";
                case 5:
                    return "Non-Data FIS Error";
                case 6:
                    return "Device to Host Non-Data FIS Error";
                case 7:
                    return "Host to Device Non-Data FIS Error";
                case 8:
                    return "Device to Host Non-Data FIS Retries";
                case 9:
                    return "Transitions from drive PHYRDY to drive PHYRDYn";
                case 10:
                    return "Signature Device to Host Register sent due to COMRESET";
                case 11:
                    return "CRC Errors within a Host to Device FIS";
                case 13:
                    return "Non-CRC Errors within Host to Device FIS";
                case 15:
                    return "Host to Device Data FIS CRC Error";
                case 16:
                    return "Host to Device Data FIS Non-CRC Error";
                case 18:
                    return "Host to Device Non-Data FIS CRC Error";
                case 19:
                    return "Host to Device Non-Data FIS Non-CRC Error";
                case 0x0C00: // raw 3072
                    return "Port Multiplier - Host to Device Collision";
                case 0x0C01: // raw 3073
                    return "Port Multiplier - Signature Register Device to Host FIS";
                case 0x0C02: // raw 3074
                    return "Port Multiplier - Corrupt CRC Propagation of Device to Host FIS";
                default:
                    return "Vendor Specific";
            }
        }

        /// <summary>
        /// Reads the phy event counter log from the byte input data.
        /// </summary>
        /// <param name="pBytes">The input data as bytes.</param>
        /// <param name="pStartIndex">The start index.</param>
        /// <exception cref="Exception">Throws an Exception, if the input data is too short for a 512 byte log.</exception>
        public void parse(byte[] pBytes, int pStartIndex)
        {
            // Requires all 512 bytes from pStartIndex to lie inside the array. For example, a
            // 600-byte buffer accepts start indexes 0 through 88.
            if (pStartIndex < 0 || pBytes.Length < pStartIndex ||
                pBytes.Length < 512 + pStartIndex)
            {
                throw new Exception("Phy Data Structure Invalid.");
            }
            
            mChecksum = pBytes[pStartIndex + (512 - 1)];
            mReservedFooter[0] = pBytes[pStartIndex + (512 - 1 - 3)];
            mReservedFooter[1] = pBytes[pStartIndex + (512 - 1 - 2)];
            mReservedFooter[2] = pBytes[pStartIndex + (512 - 1 - 1)];

            // Offset of the reserved footer (start + 508), used as the upper bound for reading
            // counter headers.
            int footerStart = pStartIndex + 512 - (3 /*the size footer*/ + 1 /*the size of checksum*/);
            mReservedHeader[0] = pBytes[pStartIndex];
            // pStartIndex is reused as the read cursor from here on, so after these four bytes it
            // points at the first counter header.
            pStartIndex++;
            mReservedHeader[1] = pBytes[pStartIndex];
            pStartIndex++;
            mReservedHeader[2] = pBytes[pStartIndex];
            pStartIndex++;
            mReservedHeader[3] = pBytes[pStartIndex];
            pStartIndex++;

			// in theory it'll always hit 0, but just in case we start hitting
			// the footer reserved lets break out
            uint lastIdentifier = 1;
            // The scan stops before offset 508 of the block so it does not run into the footer and checksum
            // bytes.
            while (lastIdentifier > 0 && (pStartIndex < pBytes.Length && pStartIndex < footerStart))
            {
                // Two-byte entry header read in the machine's byte order. Bits 0 to 11 hold the
                // identifier, bits 12 to 14 set the value size, and bit 15 marks a vendor-specific
                // counter.
                ushort tempHeader = BitConverter.ToUInt16(pBytes, pStartIndex);
				pStartIndex += 2;

                PhyCounters tempCounters = new PhyCounters();

                if ((tempHeader & 0x8000) > 0)
                {
                    tempCounters.mVendorSpecific = true;
                }
                else
                {
                    tempCounters.mVendorSpecific = false;
                }

                // Bits 12, 13 and 14 add 1, 2 and 4, so extraBytes ranges from 0 to 7. The chain
                // below turns 1, 2, 3 and 4 into 2, 4, 6 and 8 value bytes.
                int extraBytes = 0;
                if ((tempHeader & 0x1000) > 0)
                {
                    extraBytes += 1;
                }

                if ((tempHeader & 0x2000) > 0)
                {
                    extraBytes += 2;
                }

                if ((tempHeader & 0x4000) > 0)
                {
                    extraBytes += 4;
                }

                // Rebuilds the low 12 header bits one at a time, so identifier equals tempHeader &
                // 0x0FFF before the vendor bit is added.
                uint identifier = 0;
                if ((tempHeader & 0x0001) > 0)
                {
                    identifier += 1;
                }

                if ((tempHeader & 0x0002) > 0)
                {
                    identifier += 2;
                }

                if ((tempHeader & 0x0004) > 0)
                {
                    identifier += 4;
                }

                if ((tempHeader & 0x0008) > 0)
                {
                    identifier += 8;
                }

                if ((tempHeader & 0x0010) > 0)
                {
                    identifier += 16;
                }

                if ((tempHeader & 0x0020) > 0)
                {
                    identifier += 32;
                }

                if ((tempHeader & 0x0040) > 0)
                {
                    identifier += 64;
                }

                if ((tempHeader & 0x0080) > 0)
                {
                    identifier += 128;
                }

                if ((tempHeader & 0x0100) > 0)
                {
                    identifier += 256;
                }

                if ((tempHeader & 0x0200) > 0)
                {
                    identifier += 512;
                }

                if ((tempHeader & 0x0400) > 0)
                {
                    identifier += 1024;
                }

                if ((tempHeader & 0x0800) > 0)
                {
                    identifier += 2048;
                }

                // The vendor bit adds 4096 to the identifier. For example, header 0x9C00 has bits
                // 15, 12, 11 and 10 set, which gives identifier 3072 + 4096 = 7168,
                // vendor-specific, and a 2-byte value.
                if ((tempHeader & 0x8000) > 0)
                {
                    identifier += 4096;
                }
                

                // it really is an error but I think as long as we parse what we can and stop
                // then all is good
                tempCounters.mIdentifier = identifier;
                lastIdentifier = identifier;
                // A zero identifier ends the list; it is not stored, and no value bytes are read
                // for it.
                if (tempCounters.mIdentifier == 0) { break; }

                // Worked case: header 0x2001 sets only bit 13, so extraBytes is 2 and the counter
                // with identifier 1 takes the next 4 bytes.
                if (extraBytes == 1)
                {
                    tempCounters.mValue = (ulong)BitConverter.ToUInt16(pBytes, pStartIndex);
                    pStartIndex += 2;
                }
                else if (extraBytes == 2)
                {
                    tempCounters.mValue = (ulong)BitConverter.ToUInt32(pBytes, pStartIndex);
                    pStartIndex += 4;
                }
                else if (extraBytes == 3) // cant use toUint64 because u need to send 8 bytes. we only have 6 in this case
                {
                    // Copies the six value bytes into the low end of a zeroed 8-byte buffer, so
                    // the top two bytes of the resulting ulong are zero.
                    byte[] b1 = new byte[8];

                    b1[0] = pBytes[pStartIndex];
                    pStartIndex++;
                    b1[1] = pBytes[pStartIndex];
                    pStartIndex++;
                    b1[2] = pBytes[pStartIndex];
                    pStartIndex++;
                    b1[3] = pBytes[pStartIndex];
                    pStartIndex++;
                    b1[4] = pBytes[pStartIndex];
                    pStartIndex++;
                    b1[5] = pBytes[pStartIndex];
                    pStartIndex++;
                    tempCounters.mValue = BitConverter.ToUInt64(b1, 0);
                }
                else if (extraBytes == 4)
                {
                    tempCounters.mValue = (ulong)BitConverter.ToUInt64(pBytes, pStartIndex);
                    pStartIndex += 8;
                }
                else
                {
                    tempCounters.mValue = (ulong)BitConverter.ToUInt64(pBytes, pStartIndex);
                    pStartIndex += (extraBytes * 2);
                }
                // The counter is added only after its value is read, so the cursor has already
                // moved to the next header.
                mCounters.Add(tempCounters);
            }
        }
    }

    /// <summary>
    /// One decoded log entry. It holds the identifier, including the +4096 vendor offset, the
    /// vendor flag from header bit 15 and the counter value widened to ulong.
    /// </summary>
    public class PhyCounters
    {
        public uint mIdentifier;
        public bool mVendorSpecific;
        public ulong mValue;
    }
}
