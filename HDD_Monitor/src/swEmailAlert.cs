/*
 * Sends status-alert email over SMTP from one static set of settings. Setters store the sender,
 * server, port, SSL and credential options under a single lock, and the validation methods check
 * them. send queues a work item whose sendThread builds the MailMessage and SmtpClient while
 * holding that lock. Subscribers to MailSendingMessage get true when a queued send starts and
 * false when it ends. sendTest sends one message synchronously from its arguments instead of the
 * stored settings and throws to its caller, whereas queued sends report failures in a message box.
 * Two certificate callbacks decide whether certificate chain errors from a self-signed server are
 * tolerated.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using System.Security;

namespace HDD_Monitor
{
    public static class swEmailAlert{
        private static string mSubject = "Synodex Hard Drive Monitor: Status Alert!";
        /// <summary>
        /// Evaluated once when the type's static fields are initialized, so the machine name is
        /// fixed from then on; sendThread appends the alert text directly after this prefix.
        /// </summary>
        private static string mContent = "The Hard Drive Status on " + System.Environment.MachineName + " has changed to: ";
        /// <summary>
        /// getAllIP runs once during static initialization, so later address changes never reach
        /// the footer; an exception thrown here surfaces as a TypeInitializationException on first
        /// use of the class.
        /// </summary>
        private static string mContentFooter = "\n\nAll Host IP Addresses: \n" + getAllIP();
        private static string mFromEmail = "";
        /// <summary>
        /// Used as the SMTP port; validate accepts any value from 0 to 65535 inclusive.
        /// </summary>
        private static int mPort = 25;
        private static bool mUseSSL = false;
        /// <summary>
        /// While true, sendThread ignores mUserName and mPassword and asks SmtpClient to use
        /// default credentials.
        /// </summary>
        private static bool mUseDefaultCredentials = true;
        private static string mUserName = "";
        /// <summary>
        /// setPassword(string) clears and refills this same instance, while
        /// setPassword(SecureString) replaces the reference.
        /// </summary>
        private static SecureString mPassword = new SecureString();
        private static string mMailServer = "";
        /// <summary>
        /// Read only by validateCertificateTemporary; sendTest sets it before its test send and
        /// resets it to false in its finally block.
        /// </summary>
        private static bool mTempAllowSelfSignedCertificates = false;

        /// <summary>
        /// Guards every setting, and it is also held for the whole SMTP send in sendThread and
        /// sendTest, so a setter called during a send waits until delivery finishes or the 15
        /// second timeout expires.
        /// </summary>
        private static Object mLock = new Object();


        /// <summary>
        /// Backing delegate for MailSendingMessage; the accessors below change it without a lock,
        /// and sendThread reads a copy of it.
        /// </summary>
        private static MailEventHandler h;                             // MailEvent Handler
        /// <summary>
        /// A MailSending Event that is invoked when an outgoing mail manager
        /// has started and stopped sending mail.
        /// </summary>
        public static event MailEventHandler MailSendingMessage
        {
            // Lock-free subscribe: builds the combined delegate from the value just read and
            // publishes it only if h still holds that value, otherwise retries with the newer
            // value. Concurrent subscribers therefore never overwrite each other.
            add
            {
                MailEventHandler h2 = h;
                MailEventHandler h3;
                do
                {
                    h3 = h2;
                    MailEventHandler h4 = (MailEventHandler)System.Delegate.Combine(h3, value);
                    h2 = System.Threading.Interlocked.CompareExchange<MailEventHandler>(ref h, h4, h3);

                } while (h2 != h3);
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that was never
            // added publishes an unchanged delegate and ends after one pass.
            remove
            {
                MailEventHandler h2 = h;
                MailEventHandler h3;
                do
                {
                    h3 = h2;
                    MailEventHandler h4 = (MailEventHandler)System.Delegate.Remove(h3, value);
                    h2 = System.Threading.Interlocked.CompareExchange<MailEventHandler>(ref h, h4, h3);

                } while (h2 != h3);
            }
        }


        public static bool validEmail(string pEmailAddress){
            // all leading and trailing space must be removed.
            if (pEmailAddress.Length != pEmailAddress.Trim().Length){
                return false;
            }
            // retrun false if the character "@" is not included.
            if (pEmailAddress.Contains("@") == false){
                return false;
            }

            // check for "." in the email address of the server domain      
            if (pEmailAddress.IndexOf(".") == -1 || pEmailAddress.LastIndexOf(".") < pEmailAddress.IndexOf("@")){
                return false;
            }

            // check if the "@" is the first character in the email
            if (pEmailAddress.IndexOf("@") == 0){
                return false;
            }

            if (pEmailAddress.Length < 5){
                return false;
            }
            return true;
        }


        public static string getIP(){

            System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            System.Net.IPAddress ip1 = System.Net.IPAddress.Parse("127.0.0.1");
            System.Net.IPAddress ip2 = System.Net.IPAddress.Parse("0:0:0:0:0:0:0:1");

            if (ips.Length > 1)
            {
                for (int i = 0; i < ips.Length; i++)
                {
                    if (!ips[i].Equals(ip1) && !ips[i].Equals(ip2))
                    {
                        if (ips[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                        {
                            return ips[i].ToString();
                        }
                        else
                        {
                            return ips[i].ToString();
                        }
                    }
                }
                // Reached only when every address is a loopback address, in which case the first
                // one is returned anyway.
                if (ips[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return ips[0].ToString();
                }
                else
                {
                    return ips[0].ToString();
                }
            }
            else if (ips.Length == 1)
            {
                if (ips[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return ips[0].ToString();
                }
                else
                {
                    return ips[0].ToString();
                }
            }

            // Only reached when name resolution returns an empty list.
            return "0.0.0.0";
        }

        /// <summary>
        /// Builds a newline-separated list of every non-loopback address of this host, each
        /// followed by "\n"; returns an empty string when only loopback addresses exist.
        /// </summary>
        public static string getAllIP(){

            System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            System.Net.IPAddress ip1 = System.Net.IPAddress.Parse("127.0.0.1");
            System.Net.IPAddress ip2 = System.Net.IPAddress.Parse("0:0:0:0:0:0:0:1");

            String returnString = "";
            for (int i = 0; i < ips.Length; i++)
            {
                if (!ips[i].Equals(ip1) && !ips[i].Equals(ip2))
                {
                    if (ips[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        returnString += ips[i].ToString() + "\n";
                    }
                    else
                    {
                        returnString += ips[i].ToString() + "\n";
                    }
                }
            }
            return returnString;
        }


        /// <summary>
        /// Like the other setters below, this only stores the value under mLock, so a send in
        /// progress keeps the settings it started with; no checking happens until validate, isValid
        /// or a send.
        /// </summary>
        public static void setSubject(string pSubject){
            lock (mLock)
            {
                mSubject = pSubject;
            }
        }

        public static void setContent(string pContents){
            lock (mLock)
            {
                mContent = pContents;
            }
        }

        public static void setFromEmail(string pFrom){
            lock (mLock)
            {
                mFromEmail = pFrom;
            }
        }

        public static void setPort(int pPort){
            lock (mLock)
            {
                mPort = pPort;
            }
        }

        public static void setUseSSL(bool pUseSSL){
            lock (mLock)
            {
                mUseSSL = pUseSSL;
            }
        }

        public static void setUseDefaultCredentials(bool pUse){
            lock (mLock)
            {
                mUseDefaultCredentials = pUse;
            }
        }

        public static void setUserName(string pUserName){
            lock (mLock)
            {
                mUserName = pUserName;
            }
        }

        /// <summary>
        /// The caller's SecureString is stored by reference, so a later setPassword(string) clears
        /// and rewrites the caller's own object.
        /// </summary>
        public static void setPassword(SecureString pPassword){
            lock (mLock)
            {
                if (pPassword != null){
                    mPassword = pPassword;
                }
                else{
                    throw new swCustomException("Password can not be Null.", "EmailAlert setPassword", false);
                }
            }
        }

        /// <summary>
        /// Clears the current SecureString and then appends the new password one character at a
        /// time.
        /// </summary>
        public static void setPassword(string pPassword){
            lock (mLock)
            {
                mPassword.Clear();
                for (int i = 0; i < pPassword.Length; i++)
                {
                    mPassword.AppendChar(pPassword[i]);
                }
            }
        }

        public static void setMailServer(string pHost){
            lock (mLock)
            {
               mMailServer = pHost;
            }
        }

        /// <summary>
        /// Same four rules as validate, but reports the first failure as false instead of an
        /// exception. A subject must be non-empty, yet a whitespace-only subject passes, while a
        /// whitespace-only server name fails because it is trimmed.
        /// </summary>
        public static bool isValid(){
            lock (mLock)
            {
                if (mPort < 0 || mPort > 65535){
                    return false;
                }
                if (mSubject == ""){
                    return false;
                }
                if (mMailServer.Trim() == ""){
                    return false;
                }
                if (validEmail(mFromEmail) == false){
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Checks only its arguments; the stored settings are neither read nor changed.
        /// </summary>
        public static bool isValid(int pPort, string pSubject, string pMailServer, string pFromEmail)
        {
            lock (mLock)
            {
                if (pPort < 0 || pPort > 65535){
                    return false;
                }
                if (pSubject == ""){
                    return false;
                }
                if (pMailServer.Trim() == ""){
                    return false;
                }
                if (validEmail(pFromEmail) == false){
                    return false;
                }
                
                return true;
            }
        }

        /// <summary>
        /// Throws a swCustomException describing the first rule broken. sendThread calls this while
        /// already holding mLock, which works because a C# lock can be re-entered by the thread
        /// that owns it.
        /// </summary>
        public static void validate(){
            lock (mLock)
            {
                if (mPort < 0 || mPort > 65535)
                {
                    throw new swCustomException("The Mail Port Number must be between 0 and 65,535", "swEmailAlert validate");
                }
                if (mSubject == "")
                {
                    throw new swCustomException("The Email Subject can not be empty.", "swEmailAlert validate");
                }
                if (mMailServer.Trim() == "")
                {
                    throw new swCustomException("The Email Server can not be empty.", "swEmailAlert validate");
                }
                if (validEmail(mFromEmail) == false)
                {
                    throw new swCustomException("The From Email Address is Invalid. "
                       + "It must not contain any spaces and must be of the form: a@b.c", "swEmailAlert validate");
                }
            }
        }

        /// <summary>
        /// Argument form used by sendTest, so a test send is checked against the values being
        /// tested rather than the stored ones.
        /// </summary>
        public static void validate(int pPort, string pSubject, string pMailServer, string pFromEmail)
        {
            lock (mLock)
            {
                if (pPort < 0 || pPort > 65535)
                {
                    throw new swCustomException("The Mail Port Number must be between 0 and 65,535", "swEmailAlert validate");
                }
                if (pSubject == "")
                {
                    throw new swCustomException("The Email Subject can not be empty.", "swEmailAlert validate");
                }
                if (pMailServer.Trim() == "")
                {
                    throw new swCustomException("The Email Server can not be empty.", "swEmailAlert validate");
                }
                if (validEmail(pFromEmail) == false)
                {
                    throw new swCustomException("The From Email Address is Invalid. "
                       + "It must not contain any spaces and must be of the form: a@b.c", "swEmailAlert validate");
                }
            }
        }


        /// <summary>
        /// Used only during sendTest: any error-free certificate is accepted, and chain errors are
        /// tolerated only while mTempAllowSelfSignedCertificates is true.
        /// </summary>
        private static bool validateCertificateTemporary(object sender, System.Security.Cryptography.X509Certificates.X509Certificate x509Cert, System.Security.Cryptography.X509Certificates.X509Chain x509Chain, System.Net.Security.SslPolicyErrors sslErrors)
        {
            // if no errors are present, then keep going ...
            if (sslErrors == System.Net.Security.SslPolicyErrors.None)
            {
                return true;
            }

            // if we don't allow self-signed certificates
            // and there are problems, then return false
            if (mTempAllowSelfSignedCertificates == false)
            {
                return false;
            }
            // This is an exact comparison, so a combined value such as chain errors plus a name
            // mismatch fails it and falls through to the final return false.
            if (sslErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
            {
                // When the chain or its status list is null, the loop is skipped and the
                // certificate is accepted.
                if (((x509Chain != null) && (x509Chain.ChainStatus != null)))
                {
                    // since we do allow self-signed certificates,
                    // we need to check that what's wrong is a self-signed
                    // certificate -- if it is something else that's wrong,
                    // then we don't allow it
                    for (int i = 0; i < x509Chain.ChainStatus.Length; i++)
                    {
                        // An untrusted-root status is skipped only for a certificate whose subject
                        // equals its issuer; any other status other than NoError rejects the
                        // certificate at once.
                        if ((x509Chain.ChainStatus[i].Status == System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.UntrustedRoot))
                        {
                            if ((x509Cert.Subject == x509Cert.Issuer))
                            {
                                // this is a self-signed certificate,
                                // so that's okay
                                continue;
                            }
                        }
                        if ((x509Chain.ChainStatus[i].Status != System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.NoError))
                        {
                            // this is some other problem that we
                            // weren't expecting -- bail
                            return false;
                        }
                    }
                }
                // if we made it this far, then everything is cool
                return true;
            }
            // there are problems other than the certificate chain
            // being incorrect -- bail
            return false;
        }

        /// <summary>
        /// Applies the same rules as validateCertificateTemporary, but reads
        /// swConfig.getAllowSelfSignedCertificates on every call, so a change to that setting
        /// applies to the next handshake.
        /// </summary>
        private static bool validateCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate x509Cert, System.Security.Cryptography.X509Certificates.X509Chain x509Chain, System.Net.Security.SslPolicyErrors sslErrors)
        {
            // if no errors are present, then keep going ...
            if (sslErrors == System.Net.Security.SslPolicyErrors.None)
            {
                return true;
            }

            // if we don't allow self-signed certificates
            // and there are problems, then return false
            if (swConfig.getAllowSelfSignedCertificates() == false)
            {
                return false;
            }
            if (sslErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
            {

                if (((x509Chain != null) && (x509Chain.ChainStatus != null)))
                {
                    // since we do allow self-signed certificates,
                    // we need to check that what's wrong is a self-signed
                    // certificate -- if it is something else that's wrong,
                    // then we don't allow it
                    for (int i = 0; i < x509Chain.ChainStatus.Length; i++)
                    {
                        if ((x509Chain.ChainStatus[i].Status == System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.UntrustedRoot))
                        {
                            if ((x509Cert.Subject == x509Cert.Issuer))
                            {
                                // this is a self-signed certificate,
                                // so that's okay
                                continue;
                            }
                        }
                        if ((x509Chain.ChainStatus[i].Status != System.Security.Cryptography.X509Certificates.X509ChainStatusFlags.NoError))
                        {
                            // this is some other problem that we
                            // weren't expecting -- bail
                            return false;
                        }
                    }
                }
                // if we made it this far, then everything is cool
                return true;
            }
            // there are problems other than the certificate chain
            // being incorrect -- bail
            return false;

        }


        /// <summary>
        /// This method sends an email using the main SW email alert.
        /// The additional subject and content are added to the current 
        /// Email alert subject and content values.  This method queues
        /// a thread pool work item that calls the sendThread method below.
        /// </summary>       
        public static void send(String pVariable, string pToAddress, string pSubjectAdditional){

            // Only the recipient, subject suffix and body text are filled in; the server, port and
            // credentials come from the stored settings when the worker runs.
            swEmailDetails details = new swEmailDetails();
            details.mContent = pVariable;
            details.mSubject = pSubjectAdditional;
            details.mToAddress = pToAddress;

            // Returns before anything is sent, and any failure is shown as a message box on the
            // worker thread rather than reaching this caller.
            ThreadPool.QueueUserWorkItem(new WaitCallback(sendThread), details);
        }

        /// <summary>
        /// The worker callback for send. It raises the start notification, checks the payload and
        /// the stored settings, and sends under mLock. Errors are shown to the user, and the end
        /// notification is always raised in finally.
        /// </summary>
        public static void sendThread(Object pEmailDetails){
            MailEventHandler localMailEvent;
            lock (mLock)
            {
                // The local copy makes the same delegate receive both the true and the false
                // notification, even if subscribers change while the send runs.
                localMailEvent = h;
            }
            if (localMailEvent != null){
                // This is raised before the payload check, so the finally block still pairs it
                // with false when the method returns early.
                localMailEvent(true);
            }
            try{
                swEmailDetails infoEmail = null;


                // Requires the exact type, so a subclass of swEmailDetails is silently ignored.
                if (pEmailDetails != null && pEmailDetails.GetType() == typeof(swEmailDetails))
                {
                    infoEmail = (swEmailDetails)pEmailDetails;
                }
                else
                {
                    // just return because we were not able to obtain the email information
                    return;
                }


                // Held until the message is handed to the server, so a setter cannot change the
                // settings while a message is being built from them.
                lock (mLock)
                {
                        /* Email Address validation */
                    if (validEmail(infoEmail.mToAddress) == false)
                        {
                            throw new swCustomException("The To Email Address for Email Alerts is Invalid. " +
                                "It must not contain any spaces and must be of the form: a@b.c", "swEmailAlert send");
                        }

                        /* Variable Validation validation - exceptions are thrown from method */
                        validate();

                        try
                        {
                            // create the Mail message
                            MailMessage sMsg = new MailMessage(mFromEmail, infoEmail.mToAddress, mSubject + infoEmail.mSubject, mContent + infoEmail.mContent + mContentFooter);
                            sMsg.Priority = MailPriority.High;

                            // build the Mail smtp client
                            SmtpClient sClient = new SmtpClient();
                            sClient.Port = mPort;
                            sClient.EnableSsl = mUseSSL;
                            if (mUseSSL)
                            {
                                // Registers the handler on the process-wide ServicePointManager
                                // callback, which SmtpClient consults during the TLS handshake.
                                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(validateCertificate);
                            }

                            sClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                            sClient.Host = mMailServer;
                            if (mUseDefaultCredentials)
                            {
                                sClient.UseDefaultCredentials = true;
                            }
                            else
                            {
                                // The NetworkCredential overload that takes a SecureString is
                                // used, so the stored password is passed as the SecureString.
                                sClient.Credentials = new System.Net.NetworkCredential(mUserName, mPassword);
                            }

                            // The timeout is given in milliseconds, so the send fails after 15
                            // seconds.
                            sClient.Timeout = 15 * 1000;

                            sClient.Send(sMsg);
                            
                        }
                        catch (Exception ex)
                        {
                            // Failures are classified by searching the exception message text, and
                            // the original exception is kept as the inner exception in every case.
                            if (ex.Message.IndexOf("Access denied") != -1)
                            {
                                throw new swCustomException("Unabled to send the status alert email because the user name or password is Invalid.", "swEmailAlert send override", ex, false, false);
                            }
                            else if (ex.Message.IndexOf("STARTTLS") != -1)
                            {
                                throw new swCustomException("Unabled to send the status alert email because the mail server does not support SSL.", "swEmailAlert send override", ex, false, false);
                            }
                            else
                            {
                                throw new swCustomException(ex.Message, "swEmailAlert send override", ex);
                            }
                        }
               }
           }
           catch (swCustomException cex){
              // Catches the validation exceptions thrown above as well as the wrapped send errors.
              // Nothing is rethrown, because a worker thread has no caller to receive it.
              MessageBox.Show("Failed to send email alert. " + cex.UserMessage, "Email Alert Error");
              return;
           }
           catch(Exception exe){
              MessageBox.Show("Failed to send email alert. " + exe.Message, "Email Alert Error");
              return;
           }
           finally{
                // Sent on every path, including the early return and the error paths.
                if (localMailEvent != null)
                {
                    localMailEvent(false);
                }
           }
        }

        /// <summary>
        /// This is just a temporary method to test an email without adding
        /// it to the queue.
        /// </summary>
        public static void sendTest(string pMailServer, int pMailPort, string pUserName, string pPassword, 
                                    bool pUseDefaultCredentials, bool pUseSSL, bool pAllowSelfSigned, string pToAddress, string pFromAddress, 
                                    string pSubject, string pContent, bool pIsHTMLContent){
            // Synchronous counterpart of sendThread that uses only its arguments. It holds mLock
            // for the whole attempt, and unlike a queued send it throws its errors to the caller.
            lock (mLock)
            {
               /* Email Address validation */
               if (validEmail(pToAddress) == false)
               {
                   throw new swCustomException("The To Email Address for Email Alerts is Invalid. " +
                       "It must not contain any spaces and must be of the form: a@b.c", "swEmailAlert send");
               }

               validate(pMailPort, pSubject, pMailServer, pFromAddress);

               // Cleared when the test returns, and read by the temporary validator
               // during the test.
               mTempAllowSelfSignedCertificates = pAllowSelfSigned;

               try
               {
                   // create the Mail message
                   MailMessage sMsg = new MailMessage(pFromAddress, pToAddress, pSubject, pContent);
                   sMsg.IsBodyHtml = pIsHTMLContent;
                   sMsg.Priority = MailPriority.High;

                   // build the Mail smtp client
                   SmtpClient sClient = new SmtpClient();
                   sClient.Port = pMailPort;
                   sClient.EnableSsl = pUseSSL;
                   if (pUseSSL)
                   {
                       // Adds a process-wide handler for the duration of the SSL test.
                       System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(validateCertificateTemporary);
                   }

                   sClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                   sClient.Host = pMailServer;
                   if (pUseDefaultCredentials)
                   {
                       sClient.UseDefaultCredentials = true;
                   }
                   else
                   {
                       // Uses the overload that takes a domain, passing an empty domain.
                       sClient.Credentials = new System.Net.NetworkCredential(pUserName, pPassword,"");
                   }


                   sClient.Timeout = 15 * 1000;

                   sClient.Send(sMsg);

                }
                catch (Exception ex)
                {
                    // Same message-text classification as in sendThread, but here every case
                    // becomes a swCustomException that propagates to the caller.
                    if (ex.Message.IndexOf("Access denied") != -1)
                    {
                        throw new swCustomException("Unabled to send the email because the user name or password is Invalid.", "swEmailAlert send override", ex, false, false);
                    }
                    else if (ex.Message.IndexOf("STARTTLS") != -1)
                    {
                        throw new swCustomException("Unabled to send the email because the mail server does not support SSL.", "swEmailAlert send override", ex, false, false);
                    }
                    else
                    {
                        throw new swCustomException(ex.Message, "swEmailAlert send override", ex, false, false);
                    }
                }
                finally
                {
                    if (pUseSSL)
                    {
                        // A newly created delegate still removes the handler added above, because
                        // delegates compare equal when they have the same target and method.
                        System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(validateCertificateTemporary);
                    }
                    mTempAllowSelfSignedCertificates = false;
                }
           }           
        }
  }
}
