/*
 * Small helpers for the monitor: a lock-guarded table of SMART attribute descriptions read from an
 * XML file, shell icon lookups that fall back to a blank icon instead of throwing, plain data
 * holders for usage history, version checks and the maintenance toast, and a unit conversion by
 * powers of 1024. getAttributeDescription returns only empty strings until load has deserialized
 * the file. Both methods take the same lock, so a lookup waits for a load in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace HDD_Monitor
{
    /// <summary>
    /// One described attribute of DeviceAttributes.xml or SmartAttributes.xml.
    /// </summary>
    public class swAttribute
    {
        /// <summary>
        /// Matched against the ID passed to getAttributeDescription with case-sensitive string
        /// equality.
        /// </summary>
        public string mID = "";
        public string mDescription = "";

        public swAttribute()
        {
        }
    }

    /// <summary>
    /// The descriptions of the SMART attributes and capabilities, from SmartAttributes.xml beside
    /// DeviceAttributes.xml.
    /// </summary>
    static class swSmartAttributeLookup
    {
        /// <summary>
        /// Null until a load succeeds; a skipped or failed load leaves whatever an earlier load
        /// set, so lookups keep answering from the last good file.
        /// </summary>
        private static swSmartAttributes mAttributeFile = null;
        private static String mAttributeFileLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Synodex", "HDD Monitor", "SmartAttributes.xml");
        private static Object mLock = new Object();

        public static void load()
        {
            lock (mLock)
            {
                try
                {
                    if (File.Exists(mAttributeFileLocation))
                    {
                        using (FileStream fs = new FileStream(mAttributeFileLocation, FileMode.Open))
                        {
                            // Any exception from opening or deserializing is swallowed, so a
                            // malformed file leaves the table as it was.
                            mAttributeFile = (swSmartAttributes)new XmlSerializer(typeof(swSmartAttributes)).Deserialize(fs);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public static String getAttributeDescription(String pID)
        {
            lock (mLock)
            {
                if (mAttributeFile != null && mAttributeFile.mAttributes != null)
                {
                    // Find returns the first entry with the ID, so a later duplicate ID in the
                    // file is never reached.
                    swAttribute lAttribute = mAttributeFile.mAttributes.Find(a => a.mID.Equals(pID));
                    if (lAttribute != null)
                        return lAttribute.mDescription;
                }
                // An empty string covers both a table that was never loaded and an ID the file
                // does not list.
                return "";
            }
        }
    }

    /// <summary>
    /// One drive's disk usage history for the usage graph.
    /// </summary>
    public class swUsageHolder
    {
        public string mInstanceName = "";
        public int mMaxPoint = 0;
        public List<Point> mUsagePoints = new List<Point>();
    }

    /// <summary>
    /// Icons from the Windows shell: by index from a file, or a stock icon by id. Where the shell
    /// can't be had, a blank icon.
    /// </summary>
    public static class swFileIcon
    {
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        [DllImport("shell32.dll")]
        private static extern int SHGetStockIconInfo(int siid, uint uFlags, ref StockIconInfo psii);

        private const uint SHGSI_ICON = 0x100;

        public static Icon GetIconByID(string pFile, int pIndex)
        {
            try
            {
                IntPtr[] lLarge = new IntPtr[1];
                // ExtractIconEx returns how many icons it extracted; only the large icon is asked
                // for, and a zero count or null handle falls through to the blank icon.
                if (ExtractIconEx(pFile, pIndex, lLarge, null, 1) > 0 && lLarge[0] != IntPtr.Zero)
                    return Icon.FromHandle(lLarge[0]);
            }
            catch (Exception)
            {
            }
            return blankIcon();
        }

        public static Icon GetIconByID(int pStockIconID)
        {
            try
            {
                StockIconInfo lInfo = new StockIconInfo();
                // SHGetStockIconInfo reads the structure's size field to know which layout it was
                // handed, so it is set before the call.
                lInfo.Size = (uint)Marshal.SizeOf(typeof(StockIconInfo));
                // Zero is S_OK; SHGSI_ICON asks for ptrIcon to be filled with an icon handle.
                if (SHGetStockIconInfo(pStockIconID, SHGSI_ICON, ref lInfo) == 0)
                    return Icon.FromHandle(lInfo.ptrIcon);
            }
            catch (Exception)
            {
            }
            return blankIcon();
        }

        private static Icon blankIcon()
        {
            // The bitmap is disposed when the method returns; GetHicon has already made a separate
            // icon handle from it, which the returned Icon wraps.
            using (Bitmap lBitmap = new Bitmap(32, 32))
            {
                return Icon.FromHandle(lBitmap.GetHicon());
            }
        }
    }

    /// <summary>
    /// The latest version the update server reports.
    /// </summary>
    public class swLatestVersion
    {
        public string mVersion = "";
        public string mUpdateURL = "";
        /// <summary>
        /// Starts true, so a holder that is never filled reads as up to date.
        /// </summary>
        public bool mIsCurrent = true;
    }

    /// <summary>
    /// What a version check is started with.
    /// </summary>
    public class swLatestVersionParams
    {
        public string mCurrentVersion;
        public bool mDontShowCurrentVersion;

        public swLatestVersionParams(bool pDontShowCurrentVersion, string pCurrentVersion)
        {
            mDontShowCurrentVersion = pDontShowCurrentVersion;
            mCurrentVersion = pCurrentVersion;
        }
    }

    /// <summary>
    /// One volume of the maintenance toast.
    /// </summary>
    public class swToastCurrentMaintenance
    {
        public string mDriveNumber = "";
        public string mDeviceID = "";
        public bool mCheckDisk = false;
        public bool mDefrag = false;

        public swToastCurrentMaintenance(string pDriveNumber)
        {
            mDriveNumber = pDriveNumber;
        }
    }

    /// <summary>
    /// The maintenance done this month, for the maintenance toast.
    /// </summary>
    public class swToastMaintenance
    {
        public bool mMaintenanceComplete = false;
        public bool mDiskCleanup = false;
        public List<swToastCurrentMaintenance> mCurrentMaintenance = new List<swToastCurrentMaintenance>();

        public swToastMaintenance()
        {
        }
    }
}

namespace Synodex.Toolbox
{
    public static class ConvertMetric
    {
        /// <summary>
        /// Declaration order is the exponent: Byte 0 through Gigabyte 3, and GetFileSize subtracts
        /// these values.
        /// </summary>
        public enum DataSizes
        {
            Byte,
            Kilobyte,
            Megabyte,
            Gigabyte
        }

        /// <summary>
        /// Converts a size between units of 1024.
        /// </summary>
        public static double GetFileSize(ulong pValue, DataSizes pFrom, DataSizes pTo)
        {
            // pFrom minus pTo gives the power of 1024: 2048 bytes to Kilobyte is 2048 × 1024^(0−1)
            // = 2, and 3 Gigabyte to Megabyte is 3 × 1024^(3−2) = 3072.
            return pValue * Math.Pow(1024, (int)pFrom - (int)pTo);
        }
    }
}
