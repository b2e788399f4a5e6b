using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace HDD_Monitor
{
    /// <summary>
    /// This class is responsible for logging the temperature of hard drive for the last couple of hours
    /// and returning those values for charting and graphing on the front.
    /// </summary>
    public static class swMonitorTemperature
    {
        /// <summary>
        /// This dictionary points to serial numbers which have list entries tied to them, that detail
        /// the temperature trends of the hard drive specified by the serial number.
        /// </summary>
        private static Dictionary<String, List<Point>> mTemperaturePoints = new Dictionary<String, List<Point>>();

        /// <summary>
        /// This field stores the maximum amount of temperature points to keep a log of.
        /// </summary>
        private static int TEMPERATURE_POINT_LIMIT = 50;

        /// <summary>
        /// This field stores whether or not within the last check, the algorithm started cutting off taking
        /// into account the oldest few entries in the list.
        /// </summary>
        private static bool mStartedCuttingOffValues = false;

        /// <summary>
        /// The field keeps track of the time of the first indexed temperature value so other values can
        /// be calculated off of it.
        /// </summary>
        private static DateTime mTemperatureTime = DateTime.Now;

        /// <summary>
        /// thread locking for polling
        /// </summary>
        private static Object mLock = new Object();

        /// <summary>
        /// Was the algorithm for grabbing the temperatures in the last run the start of cutting off the oldest valued entries or
        /// not.
        /// <para>
        /// Returns:
        /// Whether or not in the last successfull algorithm poll, the algorithm began cutting out the oldest
        /// entries for indexed temperature charting.
        /// </para>
        /// </summary>
        public static Boolean GetStartedCuttingOffValues()
        {
            return mStartedCuttingOffValues;
        }

        /// <summary>
        /// This function clears all entries from the temperature log sets.
        /// </summary>
        public static void ClearTemperature()
        {
            lock (mLock)
            {
                foreach (List<Point> lPoints in mTemperaturePoints.Values)
                {
                    lPoints.Clear();
                }
                // Resetting the base time together with emptying the lists makes the next points
                // start again near minute 0.
                mTemperatureTime = DateTime.Now;
            }
        }

        /// <summary>
        /// This function clears the temperature points for a specific hard drive.
        /// <para>
        /// Parameters:
        /// 1. pSerialNumber - the hard drive serial number to clear all temperature points for.
        /// </para>
        /// </summary>
        /// <param name="pSerialNumber"></param>
        public static void ClearTemperaturePoints(String
            pSerialNumber)
        {
            lock (mLock)
            {
                List<Point> lPoints = null;
                if (mTemperaturePoints.TryGetValue(pSerialNumber, out lPoints))
                {
                    // The entry itself is kept, so the next reading for this drive goes through
                    // the existing-list path.
                    lPoints.Clear();
                }
            }
        }

        /// <summary>
        /// This function returns the temperature points for a specific hard drive specified by
        /// its serial number.
        /// </summary>
        /// <param name="pSerialNumber">The specific hard drive serial number to return the indexed temperature
        /// points for over a short period.</param>
        /// <returns>Returns the list of indexed points for showing what the hard drive's temperature has been for the last little
        /// while.</returns>
        public static List<Point> GetTemperaturePoints(String
            pSerialNumber)
        {
            lock (mLock)
            {
                List<Point> lPoints = null;
                if (mTemperaturePoints.TryGetValue(pSerialNumber,
                    out lPoints))
                {
                    // A copy is returned so callers can chart it outside the lock while polling
                    // keeps changing the stored list.
                    List<Point> lTempPoints =
                        new List<Point>();
                    for (Int32 idx = 0; idx < lPoints.Count; idx++)
                    {
                        // Stored values are always Celsius; conversion happens only on the copy,
                        // each time it is read.
                        if (swConfig.getUseFahrenheit() == true)
                        {
                            lTempPoints.Add(new Point(lPoints[idx].X,
                                swConvertMetric.CelsiusToFahrenheit(lPoints[idx].Y)));
                        }
                        else
                        {
                            lTempPoints.Add(lPoints[idx]);
                        }
                    }
                    return lTempPoints;
                }
                else
                {
                    return
                        new List<Point>();
                }
            }
        }

        /// <summary>
        /// This function finds the indexed temperature log points set for the specific hard drive
        /// specified by its serial number, and adds a new point for the current point value.
        /// </summary>
        /// <param name="pSerialNumber">The specific hard drive serial number to add this indexed temperature
        /// point for.</param>
        /// <param name="pCurrentTemperature">The temperature of the specific serial number hard
        /// drive.</param>
        public static void AddTemperaturePoint(String
            pSerialNumber, Int32
            pCurrentTemperature)
        {
            lock (mLock)
            {
                // If the clock was set back so the base time is in the future, the base is reset
                // to now so the elapsed minutes never go negative.
                if (mTemperatureTime
                    > DateTime.Now)
                {
                    mTemperatureTime = DateTime.Now;
                }
                TimeSpan lTimeFrom
                    = DateTime.Now -
                    mTemperatureTime;
                List<Point> lPoints =
                    null;
                if (mTemperaturePoints.TryGetValue(pSerialNumber,
                    out lPoints))
                {
                    // Points are keyed by whole minutes since the shared base time, so all drives
                    // share one X axis; 90 seconds after the base gives key 1.
                    Int32 lMinuteKey = (Int32)lTimeFrom.TotalMinutes;
                    for (Int32 idx = 0
                        ; idx < lPoints.Count
                        ; idx++)
                    {
                        // A second reading in the same minute does not add a point; the slot keeps
                        // the highest temperature seen in that minute.
                        if (lPoints[idx].X == lMinuteKey)
                        {
                            if (lPoints[idx].Y < pCurrentTemperature)
                            {
                                lPoints[idx] =
                                    new Point(lPoints[idx].X,
                                    pCurrentTemperature);
                            }
                            return;
                        }
                    }
                    // At 50 points the oldest is dropped before adding, so each drive keeps at
                    // most the last 50 distinct minutes.
                    if (lPoints.Count >= TEMPERATURE_POINT_LIMIT)
                    {
                        lPoints.RemoveAt(0);
                        // This flag is shared by all drives and is only ever set here; only
                        // ClearTemperature's callers see it as false again by restarting the
                        // program.
                        mStartedCuttingOffValues = true;
                    }
                    lPoints.Add(new Point(lMinuteKey,
                        pCurrentTemperature));
                }
                else
                {
                    // The first reading for a drive creates its list; no limit check is needed
                    // because the list holds one point.
                    lPoints =
                        new List<Point>();
                    lPoints.Add(new Point(
                        (Int32)(lTimeFrom.TotalMinutes),
                        pCurrentTemperature));
                    mTemperaturePoints.Add(pSerialNumber,
                        lPoints);
                }
            }
        }

        /// <summary>
        /// This procedure processes the current time and date temperature for alerts and adds it to the
        /// point logging for indexed charting over a period.
        /// <para>
        /// Parameters:
        /// 1. pSerialNumber - the hard drive serial number to process the temperature for.
        /// 2. pModelNumber - the hard drive model number to show in the alert messages.
        /// 3. pCurrentTemperature - the current hard drive temperature to show and process.
        /// 4. pTimeLimit - the time limit of repeat hours to wait until the alert may be sent again.
        /// 5. pIsSevere - this output is set to true if the current temperature is beyond the max
        /// temperature specified by the user settings.
        /// </para>
        /// </summary>
        /// <param name="pSerialNumber"></param>
        /// <param name="pModelNumber"></param>
        /// <param name="pCurrentTemperature"></param>
        /// <param name="pTimeLimit"></param>
        /// <param name="pIsSevere"></param>
        /// <returns></returns>
        public static Int32 Process(
            String pSerialNumber
            , String pModelNumber
            , String pCurrentTemperature
            , Int64 pTimeLimit
            , ref bool pIsSevere)
        {
            // The severe flag is cleared up front so any early return of 4 leaves it false.
            pIsSevere = false;

            Int32 lCurrentTemperature = 0;
            // A reading that does not parse as an integer is neither logged nor charted and
            // returns 4.
            if (Int32.TryParse(pCurrentTemperature, out lCurrentTemperature))
            {
                AddTemperaturePoint(pSerialNumber, lCurrentTemperature);

                if (swConfig.getMonitorTemperature() == true)
                {
                    if (lCurrentTemperature
                        >= swConfig.getMaxTemperature())
                    {
                        // The severe threshold is the maximum plus a percentage of it, with a
                        // margin of at least 2 degrees; for a maximum of 50 and a setting of 10
                        // this gives 5, so severe starts at 55.
                        Int32 lSeverityLevel
                            = (Int32)(((Single)
                            swConfig.getMaxTemperature() / 100F) *
                            ((Single)
                            swConfig.getSevereWarning()));
                        if (lSeverityLevel < 2)
                        {
                            lSeverityLevel = 2;
                        }
                        lSeverityLevel += swConfig.getMaxTemperature();

                        String lSevere = "";
                        if (lCurrentTemperature
                            >= lSeverityLevel)
                        {
                            pIsSevere = true;
                            lSevere += "Severe ";
                        }

                        else
                        {
                            pIsSevere = false;
                        }
                        // The result of this check is also the return value, and only 0 or 1 lead
                        // to a new log entry and an e-mail, so repeats inside the time limit stay
                        // silent.
                        Int32 lAlreadyLogged =
                            swStatusLogging.alreadyLoggedGeneric(
                            pSerialNumber, "Temperature Warning",
                            pTimeLimit, 1, false);

                        if (lAlreadyLogged == 1
                            || lAlreadyLogged == 0)
                        {
                            swStatusLogging.addLogGeneric(
                                pSerialNumber,
                                "Temperature Warning",
                                1, pCurrentTemperature, false);

                            String lFriendlyString = "";
                            if (swConfig.getEmailAlert() == true)
                                {
                                    try
                                    {
                                        String lAlert = "";
                                        // A serial containing a backslash is left out of the
                                        // message text; only the model number is shown then.
                                        if (pSerialNumber.Contains("\\"))
                                        {
                                            lAlert =
                                                lSevere
                                                + "Temperature Warning ("
                                                + pCurrentTemperature
                                                + "°C)."
                                                + Environment.NewLine
                                                + "Hard Drive Model Number: "
                                                + pModelNumber + Environment.NewLine;
                                        }
                                        else
                                        {
                                            lAlert =
                                                lSevere
                                                + "Temperature Warning ("
                                                + pCurrentTemperature
                                                + "°C)."
                                                + Environment.NewLine
                                                + "Hard Drive Model Number: "
                                                + pModelNumber + Environment.NewLine
                                                + "Hard Drive Serial Number: "
                                                + pSerialNumber;
                                        }

                                        // The temperature in the message is the raw Celsius text,
                                        // regardless of the Fahrenheit setting.
                                        swEmailAlert.send(lAlert,
                                            swConfig.getToEmailAddress(),
                                            lFriendlyString);
                                    }
                                    catch (swCustomException e)
                                    {
                                        // Mail errors are shown in a modal dialog, which blocks
                                        // this thread until the user closes it; the log entry has
                                        // already been written by then.
                                        frmCustomException lFrmError =
                                            new frmCustomException(e,
                                            "Error Processing Temperature Alert");
                                        lFrmError.ShowDialog();
                                    }
                                    catch (Exception e)
                                    {
                                        frmCustomException lFrmError =
                                            new frmCustomException(
                                            new swCustomException(
                                            "An error was encountered while trying to process the temperature alert.",
                                            "Process Temperature", e, false),
                                            "Error Processing Alert");
                                        lFrmError.ShowDialog();
                                    }
                                }
                        }
                        return lAlreadyLogged;
                    }
                    else
                    {
                        // 4 is returned whenever no warning is considered: below the maximum,
                        // monitoring off, or unparsable input.
                        return 4;
                    }
                }
                else
                {
                    return 4;
                }
            }
            return 4;
        }
    }
}
