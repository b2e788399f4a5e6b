using System;
using System.Collections.Generic;

namespace HDD_Monitor
{
    public class swPathCombine
    {
        /**
         * Take two windows paths and combine them.  It assumes they are windows paths, and should be locally used not remote used.
         * As such, it doesn't check for C:\ or UNC addresses, and accepts forward slashes as well as \'s.
         */
        static public string localWindows(string pPathOne, string pPathTwo)
        {
            String retPath = "";
            pPathOne = pPathOne.Replace('/', '\\');
            pPathTwo = pPathTwo.Replace('/', '\\');
            if (pPathOne == "") { return pPathTwo; }
            if (pPathTwo == "") { return pPathOne; }
            if (pPathOne == "" && pPathTwo == "") { return ""; }

            if (pPathOne.EndsWith("\\") && pPathTwo.StartsWith("\\"))
            {
                pPathOne = pPathOne.Remove(pPathOne.LastIndexOf("\\"));
                retPath = pPathOne + pPathTwo;
            }
            else if (!pPathOne.EndsWith("\\") && !pPathTwo.StartsWith("\\"))
            {
                retPath = pPathOne + @"\" + pPathTwo;
            }
            else
            {
                retPath = pPathOne + pPathTwo;
            }

            return retPath;
        }

        /**
         * Swaps the slashes to the local native sperator's for that path.
         */
        static public string convertToLocalWindows(string pPath)
        {
            return (pPath.Replace('/', '\\'));
        }

        /**
         * Swaps the slashes to the local native sperator's for that path, and cleans the path afterwards.
         */
        static public string convertToLocalWindowsAndClean(string pPath)
        {
            return (cleanLocalWindows(convertToLocalWindows(pPath)));
        }

        /**
         * Adds a leading slash tot he path provided for local windows paths.
         */
        static public string addLocalWindowsLeadingSlash(string pPath)
        {
            pPath = pPath.Replace('/', '\\');
            if (pPath.StartsWith(@"\")) { return pPath; }
            return @"\" + pPath;
        }

        /// <summary>
        /// One pass only: three backslashes become two, and a leading "\\" that marks a UNC path is
        /// also shortened to one.
        /// </summary>
        static public string cleanLocalWindows(string pPath)
        {
            return pPath.Replace(@"\\", @"\");
        }

        /// <summary>
        /// Same joining rules as localWindows, using '/' and turning any '\' in either part into
        /// '/'.
        /// </summary>
        static public string remote(string pPathOne, string pPathTwo)
        {
            String retPath = "";
            pPathOne = pPathOne.Replace('\\', '/');
            pPathTwo = pPathTwo.Replace('\\', '/');
            if (pPathOne == "") { return pPathTwo; }
            if (pPathTwo == "") { return pPathOne; }
            if (pPathOne == "" && pPathTwo == "") { return ""; }

            if (pPathOne.EndsWith("/") && pPathTwo.StartsWith("/"))
            {
                pPathOne = pPathOne.Remove(pPathOne.LastIndexOf("/"));
                retPath = pPathOne + pPathTwo;
            }
            else if (!pPathOne.EndsWith("/") && !pPathTwo.StartsWith("/"))
            {
                retPath = pPathOne + @"/" + pPathTwo;
            }
            else
            {
                retPath = pPathOne + pPathTwo;
            }

            return retPath;
        }

        /**
         * Swaps the slashes to the remote native sperator's for that path.
         */
        static public string convertToRemote(string pPath)
        {
            return (pPath.Replace('\\', '/'));
        }

        /**
         * Swaps the slashes to the remote native sperator's for that path, and cleans the new path.
         */
        static public string convertToRemoteAndClean(string pPath)
        {
            return (cleanRemote(convertToRemote(pPath)));
        }

        static public string addRemoteLeadingSlash(string pPath)
        {
            pPath = pPath.Replace('\\', '/');
            if (pPath.StartsWith("/")) { return pPath; }
            return "/" + pPath;
        }

        static public string cleanRemote(string pPath)
        {
            return pPath.Replace("//", "/");
        }
    }
}
