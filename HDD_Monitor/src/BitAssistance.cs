/*
 * Reads and writes single bits of a byte and builds bytes from bit strings, bool arrays or eight
 * separate bits, all through BitArray, whose index 0 is the least significant bit. Every index is
 * checked against 0 to 7 and every bit value against 0 or 1, and a plain Exception is thrown
 * otherwise. The string, int and array overloads of convertToByte validate or pad their input and
 * then hand off to the eight-bool overload, which does the actual packing.
 */
using System;
using System.Collections;

namespace HDD_Monitor
{
    public static class BitAssistance
    {
        /// <summary>
        /// Index 0 is the lowest bit, so getBit(0x80, 7) is true and getBit(0x80, 0) is false.
        /// </summary>
        public static bool getBit(byte pByte, int pIndex)
        {
            if (pIndex > 7 || pIndex < 0)
            {
                throw new Exception("Byte Index invalid, it must be between 0 and 7.");
            }
            BitArray ba = new BitArray(new byte[1] { pByte });
            return ba[pIndex];
        }

        public static bool[] getBits(byte pByte, int pStartIndex, int pEndIndex)
        {
            if (pStartIndex > 7 || pStartIndex < 0 || pEndIndex > 7 || pEndIndex < 0)
            {
                throw new Exception("Byte Index invalid, it must be between 0 and 7.");
            }
            BitArray ba = new BitArray(new byte[1] { pByte });

            int swap;
            // Reversed bounds are swapped, so (5, 2) and (2, 5) give the same result.
            if (pStartIndex > pEndIndex)
            {
                swap = pStartIndex;
                pStartIndex = pEndIndex;
                pEndIndex = swap;
            }

            // The result runs from the lower index upward; for 0x06 (bits 1 and 2 set),
            // getBits(0x06, 0, 2) gives [false, true, true].
            bool[] retValue = new bool[pEndIndex - pStartIndex + 1];
            for (int counter = pStartIndex, counter2 = 0; counter2 < retValue.Length; counter2++)
            {
                retValue[counter2] = ba[counter];
                counter++;
            }

            return retValue;
        }

