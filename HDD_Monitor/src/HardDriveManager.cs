/*
 * Polls the machine's physical disks through WMI and the HardDrive SMART accessors. It turns SMART
 * status, chosen attribute raw values and free space into warnings, and reports to the UI only
 * through static events. QueryDevices builds a fresh HardDrive for each Win32_DiskDrive and raises
 * QueryDevicesEvent with the list. QueryDevice refreshes one existing HardDrive under a lock,
 * fills a HardDriveQueryContainer with display text and chart data, and raises QueryDeviceEvent.
 * Both share MonitorAttributes and one pattern: a monitor or swStatusLogging call returns a code
 * that sets LastStatus, NewStatusWarning, the CombinedStatus history and balloons, while most
 * errors are routed to the message and exception events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.Media;
using System.Windows.Forms;
using System.Drawing;

namespace HDD_Monitor
{   
    /// <summary>
    /// The Class that monitors the computer HDDs for SMART and Status changes.
    /// </summary>
    public static class HardDriveManager
    {
        #region Enums

        /// <summary>
        /// A drive's LastStatus, under the names the form compares it with.
        /// </summary>
        public enum QueryStatus
        {
            /// <summary>
            /// Each member takes its value from the matching HardDrive.Status member, so the two
            /// enums stay numerically aligned whenever HardDrive.Status is changed.
            /// </summary>
            Query_Success = HardDrive.Status.OK,
            Query_Warning = HardDrive.Status.Warning,
            Query_Fail = HardDrive.Status.Fail,
            Query_Severe_Warning = HardDrive.Status.Severe_Warning
        }

        /// <summary>
        /// The SMART status a query container holds in mSmartStatus.
        /// </summary>
        public enum LocalSMARTStatus
        {
            /// <summary>
            /// These are the two values QueryDevice writes into mSmartStatus: 1 when GetSmartStatus
            /// returns true and 3 otherwise. The same two numbers go into LastStatus on those
            /// paths.
            /// </summary>
            Status_Safe = 1,
            Status_Bad = 3
        }

        /// <summary>
        /// The Enum that describes the last combined status an HDD had. This is to help with auto clearing the HDD
        /// icon in the UI that represents a warning on the HDD and to know when you would want to focus on the window
        /// </summary>
        public enum CombinedStatus
        {
            NoStatus = -1,                          //This should only be for the last ClearLast() method because we didn't want to immediately use the Unknown status in the clear method.
            Unknown = 0,                            //First time status is retrieved SMART Status is Unknown or Mixed.
            SmartOK = 1,                            //First time SMART Status is retrieved and it's good
            SmartFail = 2,                          //First time SMART Status is retrieved and it's bad
            Warning_Temperature = 3,                //There is a temperature warning
            Warning_Free_Space = 4,                 //There is a free space warning
            Warning_Uncorrectable_Sector = 5,       //There is a Uncorrectable sector count warning
            Warning_Reallocated_Sector = 6,         //There is a Reallocated sector count warning
            Warning_Custom = 7,                     //There is a custom warning
            /// <summary>
            /// The severe members are chosen by MonitorAttributes when the monitor's ref severe
            /// flag, or the custom monitor's unused2 flag, comes back true. Otherwise the plain
            /// warning member of the same kind is recorded.
            /// </summary>
            Severe_Warning_Temperature = 8,
            Severe_Warning_Free_Space = 9,
            Severe_Warning_Uncorrectable_Sector = 10,
            Severe_Warning_Reallocated_Sector = 11,
            Severe_Warning_Custom = 12
        }

        #endregion

        #region General Variables

        /// <summary>
        /// Variable that allows QueryDevices to retry once when the polling is interrupted by a null reference error.
        /// </summary>
        static bool mRetryOnce = false;

        #endregion

        #region Events

        /// <summary>
        /// All six events are static and are raised only after a null check, so a notification with
        /// no subscriber is skipped silently. Handlers run synchronously on whatever thread called
        /// QueryDevices or QueryDevice, in the middle of the poll.
        /// </summary>
        public static event QueryDeviceHandler QueryDeviceEvent;             //An event that is triggered when a new HDD is queried from the QueryDevice function and gets to the end of the process. 
        public static event QueryDevicesHandler QueryDevicesEvent;           //An event that is triggered when the new HDDs are queried from the QueryDevices function and gets to the end of the process.
        public static event ShowMainForm ShowMainFormEvent;                  //An event that is triggered when the Program wants to let the main form know to force the window to the front because there is a new warning. 
        public static event ShowBalloon ShowBalloonEvent;                    //An event that is triggered when the Program fires off a notification icon balloon
        public static event ShowMessageBox ShowMessageBoxEvent;              //An event that is triggered when the Program wants to display a warning or information in a new window. This is different than the system tray balloon pop-up
        public static event ShowExceptionBox ShowExceptionBoxEvent;          //An event that is triggered when the Program encountered an error and wants to proccess it. 

        #endregion

        #region Private Methods

        /// <summary>
        /// Performs the monitoring of the SMART attributes within the smartData container and then inserts the last status
        /// results into the new hard drive. Everything monitored goes through the status logging methods to prevent duplicate
        /// warnings and to track how long ago various things happened.
        /// </summary>
        /// <param name="newHardDrive">The current Hard Drive</param>
        /// <param name="smartData">The current SMART Attribute Data Container</param>
        /// <param name="showToastStatus">Variable to tell the main program to put a balloon for this Hard Drive</param>
        /// <param name="toastAutoClose">Variable to tell the main program if the balloon should auto close or not</param>
        private static void MonitorAttributes(HardDrive newHardDrive, SmartAttributesContainer smartData, ref bool showToastStatus, ref bool toastAutoClose)
        {
            ///main temp detect
            newHardDrive.LastTempature = newHardDrive.GetTemperature(smartData);
            // The code treats a reading of -1 as no temperature available. In that case the
            // temperature check, its logging and any status change are all skipped, and the
            // remaining attribute checks still run.
            if (newHardDrive.LastTempature != -1)
            {
                try
                {
                    bool severe = false;
                    // The reading is passed to the monitor as text together with frmHDD.mLogLimit.
                    // The monitor may set severe through the ref argument, and its return code
                    // decides everything that follows for temperature.
                    int tempLogStatus = swMonitorTemperature.Process(newHardDrive.SerialNumber, newHardDrive.ModelNumber, newHardDrive.LastTempature.ToString(), frmHDD.mLogLimit, ref severe);
                    // Only return codes 0 to 3 count as an active warning. Any other value leaves
                    // LastStatus, NewStatusWarning, the balloon flags and the history untouched
                    // for this attribute.
                    if (tempLogStatus == 1 || tempLogStatus == 0 || tempLogStatus == 2 || tempLogStatus == 3)
                    {
                        bool newOne = false;
                        // LastStatus 3 and 4 are never lowered here. Otherwise a severe result
                        // writes 4 and a normal one writes 2. For example, a drive at 1 becomes 2,
                        // a drive at 2 with a severe result becomes 4, and a drive already at 3
                        // from a failed SMART status stays 3.
                        if (newHardDrive.LastStatus != 3 && newHardDrive.LastStatus != 4)
                        {
                            if (severe)
                            {
                                newHardDrive.LastStatus = 4;
                            }
                            else
                            {
                                newHardDrive.LastStatus = 2;
                            }
                        }
                        // Codes 2 and 3 still count as a warning but raise no balloon and request
                        // no toast. Codes 0 and 1 announce the warning, and only code 0 also sets
                        // NewStatusWarning and passes newOne as true into the history.
                        if (tempLogStatus != 2 && tempLogStatus != 3)
                        {
                            if (tempLogStatus == 0)
                            {
                                newHardDrive.NewStatusWarning = true;
                                newOne = true;
                            }

                            if (ShowBalloonEvent != null)
                            {
                                ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Temperature Warning." + Environment.NewLine + newHardDrive.ModelNumber);
                            }
                            // showToastStatus and toastAutoClose belong to the caller through ref,
                            // so one announced warning anywhere in the run makes the caller's
                            // final event ask for a toast that stays open. Nothing in this method
                            // sets them back.
                            showToastStatus = true;
                            toastAutoClose = false;
                        }
                        // The history entry is added for every code from 0 to 3, not only for
                        // announced ones, so AddLastProgramStatus sees the warning on each poll
                        // for as long as it persists.
                        if (severe)
                        {
                            newHardDrive.AddLastProgramStatus(CombinedStatus.Severe_Warning_Temperature, newOne);
                        }
                        else
                        {
                            newHardDrive.AddLastProgramStatus(CombinedStatus.Warning_Temperature, newOne);
                        }
                    }
                }
                catch (swCustomException mce)
                {
                    // A swCustomException is forwarded unchanged, while any other exception is
                    // wrapped with context below. Each attribute block has its own try, so a
                    // failure here does not stop the reallocated, uncorrectable and custom checks.
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(mce, "Error Processing Alert");
                    }
                }
                catch (Exception ex)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the temperature alert.", "QueryDevices", ex, false), "Error Processing Alert");
                    }
                }
            }

            ///reallocated sector count
            int mReallocatedSectorRawValue = smartData.getAttributeRawValue(5);
            // getAttributeRawValue returning -1 is treated as the attribute being absent, and the
            // whole block is then skipped. The raw value, not a normalized value, goes to the
            // monitor.
            if (mReallocatedSectorRawValue != -1)
            {
                try
                {
                    bool severe = false;
                    // The count is passed as an int rather than as text. The same LastStatus,
                    // balloon and history rules as for temperature follow, with the
                    // reallocated-sector members of CombinedStatus.
                    int reallocatedSectorsLogStatus = swMonitorReallocatedSectorCount.Process(newHardDrive.SerialNumber, newHardDrive.ModelNumber, mReallocatedSectorRawValue, frmHDD.mLogLimit, ref severe);
                    if (reallocatedSectorsLogStatus == 1 || reallocatedSectorsLogStatus == 0 || reallocatedSectorsLogStatus == 2 || reallocatedSectorsLogStatus == 3)
                    {
                        bool newOne = false;
                        if (newHardDrive.LastStatus != 3 && newHardDrive.LastStatus != 4)
                        {
                            if (severe)
                            {
                                newHardDrive.LastStatus = 4;
                            }
                            else
                            {
                                newHardDrive.LastStatus = 2;
                            }
                        }
                        if (reallocatedSectorsLogStatus != 2 && reallocatedSectorsLogStatus != 3)
                        {
                            if (reallocatedSectorsLogStatus == 0)
                            {
                                newHardDrive.NewStatusWarning = true;
                                newOne = true;
                            }

                            if (ShowBalloonEvent != null)
                            {
                                ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Reallocated Sector Count Warning." + Environment.NewLine + newHardDrive.ModelNumber);
                            }
                            showToastStatus = true;
                            toastAutoClose = false;
                        }
                        if (severe)
                        {
                            newHardDrive.AddLastProgramStatus(CombinedStatus.Severe_Warning_Reallocated_Sector, newOne);
                        }
                        else
                        {
                            newHardDrive.AddLastProgramStatus(CombinedStatus.Warning_Reallocated_Sector, newOne);
                        }
                    }
                }
                catch (swCustomException mce)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(mce, "Error Processing Alert");
                    }
                }
                catch (Exception ex)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the reallocated sector alert.", "QueryDevices", ex, false), "Error Processing Alert");
                    }
                }
            }

            ///uncorrectable sector count
            int mUncorrectableSectorRawValue = smartData.getAttributeRawValue(198);
            if (mUncorrectableSectorRawValue != -1)
            {
                try
                {
                    bool severe = false;
                    // This block applies the same rules as the reallocated count, using its own
                    // monitor, balloon text and pair of CombinedStatus members.
                    int uncorrectableSectorLogStatus = swMonitorUncorrectableSectorCount.Process(newHardDrive.SerialNumber, newHardDrive.ModelNumber, mUncorrectableSectorRawValue, frmHDD.mLogLimit, ref severe);
                    if (uncorrectableSectorLogStatus == 1 || uncorrectableSectorLogStatus == 0 || uncorrectableSectorLogStatus == 2 || uncorrectableSectorLogStatus == 3)
                    {
                        bool newOne = false;
                        if (newHardDrive.LastStatus != 3 && newHardDrive.LastStatus != 4)
                        {
                            if (severe)
                            {
                                newHardDrive.LastStatus = 4;
                            }
                            else
                            {
                                newHardDrive.LastStatus = 2;
                            }
                        }
                        if (uncorrectableSectorLogStatus != 2 && uncorrectableSectorLogStatus != 3)
                        {
                            if (uncorrectableSectorLogStatus == 0)
                            {
                                newHardDrive.NewStatusWarning = true;
                                newOne = true;
                            }

                            if (ShowBalloonEvent != null)
                            {
                                ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Uncorrectable Sector Count Warning." + Environment.NewLine + newHardDrive.ModelNumber);
                            }
                            showToastStatus = true;
                            toastAutoClose = false;
                        }
                        if (severe)
                        {
                            newHardDrive.AddLastProgramStatus(CombinedStatus.Severe_Warning_Uncorrectable_Sector, newOne);
                        }
                        else
                        {
                            newHardDrive.AddLastProgramStatus(CombinedStatus.Warning_Uncorrectable_Sector, newOne);
                        }
                    }
                }
                catch (swCustomException mce)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(mce, "Error Processing Alert");
                    }
                }
                catch (Exception ex)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the uncorrectable sector alert.", "QueryDevices", ex, false), "Error Processing Alert");
                    }
                }
            }

            ///custom attribute
            try
            {
                // ref arguments must be definitely assigned before the call, so both strings start
                // empty and both flags start false. The monitor may overwrite any of them.
                string mCustomAttributesMessage = "";
                bool unused = false;

                string countText = "";
                bool unused2 = false;

                // The custom monitor receives the whole attribute container and the HardDrive
                // itself, not just one value. It reports back through four refs: a message,
                // countText for the balloon, and the two flags named unused and unused2.
                int customAttributeStatus = swMonitoringCustomAttribute.Process(newHardDrive.SerialNumber, newHardDrive.ModelNumber, smartData, newHardDrive, ref mCustomAttributesMessage, ref countText, ref unused, ref unused2);
                // When unused comes back true, NewStatusWarning is set whatever the return code
                // is, even if that code then falls outside 0 to 3 and no warning is recorded.
                if (unused)
                {
                    newHardDrive.NewStatusWarning = true;
                }

                if (customAttributeStatus == 1 || customAttributeStatus == 0 || customAttributeStatus == 2 || customAttributeStatus == 3)
                {
                    if (newHardDrive.LastStatus != 3 && newHardDrive.LastStatus != 4)
                    {
                        // unused2 plays the role that severe plays in the other checks: it chooses
                        // LastStatus 4 over 2 and the severe custom history entry.
                        if (unused2)
                        {
                            newHardDrive.LastStatus = 4;
                        }
                        else
                        {
                            newHardDrive.LastStatus = 2;
                        }
                    }
                    // Here the history entry is written before the announce check, and it always
                    // passes false for newOne. A custom warning therefore never enters the history
                    // as new, even on code 0.
                    if (unused2)
                    {
                        newHardDrive.AddLastProgramStatus(CombinedStatus.Severe_Warning_Custom, false);
                    }
                    else
                    {
                        newHardDrive.AddLastProgramStatus(CombinedStatus.Warning_Custom, false);
                    }

                    if (customAttributeStatus != 2 && customAttributeStatus != 3)
                    {
                        if (customAttributeStatus == 0)
                        {
                            newHardDrive.NewStatusWarning = true;
                        }

                        if (ShowBalloonEvent != null)
                        {
                            // countText is inserted as the monitor returned it, ahead of the words
                            // Warning(s), with the model number on the next line.
                            ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: " + countText + " Warning(s)." + Environment.NewLine + newHardDrive.ModelNumber);
                        }
                        showToastStatus = true;
                        toastAutoClose = false;
                    }
                }
            }
            catch (swCustomException mce)
            {
                if (ShowExceptionBoxEvent != null)
                {
                    ShowExceptionBoxEvent(mce, "Error Processing Alert");
                }
            }
            catch (Exception ex)
            {
                if (ShowExceptionBoxEvent != null)
                {
                    ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process custom monitoring.", "QueryDevices", ex, false), "Error Processing Alert");
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Methods used for querying the computer or HDD for SMART information, event alerting information and all other monitoring functions.
        /// </summary>
        public static void QueryDevices()
        {
            #region Variables

            // Collects one HardDrive per disk WMI returns. It is passed to QueryDevicesEvent even
            // when the poll stops early through an exception, so subscribers can receive a partial
            // or empty list.
            List<HardDrive> tmpFoundDevices = new List<HardDrive>();
            // Defaults are no toast with auto-close on. Any announced warning in
            // MonitorAttributes, the SMART failure branch or the free-space checks switches them
            // to true and false for the rest of the run.
            bool showToast = false;
            bool autoClose = true;

            #endregion

            try
            {
                #region HardDrive Discovery and Monitoring Loop

                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("Select * From Win32_DiskDrive");                        //Convenient way to discover all connected hard drives.
                foreach (ManagementObject drive in moSearcher.Get())                                                                        //For every hard drive found
                {
                    // The MOF text lists the disk's properties. Each IndexOf test below is a
                    // case-insensitive substring search over that text, and it is paired with a
                    // null test before the indexer is read.
                    string objText = drive.GetText(TextFormat.Mof);                                                                         //Get all properties as a string
                    HardDrive newHardDrive = new HardDrive();                                                                               //Instiantiate new hard drive object

                    #region Retrieve Hard Drive General Info

                    // Model from WMI gives a first value. For a SMART-capable disk it is replaced
                    // later by the SMART model number, or by this same WMI value when the SMART
                    // one is blank.
                    if ((objText.IndexOf("Model", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Model"] != null))       //Retrieve Model Number
                    {
                        newHardDrive.ModelNumber = drive["Model"].ToString();
                    }
                    if ((objText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (drive["DeviceID"] != null))  //Retrieve Device ID
                    {
                        newHardDrive.DeviceID = drive["DeviceID"].ToString();
                    }
                    if ((objText.IndexOf("PNPDeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (drive["PNPDeviceID"] != null))  //Retrieve PNPDevice ID
                    {
                        newHardDrive.PNPDeviceID = drive["PNPDeviceID"].ToString();
                    }

                    #endregion

                    #region Retrieve SMART Data

                    // SMART access and free-space monitoring both need a PNPDeviceID and a
                    // DeviceID. A disk lacking either one gets LastStatus 0 in the else branch and
                    // is still added to the list.
                    if (((objText.IndexOf("PNPDeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (drive["PNPDeviceID"] != null))     //If there is a PNPDeviceID and a DeviceID
                        && ((objText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (drive["DeviceID"] != null)))
                    {
                        #region SMART Permissions

                        newHardDrive.SetSmartEnabledNoException();              //Since this is retreiving multiple hard drive this is a special method because we don't want to alert this the first time we try to retrieve SMART it fails.
                        bool smartCapableTmpStatus = newHardDrive.DetectSmartCapable();    //Get the SMART capable Status of the hard drive. If false the hard drive does not have or can not access SMART via any method
                        SmartDriveNumbers smartDriveNumberInfo = null;

                        #endregion

                        if (smartCapableTmpStatus && newHardDrive.CurrentAccessMode != -1)        //If the hard drive is SMART capable and the hard drive was able to connect to the device object
                        {
                            #region General Hard Drive Info

                            newHardDrive.CheckCapabilities();              //Refresh the SATA and ATA specification properties and capabilities
                            smartDriveNumberInfo = newHardDrive.GetDriveNumbers();     //Get Model Number and Serial Number - If these fail due to permission or whatever we can still use other numbers
                            if (smartDriveNumberInfo == null)
                            {
                                smartDriveNumberInfo = new SmartDriveNumbers();        //if somehow it retreived a null object make it a new SmartDriveNumbers object so we don't have to handle the nulls anywhere else
                            }
                            // Trim is applied first, so a serial made only of spaces also falls
                            // back to the PNPDeviceID.
                            if (smartDriveNumberInfo.mSerialNumber.Trim() == "")             //If the serial number is missing use the PNPDeviceID instead.
                            {
                                smartDriveNumberInfo.mSerialNumber = newHardDrive.PNPDeviceID;
                            }
                            // SerialNumber is the first argument of every swStatusLogging and
                            // monitor call that follows, so the value chosen here is what those
                            // calls receive for this disk.
                            newHardDrive.SerialNumber = smartDriveNumberInfo.mSerialNumber;     //Assign the Serial Number to the new hard drive object

                            if ((smartDriveNumberInfo.mModelNumber.Trim() == "") && (objText.IndexOf("Model", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Model"] != null))  //Assign the Model Number - SMART structures generally offer a more accurate model number, but this is a good backup
                            {
                                smartDriveNumberInfo.mModelNumber = drive["Model"].ToString();
                            }
                            newHardDrive.ModelNumber = smartDriveNumberInfo.mModelNumber;

                            if (smartDriveNumberInfo.mOUI != null)                                       //Help to identify the manufacturer of the hard drive
                            {
                                // BitConverter.ToString turns the OUI bytes into a
                                // hyphen-separated hex string before the manufacturer lookup.
                                // Without an OUI, Manufacturer is left as the new HardDrive had
                                // it.
                                newHardDrive.Manufacturer = swManufacturers.GetManufactuerName(BitConverter.ToString(smartDriveNumberInfo.mOUI.ToBytes()));
                            }

                            #endregion

                            #region General SMART Functions

                            //Get Drive Status.
                            bool tmpStatusResult = newHardDrive.GetSmartStatus();

                            // 1 is written first. MonitorAttributes and the free-space checks can
                            // then raise it to 2 or 4 later in the same run.
                            if (tmpStatusResult)    //If True SMART Status is OK
                            {
                                newHardDrive.LastStatus = 1;
                            }
                            else
                            {
                                // 3 is written before any attribute or free-space check. Because
                                // those checks skip drives already at 3 or 4, a drive whose SMART
                                // status fails keeps 3 for the rest of the run.
                                newHardDrive.LastStatus = 3;

                                try
                                {
                                    // Only codes 0 and 1 from alreadyLogged lead to the alert
                                    // below. Code 0 also sets NewStatusWarning, and code 1 adds "
                                    // *Final Warning*" to the email caption. Any other value skips
                                    // the main-form event, balloon, log entry, sound, toast and
                                    // email for this poll.
                                    int statusAlertStatusFail = swStatusLogging.alreadyLogged(newHardDrive.SerialNumber, "Predicted to Fail", frmHDD.mLogLimit);
                                    if (statusAlertStatusFail == 1 || statusAlertStatusFail == 0)
                                    {
                                        if (ShowMainFormEvent != null)
                                        {
                                            ShowMainFormEvent();    //trigger the main form to show
                                        }
                                        if (ShowBalloonEvent != null)
                                        {
                                            ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Predicted to Fail." + Environment.NewLine + newHardDrive.ModelNumber);
                                        }
                                        // addLog runs on every poll where alreadyLogged returns 0
                                        // or 1, after the main-form and balloon events and before
                                        // the sound.
                                        swStatusLogging.addLog(newHardDrive.SerialNumber, "Predicted to Fail");
                                        if (statusAlertStatusFail == 0)
                                        {
                                            newHardDrive.NewStatusWarning = true;
                                        }
                                        SystemSounds.Hand.Play();      //Fail State Windows and SMARTmonTools use the hand sound something fails event.

                                        showToast = true;
                                        autoClose = false;

                                        String tmpCaption = "";
                                        if (statusAlertStatusFail == 1)
                                        {
                                            tmpCaption = " *Final Warning*";
                                        }
                                        // Email goes out only when swConfig enables it. The serial
                                        // number is included only when CapableDeviceID is true;
                                        // otherwise the message carries the model number alone.
                                        if (swConfig.getEmailAlert())
                                        {
                                            String tmpEmailMessage;
                                            if (newHardDrive.CapableDeviceID)
                                            {
                                                tmpEmailMessage = "Predicted to Fail." + Environment.NewLine + "Hard Drive Model Number: " + newHardDrive.ModelNumber + Environment.NewLine + "Hard Drive Serial Number: " + newHardDrive.SerialNumber;
                                            }
                                            else
                                            {
                                                tmpEmailMessage = "Predicted to Fail." + Environment.NewLine + "Hard Drive Model Number: " + newHardDrive.ModelNumber;
                                            }
                                            // tmpCaption is empty unless alreadyLogged returned 1.
                                            swEmailAlert.send(tmpEmailMessage, swConfig.getToEmailAddress(), tmpCaption);
                                        }
                                    }
                                }
                                catch (swCustomException mce)
                                {
                                    if (ShowExceptionBoxEvent != null)
                                    {
                                        ShowExceptionBoxEvent(mce, "Error Processing Alert");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (ShowExceptionBoxEvent != null)
                                    {
                                        ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process a status alert.", "QueryDevices", ex, false), "Error Processing Alert");
                                    }
                                }
                            }

                            #endregion

                            #region SMART Attribute Monitoring & Current/Worst/Threshold Alerting

                            // GetSmartAttributes may return null. In that case no attribute
                            // monitoring happens for this disk, and the status set from
                            // GetSmartStatus stands.
                            SmartAttributesContainer smartAttributeData = newHardDrive.GetSmartAttributes();
                            if (smartAttributeData != null)
                            {
                                // The ref arguments let MonitorAttributes turn on this run's toast
                                // and turn off auto-close for the final QueryDevicesEvent.
                                MonitorAttributes(newHardDrive, smartAttributeData, ref showToast, ref autoClose);
                            }

                            #endregion
                        }
                        else    //if something changed and the hard drive is no longer SMART capable StatusLogging will show it as Mixed or Unknown
                        {
                            newHardDrive.SerialNumber = newHardDrive.PNPDeviceID;   //we can't retrieve the SMART serial number so we still have to generate the best guess.
                            // 0 is the status given to a disk that WMI found but that could not
                            // give SMART data. The free-space monitoring after this branch still
                            // runs for it, keyed by its PNPDeviceID.
                            newHardDrive.LastStatus = 0;
                        }
                        #endregion
                        #region Free Space Monitoring
                        // Mode 1 checks each volume separately, and mode 0 checks the whole disk
                        // once after all volumes are summed. Any other value skips both checks,
                        // but partitions and volumes are still enumerated and DriveLetterList and
                        // VolumeName are still filled.
                        int mMonitorHDDFreeSpace = swConfig.getMonitorFreeSpaceMode();
                        try
                        {
                            // ASSOCIATORS OF walks from the disk to its Win32_DiskPartition
                            // objects, and the inner query walks from each partition to its
                            // Win32_LogicalDisk volumes. Both queries use frmHDD.mWMITimeout as
                            // their options.
                            ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + drive["DeviceID"].ToString() + "'} WHERE ResultClass=Win32_DiskPartition");
                            partitionSearcher.Options = frmHDD.mWMITimeout;
                            // Accumulates Size minus FreeSpace for every volume that has both
                            // values, which is the used bytes across the disk. For example, a 100
                            // GB volume with 40 GB free and a 200 GB volume with 150 GB free give
                            // 110 GB used.
                            ulong totalUsedBytes = 0;
                            foreach (ManagementObject partition in partitionSearcher.Get())
                            {
                                String tmpPartitionData = partition.GetText(TextFormat.Mof);
                                ManagementObjectSearcher volumeSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE ResultClass=Win32_LogicalDisk");
                                volumeSearcher.Options = frmHDD.mWMITimeout;
                                foreach (ManagementObject logicalDrive in volumeSearcher.Get())
                                {
                                    try
                                    {
                                        string logicalDriveText = logicalDrive.GetText(TextFormat.Mof);
                                        if ((logicalDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["DeviceID"] != null))
                                        {
                                            // DriveLetterList receives every volume's DeviceID.
                                            // VolumeName is set once, from the first volume whose
                                            // VolumeName is not null, in the form name plus
                                            // letter, such as Data (D:).
                                            newHardDrive.DriveLetterList.Add(logicalDrive["DeviceID"].ToString());
                                            if ((newHardDrive.VolumeName.Trim() == "") && (logicalDriveText.IndexOf("VolumeName", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["VolumeName"] != null))
                                            {
                                                newHardDrive.VolumeName = logicalDrive["VolumeName"].ToString() + " (" + logicalDrive["DeviceID"].ToString() + ")";
                                            }
                                        }

                                        if ((logicalDriveText.IndexOf("Size", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["Size"] != null) && (logicalDriveText.IndexOf("FreeSpace", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["FreeSpace"] != null))
                                        {
                                            ulong tmpSize = 0;
                                            // A failed TryParse leaves 0, so an unreadable Size or
                                            // FreeSpace value counts as 0 in the sums.
                                            ulong.TryParse(logicalDrive["Size"].ToString(), out tmpSize);
                                            ulong tmpFree = 0;
                                            ulong.TryParse(logicalDrive["FreeSpace"].ToString(), out tmpFree);
                                            totalUsedBytes += tmpSize - tmpFree;

                                            // The per-volume check also needs the volume's
                                            // DeviceID, which is passed to Process as the volume
                                            // identifier and used in the display text.
                                            if (mMonitorHDDFreeSpace == 1 && (logicalDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["DeviceID"] != null))
                                            {
                                                ulong usedSpace = tmpSize - tmpFree;
                                                // Process receives used and total bytes plus
                                                // ready-made display text. Free space uses
                                                // frmHDD.mLogLimitWeekly instead of the mLogLimit
                                                // that the attribute checks use.
                                                int freeSpaceLogStatus = swMonitorFreeSpace.Process(newHardDrive.SerialNumber, newHardDrive.ModelNumber, logicalDrive["DeviceID"].ToString(),
                                                        "Volume " + logicalDrive["DeviceID"].ToString() + " Free Space: " + swConvertMetric.FileSizeString(tmpFree, 2), usedSpace, tmpSize, frmHDD.mLogLimitWeekly);
                                                // Free space has no severe flag here. It only ever
                                                // writes LastStatus 2 and Warning_Free_Space, using
                                                // the same rules as the attribute checks: 0 and 1
                                                // announce, and only 0 marks the warning as new.
                                                if (freeSpaceLogStatus == 1 || freeSpaceLogStatus == 0 || freeSpaceLogStatus == 2 || freeSpaceLogStatus == 3)
                                                {
                                                    bool newOne = false;
                                                    if (newHardDrive.LastStatus != 3 && newHardDrive.LastStatus != 4)
                                                    {
                                                        newHardDrive.LastStatus = 2;
                                                    }
                                                    if (freeSpaceLogStatus != 2 && freeSpaceLogStatus != 3)
                                                    {
                                                        if (freeSpaceLogStatus == 0)
                                                        {
                                                            newHardDrive.NewStatusWarning = true;
                                                            newOne = true;
                                                        }
                                                        if (ShowBalloonEvent != null)
                                                        {
                                                            ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Free Space Warning." + Environment.NewLine + newHardDrive.ModelNumber);
                                                        }
                                                        showToast = true;
                                                        autoClose = false;
                                                    }
                                                    newHardDrive.AddLastProgramStatus(CombinedStatus.Warning_Free_Space, newOne);
                                                }
                                            }
                                        }
                                    }
                                    catch (ManagementException mex)
                                    {
                                        // A timeout on one volume is reported only while
                                        // frmHDD.mWMITimeoutWarnedOnce is false. The flag is set
                                        // first, so later timeouts in either method stay silent,
                                        // and the loop goes on to the next volume.
                                        if (mex.Message.IndexOf("time", StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            if (!frmHDD.mWMITimeoutWarnedOnce)
                                            {
                                                frmHDD.mWMITimeoutWarnedOnce = true;
                                                if (ShowMessageBoxEvent != null)
                                                {
                                                    ShowMessageBoxEvent("WMI Timed Out", "Some partition and volume information will be unavailable because a query to Windows Management Instrumentation timed out. As a result Free Space Warnings may not be generated.\n\nThe time out may have been caused by the system being busy or it may have been caused by Usage Monitoring.");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Any other ManagementException leaves the volume loop
                                            // and reaches the handler around the whole free-space
                                            // block. That handler shows Drive Not Found, the
                                            // timeout notice or an exception box, and the disk is
                                            // then still added to the list.
                                            throw mex;
                                        }
                                    }
                                }
                            }

                            // In whole-disk mode, totalUsedBytes from all volumes is compared with
                            // the disk's own Size. A Size of 0 or one that cannot be parsed skips
                            // the check. For example, a Size of 1,000,000,000,000 bytes with
                            // 880,000,000,000 used reports 120,000,000,000 bytes free.
                            if (mMonitorHDDFreeSpace == 0 && (drive["Size"] != null) && (objText.IndexOf("Size", StringComparison.OrdinalIgnoreCase) != -1))
                            {
                                ulong tmpSize = 0;
                                ulong.TryParse(drive["Size"].ToString(), out tmpSize);
                                if (tmpSize != 0)
                                {
                                    // An empty string is passed where the per-volume check passes
                                    // a drive letter.
                                    int freeSpaceLogStatus = swMonitorFreeSpace.Process(newHardDrive.SerialNumber, newHardDrive.ModelNumber, "", "Total Free Space: " + swConvertMetric.FileSizeString((tmpSize - totalUsedBytes), 2), totalUsedBytes, tmpSize, frmHDD.mLogLimitWeekly);
                                    if (freeSpaceLogStatus == 1 || freeSpaceLogStatus == 0 || freeSpaceLogStatus == 2 || freeSpaceLogStatus == 3)
                                    {
                                        bool newOne = false;
                                        if (newHardDrive.LastStatus != 3 && newHardDrive.LastStatus != 4)
                                        {
                                            newHardDrive.LastStatus = 2;
                                        }
                                        if (freeSpaceLogStatus != 2 && freeSpaceLogStatus != 3)
                                        {
                                            if (freeSpaceLogStatus == 0)
                                            {
                                                newHardDrive.NewStatusWarning = true;
                                                newOne = true;
                                            }

                                            if (ShowBalloonEvent != null)
                                            {
                                                ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Free Space Warning." + Environment.NewLine + newHardDrive.ModelNumber);
                                            }
                                            showToast = true;
                                            autoClose = false;
                                        }
                                        newHardDrive.AddLastProgramStatus(CombinedStatus.Warning_Free_Space, newOne);
                                    }
                                }
                            }
                        }
                        catch (ManagementException mex)
                        {
                            // The cases are told apart by searching the exception message
                            // case-insensitively, not by an error code.
                            if (mex.Message.IndexOf("Not found", StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                if (ShowMessageBoxEvent != null)
                                {
                                    ShowMessageBoxEvent("Drive Not Found", "The process of refreshing the current SMART Status was interrupted because a Hard Drive became unavailable while it was being accessed.");
                                }
                            }
                            else if (mex.Message.IndexOf("time", StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                if (!frmHDD.mWMITimeoutWarnedOnce)
                                {
                                    frmHDD.mWMITimeoutWarnedOnce = true;
                                    if (ShowMessageBoxEvent != null)
                                    {
                                        ShowMessageBoxEvent("WMI Timed Out", "Some partition and volume information will be unavailable because a query to Windows Management Instrumentation timed out. As a result Free Space Warnings may not be generated.\n\nThe time out may have been caused by the system being busy or it may have been caused by Usage Monitoring.");
                                    }
                                }
                            }
                            else
                            {
                                if (ShowExceptionBoxEvent != null)
                                {
                                    ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the free space alerts.", "pollHardDrivesWorker", mex, false), "Error Processing Alert");
                                }
                            }
                        }
                        catch (swCustomException mce)
                        {
                            if (ShowExceptionBoxEvent != null)
                            {
                                ShowExceptionBoxEvent(mce, "Error Processing Alert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ShowExceptionBoxEvent != null)
                            {
                                ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the free space alerts.", "QueryDevices", ex, false), "Error Processing Alert");
                            }
                        }

                        #endregion
                    }
                    else    //There is no possibility anymore that this will be SATA or SCSI
                    {
                        // Such a disk gets no SerialNumber and no free-space check. It is still
                        // added to the list below with status 0.
                        newHardDrive.LastStatus = 0;
                    }

                    // Each disk is added once its block finishes. An exception that reaches the
                    // outer handler stops the loop, and the disk being processed at that moment is
                    // not added.
                    tmpFoundDevices.Add(newHardDrive);          //Insert the edited hard drive into the list of all found hard drives
                }
                // The flag is reset only after the whole loop finishes, so a successful poll makes
                // the single retry available again for a later failure.
                mRetryOnce = false;

                #endregion
            }
            catch (ManagementException mex)                                                                             //Handle WMI Management Exceptions
            {
                // A Not found message usually means a disk disappeared during the query. The list
                // gathered so far is still sent by QueryDevicesEvent below.
                if (mex.Message.IndexOf("Not found", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    if (ShowMessageBoxEvent != null)
                    {
                        ShowMessageBoxEvent("Drive Not Found", "The process of refreshing the current SMART Status was interrupted because a Hard Drive became unavailable while it was being accessed.");
                    }
                }
                else
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(new swCustomException("Unable to Complete HDD Polling, the process was interupted by an error.", "QueryDevices", mex), "Disk Poll Error");
                    }
                }
            }
            catch (swCustomException mce)
            {
                if (ShowExceptionBoxEvent != null)
                {
                    ShowExceptionBoxEvent(mce, "Disk Poll Error");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Object reference not set") && mRetryOnce == false)         //Sometimes when trying to read SMART from a hard drive this error comes up. This is known to happen when the system is busy, it appears the device object isn't ready yet or connection timed-out.
                {
                    // The flag is set before the recursive call, which limits the chain to one
                    // retry: if the retry hits the same error, its own check sees true and reports
                    // the error. The flag then stays true until a later poll finishes its loop.
                    mRetryOnce = true;
                    // The nested call raises QueryDevicesEvent itself, with its own list and
                    // flags. Returning here keeps this call from raising the event a second time
                    // with its partial list, and this call's finally still runs GC.Collect on the
                    // way out.
                    QueryDevices();
                    return;
                }
                else
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(new swCustomException("Unable to Complete HDD Polling, the process was interupted by an error.", "QueryDevices", ex), "Disk Poll Error");
                    }
                }
            }
            finally
            {
                // A full garbage collection is forced after every poll, whether it succeeded or
                // failed, before the event is raised.
                GC.Collect();
            }

            if (QueryDevicesEvent != null)
            {
                // Raised even after handled errors. It carries whatever disks were collected and
                // the toast flags gathered along the way.
                QueryDevicesEvent(tmpFoundDevices, showToast, autoClose);
            }
        }

        /// <summary>
        /// Queries a interactive hard drive for all information (only general ATA and SATA SMART Data)
        /// </summary>
        /// <param name="pDevice">The hard drive that the program will query</param>
        public static void QueryDevice(HardDrive pDevice)
        {
            // The container collects everything the detail view shows. Its mDevice is set back to
            // null at the end if WMI returns no matching disk.
            HardDriveQueryContainer newContainer = new HardDriveQueryContainer();
            newContainer.mDevice = pDevice;

            bool showToast = false;
            bool autoClose = true;

            // Locking the HardDrive instance serializes QueryDevice calls on the same drive
            // object, while calls for different drives proceed independently. QueryDeviceEvent is
            // raised only after the lock is released.
            lock (pDevice)
            {
                // ClearLast is called before any status for this query is recorded, so what
                // follows starts from the state ClearLast leaves.
                pDevice.ClearLast();
            
                #region Variables

                // Becomes true on the first matching WMI object. If it stays false, mDevice is
                // cleared and the handlers receive a container with no device.
                bool tmpFoundDevice = false;

                #endregion

                try
                {
                    #region HardDrive Discovery and Monitoring Loop

                    // WQL string literals treat a backslash as an escape character, so every
                    // backslash in the DeviceID is doubled. For example, \\.\PHYSICALDRIVE0
                    // becomes \\\\.\\PHYSICALDRIVE0 before it goes into the WHERE clause.
                    string escapedDeviceID = pDevice.DeviceID.Replace(@"\", @"\\");     //prep for question in next line
                    ManagementObjectSearcher moSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE DeviceID='" + escapedDeviceID + "'");
                    foreach (ManagementObject drive in moSearcher.Get())
                    {
                        tmpFoundDevice = true;
                        string objText = drive.GetText(TextFormat.Mof);

                        if ((objText.IndexOf("Status", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Status"] != null))       //Status according to Windows
                        {
                            // mGeneralInfoText starts with this Windows Status entry, with no
                            // leading newline. Every later entry adds Environment.NewLine before
                            // its text.
                            newContainer.mGeneralInfoText += "Windows Status: " + drive["Status"].ToString();
                            newContainer.mWindowsStatus = drive["Status"].ToString();
                        }

                        ulong winDriveTotalBytes = 0;
                        if ((objText.IndexOf("Size", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Size"] != null))           //Drive size according to Windows
                        {
                            ulong tmpSize = 0;
                            ulong.TryParse(drive["Size"].ToString(), out tmpSize);

                            if (tmpSize != 0)
                            {
                                winDriveTotalBytes = tmpSize;

                                // Windows Size divides by 1024 cubed and Manufacturer Size by 1000
                                // cubed, both shown with two decimals. For example,
                                // 500,107,862,016 bytes shows as 465.76GB and 500.11GB.
                                newContainer.mGeneralInfoText += Environment.NewLine + "Windows Size: " + (tmpSize / (1024.0 * 1024.0 * 1024.0)).ToString("f2") + "GB";
                                newContainer.mGeneralInfoText += Environment.NewLine + "Manufacturer Size: " + (tmpSize / (1000.0 * 1000.0 * 1000.0)).ToString("f2") + "GB";

                                newContainer.mWindowsSize = tmpSize / (1024.0 * 1024.0 * 1024.0);
                                newContainer.mManufacturerSize = tmpSize / (1000.0 * 1000.0 * 1000.0);
                            }
                            else
                            {
                                // A Size that is present but 0 or unparsable shows NA.
                                // winDriveTotalBytes then stays 0, so the free-space chart points
                                // computed later clamp to 0.
                                newContainer.mGeneralInfoText += Environment.NewLine + "Windows Size: NA";
                                newContainer.mGeneralInfoText += Environment.NewLine + "Manufacturer Size: NA";
                            }
                        }

                        if ((objText.IndexOf("Partitions", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Partitions"] != null))
                        {
                            // The partition count is appended exactly as WMI returns it.
                            newContainer.mGeneralInfoText += Environment.NewLine + "Partitions: " + drive["Partitions"];
                        }

                        #region PhyLog

                        // The physical log is read only when the drive reports CapablePhyLog.
                        // Otherwise mPhyLog keeps the container's default.
                        if (pDevice.CapablePhyLog)
                        {
                            newContainer.mPhyLog = pDevice.GetPhyLog();
                        }

                        #endregion

                        #region SMART

                        // Only a result of 1 leads to the SMART reads. Any other value sets
                        // LastStatus 0 and leaves the SMART fields of the container as they
                        // started.
                        int statusCapable = pDevice.GetSmartCapable();                //Retrieve Hard Drives SMART Capable Setting

                        if (statusCapable == 1)         //If the hard drive is capable of SMART
                        {
                            #region GeneralSMARTinfo

                            #region Device ID
                            // Identity, attributes, thresholds and the error log are fetched in
                            // turn and stored unprocessed for the view. mDeviceIdentity is used
                            // again later for the manufacturer, serial and firmware text.
                            newContainer.mDeviceIdentity = pDevice.GetDeviceIdentity();
                            #endregion

                            #region Log Attributes
                            newContainer.mSmartAttributes = pDevice.GetSmartAttributes();
                            #endregion

                            #region Log Thresholds
                            newContainer.mSmartThreshold = pDevice.GetSmartThreshold();
                            #endregion

                            #region Log Error Log
                            newContainer.mSmartErrorLog = pDevice.GetSmartErrorLog();
                            #endregion

                            #region Drive Status
                            // This follows the same status logic as QueryDevices, but it also
                            // fills mSmartStatus with 1 or 3 and a status text line for the view.
                            bool tmpStatusResult = pDevice.GetSmartStatus();

                            if (tmpStatusResult)    //If True SMART Status is OK
                            {
                                pDevice.LastStatus = 1;
                                newContainer.mSmartStatusText = "S.M.A.R.T Status: OK" + Environment.NewLine;
                                newContainer.mSmartStatus = 1;
                            }
                            else
                            {
                                pDevice.LastStatus = 3;
                                newContainer.mSmartStatus = 3;
                                newContainer.mSmartStatusText = "S.M.A.R.T Status: Not OK" + Environment.NewLine;

                                try
                                {
                                    // The codes are handled as in QueryDevices: 0 or 1 lead to the
                                    // alert, 0 also marks the warning as new, and 1 adds the
                                    // final-warning caption to the email.
                                    int statusAlertStatusFail = swStatusLogging.alreadyLogged(pDevice.SerialNumber, "Predicted to Fail", frmHDD.mLogLimit);
                                    if (statusAlertStatusFail == 1 || statusAlertStatusFail == 0)
                                    {
                                        if (ShowMainFormEvent != null)
                                        {
                                            ShowMainFormEvent();    //trigger the main form to show
                                        }
                                        swStatusLogging.addLog(pDevice.SerialNumber, "Predicted to Fail");
                                        if (statusAlertStatusFail == 0)
                                        {
                                            pDevice.NewStatusWarning = true;
                                        }
                                        SystemSounds.Hand.Play();      //Fail State Windows and SMARTmonTools use the hand sound something fails event.
                                        // Here the balloon comes after the log entry and the
                                        // sound, whereas QueryDevices shows it before logging.
                                        // Handlers receive the same text either way.
                                        if (ShowBalloonEvent != null)
                                        {
                                            ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Predicted to Fail." + Environment.NewLine + pDevice.ModelNumber);
                                        }

                                        showToast = true;
                                        autoClose = false;
                                        String tmpCaption = "";
                                        if (statusAlertStatusFail == 1)
                                        {
                                            tmpCaption = " *Final Warning*";
                                        }
                                        if (swConfig.getEmailAlert())
                                        {
                                            String tmpEmailMessage;
                                            if (pDevice.CapableDeviceID)
                                            {
                                                tmpEmailMessage = "Predicted to Fail." + Environment.NewLine + "Hard Drive Model Number: " + pDevice.ModelNumber + Environment.NewLine + "Hard Drive Serial Number: " + pDevice.SerialNumber;
                                            }
                                            else
                                            {
                                                tmpEmailMessage = "Predicted to Fail." + Environment.NewLine + "Hard Drive Model Number: " + pDevice.ModelNumber;
                                            }
                                            swEmailAlert.send(tmpEmailMessage, swConfig.getToEmailAddress(), tmpCaption);
                                        }
                                    }
                                }
                                catch (swCustomException mce)
                                {
                                    if (ShowExceptionBoxEvent != null)
                                    {
                                        ShowExceptionBoxEvent(mce, "Error Processing Alert");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (ShowExceptionBoxEvent != null)
                                    {
                                        ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process a status alert.", "QueryDevice", ex, false), "Error Processing Alert");
                                    }
                                }
                            }
                            #endregion

                            #region Attribute Monitoring & Current/Worst/Threshold Alerting

                            // GetSmartAttributes is called again here for monitoring, separately
                            // from the result stored in mSmartAttributes. A null result skips
                            // MonitorAttributes.
                            SmartAttributesContainer smartAttributeData = pDevice.GetSmartAttributes();
                            if (smartAttributeData != null)
                            {
                                MonitorAttributes(pDevice, smartAttributeData, ref showToast, ref autoClose);
                            }

                            #endregion

                            #endregion
                        }
                        else
                        {
                            // A drive that is not SMART-capable still gets its partition, volume,
                            // maintenance and identity information filled in below.
                            pDevice.LastStatus = 0;
                        }

                        #endregion

                        #region Partition and Volume

                        // Accumulates Size minus FreeSpace for each volume, which is the used
                        // bytes. The whole-disk check passes it to Process as the used amount.
                        ulong totalFreeBytes = 0;
                        int monitorHDDfreeSpace = swConfig.getMonitorFreeSpaceMode();
                        
                        ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + pDevice.DeviceID + "'} WHERE ResultClass=Win32_DiskPartition");
                        partitionSearcher.Options = frmHDD.mWMITimeout;
                        // These are comma-separated display lists. Each Done flag records whether
                        // a first item exists, so later items get a ", " prefix. For example,
                        // partitions of 100 GB and 365.76 GB become "100.00GB, 365.76GB".
                        String tmpDrivePartitionSizes = "", tmpDriveVolumeNames = "", tmpDriveVolumeSizes = "", tmpDriveVolumeFreeSpace = "", tmpDriveVolumeLetters = "";
                        bool drivePartitionSizeDone = false, driveVolumeNameDone = false, driveVolumeLetterDone = false;
                        // Counts partitions as they are seen. A partition with no Name is labelled
                        // by this count.
                        int tmpPartitionCount = 0;
                        try
                        {

                            ulong totalPartitionSizes = 0;
                            ulong totalVolumeSizes = 0;

                            foreach (ManagementObject partition in partitionSearcher.Get())
                            {
                                String tmpPartitionData = partition.GetText(TextFormat.Mof);

                                List<PieGraphPair> tmpVolumesOnPartition = new List<PieGraphPair>();
                                double tmpPartitionSize = 0;
                                double tmpVolumeSizes = 0;
                                tmpPartitionCount++;

                                String tmpPartitionName = "";
                                if ((tmpPartitionData.IndexOf("Name", StringComparison.OrdinalIgnoreCase) != -1) && (partition["Name"] != null))      //for stripe mode this gets complex, but this is formed like "Disk #0, Partition #1"
                                {
                                    tmpPartitionName = partition["Name"].ToString();
                                    // Keeps the text from the last # onward, so "Disk #0,
                                    // Partition #1" becomes "#1". A name without any # is kept
                                    // whole.
                                    int tmpPartitionIndex = tmpPartitionName.LastIndexOf("#");
                                    if (tmpPartitionIndex != -1)
                                    {
                                        tmpPartitionName = tmpPartitionName.Substring(tmpPartitionIndex);
                                    }
                                }
                                else
                                {
                                    tmpPartitionName = tmpPartitionCount.ToString();
                                }

                                // The size is summed in bytes for the unpartitioned-space point
                                // and converted to GB for the labels and the partition chart. A
                                // size of 0 is shown as 0.00GB.
                                if ((tmpPartitionData.IndexOf("Size", StringComparison.OrdinalIgnoreCase) != -1) && (partition["Size"] != null))
                                {
                                    ulong tmpSize = 0;
                                    ulong.TryParse(partition["Size"].ToString(), out tmpSize);
                                    totalPartitionSizes += tmpSize;
                                    double tmpSizeGB = 0;
                                    if (tmpSize != 0)
                                    {
                                        tmpSizeGB = (tmpSize / (1024.0 * 1024.0 * 1024.0));
                                    }
                                    if (drivePartitionSizeDone)
                                    {
                                        tmpDrivePartitionSizes += ", " + tmpSizeGB.ToString("f2") + "GB";
                                    }
                                    else
                                    {
                                        tmpDrivePartitionSizes += tmpSizeGB.ToString("f2") + "GB";
                                        drivePartitionSizeDone = true;
                                    }
                                    tmpPartitionSize = tmpSizeGB;
                                    newContainer.mlstPartitionPoints.Add(new PieGraphPair(tmpPartitionName, (float)tmpSizeGB));
                                }

                                // Volume errors are handled for each partition separately, so a
                                // timeout on one partition's volumes leaves the other partitions
                                // and the rest of the report intact.
                                try
                                {
                                    //Query Volume Information
                                    ManagementObjectSearcher logicalSearcher = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE ResultClass=Win32_LogicalDisk");
                                    logicalSearcher.Options = frmHDD.mWMITimeout;
                                    foreach (ManagementObject logicalDrive in logicalSearcher.Get())
                                    {
                                        string logicalDriveText = logicalDrive.GetText(TextFormat.Mof);

                                        // Volumes that lack either Size or FreeSpace are left out
                                        // of every list, chart and sum.
                                        if ((logicalDriveText.IndexOf("Size", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["Size"] != null) && (logicalDriveText.IndexOf("FreeSpace", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["FreeSpace"] != null))
                                        {
                                            ulong tmpSize = 0;
                                            ulong.TryParse(logicalDrive["Size"].ToString(), out tmpSize);
                                            totalVolumeSizes += tmpSize;
                                            ulong tmpFree = 0;
                                            ulong.TryParse(logicalDrive["FreeSpace"].ToString(), out tmpFree);
                                            // The GB variables start at the byte values and are
                                            // divided only when they are non-zero. A value of zero
                                            // is therefore 0 either way.
                                            double tmpSizeGB = tmpSize;
                                            double tmpFreeGB = tmpFree;
                                            totalFreeBytes += tmpSize - tmpFree;
                                            if (tmpSize != 0)
                                            {
                                                tmpSizeGB = (tmpSize / (1024.0 * 1024.0 * 1024.0));
                                            }
                                            if (tmpFree != 0)
                                            {
                                                tmpFreeGB = (tmpFree / (1024.0 * 1024.0 * 1024.0));
                                            }

                                            // Names, sizes and free space advance together only
                                            // for volumes that have a VolumeName, while letters
                                            // advance on their own. The lists can therefore differ
                                            // in length.
                                            if ((logicalDriveText.IndexOf("VolumeName", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["VolumeName"] != null))
                                            {
                                                if (driveVolumeNameDone)
                                                {
                                                    tmpDriveVolumeNames += ", " + logicalDrive["VolumeName"];
                                                    tmpDriveVolumeSizes += ", " + tmpSizeGB.ToString("f2") + "GB";
                                                    tmpDriveVolumeFreeSpace += ", " + tmpFreeGB.ToString("f2") + "GB";
                                                }
                                                else
                                                {
                                                    tmpDriveVolumeNames += logicalDrive["VolumeName"];
                                                    tmpDriveVolumeSizes += tmpSizeGB.ToString("f2") + "GB";
                                                    tmpDriveVolumeFreeSpace += tmpFreeGB.ToString("f2") + "GB";
                                                    driveVolumeNameDone = true;
                                                }
                                            }

                                            if ((logicalDriveText.IndexOf("DeviceID", StringComparison.OrdinalIgnoreCase) != -1) && (logicalDrive["DeviceID"] != null))
                                            {
                                                if (driveVolumeLetterDone)
                                                {
                                                    tmpDriveVolumeLetters += ", " + logicalDrive["DeviceID"];
                                                }
                                                else
                                                {
                                                    tmpDriveVolumeLetters += logicalDrive["DeviceID"];
                                                    driveVolumeLetterDone = true;
                                                }
                                                // These chart and free-space entries need a
                                                // DeviceID. A volume without one still counts in the
                                                // byte sums but appears in no chart.
                                                newContainer.mlstVolumePoints.Add(new PieGraphPair(logicalDrive["DeviceID"].ToString(), (float)tmpSizeGB));
                                                // VolumeName is read here without the null test used
                                                // above, so a volume with no name shows an empty name.
                                                newContainer.mlstFreeSpaceVolumes.Add(new VolumeFreeSpace(logicalDrive["VolumeName"] + " - " + logicalDrive["DeviceID"].ToString(), (float)(tmpSizeGB - tmpFreeGB), (float)tmpFreeGB));
                                                tmpVolumesOnPartition.Add(new PieGraphPair(logicalDrive["DeviceID"].ToString(), (float)tmpSizeGB));
                                                tmpVolumeSizes += tmpSizeGB;

                                                // Per-volume mode works as in QueryDevices. In
                                                // addition, each warning appends the volume's free
                                                // bytes to mFreeSpace and "Free Space" to
                                                // mProgramWarningText, and newOne is decided inline:
                                                // true for code 0, false otherwise.
                                                if (monitorHDDfreeSpace == 1)
                                                {
                                                    int freeSpaceLogStatus = swMonitorFreeSpace.Process(pDevice.SerialNumber, pDevice.ModelNumber, logicalDrive["DeviceID"].ToString(),
                                                        "Volume " + logicalDrive["DeviceID"].ToString() + " Free Space: " + swConvertMetric.FileSizeString(tmpFree, 2), tmpSize - tmpFree, tmpSize, frmHDD.mLogLimitWeekly);
                                                    if (freeSpaceLogStatus == 1 || freeSpaceLogStatus == 0 || freeSpaceLogStatus == 2 || freeSpaceLogStatus == 3)
                                                    {
                                                        if (pDevice.LastStatus != 3 && pDevice.LastStatus != 4)
                                                        {
                                                            pDevice.LastStatus = 2;
                                                        }
                                                        if (freeSpaceLogStatus == 0)
                                                        {
                                                            pDevice.NewStatusWarning = true;
                                                            pDevice.AddLastProgramStatus(CombinedStatus.Warning_Free_Space, true);
                                                        }
                                                        else
                                                        {
                                                            pDevice.AddLastProgramStatus(CombinedStatus.Warning_Free_Space, false);
                                                        }
                                                        newContainer.mFreeSpace.Add(tmpFree);
                                                        // Builds a comma-separated list of warning names.
                                                        // "Free Space" is added once per warned volume, so
                                                        // two volumes give "Free Space, Free Space".
                                                        if (newContainer.mProgramWarningText == "")
                                                        {
                                                            newContainer.mProgramWarningText += "Free Space";
                                                        }
                                                        else
                                                        {
                                                            newContainer.mProgramWarningText += ", Free Space";
                                                        }

                                                        // Only codes 0 and 1 show a balloon. This path never
                                                        // sets showToast or autoClose, so free-space
                                                        // warnings alone leave the toast request off.
                                                        if (freeSpaceLogStatus != 2 && freeSpaceLogStatus != 3)
                                                        {
                                                            if (ShowBalloonEvent != null)
                                                            {
                                                                ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Free Space Warning." + Environment.NewLine + pDevice.ModelNumber);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (ManagementException mex)
                                {
                                    // A timeout is reported under the shared once-only flag. Any
                                    // other error goes to an exception box labelled queryHDD, and
                                    // the loop continues with the next partition.
                                    if (mex.Message.IndexOf("time", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        if (!frmHDD.mWMITimeoutWarnedOnce)
                                        {
                                            frmHDD.mWMITimeoutWarnedOnce = true;
                                            if (ShowMessageBoxEvent != null)
                                            {
                                                ShowMessageBoxEvent("WMI Timed Out", "Some partition and volume information will be unavailable because a query to Windows Management Instrumentation timed out. As a result Free Space Warnings may not be generated.\n\nThe time out may have been caused by the system being busy or it may have been caused by Usage Monitoring.");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (ShowExceptionBoxEvent != null)
                                        {
                                            ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the volume information.", "queryHDD", mex, false), "Error Processing Alert");
                                        }
                                    }
                                }
                                // The partition size minus the sizes of its volumes, in GB,
                                // becomes a "Free or U/R Space" slice. For example, a 100 GB
                                // partition holding a 95 GB volume gets a 5 GB slice, and a
                                // negative difference adds no slice.
                                double tmpUsedSize = tmpPartitionSize - tmpVolumeSizes;
                                // A partition with no listed volume gets a zero-sized "Used Space"
                                // entry at the front of its list.
                                if (tmpVolumesOnPartition.Count == 0)
                                {
                                    tmpVolumesOnPartition.Insert(0, new PieGraphPair("Used Space", 0));
                                }
                                if (tmpUsedSize >= 0)
                                {
                                    tmpVolumesOnPartition.Add(new PieGraphPair("Free or U/R Space", (float)tmpUsedSize));
                                }
                                newContainer.mlstVolumesOnPartition.Add(new VolumesOnPartition(tmpPartitionName, tmpVolumesOnPartition));
                            }

                            // Disk bytes not covered by any volume become the last volume chart
                            // point, in GB. For example, a 1,000,000,000,000-byte disk with
                            // volumes totalling 900,000,000,000 bytes gives about 93.13. A
                            // negative remainder clamps to 0.
                            double tmpUsedVolumeSize = (double)winDriveTotalBytes - (double)totalVolumeSizes;
                            if (tmpUsedVolumeSize < 0)
                            {
                                tmpUsedVolumeSize = 0;
                            }
                            if (tmpUsedVolumeSize != 0)
                            {
                                tmpUsedVolumeSize /= 1024.0 * 1024.0 * 1024.0;
                            }
                            newContainer.mlstVolumePoints.Add(new PieGraphPair("Free or U/R Space", (float) tmpUsedVolumeSize));

                            // Disk bytes not covered by any partition become the "Free Space"
                            // point on the partition chart. If winDriveTotalBytes is 0 because
                            // Size was missing, this point and the volume point above are both 0.
                            double tmpFreePartitionSize = (double)winDriveTotalBytes - (double)totalPartitionSizes;
                            if (tmpFreePartitionSize < 0)
                            {
                                tmpFreePartitionSize = 0;
                            }
                            if (tmpFreePartitionSize != 0)
                            {
                                tmpFreePartitionSize /= 1024.0 * 1024.0 * 1024.0;
                            }
                            newContainer.mlstPartitionPoints.Add(new PieGraphPair("Free Space", (float)tmpFreePartitionSize));
                        }
                        catch (ManagementException mex)
                        {
                            // Any ManagementException other than a timeout is rethrown and ends
                            // the query in the outer handler. The summary lines, maintenance date
                            // and identity text that follow are then not added, though the event
                            // still fires.
                            if (mex.Message.IndexOf("time", StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                if (!frmHDD.mWMITimeoutWarnedOnce)
                                {
                                    frmHDD.mWMITimeoutWarnedOnce = true;
                                    if (ShowMessageBoxEvent != null)
                                    {
                                        ShowMessageBoxEvent("WMI Timed Out", "Some partition and volume information will be unavailable because a query to Windows Management Instrumentation timed out. As a result Free Space Warnings may not be generated.\n\nThe time out may have been caused by the system being busy or it may have been caused by Usage Monitoring.");
                                    }
                                }
                            }
                            else
                            {
                                throw mex;
                            }
                        }

                        try
                        {
                            // In whole-disk mode, the summed used bytes are compared with the
                            // disk's Size. A Size of 0 or one that cannot be parsed skips the
                            // check.
                            if ((monitorHDDfreeSpace == 0) && (drive["Size"] != null) && (objText.IndexOf("Size", StringComparison.OrdinalIgnoreCase) != -1))
                            {
                                ulong tmpSize = 0;
                                ulong.TryParse(drive["Size"].ToString(), out tmpSize);
                                if (tmpSize != 0)
                                {
                                    int freeSpaceLogStatus = swMonitorFreeSpace.Process(pDevice.SerialNumber, pDevice.ModelNumber, "", "Total Free Space: " + swConvertMetric.FileSizeString((tmpSize - totalFreeBytes), 2), totalFreeBytes, tmpSize, frmHDD.mLogLimitWeekly);
                                    if (freeSpaceLogStatus == 1 || freeSpaceLogStatus == 0 || freeSpaceLogStatus == 2 || freeSpaceLogStatus == 3)
                                    {
                                        if (pDevice.LastStatus != 3 && pDevice.LastStatus != 4)
                                        {
                                            pDevice.LastStatus = 2;
                                        }
                                        if (freeSpaceLogStatus == 0)
                                        {
                                            pDevice.NewStatusWarning = true;
                                            pDevice.AddLastProgramStatus(CombinedStatus.Warning_Free_Space, true);
                                        }
                                        else
                                        {
                                            pDevice.AddLastProgramStatus(CombinedStatus.Warning_Free_Space, false);
                                        }
                                        // Disk Size minus the summed used bytes. For example,
                                        // 1,000 GB minus 880 GB used stores 120 GB worth of bytes
                                        // in mFreeSpace.
                                        ulong usedSpace = tmpSize - totalFreeBytes;
                                        newContainer.mFreeSpace.Add(usedSpace);
                                        if (newContainer.mProgramWarningText == "")
                                        {
                                            newContainer.mProgramWarningText += "Free Space";
                                        }
                                        else
                                        {
                                            newContainer.mProgramWarningText += ", Free Space";
                                        }

                                        if (freeSpaceLogStatus != 2 && freeSpaceLogStatus != 3)
                                        {
                                            if (ShowBalloonEvent != null)
                                            {
                                                ShowBalloonEvent("Hard Drive Status Changed.", "Status Now: Free Space Warning." + Environment.NewLine + pDevice.ModelNumber);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        catch (swCustomException mex)
                        {
                            if (ShowExceptionBoxEvent != null)
                            {
                                ShowExceptionBoxEvent(mex, "Error Processing Alert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ShowExceptionBoxEvent != null)
                            {
                                ShowExceptionBoxEvent(new swCustomException("An error was encountered while trying to process the free space alerts.", "QueryDevice", ex, false), "Error Processing Alert");
                            }
                        }

                        // The lists are appended even when empty, so a disk with no partitions
                        // still shows the labels with nothing after them. Colons are removed from
                        // the letters, so "C:, D:" shows as "C, D".
                        newContainer.mGeneralInfoText += Environment.NewLine + "Partition Sizes: " + tmpDrivePartitionSizes;
                        newContainer.mGeneralInfoText += Environment.NewLine + "Volume Letters: " + tmpDriveVolumeLetters.Replace(":", "");
                        newContainer.mGeneralInfoText += Environment.NewLine + "Volume Names: " + tmpDriveVolumeNames;
                        newContainer.mGeneralInfoText += Environment.NewLine + "Volume Sizes: " + tmpDriveVolumeSizes;
                        newContainer.mGeneralInfoText += Environment.NewLine + "Volume Free Space: " + tmpDriveVolumeFreeSpace;
                        #endregion

                        #region Maintenance Log
                        try
                        {
                            // The task log is looked up by DriveLetter. The value in column 4 of
                            // each row is read as a number, and the largest one found becomes
                            // mMaintenanceLastPerformed.
                            System.Data.DataTable maintenanceLog = swStatusLogging.getLoggedTask(pDevice.DriveLetter);
                            if ((maintenanceLog != null) && (maintenanceLog.Rows.Count != 0))
                            {
                                long tmpCompletedDateEpochMax = -1;
                                // Every row is scanned. Blank values and values that do not parse
                                // as Int64 are skipped, and the largest remaining value is kept.
                                // For example, 1000, blank and 2500 give 2500, and no usable value
                                // leaves -1.
                                for (int i = 0; i < maintenanceLog.Rows.Count; i++)
                                {
                                    if (!maintenanceLog.Rows[i][4].ToString().Trim().Equals(""))
                                    {
                                        long tmpCompletedDateEpoch = -1;
                                        if (Int64.TryParse(maintenanceLog.Rows[i][4].ToString(), out tmpCompletedDateEpoch) && tmpCompletedDateEpoch > tmpCompletedDateEpochMax)
                                        {
                                            tmpCompletedDateEpochMax = tmpCompletedDateEpoch;
                                        }
                                    }
                                }
                                if (tmpCompletedDateEpochMax != -1)
                                {
                                    newContainer.mMaintenanceLastPerformed = tmpCompletedDateEpochMax;
                                }
                                else
                                {
                                    newContainer.mMaintenanceLastPerformed = -1;
                                }
                            }
                            else
                            {
                                newContainer.mMaintenanceLastPerformed = -1;
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure while reading the log also yields -1, so the view has a
                            // single value meaning no maintenance date.
                            newContainer.mMaintenanceLastPerformed = -1;
                        }
                        #endregion

                        #region HDD Information - Includes ATA and SCSI

                        // The SMART version is requested for every found disk, whatever its SMART
                        // capability. A null result shows dashes instead.
                        SmartVersion tmpSmartVersion = pDevice.GetSmartVersion();

                        if (newContainer.mDeviceIdentity != null)
                        {
                            // The manufacturer comes from the identity's mIEEOUI bytes. Serial and
                            // firmware are ASCII-decoded byte arrays, trimmed of spaces and
                            // stripped of NUL characters, and written to both the general and the
                            // HDD text.
                            newContainer.mGeneralInfoText += Environment.NewLine + "Manufacturer: " + swManufacturers.GetManufactuerName(BitConverter.ToString(newContainer.mDeviceIdentity.mIEEOUI.ToBytes()));
                            newContainer.mHDDInfoText += "Manufacturer: " + swManufacturers.GetManufactuerName(BitConverter.ToString(newContainer.mDeviceIdentity.mIEEOUI.ToBytes()));
                            if ((objText.IndexOf("Model", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Model"] != null))
                            {
                                newContainer.mGeneralInfoText += Environment.NewLine + "Model: " + drive["Model"].ToString();
                                newContainer.mHDDInfoText += Environment.NewLine + "Model: " + drive["Model"].ToString();
                            }
                            else
                            {
                                newContainer.mHDDInfoText += Environment.NewLine + "Model: -";
                            }
                            newContainer.mGeneralInfoText += Environment.NewLine + "Serial Number: " + Encoding.ASCII.GetString(newContainer.mDeviceIdentity.mSerialNumber).Trim().Replace("\0", "");
                            newContainer.mGeneralInfoText += Environment.NewLine + "Firmware Revision: " + Encoding.ASCII.GetString(newContainer.mDeviceIdentity.mFirmwareRevision).Trim().Replace("\0", "");
                            newContainer.mHDDInfoText += Environment.NewLine + "Serial Number: " + Encoding.ASCII.GetString(newContainer.mDeviceIdentity.mSerialNumber).Trim().Replace("\0", "");
                            newContainer.mHDDInfoText += Environment.NewLine + "Firmware Revision: " + Encoding.ASCII.GetString(newContainer.mDeviceIdentity.mFirmwareRevision).Trim().Replace("\0", "");
                            // The model number from the identity block is added as Alternate Model
                            // Number only when CurrentAccessMode is 1 or 8.
                            if (pDevice.CurrentAccessMode == 1 || pDevice.CurrentAccessMode == 8)
                            {
                                newContainer.mGeneralInfoText += Environment.NewLine + "Alternate Model Number: " + Encoding.ASCII.GetString(newContainer.mDeviceIdentity.mModelNumber).Trim().Replace("\0", "");
                                newContainer.mHDDInfoText += Environment.NewLine + "Alternate Model Number: " + Encoding.ASCII.GetString(newContainer.mDeviceIdentity.mModelNumber).Trim().Replace("\0", "");
                            }
                            
                        }
                        else
                        {
                            // Without an identity block, the manufacturer and serial show a dash,
                            // and the model and firmware fall back to the WMI properties. The
                            // general text simply omits a missing model or firmware.
                            newContainer.mGeneralInfoText += Environment.NewLine + "Manufacturer: -";
                            newContainer.mHDDInfoText += "Manufacturer: -";
                            if ((objText.IndexOf("Model", StringComparison.OrdinalIgnoreCase) != -1) && (drive["Model"] != null))
                            {
                                newContainer.mGeneralInfoText += Environment.NewLine + "Model: " + drive["Model"].ToString();
                                newContainer.mHDDInfoText += Environment.NewLine + "Model: " + drive["Model"].ToString();
                            }
                            else
                            {
                                newContainer.mHDDInfoText += Environment.NewLine + "Model: -";
                            }
                            newContainer.mGeneralInfoText += Environment.NewLine + "Serial Number: -";
                            newContainer.mHDDInfoText += Environment.NewLine + "Serial Number: -";
                            if ((objText.IndexOf("FirmwareRevision", StringComparison.OrdinalIgnoreCase) != -1) && (drive["FirmwareRevision"] != null))
                            {
                                newContainer.mGeneralInfoText += Environment.NewLine + "Firmware Revision: " + drive["FirmwareRevision"];
                                newContainer.mHDDInfoText += Environment.NewLine + "Firmware Revision: " + drive["FirmwareRevision"];
                            }
                        }

                        // The WMI SerialNumber is shown unless CurrentAccessMode is 1. Otherwise,
                        // or when the property is missing, only the HDD text gets a dash.
                        if (pDevice.CurrentAccessMode != 1 && (objText.IndexOf("SerialNumber", StringComparison.OrdinalIgnoreCase) != -1) && (drive["SerialNumber"] != null))
                        {
                            newContainer.mGeneralInfoText += Environment.NewLine + "Volume/Serial Number: " + drive["SerialNumber"].ToString();
                            newContainer.mHDDInfoText += Environment.NewLine + "Volume/Serial Number: " + drive["SerialNumber"].ToString();
                        }
                        else
                        {
                            newContainer.mHDDInfoText += Environment.NewLine + "Volume/Serial Number: -";
                        }
                        if ((objText.IndexOf("InterfaceType", StringComparison.OrdinalIgnoreCase) != -1) && (drive["InterfaceType"] != null))
                        {
                            newContainer.mGeneralInfoText += Environment.NewLine + "Interface Type: " + drive["InterfaceType"].ToString();
                            newContainer.mHDDInfoText += Environment.NewLine + "Interface Type: " + drive["InterfaceType"].ToString();
                        }
                        else
                        {
                            newContainer.mHDDInfoText += Environment.NewLine + "Interface Type: -";
                        }

                        if (tmpSmartVersion != null)
                        {
                            newContainer.mGeneralInfoText += Environment.NewLine + "S.M.A.R.T Version: " + tmpSmartVersion.mVersion.ToString();
                            newContainer.mGeneralInfoText += Environment.NewLine + "S.M.A.R.T Revision: " + tmpSmartVersion.mRevision.ToString();
                            newContainer.mSmartInfoText += "S.M.A.R.T Version: " + tmpSmartVersion.mVersion.ToString();
                            newContainer.mSmartInfoText += Environment.NewLine + "S.M.A.R.T Revision: " + tmpSmartVersion.mRevision.ToString();
                        }
                        else
                        {
                            newContainer.mSmartInfoText += "S.M.A.R.T Version: -";
                            newContainer.mSmartInfoText += Environment.NewLine + "S.M.A.R.T Revision: -";
                        }

                        // The access method is appended whether or not SMART is available, using
                        // CurrentAccessModeToString.
                        newContainer.mGeneralInfoText += Environment.NewLine + "S.M.A.R.T Access Method: " + pDevice.CurrentAccessModeToString();
                        newContainer.mSmartInfoText += Environment.NewLine + "S.M.A.R.T Access Method: " + pDevice.CurrentAccessModeToString();
                        // Error details appear only when WMI reports ErrorCleared as False, and
                        // each of the three fields is added only if present. mErrorText starts
                        // without a newline, so if LastErrorCode is missing the next entry begins
                        // with a newline.
                        if ((objText.IndexOf("ErrorCleared", StringComparison.OrdinalIgnoreCase) != -1) && (drive["ErrorCleared"] != null))
                        {
                            if (drive["ErrorCleared"].ToString().Equals("False", StringComparison.OrdinalIgnoreCase))
                            {
                                if ((objText.IndexOf("LastErrorCode", StringComparison.OrdinalIgnoreCase) != -1) && (drive["LastErrorCode"] != null))
                                {
                                    newContainer.mGeneralInfoText += Environment.NewLine + "Error Code: " + drive["LastErrorCode"].ToString();
                                    newContainer.mErrorText += "Error Code: " + drive["LastErrorCode"].ToString();
                                }
                                if ((objText.IndexOf("ErrorDescription", StringComparison.OrdinalIgnoreCase) != -1) && (drive["ErrorDescription"] != null))
                                {
                                    newContainer.mGeneralInfoText += Environment.NewLine + "Error Description: " + drive["ErrorDescription"].ToString();
                                    newContainer.mErrorText += Environment.NewLine + "Error Description: " + drive["ErrorDescription"].ToString();
                                }
                                if ((objText.IndexOf("ErrorMethodology", StringComparison.OrdinalIgnoreCase) != -1) && (drive["ErrorMethodology"] != null))
                                {
                                    newContainer.mGeneralInfoText += Environment.NewLine + "Error Methodology: " + drive["ErrorMethodology"].ToString();
                                    newContainer.mErrorText += Environment.NewLine + "Error Methodology: " + drive["ErrorMethodology"].ToString();
                                }
                            }
                        }

                        #endregion

                        break;  //There should only be one matching disk drive object, but just in case we aren't borking programming with it and trying to edit multiple objects at the same time, just break the foreach statement if one was found that matches.

                        #endregion
                    }

                    // "None" is written when no free-space warning was added. SMART status and
                    // attribute warnings do not write to this text in this method.
                    if (newContainer.mProgramWarningText == "")
                    {
                        newContainer.mProgramWarningText += "None";
                    }

                    // When no disk matched, the container keeps its defaults with mDevice null,
                    // and the handler receives it that way.
                    if (tmpFoundDevice == false)
                    {
                        newContainer.mDevice = null;
                    }
                }
                catch (ManagementException mex)                             //Handle Windows Management Exceptions
                {
                    // Not found gets a plain message box. Other WMI errors go to an exception box
                    // titled Disk Poll Error, and the container keeps whatever was filled so far.
                    if (mex.Message.IndexOf("Not found", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        if (ShowMessageBoxEvent != null)
                        {
                            ShowMessageBoxEvent("Drive Not Found", "Unable to retrieve Hard Drive details via WMI because the Hard Drive could not be found.");
                        }
                    }
                    else
                    {
                        if (ShowExceptionBoxEvent != null)
                        {
                            ShowExceptionBoxEvent(new swCustomException("Unable to Complete HDD Polling, the process was interupted by an error.", "QueryDevice", mex), "Disk Poll Error");
                        }
                    }
                }
                catch (swCustomException mce)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(mce, "Disk Poll Error");
                    }
                }
                catch (Exception ex)
                {
                    if (ShowExceptionBoxEvent != null)
                    {
                        ShowExceptionBoxEvent(new swCustomException("The Program encountered an error while trying to query the HDD for general information via Windows Management Instrumentation.", "QueryDevice", ex), "Disk Poll Error");
                    }
                }
                finally
                {
                    // The collection runs while the lock on pDevice is still held, before the
                    // event is raised.
                    GC.Collect();
                }
            }
            if (QueryDeviceEvent != null)
            {
                // Raised after the lock is released on every path, including handled errors and a
                // missing disk, with the toast flags this query set.
                QueryDeviceEvent(newContainer, showToast, autoClose);
            }
        }

        #endregion
    }
}
