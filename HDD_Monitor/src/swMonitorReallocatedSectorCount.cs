/*
 * Checks a drive's reallocated sector count against configured limits and raises a warning when
 * the count reaches the maximum. It asks the status log whether this warning was already logged
 * for the drive within the time limit. A result of 0 or 1 adds a new log entry and, if email
 * alerts are on, sends an email; 1 marks it as the final warning. Errors while sending are shown
 * in a modal dialog. The method returns the logging result, or 4 when monitoring is off or the
 * count is below the maximum.
 */
using System;
using System.Windows.Forms;
namespace HDD_Monitor
{
    public static class swMonitorReallocatedSectorCount
    {
        private const Int32 ATTRIBUTE_TYPE = 2;

        public static Int32 Process(String pSerialNumber, String pModelNumber, Int32 pCurrentCount, Int64 pTimeLimit, ref Boolean pIsSevere)
        {
            // Reset first so the caller sees false on every path that does not reach the severe
            // check.
            pIsSevere = false;
            if (swConfig.getMonitorReallocatedSectorCount())
            {
                
                if (pCurrentCount >= swConfig.getMaxReallocatedSectorCount())
                {
                    // The severe margin is the severe-warning percentage of the maximum. For
                    // example, max 50 and severe 10 give 5.0, truncated to 5, so severe starts at
                    // 55.
                    Int32 mSevereValue = (Int32)((((Single)swConfig.getMaxReallocatedSectorCount()) / 100) * ((Single)swConfig.getSevereWarning()));
                    // Floor of 2 for small limits. For example, max 10 and severe 10 give 1, which
                    // is raised to 2, so severe starts at 12.
                    if (mSevereValue < 2)
                        mSevereValue = 2;
                    mSevereValue = swConfig.getMaxReallocatedSectorCount() + mSevereValue;
                    String SevereText = "";
                    if (pCurrentCount >= mSevereValue)
                    {
                        pIsSevere = true;
                        SevereText = "Severe ";
                    }
                    else
                    {
                        pIsSevere = false;
                    }

                    // Results other than 0 and 1 skip the new log entry and the email, but still
                    // add the history entry below and are returned.
                    Int32 mLoggingResults = swStatusLogging.alreadyLoggedGenericHigher(pSerialNumber, "Reallocated Sector Warning", pTimeLimit, ATTRIBUTE_TYPE, pCurrentCount, true);
                    if ((mLoggingResults == 1) || (mLoggingResults == 0))
                    {
                        swStatusLogging.addLogGenericHigher(pSerialNumber, "Reallocated Sector Warning", ATTRIBUTE_TYPE, pCurrentCount.ToString(), true);
                        String WarnIsFinal = "";
                        if (mLoggingResults == 1)
                            WarnIsFinal = " *Final Warning*";
                        if (swConfig.getEmailAlert())
                        {
                            try
                            {
                                String msg = "";
                                // Serial numbers containing a backslash are left out of the
                                // message; only the model number is sent.
                                if (pSerialNumber.Contains("\\"))
                                {
                                    msg = SevereText + "Reallocated Sector Warning (" + pCurrentCount + ")." + Environment.NewLine +
                                  "Hard Drive Model Number: " + pModelNumber + Environment.NewLine;
                                }
                                else
                                {
                                    msg = SevereText + "Reallocated Sector Warning (" + pCurrentCount + ")." + Environment.NewLine +
                                "Hard Drive Model Number: " + pModelNumber + Environment.NewLine +
                                "Hard Drive Serial Number: " + pSerialNumber;
                                }
                                swEmailAlert.send(msg, swConfig.getToEmailAddress(), WarnIsFinal);
                            }
                            catch (swCustomException sce)
                            {
                                frmCustomException cse = new frmCustomException(sce, "Error Processing Reallocated Sector Alert");
                                cse.ShowDialog();
                            }
                            catch (Exception ex)
                            {
                                frmCustomException cse = new frmCustomException(new swCustomException("An error was encountered while trying to process the reallocated sector alert.", "Process Reallocated Sector", ex, false), "Error Processing Alert");
                                cse.ShowDialog();
                            }
                        }
                        // A result of 0 adds an extra history entry with the flag false, before
                        // the one added unconditionally below.
                        if (mLoggingResults == 0)
                            swStatusLogging.addHistoryLog(pSerialNumber, 5, pCurrentCount, false);
                    }
                    swStatusLogging.addHistoryLog(pSerialNumber, 5, pCurrentCount, true);
                    return mLoggingResults;
                }
                else
                {
                    // Below the maximum, history is still recorded, but nothing is logged or
                    // emailed.
                    swStatusLogging.addHistoryLog(pSerialNumber, 5, pCurrentCount, true);
                    return 4;
                }
            }
            else
                return 4;
        }
    }
}
