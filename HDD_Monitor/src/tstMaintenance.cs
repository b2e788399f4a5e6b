/*
 * Shows a borderless, topmost toast that slides out from the taskbar's edge, lists the entries of
 * a maintenance set with icons for their tasks, and closes itself after a delay. Placement and
 * every animation step query the taskbar's edge and thickness through SHAppBarMessage, so the
 * start spot and slide direction follow wherever the taskbar is. tsAnimateForm moves the form 2 px
 * per tick while mCurrentAnimated counts the travel. When the slide-in ends, tsHideForm starts;
 * its tick flips mFormAnimateAppear so the same timer slides the form back, then closes and
 * disposes it. Rows live in plDriveStatus inside the plHolder viewport, and wheel, buttons and
 * thumb drag scroll them by moving plDriveStatus and repositioning the thumb. Clicking a drive
 * link hands its device ID to the parent form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Management.Instrumentation;
using System.Runtime.InteropServices;
using System.Reflection;

namespace HDD_Monitor
{
    public partial class tstMaintenance : Form
    {
        /// <summary>
        /// Locates the taskbar window by its class name; the handle goes into the AppBarData passed
        /// to SHAppBarMessage by the three taskbar queries below.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Fills AppBarData with the taskbar rectangle (rc) and edge (uEdge); a zero return means
        /// the query failed, and each caller then falls back to bottom-edge defaults.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern IntPtr SHAppBarMessage(AppBarMsg dwMessage, ref AppBarData pData);

        /// <summary>
        /// Scroll speed
        /// </summary>
        private const int SCROLL_SPEED = 6;

        /// <summary>
        /// Main form used to notify user of tasks performed
        /// </summary>
        private frmHDD mParentForm;

        /// <summary>
        /// Whether the form appears with an animation or not
        /// </summary>
        private bool mFormAnimateAppear = true;

        /// <summary>
        /// Currently pixels the form has been moved by
        /// </summary>
        private int mCurrentAnimated;

        #region Overrides

        /// <summary>
        /// CreateParams is read when the window handle is created, so the extended style added here
        /// is in force from the toast's first appearance.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Starting from the base parameters keeps every other style the form already has;
                // only the topmost bit is OR-ed into ExStyle.
                CreateParams createParams = base.CreateParams;

                createParams.ExStyle |= WS_EX_TOPMOST; // keep the window above other windows

                return createParams;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the toast with its static images and slide-in animation only: it adds no drive
        /// rows, wires no scroll handlers and leaves mParentForm null, so nothing is forwarded to a
        /// main form from a toast built this way.
        /// </summary>
        public tstMaintenance()
        {
            InitializeComponent();

            FormClosing += new FormClosingEventHandler(tstMaintenance_FormClosing);

            // Position must be set before the animation timer starts, because each tick moves the
            // form relative to its current Location.
            setStartUpPosition();

            this.MouseWheel += new MouseEventHandler(tstMaintenance_MouseWheel);

            btnClose.MouseEnter += new EventHandler(btnClose_MouseEnter);
            btnClose.MouseLeave += new EventHandler(btnClose_MouseLeave);

            btnClose.BackgroundImage = imageMaintenance.Images[1];
            
            pbCurrentSmartStatus.BackgroundImage = imageMaint.Images[0];

            pbCurrentSmartStatus.Focus();
            pbCurrentSmartStatus.Select();

            // mFormAnimateAppear starts true, so the first ticks run the slide-in branch.
            tsAnimateForm.Start();
        }
        /// <summary>
        /// Builds one row per entry in pCurrentMaintenance.mCurrentMaintenance inside
        /// plDriveStatus, decides whether scroll controls are needed, and then starts the slide-in.
        /// </summary>
        public tstMaintenance(frmHDD pParentForm, swToastMaintenance pCurrentMaintenance)
        {
            InitializeComponent();

            FormClosing += new FormClosingEventHandler(tstMaintenance_FormClosing);

            // Used only by lblDrive_Click; it is cleared again when the form closes or finishes
            // hiding.
            mParentForm = pParentForm;

            pbCurrentSmartStatus.Focus();
            pbCurrentSmartStatus.Select();

            this.MouseWheel += new MouseEventHandler(tstMaintenance_MouseWheel);

            btnClose.MouseEnter += new EventHandler(btnClose_MouseEnter);
            btnClose.MouseLeave += new EventHandler(btnClose_MouseLeave);

            btnClose.BackgroundImage = imageMaintenance.Images[1];
            pbCurrentSmartStatus.BackgroundImage = imageMaint.Images[0];

            // Only this constructor wires the scroll buttons and thumb; the hover handlers swap
            // each button between its normal and highlighted image in imageMaintenance.
            btnScrollUp.Click += new EventHandler(btnScrollUp_Click);
            btnScrollUp.MouseEnter += new EventHandler(btnScrollUp_MouseEnter);
            btnScrollUp.MouseLeave += new EventHandler(btnScrollUp_MouseLeave);
            btnScrollUp.BackgroundImage = imageMaintenance.Images[3];

            btnScrollDown.Click += new EventHandler(btnScrollDown_Click);
            btnScrollDown.MouseEnter += new EventHandler(btnScrollDown_MouseEnter);
            btnScrollDown.MouseLeave += new EventHandler(btnScrollDown_MouseLeave);
            btnScrollDown.BackgroundImage = imageMaintenance.Images[5];

            thumbScroll.MouseEnter += new EventHandler(thumbScroll_MouseEnter);
            thumbScroll.MouseLeave += new EventHandler(thumbScroll_MouseLeave);
            thumbScroll.MouseMove += new MouseEventHandler(thumbScroll_MouseMove);

            // DoubleBuffered is a protected member of Control, so it is set through reflection
            // with NonPublic binding; the panel then repaints buffered while the scroll handlers
            // move it.
            Type dgvType = plDriveStatus.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(plDriveStatus, true, null);

            setStartUpPosition();

            LinkLabel lblDrive;
            Label label;

            // verticalOffset is the top of the current row within plDriveStatus; horizontalOffset
            // is the next free x on that row's icon line and is reset for each row.
            int verticalOffset = 0;
            int horizontalOffset = 0;

            for (int i = 0; i < pCurrentMaintenance.mCurrentMaintenance.Count; i++)
            {
                horizontalOffset = 0;


                // This flag belongs to the whole maintenance object rather than the entry, so when
                // set every row gets the cleanup icon at x 0, pushing the later icons right by 25
                // px.
                if (pCurrentMaintenance.mDiskCleanup)
                {
                    PictureBox pbIcon = new PictureBox();
                    pbIcon.Image = swFileIcon.GetIconByID("C:\\Windows\\System32\\cleanmgr.exe", 0).ToBitmap();
                    pbIcon.Width = 22;
                    pbIcon.Height = 22;
                    pbIcon.Location = new Point(0, verticalOffset);
                    pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;

                    plDriveStatus.Controls.Add(pbIcon);
                    horizontalOffset += 25;
                }

                // Example: with cleanup and check disk both set, cleanup sits at x 0, check disk
                // at 25 and defrag at 50.
                if (pCurrentMaintenance.mCurrentMaintenance[i].mCheckDisk)
                {
                    PictureBox pbIcon = new PictureBox();
                    pbIcon.Image = imageMaintenance.Images[0];
                    pbIcon.Width = 22;
                    pbIcon.Height = 22;
                    pbIcon.Location = new Point(horizontalOffset, verticalOffset);
                    pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;

                    plDriveStatus.Controls.Add(pbIcon);
                    horizontalOffset += 25;
                }

                // The defrag icon is the last on the row, so horizontalOffset is not advanced
                // after it; it is 20 px square where the other icons are 22.
                if (pCurrentMaintenance.mCurrentMaintenance[i].mDefrag)
                {
                    PictureBox pbIcon = new PictureBox();
                    if (swOSVersion.isWindows7() || swOSVersion.isWindowsVista()) pbIcon.Image = swFileIcon.GetIconByID(80).ToBitmap();
                    else if (swOSVersion.isWindowsXP()) pbIcon.Image = swFileIcon.GetIconByID(80).ToBitmap();
                    pbIcon.Width = 20;
                    pbIcon.Height = 20;
                    pbIcon.Location = new Point(horizontalOffset, verticalOffset);
                    pbIcon.SizeMode = PictureBoxSizeMode.StretchImage;

                    plDriveStatus.Controls.Add(pbIcon);
                }

                // A non-blank device ID gives a clickable LinkLabel whose Tag carries the ID to
                // lblDrive_Click; otherwise a plain Label shows the same text with nothing to
                // click.
                if (pCurrentMaintenance.mCurrentMaintenance[i].mDeviceID.Trim() != "")
                {
                    lblDrive = new LinkLabel();
                    lblDrive.Text = pCurrentMaintenance.mCurrentMaintenance[i].mDriveNumber;
                    // The text sits 24 px below the icon line, just under the 22 px icons; the
                    // width leaves 18 px free at the right, and AutoEllipsis trims longer text.
                    lblDrive.Location = new Point(0, verticalOffset + 24);
                    lblDrive.Width = plDriveStatus.Width - lblDrive.Location.X - 18;
                    lblDrive.Click += new EventHandler(lblDrive_Click);
                    lblDrive.LinkColor = Color.White;
                    lblDrive.AutoEllipsis = true;
                    lblDrive.Tag = pCurrentMaintenance.mCurrentMaintenance[i].mDeviceID;

                    plDriveStatus.Controls.Add(lblDrive);
                    // The next row starts below this label plus a 23 px gap, so the row pitch is
                    // the label's height plus 23.
                    verticalOffset += lblDrive.Height + 23;
                }
                else
                {
                    label = new Label();
                    label.Text = pCurrentMaintenance.mCurrentMaintenance[i].mDriveNumber;
                    label.Location = new Point(0, verticalOffset + 24);
                    label.Width = plDriveStatus.Width - label.Location.X - 18;
                    label.ForeColor = Color.White;
                    label.AutoEllipsis = true;

                    plDriveStatus.Controls.Add(label);
                    verticalOffset += label.Height + 23;
                }
            }

            // plDriveStatus is AutoSize, so by now it has grown to fit all rows; when it is taller
            // than the fixed 89 px plHolder viewport, the scroll buttons, track line and thumb are
            // shown.
            if (plHolder.Height < plDriveStatus.Height)
            {
                btnScrollUp.Visible = true;
                btnScrollDown.Visible = true;
                thumbScroll.Visible = true;
                swLine1.Visible = true;
            }
            else
            {
                btnScrollUp.Visible = false;
                btnScrollDown.Visible = false;
                thumbScroll.Visible = false;
                swLine1.Visible = false;
            }
            tsAnimateForm.Start();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stopping both timers keeps a pending tick from moving a form that is closing; clearing
        /// mParentForm drops the link back to the main form.
        /// </summary>
        private void tstMaintenance_FormClosing(Object sender, FormClosingEventArgs e)
        {
            tsAnimateForm.Stop();
            tsHideForm.Stop();
            mParentForm = null;

        }
        /// <summary>
        /// Gets and sets the start up
        /// position of this toast notification.
        /// </summary>
        public void setStartUpPosition()
        {
            // Places the toast just outside its visible spot beside the taskbar so
            // tsAnimateForm_Tick can slide it into view; for a bottom taskbar the form's top is
            // set on the taskbar's top edge and the form then moves up.
            try
            {
                AppBarData msgData = new AppBarData();
                msgData.hWnd = FindWindow("Shell_TrayWnd", "");
                // cbSize must hold the structure's size before the call, as SHAppBarMessage
                // requires.
                msgData.cbSize = Marshal.SizeOf(msgData);

                // If the query fails or throws, the form is right-aligned with its top on the
                // primary working area's bottom, which matches the Bottom edge getTaskBarEdge
                // reports in the same case.
                if (SHAppBarMessage(AppBarMsg.GetTaskBarPos, ref msgData).ToInt32() != 0)
                {
                    // Bottom puts the form's top on the taskbar's top at its right end; top puts
                    // the form's bottom on the taskbar's top; right puts the form's left on the
                    // taskbar's left at the bottom; any other edge right-aligns it with the
                    // taskbar's right side at the bottom.
                    if (msgData.uEdge == AppBarEdge.Bottom) Location = new Point(msgData.rc.Right - this.Width, msgData.rc.Top);
                    else if(msgData.uEdge == AppBarEdge.Top) Location = new Point(msgData.rc.Right - this.Width, msgData.rc.Top - this.Height);
                    else if(msgData.uEdge == AppBarEdge.Right) Location = new Point(msgData.rc.Left, msgData.rc.Bottom - this.Height);
                    else Location = new Point(msgData.rc.Right - this.Width, msgData.rc.Bottom - this.Height);
                }
                else Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width, Screen.PrimaryScreen.WorkingArea.Height);
            }
            catch (Exception) { Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width, Screen.PrimaryScreen.WorkingArea.Height); }
        }
        /// <summary>
        /// Gets the task bar edge
        /// </summary>
        /// <returns>if implasted, returns the AppBarEdge.* value. Otherwise
        /// return AppBarEdge.Bottom.</returns>
        public int getTaskBarEdge()
        {
            // Called on every animation tick, so the slide direction follows the taskbar's current
            // edge; a failed or throwing query yields Bottom.
            try
            {
                AppBarData msgData = new AppBarData();
                msgData.hWnd = FindWindow("Shell_TrayWnd", "");
                msgData.cbSize = Marshal.SizeOf(msgData);

                if (SHAppBarMessage(AppBarMsg.GetTaskBarPos, ref msgData).ToInt32() != 0)
                {
                    // The raw uEdge value is returned as int; callers compare it against
                    // (int)AppBarEdge values.
                    return (int)msgData.uEdge;
                }
                else return (int)AppBarEdge.Bottom;
            }
            catch (Exception) { return (int)AppBarEdge.Bottom; }
        }
        /// <summary>
        /// Gets the thickness of the task bar.
        /// </summary>
        public int getTaskBarWidth()
        {
            // Thickness is the taskbar's extent across its edge, height for top or bottom and
            // width for left or right; zero when the query fails, which shortens the animation
            // travel to the form's own size.
            try
            {
                AppBarData msgData = new AppBarData();
                msgData.hWnd = FindWindow("Shell_TrayWnd", "");
                msgData.cbSize = Marshal.SizeOf(msgData);

                if (SHAppBarMessage(AppBarMsg.GetTaskBarPos, ref msgData).ToInt32() != 0)
                {
                    if (msgData.uEdge == AppBarEdge.Bottom || msgData.uEdge == AppBarEdge.Top) return Math.Abs(msgData.rc.Bottom - msgData.rc.Top);
                    else return Math.Abs(msgData.rc.Left - msgData.rc.Right);
                }
                else return 0;
            }
            catch (Exception) { return 0; }
        }

        #endregion


        #region Controls Events

        /// <summary>
        /// Selects the passed HDD in the main form. Sends argument (of type string) which represents 
        /// device id to main form.
        /// </summary>
        /// <param name="sender">Control e.g. Button, label of type LinkLabel</param>
        /// <newparam>Label type expected to contain tag value.</newparam>
        /// <param name="e"></param>
        public void lblDrive_Click(Object sender, EventArgs e)
        {
            try
            {
                if (mParentForm != null)
                {
                    // Only an exact LinkLabel with a string Tag, as built in the constructor, is
                    // forwarded; any other sender just closes the toast.
                    if (sender.GetType() == typeof(LinkLabel))
                    {
                        LinkLabel lbl = (LinkLabel)sender;
                        if (lbl.Tag != null && lbl.Tag.GetType() == typeof(String))
                        {
                            //tell main form to select the device id
                            frmHDD parent = mParentForm;
                            // Parent and device ID are copied into locals before queuing because
                            // the finally block closes the form, and FormClosing nulls mParentForm
                            // before the queued work may run.
                            String device = (String)lbl.Tag;
                            // selectHardDrive runs on a thread-pool thread, not on this form's UI
                            // thread.
                            ThreadPool.QueueUserWorkItem(delegate { parent.selectHardDrive(device); });
                        }
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                // Whatever happened above, including a swallowed exception, the toast is hidden,
                // its timers stopped, and it is closed and disposed.
                this.Visible = false;

                tsHideForm.Stop();
                tsAnimateForm.Stop();
                Close();
                Dispose();
            }
        }
        /// <summary>
        /// Starts hiding the form once its display time has elapsed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsHideForm_Tick(Object sender, EventArgs e)
        {
            // Runs after the display delay, since the slide-in branch starts this timer on
            // finishing; clearing mFormAnimateAppear makes the restarted animation timer run the
            // hide branch.
            mFormAnimateAppear = false;
            tsAnimateForm.Start();
        }
        /// <summary>
        /// Shows and hides form accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsAnimateForm_Tick(Object sender, EventArgs e)
        {
            //Keep showing
            if (mFormAnimateAppear)
            {
                // Each tick moves the form 2 px into view and subtracts 2 from mCurrentAnimated
                // until the edge's travel limit is passed. Example, bottom taskbar and 128 px
                // form: ticks run while the counter is 0 down to -128, 65 moves or 130 px, then
                // the counter reads -130 and the branch ends.
                int taskBarEdge = getTaskBarEdge();
                //<-----------up----------->
                if (mCurrentAnimated >= -this.Height && taskBarEdge == (int)AppBarEdge.Bottom)
                {
                    if (taskBarEdge == (int)AppBarEdge.Bottom)
                    {
                        mCurrentAnimated -= 2;
                        Location = new Point(Location.X, Location.Y - 2);
                    }
                    else
                    {
                        mCurrentAnimated -= 2;
                        Location = new Point(Location.X, Location.Y + 2);
                    }
                }
                else if (mCurrentAnimated >= -(this.Height + getTaskBarWidth()) && taskBarEdge == (int)AppBarEdge.Top)
                {
                    // A top taskbar adds its thickness to the travel because the form starts above
                    // the taskbar's top and must pass the taskbar to come into view.
                    mCurrentAnimated -= 2;
                    Location = new Point(Location.X, Location.Y + 2);
                }
                else if (mCurrentAnimated >= -this.Width && (taskBarEdge == (int)AppBarEdge.Left || taskBarEdge == (int)AppBarEdge.Right))
                {
                    //<-----------left-----------> || <-----------right----------->
                    if (taskBarEdge == (int)AppBarEdge.Left)
                    {
                        // A left taskbar slides the form right and a right taskbar slides it left,
                        // each by the form's width plus 2 px.
                        mCurrentAnimated -= 2;
                        Location = new Point(Location.X + 2, Location.Y);
                    }
                    else
                    {
                        mCurrentAnimated -= 2;
                        Location = new Point(Location.X - 2, Location.Y);
                    }
                }
                else
                {
                    // Travel is done: the counter is reset so the hide branch can count up from 0,
                    // and tsHideForm starts the display delay.
                    tsAnimateForm.Stop();
                    mFormAnimateAppear = false;
                    mCurrentAnimated = 0;
                    tsHideForm.Start();
                }
            }
            else
            {
                // Hide branch: the counter climbs by 2 per tick while the form moves 2 px back
                // toward the taskbar, for the form's height or width plus the taskbar thickness.
                int taskBarEdge = getTaskBarEdge();
                int singleTaskBarWidth = getTaskBarEdge();
                if (mCurrentAnimated < this.Height + getTaskBarWidth() && (taskBarEdge == (int)AppBarEdge.Bottom || taskBarEdge == (int)AppBarEdge.Top))
                {
                    //<-----------up-----------> || <-----------down----------->
                    if (taskBarEdge == (int)AppBarEdge.Bottom)
                    {
                        mCurrentAnimated += 2;
                        Location = new Point(Location.X, Location.Y + 2);
                    }
                    else
                    {
                        mCurrentAnimated += 2;
                        Location = new Point(Location.X, Location.Y - 2);
                    }
                }
                else if (mCurrentAnimated < this.Width + getTaskBarWidth() && (taskBarEdge == (int)AppBarEdge.Left || taskBarEdge == (int)AppBarEdge.Right))
                {
                    //<-----------left-----------> || <-----------right----------->
                    if (taskBarEdge == (int)AppBarEdge.Left)
                    {
                        mCurrentAnimated += 2;
                        Location = new Point(Location.X - 2, Location.Y);
                    }
                    else
                    {
                        mCurrentAnimated += 2;
                        Location = new Point(Location.X + 2, Location.Y);
                    }
                }
                else
                {
                    // When the hide travel ends, flags are reset, timers stopped and the form
                    // closed and disposed; this is the toast's normal end when nothing is clicked.
                    tsAnimateForm.Stop();
                    mFormAnimateAppear = true;
                    mCurrentAnimated = 0;
                    mParentForm = null;

                    this.Visible = false;

                    tsHideForm.Stop();
                    tsAnimateForm.Stop();
                    Close();
                    Dispose();
                }
            }
        }
        /// <summary>
        /// Closes this notification.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(Object sender, EventArgs e)
        {
            // Timers are stopped before Close so no pending tick touches the disposed form.
            tsHideForm.Stop();
            tsAnimateForm.Stop();
            Close();
            Dispose();
        }
        private void btnClose_MouseEnter(Object sender, EventArgs e)
        {
            try
            {
                // Images 1 and 2 in imageMaintenance are the close button's normal and highlighted
                // pictures; the scroll buttons pair 3/4 and 5/6 the same way.
                btnClose.BackgroundImage = imageMaintenance.Images[2];
            }
            catch (Exception) { }
        }
        private void btnClose_MouseLeave(Object sender, EventArgs e)
        {
            try
            {
                btnClose.BackgroundImage = imageMaintenance.Images[1];

            }
            catch (Exception) { }
        }
        private void tstMaintenance_MouseWheel(Object sender, MouseEventArgs e)
        {
            // A negative Delta means the wheel turned toward the user; each event moves the
            // content 6 px whatever the Delta size.
            if (e.Delta < 0)
            {
                // True while the content's bottom is still below plHolder's bottom, so there is
                // more to scroll down to.
                if ((plHolder.Height) < (plDriveStatus.Height + plDriveStatus.Location.Y))
                {
                    plDriveStatus.Location = new Point(plDriveStatus.Location.X, plDriveStatus.Location.Y - SCROLL_SPEED);
                }
                // Maps the scroll amount onto the track: y = 48 + 44 * |panel Y| / (panel height -
                // holder height). Example: a 189 px panel in the 89 px holder gives factor 100; at
                // Y -50 the thumb sits at 48 + 22 = 70.
                double scrollFactor = Math.Abs(plDriveStatus.Height - plHolder.Height);
                thumbScroll.Location = new Point(thumbScroll.Location.X, 48 + (int)(44.0 * (Math.Abs(plDriveStatus.Location.Y) / scrollFactor)));
            }
            else
            {
                Point ptDriveStatus = plDriveStatus.Location;
                // Scrolling up only happens while the content is shifted above its resting Y of 0.
                if (ptDriveStatus.Y < 0)
                {
                    plDriveStatus.Location = new Point(plDriveStatus.Location.X, plDriveStatus.Location.Y + SCROLL_SPEED);
                }
                double scrollFactor = Math.Abs(plDriveStatus.Height - plHolder.Height);
                thumbScroll.Location = new Point(thumbScroll.Location.X, 48 + (int)(44.0 * (Math.Abs(plDriveStatus.Location.Y) / scrollFactor)));
            }
        }
        private void btnScrollUp_Click(Object sender, EventArgs e)
        {
            Point ptDriveStatus = plDriveStatus.Location;
            if (ptDriveStatus.Y < 0)
            {
                plDriveStatus.Location = new Point(plDriveStatus.Location.X, plDriveStatus.Location.Y + SCROLL_SPEED);
            }

            // Same step as the wheel's upward case, but this mapping spans 45 px: in the 189/89
            // example at Y -50 the thumb lands at 48 + (int)22.5 = 70.
            double scrollFactor = Math.Abs(plDriveStatus.Height - plHolder.Height);
            thumbScroll.Location = new Point(thumbScroll.Location.X, 48 + (int)(45.0 * (Math.Abs(plDriveStatus.Location.Y) / scrollFactor)));
        }
        private void btnScrollUp_MouseEnter(Object sender, EventArgs e)
        {
            try
            {
                btnScrollUp.BackgroundImage = imageMaintenance.Images[4];
            }
            catch (Exception) { }
        }
        private void btnScrollUp_MouseLeave(Object sender, EventArgs e)
        {
            try
            {
                btnScrollUp.BackgroundImage = imageMaintenance.Images[3];
            }
            catch (Exception) { }
        }
        private void btnScrollDown_Click(Object sender, EventArgs e)
        {
            // Moves the content up by SCROLL_SPEED only while its bottom is still below the
            // viewport's bottom.
            if ((plHolder.Height) < (plDriveStatus.Height + plDriveStatus.Location.Y))
            {
                plDriveStatus.Location = new Point(plDriveStatus.Location.X, plDriveStatus.Location.Y - SCROLL_SPEED);
            }
            double scrollFactor = Math.Abs(plDriveStatus.Height - plHolder.Height);
            thumbScroll.Location = new Point(thumbScroll.Location.X, 48 + (int)(45.0 * (Math.Abs(plDriveStatus.Location.Y) / scrollFactor)));
        }
        private void btnScrollDown_MouseEnter(Object sender, EventArgs e)
        {
            try
            {
                btnScrollDown.BackgroundImage = imageMaintenance.Images[6];
            }
            catch (Exception) { }
        }
        private void btnScrollDown_MouseLeave(Object sender, EventArgs e)
        {
            try
            {
                btnScrollDown.BackgroundImage = imageMaintenance.Images[5];
            }
            catch (Exception) { }
        }
        private void thumbScroll_MouseEnter(Object sender, EventArgs e)
        {
            try
            {
                // The cursor's screen Y on entering the thumb starts drag tracking; 0 in
                // mLastMousePositionY means not tracking.
                mLastMousePositionY = MousePosition.Y;
            }
            catch (Exception) { }
        }
        private void thumbScroll_MouseLeave(Object sender, EventArgs e)
        {
            // Leaving the thumb stops tracking, so a drag scrolls only while the cursor stays over
            // the thumb.
            mLastMousePositionY = 0;
        }
        private void thumbScroll_MouseMove(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mLastMousePositionY != 0)
            {
                // delta is previous minus current screen Y: negative when the mouse moved down,
                // which scrolls the content up by 3 px per event regardless of how far the mouse
                // moved.
                int delta = mLastMousePositionY - MousePosition.Y;
                mLastMousePositionY = MousePosition.Y;
                if (delta < 0)
                {
                    if ((plHolder.Height) < (plDriveStatus.Height + plDriveStatus.Location.Y))
                    {
                        plDriveStatus.Location = new Point(plDriveStatus.Location.X, plDriveStatus.Location.Y - 3);
                    }
                }
                else if (delta > 0)
                {
                    Point ptDriveStatus = plDriveStatus.Location;
                    if (ptDriveStatus.Y < 0)
                    {
                        plDriveStatus.Location = new Point(plDriveStatus.Location.X, plDriveStatus.Location.Y + 3);
                    }
                }

                // The thumb is recomputed after each step with the 45 px mapping used by the
                // scroll buttons.
                double scrollFactor = Math.Abs(plDriveStatus.Height - plHolder.Height);
                thumbScroll.Location = new Point(thumbScroll.Location.X, 48 + (int)(45.0 * (Math.Abs(plDriveStatus.Location.Y) / scrollFactor)));
            }

        }
        #endregion
                /// <summary>
                /// Extended window style OR-ed into ExStyle by the CreateParams override.
                /// </summary>
                private const int WS_EX_TOPMOST = 0x00000008;

                /// <summary>
                /// Screen Y of the last thumb drag position, shared by the three thumb handlers
                /// with 0 as the idle value.
                /// </summary>
                private int mLastMousePositionY;

                #region Designer Generated Code

                /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pbCurrentSmartStatus;
        /// <summary>
        /// AutoSize panel holding the generated rows; it sits inside plHolder, and scrolling moves
        /// its Location.Y at or below 0.
        /// </summary>
        private System.Windows.Forms.Panel plDriveStatus;
        private System.Windows.Forms.ImageList imageMaintenance;
        /// <summary>
        /// Display delay of 10 seconds between the end of the slide-in and the start of the
        /// slide-out.
        /// </summary>
        private System.Windows.Forms.Timer tsHideForm;
        /// <summary>
        /// Ticks every 10 ms and drives both the slide-in and slide-out, chosen by
        /// mFormAnimateAppear.
        /// </summary>
        private System.Windows.Forms.Timer tsAnimateForm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblUnderlineBorder;
        private System.Windows.Forms.ImageList imageMaint;
        /// <summary>
        /// Fixed 153 by 89 viewport that clips plDriveStatus; its height is compared with the
        /// panel's to decide whether scrolling is possible.
        /// </summary>
        private System.Windows.Forms.Panel plHolder;
        private swLine swLine1;
        /// <summary>
        /// Thumb drawn beside the track; its Y runs from 48 toward about 92 as the content scrolls
        /// down.
        /// </summary>
        private swRectangle thumbScroll;
        private System.Windows.Forms.Button btnScrollDown;
        private System.Windows.Forms.Button btnScrollUp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the image lists and timers created in InitializeComponent, so
            // disposing it releases them along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tstMaintenance));
            this.plDriveStatus = new System.Windows.Forms.Panel();
            this.imageMaintenance = new System.Windows.Forms.ImageList(this.components);
            this.tsHideForm = new System.Windows.Forms.Timer(this.components);
            this.tsAnimateForm = new System.Windows.Forms.Timer(this.components);
            this.pbCurrentSmartStatus = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblUnderlineBorder = new System.Windows.Forms.Label();
            this.imageMaint = new System.Windows.Forms.ImageList(this.components);
            this.plHolder = new System.Windows.Forms.Panel();
            this.swLine1 = new swLine();
            this.thumbScroll = new swRectangle();
            this.btnScrollDown = new System.Windows.Forms.Button();
            this.btnScrollUp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentSmartStatus)).BeginInit();
            this.plHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // plDriveStatus
            // 
            this.plDriveStatus.AutoSize = true;
            this.plDriveStatus.BackColor = System.Drawing.Color.Transparent;
            this.plDriveStatus.Location = new System.Drawing.Point(0, 0);
            this.plDriveStatus.Name = "plDriveStatus";
            this.plDriveStatus.Size = new System.Drawing.Size(155, 89);
            this.plDriveStatus.TabIndex = 42;
            // 
            // imageMaintenance
            // 
            this.imageMaintenance.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMaintenance.ImageStream")));
            this.imageMaintenance.TransparentColor = System.Drawing.Color.Transparent;
            this.imageMaintenance.Images.SetKeyName(0, "disc_check_22_2.png");
            this.imageMaintenance.Images.SetKeyName(1, "close_x_new.png");
            this.imageMaintenance.Images.SetKeyName(2, "close_x_new_highlight.png");
            this.imageMaintenance.Images.SetKeyName(3, "scroll_arrow_white_up.png");
            this.imageMaintenance.Images.SetKeyName(4, "scroll_arrow_white_up_hover.png");
            this.imageMaintenance.Images.SetKeyName(5, "scroll_arrow_white_down.png");
            this.imageMaintenance.Images.SetKeyName(6, "scroll_arrow_white_down_hover.png");
            // 
            // tsHideForm
            // 
            this.tsHideForm.Interval = 10000;
            this.tsHideForm.Tick += new System.EventHandler(this.tsHideForm_Tick);
            // 
            // tsAnimateForm
            // 
            this.tsAnimateForm.Interval = 10;
            this.tsAnimateForm.Tick += new System.EventHandler(this.tsAnimateForm_Tick);
            // 
            // pbCurrentSmartStatus
            // 
            this.pbCurrentSmartStatus.BackColor = System.Drawing.Color.Transparent;
            this.pbCurrentSmartStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbCurrentSmartStatus.InitialImage = null;
            this.pbCurrentSmartStatus.Location = new System.Drawing.Point(4, 31);
            this.pbCurrentSmartStatus.Name = "pbCurrentSmartStatus";
            this.pbCurrentSmartStatus.Size = new System.Drawing.Size(84, 84);
            this.pbCurrentSmartStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCurrentSmartStatus.TabIndex = 41;
            this.pbCurrentSmartStatus.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(188, 18);
            this.label1.TabIndex = 48;
            this.label1.Text = "Hard Drive Maintenance";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(239, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(17, 17);
            this.btnClose.TabIndex = 44;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblUnderlineBorder
            // 
            this.lblUnderlineBorder.AutoSize = true;
            this.lblUnderlineBorder.BackColor = System.Drawing.Color.Transparent;
            this.lblUnderlineBorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnderlineBorder.ForeColor = System.Drawing.Color.White;
            this.lblUnderlineBorder.Location = new System.Drawing.Point(-6, 7);
            this.lblUnderlineBorder.Name = "lblUnderlineBorder";
            this.lblUnderlineBorder.Size = new System.Drawing.Size(329, 15);
            this.lblUnderlineBorder.TabIndex = 49;
            this.lblUnderlineBorder.Text = "______________________________________________";
            // 
            // imageMaint
            // 
            this.imageMaint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMaint.ImageStream")));
            this.imageMaint.TransparentColor = System.Drawing.Color.Transparent;
            this.imageMaint.Images.SetKeyName(0, "toast_maintenance.png");
            // 
            // plHolder
            // 
            this.plHolder.BackColor = System.Drawing.Color.Transparent;
            this.plHolder.Controls.Add(this.plDriveStatus);
            this.plHolder.Location = new System.Drawing.Point(85, 30);
            this.plHolder.Name = "plHolder";
            this.plHolder.Size = new System.Drawing.Size(153, 89);
            this.plHolder.TabIndex = 42;
            // 
            // swLine1
            // 
            this.swLine1.BackColor = System.Drawing.Color.Transparent;
            this.swLine1.FillParent = false;
            this.swLine1.LineColor = System.Drawing.Color.White;
            this.swLine1.LineHeight = 2;
            this.swLine1.Location = new System.Drawing.Point(241, 29);
            this.swLine1.Name = "swLine1";
            this.swLine1.RelativePosition = swLine.LineAlignment.Bottom;
            this.swLine1.Size = new System.Drawing.Size(3, 92);
            this.swLine1.TabIndex = 55;
            this.swLine1.Vertical = true;
            // 
            // thumbScroll
            // 
            this.thumbScroll.BackColor = System.Drawing.Color.Transparent;
            this.thumbScroll.FillParent = false;
            this.thumbScroll.ForeColor = System.Drawing.Color.White;
            this.thumbScroll.Location = new System.Drawing.Point(250, 48);
            this.thumbScroll.Name = "thumbScroll";
            this.thumbScroll.Size = new System.Drawing.Size(3, 7);
            this.thumbScroll.TabIndex = 54;
            // 
            // btnScrollDown
            // 
            this.btnScrollDown.BackColor = System.Drawing.Color.Transparent;
            this.btnScrollDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScrollDown.FlatAppearance.BorderSize = 0;
            this.btnScrollDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScrollDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollDown.Location = new System.Drawing.Point(244, 105);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(15, 15);
            this.btnScrollDown.TabIndex = 53;
            this.btnScrollDown.UseVisualStyleBackColor = false;
            // 
            // btnScrollUp
            // 
            this.btnScrollUp.BackColor = System.Drawing.Color.Transparent;
            this.btnScrollUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnScrollUp.FlatAppearance.BorderSize = 0;
            this.btnScrollUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnScrollUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScrollUp.Location = new System.Drawing.Point(244, 30);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(15, 15);
            this.btnScrollUp.TabIndex = 52;
            this.btnScrollUp.UseVisualStyleBackColor = false;
            // 
            // tstMaintenance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(261, 128);
            this.Controls.Add(this.swLine1);
            this.Controls.Add(this.thumbScroll);
            this.Controls.Add(this.btnScrollDown);
            this.Controls.Add(this.btnScrollUp);
            this.Controls.Add(this.plHolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblUnderlineBorder);
            this.Controls.Add(this.pbCurrentSmartStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "tstMaintenance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Hard Drive Maintenance";
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentSmartStatus)).EndInit();
            this.plHolder.ResumeLayout(false);
            this.plHolder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        
    }
}
