/*
 * Turns raw byte counts, second counts and Celsius readings into display text or values.
 * FileSizeString divides a byte count by 1024 step by step and stops at KB, MB or GB. TimeString
 * and TimeStringDecimals scale seconds up through minutes, hours and days: the first shows whole
 * units plus the next smaller unit, the second shows one fractional unit at a chosen precision.
 * The two CelsiusToFahrenheit overloads share the 9/5 × C + 32 formula; one returns formatted text
 * and the other a truncated integer. Every method is static and keeps no state, so calls need no
 * set order.
 */
using System;

namespace HDD_Monitor
{
    /// <summary>
    /// This class converts Bit size into text -- applies ordering for sizes and time in both ways.
    /// </summary>
    public static class swConvertMetric
    {
        private const long KBSizeInBytes = 0x400;

        private const long MBSizeInKB = 0x400;

        private const long GBSizeInMB = 0x400;

        /// <summary>
        /// FileSizeString uses these divisors for each step from bytes up to GB and moves to the
        /// next unit once the value reaches 1024.
        /// </summary>
        private const long KBFactorSize = 1024;

        private const long MBFactorSize = 1024;

        private const long GBFactorSize = 1024;

        /// <summary>
        /// These are the carry points TimeString and TimeStringDecimals use when scaling seconds to
        /// minutes, minutes to hours and hours to days.
        /// </summary>
        private const long SecondsLimit = 60;

        private const long MinutesLimit = 60;

        private const long HoursLimit = 24;

        /// <summary>
        /// converts a ulong size in bytes to a string prettier
        /// </summary>
        /// <param name="pSizeBytes">rawsize</param>
        /// <param name="pPrecision">precision</param>
        /// <returns>pretty string of size</returns>
        public static String FileSizeString(ulong pSizeBytes, Int32 pPrecision)
        {
            // A negative precision is raised to 0 so the "n" format always gets a digit count of
            // zero or more.
            if (pPrecision < 0)
            {
                pPrecision = 0;
            }
            // The byte count is divided by 1024 as a whole number before it becomes a Double, so
            // the KB value loses any fraction: 1536 bytes gives 1, and anything below 1024 bytes
            // gives 0KB.
            Double lSizeKB = pSizeBytes /
                KBFactorSize;
            if (lSizeKB >= KBFactorSize)
            {
                lSizeKB /=
                    MBFactorSize;

                // Example: 5,242,880 bytes gives 5120 KB, then 5 MB, which is below 1024, so with
                // precision 2 the result is "5.00MB".
                if (lSizeKB >= MBFactorSize)
                {
                    lSizeKB /=
                        GBFactorSize;

                    return lSizeKB.ToString("n" + pPrecision) + "GB";
                }

                else
                {
                    return lSizeKB.ToString("n" + pPrecision) + "MB";
                }
            }
            else
            {
                return lSizeKB.ToString("n" + pPrecision) + "KB";
            }
        }

        /// <summary>
        /// converts time seconds into a pretty String.
        /// </summary>
        /// <param name="pTimeSeconds">the time elapsed in seconds.</param>
        /// <returns>a pretty string of the seconds instead.</returns>
        public static String TimeString(long pTimeSeconds)
        {
            // Each suffix starts plural, and the branches below clear or restore it to match the
            // unit counts they print.
            String lUnitRep = "s";
            String lMinuteRep = "s";
            String lHourRep = "s";
            String lDayRep = "s";

            // Zero, one and negative counts all use the singular "second".
            if (pTimeSeconds <= 1)
            {
                lUnitRep = "";
            }

            if (pTimeSeconds
                    < SecondsLimit)
            {
                return pTimeSeconds + " second" + lUnitRep;
            }

            else
            {
                // lTime holds minutes here; in the branches below it is divided again into hours
                // and then into days.
                Double lTime = pTimeSeconds / (Double)
                    SecondsLimit;

                if (lTime >= MinutesLimit)
                {
                    lTime /= MinutesLimit;
                    if (lTime >= HoursLimit)
                    {
                        lTime /= HoursLimit;

                        // Below two days, both the day and the hour labels start singular. The
                        // check that follows makes the hour label plural again once the value
                        // passes just over one day.
                        if (lTime < 2)
                        {
                            lDayRep = "";
                            lHourRep = "";
                        }

                        if (lTime > (1D + (0.041D)))
                        {
                            lHourRep = "s";
                        }

                        // The leftover fraction is shown as the whole hours past the last whole day;
                        // 36 hours gives 1.5 days, shown as "1 day 12 hours".
                        Double lRemainder = lTime - (Int32)lTime;
                        // For example, 30 hours gives 1.25 days; the remainder passes the
                        // threshold, so the result is "1 day 6 hours". An exact 24 hours gives
                        // remainder 0 and returns "1 day".
                        if (lRemainder >
                            0.041D)
                        {
                            // The hour count is worked out again from the integer seconds rather
                            // than from lRemainder, so it is always a whole number of hours past
                            // the last full day.
                            return ((Int32)lTime) + " day"
                                + lDayRep + " " + (pTimeSeconds / (SecondsLimit * MinutesLimit)) % HoursLimit
                                + " hour" + lHourRep;
                        }

                        else
                        {
                            return ((Int32)lTime).ToString() + " day" + lDayRep;
                        }
                    }
                    else
                    {
                        // In this branch lTime is in hours. For example, 3660 seconds gives 1.0167
                        // hours, which stays under 1.033, so the minute label stays singular: "1
                        // hour 1 minute". 3720 seconds gives 1.0333 hours, which becomes "1 hour 2
                        // minutes".
                        if (lTime < 2)
                        {
                            lHourRep = "";
                            lMinuteRep = "";
                        }

                        if (lTime > (1D + (0.033D)))
                        {
                            lMinuteRep = "s";
                        }

                        Double lRemainder = lTime - (Int32)lTime;
                        if (lRemainder >
                            0.016D)
                        {
                            // As in the day case, the minute count comes from integer seconds:
                            // 5400 seconds gives 90 minutes, and 90 % 60 gives 30, so the result
                            // is "1 hour 30 minutes".
                            return ((Int32)
                                lTime) + " hour" + lHourRep
                                + " " + (pTimeSeconds / SecondsLimit) % MinutesLimit
                                + " minute" + lMinuteRep;
                        }
                        else
                        {
                            return ((Int32)
                                lTime).ToString() + " hour" + lHourRep;
                        }
                    }
                }

                else
                {
                    // Under one hour. For example, 90 seconds gives 1.5 minutes, which becomes "1
                    // minute 30 seconds"; 60 seconds has no remainder and becomes "1 minute".
                    if (lTime < 2)
                    {
                        lMinuteRep = "";
                        lUnitRep = "";
                    }

                    if (lTime > (1D + (0.033D)))
                    {
                        lUnitRep = "s";
                    }

                    Double lRemainder = lTime - (Int32)lTime;
                    if (lRemainder >
                        0.016D)
                    {
                        // The seconds come from the fraction of a minute and are rounded by "n0".
                        // This differs from the hour and day branches, which use integer
                        // arithmetic.
                        return ((Int32)lTime) + " minute"
                            + lMinuteRep + " " + (lRemainder * SecondsLimit).ToString("n" + 0)
                            + " second" + lUnitRep;
                    }
                    else
                    {
                        return ((Int32)lTime).ToString() + " minute" + lMinuteRep;
                    }
                }
            }

        }

