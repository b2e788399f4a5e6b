namespace HDD_Monitor
{
    using System;
    using System.Management;
    using System.Net;
    using System.Threading;
    #region delegates
    public delegate void swIsLatestEventHandler(bool pIsLatest);

    public delegate void swGetLatestEventHandler(swLatestVersion pIsLatest);

    public delegate void swErrorEventHandler(string error);
    #endregion
	/// <summary>
	/// Static class for checking whether a newer version is available
	/// </summary>
    public static class swCurrentVersion
    {
		#region private fields
		private static string mWebAddress = "http://www.updates.example/retrieve_lastest_update.php";
        private static string mQuery = "ID=";
        private static string mQueryValue = "1"; 
		private static string mOpenTokenVersion = "<latestVersion>";
        private static string mCloseTokenVersion = "</latestVersion>";
        private static string mOpenTokenUpdateURL = "<updateURL>";
        private static string mCloseTokenUpdateURL = "</updateURL>";
        private static object mLock = new object();
		#endregion
		/// <summary>
		/// Get the callback function after async IsLatest version has been called.
		/// </summary>
        public static event swIsLatestEventHandler IsLatestCallback;
		/// <summary>
		/// Get the callback function after async LatestVersion has been called
		/// </summary>
        public static event swGetLatestEventHandler LatestCallback;
		/// <summary>
		/// Capture, if any, Exceptions during execution
		/// </summary>
        public static event swErrorEventHandler ErrorCallback;
		#region get/set
        /// <summary>
        /// Query for what and where to check the latest version
        /// </summary>
        /// <remarks>Example: http://www.updates.example/retrieve_lastest_update.php?ID=1</remarks>
        public static string getWebAddress()
        {
            lock (mLock)
            {
                return mWebAddress;
            }
        }
        /// <summary>
        /// Query for what and where the check the latest version
        /// </summary>
        /// <remarks>Example: http://www.updates.example/retrieve_lastest_update.php?ID=1</remarks>
        public static string getQuery()
        {
            lock (mLock)
            {
                return mQuery;
            }
        }
        /// <summary>
        /// Query for what and where the check the latest version
        /// </summary>
        /// <remarks>Example: http://www.updates.example/retrieve_lastest_update.php?ID=1</remarks>
        public static string getQueryValue()
        {
            lock (mLock)
            {
                return mQueryValue;
            }
        }
        /// <summary>
        /// Address to query for what and where the check the latest version.
        /// </summary>
        /// <remarks>Example: http://www.updates.example/retrieve_lastest_update.php?ID=1</remarks>
        public static void setWebAddress(string pAddress)
        {
            lock (mLock)
            {
                if (pAddress != "")
                {
                    if (!pAddress.StartsWith("https://")
                        && !pAddress.StartsWith("http://"))
                    {
                        pAddress = "http://" + pAddress;
                    }
                    mWebAddress = pAddress;
                }
            }
        }
        /// <summary>
        /// Query for what and where the check the latest version
        /// </summary>
        /// <remarks>Example: http://www.updates.example/retrieve_lastest_update.php?ID=1</remarks>
        public static void setQuery(string pQuery)
        {
            lock (mLock)
            {
                mQuery = pQuery;
                if (mQuery != "" && !mQuery.EndsWith("="))
                {
                    mQuery += "=";
                }
            }
        }
        /// <summary>
        /// Query for what and where the check the latest version
        /// </summary>
        /// <remarks>Example: http://www.updates.example/retrieve_lastest_update.php?ID=1</remarks>
        public static void setQueryValue(string pQueryV)
        {
            lock (mLock)
            {
                mQueryValue = pQueryV;
                if (mQueryValue != "")
                {
                    mQueryValue = mQueryValue.Replace("=", "");
                }
            }
        }
		/// <summary>
		/// Combine the Web address with Query and Query value. This will create a valid HTTP address that returns the LatestVersion
		/// </summary>
        private static string combineAddress()
        {
            string lAddress = mWebAddress;
            if (!lAddress.EndsWith("&") && !lAddress.EndsWith("?"))
            {
                lAddress = lAddress + "?" + mQuery;
                lAddress += mQueryValue;
            }
            else
            {
                lAddress += mQuery;
                lAddress += mQueryValue;
            }
            return lAddress;
        }
		/// <summary>
		/// parser function to read the HTTP address and get version and URL for upgrade
		/// </summary>
        private static string retrieveToken(string pTokenOpen, string pTokenClose, string pText)
        {
            int result = pText.IndexOf(pTokenOpen);
            if (result != -1)
            {
                int rins = pText.IndexOf(pTokenClose, result);
                string shortText = "";
                if (rins != -1)
                {
                    shortText = pText.Substring(result + pTokenOpen.Length, rins - (result + pTokenOpen.Length));
                    return shortText;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
		#endregion
		#region is latest aync
		/// <summary>
        /// Using a ThreadPool, non-blocking, Async version for checking if the current version is the latest version
        /// </summary>
        public static void isLatestAync(swLatestVersionParams pVersion)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(doIsLatest), pVersion);
        }
        /// <summary>
        /// Using a ThreadPool, non-blocking, Async version for checking if the current version is the latest version
        /// </summary>
        private static void doIsLatest(object pVersion)
        {
            swLatestVersionParams lParams = null;

            if (pVersion != null
                && pVersion.GetType() == typeof(swLatestVersionParams))
            {
                lParams = (swLatestVersionParams)pVersion;
            }
            else
            {
                return;
            }
            string lWebAddress = "";
            lock (mLock)
            {
                lWebAddress = combineAddress();
            }
            //call in aync
            if (lWebAddress != "")
            {
                try
                {
                    HttpWebRequest lReq = (HttpWebRequest)WebRequest.Create(lWebAddress);
                    System.Net.WebResponse lResp = lReq.GetResponse();
                    System.IO.Stream lDataStream = lResp.GetResponseStream();
                    System.IO.StreamReader lReader = new System.IO.StreamReader(lDataStream);
                    string lResult_full = lReader.ReadToEnd();
                    lResp.Close();
                    string lVersion = "";
                    string lUpdateURLx = "";
                    lock (mLock)
                    {
                        lVersion = retrieveToken(mOpenTokenVersion, mCloseTokenVersion, lResult_full);
                        lUpdateURLx = retrieveToken(mOpenTokenUpdateURL, mCloseTokenUpdateURL, lResult_full);
                    }
                    swIsLatestEventHandler lIsLatestCallback;
                    lock (mLock)
                    {
                        lIsLatestCallback = IsLatestCallback;
                    }
                    if (lIsLatestCallback != null)
                    {
                        try
                        {
                            float lCurrentVersion = 0.0f;
                            float.TryParse(lParams.mCurrentVersion, out lCurrentVersion);
                            float lOnlineVersion = 0.0f;
                            float.TryParse(lVersion, out lOnlineVersion);
                            if (lCurrentVersion < lOnlineVersion)
                                lIsLatestCallback(false);
                            else
                                lIsLatestCallback(true);
                        }
                        catch (Exception)
                        {
                            if (lParams.mCurrentVersion.Equals(lVersion, StringComparison.OrdinalIgnoreCase)
                                || lVersion.Trim().Equals(""))
                                lIsLatestCallback(true);
                            else
                                lIsLatestCallback(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    swErrorEventHandler lErrorCallback;
                    lock (mLock)
                    {
                        lErrorCallback = ErrorCallback;
                    }
                    if (lErrorCallback != null)
                    {
                        lErrorCallback(ex.Message);
                    }
                }
            }

        }
		#endregion
		#region Version
        /// <summary>
        /// Using a ThreadPool, non-blocking, aync call for checking if the current version is the latest version
        /// </summary>
        public static void getLatestVersionAync()
        {
            getLatestVersionAync(new swLatestVersionParams(false, System.Windows.Forms.Application.ProductVersion));
        }
        /// <summary>
        /// Using a ThreadPool, non-blocking, aync call for checking if the current version is the latest version
        /// </summary>
        public static void getLatestVersionAync(swLatestVersionParams pVersion)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(doGetLatestVersion), pVersion);
        }
        /// <summary>
        /// Using a ThreadPool, non-blocking, aync call for checking if the current version is the latest version
        /// </summary>
        private static void doGetLatestVersion(object pVersion)
        {
            swLatestVersionParams lParams = null;

            if (pVersion != null
                && pVersion.GetType() == typeof(swLatestVersionParams))
            {
                lParams = (swLatestVersionParams)pVersion;
            }
            else
            {
                return;
            }
            string lWebAddress = "";
            lock (mLock)
            {
                lWebAddress = combineAddress();
            }
            //call in aync
            if (lWebAddress != "")
            {
                try
                {
                    HttpWebRequest lReq = (HttpWebRequest)WebRequest.Create(lWebAddress);
                    System.Net.WebResponse lResp = lReq.GetResponse();
                    System.IO.Stream lDataStream = lResp.GetResponseStream();
                    System.IO.StreamReader lReader = new System.IO.StreamReader(lDataStream);
                    string lResult_full = lReader.ReadToEnd();
                    lResp.Close();
                    swLatestVersion lVersion = new swLatestVersion();
                    lock (mLock)
                    {
                        lVersion.mVersion = retrieveToken(mOpenTokenVersion, mCloseTokenVersion, lResult_full);
                        lVersion.mUpdateURL = retrieveToken(mOpenTokenUpdateURL, mCloseTokenUpdateURL, lResult_full);
                    }
                    swGetLatestEventHandler lCallback;
                    lock (mLock)
                    {
                        lCallback = LatestCallback;
                    }
                    if (lCallback != null)
                    {
                        try
                        {
                            float lCurrentVersion = 0.0f;
                            float.TryParse(lParams.mCurrentVersion, out lCurrentVersion);
                            float lOnlineVersion = 0.0f;
                            float.TryParse(lVersion.mVersion, out lOnlineVersion);
                            if (lCurrentVersion < lOnlineVersion)
                                lVersion.mIsCurrent = false;
                            else
                                lVersion.mIsCurrent = true;
                        }
                        catch (Exception)
                        {
                            if (lParams.mCurrentVersion.Equals(lVersion.mVersion, StringComparison.OrdinalIgnoreCase)
                                || lVersion.mVersion.Trim().Equals(""))
                                lVersion.mIsCurrent = true;
                            else
                                lVersion.mIsCurrent = false;
                        }
                        if ((!lVersion.mIsCurrent)
                            || (!lParams.mDontShowCurrentVersion))
                        {
                            lCallback(lVersion);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (!lParams.mDontShowCurrentVersion)
                    {
                        swErrorEventHandler lErrorCallback;
                        lock (mLock)
                        {
                            lErrorCallback = ErrorCallback;
                        }
                        if (lErrorCallback != null)
                        {
                            lErrorCallback(ex.Message);
                        }
                    }
                }
            }
        }
		#endregion
    }
}
