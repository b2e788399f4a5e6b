using System;
using System.Linq;
using JetStandIn;
using System.Data;
using System.IO;

namespace HDD_Monitor
{
    /// <summary>
    /// Static holder for all status-log database access; it has no instances, and its only state is
    /// the static fields below, which every method reads while holding the class type lock.
    /// </summary>
    public static class swStatusLogging
    {
        /*
         * CUSTOM ENUMERATORS
         */
        #region custom enumerators

        public enum StatusLogged { NotLogged, LoggedOnce, LoggedOnceTimeLimit, LoggedTwice, NothingToLog, LogHigher };
        #endregion
        /*
         * PRIVATE VARIABLES
         * 
         * mDBLocation = string, path to the data file with ability to read and write private variables
         * mDBName = the literal path filename of the datafile
         * mTableName = the table names in the databsae related to the different types of logging
         * mLock = object to lock thread concurrency with static methods
         */
        #region private variables
        private static string mDBLocation = "StatusLog.mdb";
        /// <summary>
        /// File name of the database. setDBPath and setDBPathAsWorkingDirectory join it to a folder
        /// to form mDBLocation, which starts as this same bare name and so resolves against the
        /// process's current directory until one of them runs. copyDBToUsersDocuments looks for
        /// this name in the startup folder.
        /// </summary>
        private static string mDBName = "StatusLog.mdb";
        /// <summary>
        /// Table read and written by getLogs, alreadyLogged, addLog, deleteLog and resetTable. No
        /// method here creates it, so it has to be present in the database file already.
        /// </summary>
        private static string mTableName = "tblStatusLog";
        /// <summary>
        /// Per-attribute drive log. CheckAndCreateGenericTable builds it as StatusID,
        /// HDDSerialNumber, AttributeType, Status, Variable, Reported, LastTimeReported, and the
        /// generic check and add methods read those columns by position 0 to 6 in exactly that
        /// order, so reordering the CREATE would change what they read.
        /// </summary>
        private static string mGenericTableName = "tblGenericStatusLog";
        /// <summary>
        /// Task run log built by CheckAndCreateTaskTable as UniqueID, TaskID, Type, TaskTime,
        /// Variable, TaskCounter; alreadyLoggedTask reads TaskCounter by its position, 5.
        /// </summary>
        private static string mTaskTableName = "tblTaskStatusLog";
        /// <summary>
        /// Attribute value history with columns HistoryID, PNPID, AttributeID, CurrentTime,
        /// CurrentValue; addHistoryLog appends to it and resetHistoryTable clears a device's rows.
        /// </summary>
        private static string mHistoryTableName = "tblAttributeHistory";
        /// <summary>
        /// Maps a device PNPID, the primary key, to one AccessMethod integer; addAccessMethod
        /// inserts or updates the row and getAccessMethod reads it back.
        /// </summary>
        private static string mAccessTableName = "tblOverrideAccessMethod";
        /// <summary>
        /// Second lock, taken inside lock(typeof(swStatusLogging)) by most methods. Because every
        /// method takes the type lock first, no two methods here ever take the two locks in
        /// opposite orders.
        /// </summary>
        private static object mLock = new object();
        #endregion

        /*
         * PUBLICLY ACCESSIBLE METHODS
         * 
         * CheckAndCreateGenericTable = checks the database to make sure the table exists and if not creates it.
         * CheckAndCreateTaskTable = checks the databse to make sure the task table exists and if not creates it.
         * checkDBExists = method that checks to see if the database can be accessed currenlty
         * copyDBToUsersDocuments = copies the database from the startup application path to the user selected validated path
         * setDBPath = sets the private variable mDBLocation to the path and name of the file
         * setDBPathAsWorkingDirectory = sets the private variable mDBLocation to the database stored in the users working directory
         * getLogsGeneric = gets all the logs that are created from the hdd settings check for the specific selected parameter while regardless of reporting rules
         * getLoggedTask = gets all logs with a taskID for the monitor to check to see if the task is already reported.
         * getLoggedTask = gets all logs with a taskID, and task type which is either scheduled or triggered.
         * alreadyLoggedGeneric = runs a check to find out if a log for a hdd generic setting has already been made 
         * alreadyLoggedGenericHigher = runs the same check, treating a current value above the logged one as not logged
         * alreadyLoggedTask = checks to see if task has already been logged for this to prevent a repeating task loop
         * addLogGeneric = adds a log to the generic table for hdd settings
         * deleteLogGeneric = deletes the selected log from the database by specifing the statusID
         * addLogTask = adds a log to the task table
         * getLogs = gets all the logs that are created from the hdd settings check for the specific selected parameter while regardless of reporting rules
         * alreadyLogged = runs a check to find out if a log has already been made 
         * addLog = adds a log to the table
         * deleteLog = deletes the selected log from the database by specifing hte statusID
        */
        #region public accessibility

        public static void CheckAndCreateGenericTable()
        {
            // Makes sure the generic table exists. The ALTER COLUMN below serves as a probe: if it
            // runs, the table is there; if it throws, the table is taken to be missing and CREATE
            // TABLE runs instead.
            try
            {
                // Waits for any other logging call in progress; the lock is released before the
                // outer catch shows a dialog, because the throw leaves both lock blocks first.
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // Both the database file and the path from
                        // swConfig.getStartUpApplication() must exist; with either missing the
                        // method returns quietly and creates nothing.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Jet 4.0 OLE DB provider on the file at mDBLocation; Share Deny
                                // None lets other connections open the same file while this one is
                                // open.
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Succeeds only when the table exists, and then also sets
                                // HDDSerialNumber to TEXT(200), the width that the 200-character
                                // cuts in the logging methods match.
                                OleDbCommand oleQuery = new OleDbCommand("ALTER TABLE " + mGenericTableName + " ALTER COLUMN HDDSerialNumber TEXT(200)", oleDBConnection);
                                // Opened explicitly because ExecuteNonQuery needs an open
                                // connection, unlike the DataAdapter.Fill calls elsewhere, which
                                // open and close it themselves.
                                oleDBConnection.Open();
                                try
                                {
                                    // On an existing table this is the only statement run, so
                                    // calling the method repeatedly leaves existing rows in place.
                                    oleQuery.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                    // Any error from the probe leads here, not only a missing
                                    // table; if the table exists and the ALTER failed for another
                                    // reason, this CREATE fails as well and the error reaches the
                                    // catch below. StatusID is a COUNTER, so the database assigns
                                    // it on each insert.
                                    oleQuery.CommandText = "CREATE TABLE " + mGenericTableName + " (StatusID COUNTER PRIMARY KEY, HDDSerialNumber TEXT(200), AttributeType INTEGER, Status TEXT(200), Variable TEXT(200), Reported INTEGER, LastTimeReported INTEGER)";
                                    oleQuery.ExecuteNonQuery();
                                }
                            }
                            catch (Exception j)
                            {
                                 // Rethrown as swCustomException so the outer catch handles it
                                 // after both locks have been released.
                                 throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLogged", j);
                            }
                            finally
                            {
                                // The connection is null only if its constructor threw; otherwise
                                // it is closed and disposed whether the statements succeeded or
                                // not.
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                    }
                }
            }

            catch (swCustomException r)
            {
                // The modal dialog opens with no lock held, so other threads can keep logging
                // while it is on screen; the method then returns normally and the caller sees no
                // exception.
                frmCustomException exceptionViewer = new frmCustomException(r, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception t)
            {
                // Handles anything not already wrapped, such as a failure inside File.Exists or
                // swConfig.getStartUpApplication, and shows it the same way.
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to access the StatusLog Database", "CheckAndCreateGenericTable", t), "Status Log Error");
                exceptionViewer.ShowDialog();
            }

        }

