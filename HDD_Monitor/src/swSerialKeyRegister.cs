/*
 * Keeps a program's serial key and trial start time in the registry, under a per-program subkey of
 * both the current user and local machine hives, with each value AES-encrypted and stored as hex
 * text. A serial is accepted when its sixteen hex digits, decrypted with 3DES under the program
 * key, yield eight characters whose reordered first three match the product code. Serial reads
 * look in the current user hive first and turn to the local machine only when the user subkey is
 * missing. The trial clock starts on the first hasTrialPeriod call that finds an Installed flag of
 * 1 and no start time, and getTrialPeriod reports ticks elapsed since then.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace HDD_Monitor
{
    public static class swSerialKeyRegister
    {  
        #region Class Variables
        
        /// <summary>
        /// Registry path under which the program subkey is placed; both hives use the same combined
        /// path.
        /// </summary>
        private static string mBaseDirectory = @"Software\Synodex";
        private static string mProgramName = "HDDMonitor";
        /// <summary>
        /// When false, getTrialPeriod and getTrialTimeLimit return 0 and hasTrialPeriod returns
        /// false without touching the registry.
        /// </summary>
        private static bool mTrialPeriodAllowed = true;
        /// <summary>
        /// Trial length in ticks: TicksPerDay is 864,000,000,000, so 14 days is 12,096,000,000,000
        /// ticks, compared against DateTime.Now.Ticks minus the stored start.
        /// </summary>
        private static long mTrialTimeLimit = TimeSpan.TicksPerDay * 14;
        /// <summary>
        /// Names of the registry values: the encrypted trial start ticks, the installation flag
        /// read as text and compared with "1", and the encrypted serial key.
        /// </summary>
        private static string mTrial = "TrialStart";
        private static string mInstalled = "Installed";
        private static string mSerialK = "SK";
        /// <summary>
        /// Key for the 3DES check of serials; as ASCII bytes it must have a length TripleDES
        /// accepts, and it also seeds the IV through get3DESIV.
        /// </summary>
        private static string mProgramKey = "PROGRAM_KEY_PLACEHOLDER0";
        /// <summary>
        /// Compared ordinally, so case matters, with the first three characters of the reordered
        /// decrypted serial.
        /// </summary>
        private static string mProductCode = "DXZ";
        /// <summary>
        /// Number of hex characters kept from the MD5 digest; 3DES needs an 8-byte IV, and each
        /// kept character becomes one ASCII byte.
        /// </summary>
        private static int mProgramIVSize = 8;

        #endregion

        #region Security Methods

        /// <summary>
        /// Builds the IV from the lowercase hex MD5 of the input: 16 digest bytes give 32 hex
        /// characters, of which the first mProgramIVSize are returned, so the same input always
        /// yields the same IV.
        /// </summary>
        private static string get3DESIV(string pInput)
        {
            MD5 tHash = MD5.Create();
            byte[] tHashBytes = tHash.ComputeHash(Encoding.Default.GetBytes(pInput));
            StringBuilder tStringHashed = new StringBuilder();
            for (int tCounter = 0; tCounter < tHashBytes.Length; tCounter++)
            {
                tStringHashed.Append(tHashBytes[tCounter].ToString("x2"));
            }

            // Strictly greater: with 32 hex characters available, the throw below is reached only
            // if mProgramIVSize is set to 32 or more.
            if (tStringHashed.Length > mProgramIVSize)
            {
                return tStringHashed.ToString().Substring(0, mProgramIVSize);
            }

            throw new Exception("Encryption Error: Can not generate an IV of this length.");
        }

        /// <summary>
        /// Encrypts text with AES in ECB mode without padding and returns uppercase hex, two
        /// characters per byte. Text is first padded with spaces to a multiple of 16 characters,
        /// e.g. a 19-character serial becomes 32 characters, 32 bytes and 64 hex characters.
        /// </summary>
        private static string encodeAES(string pText, string pKey, string pIV)
        {
            // The remainder is 16 when the length is already a multiple of 16, including empty
            // text, and then nothing is added; empty text encrypts to an empty string.
            int tRemainder = (16 - (pText.Length % 16));
            if (tRemainder != 16)
            {
                string tExpandedString = pText;
                for (int tCounter = 0; tCounter < tRemainder; tCounter++)
                {
                    tExpandedString += " ";
                }

                pText = tExpandedString;
            }

            AesCryptoServiceProvider tAES = new AesCryptoServiceProvider();
            tAES.Mode = CipherMode.ECB;
            // Without a padding mode the input must be a whole number of blocks, which the space
            // padding above gives because ASCII encoding yields one byte per character.
            tAES.Padding = PaddingMode.None;
            // Key and IV are the ASCII bytes of the strings, so their lengths must be sizes AES
            // accepts or the setters throw.
            tAES.Key = System.Text.Encoding.ASCII.GetBytes(pKey);
            tAES.IV = System.Text.Encoding.ASCII.GetBytes(pIV);

            System.IO.MemoryStream tMemoryStream = new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(pText));
            // Read mode pulls the plaintext through the encryptor, so reading as many bytes as the
            // input holds yields ciphertext of the same length.
            System.Security.Cryptography.CryptoStream tCryptoStream = new System.Security.Cryptography.CryptoStream(tMemoryStream, tAES.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
            System.IO.StreamReader tStreamReader = new System.IO.StreamReader(tCryptoStream);
            byte[] tOutText = new byte[tMemoryStream.Length];
            tCryptoStream.Read(tOutText, 0, (int)tMemoryStream.Length);
            // BitConverter gives pairs like "0A-FF"; removing the dashes leaves the hex string
            // that decodeAES parses back.
            string tOutputString = BitConverter.ToString(tOutText).Replace("-", "");

            tStreamReader.Close();
            tCryptoStream.Close();
            tMemoryStream.Close();

            return tOutputString;
        }

        /// <summary>
        /// Reverses encodeAES: parses the hex text two characters per byte, decrypts with the same
        /// key, IV and mode, and trims, which strips the padding spaces along with any whitespace
        /// the original text had at its ends. An odd-length input makes the last pair read past the
        /// end of the string and throw.
        /// </summary>
        private static string decodeAES(string pText, string pKey, string pIV)
        {
            AesCryptoServiceProvider tAES = new AesCryptoServiceProvider();
            tAES.Mode = CipherMode.ECB;
            tAES.Padding = PaddingMode.None;
            tAES.Key = System.Text.Encoding.ASCII.GetBytes(pKey);
            tAES.IV = System.Text.Encoding.ASCII.GetBytes(pIV);
            byte[] tBytes = new byte[pText.Length / 2];
            int tCounterL = 0;
            for (int tCounter = 0; tCounter < pText.Length; tCounter += 2)
            {
                string tOut = pText[tCounter].ToString() + pText[tCounter + 1].ToString();
                // AllowHexSpecifier accepts upper or lower case digits; a non-hex pair throws a
                // FormatException.
                tBytes[tCounterL] = byte.Parse(tOut, System.Globalization.NumberStyles.AllowHexSpecifier);
                tCounterL++;
            }

            System.IO.MemoryStream tMemoryStream = new System.IO.MemoryStream(tBytes);
            System.Security.Cryptography.CryptoStream tCryptoStream = new System.Security.Cryptography.CryptoStream(tMemoryStream, tAES.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
            System.IO.StreamReader tStreamReader = new System.IO.StreamReader(tCryptoStream);
            byte[] tOutText = new byte[tMemoryStream.Length];
            tCryptoStream.Read(tOutText, 0, (int)tMemoryStream.Length);
            tStreamReader.Close();
            tCryptoStream.Close();
            tMemoryStream.Close();
            return System.Text.Encoding.ASCII.GetString(tOutText).Trim();
        }

        /// <summary>
        /// Same hex parsing and decryption as decodeAES but with 3DES, whose 8-byte block means an
        /// entered serial's 16 hex digits form exactly one block; the decrypted bytes are read as
        /// ASCII and trimmed.
        /// </summary>
        private static string decode3DES(string pText, string pKey, string pIV)
        {
            TripleDESCryptoServiceProvider tProvider = new TripleDESCryptoServiceProvider();
            tProvider.Mode = CipherMode.ECB;
            tProvider.Padding = PaddingMode.None;
            tProvider.Key = System.Text.Encoding.ASCII.GetBytes(pKey);
            tProvider.IV = System.Text.Encoding.ASCII.GetBytes(pIV);
            byte[] tBytes = new byte[pText.Length / 2];
            int tCounterL = 0;
            for (int tCounter = 0; tCounter < pText.Length; tCounter += 2)
            {
                string tOut = pText[tCounter].ToString() + pText[tCounter + 1].ToString();
                tBytes[tCounterL] = byte.Parse(tOut, System.Globalization.NumberStyles.AllowHexSpecifier);
                tCounterL++;
            }

            System.IO.MemoryStream tMemoryStream = new System.IO.MemoryStream(tBytes);
            System.Security.Cryptography.CryptoStream tCryptoStream = new System.Security.Cryptography.CryptoStream(tMemoryStream, tProvider.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
            System.IO.StreamReader tStreamReader = new System.IO.StreamReader(tCryptoStream);
            byte[] tOutText = new byte[tMemoryStream.Length];
            tCryptoStream.Read(tOutText, 0, (int)tMemoryStream.Length);
            tStreamReader.Close();
            tCryptoStream.Close();
            tMemoryStream.Close();
            return System.Text.Encoding.ASCII.GetString(tOutText).Trim();
        }

        /// <summary>
        /// Key and IV for the AES encryption of every value this class stores in the registry;
        /// changing them makes values already stored unreadable.
        /// </summary>
        private static string mRegKey = "REG_KEY_PLACEHOLDER_0000";
        private static string mRegIV = "IV_PLACEHOLDER00";

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Returns the decrypted stored serial, or an empty string when it is missing or anything
        /// throws. The current user subkey decides the source: if it exists but has no serial
        /// value, the result is empty without checking the local machine, which is read only when
        /// that subkey is absent.
        /// </summary>
        public static string getSerialKey()
        {
            try
            {
                // Setup key.
                string tKey = swPathCombine.localWindows(mBaseDirectory, mProgramName);

                // Opened writable although only read; the open can throw when write access is
                // denied, and the catch turns that into an empty result.
                RegistryKey tRegistryKey = Registry.CurrentUser.OpenSubKey(tKey, true);
                if (tRegistryKey != null)
                {
                    object tIsTrial = tRegistryKey.GetValue(mSerialK, null);
                    if (tIsTrial != null)
                    {
                        tRegistryKey.Close();

                        // Contains the key.
                        return decodeAES(tIsTrial.ToString(), mRegKey, mRegIV);
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    // Determine whether the key exists in the local machine.
                    tRegistryKey = Registry.LocalMachine.OpenSubKey(tKey, false);
                    if (tRegistryKey != null)
                    {
                        object tIsTrial = tRegistryKey.GetValue(mSerialK, null);
                        if (tIsTrial != null)
                        {
                            tRegistryKey.Close();

                            // Contains the key.
                            return decodeAES(tIsTrial.ToString(), mRegKey, mRegIV);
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
            }
            catch (Exception)
            {
                return "";
            }
        }
        
        /// <summary>
        /// Stores pSerial as given, without validating it, AES-encrypted in both hives, creating
        /// the subkey where missing. Errors for the current user propagate to the caller, while any
        /// error for the local machine, such as lacking rights to write there, is swallowed,
        /// leaving the serial only in the current user hive.
        /// </summary>
        public static void setSerialKey(string pSerial)
        {
            // Setup key.
            string tKey = swPathCombine.localWindows(mBaseDirectory, mProgramName);

            // Add to the current user.
            RegistryKey tRegistryKey = Registry.CurrentUser.OpenSubKey(tKey, true);
            if (tRegistryKey != null)
            {
                // Both branches write the same encrypted value; they differ only in whether the
                // subkey had to be created first.
                tRegistryKey.SetValue(mSerialK, encodeAES(pSerial, mRegKey, mRegIV));
                tRegistryKey.Close();
            }
            else
            {
                tRegistryKey = Registry.CurrentUser.CreateSubKey(tKey);
                tRegistryKey.SetValue(mSerialK, encodeAES(pSerial, mRegKey, mRegIV));
                tRegistryKey.Close();
            }

            // Add to the local machine.
            try
            {
                tRegistryKey = Registry.LocalMachine.OpenSubKey(tKey, true);
                if (tRegistryKey != null)
                {
                    tRegistryKey.SetValue(mSerialK, encodeAES(pSerial, mRegKey, mRegIV));
                    tRegistryKey.Close();
                }
                else
                {
                    tRegistryKey = Registry.LocalMachine.CreateSubKey(tKey);
                    tRegistryKey.SetValue(mSerialK, encodeAES(pSerial, mRegKey, mRegIV));
                    tRegistryKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Checks a serial typed by the user, e.g. four groups of four hex digits joined by dashes:
        /// 19 characters, dashes removed to 16 hex digits, which 3DES turns into one 8-byte block.
        /// </summary>
        public static bool isValidSerialKey(string pKey)
        {
            try
            {
                if (pKey.Length == 19)
                {
                    string[] tSplitKey = pKey.Split('-');
                    string tJointKey = "";
                    for (int i = 0; i < tSplitKey.Length; i++)
                    {
                        tJointKey += tSplitKey[i];
                    }
                    // Length 19 before and 16 after removing dashes means exactly three dashes in
                    // any position. The 16 digits are then decrypted with mProgramKey, and a
                    // trimmed result shorter than eight characters fails.
                    if (tJointKey.Length == 16)
                    {
                        // Decode.
                        tJointKey = decode3DES(tJointKey, mProgramKey, get3DESIV(mProgramKey));

                        // Check if in eight digit format.
                        if (tJointKey.Length == 8)
                        {
                            // We know there are eight chars, now mix them up.
                            tJointKey = "" + tJointKey[1] + tJointKey[3] + tJointKey[4] + tJointKey[0] + tJointKey[2] + tJointKey[5] + tJointKey[6] + tJointKey[7];

                            // Final check.
                            if (tJointKey.Substring(0, 3).Equals(mProductCode, StringComparison.Ordinal))
                            {
                                // Reached only when the reordered text starts with mProductCode;
                                // the reorder takes decrypted indexes 1,3,4,0,2,5,6,7, so the code
                                // must sit at decrypted positions 1, 3 and 4.
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Non-hex digits, a null pKey and crypto errors all end here as false.
                return false;
            }
        }

        /// <summary>
        /// Checks a serial as stored in the registry: AES-decodes it, drops the dashes and applies
        /// the same 3DES and product code test as isValidSerialKey, without its length checks;
        /// exceptions, e.g. from a stored value of the wrong length, go to the caller.
        /// </summary>
        private static bool verifySerialKey(string pSerialKey)
        {
            // Extract the key from the value.
            string tKey = decodeAES(pSerialKey, mRegKey, mRegIV);
            string[] tSplitKey = tKey.Split('-');
            string tJointKey = "";
            for (int i = 0; i < tSplitKey.Length; i++)
            {
                tJointKey += tSplitKey[i];
            }

            tJointKey = decode3DES(tJointKey, mProgramKey, get3DESIV(mProgramKey));
            // Trim in decode3DES shortens any block with whitespace at either end, so such blocks
            // fail here.
            if (tJointKey.Length == 8)
            {
                // We know there are eight chars, now mix them up.
                tJointKey = "" + tJointKey[1] + tJointKey[3] + tJointKey[4] + tJointKey[0] + tJointKey[2] + tJointKey[5] + tJointKey[6] + tJointKey[7];

                // Example of the reorder above: decrypted "abcdefgh" becomes "bdeacfgh", whose
                // first three characters "bde" are compared with the product code.
                if (tJointKey.Substring(0, 3).Equals(mProductCode, StringComparison.Ordinal))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports whether a stored serial passes verifySerialKey, reading from the same hive
        /// getSerialKey would use. A missing subkey, a missing value or any exception gives false.
        /// </summary>
        public static bool hasValidSerialKey()
        {
            try
            {
                // Setup key.
                string tKey = swPathCombine.localWindows(mBaseDirectory, mProgramName);

                // Check permissions.
                RegistryPermission tRegPermission = new RegistryPermission(RegistryPermissionAccess.Read, tKey);
                // Demand throws a SecurityException when the calling code lacks registry read
                // permission for this path; the catch turns it into false.
                tRegPermission.Demand();

                RegistryKey tRegistryKey = Registry.CurrentUser.OpenSubKey(tKey, true);
                if (tRegistryKey != null)
                {
                    object tKeyValue = tRegistryKey.GetValue(mSerialK, null);
                    if (tKeyValue != null)
                    {
                        tRegistryKey.Close();

                        if (tKeyValue != null)
                        {
                            return verifySerialKey(tKeyValue.ToString());
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Determine whether the key exists in the local machine.
                    tRegistryKey = Registry.LocalMachine.OpenSubKey(tKey, false);
                    if (tRegistryKey != null)
                    {
                        object tKeyValue = tRegistryKey.GetValue(mSerialK, null);
                        if (tKeyValue != null)
                        {
                            tRegistryKey.Close();

                            if (tKeyValue != null)
                            {
                                return verifySerialKey(tKeyValue.ToString());
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns ticks elapsed since the stored trial start, e.g. two days after the start it
        /// returns 1,728,000,000,000. Returns 0 when trials are disabled, nothing is stored, the
        /// decrypted value is not a number or anything throws, so 0 does not tell an unstarted
        /// trial from one just begun. The local machine is read only when the current user subkey
        /// is absent.
        /// </summary>
        public static long getTrialPeriod()
        {
            try
            {
                if (mTrialPeriodAllowed == true)
                {
                    // Setup key.
                    string tKey = swPathCombine.localWindows(mBaseDirectory, mProgramName);

                    // Check the current user.
                    RegistryKey tRegistryKey = Registry.CurrentUser.OpenSubKey(tKey);
                    if (tRegistryKey != null)
                    {
                        object tValue = tRegistryKey.GetValue(mTrial, null);

                        if (tValue != null)
                        {
                            string tStringTime = decodeAES(tValue.ToString(), mRegKey, mRegIV);
                            tRegistryKey.Close();
                            long tStartTime = -1;
                            if (long.TryParse(tStringTime, out tStartTime))
                            {
                                // Uses local time ticks, so a clock set back before the start
                                // makes the result negative.
                                return (DateTime.Now.Ticks - tStartTime);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // Check the local machine instead.
                        tRegistryKey = Registry.LocalMachine.OpenSubKey(tKey);
                        if (tRegistryKey != null)
                        {
                            object tValue = tRegistryKey.GetValue(mTrial, null);
                            if (tValue != null)
                            {
                                string tStringTime = decodeAES(tValue.ToString(), mRegKey, mRegIV);
                                tRegistryKey.Close();
                                long tStartTime = -1;
                                if (long.TryParse(tStringTime, out tStartTime))
                                {
                                    return (DateTime.Now.Ticks - tStartTime);
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Limit to compare against getTrialPeriod; 0 when trials are disabled.
        /// </summary>
        public static long getTrialTimeLimit()
        {
            if (mTrialPeriodAllowed == true)
            {
                return mTrialTimeLimit;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns true while the trial runs, and starts it when an Installed flag of 1 is found
        /// with no start time yet. The start is always written, encrypted, to the current user
        /// hive. The current user subkey is checked first; if it is absent, or has neither a start
        /// time nor an Installed flag of 1, the local machine is checked.
        /// </summary>
        public static bool hasTrialPeriod()
        {
            try
            {
                if (mTrialPeriodAllowed == true)
                {
                    // Setup key.
                    string tKey = swPathCombine.localWindows(mBaseDirectory, mProgramName);

                    // Check the current user.
                    RegistryKey tRegistryKey = Registry.CurrentUser.OpenSubKey(tKey, true);
                    if (tRegistryKey != null)
                    {
                        object tValue = tRegistryKey.GetValue(mTrial, null);
                        object tInstalled = tRegistryKey.GetValue(mInstalled, null);

                        if (tValue != null)
                        {
                            string tStringTime = decodeAES(tValue.ToString(), mRegKey, mRegIV);
                            tRegistryKey.Close();
                            long tStartTime = -1;
                            if (long.TryParse(tStringTime, out tStartTime))
                            {
                                // Running means elapsed time below the limit: with 14 days, 13
                                // days 23 hours gives true and exactly 14 days gives false. A
                                // negative elapsed time from a clock set back also counts as
                                // running.
                                if ((DateTime.Now.Ticks - tStartTime) < mTrialTimeLimit)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // No start time yet: an Installed value whose text is "1", as a string
                            // or a DWORD 1, starts the trial now. Otherwise control falls through
                            // to the local machine check below.
                            if (tInstalled != null && tInstalled.ToString() == "1")
                            {
                                tRegistryKey.SetValue(mTrial, encodeAES(DateTime.Now.Ticks.ToString(), mRegKey, mRegIV));
                                tRegistryKey.Close();
                                return true;
                            }
                        }
                    }

                    // Check the local machine instead.
                    tRegistryKey = Registry.LocalMachine.OpenSubKey(tKey);
                    // The local machine key is opened read-only, which is why a trial started from
                    // its Installed flag is written to the current user hive instead.
                    if (tRegistryKey != null)
                    {
                        object tValue = tRegistryKey.GetValue(mTrial, null);
                        object tInstalled = tRegistryKey.GetValue(mInstalled, null);
                        if (tValue != null)
                        {
                            string tStringTime = decodeAES(tValue.ToString(), mRegKey, mRegIV);
                            tRegistryKey.Close();
                            long tStartTime = -1;
                            if (long.TryParse(tStringTime, out tStartTime))
                            {
                                if ((DateTime.Now.Ticks - tStartTime) < mTrialTimeLimit)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (tInstalled != null && tInstalled.ToString() == "1")
                            {
                                // Closes the read-only local machine key before the variable is
                                // reused for the writable current user key.
                                tRegistryKey.Close();

                                // Add to the current user.
                                tRegistryKey = Registry.CurrentUser.OpenSubKey(tKey, true);
                                if (tRegistryKey == null)
                                {
                                    // Creates the user subkey when missing, as happens when only
                                    // the local machine hive holds the Installed flag.
                                    tRegistryKey = Registry.CurrentUser.CreateSubKey(tKey);
                                }

                                tRegistryKey.SetValue(mTrial, encodeAES(DateTime.Now.Ticks.ToString(), mRegKey, mRegIV));
                                tRegistryKey.Close();
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Registry or decryption failures end the trial check as false.
                return false;
            }
        }

        #endregion
    }
}
