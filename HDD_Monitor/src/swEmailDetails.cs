/*
 * Carries one alert's recipient, subject suffix and body from send to sendThread; send fills only
 * mToAddress, mSubject and mContent.
 */
namespace HDD_Monitor
{
    public class swEmailDetails
    {
        public string mMailServer;
        public int mMailPort;
        public string mUserName;
        public string mPassword;
        public bool mUseDefaultCredentials;
        public bool mUseSSL;
        public bool mAllowSelfSigned;
        public string mToAddress;
        public string mFromAddress;
        public string mSubject;
        public string mContent;
        public bool mIsHTMLContent;
    }
}
