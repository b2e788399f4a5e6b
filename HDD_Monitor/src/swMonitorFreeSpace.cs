/*
 * Checks a drive's used and total space against the configured minimum free percentage and, when
 * free space is at or below it, records a free-space warning and may email it. Process clamps the
 * sizes, asks swConfig whether monitoring and email are on, and asks swStatusLogging whether the
 * warning was already logged within pTimeLimit. Only on a result of 0 or 1 does it add a log entry
 * and build and send the message. It returns 4 when monitoring is off or space is above the
 * minimum, otherwise the result of the already-logged check.
 */
using System;

namespace HDD_Monitor
{
    public static class swMonitorFreeSpace
    {
        /// <summary>
        /// Category code passed to both status-logging calls for this warning.
        /// </summary>
        private const int ATTRIBUTE_TYPE = 3;

        /// <summary>
        /// Compared with swConfig.getMonitorFreeSpaceMode(); any mode other than 0 is handled as
        /// volume mode.
        /// </summary>
        public const int FREE_SPACE_MODE_TOTAL = 0; //FreeSpaceModes.TotalFreeSpace
        public const int FREE_SPACE_MODE_VOLUME = 1; //FreeSpaceModes.VolumeFreeSpace

        public static int Process(String pSerialNumber, String pModelNumber, String pVolumeName, String pVariable,
                                    ulong pCurrentUsedSpace, ulong pCurrentTotalSpace, long pTimeLimit)
        {
            int ReturnValue = 0;

            //Validate Parameters
            if (pCurrentUsedSpace <= 0)
            {
                // Zero sizes become 1 so the division below never divides by zero.
                pCurrentUsedSpace = 1;
            }
            if (pCurrentTotalSpace <= 0)
            {
                pCurrentTotalSpace = 1;
            }
            if (pCurrentUsedSpace > pCurrentTotalSpace)
            {
                // Used space above total is capped at total, so the free percentage never goes
                // negative.
                pCurrentUsedSpace = pCurrentTotalSpace;
            }

            if (swConfig.getMonitorFreeSpace() == true)
            {
                //Calculate free space
                float FreePercent = 100;
                if (pCurrentUsedSpace != 0)
                {
                    // Example: 90 GB used of 100 GB gives 100 - 90 = 10 percent free; with a
                    // minimum of 10 that still alerts, since the test is <=. Two zero inputs,
                    // clamped to 1 of 1, give 0 percent.
                    FreePercent = 100 - ((float)pCurrentUsedSpace / (float)pCurrentTotalSpace) * 100;
                }
                if (FreePercent <= swConfig.getMinFreeSpacePercent())
                {
                    //Log the alert
                    ReturnValue = swStatusLogging.alreadyLoggedGeneric(pSerialNumber, "Minimum Free Space Warning", pTimeLimit, ATTRIBUTE_TYPE, false); //Check if previously logged
                    // Any other result skips both logging and email and is returned unchanged.
                    if (ReturnValue == 1 || ReturnValue == 0)
                    {
                        // pVariable is stored with the log entry but does not appear in the email
                        // text.
                        swStatusLogging.addLogGeneric(pSerialNumber, "Minimum Free Space Warning", ATTRIBUTE_TYPE, pVariable, false); //Log the attribute

                        //Email Alert
                        if (swConfig.getEmailAlert() == true)
                        {
                            try
                            {
                                //Make File Path
                                String Path = "";
                                // Total mode reports only the sizes; volume mode also names
                                // pVolumeName.
                                if (swConfig.getMonitorFreeSpaceMode() == FREE_SPACE_MODE_TOTAL) //FreeSpaceModes.TotalFreeSpace
                                {
                                    // A serial number containing a backslash leaves the serial
                                    // line out of the message; otherwise that line is appended
                                    // last, with no trailing newline.
                                    if (pSerialNumber.Contains(@"\") == true) //Is USB or ATAPI
                                    {
                                        Path = "Minimum Free Space Warning(" + swConvertMetric.FileSizeString(pCurrentUsedSpace, 1) + "/"
                                                    + swConvertMetric.FileSizeString(pCurrentTotalSpace, 1) + ")." + Environment.NewLine;
                                        Path += "Hard Drive Model Number: " + pModelNumber + Environment.NewLine;
                                    }
                                    else //Is IDE or SCSI
                                    {
                                        Path = "Minimum Free Space Warning(" + swConvertMetric.FileSizeString(pCurrentUsedSpace, 1) + "/"
                                                    + swConvertMetric.FileSizeString(pCurrentTotalSpace, 1) + ")." + Environment.NewLine;
                                        Path += "Hard Drive Model Number: " + pModelNumber + Environment.NewLine;
                                        Path += "Hard Drive Serial Number: " + pSerialNumber;
                                    }
                                }
                                else //FreeSpaceModes.VolumeFreeSpace
                                {
                                    if (pSerialNumber.Contains(@"\") == true) //Is USB or ATAPI
                                    {
                                        Path = "Minimum Free Space Warning on Volume " + pVolumeName + "("
                                                    + swConvertMetric.FileSizeString(pCurrentUsedSpace, 1) + "/"
                                                    + swConvertMetric.FileSizeString(pCurrentTotalSpace, 1) + ")." + Environment.NewLine;
                                        Path += "Hard Drive Model Number: " + pModelNumber + Environment.NewLine;
                                    }
                                    else //Is IDE or SCSI
                                    {
                                        Path = "Minimum Free Space Warning on Volume " + pVolumeName + "("
                                                    + swConvertMetric.FileSizeString(pCurrentUsedSpace, 1) + "/"
                                                    + swConvertMetric.FileSizeString(pCurrentTotalSpace, 1) + ")." + Environment.NewLine;
                                        Path += "Hard Drive Model Number: " + pModelNumber + Environment.NewLine;
                                        Path += "Hard Drive Serial Number: " + pSerialNumber;
                                    }
                                }

                                //Send the alert
                                String Log = "";
                                // The message text built in Path goes as the first argument; Log
                                // is passed empty.
                                swEmailAlert.send(Path, swConfig.getToEmailAddress(), Log);
                            }
                            catch (swCustomException e)
                            {
                                //Log the problem
                                frmCustomException dialog = new frmCustomException(e, "Error Processing Free Space Altert");
                                // Errors while building or sending are shown in a modal dialog
                                // instead of being rethrown, so Process blocks until it closes and
                                // then still returns ReturnValue.
                                dialog.ShowDialog();
                            }
                            catch (Exception e)
                            {
                                //Log the problem
                                frmCustomException dialog = new frmCustomException(new swCustomException("An error was encountered " +
                                                                                "while trying to process the reallocated sector alert.",
                                                                                "Process Reallocated Sector", e, false), "Error Processing Alert");
                                dialog.ShowDialog();
                            }
                        }
                    }
                    // Reached whether or not an email was sent, so callers always see the
                    // already-logged check's result here.
                    return ReturnValue;
                }
                else //Free Space over minimum limit
                {
                    //No Alert needed
                    return 4;
                }
            }
            else //No free space monitoring
            {
                //Nothing to log
                return 4;
            }
        }
    }
}
