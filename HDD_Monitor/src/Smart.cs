using System;
using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace HDD_Monitor
	{
        #region SMART Definitions
        //Definitions
        public struct SmartAttributes
        {
            /// <summary>
            /// 0, 0xFE and 0xFF mark empty slots and never appear in a parsed list.
            /// </summary>
            public byte mAttribute;  //Smart Attribute
            /// <summary>
            /// Combined values like Performance_HasWarranty come through this cast unchanged. For
            /// example, raw 7 maps to Performance + OnlineErrorRateAttribute + Prefailure (4 + 2 +
            /// 1).
            /// </summary>
            public SmartStatusFlags mStatusFlags { get { return (SmartStatusFlags)(UInt16)mStatusFlagsRaw; } }
            public UInt16 mStatusFlagsRaw;
            
            public byte mValue; //The current value of this attribute
            public byte mWorstValue; //The worst value this attribute has seen.
          
            public byte mRawFirstByte;
            public Int32 mRawValue; //What the hardware actually sees - we will use this for processing
            public Int64 mLargeRawValue; //If we don't reach the actual raw value, then we will use this
            
            public byte mUnknownOne;
            public byte mUnknownTwo;
            public byte mUnknownThree;
        }

        /// <summary>
        /// Mirrors the 150 bytes after the attribute table in the same order. Field widths must
        /// stay in step with the offsets advanced in parse.
        /// </summary>
        public class SmartAttributesExtended
        {
            public byte mOfflineCollectionStatus;
            public byte mSelfTestExecutionStatus;
            public UInt16 mTimeToCompleteOffline;
            
            public byte mVendorUniqueOne;
            
            public byte mOfflineCollectionCapability;
            
            public UInt16 mSmartCapability;
            
            public byte mErrorLoggingCapability;
            public byte mVendorUniqueTwo;
            public byte mShortSelfTestRecPollingTime;
            public byte mExtendedSelfTestRecPollingTime;
            public byte mConveyanceSelfTestRecPolingTime;
            public UInt16 mExtendedSelfTestRecPollingTimeTwo;
            
            public byte[] mReserved = new byte[9];
            public byte[] mVendorUniqueThree = new byte[125];
            public byte mChecksum;
        }

        //Definition of a forecast threshold
        public class SmartForecast
        {
            /// <summary>
            /// Only stores the given values. No range checks are made.
            /// </summary>
            public SmartForecast(int pAttribute, String pThresholdName, int pCurrentValue, int pThresholdValue, int pForecast)
            {
                mSmartAttribute = pAttribute;
                mThresholdName = pThresholdName;
                mCurrentValue = pCurrentValue;
                mThresholdValue = pThresholdValue;
                mForecast = pForecast;
            }
            public int mSmartAttribute;
            public String mThresholdName;
            public int mCurrentValue;
            public int mThresholdValue;
            public int mForecast;
        }

        /// <summary>
        /// One 12-byte threshold entry. mUnknown holds the last 10 bytes.
        /// </summary>
        public class SmartThresholdAttributes
        {
            public byte mAttribute;
            public byte mThreshold;
            public byte[] mUnknown = new byte[10];

        }

        //8 bits of status. the rest is not actually bitwise so don't do bitwise operations with these!
        public enum SmartStatusFlags : ushort
        {
            //PrefailureAndWarrantyBits:
            //PrefailureAttribute:   If the attribute is below the threshold then the hard drive has failed.
            //RemainingLifeAttribute:   Advisory. remaining lifetime of the drive is below the threshold but will not result in drive failure
            Prefailure                              = 1 << 0x0000,  
            //OnlineDataCollection:OnlineErrorRateAttribute: 
            //e.g. Reallocated Sectors Count :: The ability of the drive to access data gradually decreases. The error rate can theoretically increase with time. Normalized values from 100 to 0 where 100 is the best score.
            OnlineErrorRateAttribute                = 1 << 0x0001,  
            //The following 5 flags do not need to be in a list. Only one of them will be high, the rest will be low
            //PerformanceAttribute: The attribute is used to assess the overall performance of the disk drive. If the value is below the threshold, this indicates impaired operation of the disk drive which can be judged as degrading of its performance.
            Performance                             = 1 << 0x0002,
            //ErrorRateAttribute: The attribute indicates the rate of hardware read errors that occurred when reading data from the disk surface. If the value is below the threshold, then too many data read errors are occurring.
            ErrorRateAttribute                      = 1 << 0x0003,
            //EventCountAttribute: The value of the attribute is the total count of events of a certain type recorded over the lifetime of a device. If the value is below the threshold, then error event occurrences are too frequent.
            EventCountAttribute                     = 1 << 0x0004,
            //SelfPreservationAttribute: The value of the attribute indicates the count of the drive’s spare blocks remaining. Below threshold values represent low endurance.
            SelfPreservation                        = 1 << 0x0005,
            Reserved                                = 1 << 0x0006, //This must always be 0.
            /// <summary>
            /// 4 + 1 = 5. Bit 1 is left clear.
            /// </summary>
            Performance_NoWarranty = Performance + Prefailure,
            ErrorRate_NoWarranty = ErrorRateAttribute + Prefailure,
            EventCount_NoWarranty = EventCountAttribute + Prefailure,
            SelfPreservation_NoWarranty = SelfPreservation + Prefailure,
            /// <summary>
            /// 4 + 2 + 1 = 7. Because these composites are sums of distinct single bits, they match
            /// raw flag words exactly, as long as no other bits are set.
            /// </summary>
            Performance_HasWarranty = Performance + OnlineErrorRateAttribute + Prefailure,// the drive will fail if under the threshold, warranty applies
            ErrorRate_HasWarranty = ErrorRateAttribute + OnlineErrorRateAttribute + Prefailure,
            EventCount_HasWarranty = EventCountAttribute + OnlineErrorRateAttribute + Prefailure,
            SelfPreservation_HasWarranty = SelfPreservation + OnlineErrorRateAttribute + Prefailure,
        }

        public class SmartAttributesContainer
        {
            /// <summary>
            /// This list holds only the non-empty entries from the last successful parse, in their
            /// sector order.
            /// </summary>
            public List<SmartAttributes> mAttributes = new List<SmartAttributes>();
            public SmartAttributesExtended mExtendedAttributes = new SmartAttributesExtended();
            public UInt16 mHeader;
            /// <summary>
            /// Returns the first match. If the id is absent, it returns -1.
            /// </summary>
            public int getAttributeRawValue(byte pAttributeID)
            {
                for (int i = 0; i < mAttributes.Count; i++)
                {
                    if (mAttributes[i].mAttribute == pAttributeID)
                        return mAttributes[i].mRawValue;
                }
                return -1;
            }
            public void parse(byte[] pBytes, int pStartIndex)
            {
                //from smartmontools
                int nVendorAttrOffset = 2; // This is a byte array, and we start at position 0, then step forward 2 bytes to start at the 3rd position which includes the first two headers. skip 2
                // Entries sit at offsets 2, 14, 26 … 350 from the start index, so the loop stops
                // when i2 reaches 362, after exactly 30 entries.
                int numAttrs = 361; //end of the attribute table: 2 header bytes + 30 attrs * 12 bytes ea, less one
                int actualArraySize = 512; //contains mostly junk that we skip over (0x0)

                //check for errors
                if (pStartIndex < 0 ||
                    ((pBytes.Length < pStartIndex) && (pBytes.Length < (actualArraySize + pStartIndex))))
                {
                    return;
                }
                //Taken from smartmontools
                // Checksum sanity test
               
                byte sum = 0;
                // A byte sum wraps modulo 256, so a valid 512-byte sector adds up to exactly 0
                // when its last byte, the checksum, is included.
                for (int i = 0; i < actualArraySize; i++)
                {
                    sum += pBytes[pStartIndex + i];
                }

                 // Nothing is parsed or replaced when the checksum fails, so the fields keep the
                 // values from the previous successful parse.
                 if (0 != sum)
                {
                    throw new SmartUnavailable("Querying the HDD for its SMART Status Failed because it did not pass it's checksum verification. It may not support SMART monitoring.");
                }
                // The 2 header bytes are read little-endian from the start index.
                mHeader = BitConverter.ToUInt16(pBytes, pStartIndex);
                List<SmartAttributes> outputList = new List<SmartAttributes>();
                //->updated 5/30/2014 to parse all applicable attributes per drive
                int i2 = pStartIndex + nVendorAttrOffset;
                // The i2 + 12 bound stops the loop if a whole entry plus one more byte would run
                // past the end of the buffer.
                while ((i2 < pBytes.Length) &&
                    (i2 < (numAttrs + pStartIndex)) &&
                    (i2 + 12 < pBytes.Length))
                {
                    SmartAttributes smartattrtemp = new SmartAttributes();
                    smartattrtemp.mAttribute = pBytes[i2];
                    i2++;
                    smartattrtemp.mStatusFlagsRaw = BitConverter.ToUInt16(pBytes, i2);
                    i2 += 2;
                    smartattrtemp.mValue = pBytes[i2];
                    i2++;
                    smartattrtemp.mWorstValue = pBytes[i2];
                    i2++;
                    smartattrtemp.mRawFirstByte = pBytes[i2];
                    // Reads 4 little-endian bytes starting at the first raw byte, so mRawFirstByte
                    // is also the low byte of mRawValue.
                    smartattrtemp.mRawValue = BitConverter.ToInt32(pBytes, i2);
                    // Seven bytes from the raw start, with a zero top byte, so mLargeRawValue is
                    // never negative. For example, bytes 01 00 00 00 00 00 00 give 1.
                    byte[] temparray = { pBytes[i2], pBytes[i2 + 1], pBytes[i2 + 2], pBytes[i2 + 3],
                                         pBytes[i2 + 4], pBytes[i2 + 5], pBytes[i2 + 6], 0};
                    smartattrtemp.mLargeRawValue = BitConverter.ToInt64(temparray, 0);
                    // Each entry is 1 id + 2 flags + 1 value + 1 worst + 4 raw + 3 trailing bytes
                    // = 12 bytes, so i2 lands on the next entry's id.
                    i2 += 4;

                    smartattrtemp.mUnknownOne = pBytes[i2];
                    i2++;
                    smartattrtemp.mUnknownTwo = pBytes[i2];
                    i2++;
                    smartattrtemp.mUnknownThree = pBytes[i2];
                    i2++;
                    // Ids 0, 0xFE and 0xFF are dropped, so empty slots never reach mAttributes.
                    // Only the filtered list is kept.
                    if (smartattrtemp.mAttribute != 0 &&
                        smartattrtemp.mAttribute != 0xFE &&
                        smartattrtemp.mAttribute != 0xFF)
                    { outputList.Add(smartattrtemp); }

                }

                // The list is swapped in only after the loop finishes, so readers see either the
                // old list or the complete new one.
                mAttributes = outputList;
          
                // This is offset 362 from the start. The fields that follow take up offsets
                // 362–510, and the checksum is at 511.
                int extAttrOffset = pStartIndex + numAttrs + 1; //first byte after the attribute table

                mExtendedAttributes.mOfflineCollectionStatus = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mSelfTestExecutionStatus = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mTimeToCompleteOffline = BitConverter.ToUInt16(pBytes, extAttrOffset);
                extAttrOffset += 2;
                mExtendedAttributes.mVendorUniqueOne = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mOfflineCollectionCapability = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mSmartCapability = BitConverter.ToUInt16(pBytes, extAttrOffset);
                extAttrOffset += 2;
                mExtendedAttributes.mErrorLoggingCapability = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mVendorUniqueTwo = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mShortSelfTestRecPollingTime = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mExtendedSelfTestRecPollingTime = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mConveyanceSelfTestRecPolingTime = pBytes[extAttrOffset];
                extAttrOffset++;
                mExtendedAttributes.mExtendedSelfTestRecPollingTimeTwo = BitConverter.ToUInt16(pBytes, extAttrOffset);
                extAttrOffset += 2;

                // The loop counts must match the sizes of mReserved (9) and mVendorUniqueThree
                // (125), or the copy will index past those arrays.
                for (int i = 0; i < 9; i++)
                {
                    mExtendedAttributes.mReserved[i] = pBytes[extAttrOffset];
                    extAttrOffset++;
                }
                for (int i = 0; i < 125; i++)
                {
                    mExtendedAttributes.mVendorUniqueThree[i] = pBytes[extAttrOffset];
                    extAttrOffset++;
                }
                // This is the same byte that made the sum above come to 0.
                mExtendedAttributes.mChecksum = pBytes[extAttrOffset];
            }
		}
        
        public class SmartThresholdContainer
        {
            public List<SmartThresholdAttributes> mThresholds = new List<SmartThresholdAttributes>();
            /// <summary>
            /// 149 bytes, offsets 362–510 of the threshold sector.
            /// </summary>
            public byte[] mExtendedUnknown = new byte[149];
            public UInt16 mHeader;
            public byte mChecksum;
            /// <summary>
            /// Returns the first match. If the id is absent, it returns 0.
            /// </summary>
            public byte getThreshold(byte pAttributeID)
            {
                for (int i = 0; i < mThresholds.Count; i++)
                {
                    if (mThresholds[i].mAttribute == pAttributeID)
                        return mThresholds[i].mThreshold;
                }
                return 0;
            }
            public void parse(byte[] pBytes, int pStartIndex)
            {
                //from smartmontools
                int nVendorAttrThresholdOffset = 2;
                // This uses the same 30 × 12-byte layout as the attribute sector, and the table
                // ends at offset 361.
                int numThresholds = 361; //end of the threshold table: 2 header bytes + 30 entries * 12 bytes ea, less one
                int actualArraySize = 512; //512 contains mostly junk that we skip over (0x0)

                //check for errors
                if (pStartIndex < 0 ||
                    ((pBytes.Length < pStartIndex) && (pBytes.Length < (actualArraySize + pStartIndex))))
                {
                    return;
                }
                mHeader = BitConverter.ToUInt16(pBytes, pStartIndex);
                List<SmartThresholdAttributes> outputList = new List<SmartThresholdAttributes>();
                int i2 = pStartIndex + nVendorAttrThresholdOffset;
                while ((i2 < pBytes.Length) &&
                    (i2 < (numThresholds + pStartIndex)) &&
                    (i2 + 12 < pBytes.Length))
                {
                    SmartThresholdAttributes smartattrtemp = new SmartThresholdAttributes();
                    smartattrtemp.mAttribute = pBytes[i2];
                    i2++;
                    smartattrtemp.mThreshold = pBytes[i2];
                    i2++;
                    // Each threshold entry is 1 id + 1 threshold + 10 bytes = 12 bytes, the same
                    // stride as the attribute table.
                    for (int i3 = 0; i3 < 10; i3++)
                    {
                        smartattrtemp.mUnknown[i3] = pBytes[i2];
                        i2++;
                    }

                    // The same empty-slot ids are skipped as in the attribute table, so ids in
                    // both lists line up.
                    if (smartattrtemp.mAttribute != 0 &&
                        smartattrtemp.mAttribute != 0xFE &&
                        smartattrtemp.mAttribute != 0xFF)
                    { outputList.Add(smartattrtemp); }

                }

                mThresholds = outputList;
               
                int extThreshAttrOffset = pStartIndex + numThresholds + 1;

                // 512 - 361 - 1 - 1 = 149 bytes, covering offsets 362–510. This must equal the
                // length of mExtendedUnknown.
                for (int i = 0; i < (actualArraySize - numThresholds-1 - 1); i++)
                {
                    mExtendedUnknown[i] = pBytes[extThreshAttrOffset];
                    extThreshAttrOffset++;
                }    
                // Offset 511 from the start. This parse stores the checksum but does not verify
                // it.
                mChecksum = pBytes[extThreshAttrOffset];
            }
        }
        #endregion
	}
