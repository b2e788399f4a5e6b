/*
 * Holds a name, a value and an integer tag, and turns them into a nine-cell string row: the name
 * and value first, the tag last, and a dash in each of the seven cells between.
 */
using System;
using Microsoft.Win32;

namespace HDD_Monitor
{
    public class SmartAttributeExtendedPair
    {
        public string mName;
        public string mValue;
        public int    mTag;

        public string[] getArray()
        {
            string[] rOut = new string[9];
            rOut[0] = mName;
            rOut[1] = mValue;
            rOut[2] = "-";
            rOut[3] = "-";
            rOut[4] = "-";
            rOut[5] = "-";
            rOut[6] = "-";
            rOut[7] = "-";
            rOut[8] = mTag.ToString();
            return rOut;
        }
    }
}
