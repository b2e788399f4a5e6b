/*
 * Two small records: a pause length with the time it began, and a timestamped entry keyed by a PNP
 * device ID with a flag and an attribute byte.
 */
using System;

namespace HDD_Monitor
{
    public class RefreshPause
    {
        public int mPauseSeconds = 0;
        public DateTime mStartTime = DateTime.Now;
    }

    public class NewStatusPair
    {
        public DateTime mTime = DateTime.Now;
        public string mPNPDeviceID = "";
        public bool mInBuilt = false;
        /// <summary>
        /// 255 is the default when no attribute is given.
        /// </summary>
        public byte mAttribute = 255;

        public NewStatusPair(DateTime pTime, string pPNPDeviceID, bool pInBuilt = false, byte pAttribute = 255)
        {
            mTime = pTime;
            mPNPDeviceID = pPNPDeviceID;
            mInBuilt = pInBuilt;
            mAttribute = pAttribute;
        }
    }
}
