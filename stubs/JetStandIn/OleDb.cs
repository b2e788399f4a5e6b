// Stand-in for the Jet database engine behind StatusLog.mdb: the OleDb types and members that
// swStatusLogging calls, handing on to SQLite (Mono.Data.Sqlite). It opens the file the
// connection string's Data Source names, binds the ? parameters in order, and turns the Jet
// forms of the given SQL into SQLite's.
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetStandIn
{
    public class OleDbConnection : System.IDisposable
    {
        internal SqliteConnection mConnection;

        public OleDbConnection(string pConnectionString)
        {
            Match lSource = Regex.Match(pConnectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            mConnection = new SqliteConnection("Data Source=" + lSource.Groups[1].Value.Trim());
        }

        public void Open() { mConnection.Open(); }

        public void Close() { mConnection.Close(); }

        public void Dispose() { mConnection.Dispose(); }
    }

    public class OleDbParameter
    {
        internal object mValue;

        public OleDbParameter(string pName, object pValue)
        {
            mValue = pValue;
        }
    }

    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> mParameters = new List<OleDbParameter>();

        public void Add(OleDbParameter pParameter) { mParameters.Add(pParameter); }

        public void Clear() { mParameters.Clear(); }
    }

    public class OleDbCommand : System.IDisposable
    {
        private OleDbConnection mConnection;

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbCommand(string pCommandText, OleDbConnection pConnection)
        {
            CommandText = pCommandText;
            mConnection = pConnection;
        }

        /// <summary>
        /// The SQLite form of the Jet SQL, with its ? parameters numbered and bound in order.
        /// </summary>
        internal SqliteCommand toSqlite()
        {
            string lSql = Regex.Replace(CommandText, @"^\s*DELETE\s+\*\s+FROM", "DELETE FROM", RegexOptions.IgnoreCase);
            // SQLite keeps a column's type as it is, so altering one is only the check that the
            // table and column exist.
            lSql = Regex.Replace(lSql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ALTER\s+COLUMN\s+(\w+).*$", "SELECT $2 FROM $1 LIMIT 0", RegexOptions.IgnoreCase);
            lSql = Regex.Replace(lSql, @"\bCOUNTER\s+PRIMARY\s+KEY\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            lSql = Regex.Replace(lSql, @"\bTEXT\s*\(\s*\d+\s*\)", "TEXT", RegexOptions.IgnoreCase);
            int lIndex = 0;
            lSql = Regex.Replace(lSql, @"\?", m => "@p" + lIndex++);
            SqliteCommand lCommand = new SqliteCommand(lSql, mConnection.mConnection);
            for (int i = 0; i < Parameters.mParameters.Count; i++)
                lCommand.Parameters.AddWithValue("@p" + i, Parameters.mParameters[i].mValue);
            return lCommand;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand lCommand = toSqlite())
                return lCommand.ExecuteNonQuery();
        }

        public void Dispose() { }
    }

    public class OleDbDataAdapter : System.IDisposable
    {
        private OleDbCommand mCommand;

        public OleDbDataAdapter(OleDbCommand pCommand)
        {
            mCommand = pCommand;
        }

        public int Fill(DataSet pDataSet)
        {
            using (SqliteCommand lCommand = mCommand.toSqlite())
            using (SqliteDataAdapter lAdapter = new SqliteDataAdapter(lCommand))
            {
                // Jet's INTEGER and COUNTER are 32-bit, SQLite's integers 64-bit.
                lAdapter.FillSchema(pDataSet, SchemaType.Source);
                foreach (DataTable lTable in pDataSet.Tables)
                    foreach (DataColumn lColumn in lTable.Columns)
                        if (lColumn.DataType == typeof(long))
                            lColumn.DataType = typeof(int);
                return lAdapter.Fill(pDataSet);
            }
        }

        public void Dispose() { }
    }
}
