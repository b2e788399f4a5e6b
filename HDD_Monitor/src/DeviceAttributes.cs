/*
 * Loads an XML list of device attributes from the user's documents folder into a static cache and
 * looks up an attribute's description by its ID. swDeviceAttributes is the root object that
 * XmlSerializer produces, and swDeviceAttributeLookup keeps one cached instance behind a shared
 * lock. Callers call load before getAttributeDescription. After unload, lookups return an empty
 * string until the next load.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace HDD_Monitor
{
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class swDeviceAttributes
    {
        /// <summary>
        /// XmlSerializer fills this from the file, which needs the field to be public and the class
        /// to have a parameterless constructor.
        /// </summary>
        public List<swAttribute> mAttributes = new List<swAttribute>();

        /// <summary>
        /// Constructor
        /// </summary>
        public swDeviceAttributes()
        {
        }
    }

    static class swDeviceAttributeLookup
    {
        /// <summary>
        /// Null means nothing is loaded, which isLoaded and getAttributeDescription both test for.
        /// </summary>
        private static swDeviceAttributes mAttributeFile = null;
        private static String mAttributeFileLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Synodex\\HDD Monitor\\DeviceAttributes.xml";
        /// <summary>
        /// Shared by every static method, so a load, unload and lookup never run at the same time.
        /// </summary>
        private static Object mLock = new Object();

        public static bool checkFileExists()
        {
            try
            {
                lock (mLock)
                {
                    return File.Exists(mAttributeFileLocation);
                }
            }
            catch (Exception e)
            {
            }
            
            return false;
        }

        public static bool isLoaded()
        {
            lock (mLock)
            {
                if (mAttributeFile != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public static void load()
        {
            lock (mLock)
            {
                try
                {
                    if (File.Exists(mAttributeFileLocation))
                    {
                        FileStream fs = new FileStream(
                            mAttributeFileLocation, FileMode.Open);
                        XmlSerializer deserializer =
                            new XmlSerializer(typeof(swDeviceAttributes));
                        // If the file is missing or deserializing throws, the cache keeps its
                        // earlier value, so a failed reload leaves old data in place.
                        mAttributeFile = (swDeviceAttributes)deserializer.Deserialize(fs);
                        fs.Close();
                    }
                }
                catch (Exception e)
                {
                    // something went wrong when loading things in...
                }
            }
        }

        public static void unload()
        {
            lock (mLock)
            {
                mAttributeFile = null;
            }
        }

        public static String getAttributeDescription(String pID)
        {
            lock (mLock)
            {
                if (mAttributeFile != null)
                {
                    if (mAttributeFile.mAttributes != null)
                    {
                        for (int x = 0; x < mAttributeFile.mAttributes.Count; x++)
                        {
                            // The first match wins, so with duplicate IDs the earlier entry's
                            // description is returned. The comparison is exact and case-sensitive.
                            if (mAttributeFile.mAttributes[x].mID.Equals(pID))
                            {
                                return mAttributeFile.mAttributes[x].mDescription;
                            }
                        }
                    }
                }
                // Returned both when nothing is loaded and when no ID matches, so a caller cannot
                // tell these cases apart.
                return "";
            }
        }
    }
}
