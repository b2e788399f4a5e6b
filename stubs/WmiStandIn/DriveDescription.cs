// Stand-in for the drives themselves: reads the drive description file that the WMI stand-in
// (and the kernel32 stand-in, stubs/kernel32) serve. Its path is the HDDMONITOR_DRIVES
// environment variable, by default drives.sample.txt beside this library. The format is
// described at the top of stubs/drives.sample.txt.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace System.Management
{
    internal class DescribedDrive
    {
        public List<KeyValuePair<string, string>> Properties = new List<KeyValuePair<string, string>>();
        public List<List<KeyValuePair<string, string>>> Partitions = new List<List<KeyValuePair<string, string>>>();
        public List<List<KeyValuePair<string, string>>> Volumes = new List<List<KeyValuePair<string, string>>>();
        public Dictionary<string, string> Device = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Get(string pName)
        {
            foreach (KeyValuePair<string, string> lProperty in Properties)
                if (lProperty.Key.Equals(pName, StringComparison.OrdinalIgnoreCase))
                    return lProperty.Value;
            return null;
        }

        public bool HasSmart { get { return DriveDescription.Value(Device, "Smart") != "0"; } }

        public string InstanceName { get { return Get("PNPDeviceID") + "_0"; } }

        /// <summary>
        /// A 512-byte sector (Identify, Attributes, Thresholds, ErrorLog, SelfTestLog, PhyLog) as
        /// the drive gives it: a running self-test shows in the attributes' status byte, and the
        /// checksum is the drive's own.
        /// </summary>
        public byte[] Sector(string pName)
        {
            string lHex = DriveDescription.Value(Device, pName);
            if (lHex == null)
                return null;
            byte[] lSector = new byte[512];
            lHex = lHex.Replace(" ", "");
            for (int i = 0; i < 512 && i * 2 + 1 < lHex.Length; i++)
                lSector[i] = Convert.ToByte(lHex.Substring(i * 2, 2), 16);
            if (pName == "Attributes")
                lSector[363] = DriveDescription.SelfTestStatus(DriveDescription.Value(Device, "SelfTest"), lSector[363]);
            if (pName != "PhyLog" && (pName != "Identify" || lSector[510] == 0xA5))
            {
                byte lSum = 0;
                for (int i = 0; i < 511; i++)
                    lSum += lSector[i];
                lSector[511] = (byte)(0x100 - lSum);
            }
            return lSector;
        }
    }

    internal static class DriveDescription
    {
        private static readonly string[] DEVICE_KEYS = { "Smart", "PredictFailure", "Identify", "Attributes", "Thresholds", "ErrorLog", "SelfTestLog", "PhyLog", "SelfTest", "SmartEnabled" };

        public static string FilePath
        {
            get
            {
                string lPath = Environment.GetEnvironmentVariable("HDDMONITOR_DRIVES");
                if (!string.IsNullOrEmpty(lPath))
                    return lPath;
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "drives.sample.txt");
            }
        }

        public static string Value(Dictionary<string, string> pValues, string pName)
        {
            string lValue;
            return pValues.TryGetValue(pName, out lValue) ? lValue : null;
        }

        private static List<KeyValuePair<string, string>> fields(string pLine)
        {
            List<KeyValuePair<string, string>> lFields = new List<KeyValuePair<string, string>>();
            foreach (string lField in pLine.Split('|'))
            {
                int lColon = lField.IndexOf(':');
                if (lColon > 0)
                    lFields.Add(new KeyValuePair<string, string>(lField.Substring(0, lColon).Trim(), lField.Substring(lColon + 1).Trim()));
            }
            return lFields;
        }

        public static List<DescribedDrive> Load()
        {
            List<DescribedDrive> lDrives = new List<DescribedDrive>();
            string lPath = FilePath;
            if (!File.Exists(lPath))
                return lDrives;
            DescribedDrive lDrive = null;
            foreach (string lRawLine in File.ReadAllLines(lPath))
            {
                string lLine = lRawLine.Trim();
                if (lLine.Length == 0 || lLine.StartsWith("#"))
                    continue;
                if (lLine.StartsWith("[") && lLine.EndsWith("]"))
                {
                    lDrive = new DescribedDrive();
                    lDrives.Add(lDrive);
                    continue;
                }
                int lEquals = lLine.IndexOf('=');
                if (lDrive == null || lEquals <= 0)
                    continue;
                string lKey = lLine.Substring(0, lEquals).Trim();
                string lValue = lLine.Substring(lEquals + 1).Trim();
                if (lKey == "Partition")
                    lDrive.Partitions.Add(fields(lValue));
                else if (lKey == "Volume")
                    lDrive.Volumes.Add(fields(lValue));
                else if (Array.IndexOf(DEVICE_KEYS, lKey) >= 0)
                    lDrive.Device[lKey] = lValue;
                else
                    lDrive.Properties.Add(new KeyValuePair<string, string>(lKey, lValue));
            }
            return lDrives;
        }

        /// <summary>
        /// Sets a key in a drive's section, as the drive records what it was told to do.
        /// </summary>
        public static void SetDeviceValue(DescribedDrive pDrive, string pKey, string pValue)
        {
            List<string> lLines = new List<string>(File.ReadAllLines(FilePath));
            int lSectionEnd = -1;
            bool lInDrive = false;
            for (int i = 0; i < lLines.Count; i++)
            {
                string lLine = lLines[i].Trim();
                if (lLine.StartsWith("["))
                {
                    if (lInDrive) { lSectionEnd = i; break; }
                    continue;
                }
                if (lLine.StartsWith("DeviceID") && lLine.Substring(lLine.IndexOf('=') + 1).Trim() == pDrive.Get("DeviceID"))
                    lInDrive = true;
                if (lInDrive && lLine.StartsWith(pKey + "="))
                {
                    lLines[i] = pKey + "=" + pValue;
                    File.WriteAllLines(FilePath, lLines.ToArray());
                    return;
                }
            }
            lLines.Insert(lSectionEnd < 0 ? lLines.Count : lSectionEnd, pKey + "=" + pValue);
            File.WriteAllLines(FilePath, lLines.ToArray());
        }

        /// <summary>
        /// The self-test execution status a drive reports while a test started at a time runs:
        /// "type@unix-seconds". A short test (1) takes 60 s, a conveyance test (3) 120 s, any other
        /// 300 s; while it runs the status is Fh with the tenths left, then 0 (completed). An abort
        /// (127) leaves 1 (aborted by the host).
        /// </summary>
        public static byte SelfTestStatus(string pSelfTest, byte pIdle)
        {
            if (pSelfTest == null || pSelfTest.IndexOf('@') < 0)
                return pIdle;
            int lType = int.Parse(pSelfTest.Substring(0, pSelfTest.IndexOf('@')));
            long lStarted = long.Parse(pSelfTest.Substring(pSelfTest.IndexOf('@') + 1));
            if (lType == 127)
                return 0x10;
            long lDuration = lType == 1 ? 60 : (lType == 3 ? 120 : 300);
            long lElapsed = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - lStarted;
            if (lElapsed >= lDuration)
                return 0x00;
            long lTenthsLeft = Math.Max(1, Math.Min(9, ((lDuration - lElapsed) * 10 + lDuration - 1) / lDuration));
            return (byte)(0xF0 | lTenthsLeft);
        }
    }
}
