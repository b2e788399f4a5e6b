using System;
using Microsoft.Win32;

namespace HDD_Monitor
{
    public class SmartAttributes
    {
        public byte     mAttribute;             //SMART Attribute ID Number
	    public ushort   mStatusFlagsRaw;        //Status Flags
	    public byte     mValue;                 //Value (Normalized value represented as a decimal number with the range 1 to 255, 255 indicates highest reliability)
	    public byte     mWorstValue;            //Worst (The lowest recorded ValueByte ever)
	    public int      mRawValue;              //32 Bit Raw Value, represents critical data such as error rates, spin-up time, etc.
	    public byte     mRawFirstByte;             //Attribute specific Raw Value (LSB)
        public byte     mUnknownOne;	        //Attribute specific Raw Value
	    public byte     mUnknownTwo;		    //Attribute specific Raw Value
	    public byte     mUnknownThree;	        //Attribute specific Raw Value
	    public byte     mUnknownFour;	        //Attribute specific Raw Value
	    public byte     mUnknownFive;           //Attribute specific Raw Value
        public long     mLargeRawValue;         // Large 48-bit raw value.
    }

    public class SmartAttributesExtended
    {
        public byte     mOfflineCollectionStatus;           // SMART capability 7th bit.
        public byte     mSelfTestExecutionStatus;           // SMART capability 0th-6th bits.
        public ushort   mTimeToCompleteOffline;             // Time to complete.
        public byte     mVendorUniqueOne;                   // Vendor unique.
        public byte     mOfflineCollectionCapability;       // Offline collection bits
        public ushort   mSmartCapability;                   // SMART capabilities.
        public byte     mErrorLoggingCapability;            // Error logging.
        public byte     mVendorUniqueTwo;                   // Vendor unique.
        public byte     mShortSelfTestRecPollingTime;       // Short self test.
        public byte     mExtendedSelfTestRecPollingTime;    // Extended test.
        public byte     mConveyanceSelfTestRecPolingTime;   // Conveyance test.
        public ushort   mExtendedSelfTestRecPollingTimeTwo; // Word polling time.
        public byte[]   mReserved = new byte[9];            // Reserved.
        public byte[]   mVendorUniqueThree = new byte[125]; // Vendor unique.
        public byte     mChecksum;                          // Checksum.
    }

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
