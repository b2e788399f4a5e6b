/*
 * Shows one drive's alert history in a grid, merging two log sources fetched from swStatusLogging
 * into a single list. The device constructor stores the drive's serial number and PNP ID, attaches
 * the click handler and calls refreshGrid, which clears the grid and rebuilds it. Each grid row
 * keeps its log row's ID and a source flag ("0" or "1") in two hidden columns. Clicking Remove
 * reads those cells to choose deleteLog or deleteLogGeneric, then rebuilds the grid. getTime turns
 * the stored minute counts into display text.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace HDD_Monitor
{
    public partial class frmAlertHistory : Form
    {
        #region Member Variables

        /// <summary>
        /// Serial number of the drive, passed with mPNPDeviceID to every log fetch; both stay empty
        /// when the parameterless constructor is used.
        /// </summary>
        String mDeviceID = "";
        String mPNPDeviceID = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the form only: no click handler is attached and the grid is not filled.
        /// </summary>
        public frmAlertHistory()
        {
            InitializeComponent();
        }

        public frmAlertHistory(HardDrive pDevice)
        {
            try
            {
                InitializeComponent();

                this.Text = this.Text + " for " + pDevice.SerialNumber;
                mDeviceID = pDevice.SerialNumber;
                mPNPDeviceID = pDevice.PNPDeviceID;

                // The Remove button column does nothing until this handler is attached, because
                // InitializeComponent does not attach it.
                dgAlerts.CellClick += new DataGridViewCellEventHandler(dgAlerts_CellClick);

                refreshGrid();
            }
            catch (swCustomException ex)
            {
                frmCustomException lException = new frmCustomException(ex, "Error");
                lException.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors other than swCustomException are wrapped, so the dialog gets a message
                // and a source name.
                frmCustomException lException = new frmCustomException(new swCustomException("The Program encountered an error while trying to retrieve previous alert history.", "frmAlertHistory", ex), "Error");
                lException.ShowDialog();
            }
        }

        #endregion

        #region Public Functions

        public void refreshGrid()
        {
                DataSet lDataSet;
                DataSet lDataSetGeneric;

                int lGenericCount;

                try
                {
                    // Clearing first means every call, including the one after a delete, replaces
                    // the rows instead of appending to them.
                    dgAlerts.Rows.Clear();

                    lDataSet = swStatusLogging.getLogs(mDeviceID, mPNPDeviceID);
                    lDataSetGeneric = swStatusLogging.getLogsGeneric(mDeviceID, mPNPDeviceID);

                    lGenericCount = 0;

                    // If the specific result is null or has no tables, the merge is skipped and
                    // the trailing loop adds all generic rows.
                    if ((lDataSet != null) && (lDataSet.Tables.Count != 0))
                    {
                        for (int j = 0; j < lDataSet.Tables[0].Rows.Count; j++)
                        {
                            if ((lDataSetGeneric != null) && (lDataSetGeneric.Tables.Count != 0))
                            {
                                // This is the merge step. The specific row is added when the next
                                // generic row's time is smaller, or when the generic rows are used
                                // up; otherwise the generic row goes first. Time is column 4 in
                                // the specific table and column 6 in the generic table. Example:
                                // specific times 50 and 30 with generic time 40 give the order 50,
                                // 40, 30.
                                if (((lGenericCount < lDataSetGeneric.Tables[0].Rows.Count) && ((int)lDataSetGeneric.Tables[0].Rows[lGenericCount][6] < (int)lDataSet.Tables[0].Rows[j][4])) || (lGenericCount >= lDataSetGeneric.Tables[0].Rows.Count))
                                {
                                    // Cells follow the column order Time, Status, Variable,
                                    // Delete, StatusID, StatusType. The last two are hidden and
                                    // hold the row ID and the "0" source flag.
                                    dgAlerts.Rows.Add(
                                        getTime((int)lDataSet.Tables[0].Rows[j][4]) ,
                                        lDataSet.Tables[0].Rows[j][2].ToString() ,
                                        lDataSet.Tables[0].Rows[j][3].ToString() ,
                                        "Remove" ,
                                        lDataSet.Tables[0].Rows[j][0].ToString(),
                                        "0");
                                }
                                else
                                {
                                    dgAlerts.Rows.Add(
                                        getTime((int)lDataSetGeneric.Tables[0].Rows[lGenericCount][6]),
                                        lDataSetGeneric.Tables[0].Rows[lGenericCount][3].ToString(),
                                        lDataSetGeneric.Tables[0].Rows[lGenericCount][4].ToString(),
                                        "Remove",
                                        lDataSetGeneric.Tables[0].Rows[lGenericCount][0].ToString(),
                                        "1");
                                    lGenericCount++;
                                    // Stepping j back makes the loop compare the same specific row
                                    // against the next generic row.
                                    j--;
                                }
                            }
                            else
                            {
                                dgAlerts.Rows.Add(
                                    getTime((int)lDataSet.Tables[0].Rows[j][4]),
                                    lDataSet.Tables[0].Rows[j][2].ToString(),
                                    lDataSet.Tables[0].Rows[j][3].ToString(),
                                    "Remove",
                                    lDataSet.Tables[0].Rows[j][0].ToString(),
                                    "0");
                            }
                        }
                    }

                    // Adds any generic rows left after the merge, starting at lGenericCount.
                    if ((lDataSetGeneric != null) && (lDataSetGeneric.Tables.Count != 0))
                    {
                        for (int j = lGenericCount; j < lDataSetGeneric.Tables[0].Rows.Count; j++)
                        {
                            dgAlerts.Rows.Add(
                                getTime((int)lDataSetGeneric.Tables[0].Rows[lGenericCount][6]),
                                lDataSetGeneric.Tables[0].Rows[lGenericCount][3].ToString(),
                                lDataSetGeneric.Tables[0].Rows[lGenericCount][4].ToString(),
                                "Remove",
                                lDataSetGeneric.Tables[0].Rows[lGenericCount][0].ToString(),
                                "1");
                            lGenericCount++;
                        }
                    }
                }
                catch (swCustomException ex)
                {
                    frmCustomException lException = new frmCustomException(ex, "Database Error");
                    lException.ShowDialog();
                }
                catch (Exception ex)
                {
                    frmCustomException lException = new frmCustomException(new swCustomException("The Program encountered an error while trying to retrieve previous alert history.", "refreshGrid", ex), "Database Error");
                    lException.ShowDialog();
                }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Converts a count of minutes into DateTime ticks, counted from DateTime's year-1 origin.
        /// Each minute is 60 × 1000 ms × 10,000 ticks, or 600,000,000 ticks. For example, 1 gives
        /// 00:01 on 01/Jan/0001, with the time shown in the culture's short-time format.
        /// </summary>
        public String getTime(int pValue)
        {
            try
            {
                Int64 lTicks;
                // Widening to long before multiplying keeps the product from overflowing int.
                long lValue = (long)pValue;
                lValue = lValue * 60 * 1000 * 10000;
                lTicks = lValue;

                System.DateTime lDate;

                if (lTicks >= 0)
                {
                    lDate = new DateTime(lTicks);
                    return lDate.ToString("t") + " " + lDate.ToString("dd/MMM/yyyy");
                }
                else
                {
                    // Negative minute counts have no date and are shown as N/A.
                    return "N/A";
                }

            }
            catch (Exception)
            {
                return "N/A";
            }
        }

        #endregion

        #region Events

            private void dgAlerts_CellClick(object sender, DataGridViewCellEventArgs e)
            {
                try
                {
                    // RowIndex -1 is the header row, so clicks on the header are ignored.
                    if ((e.ColumnIndex == this.Delete.Index) && (e.RowIndex != (int)-1))
                    {
                        // Cell 5 is the hidden StatusType flag set in refreshGrid: "1" means the
                        // generic log and anything else the specific log. Cell 4 holds the ID of
                        // the row to delete.
                        if (dgAlerts.Rows[e.RowIndex].Cells[5].Value.ToString() == "1")
                        {
                            swStatusLogging.deleteLogGeneric(dgAlerts.Rows[e.RowIndex].Cells[4].Value.ToString());
                        }
                        else
                        {
                            swStatusLogging.deleteLog(dgAlerts.Rows[e.RowIndex].Cells[4].Value.ToString());
                        }

                        refreshGrid();
                    }
                }
                catch (Exception)
                {
                    // Any failure, including an empty cell, ends here and the grid is not
                    // refreshed.
                    MessageBox.Show("Unable to delete this row.", "Database Error");
                }
            }

        #endregion

    }
}
