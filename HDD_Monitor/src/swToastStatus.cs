/*
 * Plain data holders. swToastCurrentStatus pairs a drive serial number and device ID with an
 * integer status. swToastStatus keeps a list of these next to an overall status. Both status
 * fields start at -1.
 */
using System.Collections.Generic;

namespace HDD_Monitor
{
    public class swToastCurrentStatus
    {
        public string mDriveSerialNumber = "";
        public int mCurrentStatus = -1;
        public string mDeviceID = "";

        public swToastCurrentStatus(string pDriveSerialNumber, int pCurrentStatus, string pDeviceID)
        {
            mDriveSerialNumber = pDriveSerialNumber;
            mCurrentStatus = pCurrentStatus;
            mDeviceID = pDeviceID;
        }
    }
    public class swToastStatus
    {
        public int mOverallStatus = -1;
        public List<swToastCurrentStatus> mCurrentStatus = new List<swToastCurrentStatus>();

        public swToastStatus()
        {
        }
    }
}