        /// <summary>
        /// converts a time in seconds to a pretty string with time factoring in decimal.
        /// </summary>
        /// <param name="pTimeSeconds">Seconds elapsed</param>
        /// <param name="pPrecision">decimal precision</param>
        /// <returns>friendly string of seconds elapsed [including decimals].</returns>
        public static String TimeStringDecimals(long pTimeSeconds, Int32 pPrecision)
        {
            if (pPrecision < 0)
            {
                pPrecision = 0;
            }
            String lUnitRep = "s";
            String lMinuteRep = "s";
            String lHourRep = "s";
            String lDayRep = "s";

            if (pTimeSeconds <= 1)
            {
                lUnitRep = "";
            }

            if (pTimeSeconds
                    < SecondsLimit)
            {
                return pTimeSeconds + " second" + lUnitRep;
            }

            else
            {
                // Unlike TimeString, this method returns just one unit with its fraction. With
                // precision 1, 5400 seconds gives "1.5 hours" and 129600 seconds gives "1.5 days".
                Double lTime = pTimeSeconds / (Double)
                    SecondsLimit;

                if (lTime >= MinutesLimit)
                {
                    lTime /= MinutesLimit;

                    if (lTime >= HoursLimit)
                    {
                        if (lTime <= 1)
                        {
                            lDayRep = "";
                        }

                        lTime /= HoursLimit;
                        return lTime.ToString("n"
                           + pPrecision) + " day" + lDayRep;
                    }
                    else
                    {
                        // lTime is at least 1 hour in this branch, so only exactly 3600 seconds
                        // gets the singular "hour".
                        if (lTime <= 1)
                        {
                            lHourRep = "";
                        }

                        return lTime.ToString("n"
                            + pPrecision) + " hour" + lHourRep;
                    }
                }
                else
                {
                    if (lTime <= 1)
                    {
                        lMinuteRep = "";
                    }

                    return lTime.ToString("n"
                        + pPrecision) + " minute" + lMinuteRep;
                }
            }
        }

        /// <summary>
        /// converts a celsius value into Fahrenheit -- converts String.  To Int, use CelsiusToFahrenheit(Int32)
        /// </summary>
        /// <param name="pCelsius">Imput celsius temperture string</param>
        /// <returns>Fahrenheit value String</returns>
        public static String CelsiusToFahrenheit(String pCelsius)
        {
            try
            {
                Int32 lCelsius = 0;
                // Text that does not parse as a whole number, such as "45.5" or "N/A", is returned
                // unchanged with no unit added.
                if (Int32.TryParse(pCelsius, out lCelsius))
                {
                    // The math is done in decimal, so 9/5 stays exactly 1.8. "n0" then rounds:
                    // "37" gives 98.6, shown as "99°F", and "100" gives "212°F".
                    return ((((decimal)9) / (decimal)5) * lCelsius
                         + (decimal)32).ToString("n"
                        + 0) + "°F";
                }
                else
                {
                    return pCelsius;
                }
            }
            catch (Exception)
            {
                return pCelsius;
            }
        }

        /// <summary>
        /// This function converts a celsius Int32 value into Fahrenheit.
        /// </summary>
        /// <param name="pCelsius">the input temperature in celsius.</param>
        /// <returns>the output temperature in Fahrenheit.</returns>
        public static Int32 CelsiusToFahrenheit(Int32 pCelsius)
        {
            // The cast truncates toward zero instead of rounding: 37 gives 98.6, which becomes 98,
            // and -1 gives 30.2, which becomes 30. The string overload would show 99 for the same
            // 37.
            return (Int32)(((((decimal)9) / (decimal)5) * pCelsius + (decimal)32));
        }
    }
}