        /// <summary>
        /// Same probe-then-create sequence as CheckAndCreateGenericTable, applied to the task table
        /// with TaskID as the probed column; failures end in the same dialog.
        /// </summary>
        public static void CheckAndCreateTaskTable()
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // Nothing is created when either file is missing, and no dialog is shown
                        // for that case.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // ALTER COLUMN on TaskID doubles as the existence test and fixes
                                // its width at TEXT(200), matching the cuts in addLogTask,
                                // alreadyLoggedTask and the two-argument getLoggedTask.
                                OleDbCommand oleQuery = new OleDbCommand("ALTER TABLE " + mTaskTableName + " ALTER COLUMN TaskID TEXT(200)", oleDBConnection);
                                oleDBConnection.Open();
                                try
                                {
                                    // A successful probe means the table is already there and its
                                    // rows are kept.
                                    oleQuery.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                    // The column order fixes the positions that SELECT * returns:
                                    // TaskCounter lands at index 5, which alreadyLoggedTask
                                    // compares with the repeat count.
                                    oleQuery.CommandText = "CREATE TABLE " + mTaskTableName + " (UniqueID COUNTER PRIMARY KEY, TaskID TEXT(200), Type INTEGER, TaskTime Text(200), Variable TEXT(200), TaskCounter INTEGER)";
                                    oleQuery.ExecuteNonQuery();
                                }
                            }
                            catch (Exception j)
                            {
                                // A CREATE that also fails ends up here and is passed out to the
                                // dialog handler below.
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLogged", j);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                    }
                }
            }

            catch (swCustomException r)
            {
                // Shown after the locks are released; the method returns normally afterwards.
                frmCustomException exceptionViewer = new frmCustomException(r, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception t)
            {
                // Wraps errors that escaped the inner handler, for example from the file checks.
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "CheckAndCreateTaskTable", t), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Probe-then-create for the access-method table. Unlike the generic and task versions,
        /// every failure here ends in the empty catches at the bottom, so a caller gets no sign
        /// that the table could not be made.
        /// </summary>
        public static void CheckAndCreateAccessMethodTable()
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // Same two-file guard as the other CheckAndCreate methods; with a file
                        // missing the method simply returns.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // PNPID is the probed column; TEXT(200) matches the 200-character
                                // cut in getAccessMethod and addAccessMethod.
                                OleDbCommand oleQuery = new OleDbCommand("ALTER TABLE " + mAccessTableName + " ALTER COLUMN PNPID TEXT(200)", oleDBConnection);
                                oleDBConnection.Open();
                                try
                                {
                                    // Success means the table exists and keeps its rows.
                                    oleQuery.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                    // PNPID is the primary key, so the table holds at most one row
                                    // per device, which is why addAccessMethod looks for an
                                    // existing row and updates it rather than inserting a second.
                                    oleQuery.CommandText = "CREATE TABLE " + mAccessTableName + " (PNPID TEXT(200) PRIMARY KEY, AccessMethod INTEGER)";
                                    oleQuery.ExecuteNonQuery();
                                }
                            }
                            catch (Exception e)
                            {
                                // Wrapped only to be discarded by the outer catch, which shows
                                // nothing.
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "CheckAndCreateAccessTable", e);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                    }
                }
            }

            catch (swCustomException)
            {
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Deletes the access-method row for a device, matching PNPID against either argument, so a
        /// row keyed by the serial number or by the PNP id is removed. Errors are ignored and the
        /// method always returns normally.
        /// </summary>
        public static void resetAccessTable(string pSerialNumber, string pPNPID)
        {
            try
            {
                // Only the type lock is taken here; that still keeps out every other method, since
                // each one takes it first.
                lock (typeof(swStatusLogging))
                {
                    // Unlike most methods, only the database file is checked; the startup
                    // application file is not required.
                    if (File.Exists(mDBLocation))
                    {
                        OleDbConnection oleDBConnection = null;
                        try
                        {
                            oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                            // The two '?' markers are bound by position, so the first Add fills
                            // the first PNPID test and the second Add the second; the parameter
                            // names play no part in the matching.
                            OleDbCommand oleQuery = new OleDbCommand("DELETE * FROM " + mAccessTableName + " WHERE PNPID = ? OR PNPID = ?", oleDBConnection);
                            oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pSerialNumber));
                            oleQuery.Parameters.Add(new OleDbParameter("PNP", pPNPID));
                            oleDBConnection.Open();
                            // Deleting a PNPID that has no row affects nothing and raises no
                            // error.
                            oleQuery.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (oleDBConnection != null)
                            { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                        }
                    }
                }
            }

            catch (swCustomException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Probe-then-create for the history table; as in CheckAndCreateAccessMethodTable, failures
        /// are swallowed without a dialog.
        /// </summary>
        public static void CheckAndCreateHistoryTable()
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // Returns without action unless both the database and the startup
                        // application file exist.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // PNPID is the probed column; its TEXT(200) width matches the cut
                                // addHistoryLog applies before inserting.
                                OleDbCommand oleQuery = new OleDbCommand("ALTER TABLE " + mHistoryTableName + " ALTER COLUMN PNPID TEXT(200)", oleDBConnection);
                                oleDBConnection.Open();
                                try
                                {
                                    oleQuery.ExecuteNonQuery();
                                }
                                catch (Exception)
                                {
                                    // CurrentTime holds the same whole-minute count the rest of
                                    // this class stores, and addHistoryLog's same-day query
                                    // depends on those units.
                                    oleQuery.CommandText = "CREATE TABLE " + mHistoryTableName + " (HistoryID COUNTER PRIMARY KEY, PNPID TEXT(200), AttributeID INTEGER, CurrentTime INTEGER, CurrentValue INTEGER)";
                                    oleQuery.ExecuteNonQuery();
                                }
                            }
                            catch (Exception e)
                            {
                                // Dropped by the empty catches below, so a missing history table
                                // only shows up later as silent insert failures.
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "CheckAndCreateHistoryTable", e);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                    }
                }
            }

            catch (swCustomException)
            {
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Removes every history row for a device whose PNPID equals either argument, across all
        /// attributes and times; failures are ignored.
        /// </summary>
        public static void resetHistoryTable(string pSerialNumber, string pPNPID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    // Only the database file has to exist here; the startup application file is
                    // not checked.
                    if (File.Exists(mDBLocation))
                    {
                        OleDbConnection oleDBConnection = null;
                        try
                        {
                            oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                            // There is no attribute or time filter, so the device's whole history
                            // is deleted.
                            OleDbCommand oleQuery = new OleDbCommand("DELETE * FROM " + mHistoryTableName + " WHERE PNPID = ? OR PNPID = ?", oleDBConnection);
                            oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pSerialNumber));
                            oleQuery.Parameters.Add(new OleDbParameter("PNP", pPNPID));
                            oleDBConnection.Open();
                            // No matching rows simply means nothing is deleted.
                            oleQuery.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (oleDBConnection != null)
                            { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                        }
                    }
                }
            }

            catch (swCustomException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears every generic log row whose HDDSerialNumber equals either the serial or the PNP
        /// id, so afterwards the generic checks report NotLogged for that drive until new reports
        /// are added.
        /// </summary>
        public static void resetGenericTable(string pSerialNumber, string pPNPID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    // Only the database file is checked before deleting.
                    if (File.Exists(mDBLocation))
                    {
                        OleDbConnection oleDBConnection = null;
                        try
                        {
                            oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                            // Both arguments are compared with the HDDSerialNumber column, the
                            // same way getLogsGeneric finds a drive's rows.
                            OleDbCommand oleQuery = new OleDbCommand("DELETE * FROM " + mGenericTableName + " WHERE HDDSerialNumber = ? OR HDDSerialNumber = ?", oleDBConnection);
                            oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pSerialNumber));
                            oleQuery.Parameters.Add(new OleDbParameter("PNP", pPNPID));
                            oleDBConnection.Open();
                            // A drive with no rows leaves the table unchanged.
                            oleQuery.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // This dialog opens inside the catch while the type lock is still
                            // held, so other logging calls wait until the user closes it.
                            swCustomException x = new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedGeneric", e);
                            frmCustomException exceptionViewer = new frmCustomException(x, "Reset Failed");
                            exceptionViewer.ShowDialog();
                        }
                        finally
                        {
                            if (oleDBConnection != null)
                            { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                        }
                    }
                }
            }

            catch (swCustomException r)
            {
                // Handles errors from outside the inner try, shown after the lock is released.
                frmCustomException exceptionViewer = new frmCustomException(r, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception t)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "resetGenericTable", t), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Same clearing as resetGenericTable but on tblStatusLog, and this one also requires the
        /// startup application file; afterwards alreadyLogged returns NotLogged for that drive.
        /// </summary>
        public static void resetTable(string pSerialNumber, string pPNPID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    // With either file missing the method returns without deleting anything.
                    if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                    {
                        OleDbConnection oleDBConnection = null;
                        try
                        {
                            oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                            // Either argument may match the HDDSerialNumber column, mirroring
                            // getLogs.
                            OleDbCommand oleQuery = new OleDbCommand("DELETE * FROM " + mTableName + " WHERE HDDSerialNumber = ? OR HDDSerialNumber = ?", oleDBConnection);
                            oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pSerialNumber));
                            oleQuery.Parameters.Add(new OleDbParameter("PNP", pPNPID));
                            oleDBConnection.Open();
                            oleQuery.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // As in resetGenericTable, the dialog here opens while the type lock
                            // is held.
                            swCustomException x = new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedGeneric", e);
                            frmCustomException exceptionViewer = new frmCustomException(x, "Reset Failed");
                            exceptionViewer.ShowDialog();
                        }
                        finally
                        {
                            if (oleDBConnection != null)
                            { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                        }
                    }
                }
            }

            catch (swCustomException r)
            {
                // Shown after the lock is released; the method returns normally.
                frmCustomException exceptionViewer = new frmCustomException(r, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception t)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "resetTable", t), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Reports only whether a file exists at mDBLocation; it neither opens the file nor checks
        /// its tables.
        /// </summary>
        public static bool checkDBExists()
        {
            lock (typeof(swStatusLogging))
            {
                lock (mLock)
                {
                    // Read under both locks so the answer is for a path that setDBPath is not
                    // changing at that moment.
                    return File.Exists(mDBLocation);
                }
            }
        }

        /// <summary>
        /// Seeds the user's database by copying StatusLog.mdb from pStartupPath to mDBLocation, so
        /// mDBLocation should be set first. The copy never overwrites an existing file, and every
        /// failure is dropped silently.
        /// </summary>
        public static void copyDBToUsersDocuments(string pStartupPath)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // If no file of that name is in the startup folder, nothing is copied and
                        // no error is raised.
                        string startUp = Path.Combine(pStartupPath, mDBName);
                        if (File.Exists(startUp))
                        {
                            // Overwrite is false, so an existing database at mDBLocation keeps its
                            // logs; File.Copy then throws an IOException, which lands in the catch
                            // below.
                            File.Copy(startUp, mDBLocation, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including an existing target file, ends the call quietly.
                return;
            }
        }

        /// <summary>
        /// Points every later call at pPath joined with StatusLog.mdb; only the folder can change,
        /// not the file name. The path is not checked for existence here.
        /// </summary>
        public static void setDBPath(string pPath)
        {
            lock (typeof(swStatusLogging))
            {
                lock (mLock)
                {
                    // Path.Combine throws on a null pPath, and nothing in this method catches that
                    // exception.
                    mDBLocation = Path.Combine(pPath, mDBName);
                }
            }
        }

        /// <summary>
        /// Same as setDBPath, with the folder taken from swConfig.getWorkingDirectory() at the
        /// moment of the call; later changes in swConfig only take effect when this runs again.
        /// </summary>
        public static void setDBPathAsWorkingDirectory()
        {
            lock (typeof(swStatusLogging))
            {
                lock (mLock)
                {
                    // Replaces mDBLocation for all later calls, including any path set earlier by
                    // setDBPath.
                    mDBLocation = Path.Combine(swConfig.getWorkingDirectory(), mDBName);
                }
            }
        }

        /// <summary>
        /// Returns every generic log row for a drive matched either by serial or by PNP id, newest
        /// LastTimeReported first, in the DataSet's first table. It returns null when a required
        /// file is missing or after an error dialog, so callers have to handle null as well as an
        /// empty table.
        /// </summary>
        public static DataSet getLogsGeneric(string pHDDSerial, string pHDDPNP)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // Missing files go straight to the null return below.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Cut to the 200-character column width so that a longer serial
                                // still equals the value stored under the same cut; for example, a
                                // 230-character serial is looked up by its first 200 characters.
                                // pHDDPNP is passed on as it is.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);
                                // A fresh connection per call; it is never opened explicitly here
                                // because Fill opens and closes it.
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // ORDER BY LastTimeReported DESC puts the most recent report in
                                // row 0.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mGenericTableName + " WHERE HDDSerialNumber = ? OR HDDSerialNumber = ? ORDER BY LastTimeReported DESC", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("PNP", pHDDPNP));
                                // The adapter runs the SELECT with the two parameters already
                                // bound in '?' order.
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                // Fill opens the closed connection, reads all rows and closes it
                                // again.
                                adp.Fill(logSet);
                                adp.Dispose();
                                // The DataSet holds its own copy of the rows, so the connection
                                // closing in the finally block does not empty it.
                                return logSet;
                            }
                            catch (Exception z)
                            {
                                // Wrapped for the outer handler, which shows the dialog and
                                // returns null.
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedGeneric", z);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Missing files yield null rather than an empty DataSet.
                            return null;
                        }
                    }
                }
            }

            catch (swCustomException x)
            {
                // After the user closes the dialog the method returns null.
                frmCustomException exceptionViewer = new frmCustomException(x, "Status Log Error");
                exceptionViewer.ShowDialog();
                return null;
            }
            catch (Exception y)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to access the StatusLog Database", "getLogsGeneric", y), "Status Log Error");
                exceptionViewer.ShowDialog();
                // Any other failure also ends in null after the dialog.
                return null;
            }
        }

        /// <summary>
        /// Looks up the generic row for this drive, status text and attribute type and returns a
        /// StatusLogged code as int: NotLogged (0) when none exists, LoggedOnceTimeLimit (2) when
        /// the last report is at most pTimeLimit minutes old, LoggedOnce (1) when older, and
        /// LoggedTwice (3) otherwise. With pLogTwice set only a row reported once gets the time
        /// comparison; without it the Reported count is ignored.
        /// </summary>
        public static int alreadyLoggedGeneric(string pHDDSerial, string pStatus, long pTimeLimit, int pAttributeType, bool pLogTwice)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // With either file missing the method skips the query and answers
                        // LoggedTwice.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Both strings are cut to 200 characters, the same cut
                                // addLogGeneric applies, so the keys written there are the keys
                                // looked up here.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);

                                if (pStatus.Length > 200)
                                    pStatus = pStatus.Substring(0, 200);

                                // Connection for this one lookup; Fill manages opening and closing
                                // it.
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // AND on all three columns is the same key addLogGeneric uses when
                                // it decides between update and insert, so both methods see the
                                // same row; only row 0 is examined.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mGenericTableName + " WHERE HDDSerialNumber = ? AND Status = ? AND AttributeType= ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                oleQuery.Parameters.Add(new OleDbParameter("AttributeType", pAttributeType));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                // The result is read entirely into memory before any decision is
                                // made.
                                adp.Fill(logSet);
                                adp.Dispose();

                                // A SELECT normally produces one table even with no rows, so the
                                // zero-table case is treated as a damaged database and answered
                                // with LoggedTwice at the end.
                                if (logSet.Tables.Count != 0)
                                {
                                    // A table with no rows means this drive, status and attribute
                                    // have never been logged.
                                    if (logSet.Tables[0].Rows.Count != 0)
                                    {
                                        // Index 5 is Reported and index 6 LastTimeReported in the
                                        // layout CheckAndCreateGenericTable creates; "1" means the
                                        // row was reported once. With pLogTwice set and Reported
                                        // already 2, this test fails and control falls through to
                                        // the final LoggedTwice.
                                        if (pLogTwice && logSet.Tables[0].Rows[0][5].ToString() == "1")
                                        {
                                            int LastTimeReported;
                                            // LastTimeReported is stored as whole minutes; a value
                                            // that does not parse as int skips the time check and
                                            // leads to LoggedTwice.
                                            if (int.TryParse(logSet.Tables[0].Rows[0][6].ToString(), out LastTimeReported))
                                            {
                                                // The data is no longer needed once the time has
                                                // been read.
                                                logSet.Dispose();
                                                // Ticks count 100-nanosecond units, so dividing by
                                                // 10000, 1000 and 60 gives minutes since DateTime's
                                                // zero point, the unit addLogGeneric stores.
                                                // Example: stored 1,000,000, now 1,000,030.5 and
                                                // pTimeLimit 60 gives a gap of 30.5, which is within
                                                // the limit, so LoggedOnceTimeLimit; at 1,000,090
                                                // the gap of 90 exceeds 60 and LoggedOnce is
                                                // returned.
                                                if ((DateTime.Now.Ticks / 10000d) / 1000d / 60d - LastTimeReported <= pTimeLimit)
                                                    return (int)StatusLogged.LoggedOnceTimeLimit;

                                                // The last report is older than pTimeLimit minutes.
                                                return (int)StatusLogged.LoggedOnce;
                                            }

                                            // Reached when LastTimeReported could not be read as
                                            // an int.
                                            logSet.Dispose();
                                            return (int)StatusLogged.LoggedTwice;
                                        }
                                        else if (!pLogTwice)
                                        {
                                            // Without pLogTwice the Reported count is not
                                            // consulted at all, so even a row marked 2 gets the
                                            // time comparison.
                                            int LastTimeReported;
                                            if (int.TryParse(logSet.Tables[0].Rows[0][6].ToString(), out LastTimeReported))
                                            {
                                                logSet.Dispose();
                                                // Same minute arithmetic as above; a gap exactly
                                                // equal to pTimeLimit still counts as inside the
                                                // limit.
                                                if ((DateTime.Now.Ticks / 10000d) / 1000d / 60d - LastTimeReported <= pTimeLimit)
                                                    return (int)StatusLogged.LoggedOnceTimeLimit;

                                                return (int)StatusLogged.LoggedOnce;
                                            }

                                            logSet.Dispose();
                                            return (int)StatusLogged.LoggedTwice;
                                        }

                                        // Reached only with pLogTwice set and Reported other than
                                        // 1, meaning the second report has already been made.
                                        logSet.Dispose();
                                        return (int)StatusLogged.LoggedTwice;
                                    }
                                    // The query ran but found no matching row, so nothing has been
                                    // logged yet.
                                    logSet.Dispose();
                                    return (int)StatusLogged.NotLogged;
                                }
                                // No result table at all; answered like a finished record.
                                logSet.Dispose();
                                return (int)StatusLogged.LoggedTwice;
                            }
                            catch (Exception x)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedGeneric", x);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // With either file missing the answer is LoggedTwice, the same code as
                            // a fully reported row, rather than NotLogged.
                            return (int)StatusLogged.LoggedTwice;
                        }
                    }
                }
            }
            catch (swCustomException x)
            {
                frmCustomException exceptionViewer = new frmCustomException(x, "Status Log Error");
                exceptionViewer.ShowDialog();
                // Errors also return LoggedTwice once the dialog is closed.
                return (int)StatusLogged.LoggedTwice;
            }
            catch (Exception y)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to access the StatusLog Database", "alreadyLoggedGeneric", y), "Status Log Error");
                exceptionViewer.ShowDialog();
                return (int)StatusLogged.LoggedTwice;
            }
        }

        /// <summary>
        /// Same lookup and codes as alreadyLoggedGeneric, with one extra rule applied first: if the
        /// stored Variable parses as an int and pCurrentValue is larger, the answer is NotLogged
        /// whatever Reported and the time say, so a rising value is reported again.
        /// </summary>
        public static int alreadyLoggedGenericHigher(string pHDDSerial, string pStatus, long pTimeLimit, int pAttributeType, int pCurrentValue, bool pLogTwice)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Same 200-character cuts as addLogGenericHigher uses, so both
                                // work on the same key.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);

                                if (pStatus.Length > 200)
                                    pStatus = pStatus.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Same three-column key as the other generic methods; only row 0
                                // is examined.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mGenericTableName + " WHERE HDDSerialNumber = ? AND Status = ? AND AttributeType= ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                oleQuery.Parameters.Add(new OleDbParameter("AttributeType", pAttributeType));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                adp.Fill(logSet);
                                adp.Dispose();

                                if (logSet.Tables.Count != 0)
                                {
                                    // No row for this key means the value was never logged.
                                    if (logSet.Tables[0].Rows.Count != 0)
                                    {
                                        int storedValue;
                                        // Index 4 is Variable. Example: stored "5" with
                                        // pCurrentValue 7 returns NotLogged; pCurrentValue 5 or 3,
                                        // or a stored value that is not a whole number, goes on to
                                        // the usual Reported and time checks.
                                        if (int.TryParse(logSet.Tables[0].Rows[0][4].ToString(), out storedValue))
                                        {
                                            // Strictly greater: an equal value does not count as
                                            // higher.
                                            if (pCurrentValue > storedValue)
                                            {
                                                logSet.Dispose();
                                                return (int)StatusLogged.NotLogged;
                                            }
                                        }

                                        // From here the logic matches alreadyLoggedGeneric:
                                        // Reported 1 with pLogTwice, or any Reported without it,
                                        // leads to the minute comparison against pTimeLimit.
                                        if (pLogTwice && logSet.Tables[0].Rows[0][5].ToString() == "1")
                                        {
                                            int LastTimeReported;
                                            // An unparsable LastTimeReported here ends in
                                            // LoggedTwice.
                                            if (int.TryParse(logSet.Tables[0].Rows[0][6].ToString(), out LastTimeReported))
                                            {
                                                logSet.Dispose();
                                                // Minutes since DateTime's zero point minus the
                                                // stored minute, compared with pTimeLimit.
                                                if ((DateTime.Now.Ticks / 10000d) / 1000d / 60d - LastTimeReported <= pTimeLimit)
                                                    return (int)StatusLogged.LoggedOnceTimeLimit;

                                                return (int)StatusLogged.LoggedOnce;
                                            }
                                            return (int)StatusLogged.LoggedTwice;
                                        }
                                        else if (!pLogTwice)
                                        {
                                            // Without pLogTwice the Reported count is ignored and
                                            // only the time decides.
                                            int LastTimeReported;
                                            if (int.TryParse(logSet.Tables[0].Rows[0][6].ToString(), out LastTimeReported))
                                            {
                                                logSet.Dispose();
                                                if ((DateTime.Now.Ticks / 10000d) / 1000d / 60d - LastTimeReported <= pTimeLimit)
                                                    return (int)StatusLogged.LoggedOnceTimeLimit;

                                                return (int)StatusLogged.LoggedOnce;
                                            }

                                            logSet.Dispose();
                                            return (int)StatusLogged.LoggedTwice;
                                        }

                                        // pLogTwice set and Reported not 1: both reports have been
                                        // made.
                                        logSet.Dispose();
                                        return (int)StatusLogged.LoggedTwice;
                                    }
                                    // Query succeeded with no matching row.
                                    logSet.Dispose();
                                    return (int)StatusLogged.NotLogged;
                                }
                                logSet.Dispose();
                                return (int)StatusLogged.LoggedTwice;
                            }
                            catch (Exception w)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedGeneric", w);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Missing files are answered like a finished record.
                            return (int)StatusLogged.LoggedTwice;
                        }
                    }
                }
            }

            catch (swCustomException z)
            {
                frmCustomException exceptionViewer = new frmCustomException(z, "Status Log Error");
                exceptionViewer.ShowDialog();
                // Errors also give LoggedTwice after the dialog.
                return (int)StatusLogged.LoggedTwice;
            }
            catch (Exception aa)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to access the StatusLog Database", "alreadyLoggedGenericHigher", aa), "Status Log Error");
                exceptionViewer.ShowDialog();
                return (int)StatusLogged.LoggedTwice;
            }
        }

        /// <summary>
        /// Returns the task rows whose TaskID matches, across every Type and TaskTime, as a
        /// DataTable. A table with no rows means nothing was logged for that ID; null means a
        /// required file is missing or an error dialog was shown.
        /// </summary>
        public static DataTable getLoggedTask(string pTaskID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Connection for this lookup only; Fill opens and closes it.
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Only TaskID is filtered, so rows of every task type and every
                                // run time come back together.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTaskTableName + " WHERE TaskID = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("TaskID", pTaskID));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                // Fill loads every matching row into the DataSet in one pass.
                                adp.Fill(logSet);
                                adp.Dispose();
                                // Every branch below returns the first table whether or not it has
                                // rows; callers tell found from not found by its row count.
                                if (logSet.Tables.Count != 0)
                                {
                                    if (logSet.Tables[0].Rows.Count != 0)
                                    {
                                        return logSet.Tables[0];
                                    }
                                    return logSet.Tables[0];
                                }
                                return logSet.Tables[0];
                            }
                            catch (Exception n)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedGeneric", n);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Missing files give null rather than an empty table.
                            return null;
                        }
                    }
                }
            }

            catch (swCustomException r)
            {
                frmCustomException exceptionViewer = new frmCustomException(r, "Status Log Error");
                exceptionViewer.ShowDialog();
                // After an error dialog the caller also receives null.
                return null;
            }
            catch (Exception t)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "getLoggedTask", t), "Status Log Error");
                exceptionViewer.ShowDialog();
                return null;
            }
        }

        /// <summary>
        /// Narrows getLoggedTask to rows whose Type also matches pTaskType. pTaskID is cut to 200
        /// characters first, as addLogTask does, so a long ID still matches its stored form.
        /// </summary>
        public static DataTable getLoggedTask(string pTaskID, string pTaskType)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Example: a 250-character ID is looked up by its first 200
                                // characters, exactly as addLogTask stored it.
                                if (pTaskID.Length > 200)
                                    pTaskID = pTaskID.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // The two markers are bound in order, TaskID then Type, by the two
                                // Adds that follow.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTaskTableName + " WHERE TaskID = ? AND Type= ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("TaskID", pTaskID));
                                oleQuery.Parameters.Add(new OleDbParameter("Type", pTaskType));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                adp.Fill(logSet);
                                adp.Dispose();

                                // As in the one-argument overload, the first table is returned
                                // whether or not it holds rows.
                                if (logSet.Tables.Count != 0)
                                {
                                    if (logSet.Tables[0].Rows.Count != 0)
                                    {
                                        return logSet.Tables[0];
                                    }
                                    else
                                    {
                                        return logSet.Tables[0];
                                    }
                                }
                                return logSet.Tables[0];
                            }
                            catch (Exception x)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "getLoggedTask", x);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Missing files give null.
                            return null;
                        }
                    }
                }
            }
            catch (swCustomException w)
            {
                frmCustomException exceptionViewer = new frmCustomException(w, "Status Log Error");
                exceptionViewer.ShowDialog();
                return null;
            }
            catch (Exception y)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "getLoggedTask", y), "Status Log Error");
                exceptionViewer.ShowDialog();
                return null;
            }
        }

        /// <summary>
        /// Decides whether a task run has already been reported, keyed on TaskID, Type and TaskTime
        /// together. It returns NotLogged when no row exists, LoggedOnce while the stored
        /// TaskCounter is below pRepeatCount, and LoggedTwice once the counter reaches it, or on a
        /// missing file or any error.
        /// </summary>
        public static int alreadyLoggedTask(string pID, string pTime, int pTaskType, int pRepeatCount)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // The ID is cut to 200 characters as in addLogTask, so the stored
                                // key is the one searched.
                                if (pID.Length > 200)
                                    pID = pID.Substring(0, 200);

                                // TaskTime is compared as text, so it gets the same 200-character
                                // cut as when it was written.
                                if (pTime.Length > 200)
                                    pTime = pTime.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // The three markers take TaskID, Type and TaskTime in that order,
                                // matching the three Adds below; addLogTask's own SELECT lists
                                // them in a different order with Adds to match.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTaskTableName + " WHERE TaskID = ? AND Type= ? AND TaskTime = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("TaskID", pID));
                                oleQuery.Parameters.Add(new OleDbParameter("Type", pTaskType));
                                oleQuery.Parameters.Add(new OleDbParameter("TTime", pTime));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                adp.Fill(logSet);
                                adp.Dispose();
                                // A missing result table falls through to LoggedTwice at the end.
                                if (logSet.Tables.Count != 0)
                                {
                                    // A matching row means this run was logged at least once.
                                    if (logSet.Tables[0].Rows.Count != 0)
                                    {
                                        int stored = 0;
                                        // Index 5 is TaskCounter. Paired with addLogTask, which
                                        // starts it at 1 and adds 1 per call: with pRepeatCount 3,
                                        // counters 1 and 2 give LoggedOnce and counter 3 gives
                                        // LoggedTwice. A counter that does not parse also gives
                                        // LoggedTwice.
                                        if (int.TryParse(logSet.Tables[0].Rows[0][5].ToString(), out stored)
                                            && pRepeatCount > stored)
                                        {
                                            logSet.Dispose();
                                            return (int)StatusLogged.LoggedOnce;
                                        }

                                        // The counter has reached or passed pRepeatCount.
                                        logSet.Dispose();
                                        return (int)StatusLogged.LoggedTwice;
                                    }
                                    // No row for this ID, type and time: the run has not been
                                    // logged.
                                    logSet.Dispose();
                                    return (int)StatusLogged.NotLogged;
                                }
                                // No result table; answered as finished.
                                logSet.Dispose();
                                return (int)StatusLogged.LoggedTwice;
                            }
                            catch (Exception u)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLoggedTask", u);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Missing files give LoggedTwice, not NotLogged.
                            return (int)StatusLogged.LoggedTwice;
                        }
                    }
                }
            }
            catch (swCustomException v)
            {
                frmCustomException exceptionViewer = new frmCustomException(v, "Status Log Error");
                exceptionViewer.ShowDialog();
                return (int)StatusLogged.LoggedTwice;
            }
            catch (Exception x)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "alreadyLoggedTask", x), "Status Log Error");
                exceptionViewer.ShowDialog();
                return (int)StatusLogged.LoggedTwice;
            }
        }

        /// <summary>
        /// Records a generic status report. When no row matches the drive, status and attribute, a
        /// new row is inserted with Reported 1 and the current minute; a row at Reported 1 is
        /// updated, rising to 2 with pLogTwice or staying at 1 without it, with Variable and time
        /// refreshed. A row already at 2 is left untouched.
        /// </summary>
        public static void addLogGeneric(string pHDDSerial, string pStatus, int pAttributeType, string pVariable, bool pLogTwice)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // All three strings are cut to the TEXT(200) width before both the
                                // lookup and the write, so the stored key equals the one
                                // alreadyLoggedGeneric searches for after its own cut.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);

                                if (pStatus.Length > 200)
                                    pStatus = pStatus.Substring(0, 200);

                                // Variable is not part of the key, but it is cut so it fits its
                                // column.
                                if (pVariable.Length > 200)
                                    pVariable = pVariable.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // The same three-column key as alreadyLoggedGeneric, so the row
                                // checked there is the row updated here.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mGenericTableName + " WHERE HDDSerialNumber = ? AND Status = ? AND AttributeType = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                oleQuery.Parameters.Add(new OleDbParameter("AttributeType", pAttributeType));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet checkSet = new DataSet();
                                adp.Fill(checkSet);
                                adp.Dispose();

                                // A missing result table is treated as a damaged database and
                                // raised below.
                                if (checkSet.Tables.Count != 0)
                                {
                                    // A found row is updated in place; otherwise a new row is
                                    // inserted.
                                    if (checkSet.Tables[0].Rows.Count != 0)
                                    {
                                        // Compares Reported (index 5) with the text of LoggedOnce,
                                        // which is "1"; the 2 written below is a count of reports,
                                        // not a StatusLogged value.
                                        if (checkSet.Tables[0].Rows[0][5].ToString() == ((int)StatusLogged.LoggedOnce).ToString())
                                        {
                                            // Opened only on the write path; the SELECT above ran
                                            // through Fill, which handled the connection on its
                                            // own.
                                            oleDBConnection.Open();
                                            // pLogTwice decides whether this update counts as the
                                            // second report.
                                            if (pLogTwice)
                                            {
                                                oleQuery.CommandText = "UPDATE " + mGenericTableName 
                                                    + " SET Variable = ?, Reported = 2, LastTimeReported = ? WHERE StatusID = ?";
                                            }
                                            else
                                            {
                                                oleQuery.CommandText = "UPDATE " + mGenericTableName
                                                    + " SET Variable = ?, Reported = 1, LastTimeReported = ? WHERE StatusID = ?";
                                            }
                                            // The command object is reused, so its three lookup
                                            // parameters are cleared before binding the UPDATE's
                                            // three in '?' order: Variable, time, StatusID.
                                            oleQuery.Parameters.Clear();
                                            oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                            // Minutes since DateTime's zero point, truncated to a
                                            // whole number; this is the value the checks later
                                            // subtract from the current minute.
                                            oleQuery.Parameters.Add(new OleDbParameter("LastTime", 
                                                (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                            // StatusID from column 0 of the found row targets
                                            // exactly that row instead of matching again on the
                                            // text columns.
                                            oleQuery.Parameters.Add(new OleDbParameter("StatusID", checkSet.Tables[0].Rows[0][0]));
                                            oleQuery.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        // The insert path also needs the connection open for
                                        // ExecuteNonQuery.
                                        oleDBConnection.Open();
                                        // Reported is written as a literal 1 in the SQL; only the
                                        // other five values are parameters.
                                        oleQuery.CommandText = "INSERT INTO " + mGenericTableName 
                                                + " (HDDSerialNumber, Status, AttributeType, Variable, Reported, LastTimeReported)  VALUES(?, ?, ?, ?, 1, ?)";
                                        // Cleared again because the insert takes five parameters
                                        // in a new order.
                                        oleQuery.Parameters.Clear();
                                        oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                        oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                        oleQuery.Parameters.Add(new OleDbParameter("AttributeT", pAttributeType));
                                        oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                        oleQuery.Parameters.Add(new OleDbParameter("LastTime", 
                                            (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                        oleQuery.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Raised when the SELECT returned no table at all; the catch
                                    // below wraps it like any other failure.
                                    throw new Exception("The StatusLog Database is missing tables, and is corrupt. Please reinstall the program to resolve this problem.");
                                }

                            }
                            catch (Exception x)
                            {
                                // Every failure on this path, including the one above, reaches the
                                // outer dialog as swCustomException.
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addLogGeneric", x);
                            }
                            finally
                            {
                                // Runs on both the write path and the no-change path, so the
                                // connection is always released.
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                    }
                }
            }
            catch (swCustomException u)
            {
                // Shown after the locks are released; the caller sees no exception.
                frmCustomException exceptionViewer = new frmCustomException(u, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception v)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "addLogGeneric", v), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Writer paired with alreadyLoggedGenericHigher. When the stored Variable equals pVariable
        /// it acts like addLogGeneric but also brings a row at Reported 2 back to 1 when pLogTwice
        /// is off; when the Variable differs it overwrites Variable and time and resets Reported to
        /// 1 whatever it was. No match inserts a new row at Reported 1.
        /// </summary>
        public static void addLogGenericHigher(string pHDDSerial, string pStatus, int pAttributeType, string pVariable, bool pLogTwice)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Same 200-character cuts as the other generic writers, so keys
                                // line up with the checks.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);

                                if (pStatus.Length > 200)
                                    pStatus = pStatus.Substring(0, 200);

                                if (pVariable.Length > 200)
                                    pVariable = pVariable.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Same key as alreadyLoggedGenericHigher, so both see the same row
                                // 0.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mGenericTableName + " WHERE HDDSerialNumber = ? AND Status = ? AND AttributeType = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                oleQuery.Parameters.Add(new OleDbParameter("AttributeType", pAttributeType));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet checkSet = new DataSet();
                                adp.Fill(checkSet);
                                adp.Dispose();

                                if (checkSet.Tables.Count != 0)
                                {
                                    // With a row found, the next test splits on whether the value
                                    // has changed.
                                    if (checkSet.Tables[0].Rows.Count != 0)
                                    {
                                        // Text comparison of Variable (index 4) with the new
                                        // value, so "5" and "05" count as different. Example:
                                        // stored "5" at Reported 2 with new "7" goes to the else
                                        // branch and becomes "7" at Reported 1.
                                        if (checkSet.Tables[0].Rows[0][4].ToString() == pVariable)
                                        {
                                            // Rows at 1 are always rewritten; rows at 2 only when
                                            // pLogTwice is off, and then they drop back to 1. A
                                            // row at 2 with pLogTwice on keeps its count.
                                            if(checkSet.Tables[0].Rows[0][5].ToString() == ((int)StatusLogged.LoggedOnce).ToString() || 
                                                (!pLogTwice && checkSet.Tables[0].Rows[0][5].ToString() == "2"))
                                            {
                                                oleDBConnection.Open();
                                                // pLogTwice picks 2 or 1 for the rewritten row.
                                                if (pLogTwice)
                                                {
                                                    oleQuery.CommandText = "UPDATE " + mGenericTableName 
                                                        + " SET Variable = ?, Reported = 2, LastTimeReported = ? WHERE StatusID = ?";
                                                }
                                                else
                                                {
                                                    oleQuery.CommandText = "UPDATE " + mGenericTableName
                                                        + " SET Variable = ?, Reported = 1, LastTimeReported = ? WHERE StatusID = ?";
                                                }
                                                oleQuery.Parameters.Clear();
                                                oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                                oleQuery.Parameters.Add(new OleDbParameter("LastTime",
                                                    (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                                oleQuery.Parameters.Add(new OleDbParameter("StatusID", checkSet.Tables[0].Rows[0][0]));
                                                oleQuery.ExecuteNonQuery();
                                            }
                                        }
                                        else
                                        {
                                            // A changed value restarts the count: Reported becomes
                                            // 1 and the time becomes now, so the next check
                                            // measures from this report.
                                            oleDBConnection.Open();
                                            oleQuery.CommandText = "UPDATE " + mGenericTableName
                                                        + " SET Variable = ?, Reported = 1, LastTimeReported = ? WHERE StatusID = ?";
                                            oleQuery.Parameters.Clear();
                                            oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                            oleQuery.Parameters.Add(new OleDbParameter("LastTime",
                                                (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                            oleQuery.Parameters.Add(new OleDbParameter("StatusID", checkSet.Tables[0].Rows[0][0]));
                                            oleQuery.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        // No row for this key: first report, inserted at Reported
                                        // 1.
                                        oleDBConnection.Open();
                                        oleQuery.CommandText = "INSERT INTO " + mGenericTableName
                                                + " (HDDSerialNumber, Status, AttributeType, Variable, Reported, LastTimeReported)  VALUES(?, ?, ?, ?, 1, ?)";
                                        oleQuery.Parameters.Clear();
                                        oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                        oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                        oleQuery.Parameters.Add(new OleDbParameter("AttributeT", pAttributeType));
                                        oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                        oleQuery.Parameters.Add(new OleDbParameter("LastTime",
                                            (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                        oleQuery.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Treated as a damaged database and wrapped by the catch
                                    // below.
                                    throw new Exception("The StatusLog Database is missing tables, and is corrupt. Please reinstall the program to resolve this problem.");
                                }

                            }
                            catch (Exception x)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addLogGenericHigher", x);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                    }
                }
            }
            catch (swCustomException u)
            {
                // Shown after both locks are released.
                frmCustomException exceptionViewer = new frmCustomException(u, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception v)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "addLogGenericHigher", v), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes one generic log row by its StatusID; an ID that matches no row deletes nothing
        /// and raises no error.
        /// </summary>
        public static void deleteLogGeneric(string pStatusID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // With either file missing the method returns without deleting.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // StatusID is the table's COUNTER key, so at most one row matches.
                                OleDbCommand oleQuery = new OleDbCommand("DELETE * FROM " + mGenericTableName + " WHERE StatusID = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SID", pStatusID));
                                // Opened before ExecuteNonQuery, which needs an open connection.
                                oleDBConnection.Open();
                                oleQuery.ExecuteNonQuery();
                            }
                            catch (Exception x)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "deleteLogGeneric", x);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                    }
                }
            }

            catch (swCustomException u)
            {
                // Failures are shown after the locks are released.
                frmCustomException exceptionViewer = new frmCustomException(u, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception v)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "deleteLogGeneric", v), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Counts a task run under the key TaskID, TaskTime and Type: an existing row has
        /// TaskCounter raised by 1 and Variable replaced; otherwise a new row starts at TaskCounter
        /// 1. That counter is what alreadyLoggedTask compares with the repeat count.
        /// </summary>
        public static void addLogTask(string pID, string pTime, string pVariable, int pTaskType)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // All three strings are cut to the TEXT(200) width, the same cut
                                // the task lookups use.
                                if (pID.Length > 200)
                                    pID = pID.Substring(0, 200);

                                if (pTime.Length > 200)
                                    pTime = pTime.Substring(0, 200);

                                if (pVariable.Length > 200)
                                    pVariable = pVariable.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // This SELECT lists TaskTime before Type, and the three Adds below
                                // follow that order.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTaskTableName + " WHERE TaskID = ? AND TaskTime = ? AND Type = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("TaskID", pID));
                                oleQuery.Parameters.Add(new OleDbParameter("TaskTime", pTime));
                                oleQuery.Parameters.Add(new OleDbParameter("TaskType", pTaskType));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet checkSet = new DataSet();
                                adp.Fill(checkSet);
                                adp.Dispose();

                                // A missing result table is raised as a damaged database below.
                                if (checkSet.Tables.Count != 0)
                                {
                                    // An existing row is counted up; otherwise the first row is
                                    // inserted.
                                    if (checkSet.Tables[0].Rows.Count != 0)
                                    {
                                        oleDBConnection.Open();
                                        // The database adds 1 to TaskCounter in one statement, and
                                        // the locks keep other calls out meanwhile, so each call
                                        // raises the count by exactly one. The UPDATE matches on
                                        // the three key columns rather than UniqueID, so every row
                                        // with that key is raised.
                                        oleQuery.CommandText = "UPDATE " + mTaskTableName 
                                            + " SET TaskCounter = TaskCounter + 1, Variable = ? WHERE TaskID = ? AND Type = ? AND TaskTime = ?";
                                        // The Adds follow the UPDATE's markers: Variable, TaskID,
                                        // Type, TaskTime, an order that differs from the SELECT
                                        // above.
                                        oleQuery.Parameters.Clear();
                                        oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                        oleQuery.Parameters.Add(new OleDbParameter("TaskID", pID));
                                        oleQuery.Parameters.Add(new OleDbParameter("TaskType", pTaskType));
                                        oleQuery.Parameters.Add(new OleDbParameter("TaskTime", pTime));
                                        oleQuery.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        // The connection is opened only for the write.
                                        oleDBConnection.Open();
                                        // The column list differs from the table's order; the Adds
                                        // follow this list, TaskID, TaskTime, Variable, Type, with
                                        // TaskCounter fixed at 1.
                                        oleQuery.CommandText = "INSERT INTO " + mTaskTableName
                                                + " (TaskID, TaskTime, Variable, Type, TaskCounter)  VALUES(?, ?, ?, ?, 1)";
                                        oleQuery.Parameters.Clear();
                                        oleQuery.Parameters.Add(new OleDbParameter("TaskID", pID));
                                        oleQuery.Parameters.Add(new OleDbParameter("TaskTime", pTime));
                                        oleQuery.Parameters.Add(new OleDbParameter("Variable", pVariable));
                                        oleQuery.Parameters.Add(new OleDbParameter("TaskType", pTaskType));
                                        oleQuery.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Wrapped by the catch below and shown in the dialog.
                                    throw new Exception("The StatusLog Database is missing tables, and is corrupt. Please reinstall the program to resolve this problem.");
                                }


                            }
                            catch (Exception x)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addLogGeneric", x);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                    }
                }
            }
            catch (swCustomException u)
            {
                // Shown after the locks are released.
                frmCustomException exceptionViewer = new frmCustomException(u, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception v)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "addLogTask", v), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Same as getLogsGeneric but on tblStatusLog: every row for the drive by serial or PNP id,
        /// newest first, or null when a file is missing or after an error dialog. Neither argument
        /// is cut to 200 characters here.
        /// </summary>
        public static DataSet getLogs(string pHDDSerial, string pHDDPNP)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        // Either file missing gives null.
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Rows matching either identifier come back in one result, most
                                // recent LastTimeReported first.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTableName + " WHERE HDDSerialNumber = ? OR HDDSerialNumber = ? ORDER BY LastTimeReported DESC", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("PNPNum", pHDDPNP));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                adp.Fill(logSet);
                                adp.Dispose();
                                // The returned DataSet is disconnected and stays usable after the
                                // finally block closes the connection.
                                return logSet;
                            }
                            catch (Exception y)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "getLogs", y);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Null, not an empty DataSet, when a file is missing.
                            return null;
                        }
                    }
                }
            }

            catch (swCustomException w)
            {
                frmCustomException exceptionViewer = new frmCustomException(w, "Status Log Error");
                exceptionViewer.ShowDialog();
                return null;
            }
            catch (Exception z)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to access the StatusLog Database", "getLogs", z), "Status Log Error");
                exceptionViewer.ShowDialog();
                return null;
            }
        }

        /// <summary>
        /// Check for tblStatusLog, keyed by serial and status only. A row whose column 3 is "1"
        /// gets the time comparison against pTimeLimit, giving LoggedOnceTimeLimit within the limit
        /// and LoggedOnce beyond it. Any other value there, an unparsable time in column 4, a
        /// missing file or an error gives LoggedTwice, and no row gives NotLogged.
        /// </summary>
        public static int alreadyLogged(string pHDDSerial, string pStatus, long pTimeLimit)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Same 200-character cuts as addLog, so the searched key matches
                                // the stored one.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);

                                if (pStatus.Length > 200)
                                    pStatus = pStatus.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Only two key columns here; there is no attribute type in this
                                // table's key.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTableName + " WHERE HDDSerialNumber = ? AND Status = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet checkSet = new DataSet();
                                adp.Fill(checkSet);
                                adp.Dispose();

                                

                                // A missing result table falls to LoggedTwice below.
                                if (checkSet.Tables.Count != 0)
                                {
                                    if (checkSet.Tables[0].Rows.Count != 0)
                                    {
                                        // Column 3 is the position addLog compares the same way
                                        // before deciding to update.
                                        if (checkSet.Tables[0].Rows[0][3].ToString() == ((int)StatusLogged.LoggedOnce).ToString())
                                        {
                                            int LastTimeReported;
                                            // Column 4 is read as a whole-minute time; a value
                                            // that does not fit an int leads to LoggedTwice.
                                            if (int.TryParse(checkSet.Tables[0].Rows[0][4].ToString(), out LastTimeReported))
                                            {
                                                checkSet.Dispose();
                                                // Same minute arithmetic as the generic checks.
                                                // Example: with pTimeLimit 1440, a report 100
                                                // minutes old returns LoggedOnceTimeLimit and one
                                                // 1500 minutes old returns LoggedOnce.
                                                if ((DateTime.Now.Ticks / 10000d) / 1000d / 60d - LastTimeReported <= pTimeLimit)
                                                    return (int)StatusLogged.LoggedOnceTimeLimit;

                                                return (int)StatusLogged.LoggedOnce;
                                            }

                                            checkSet.Dispose();
                                            return (int)StatusLogged.LoggedTwice;
                                        }
                                        else
                                        {
                                            // Column 3 holds something other than "1", so the
                                            // report is treated as complete.
                                            checkSet.Dispose();
                                            return (int)StatusLogged.LoggedTwice;
                                        }

                                       
                                    }
                                    else
                                    {
                                        // No row for this serial and status.
                                        checkSet.Dispose();
                                        return (int)StatusLogged.NotLogged;
                                    }
                                }
                                else
                                {
                                    // No result table; answered as finished.
                                    checkSet.Dispose();
                                    return (int)StatusLogged.LoggedTwice;
                                }
                            }
                            catch (Exception z)
                            {
                                throw new swCustomException("An error was encountered will trying to access the StatusLog Database. It may be corrupt Reinstalling the program will fix this issue.", "alreadyLogged", z);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                        else
                        {
                            // Missing files give LoggedTwice.
                            return (int)StatusLogged.LoggedTwice;
                        }
                    }
                }
            }
            catch (swCustomException w)
            {
                frmCustomException exceptionViewer = new frmCustomException(w, "Status Log Error");
                exceptionViewer.ShowDialog();
                return (int)StatusLogged.LoggedTwice;
            }
            catch (Exception z)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to access the StatusLog Database", "alreadyLogged", z), "Status Log Error");
                exceptionViewer.ShowDialog();
                return (int)StatusLogged.LoggedTwice;
            }
        }

        /// <summary>
        /// Writer for tblStatusLog. The first report inserts a row with Reported 1 and the current
        /// minute; a second report for the same serial and status, found with column 3 at "1", sets
        /// Reported to 2 and refreshes the time. Once column 3 holds anything else, later calls
        /// change nothing.
        /// </summary>
        public static void addLog(string pHDDSerial, string pStatus)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Cut to 200 characters, matching alreadyLogged's own cuts.
                                if (pHDDSerial.Length > 200)
                                    pHDDSerial = pHDDSerial.Substring(0, 200);

                                if (pStatus.Length > 200)
                                    pStatus = pStatus.Substring(0, 200);

                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // The same two-column key alreadyLogged searches.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mTableName + " WHERE HDDSerialNumber = ? AND Status = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet checkSet = new DataSet();
                                adp.Fill(checkSet);
                                adp.Dispose();

                                // A missing result table is raised as a damaged database below.
                                if (checkSet.Tables.Count != 0)
                                {
                                    if (checkSet.Tables[0].Rows.Count != 0)
                                    {
                                        // Only a row still at "1" is updated; any other value
                                        // leaves the row as it is.
                                        if (checkSet.Tables[0].Rows[0][3].ToString() == ((int)StatusLogged.LoggedOnce).ToString())
                                        {
                                            oleDBConnection.Open();
                                            // Always 2 here, unlike addLogGeneric, since this
                                            // table has no pLogTwice choice.
                                            oleQuery.CommandText = "UPDATE " + mTableName + " SET Reported = 2, LastTimeReported = ? WHERE StatusID = ?";
                                            oleQuery.Parameters.Clear();
                                            oleQuery.Parameters.Add(new OleDbParameter("LastTime", (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                            oleQuery.Parameters.Add(new OleDbParameter("StatusID", checkSet.Tables[0].Rows[0][0]));
                                            oleQuery.ExecuteNonQuery();
                                        }
                                    }
                                    else
                                    {
                                        oleDBConnection.Open();
                                        // Reported starts at a literal 1; the time goes in as
                                        // whole minutes like every other timestamp in this class.
                                        oleQuery.CommandText = "INSERT INTO " + mTableName + " (HDDSerialNumber, Status, Reported, LastTimeReported)  VALUES(?, ?, 1, ?)";
                                        oleQuery.Parameters.Clear();
                                        oleQuery.Parameters.Add(new OleDbParameter("SerialNum", pHDDSerial));
                                        oleQuery.Parameters.Add(new OleDbParameter("Status", pStatus));
                                        oleQuery.Parameters.Add(new OleDbParameter("LastTime", (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                        oleQuery.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Wrapped below and shown in the dialog.
                                    throw new Exception("The StatusLog Database is missing tables, and is corrupt. Please reinstall the program to resolve this problem.");
                                }

                            }
                            catch (Exception y)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addLog", y);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                    }
                }
            }
            catch (swCustomException w)
            {
                frmCustomException exceptionViewer = new frmCustomException(w, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception z)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "addLog", z), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes one tblStatusLog row by StatusID; errors go to the dialog like the other
        /// writers.
        /// </summary>
        public static void deleteLog(string pStatusID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // A StatusID with no row deletes nothing and raises no error.
                                OleDbCommand oleQuery = new OleDbCommand("DELETE * FROM " + mTableName + " WHERE StatusID = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("SID", pStatusID));
                                oleDBConnection.Open();
                                oleQuery.ExecuteNonQuery();
                            }
                            catch (Exception w)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "deleteLog", w);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }
                        }
                    }
                }
            }

            catch (swCustomException y)
            {
                frmCustomException exceptionViewer = new frmCustomException(y, "Status Log Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception z)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "deleteLog", z), "Status Log Error");
                exceptionViewer.ShowDialog();
            }
        }

        /// <summary>
        /// Appends an attribute reading to the history table, stamped with the current minute.
        /// Without pBaseLine every call inserts a row; with it, the reading is skipped when the
        /// same value was already stored for this device and attribute earlier today, so each day
        /// holds each distinct baseline value once. All failures are swallowed silently.
        /// </summary>
        public static void addHistoryLog(string pPNPID, int pAttributeID, long pValue, bool pBaseLine)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Cut to the TEXT(200) width of the PNPID column.
                                if (pPNPID.Length > 200)
                                    pPNPID = pPNPID.Substring(0, 200);
                                // pBaseLine is a bool, so exactly one of the two branches runs.
                                if (pBaseLine == false)
                                {
                                    // The connection is opened up front because ExecuteNonQuery
                                    // needs it open.
                                    oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                    oleDBConnection.Open();
                                    OleDbCommand oleAdd = new OleDbCommand("INSERT INTO " + mHistoryTableName + " (PNPID, AttributeID, CurrentTime, CurrentValue)  VALUES(?, ?, ?, ?)", oleDBConnection);
                                    oleAdd.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                    oleAdd.Parameters.Add(new OleDbParameter("AttributeID", pAttributeID));
                                    oleAdd.Parameters.Add(new OleDbParameter("CurrentTime",
                                        (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                    oleAdd.Parameters.Add(new OleDbParameter("CurrentValue", pValue));
                                    oleAdd.ExecuteNonQuery();
                                    oleAdd.Dispose();
                                    // Closing here and again in the finally block is allowed; a
                                    // second Close on an OleDbConnection does nothing.
                                    oleDBConnection.Close();
                                }
                                else if(pBaseLine == true)
                                {
                                    // Baseline path: the same connection serves both the same-day
                                    // lookup and the insert.
                                    oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                    oleDBConnection.Open();
                                    // Only CurrentValue is selected, for readings of this device
                                    // and attribute stamped within today.
                                    OleDbCommand oleCount = new OleDbCommand("SELECT CurrentValue FROM "+ mHistoryTableName +" WHERE PNPID = ? AND AttributeID = ? AND CurrentTime BETWEEN ? AND ?", oleDBConnection);
                                    oleCount.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                    oleCount.Parameters.Add(new OleDbParameter("AttributeID", pAttributeID));
                                    // Today's midnight in the same whole-minute units as
                                    // CurrentTime.
                                    oleCount.Parameters.Add(new OleDbParameter("Start",
                                        (long)((new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,0,0,0).Ticks / 10000d) / 1000d / 60d)));
                                    // End of today; 23:59:59 truncates to the 23:59 minute and
                                    // BETWEEN is inclusive, so readings stamped in any minute of
                                    // today fall inside the range.
                                    oleCount.Parameters.Add(new OleDbParameter("End",
                                        (long)((new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,23,59,59).Ticks / 10000d) / 1000d / 60d)));
                                    DataSet countSet = new DataSet();
                                    OleDbDataAdapter adp = new OleDbDataAdapter(oleCount);
                                    adp.Fill(countSet);
                                    // Readings already exist today, so the new value is inserted
                                    // only if it differs from all of them.
                                    if (countSet.Tables.Count != 0 && countSet.Tables[0].Rows.Count != 0)
                                    {
                                        // Set when a matching value is found; the loop then stops
                                        // early.
                                        bool stop = false;
                                        for (int i = 0; i < countSet.Tables[0].Rows.Count; i++)
                                        {
                                            // Compared as text. Example: with 42 and 45 stored
                                            // today, pValue 45 matches and nothing is written,
                                            // while pValue 47 is inserted.
                                            if (countSet.Tables[0].Rows[i][0].ToString().Equals(pValue.ToString()))
                                            {
                                                stop = true;
                                                break;
                                            }
                                        }
                                        if (!stop)
                                        {
                                            // The lookup command is replaced by a new INSERT on
                                            // the same open connection.
                                            oleCount = new OleDbCommand("INSERT INTO " + mHistoryTableName + " (PNPID, AttributeID, CurrentTime, CurrentValue)  VALUES(?, ?, ?, ?)", oleDBConnection);
                                            oleCount.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                            oleCount.Parameters.Add(new OleDbParameter("AttributeID", pAttributeID));
                                            oleCount.Parameters.Add(new OleDbParameter("CurrentTime", 
                                                (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                            oleCount.Parameters.Add(new OleDbParameter("CurrentValue", pValue));
                                            oleCount.ExecuteNonQuery();
                                            oleCount.Dispose();
                                            oleDBConnection.Close();
                                        }
                                    }
                                    else
                                    {
                                        // No readings today for this device and attribute, so the
                                        // first one is always stored.
                                        oleCount = new OleDbCommand("INSERT INTO " + mHistoryTableName + " (PNPID, AttributeID, CurrentTime, CurrentValue)  VALUES(?, ?, ?, ?)", oleDBConnection);
                                        oleCount.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                        oleCount.Parameters.Add(new OleDbParameter("AttributeID", pAttributeID));
                                        oleCount.Parameters.Add(new OleDbParameter("CurrentTime",
                                            (long)((DateTime.Now.Ticks / 10000d) / 1000d / 60d)));
                                        oleCount.Parameters.Add(new OleDbParameter("CurrentValue", pValue));
                                        oleCount.ExecuteNonQuery();
                                        oleCount.Dispose();
                                        oleDBConnection.Close();
                                    }

                                }

                            }
                            catch (Exception y)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addHistoryLog", y);
                            }
                            finally
                            {
                                // Runs for every path, including the baseline case where the value
                                // was already present and nothing was written.
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                    }
                }
            }
            catch (swCustomException)
            {
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns the stored AccessMethod for a device, or -1 when there is no row, the value is
        /// not an int, a file is missing or anything fails. No dialog is ever shown, so -1 is the
        /// only sign of trouble.
        /// </summary>
        public static int getAccessMethod(string pPNPID)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Cut to 200 characters so the key matches what addAccessMethod
                                // stored.
                                if (pPNPID.Length > 200)
                                    pPNPID = pPNPID.Substring(0, 200);
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                // Opened before Fill, so Fill leaves it open; it is closed on the
                                // found path here and otherwise by the finally block.
                                oleDBConnection.Open();
                                // PNPID is the primary key, so at most one row comes back.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT AccessMethod FROM " + mAccessTableName + " WHERE PNPID = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                adp.Fill(logSet);
                                // No result table or no row gives -1.
                                if (logSet.Tables.Count != 0 && logSet.Tables[0].Rows.Count != 0)
                                {
                                    // The value is already in memory, so the command and
                                    // connection can be released before parsing.
                                    oleQuery.Dispose();
                                    oleDBConnection.Close();
                                    int x = -1;
                                    // x starts at -1 but TryParse overwrites it either way, so the
                                    // explicit -1 return covers a value that is not an int.
                                    if (int.TryParse(logSet.Tables[0].Rows[0][0].ToString(), out x))
                                    {
                                        return x;
                                    }
                                    else
                                        return -1;
                                }
                                else
                                    return -1;
                            }
                            catch (Exception y)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addAccessMethod", y);
                            }
                            finally
                            {
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                        else return -1;
                    }
                }
            }
            catch (swCustomException)
            {
                // Every error ends in -1 with no dialog.
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Stores the access method for a device, updating the single row the PNPID primary key
        /// allows or inserting it when absent. The lookup and the write share one open connection
        /// while both locks are held, so no other call here can insert the same PNPID in between.
        /// </summary>
        public static void addAccessMethod(string pPNPID, int pAccessMethod)
        {
            try
            {
                lock (typeof(swStatusLogging))
                {
                    lock (mLock)
                    {
                        if (File.Exists(mDBLocation) && File.Exists(swConfig.getStartUpApplication()))
                        {
                            OleDbConnection oleDBConnection = null;
                            try
                            {
                                // Cut to 200 characters, the same cut getAccessMethod applies
                                // before its lookup.
                                if (pPNPID.Length > 200)
                                    pPNPID = pPNPID.Substring(0, 200);
                                oleDBConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + mDBLocation + ";Mode=Share Deny None");
                                oleDBConnection.Open();
                                // Existence check before deciding between UPDATE and INSERT.
                                OleDbCommand oleQuery = new OleDbCommand("SELECT * FROM " + mAccessTableName + " WHERE PNPID = ?", oleDBConnection);
                                oleQuery.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                OleDbDataAdapter adp = new OleDbDataAdapter(oleQuery);
                                DataSet logSet = new DataSet();
                                adp.Fill(logSet);
                                // A found row is updated; otherwise a new row is inserted.
                                if (logSet.Tables.Count != 0 && logSet.Tables[0].Rows.Count != 0)
                                {
                                    // The SELECT command is replaced by a new one for the UPDATE;
                                    // its parameters go AccessMethod then PNPID, in '?' order.
                                    oleQuery = new OleDbCommand("UPDATE " + mAccessTableName + " SET AccessMethod = ? WHERE PNPID = ?", oleDBConnection);
                                    oleQuery.Parameters.Add(new OleDbParameter("AccessMethod", pAccessMethod));
                                    oleQuery.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                    oleQuery.ExecuteNonQuery();
                                    oleQuery.Dispose();
                                    oleDBConnection.Close();
                                }
                                else
                                {
                                    // Insert order is PNPID then AccessMethod, the reverse of the
                                    // UPDATE above.
                                    oleQuery = new OleDbCommand("INSERT INTO " + mAccessTableName + " (PNPID, AccessMethod)  VALUES(?, ?)", oleDBConnection);
                                    oleQuery.Parameters.Add(new OleDbParameter("PNPID", pPNPID));
                                    oleQuery.Parameters.Add(new OleDbParameter("AccessMethod", pAccessMethod));
                                    oleQuery.ExecuteNonQuery();
                                    oleQuery.Dispose();
                                    oleDBConnection.Close();
                                }
                                // Reached only when the write succeeded; the connection itself is
                                // also released in the finally block.
                                logSet.Dispose();
                                adp.Dispose();
                            }
                            catch (Exception y)
                            {
                                throw new swCustomException("An error was encountered will trying to alter the StatusLog Database. It may be corrupt.", "addAccessMethod", y);
                            }
                            finally
                            {
                                // Releases the connection on every path, including a failed write.
                                if (oleDBConnection != null)
                                { oleDBConnection.Close(); oleDBConnection.Dispose(); }
                            }

                        }
                    }
                }
            }
            catch (swCustomException u)
            {
                // Failures here use the title "Database Error" instead of "Status Log Error".
                frmCustomException exceptionViewer = new frmCustomException(u, "Database Error");
                exceptionViewer.ShowDialog();
            }
            catch (Exception v)
            {
                frmCustomException exceptionViewer = new frmCustomException(new swCustomException("An error was encountered while trying to alter the StatusLog Database", "addAccessMethod", v), "Database Error");
                exceptionViewer.ShowDialog();
            }
        }

        #endregion
    }
}
