/*
 * Checks user-defined SMART attribute thresholds for one drive and raises warnings for them.
 * Process walks the configured custom attributes and reads each raw value from the container. For
 * a value at or above its threshold, it decides severity, adds the attribute name to the two ref
 * strings and asks swStatusLogging whether the warning may be reported. It then logs the warning,
 * emails it if alerts are on and records it on the HardDrive. Severity and new-warning flags build
 * up across attributes through the ref parameters. Every readable attribute is also written to the
 * history log.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HDD_Monitor
{
    public class swMonitoringCustomAttribute
    {
        /// <summary>
        /// Attribute numbers fit in a byte, so attribute 5, for example, is logged under id 1005,
        /// apart from ids 0 to 255.
        /// </summary>
        const int CUSTOM_PREFIX = 1000; // can be anything above 255

        /// <summary>
        /// Returns 4 when nothing passed the threshold or an input is null. Otherwise the first 0
        /// or 1 from the status log is kept, while a 2 or 3 lasts only until a later status from 0
        /// to 3 replaces it. pIsSevere is reset on entry, but pNewWarning is only ever set to true
        /// here.
        /// </summary>
        public static int Process(string pSerialNumber, string pModelNumber, SmartAttributesContainer pAttributes, HardDrive pDevice, ref string pCustomWarningsText,
            ref string pCustomReportWarningsText, ref bool pNewWarning, ref bool pIsSevere)
        {
            pIsSevere = false;
            if (pAttributes == null || pDevice == null)
                return 4;
            List<swCustomAttribute> customAttributes = swConfig.getCustomMonitoring();
            int Status = 4;
            if (customAttributes != null)
            {
                for (int i = 0; i < customAttributes.Count; i++)
                {
                    int attributeRawValue = pAttributes.getAttributeRawValue(customAttributes[i].mAttribute);
                    // A value of -1 means no raw value was found for this attribute, so it is
                    // skipped entirely, including the history log.
                    if (attributeRawValue != -1)
                    {
                        if (attributeRawValue >= customAttributes[i].mValue)
                        {
                            //Severe Warning Percentage
                            int lSevereValue = (int)(((float)customAttributes[i].mValue / 100) * swConfig.getSevereWarning());
                            // The severe margin is the configured percentage of the threshold,
                            // with a minimum of 2. A threshold of 10 at 10% gives 1, raised to 2,
                            // so severe starts at 12. A threshold of 200 gives 20, so severe
                            // starts at 220.
                            if (lSevereValue < 2)
                                lSevereValue = 2;

                            String severeText = "";
                            lSevereValue = (int)(customAttributes[i].mValue + lSevereValue);
                            if (attributeRawValue >= lSevereValue)
                            {
                                pIsSevere = true;
                                severeText += "Severe ";
                            }
                            else if (pIsSevere == false)
                                pIsSevere = false;//else keep maybe value was set in previous attribute
                            bool newWarning = false;
                            // A null string stays null. The first name goes in bare, and later
                            // ones follow a comma.
                            if (pCustomWarningsText != null && pCustomWarningsText == "")
                            {
                                pCustomWarningsText += swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Attribute";
                            }
                            else if (pCustomWarningsText != null)
                            {
                                pCustomWarningsText += ", " + swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Attribute";
                            }

                            int lastLoggedStatus = swStatusLogging.alreadyLoggedGenericHigher(pSerialNumber, "Custom " + swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Warning",
                                customAttributes[i].mReportingInterval, CUSTOM_PREFIX + customAttributes[i].mAttribute, attributeRawValue, !customAttributes[i].mKeepReporting);
                            // Statuses 0 to 3 feed the return value. Statuses 0 and 1 allow
                            // reporting, and 0 also marks the warning as new.
                            if (lastLoggedStatus == 1 || lastLoggedStatus == 0 ||
                                lastLoggedStatus == 2 || lastLoggedStatus == 3)
                            {
                                // Once Status holds 0 or 1, later attributes cannot replace it.
                                if (Status != 0 && Status != 1)
                                    Status = lastLoggedStatus;
                            }
                            if (lastLoggedStatus == 1 || lastLoggedStatus == 0)//can send
                            {
                                if (lastLoggedStatus == 0)
                                {
                                    newWarning = true;
                                    pNewWarning = true;
                                }

                                swStatusLogging.addLogGenericHigher(pSerialNumber, "Custom " + swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Warning",
                                    CUSTOM_PREFIX + customAttributes[i].mAttribute, attributeRawValue.ToString(), !customAttributes[i].mKeepReporting);
                                // Uses the same comma joining as above, but only for warnings that
                                // pass the reporting check.
                                if (pCustomReportWarningsText != null && pCustomReportWarningsText == "")
                                {
                                    pCustomReportWarningsText += swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Attribute";
                                }
                                else if (pCustomWarningsText != null)
                                {
                                    pCustomReportWarningsText += ", " + swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Attribute";
                                }
                                string alertExtraInfoText = "";
                                if (swConfig.getEmailAlert())
                                {
                                    string msg;
                                    try
                                    {
                                        msg = "";
                                        // A serial number containing a backslash is left out of
                                        // the email, so the message ends with the model line.
                                        if (pSerialNumber.Contains(@"\"))
                                        {
                                            msg = severeText + swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Attribute Warning (" + attributeRawValue + ")." + Environment.NewLine + "Hard Drive Model Number: " + pModelNumber + 
                                                    Environment.NewLine;
                                        }
                                        else
                                        {
                                            msg = severeText + swSmartDrive.getAttributeName(customAttributes[i].mAttribute, pDevice.Manufacturer, true) + " Attribute Warning (" + attributeRawValue + ")."+ Environment.NewLine +"Hard Drive Model Number: " + pModelNumber +
                                                 Environment.NewLine +"Hard Drive Serial Number: " + pSerialNumber;
                                        }
                                        swEmailAlert.send(msg, swConfig.getToEmailAddress(), alertExtraInfoText);
                                    }
                                    catch (swCustomException exc)
                                    {
                                        // Errors are shown in a modal dialog that blocks until it
                                        // is closed. The loop then continues with the next
                                        // attribute.
                                        frmCustomException lError = new frmCustomException(exc, "Error Processing Custom Attribute Alert");
                                        lError.ShowDialog();
                                    }
                                    catch (Exception exx)
                                    {
                                        frmCustomException lError = new frmCustomException(new swCustomException("An error was encountered while trying to process the custom attribite alert.", "Process Custom Attribute", exx, false), "Error Processing Alert");
                                        lError.ShowDialog();
                                    }
                                }
                                // A new warning gets an extra history entry flagged false, in
                                // addition to the entry flagged true that every readable attribute
                                // gets below.
                                if (lastLoggedStatus == 0)
                                    swStatusLogging.addHistoryLog(pSerialNumber, customAttributes[i].mAttribute, attributeRawValue, false);
                            }

                            // Recorded for every attribute over its threshold, even when reporting
                            // was refused. newWarning is true only for status 0.
                            pDevice.AddLastCustomAttributeWarning(customAttributes[i].mAttribute, newWarning);
                        }

                        //add to alert log
                        swStatusLogging.addHistoryLog(pSerialNumber, customAttributes[i].mAttribute, attributeRawValue, true);
                    }
                }
            }
            return Status;
        }
    }

    public class swCustomAttribute
    {
        /// <summary>
        /// The SMART attribute number, looked up through getAttributeRawValue and getAttributeName.
        /// </summary>
        public byte mAttribute;
        public int mReportingInterval;//in hours
        public bool mKeepReporting;//never reports again the order value is reached
        /// <summary>
        /// The raw-value threshold. Values at or above it raise a warning, and it is also the base
        /// of the severe margin.
        /// </summary>
        public uint mValue;
    }
}
