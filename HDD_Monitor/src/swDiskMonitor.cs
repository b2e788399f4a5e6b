/*
 * Samples per-disk write and read byte rates from the Windows PhysicalDisk performance counters
 * and keeps a short per-drive history for graphing. InitializeCounters builds one write and one
 * read counter for each disk instance. It then starts a background thread that, about once a
 * second, reads every counter, converts the value to kilobytes per second and stores it through
 * AddWritingPoint or AddReadingPoint. Callers read history with the Get*Points and GetMax*Point
 * methods, passing text that is matched as a substring of the instance name. The counter and
 * history lists are shared between that thread and callers, and mLock guards them.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Management;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Resources;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Drawing.Design;

namespace HDD_Monitor{
    public static class swDiskMonitor{

        /// <summary>
        /// Holds a write and a read counter for each instance except "_Total"; the updater tells
        /// them apart by CounterName, so their order in the list does not matter.
        /// </summary>
        static List<PerformanceCounter> mPerformanceCounters = new List<PerformanceCounter>();
        /// <summary>
        /// One holder per write-counter instance, created on that instance's first sample; each
        /// point's X is whole seconds since mUsageTime and its Y is kilobytes per second.
        /// </summary>
        static List<swUsageHolder> mWritingUsagePoints = new List<swUsageHolder>();
        /// <summary>
        /// Same layout as the write history, fed from the read counters.
        /// </summary>
        static List<swUsageHolder> mReadingUsagePoints = new List<swUsageHolder>();
        static int USAGE_POINT_LIMIT = 50;
        /// <summary>
        /// Set once any history drops a point and then stays true; nothing in this class sets it
        /// back to false.
        /// </summary>
        static bool mStartedCuttingOffValues = false;
        /// <summary>
        /// Time base for the X values of points; InitializeCounters and ClearCounters reset it so
        /// new points restart near zero seconds.
        /// </summary>
        static DateTime mUsageTime = System.DateTime.Now;
        /// <summary>
        /// InitializeCounters replaces this instance with a new thread before starting it.
        /// </summary>
        static Thread mUpdateThread = new Thread(new ThreadStart(UpdateCounters));
        /// <summary>
        /// Guards the three lists and mUsageTime; C# locks are reentrant, so locked methods can
        /// call DriveWriteCounterExists or ClearUsagePoints without blocking themselves.
        /// </summary>
        static Object mLock = new Object();

        /// <summary>
        /// Returns true only if the PhysicalDisk category and both byte-rate counters exist and at
        /// least one instance is listed; "_Total" counts as an instance here. Any exception yields
        /// false.
        /// </summary>
        public static bool CountersAvailable(){
            bool rValue = false;
            try{
                if (PerformanceCounterCategory.Exists("PhysicalDisk") && PerformanceCounterCategory.CounterExists("Disk Write Bytes/sec", "PhysicalDisk") &&
                   PerformanceCounterCategory.CounterExists("Disk Read Bytes/sec", "PhysicalDisk")){
                    PerformanceCounterCategory lPCC = new PerformanceCounterCategory("PhysicalDisk");
                    String[] lInstances = lPCC.GetInstanceNames();
                    if (lInstances != null && lInstances.Length > 0){
                        rValue = true;
                    }
                }
            }catch (Exception){
                rValue = false;
            }
            return rValue;
        }

        /// <summary>
        /// Also true after InitializeCounters if the category check failed or "_Total" was the only
        /// instance.
        /// </summary>
        public static bool isUninitialized(){
            if (mPerformanceCounters.Count == 0){
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds everything from scratch: it empties the counters and histories, resets the time
        /// base, adds counters for the current instances and then starts the updater thread.
        /// </summary>
        public static void InitializeCounters(){
            try{
                lock (mLock){
                    mPerformanceCounters.Clear();
                    mWritingUsagePoints.Clear();
                    mReadingUsagePoints.Clear();
                    mUsageTime = System.DateTime.Now;
                    if (PerformanceCounterCategory.Exists("PhysicalDisk") && PerformanceCounterCategory.CounterExists("Disk Write Bytes/sec", "PhysicalDisk") &&
                       PerformanceCounterCategory.CounterExists("Disk Read Bytes/sec", "PhysicalDisk")){
                        PerformanceCounterCategory lPCC = new PerformanceCounterCategory("PhysicalDisk");
                        String[] lInstances = lPCC.GetInstanceNames();
                        for (int i = 0; i < lInstances.Length; ++i){
                            if (lInstances[i].Equals("_Total") == false){ //excludes total drive to avoid jacking up our calculations
                                PerformanceCounter lPC = new PerformanceCounter("PhysicalDisk", "Disk Write Bytes/sec", lInstances[i]);
                                if (lPC != null){
                                    // The first NextValue on a rate counter has no earlier sample
                                    // to compare with, so it is read once here to make the
                                    // updater's first reading a real rate.
                                    lPC.NextValue();
                                    mPerformanceCounters.Add(lPC);
                                }
                                lPC = new PerformanceCounter("PhysicalDisk", "Disk Read Bytes/sec", lInstances[i]);
                                if (lPC != null){
                                    lPC.NextValue();
                                    mPerformanceCounters.Add(lPC);
                                }
                            }
                        }
                    }
                }
                // Started outside the lock; if anything inside the lock throws, the catch skips
                // this step and no updater runs.
                mUpdateThread = new Thread(new ThreadStart(UpdateCounters));
                mUpdateThread.Start();
            }catch (Exception){ }
        }

        /// <summary>
        /// Empties counters and histories, then stops the updater while holding the lock, so the
        /// thread cannot be inside a sampling pass at that moment.
        /// </summary>
        public static void UninitializeCounters(){
            try{
                lock (mLock){
                    mPerformanceCounters.Clear();
                    mWritingUsagePoints.Clear();
                    mReadingUsagePoints.Clear();
                    mUpdateThread.Abort();
                    mUpdateThread = null;
                }
            }catch (Exception){ }
        }

        /// <summary>
        /// Keeps the counters and the history holders but empties their points and zeroes their
        /// maxima; resetting mUsageTime makes the next point's X start again near zero.
        /// </summary>
        public static void ClearCounters(){
            try{
                lock (mLock){
                    for (int i = 0; i < mReadingUsagePoints.Count; ++i){
                        mReadingUsagePoints[i].mMaxPoint = 0;
                        mReadingUsagePoints[i].mUsagePoints.Clear();
                    }
                    for (int i = 0; i < mWritingUsagePoints.Count; ++i){
                        mWritingUsagePoints[i].mMaxPoint = 0;
                        mWritingUsagePoints[i].mUsagePoints.Clear();
                    }
                    mUsageTime = System.DateTime.Now;
                }
            }catch (Exception){ }
        }
        
        /// <summary>
        /// Brings the counter list in line with the current instance list, adding counters for new
        /// disks and dropping counters (and their history points) for disks that are gone.
        /// </summary>
        public static void RefreshCounters(){
            try{
                lock (mLock){
                    if (PerformanceCounterCategory.Exists("PhysicalDisk") && PerformanceCounterCategory.CounterExists("Disk Write Bytes/sec", "PhysicalDisk") &&
                       PerformanceCounterCategory.CounterExists("Disk Read Bytes/sec", "PhysicalDisk")){
                        PerformanceCounterCategory lPCC = new PerformanceCounterCategory("PhysicalDisk");
                        String[] lInstances = lPCC.GetInstanceNames();
                        // Like InitializeCounters, this loop skips "_Total", so a refresh never
                        // adds counters for it.
                        for (int i = 0; i < lInstances.Length; ++i){ //go through all received instances
                            if (lInstances[i].Equals("_Total")){
                                continue;
                            }
                            if (DriveWriteCounterExists(lInstances[i]) == false){ //if hard drive isn't in counters the add it
                                PerformanceCounter lPC = new PerformanceCounter("PhysicalDisk", "Disk Write Bytes/sec", lInstances[i]);
                                if (lPC != null){
                                    lPC.NextValue();
                                    mPerformanceCounters.Add(lPC);
                                }                                                              
                            }
                            if (DriveReadCounterExists(lInstances[i]) == false){ //if hard drive isn't in counters the add it
                                PerformanceCounter lPC = new PerformanceCounter("PhysicalDisk", "Disk Read Bytes/sec", lInstances[i]);
                                if (lPC != null){
                                    lPC.NextValue();
                                    mPerformanceCounters.Add(lPC);
                                }
                            }
                        }
                        // An instance absent from the current list loses its counter. Its history
                        // holder stays in place but has its points emptied.
                        for (int i = 0; i < mPerformanceCounters.Count; ++i){
                            bool lFound = false;
                            for (int j = 0; j < lInstances.Length; ++j){
                                if (mPerformanceCounters[i].InstanceName.Equals(lInstances[j], StringComparison.OrdinalIgnoreCase)){
                                    lFound = true;
                                    break;
                                }
                            }
                            if (lFound == false){
                                ClearUsagePoints(mPerformanceCounters[i].InstanceName);
                                mPerformanceCounters.RemoveAt(i);
                                // RemoveAt shifts later entries down, so the index steps back. For
                                // example, after removing entry 2, the old entry 3 is now at 2 and
                                // is checked next.
                                --i;
                            }
                        }
                    }
                }
            }catch (Exception){ }
        }

        /// <summary>
        /// Matches the first write counter whose instance name contains pDriveLetter (ordinal,
        /// case-sensitive); for example "C:" matches any instance whose name includes "C:".
        /// </summary>
        public static bool DriveWriteCounterExists(String pDriveLetter){
            try{
                lock (mLock){
                    for (int i = 0; i < mPerformanceCounters.Count; ++i){
                        if (mPerformanceCounters[i].CounterName.IndexOf("Disk Write Bytes/sec", StringComparison.OrdinalIgnoreCase) != -1 && mPerformanceCounters[i].InstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                            return true;
                        }
                    }
                }
            }catch (Exception){
                return false;
            }
            return false;
        }

        public static float GetDriveWriterUsage(String pDriveLetter){
            try{
                lock (mLock){
                    for (int i = 0; i < mPerformanceCounters.Count; ++i){
                        if (mPerformanceCounters[i].CounterName.IndexOf("Disk Write Bytes/sec", StringComparison.OrdinalIgnoreCase) != -1 && mPerformanceCounters[i].InstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                            // Returns raw bytes per second, not kilobytes. This NextValue also
                            // advances the counter's shared sample, so the updater's next value
                            // covers a shorter interval.
                            return mPerformanceCounters[i].NextValue();
                        }
                    }
                }
            }catch (Exception){
                return 0.0f;
            }
            return 0.0f;
        }

        /// <summary>
        /// Same substring matching as DriveWriteCounterExists, applied to read counters.
        /// </summary>
        public static bool DriveReadCounterExists(String pDriveLetter){
            try{
                lock (mLock){
                    for (int i = 0; i < mPerformanceCounters.Count; ++i){
                        if (mPerformanceCounters[i].CounterName.IndexOf("Disk Read Bytes/sec", StringComparison.OrdinalIgnoreCase) != -1 && mPerformanceCounters[i].InstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                            return true;
                        }
                    }
                }
            }catch (Exception){
                return false;
            }
            return false;
        }

        public static float GetDriveReaderUsage(String pDriveLetter){
            try{
                lock (mLock){
                    for (int i = 0; i < mPerformanceCounters.Count; ++i){
                        if (mPerformanceCounters[i].CounterName.IndexOf("Disk Read Bytes/sec", StringComparison.OrdinalIgnoreCase) != -1 && mPerformanceCounters[i].InstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                            // Raw bytes per second; like the write variant, calling it moves the
                            // updater's sample baseline.
                            return mPerformanceCounters[i].NextValue();
                        }
                    }
                }
            }catch (Exception){
                return 0.0f;
            }
            return 0.0f;
        }

        /// <summary>
        /// Read without taking the lock.
        /// </summary>
        public static bool GetStartedCuttingOffValues(){
            return mStartedCuttingOffValues;
        }

        /// <summary>
        /// Clears only the first matching holder in each history; callers already hold mLock, which
        /// the reentrant lock allows.
        /// </summary>
        private static void ClearUsagePoints(String pDriveLetter){
            lock (mLock){
                for (int i = 0; i < mWritingUsagePoints.Count; ++i){
                    if (mWritingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        mWritingUsagePoints[i].mUsagePoints.Clear();
                        break;
                    }
                }
                for (int i = 0; i < mReadingUsagePoints.Count; ++i){
                    if (mReadingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        mReadingUsagePoints[i].mUsagePoints.Clear();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy, so the caller can iterate without holding the lock while the updater
        /// keeps adding points; an unknown drive gives an empty list.
        /// </summary>
        public static List<Point> GetWritingPoints(String pDriveLetter){
            lock (mLock){
                for (int i = 0; i < mWritingUsagePoints.Count; ++i){
                    if (mWritingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        List<Point> lPoints = new List<Point>();
                        for (int j = 0; j < mWritingUsagePoints[i].mUsagePoints.Count; ++j){
                            lPoints.Add(mWritingUsagePoints[i].mUsagePoints[j]);
                        }
                        return lPoints;
                    }
                }
                return new List<Point>();
            }
        }

        /// <summary>
        /// Highest write rate seen since the last clear, even if that point has since been dropped
        /// from the 50-point window; returns 0 for an unknown drive.
        /// </summary>
        public static int GetMaxWritingPoint(String pDriveLetter){
            lock (mLock){
                for (int i = 0; i < mWritingUsagePoints.Count; ++i){
                    if (mWritingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        return mWritingUsagePoints[i].mMaxPoint; 
                    }
                }
                return 0;
            }
        }

        public static List<Point> GetReadingPoints(String pDriveLetter){
            lock (mLock){
                for (int i = 0; i < mReadingUsagePoints.Count; ++i){
                    if (mReadingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        List<Point> lPoints = new List<Point>();
                        for (int j = 0; j < mReadingUsagePoints[i].mUsagePoints.Count; ++j){
                            lPoints.Add(mReadingUsagePoints[i].mUsagePoints[j]);
                        }
                        return lPoints;
                    }
                }
                return new List<Point>();
            }
        }

        /// <summary>
        /// Read-side counterpart of GetMaxWritingPoint, with the same 0 result for an unknown
        /// drive.
        /// </summary>
        public static int GetMaxReadingPoint(String pDriveLetter){
            lock (mLock){
                for (int i = 0; i < mReadingUsagePoints.Count; ++i){
                    if (mReadingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        return mReadingUsagePoints[i].mMaxPoint;
                    }
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Merges a sample into the matching write holder, one point per whole second, or creates a
        /// holder when none matches.
        /// </summary>
        private static void AddWritingPoint(String pDriveLetter, int pCurrentUsage){
            lock (mLock){
                TimeSpan lTimeSinceStart = DateTime.Now - mUsageTime;
                for (int i = 0; i < mWritingUsagePoints.Count; ++i){
                    if (mWritingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        int lSeconds = (int)lTimeSinceStart.TotalSeconds;

                        // The maximum is updated before the same-second check, so samples merged
                        // into an existing point still count toward it.
                        if (mWritingUsagePoints[i].mMaxPoint < pCurrentUsage){
                            mWritingUsagePoints[i].mMaxPoint = pCurrentUsage;
                        }
                        // If this second already has a point, the larger value is kept. For
                        // example, samples of 300 at 12.2 s and 500 at 12.8 s leave a single point
                        // (12, 500).
                        for (int j = 0; j < mWritingUsagePoints[i].mUsagePoints.Count; ++j){
                            if (mWritingUsagePoints[i].mUsagePoints[j].X == lSeconds){
                                if (mWritingUsagePoints[i].mUsagePoints[j].Y < pCurrentUsage){
                                    mWritingUsagePoints[i].mUsagePoints[j] = new Point(mWritingUsagePoints[i].mUsagePoints[j].X, pCurrentUsage);
                                }
                                return;
                            }
                        }
                        // Keeps at most USAGE_POINT_LIMIT points by dropping the oldest. With 50
                        // points at X 0..49, a sample at 50 s removes X 0.
                        if (mWritingUsagePoints[i].mUsagePoints.Count >= USAGE_POINT_LIMIT){
                            mWritingUsagePoints[i].mUsagePoints.RemoveAt(0);
                            mStartedCuttingOffValues = true;
                        }
                        mWritingUsagePoints[i].mUsagePoints.Add(new Point(lSeconds, pCurrentUsage));
                        return;
                    }
                }
                {//if we get here, there are no previous values so lets add them
                    // Uses pDriveLetter as the holder's name; the updater passes the full
                    // InstanceName, so later substring lookups by drive letter find it.
                    swUsageHolder lUsageHolder = new swUsageHolder();
                    lUsageHolder.mInstanceName = pDriveLetter;
                    lUsageHolder.mMaxPoint = pCurrentUsage;
                    lUsageHolder.mUsagePoints.Add(new Point((int)lTimeSinceStart.TotalSeconds, pCurrentUsage));
                    mWritingUsagePoints.Add(lUsageHolder);
                }
            }
        }
                
        /// <summary>
        /// Read-side counterpart of AddWritingPoint, with the same per-second merge, maximum
        /// tracking and 50-point limit.
        /// </summary>
        private static void AddReadingPoint(String pDriveLetter, int pCurrentUsage){
            lock (mLock){
                TimeSpan lTimeSinceStart = DateTime.Now - mUsageTime;
                for (int i = 0; i < mReadingUsagePoints.Count; ++i){
                    if (mReadingUsagePoints[i].mInstanceName.IndexOf(pDriveLetter, StringComparison.Ordinal) != -1){
                        int lSeconds = (int)lTimeSinceStart.TotalSeconds;

                        if (mReadingUsagePoints[i].mMaxPoint < pCurrentUsage){
                            mReadingUsagePoints[i].mMaxPoint = pCurrentUsage;
                        }
                        for (int j = 0; j < mReadingUsagePoints[i].mUsagePoints.Count; ++j){
                            if (mReadingUsagePoints[i].mUsagePoints[j].X == lSeconds){
                                if (mReadingUsagePoints[i].mUsagePoints[j].Y < pCurrentUsage){
                                    mReadingUsagePoints[i].mUsagePoints[j] = new Point(mReadingUsagePoints[i].mUsagePoints[j].X, pCurrentUsage);
                                }
                                return;
                            }
                        }
                        if (mReadingUsagePoints[i].mUsagePoints.Count >= USAGE_POINT_LIMIT){
                            mReadingUsagePoints[i].mUsagePoints.RemoveAt(0);
                            mStartedCuttingOffValues = true;
                        }
                        mReadingUsagePoints[i].mUsagePoints.Add(new Point(lSeconds, pCurrentUsage));
                        return;
                    }
                }
                {//if we get here, there are no previous values so lets add them
                    swUsageHolder lUsageHolder = new swUsageHolder();
                    lUsageHolder.mInstanceName = pDriveLetter;
                    lUsageHolder.mMaxPoint = pCurrentUsage;
                    lUsageHolder.mUsagePoints.Add(new Point((int)lTimeSinceStart.TotalSeconds, pCurrentUsage));
                    mReadingUsagePoints.Add(lUsageHolder);
                }
            }
        }
                
        /// <summary>
        /// Updater thread body: it loops until aborted and, after more than one second has passed
        /// since the last pass, samples every counter under the lock.
        /// </summary>
        private static void UpdateCounters(){
            DateTime lTime = System.DateTime.Now;
            while (true){
                try{
                    // When one second has not yet passed, the loop repeats at once without
                    // sleeping.
                    if ((System.DateTime.Now - lTime).TotalSeconds > 1){//ensures that we have no more then 1 point a second
                        lTime = System.DateTime.Now;
                        lock (mLock){
                            for (int i = 0; i < mPerformanceCounters.Count; ++i){
                                // A failing counter only skips its own sample; the rest of the
                                // pass continues.
                                try{
                                    float lValue = mPerformanceCounters[i].NextValue();
                                    // Converts bytes to kilobytes per second before truncating to
                                    // int; for example 2,097,152 bytes per second becomes 2048.
                                    if (lValue != 0.0f){//convert to kilobytes
                                        lValue /= 1024.0f;
                                    }
                                    if (mPerformanceCounters[i].CounterName.IndexOf("Disk Write Bytes/sec", StringComparison.OrdinalIgnoreCase) != -1){
                                        AddWritingPoint(mPerformanceCounters[i].InstanceName, (int)lValue);
                                    }else if (mPerformanceCounters[i].CounterName.IndexOf("Disk Read Bytes/sec", StringComparison.OrdinalIgnoreCase) != -1){
                                        AddReadingPoint(mPerformanceCounters[i].InstanceName, (int)lValue);
                                    }
                                }catch (Exception){}
                            }
                        }
                        TimeSpan lSpan = System.DateTime.Now - lTime;
                        // Sleeps for the rest of the second; for example, a 30 ms pass sleeps 970
                        // ms. Passes of 995 ms or longer, and measurements of 0 ms or less, skip
                        // the sleep.
                        int lSleepTime = 1000 - (int)lSpan.TotalMilliseconds;
                        if (lSleepTime >= 5 && lSleepTime <= 999){
                            Thread.Sleep(lSleepTime);
                        }
                    }
                }catch (Exception){ }
            }
        }

    }
}
