/*
 * Keeps the program's launch-at-logon entry in the Windows Run registry key, for the current user
 * (HKCU) or for all users (HKLM). Callers set the program path and arguments first, since every
 * write builds the value as path, a space, then arguments. Add and remove write or delete a value
 * named by the current start name. All state is static and every accessor takes the same lock, and
 * setStartName moves an existing entry in both hives to the new name before adopting it.
 */
using System;
using Microsoft.Win32;

namespace HDD_Monitor
{
    public static class swWindowsStartup
    {
        /// <summary>
        /// Relative path of the Run key, opened under either CurrentUser or LocalMachine.
        /// </summary>
        private static String mBaseDirectory = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        private static String mProgramPath = "";
        private static String mArguments = "";
        /// <summary>
        /// Registry value name of the entry; add, remove and rename all look it up by this name.
        /// </summary>
        private static String mStartName = "SWHDDMonitor";

        private static Object mLock = new Object();

        public static String getProgramPath()
        {
            lock (mLock)
            {
                return mProgramPath;
            }
        }

        public static void setProgramPath(String pProgramPath)
        {
            lock (mLock)
            {
                mProgramPath = pProgramPath;
            }
        }

        public static String getArguments()
        {
            lock (mLock)
            {
                return mArguments;
            }
        }

        public static void setArguments(String pArguments)
        {
            lock (mLock)
            {
                mArguments = pArguments;
                // A leading dash is added when missing: "minimized" becomes "-minimized" and an
                // empty string becomes "-". A null argument throws on StartsWith.
                if (mArguments.StartsWith("-") == false)
                {
                    mArguments = "-" + mArguments;
                }
            }
        }

        public static String getStartName()
        {
            lock (mLock)
            {
                return mStartName;
            }
        }

        public static void setStartName(String pStartName)
        {
            lock (mLock)
            {
                // An empty name is ignored and leaves the stored name unchanged; otherwise the
                // stored name is replaced only after both hives were searched under the old one.
                if (pStartName != "")
                {
                    //Change Current User Registry
                    String FullPath = null;
                    // Failures opening or writing the current-user key are not caught here and
                    // reach the caller, with the lock released.
                    RegistryKey Base = Registry.CurrentUser.OpenSubKey(mBaseDirectory, true);
                    if (Base != null)
                    {
                        FullPath = mProgramPath;
                        FullPath = FullPath + " " + mArguments;

                        // Only an existing value under the old name is moved; if there is none,
                        // nothing is written, so renaming never creates an entry.
                        if (Base.GetValue(mStartName, null) != null) //If we are using it
                        {
                            Base.DeleteValue(mStartName);
                            // The moved value is rebuilt from the current path and arguments
                            // rather than copied from the old one.
                            Base.SetValue(pStartName, FullPath);
                        }

                        Base.Close();
                    }

                    //Change Local Privilaged User Registry
                    try
                    {
                        // Opening LocalMachine for writing can be refused without administrator
                        // rights; any failure here is swallowed so the rename still completes.
                        Base = Registry.LocalMachine.OpenSubKey(mBaseDirectory, true);
                        if (Base != null)
                        {
                            FullPath = mProgramPath;
                            FullPath = FullPath + " " + mArguments;

                            if (Base.GetValue(mStartName, null) != null) //If we are using it
                            {
                                Base.DeleteValue(mStartName);
                                Base.SetValue(pStartName, FullPath);
                            }

                            Base.Close();
                        }
                    }
                    catch (Exception)
                    {
                        //Who cares if we fail here, were not required to be a privilaged user
                    }

                    //Finish by update program
                    mStartName = pStartName;
                }
            }
        }

        public static void addCurrentUser()
        {
            try
            {
                lock (mLock)
                {
                    // A missing Run key means nothing is written, and exceptions are swallowed, so
                    // callers get no sign of failure.
                    RegistryKey Base = Registry.CurrentUser.OpenSubKey(mBaseDirectory, true);
                    if (Base != null)
                    {
                        String FullPath = mProgramPath;
                        FullPath = FullPath + " " + mArguments;
                        // SetValue replaces any value already under this name, so repeat calls
                        // leave one entry; for path "prog.exe" and arguments "-m" the value is
                        // "prog.exe -m".
                        Base.SetValue(mStartName, FullPath);
                        Base.Close();
                    }
                }
            }
            catch (Exception)
            {
                //Ignore we will fail silently
            }
        }

        public static void removeCurrentUser()
        {
            try
            {
                lock (mLock)
                {
                    RegistryKey Base = Registry.CurrentUser.OpenSubKey(mBaseDirectory, true);
                    if (Base != null)
                    {
                        // Passing false means deleting an entry that is not there is not an error.
                        Base.DeleteValue(mStartName, false);
                        Base.Close();
                    }
                }
            }
            catch (Exception)
            {
                //Ignore we will fail silently
            }
        }

        public static void addAllUser()
        {
            try
            {
                lock (mLock)
                {
                    // Same as addCurrentUser but under LocalMachine, where writing usually needs
                    // administrator rights; a refused open is swallowed.
                    RegistryKey Base = Registry.LocalMachine.OpenSubKey(mBaseDirectory, true);
                    if (Base != null)
                    {
                        String FullPath = mProgramPath;
                        FullPath = FullPath + " " + mArguments;
                        Base.SetValue(mStartName, FullPath);
                        Base.Close();
                    }
                }
            }
            catch (Exception)
            {
                //Ignore we will fail silently
            }
        }

        public static void removeAllUser()
        {
            try
            {
                lock (mLock)
                {
                    RegistryKey Base = Registry.LocalMachine.OpenSubKey(mBaseDirectory, true);
                    if (Base != null)
                    {
                        Base.DeleteValue(mStartName, false);
                        Base.Close();
                    }
                }
            }
            catch (Exception)
            {
                //Ignore we will fail silently
            }
        }
    }
}