        /// <summary>
        /// Reads the same bit as getBit but returns it as 0 or 1 instead of a bool.
        /// </summary>
        public static int getBitAsInt(byte pByte, int pIndex)
        {
            if (pIndex > 7 || pIndex < 0)
            {
                throw new Exception("Byte Index invalid, it must be between 0 and 7.");
            }
            BitArray ba = new BitArray(new byte[1] { pByte });

            if (ba[pIndex] == false)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public static byte setBit(byte pByte, int pIndex, bool pValue)
        {
            if (pIndex > 7 || pIndex < 0)
            {
                throw new Exception("Byte Index invalid, it must be between 0 and 7.");
            }

            BitArray ba = new BitArray(new byte[1] { pByte });
            // The byte is round-tripped through BitArray, and CopyTo packs the eight bits back
            // into b[0], so setBit(0x00, 3, true) returns 0x08 and the other seven bits keep their
            // values.
            ba[pIndex] = pValue;

            byte[] b = new byte[1];
            ba.CopyTo(b, 0);

            return b[0];
        }

        public static byte setBit(byte pByte, int pIndex, int pValue)
        {
            if (pIndex > 7 || pIndex < 0)
            {
                throw new Exception("Byte Index invalid, it must be between 0 and 7.");
            }

            // Only 0 and 1 are accepted, and any other int throws before the byte is read.
            bool newValue = false;
            if (pValue == 0)
            {
                newValue = false;
            }
            else if (pValue == 1)
            {
                newValue = true;
            }
            else
            {
                throw new Exception("The new value must be 1 or 0.");
            }

            BitArray ba = new BitArray(new byte[1] { pByte });
            ba[pIndex] = newValue;

            byte[] b = new byte[1];
            ba.CopyTo(b, 0);

            return b[0];
        }


        /// <summary>
        /// Reads the string left to right as most significant bit first, so "00000101" gives 5; the
        /// length must be exactly 8 and only '0' and '1' are allowed.
        /// </summary>
        public static byte convertToByte(string pEightBits)
        {
            if (pEightBits.Length != 8)
            {
                throw new Exception("String not eight bits.");
            }
            bool[] bitValues = new bool[8];
            for (int counter = 0; counter < 8; counter++)
            {
                if (pEightBits[counter] == '0')
                {
                    bitValues[counter] = false;
                }
                else if (pEightBits[counter] == '1')
                {
                    bitValues[counter] = true;
                }
                else
                {
                    throw new Exception("String contained a value other than 1 or 0.");
                }
            }

            return convertToByte(bitValues[0], bitValues[1], bitValues[2], bitValues[3], bitValues[4], bitValues[5],
                bitValues[6], bitValues[7]);
        }

        /// <summary>
        /// Unlike the string overload, element 0 here is the least significant bit, so { true }
        /// gives 1. Arrays shorter than eight are padded with false in the high bits, and elements
        /// past index 7 are ignored.
        /// </summary>
        public static byte convertToByte(bool[] pBits)
        {
            bool[] bitValues = new bool[8];
            for (int counter = 0; counter < pBits.Length && counter < bitValues.Length; counter++)
            {
                bitValues[counter] = pBits[counter];
            }

            // The arguments go in reverse because the eight-bool overload expects the most
            // significant bit first.
            return convertToByte(bitValues[7], bitValues[6], bitValues[5], bitValues[4], bitValues[3],
                bitValues[2], bitValues[1], bitValues[0]);
        }


        /// <summary>
        /// Checks the arguments in order and throws on the first one that is not 0 or 1, then
        /// passes the converted bools on.
        /// </summary>
        public static byte convertToByte(int pMostSignificant, int pValueTwo, int pValueThree, int pValueFour,
            int pValueFive, int pValueSix, int pValueSeven, int pLeastSignificant)
        {
            bool ms, sb, sc, sd, se, sf, sg, ls;
            if (pMostSignificant == 0)
            {
                ms = false;
            }
            else if (pMostSignificant == 1)
            {
                ms = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pValueTwo == 0)
            {
                sb = false;
            }
            else if (pValueTwo == 1)
            {
                sb = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pValueThree == 0)
            {
                sc = false;
            }
            else if (pValueThree == 1)
            {
                sc = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pValueFour == 0)
            {
                sd = false;
            }
            else if (pValueFour == 1)
            {
                sd = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pValueFive == 0)
            {
                se = false;
            }
            else if (pValueFive == 1)
            {
                se = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pValueSix == 0)
            {
                sf = false;
            }
            else if (pValueSix == 1)
            {
                sf = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pValueSeven == 0)
            {
                sg = false;
            }
            else if (pValueSeven == 1)
            {
                sg = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }


            if (pLeastSignificant == 0)
            {
                ls = false;
            }
            else if (pLeastSignificant == 1)
            {
                ls = true;
            }
            else
            {
                throw new Exception("One of the values was not 1 or 0.");
            }

            return convertToByte(ms, sb, sc, sd, se, sf, sg, ls);
        }


        public static byte convertToByte(bool pMostSignificant, bool pValueTwo, bool pValueThree, bool pValueFour,
            bool pValueFive, bool pValueSix, bool pValueSeven, bool pLeastSignificant)
        {
            // BitArray index 0 maps to the lowest bit of b[0], so the arguments are placed in
            // reverse: (true, false, false, false, false, false, false, false) yields 0x80.
            BitArray ba = new BitArray(new bool[8] { pLeastSignificant, pValueSeven, pValueSix, pValueFive, pValueFour, pValueThree, pValueTwo, 
				pMostSignificant });
            byte[] b = new byte[1];
            ba.CopyTo(b, 0);

            return b[0];
        }
    }
}
