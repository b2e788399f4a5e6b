/*
 * Shows a borderless, always-on-top toast with one large overall health picture and a scrollable
 * list of drives, each a small status icon plus a link label. The full constructor builds the
 * list, places the window against the taskbar, then starts the animation timer, whose ticks slide
 * the window into view 2 pixels at a time. If auto-close is on, the hide timer later flips the
 * direction flag and restarts the same timer, which slides the window back out and then closes and
 * disposes it. Clicking a drive label hands its device id to the parent form on a pool thread and
 * closes the toast at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace HDD_Monitor
{
    public partial class tstStatus : Form
    {
        /// <summary>
        /// Pixels moved per scroll-button click or wheel notch; dragging the thumb moves half of
        /// this, 3 pixels by integer division.
        /// </summary>
        private const int SCROLL_SPEED = 6;

        /// <summary>
        /// Parent that receives the drive selection; it stays null with the parameterless
        /// constructor, and it is cleared once the slide-out ends.
        /// </summary>
        private frmHDD mParentForm;
        /// <summary>
        /// Signed pixel count moved in the current slide: it goes down by 2 per tick while
        /// appearing and up by 2 while hiding, and goes back to 0 whenever the timer stops.
        /// </summary>
        private int mCurrentAnimated = 0;
        /// <summary>
        /// Direction for tsAnimateForm_Tick: true slides in, false slides out. Each finished slide
        /// flips it so that the next start of the timer runs the other way.
        /// </summary>
        private bool mFormAnimateAppear = true; 
        /// <summary>
        /// Screen Y of the pointer at the last thumb event; 0 means no drag is tracked, so a
        /// pointer on screen row 0 also counts as not tracking.
        /// </summary>
        private int mLastMousePositionY = 0;    

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams lReturn = base.CreateParams;
                // Setting the topmost extended style at window creation keeps the toast above
                // normal windows from the first moment it is shown.
                lReturn.ExStyle |= 0x00000008;       // WS_EX_TOPMOST
                return lReturn;
            }
        }     

        #region Winapi

        /// <summary>
        /// Used to get the handle of the shell taskbar window, which is then passed in the app-bar
        /// query.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Called with the get-taskbar-position message; a nonzero return means the rectangle and
        /// edge in the passed structure were filled in.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern IntPtr SHAppBarMessage(AppBarMsg
        dwMessage, ref AppBarData pData);

        #endregion Winapi

        /// <summary>
        /// Minimal toast: no parent, no drive rows, no scroll wiring and no slide-in. It stays at
        /// the start position until the hide timer fires and then only slides out.
        /// </summary>
        public tstStatus()
        {
            InitializeComponent();
            // Auto-close is always on here; the timer interval is set in InitializeComponent.
            this.tsHideForm.Start();
            // Positioning needs the form size, so it runs after InitializeComponent has set
            // ClientSize.
            this.setStartUpPosition();
           
            this.btnClose.MouseEnter += new EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
            // Index 4 of imageStatus is the normal close glyph; the hover handlers swap it with
            // index 5.
            this.btnClose.BackgroundImage = imageStatus.Images[4];
            this.MouseWheel += new MouseEventHandler(this.tstStatus_MouseWheel);

            this.pbCurrentSmartStatus.Focus();
            this.pbCurrentSmartStatus.Select();
        }

        /// <summary>
        /// Builds the full toast from pCurrentStatus: an overall code picks the large image, and
        /// each entry in its list becomes one row. pAutoClose decides whether the hide timer runs;
        /// without it the toast stays until closed or until a drive is clicked.
        /// </summary>
        public tstStatus(frmHDD pParentForm, swToastStatus pCurrentStatus, bool pAutoClose)
        {
            InitializeComponent();
            this.mParentForm = pParentForm;
            if (pAutoClose)
            {
                // The hide timer only triggers the slide-out; the actual close happens at the end
                // of that animation.
                this.tsHideForm.Start();
            }
            this.setStartUpPosition();

            this.MouseWheel += new MouseEventHandler(this.tstStatus_MouseWheel);
            this.btnClose.MouseEnter += new EventHandler(this.btnClose_MouseEnter);
            this.btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
            this.btnClose.BackgroundImage = imageStatus.Images[4];

            this.btnScrollUp.Click += new EventHandler(this.btnScrollUp_Click);
            this.btnScrollUp.MouseEnter += new EventHandler(this.btnScrollUp_MouseEnter);
            this.btnScrollUp.MouseLeave += new EventHandler(this.btnScrollUp_MouseLeave);
            // Scroll arrows use imageSmallStatus: 4 and 5 are the up arrow and its hover image, 6
            // and 7 the down arrow and its hover image.
            this.btnScrollUp.BackgroundImage = imageSmallStatus.Images[4];

            this.btnScrollDown.Click += new EventHandler(this.btnScrollDown_Click);
            this.btnScrollDown.MouseEnter += new EventHandler(this.btnScrollDown_MouseEnter);
            this.btnScrollDown.MouseLeave += new EventHandler(this.btnScrollDown_MouseLeave);
            this.btnScrollDown.BackgroundImage = imageSmallStatus.Images[6];

            this.thumbScroll.MouseEnter += new EventHandler(this.thumbScroll_MouseEnter);
            this.thumbScroll.MouseLeave += new EventHandler(this.thumbScroll_MouseLeave);
            this.thumbScroll.MouseMove += new MouseEventHandler(this.thumbScroll_MouseMove); 

            //  Turns on double buffering.
            Type tType = plDriveStatus.GetType();
            // DoubleBuffered is protected on Control, so it has to be reached through reflection
            // to turn it on for a plain Panel. This reduces flicker while the panel is moved
            // during scrolling.
            System.Reflection.PropertyInfo lPropertyInfo = tType.GetProperty("DoubleBuffered", 
                System.Reflection.BindingFlags.Instance | 
                System.Reflection.BindingFlags.NonPublic);
            lPropertyInfo.SetValue(plDriveStatus, true, null);

            this.pbCurrentSmartStatus.Focus();
            this.pbCurrentSmartStatus.Select();
             
            // Overall code to large image: 1 gives ok (0), 0 gives unknown (2), 2 gives degraded
            // (1), 4 gives severe (8), 3 gives bad (3), and any other value falls back to unknown.
            if (pCurrentStatus.mOverallStatus == 1)
            {
                this.pbCurrentSmartStatus.Image = imageStatus.Images[0];
            }
            else if (pCurrentStatus.mOverallStatus == 0)
            {
                this.pbCurrentSmartStatus.Image = imageStatus.Images[2];
            }
            else if (pCurrentStatus.mOverallStatus == 2)
            {
                this.pbCurrentSmartStatus.Image = imageStatus.Images[1];
            }
            else if (pCurrentStatus.mOverallStatus == 4) 
            {
                this.pbCurrentSmartStatus.Image = imageStatus.Images[8];
            }
            else if (pCurrentStatus.mOverallStatus == 3)
            {
                this.pbCurrentSmartStatus.Image = imageStatus.Images[3];
            }
            else
            {
                this.pbCurrentSmartStatus.Image = imageStatus.Images[2];
            }

            // Running Y offset inside plDriveStatus where the next row starts.
            int top = 0;
            for (int i = 0; i < pCurrentStatus.mCurrentStatus.Count; i++)
            {
                PictureBox picStatus = new PictureBox();
                // The same code mapping as the large image, but into imageSmallStatus: 1 green, 0
                // black, 2 orange, 4 purple, 3 red, and anything else black.
                if (pCurrentStatus.mCurrentStatus[i].mCurrentStatus == 1)
                {
                    picStatus.Image = imageSmallStatus.Images[0];
                }
                else if (pCurrentStatus.mCurrentStatus[i].mCurrentStatus == 0)
                {
                    picStatus.Image = imageSmallStatus.Images[2];
                }
                else if (pCurrentStatus.mCurrentStatus[i].mCurrentStatus == 2)
                {
                    picStatus.Image = imageSmallStatus.Images[1];
                }
                else if (pCurrentStatus.mCurrentStatus[i].mCurrentStatus == 4)
                {
                    picStatus.Image = imageSmallStatus.Images[8];
                }
                else if (pCurrentStatus.mCurrentStatus[i].mCurrentStatus == 3)
                {
                    picStatus.Image = imageSmallStatus.Images[3];
                }
                else
                {
                    picStatus.Image = imageSmallStatus.Images[2];
                }
                picStatus.Width = 24;
                picStatus.Height = 24;
                picStatus.Location = new Point(0, top);
                picStatus.SizeMode = PictureBoxSizeMode.StretchImage;

                LinkLabel driveLabel = new LinkLabel();
                driveLabel.Text = pCurrentStatus.mCurrentStatus[i].mDriveSerialNumber;
                // The label starts 2 pixels right of the 24-pixel icon and a third of the icon
                // height lower (8 pixels), which roughly centres the text on the icon.
                driveLabel.Location = new Point(24 + 2, top + (picStatus.Height / 3));
                // The width fills the rest of the panel; with AutoEllipsis set below, long serial
                // numbers are cut with an ellipsis instead of wrapping.
                driveLabel.Width = plDriveStatus.Width - driveLabel.Location.X;
                driveLabel.Click += new EventHandler(this.lblDrive_Click);
                // The device id stored in Tag is what lblDrive_Click passes on; the visible text
                // is only the serial number.
                driveLabel.Tag = pCurrentStatus.mCurrentStatus[i].mDeviceID;
                driveLabel.LinkColor = Color.White;
                driveLabel.AutoEllipsis = true;

                plDriveStatus.Controls.Add(picStatus);
                plDriveStatus.Controls.Add(driveLabel);

                // The row step comes from the label height, not the 24-pixel icon, plus a 4-pixel
                // gap.
                top += driveLabel.Height + 4;
            }

            // plDriveStatus has AutoSize set, so it has grown to fit all rows; the scroll arrows,
            // thumb and track are shown only when it is taller than the 89-pixel holder that clips
            // it.
            if (plHolder.Height < plDriveStatus.Height)
            {  
                this.btnScrollUp.Visible = true;
                this.btnScrollDown.Visible = true;
                this.thumbScroll.Visible = true;
                this.swLine1.Visible = true;
            }
            else
            {
                this.btnScrollUp.Visible = false;
                this.btnScrollDown.Visible = false;
                this.thumbScroll.Visible = false;
                this.swLine1.Visible = false;
            }

            // Starts the slide-in, since mFormAnimateAppear is still true at this point.
            this.tsAnimateForm.Start();
        }

        /// <summary>
        /// Places the toast at the taskbar so the slide animation can bring it into view. Bottom
        /// bar: right-aligned, top edge on the bar's top. Top bar: one form height above the bar's
        /// top. Right bar: left edge on the bar's left. Any other edge: right edge on the bar's
        /// right. If the query fails or throws, it goes just below the primary working area at its
        /// right end.
        /// </summary>
        public void setStartUpPosition()
        {    
            try
            {
                #region Taskbar Code

                AppBarData abd = new AppBarData();
                abd.hWnd = FindWindow("Shell_TrayWnd", "");
                abd.cbSize = Marshal.SizeOf(abd);

                if (SHAppBarMessage(AppBarMsg.GetTaskBarPos, ref abd).ToInt32() != 0)
                {
                    //  Bottom or Top Position
                    if (abd.uEdge == AppBarEdge.Bottom)
                    {
                        this.Location = new Point(abd.rc.Right - this.Width,
                        abd.rc.Top);
                    }
                    else if (abd.uEdge == AppBarEdge.Top)
                    {
                        this.Location = new Point(abd.rc.Right - this.Width,
                        abd.rc.Top - this.Height);
                    }
                    else if (abd.uEdge == AppBarEdge.Right)
                    {
                        this.Location = new Point(abd.rc.Left,
                        abd.rc.Bottom - this.Height);
                    }
                    else
                    {
                        this.Location = new Point(abd.rc.Right - this.Width,
                        abd.rc.Bottom - this.Height);

                    }
                }
                else
                {
                    this.Location = new Point(
                        Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                        Screen.PrimaryScreen.WorkingArea.Height);
                }

                #endregion Taskbar Code
            }
            catch (Exception exc)
            {
                this.Location = new Point(
                    Screen.PrimaryScreen.WorkingArea.Width - this.Width,
                    Screen.PrimaryScreen.WorkingArea.Height);
            }
        }

        /// <summary>
        /// Returns the taskbar edge as an int so the animation can compare it with AppBarEdge
        /// values; failure or an exception is treated as a bottom taskbar.
        /// </summary>
        public int getTaskBarEdge()
        {
            try
            {
                #region Taskbar Code

                AppBarData abd = new AppBarData();
                abd.hWnd = FindWindow("Shell_TrayWnd", "");
                abd.cbSize = Marshal.SizeOf(abd);

                if (SHAppBarMessage(AppBarMsg.GetTaskBarPos, ref abd).ToInt32() != 0)
                {
                    return (int)abd.uEdge;
                }
                else
                {
                    return (int)AppBarEdge.Bottom;
                }
                #endregion Taskbar Code
            }
            catch (Exception exc)
            {
                return (int)AppBarEdge.Bottom;
            }
        }

        /// <summary>
        /// Returns the taskbar thickness: its height when it sits at the top or bottom, its width
        /// at the left or right. For example, a bottom bar from Top 1040 to Bottom 1080 gives 40.
        /// On failure it returns 0.
        /// </summary>
        public int getTaskBarWidth()
        {
            try
            {
                #region Taskbar Code

                AppBarData abd = new AppBarData();
                abd.hWnd = FindWindow("Shell_TrayWnd", "");
                abd.cbSize = Marshal.SizeOf(abd);
                if (SHAppBarMessage(AppBarMsg.GetTaskBarPos, ref abd).ToInt32() != 0)
                {
                    //  Bottom or Top Position
                    if (abd.uEdge == AppBarEdge.Bottom || abd.uEdge == AppBarEdge.Top)
                    {
                        return Math.Abs(abd.rc.Bottom - abd.rc.Top);
                    }
                    else
                    {
                        return Math.Abs(abd.rc.Left - abd.rc.Right);
                    }
                }
                #endregion Taskbar Code

                return 0;
            }
            catch (Exception exc)
            {
                return 0;
            }
        }

        #region Events
         
        /// <summary>
        /// The toast is hidden, closed and disposed in the finally block in every case, even with
        /// no parent, a non-LinkLabel sender or a non-string Tag. Only a valid string device id is
        /// sent on.
        /// </summary>
        public void lblDrive_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mParentForm != null)
                {
                    if (sender.GetType() == typeof(LinkLabel))
                    {
                        LinkLabel currentLabel = (LinkLabel)sender;
                        if (currentLabel.Tag != null &&
                            currentLabel.Tag.GetType() == typeof(string))
                        {
                            // Selecting the drive runs on a pool thread, so this handler can close
                            // the toast without waiting for the parent's work.
                            ThreadPool.QueueUserWorkItem(
                                new WaitCallback(callParentForm),
                                (string)currentLabel.Tag);
                        }
                    }
                }
            }
            catch (Exception exc)
            {

            }
            finally
            {
                this.Visible = false;
                this.Close();
                this.Dispose();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so selectHardDrive is called off the UI thread.
        /// </summary>
        private void callParentForm(object pDevice)
        {
            if (this.mParentForm != null)
            {
                this.mParentForm.selectHardDrive((string)pDevice);
            }
        }

        /// <summary>
        /// Fires after the interval set in InitializeComponent. It does not close the window
        /// itself; it reverses the direction and lets the animation timer slide the toast out.
        /// </summary>
        private void tsHideForm_Tick(object sender, EventArgs e)
        {
            this.mFormAnimateAppear = false;
            this.tsAnimateForm.Start();
        }

        /// <summary>
        /// One 2-pixel step per tick. The taskbar edge is queried again on every tick. Sliding in
        /// continues while the offset is at least minus the travel distance, so for a bottom bar
        /// and a 128-pixel form the offsets 0 down to -128 all pass, which gives 65 steps and 130
        /// pixels.
        /// </summary>
        private void tsAnimateForm_Tick(object sender, EventArgs e)
        {
            if (this.mFormAnimateAppear)
            {
                int intTaskBarEdge = this.getTaskBarEdge();
                              
                if (this.mCurrentAnimated >= (-this.Height) &&
                    intTaskBarEdge  == (int)AppBarEdge.Bottom)
                {
                    if(intTaskBarEdge == (int)AppBarEdge.Bottom)
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated - 2);
                        this.Location = new Point(this.Location.X,
                            this.Location.Y - 2);
                    }
                    else
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated - 2);
                        this.Location = new Point(this.Location.X,
                            this.Location.Y + 2);
                    }
                }
                else if (this.mCurrentAnimated >= (-(this.Height + this.getTaskBarWidth())) &&
                     intTaskBarEdge == (int)AppBarEdge.Top)
                {
                    this.mCurrentAnimated = (this.mCurrentAnimated - 2);
                    this.Location = new Point(this.Location.X,
                        this.Location.Y + 2);
                }
                else if (this.mCurrentAnimated >= (-this.Width) &&
                    (intTaskBarEdge == (int)AppBarEdge.Left || intTaskBarEdge == (int)AppBarEdge.Right))
                {
                    // Left bar: the form starts under the bar and moves right; right bar: it
                    // starts at the bar's left edge and moves left.
                    if (intTaskBarEdge == (int)AppBarEdge.Left)
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated - 2);
                        this.Location = new Point(this.Location.X + 2,
                            this.Location.Y);
                    }                    
                    else
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated - 2);
                        this.Location = new Point(this.Location.X - 2,
                            this.Location.Y);
                    }
                }
                else
                {                    
                    //   Stop moving                    
                    this.tsAnimateForm.Stop();
                    // Reset so that the next run, from the hide timer, slides out and counts up
                    // from zero.
                    this.mFormAnimateAppear = false;
                    this.mCurrentAnimated = 0;
                }
            }
            else
            {
                int intTaskBarEdge = this.getTaskBarEdge();
                int intTaskBarWidth = this.getTaskBarWidth();
                
                // Sliding out covers the form size plus the taskbar thickness in the direction
                // opposite to the slide-in, so the window ends fully behind or beyond the bar.
                if (this.mCurrentAnimated < (this.Height + intTaskBarWidth) &&
                    (intTaskBarEdge == (int)AppBarEdge.Bottom ||
                    intTaskBarEdge == (int)AppBarEdge.Top))
                {
                    if (intTaskBarEdge == (int)AppBarEdge.Bottom)
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated + 2);
                        this.Location = new Point(this.Location.X,
                            this.Location.Y + 2);
                    }
                    else
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated + 2);
                        this.Location = new Point(this.Location.X,
                            this.Location.Y - 2);
                    }
                }
                else if (this.mCurrentAnimated < (this.Width + intTaskBarWidth) &&
                    (intTaskBarEdge == (int)AppBarEdge.Left || intTaskBarEdge == (int)AppBarEdge.Right))
                {
                    if (intTaskBarEdge == (int)AppBarEdge.Left)
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated + 2);
                        this.Location = new Point(this.Location.X - 2,
                            this.Location.Y);
                    }
                    else
                    {
                        this.mCurrentAnimated = (this.mCurrentAnimated + 2);
                        this.Location = new Point(this.Location.X + 2,
                            this.Location.Y);
                    }
                }
                else
                {
                    this.tsAnimateForm.Stop();
                    this.mFormAnimateAppear = true;
                    this.mCurrentAnimated = 0;
                    // Dropping the parent here means no drive selection can reach the parent after
                    // the slide-out has finished.
                    this.mParentForm = null;

                    this.Visible = false;
                    this.Close();
                    this.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes at once, with no slide-out animation.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.btnClose.BackgroundImage = imageStatus.Images[5];
            }
            catch (Exception ex)
            {

            }
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnClose.BackgroundImage = imageStatus.Images[4];
            }
            catch (Exception c)
            {

            }
        }

        /// <summary>
        /// A positive delta scrolls toward the top, moving the inner panel down until its Y is no
        /// longer negative; a negative delta moves it up while its bottom is still below the
        /// holder's bottom. After either one, the thumb is moved to match.
        /// </summary>
        private void tstStatus_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta >= 0)
            {
                Point currentPoint = this.plDriveStatus.Location;
                if (currentPoint.Y < 0)
                {
                    this.plDriveStatus.Location = new Point(this.plDriveStatus.Location.X,
                        this.plDriveStatus.Location.Y + SCROLL_SPEED);
                }              

                // The thumb runs from Y 48 to 92 across the scroll range. Example: panel 200 and
                // holder 89 give a range of 111; at Y -54 the thumb is at 48 + (int)(44 * 54 /
                // 111), which is 48 + 21 = 69.
                double maxLubber = Math.Abs(this.plDriveStatus.Height - this.plHolder.Height);
                this.thumbScroll.Location = new Point(this.thumbScroll.Location.X,
                    (48 + (int)(44 * (Math.Abs(this.plDriveStatus.Location.Y) / maxLubber))));
            }
            else
            {
                // The panel's bottom edge (height plus negative Y) is still below the holder's
                // height, so there is hidden content to bring up; for example, 200 + 0 > 89 moves
                // Y to -6.
                if (this.plHolder.Height < (this.plDriveStatus.Height + this.plDriveStatus.Location.Y))
                {
                    this.plDriveStatus.Location = new Point(this.plDriveStatus.Location.X,
                        this.plDriveStatus.Location.Y - SCROLL_SPEED);
                }
                double maxLubber = Math.Abs(this.plDriveStatus.Height - this.plHolder.Height);
                this.thumbScroll.Location = new Point(this.thumbScroll.Location.X,
                    (48 + (int)(44 * (Math.Abs(this.plDriveStatus.Location.Y) / maxLubber))));
            }
        }

        /// <summary>
        /// Same step and thumb update as a positive wheel delta.
        /// </summary>
        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            Point currentPoint = this.plDriveStatus.Location;
            if (currentPoint.Y < 0)
            {
                this.plDriveStatus.Location = new Point(this.plDriveStatus.Location.X,
                    this.plDriveStatus.Location.Y + SCROLL_SPEED);
            }           

            double maxLubber = Math.Abs(this.plDriveStatus.Height - this.plHolder.Height);
            this.thumbScroll.Location = new Point(this.thumbScroll.Location.X,
                (48 + (int)(44 * (Math.Abs(this.plDriveStatus.Location.Y) / maxLubber))));
        }

        private void btnScrollUp_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.btnScrollUp.BackgroundImage = imageSmallStatus.Images[5];
            }
            catch (Exception ex)
            {

            }
        }

        private void btnScrollUp_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnScrollUp.BackgroundImage = imageSmallStatus.Images[4];
            }
            catch (Exception c)
            {

            }
        }

        /// <summary>
        /// Same step and thumb update as a negative wheel delta.
        /// </summary>
        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            if (this.plHolder.Height < (this.plDriveStatus.Height + this.plDriveStatus.Location.Y))
            {
                this.plDriveStatus.Location = new Point(this.plDriveStatus.Location.X,
                    this.plDriveStatus.Location.Y - SCROLL_SPEED);
            }
            double maxLubber = Math.Abs(this.plDriveStatus.Height - this.plHolder.Height);
            this.thumbScroll.Location = new Point(this.thumbScroll.Location.X,
                (48 + (int)(44 * (Math.Abs(this.plDriveStatus.Location.Y) / maxLubber))));
        }

        private void btnScrollDown_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.btnScrollDown.BackgroundImage = imageSmallStatus.Images[7];
            }
            catch (Exception ex)
            {

            }
        }

        private void btnScrollDown_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.btnScrollDown.BackgroundImage = imageSmallStatus.Images[6];
            }
            catch (Exception c)
            {

            }
        }

        /// <summary>
        /// Screen coordinates are used, so the drag distance does not depend on where the thumb
        /// itself has moved.
        /// </summary>
        private void thumbScroll_MouseEnter(object sender, EventArgs e)
        {
            this.mLastMousePositionY = System.Windows.Forms.Control.MousePosition.Y;
        }

        private void thumbScroll_MouseLeave(object sender, EventArgs e)
        {
            this.mLastMousePositionY = 0;
        }

        /// <summary>
        /// Dragging with the left button moves the list 3 pixels per mouse event in the pointer's
        /// direction, whatever the distance moved. A pointer moving down gives a negative diff and
        /// scrolls the content up, with the same limits as the buttons.
        /// </summary>
        private void thumbScroll_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.mLastMousePositionY != 0)
            {
                int diff =
                    (this.mLastMousePositionY - System.Windows.Forms.Control.MousePosition.Y);
                // Store the current Y so that the next event compares against it and not against
                // the drag's start.
                this.mLastMousePositionY = System.Windows.Forms.Control.MousePosition.Y;

                if (diff < 0)
                {
                    if (this.plHolder.Height < (this.plDriveStatus.Height + this.plDriveStatus.Location.Y))
                    {
                        this.plDriveStatus.Location = new Point(this.plDriveStatus.Location.X,
                            this.plDriveStatus.Location.Y - (SCROLL_SPEED / 2));
                    }
                }
                else if (diff > 0)
                {
                    Point currentPoint = this.plDriveStatus.Location;
                    if (currentPoint.Y < 0)
                    {
                        this.plDriveStatus.Location = new Point(this.plDriveStatus.Location.X,
                            this.plDriveStatus.Location.Y + (SCROLL_SPEED / 2));
                    }
                }

                double maxLubber = Math.Abs(this.plDriveStatus.Height - this.plHolder.Height);
                this.thumbScroll.Location = new Point(this.thumbScroll.Location.X,
                    (48 + (int)(44 * (Math.Abs(this.plDriveStatus.Location.Y) / maxLubber))));
            }
        }

        #endregion Events
    }
}
