// Stand-in for WMI (System.Management): the types and members the monitor calls, serving the
// classes it queries from the drive description (DriveDescription.cs). It evaluates the WQL forms
// the monitor sends: SELECT * FROM C [WHERE P = 'v'] and
// ASSOCIATORS OF {C.K='v'} WHERE ResultClass=D.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    /// <summary>
    /// Serves WMI from the drive description file instead of a WMI service: each Get and each event
    /// poll reloads that file and builds new objects, and ExecuteSelfTest writes its start back
    /// into the file, so a later query of the attributes shows the running test. Unlike
    /// System.Management, TextFormat has only Mof here.
    /// </summary>
    public enum TextFormat
    {
        Mof
    }

    public class EnumerationOptions
    {
        /// <summary>
        /// The searcher never reads these options, so a timeout set here has no effect, unlike WMI,
        /// which applies it to the query.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.MaxValue;
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementException : Exception
    {
        public ManagementException(string pMessage) : base(pMessage) { }
    }

    public class ManagementBaseObject
    {
        internal string mClassName;
        internal List<KeyValuePair<string, object>> mProperties = new List<KeyValuePair<string, object>>();

        internal ManagementBaseObject(string pClassName)
        {
            mClassName = pClassName;
        }

        internal void Add(string pName, object pValue)
        {
            mProperties.Add(new KeyValuePair<string, object>(pName, pValue));
        }

        public object this[string pName]
        {
            get
            {
                foreach (KeyValuePair<string, object> lProperty in mProperties)
                    if (lProperty.Key.Equals(pName, StringComparison.OrdinalIgnoreCase))
                        return lProperty.Value;
                throw new ManagementException("Not found");
            }
            set
            {
                mProperties.RemoveAll(p => p.Key.Equals(pName, StringComparison.OrdinalIgnoreCase));
                Add(pName, value);
            }
        }

        public string GetText(TextFormat pFormat)
        {
            StringBuilder lText = new StringBuilder("\ninstance of " + mClassName + "\n{\n");
            foreach (KeyValuePair<string, object> lProperty in mProperties)
            {
                string lValue = lProperty.Value is byte[] ? "{" + string.Join(", ", (byte[])lProperty.Value) + "}" : "\"" + lProperty.Value + "\"";
                lText.Append("\t" + lProperty.Key + " = " + lValue + ";\n");
            }
            return lText.Append("};\n").ToString();
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal DescribedDrive mDrive;

        internal ManagementObject(string pClassName, DescribedDrive pDrive) : base(pClassName)
        {
            mDrive = pDrive;
        }

        public ManagementBaseObject GetMethodParameters(string pMethod)
        {
            if (mClassName != "MSStorageDriver_FailurePredictFunction" || pMethod != "ReadLogSectors")
                throw new ManagementException("Not found");
            ManagementBaseObject lParameters = new ManagementBaseObject("__PARAMETERS");
            lParameters.Add("LogAddress", null);
            lParameters.Add("SectorCount", null);
            return lParameters;
        }

        /// <summary>
        /// ReadLogSectors: the summary error log (1), the self-test log (6) or the SATA phy log
        /// (11h), one sector.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string pMethod, ManagementBaseObject pInParameters, InvokeMethodOptions pOptions)
        {
            if (pMethod != "ReadLogSectors" || mClassName != "MSStorageDriver_FailurePredictFunction")
                throw new ManagementException("Not found");
            int lAddress = Convert.ToInt32(pInParameters["LogAddress"]);
            string lLog = lAddress == 1 ? "ErrorLog" : (lAddress == 6 ? "SelfTestLog" : (lAddress == 0x11 ? "PhyLog" : null));
            byte[] lSector = lLog == null ? null : mDrive.Sector(lLog);
            if (lSector == null || Convert.ToInt32(pInParameters["SectorCount"]) != 1)
                throw new ManagementException("Not supported");
            ManagementBaseObject lResult = new ManagementBaseObject("__PARAMETERS");
            lResult.Add("Length", (uint)lSector.Length);
            lResult.Add("LogSectors", lSector);
            return lResult;
        }

        /// <summary>
        /// ExecuteSelfTest: the drive starts the test; its progress shows in the attributes'
        /// self-test status byte.
        /// </summary>
        public object InvokeMethod(string pMethod, object[] pArguments)
        {
            if (pMethod != "ExecuteSelfTest" || mClassName != "MSStorageDriver_FailurePredictFunction")
                throw new ManagementException("Not found");
            DriveDescription.SetDeviceValue(mDrive, "SelfTest", Convert.ToInt32(pArguments[0]) + "@" + DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            // The result is always 0 here, whatever the test type, where WMI returns the method's
            // own return value.
            return (uint)0;
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        private List<ManagementObject> mObjects;

        internal ManagementObjectCollection(List<ManagementObject> pObjects)
        {
            mObjects = pObjects;
        }

        public int Count { get { return mObjects.Count; } }

        public IEnumerator<ManagementObject> GetEnumerator() { return mObjects.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return mObjects.GetEnumerator(); }
    }

    public class ManagementObjectSearcher
    {
        /// <summary>
        /// Only these two WQL forms are accepted; any other query makes Get throw "Invalid query",
        /// where WMI would evaluate it.
        /// </summary>
        private static readonly Regex SELECT = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*=\s*'((?:[^'\\]|\\.)*)')?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex ASSOCIATORS = new Regex(@"^\s*ASSOCIATORS\s+OF\s+\{(\w+)\.(\w+)='([^']*)'\}\s+WHERE\s+ResultClass\s*=\s*(\w+)\s*$", RegexOptions.IgnoreCase);

        private string mScope;
        private string mQuery;

        public EnumerationOptions Options { get; set; } = new EnumerationOptions();

        public ManagementObjectSearcher(string pQuery) : this(@"root\cimv2", pQuery) { }

        public ManagementObjectSearcher(string pScope, string pQuery)
        {
            mScope = pScope;
            mQuery = pQuery;
        }

        private static ManagementObject instance(string pClass, DescribedDrive pDrive, List<KeyValuePair<string, string>> pProperties)
        {
            ManagementObject lObject = new ManagementObject(pClass, pDrive);
            foreach (KeyValuePair<string, string> lProperty in pProperties)
                lObject.Add(lProperty.Key, lProperty.Value);
            return lObject;
        }

        /// <summary>
        /// Every instance of a class, made from the drive description.
        /// </summary>
        private List<ManagementObject> instances(string pClass)
        {
            List<ManagementObject> lObjects = new List<ManagementObject>();
            // Any scope other than root\WMI is served as root\cimv2 here, where WMI rejects a
            // namespace it does not have.
            bool lWmi = mScope.Equals(@"root\WMI", StringComparison.OrdinalIgnoreCase);
            foreach (DescribedDrive lDrive in DriveDescription.Load())
            {
                if (!lWmi)
                {
                    if (pClass.Equals("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase))
                        lObjects.Add(instance("Win32_DiskDrive", lDrive, lDrive.Properties));
                    else if (pClass.Equals("Win32_DiskPartition", StringComparison.OrdinalIgnoreCase))
                        lDrive.Partitions.ForEach(p => lObjects.Add(instance("Win32_DiskPartition", lDrive, p)));
                    else if (pClass.Equals("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
                        lDrive.Volumes.ForEach(v => lObjects.Add(instance("Win32_LogicalDisk", lDrive, v.FindAll(f => f.Key != "Partition"))));
                    continue;
                }
                if (!lDrive.HasSmart)
                    continue;
                ManagementObject lObject = new ManagementObject(pClass, lDrive);
                lObject.Add("InstanceName", lDrive.InstanceName);
                lObject.Add("Active", true);
                switch (pClass)
                {
                    case "MSStorageDriver_FailurePredictStatus":
                        lObject.Add("PredictFailure", DriveDescription.Value(lDrive.Device, "PredictFailure") == "1");
                        lObject.Add("Reason", (uint)0);
                        break;
                    case "MSStorageDriver_FailurePredictData":
                        lObject.Add("VendorSpecific", lDrive.Sector("Attributes"));
                        break;
                    case "MSStorageDriver_ATAPISmartData":
                        lObject.Add("VendorSpecific", lDrive.Sector("Attributes"));
                        lObject.Add("VendorSpecific4", lDrive.Sector("Thresholds"));
                        break;
                    case "MSStorageDriver_FailurePredictThresholds":
                        lObject.Add("VendorSpecific", lDrive.Sector("Thresholds"));
                        break;
                    case "MSStorageDriver_FailurePredictFunction":
                        break;
                    default:
                        continue;
                }
                lObjects.Add(lObject);
            }
            return lObjects;
        }

        public ManagementObjectCollection Get()
        {
            Match lSelect = SELECT.Match(mQuery);
            if (lSelect.Success)
            {
                List<ManagementObject> lObjects = instances(lSelect.Groups[1].Value);
                if (lSelect.Groups[2].Success)
                {
                    string lValue = Regex.Replace(lSelect.Groups[3].Value, @"\\(.)", "$1");
                    lObjects = lObjects.FindAll(o => lValue.Equals(Convert.ToString(o[lSelect.Groups[2].Value]), StringComparison.OrdinalIgnoreCase));
                }
                return new ManagementObjectCollection(lObjects);
            }
            Match lAssociators = ASSOCIATORS.Match(mQuery);
            if (!lAssociators.Success)
                throw new ManagementException("Invalid query");
            string lFrom = lAssociators.Groups[1].Value;
            string lKey = lAssociators.Groups[3].Value;
            string lResult = lAssociators.Groups[4].Value;
            List<ManagementObject> lFound = new List<ManagementObject>();
            foreach (DescribedDrive lDrive in DriveDescription.Load())
            {
                if (lFrom.Equals("Win32_DiskDrive", StringComparison.OrdinalIgnoreCase) && lResult.Equals("Win32_DiskPartition", StringComparison.OrdinalIgnoreCase)
                    && lKey.Equals(lDrive.Get("DeviceID"), StringComparison.OrdinalIgnoreCase))
                {
                    lDrive.Partitions.ForEach(p => lFound.Add(instance("Win32_DiskPartition", lDrive, p)));
                }
                else if (lFrom.Equals("Win32_DiskPartition", StringComparison.OrdinalIgnoreCase) && lResult.Equals("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (List<KeyValuePair<string, string>> lVolume in lDrive.Volumes)
                        if (lVolume.Exists(f => f.Key == "Partition" && f.Value.Equals(lKey, StringComparison.OrdinalIgnoreCase)))
                            lFound.Add(instance("Win32_LogicalDisk", lDrive, lVolume.FindAll(f => f.Key != "Partition")));
                }
            }
            return new ManagementObjectCollection(lFound);
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>
    /// Watches the description for drives added (__InstanceCreationEvent) or removed
    /// (__InstanceDeletionEvent), checking every two seconds.
    /// </summary>
    public class ManagementEventWatcher
    {
        private bool mCreation;
        private Timer mTimer;
        private List<string> mDrives;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(string pQuery)
        {
            // Only whether the query names __InstanceCreationEvent is read, and any other query
            // watches for removals, where WMI evaluates the whole event query.
            mCreation = pQuery.IndexOf("__InstanceCreationEvent", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static List<string> drives()
        {
            return DriveDescription.Load().ConvertAll(d => d.Get("DeviceID"));
        }

        public void Start()
        {
            mDrives = drives();
            mTimer = new Timer(delegate
            {
                List<string> lNow = drives();
                bool lChanged = mCreation ? lNow.Exists(d => !mDrives.Contains(d)) : mDrives.Exists(d => !lNow.Contains(d));
                mDrives = lNow;
                EventArrivedEventHandler lHandler = EventArrived;
                if (lChanged && lHandler != null)
                    lHandler(this, new EventArrivedEventArgs());
            }, null, 2000, 2000);
        }

        public void Stop()
        {
            if (mTimer != null)
                mTimer.Dispose();
            mTimer = null;
        }
    }
}
