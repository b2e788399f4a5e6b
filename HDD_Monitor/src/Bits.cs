/*
 * Stores a fixed-length run of bools, filled from one byte or a slice of a byte array, indexed,
 * reversed and turned back into a binary string or bytes. Index 0 is the least significant bit of
 * the first source byte, while the three output methods walk from the highest index down. Rejected
 * constructor arguments leave the default eight false bits instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace HDD_Monitor
{
    /**
     * Class that represente a list/array of bits.
     * */
    public class Bits
    {

        private bool[] mBits = new bool[8];

        public Bits(int pLength)
        {
            // Zero or negative lengths keep the eight-bit default, so Length() then returns 8, not
            // 0.
            if (pLength <= 0)
                return ;
            mBits = new bool[pLength];
        }

        public Bits(byte pByte)
        {
            mBits = new bool[8];
            // BitArray puts the byte's least significant bit at index 0, so 0x05 sets mBits[0] and
            // mBits[2].
            BitArray Temp = new BitArray(new byte[] { pByte });

            for (int i = 0; i < Temp.Length; i++)
            {
                if (i < 0 || i >= mBits.Length)
                    break;

                mBits[i] = Temp[i];
            }
        }

        public Bits(byte[] pBytes, int pStartIndex, int pByteLength)
        {
            if (pStartIndex >= pBytes.Length ||
                pStartIndex < 0)
                return;

            // The slice must lie wholly inside pBytes; start 2 with length 3 needs at least 5
            // bytes.
            if (pStartIndex + pByteLength > pBytes.Length
                || pByteLength <= 0)
                return;

            mBits = new bool[pByteLength * 8];

            byte[] TempArray = new byte[pByteLength];

            Array.Copy(pBytes, pStartIndex, TempArray, 0, pByteLength);

            BitArray Temp = new BitArray(TempArray);

            // Bit j of the k-th copied byte lands at index 8*k + j.
            for (int i = 0; i < Temp.Length; i++)
            {
                if (i < 0 || i >= mBits.Length)
                    break;
                mBits[i] = Temp[i];
            }


        }

        public bool this[int pIndex]
        {
            get
            {
                if (pIndex < mBits.Length && pIndex >= 0)
                    return mBits[pIndex];
                else
                    throw new IndexOutOfRangeException();
            }
            set
            {
                if (pIndex < mBits.Length && pIndex >= 0)
                    mBits[pIndex] = value;
                else
                    throw new IndexOutOfRangeException();
            }
        }

        public int Length()
        {
            return mBits.Length;
        }

        public void Reverse()
        {
            bool[] Temp = new bool[mBits.Length];

            // Element counter moves to position Length-1-counter, so bits 0,1,2 of a three-bit
            // value end up at 2,1,0.
            for (int i = mBits.Length - 1, counter = 0;
                counter < mBits.Length && i >= 0; counter++, i--)
            {
                Temp[i] = mBits[counter];
            }

            mBits = Temp;
        }

        /**
         * Method that convert a bit array to a string of bits.
         * */
        public override string ToString()
        {
            String temp = "";
            // Highest index first, so a Bits built from 0x05 prints 00000101.
            for (int i = mBits.Length - 1; i >= 0; i--)
            {
                if (mBits[i])
                {
                    temp += "1";
                }
                else
                {
                    temp += "0";
                }
            }

            return temp;
        }

        /**
         * Method that convert a bit array to bytes.
         * */
        public byte[] ToBytes()
        {
            List<Byte> temp = new List<byte>();

            string Holder = "";

            // Groups bits in eights from the top index down, so whole bytes come out in reverse
            // source order: {0x01, 0x02} gives {0x02, 0x01}.
            for (int i = mBits.Length - 1; i >= 0; i--)
            {
                if (mBits[i])
                {
                    Holder += "1";
                }
                else
                {
                    Holder += "0";
                }

                if (Holder.Length == 8)
                {
                    temp.Add(Convert.ToByte(Holder, 2));
                    Holder = "";
                }
            }

            // A leftover group holds the lowest indices; with 10 bits, indices 1 and 0 form the
            // last byte, zero-padded on the left.
            if (Holder != "")
            {
                Holder = Holder.PadLeft(8, '0');
                temp.Add(Convert.ToByte(Holder, 2));
            }
            return temp.ToArray();
        }

        /**
         * Convert to byte array with padding.
         * */
        public byte[] ToBytesPadding(int pTargetLength)
        {
            List<Byte> temp = new List<byte>();

            string Holder = "";

            for (int i = mBits.Length - 1; i >= 0; i--)
            {
                if (mBits[i])
                {
                    Holder += "1";
                }
                else
                {
                    Holder += "0";
                }

                if (Holder.Length == 8)
                {
                    temp.Add(Convert.ToByte(Holder, 2));
                    Holder = "";
                }
            }

            if (Holder != "")
            {
                Holder = Holder.PadLeft(8, '0');
                temp.Add(Convert.ToByte(Holder, 2));
            }

            // Reverse the byte order
            temp.Reverse();

            // Add padding
            if (temp.Count < pTargetLength)
            {
                // After the reversal whole bytes are back in source order, so {0x01, 0x02} with
                // target 4 yields {0x01, 0x02, 0x00, 0x00}; a partial byte from an uneven length
                // comes first, and a list already at or above the target is not shortened.
                temp.AddRange(new byte[pTargetLength - temp.Count]);
            }

            return temp.ToArray();
        }


    }
}
