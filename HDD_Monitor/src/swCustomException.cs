/*
 * An exception type that carries a user message, a source, an optional wrapped exception and two
 * flags, and can post a report of itself to a web address. The address, query name and query value
 * are static, so every instance shares them, and one static lock guards both these settings and
 * each instance's fields. SendAync queues doSend on the thread pool when reporting is allowed.
 * doSend builds the URL with combineAddress, posts a tagged text body and passes the outcome to
 * SendCallback: true if the reply contains the success text, false if it does not or if sending
 * threw.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace HDD_Monitor
{
    /// <summary>
    /// pResult is true when the server's reply contains the success text, and false when it does
    /// not or when any step of sending threw.
    /// </summary>
    public delegate void swSendExceptionEventHandler(bool pResult);

    public class swCustomException : Exception
    {
        /// <summary>
        /// With the defaults below, combineAddress gives this address followed by "?ID=1", because
        /// the address ends with neither "?" nor "&amp;".
        /// </summary>
        private static string mWebAddress = "http://www.errorreports.example/send_error.php";
        private static string mQuery      = "ID=";
        private static string mQueryValue = "1";
        private bool   mTerminateProgram = false;
        private bool   mAllowReporting   = true;
        /// <summary>
        /// Static, so a single lock serializes property access across all instances as well as the
        /// shared address settings.
        /// </summary>
        private static object mLock = new object();

        /// <summary>
        /// Matched with Contains, so a reply with this text anywhere in it counts as success.
        /// </summary>
        private static volatile string mSendSuccessResponse = "OK";
        /// <summary>
        /// Each open and close pair wraps one field of the posted body in doSend.
        /// </summary>
        private static volatile string mExceptionTagOpen    = "<exception>";
        private static volatile string mExceptionTagClose   = "</exception>";   
        private static volatile string mSourceTagOpen          = "<source>";
        private static volatile string mSourceTagClose         = "</source>";
        private static volatile string mUserMsgTagOpen         = "<usermsg>";
        private static volatile string mUserMsgTagClose        = "</usermsg>";
        private static volatile string mOrgMsgTagOpen          = "<orgmsg>";
        private static volatile string mOrgMsgTagClose         = "</orgmsg>";
        private static volatile string mOrgStackTraceTagOpen   = "<orgstacktrace>";
        private static volatile string mOrgStackTraceTagClose  = "</orgstacktrace>";
        private static volatile string mOSOpen  = "<os>";
        private static volatile string mOSClose = "</os>";
        private static volatile string mOS64BitOpen  = "<os64bit>";
        private static volatile string mOS64BitClose = "</os64bit>";
        private static volatile string mProg64BitOpen  = "<prog64bit>";
        private static volatile string mProg64BitClose = "</prog64bit>";
        private static volatile string mProgVersionOpen  = "<progversion>";
        private static volatile string mProgVersionClose = "</progversion>";

        /// <summary>
        /// Defaults to an unthrown exception so doSend can read Message and StackTrace when no
        /// original is given; its StackTrace is null, which concatenation turns into empty text.
        /// </summary>
        private Exception mOriginalException = new Exception();
        private string    mUserMessage       = "";
        
        #region Construtors

        /// <summary>
        /// Constructors without pOriginalException keep the default empty exception, and those
        /// without the flags keep termination off and reporting on.
        /// </summary>
        public swCustomException(string pUserMessage, string pSource)
        {
            lock (mLock)
            {
                mUserMessage = pUserMessage;
                this.Source = pSource;
            }
        }

        public swCustomException(string pUserMessage, string pSource, bool pTerminateProgram)
        {
            lock (mLock)
            {
                mUserMessage = pUserMessage;
                this.Source = pSource;
                mTerminateProgram = pTerminateProgram;
            }
        }

        public swCustomException(string pUserMessage, string pSource, bool pTerminateProgram, bool pAllowReporting)
        {
            lock (mLock)
            {
                mUserMessage = pUserMessage;
                this.Source = pSource;
                mTerminateProgram = pTerminateProgram;
                mAllowReporting = pAllowReporting;
            }
        }

        public swCustomException(string pUserMessage, string pSource, Exception pOriginalException)
        {
            lock (mLock)
            {
                mUserMessage = pUserMessage;
                this.Source = pSource;
                mOriginalException = pOriginalException;
            }
        }

        public swCustomException(string pUserMessage, string pSource, Exception pOriginalException, bool pTerminateProgram)
        {
            lock (mLock)
            {
                mUserMessage = pUserMessage;
                this.Source = pSource;
                mOriginalException = pOriginalException;
                mTerminateProgram = pTerminateProgram;
            }
        }

        public swCustomException(string pUserMessage, string pSource, Exception pOriginalException, bool pTerminateProgram, bool pAllowReporting)
        {
            lock (mLock)
            {
                mUserMessage = pUserMessage;
                this.Source = pSource;
                mOriginalException = pOriginalException;
                mTerminateProgram = pTerminateProgram;
                mAllowReporting = pAllowReporting;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read by SendAync at queue time; when false, nothing is queued and SendCallback never
        /// fires.
        /// </summary>
        public bool AllowReporting
        {
            set             { lock (mLock) { mAllowReporting = value; } }
            get             { lock (mLock) { return mAllowReporting; } }
        }

        /// <summary>
        /// This value determines whether or not the exception handler will terminate the program or not.
        /// </summary>
        public bool TerminateProgram
        {
            // Only stored here; nothing in this class acts on it.
            set { lock (mLock) { mTerminateProgram = value; } }
            get { lock (mLock) { return mTerminateProgram; } }
        }
        
        /// <summary>
        /// We provide this message instead for reporting back to the developer.
        /// </summary>
        public string UserMessage
        {
            set             { lock (mLock) { mUserMessage = value; } }
            get             { lock (mLock) { return mUserMessage; } }
        }
        
        /// <summary>
        /// The original exception is stored and sent back to the developer.
        /// </summary>
        public Exception OriginalException
        {
            set             { lock (mLock) { mOriginalException = value; } }
            get             { lock (mLock) { return mOriginalException; } }
        }
        
        #endregion
        
        #region Private Methods
        
        /// <summary>
        /// The getters read under the same lock the setters use, so they never see a value while a
        /// setter is changing it.
        /// </summary>
        public static string getWebAddress()
        {
            lock (mLock)
            {
                return mWebAddress;
            }
        }

        public static string getQuery()
        {
            lock (mLock)
            {
                return mQuery;
            }
        }

        public static string getQueryValue()
        {
            lock (mLock)
            {
                return mQueryValue;
            }
        }

        public static void setWebAddress(string pAddress)
        {
            lock (mLock)
            {
                if (pAddress != "")
                {
                    if (pAddress.StartsWith("https://", false, null) == false) 
                    {
                        if (pAddress.StartsWith("http://", false, null) == false) 
                        {
                            pAddress = "http://" + pAddress;
                        }
                    }

                    mWebAddress = pAddress;
                }
            }
        }

        /// <summary>
        /// Appends "=" unless the name is empty or already ends with it: "ID" becomes "ID=", while
        /// "ID=" stays as it is. Unlike the address, an empty name is accepted, so only the value
        /// is then appended.
        /// </summary>
        public static void setQuery(string pQuery)
        {
            lock (mLock)
            {
                mQuery = pQuery;
                if (mQuery != "" && mQuery.EndsWith("=") == false)
                {
                    mQuery += "=";
                }
            }
        }

        /// <summary>
        /// Strips every "=" from the value, so "a=b" is stored as "ab".
        /// </summary>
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
        /// The caller must hold mLock, as doSend does. An address ending in "?" or "&amp;" gets the
        /// pair appended directly: "x.php?a=1&amp;" gives "x.php?a=1&amp;ID=1". Otherwise a "?" is
        /// inserted even if the address already has a query: "x.php?a=1" gives "x.php?a=1?ID=1".
        /// </summary>
        private static string combineAddress()
        {
            string strFullAddress = mWebAddress;

            if (strFullAddress.EndsWith("&") == false && strFullAddress.EndsWith("?") == false)
            {
                strFullAddress = strFullAddress + "?" + mQuery;
                strFullAddress += mQueryValue;
            }
            else
            {
                strFullAddress += mQuery;
                strFullAddress += mQueryValue;
            }

            return strFullAddress;
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Raised on a thread-pool thread, so a handler that touches forms must marshal back to the
        /// UI thread.
        /// </summary>
        public event swSendExceptionEventHandler SendCallback = null;

        /// <summary>
        /// Returns at once; the work and the callback happen later on a pool thread.
        /// </summary>
        public void SendAync()
        {
            lock (mLock)
            {
                if (mAllowReporting == true)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(doSend));
                }
            }
        }

        /// <summary>
        /// The pState argument from the thread pool is not used; everything is read from this
        /// instance and the static settings.
        /// </summary>
        private void doSend(object pState)
        {
            string tAddress = "";

            lock (mLock)
            {
                // The URL is built under the lock so a concurrent setter cannot change the
                // address, name or value partway through.
                tAddress = combineAddress();
            }

            if (tAddress != "")
            {
                try
                {
                    // Create a new WebRequest Object to the mentioned URL.
                    HttpWebRequest tRequest = (HttpWebRequest)HttpWebRequest.Create(tAddress);
                    // Set the Method property of the request to POST.
                    tRequest.Method = "POST";
                    // Set content type for the data being posted.
                    tRequest.ContentType = "application/x-www-form-urlencoded";

                    // Post: Source of exception.
                    string strPostString = "";
                    // The message and exception fields below are read without the lock. The body
                    // has one tagged field per line; the version field runs directly into the
                    // closing exception tag with no line break.
                    strPostString += mExceptionTagOpen + Environment.NewLine;
                    strPostString += mSourceTagOpen + Source + mSourceTagClose + Environment.NewLine;
                    strPostString += mUserMsgTagOpen + mUserMessage + mUserMsgTagClose + Environment.NewLine;
                    strPostString += mOrgMsgTagOpen + mOriginalException.Message + mOrgMsgTagClose + Environment.NewLine;
                    strPostString += mOrgStackTraceTagOpen + mOriginalException.StackTrace + mOrgStackTraceTagClose + Environment.NewLine;
                    strPostString += mOSOpen + Environment.OSVersion.VersionString + mOSClose + Environment.NewLine;
                    strPostString += mOS64BitOpen + Environment.Is64BitOperatingSystem.ToString() + mOS64BitClose + Environment.NewLine;
                    strPostString += mProg64BitOpen + Environment.Is64BitProcess.ToString() + mProg64BitClose + Environment.NewLine;
                    strPostString += mProgVersionOpen + Application.ProductVersion + mProgVersionClose;
                    strPostString += mExceptionTagClose;
                    // ASCII encoding turns any non-ASCII character in the messages or stack trace
                    // into '?'.
                    byte[] tOut = System.Text.Encoding.ASCII.GetBytes(strPostString);

                    // Set the ContentLength property of the WebRequest.
                    tRequest.ContentLength = tOut.Length;

                    // Get the request stream.
                    Stream tStream = tRequest.GetRequestStream();

                    // Write the data to be posted to the Request stream.
                    tStream.Write(tOut, 0, tOut.Length);
                    // Closing the request stream completes the body before GetResponse sends the
                    // request and waits for the reply.
                    tStream.Close();
                    
                    // Send: Sends the request and gets a respose back.
                    WebResponse tResponse = tRequest.GetResponse();
                    // GetResponse throws for failing HTTP statuses, which sends control to the
                    // catch block and reports false.
                    Stream tResponseStream = tResponse.GetResponseStream();
                    StreamReader tReader = new StreamReader(tResponseStream);
                    string tResults = tReader.ReadToEnd();
                    // Close tResponse.
                    tResponse.Close();

                    // The handler is copied under the lock and invoked outside it, so other
                    // threads using this class are not blocked while it runs.
                    swSendExceptionEventHandler tCallBack = null;
                    lock (mLock)
                    {
                        tCallBack = SendCallback;
                    }              
                    if (tCallBack != null)
                    {
                        // Because this call is inside the try, a handler that throws here is
                        // caught and then called a second time with false.
                        tCallBack(tResults.Contains(mSendSuccessResponse));
                    }
                }
                catch (Exception)
                {
                    // Any failure, such as a malformed address, a network error or a null original
                    // exception, ends here and reports false.
                    swSendExceptionEventHandler tCallBack = null;
                    lock (mLock)
                    {
                        tCallBack = SendCallback;
                    }
                    if (tCallBack != null)
                    {
                        tCallBack(false);
                    }
                }
            }
        }
        
        #endregion
    }
}
