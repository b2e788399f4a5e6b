namespace HDD_Monitor
{
    public partial class frmHDD : System.Windows.Forms.Form
    {
        public const int WMI_TIMEOUT = 8;
        private const uint WM_VSCROLL = 277u;
        private const uint WM_HSCROLL = 276u;
        private const uint SB_VERT = 1u;
        private const uint SB_HORZ = 0u;
        private const uint SB_THUMBPOSITION = 4u;
        private const string PROGRAM_NAME = "Synodex HDD Monitor";
        private const string PROGRAM_NAME_FULL = "Synodex Hard Drive Monitor 2012";
        private const string LOG_PHY = "SATA Phy Event Counter Log";
        private const string LOG_SMART = "S.M.A.R.T Error Log";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private swPieGraph swPieGraph1;
        private swPieGraph swPieGraph2;
        private swPieGraph swPieGraph3;
        private swPieGraph swPieGraph4;

        private bool LIMITED_USER_MODE;
        private bool mForceClose;
        private int mFormHeight;
        private int mFormWidth;
        private HardDrive mSelectedHDD;
        private int mSelectedHDDIndex;
        private bool mSuppressSelectedHDDIndexChange;
        private bool mSuppressSelectedLogChange;
        private bool mMaintenanceRunning;
        private int mintRefreshingIndex;
        private bool mDisplayRefreshingIcon;
        private long mLastHardwareEventTime;
        private bool mCurrentlyQueryingHDD;
        private bool mShowToastStatus;
        private bool mSleeping;
        private int mGeneralPlanelScrollPos;
        private uint mDeviceScrollVertical;
        private uint mDeviceScrollHorizontal;
        private int mDeviceGridFirstRow;
        private int mDeviceGridFirstColumn;
        private int mSmartDataFirstRow;
        private int mSmartDataFirstColumn;
        private int mSmartErrorFirstRow;
        private int mSmartErrorFirstColumn;
        private int mPhyLogFirstRow;
        private int mPhyLogColumn;

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetScrollPos", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern uint GetScrollPos(System.IntPtr pWnd, uint nBar);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetScrollPos", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr SetScrollPos(System.IntPtr pWnd, uint nBar, uint nPos, uint bRedraw);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern System.IntPtr SendMessage(System.IntPtr pWnd, uint pMsg, uint pParam, uint lParam);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
