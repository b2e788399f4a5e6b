/*
 * A user control that draws one straight line, horizontal or vertical, with a chosen colour,
 * thickness and position inside its bounds. Each property setter stores its value under mLock,
 * then calls RequestRefresh, which moves to the UI thread if needed and invalidates the control.
 * OnPaint holds the same lock while it reads the settings and draws. With FillParent on, painting
 * also resizes the control to stop just short of the parent's far edges.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace HDD_Monitor
{
    public class swLine : UserControl
    {
        /// <summary>
        /// For a horizontal line Bottom, Middle and Top choose the y position. For a vertical line
        /// they choose the left edge, the centre and the right edge.
        /// </summary>
        public enum LineAlignment
        {
            Bottom = 0,
            Middle = 1,
            Top = 2
        }
        private int mLineHeight = 1;
        private Color mLineColor = Color.Black;
        private LineAlignment mRelativePosition;
        private bool mFillParent;
        private bool mVertical;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Taken by the setters, by every getter except Vertical's, and by OnPaint.
        /// </summary>
        protected object mLock = new object();

        public swLine()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        private delegate void RequestRefreshDelegate();
        /// <summary>
        /// Callable from any thread. Off the UI thread it re-enters itself through a blocking
        /// Invoke, so Invalidate runs on the thread that owns the control.
        /// </summary>
        private void RequestRefresh()
        {
            if (InvokeRequired)
            {
                Invoke(new RequestRefreshDelegate(this.RequestRefresh), null);
            }
            else
            {
                Invalidate();
            }
        }

        public LineAlignment RelativePosition 
        { 
            get 
            {
                lock (mLock)
                {
                    return mRelativePosition;
                }
            }
            set
            {
                lock (mLock)
                {
                    mRelativePosition = value;
                }

                // The refresh is requested after the lock is released, so the lock is not held
                // while Invoke waits on the UI thread, where OnPaint also takes it.
                RequestRefresh();
            }
        }

        public bool FillParent
        {
            get
            {
                lock (mLock)
                {
                    return mFillParent;
                }
            }
            set
            {
                lock (mLock)
                {
                    mFillParent = value;
                }

                RequestRefresh();
            }
        }

        /// <summary>
        /// No range check: the value is used directly as the pen width and in the position
        /// arithmetic in OnPaint.
        /// </summary>
        public int LineHeight
        {
            get
            { 
                lock (mLock)
                {
                    return mLineHeight;
                }
            }
            set
            { 
                lock (mLock)
                {
                    mLineHeight = value;
                }

                RequestRefresh();
            }
        }

        public Color LineColor
        {
            get
            { 
                lock (mLock)
                {
                    return mLineColor;
                }
            }
            set
            { 
                lock (mLock)
                {
                    mLineColor = value;
                }

                RequestRefresh();
            }
        }

        public bool Vertical
        {
            get
            { 
                return mVertical;
            }
            set
            {
                lock (mLock)
                {
                    mVertical = value;
                }

                RequestRefresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    int iWidth;
                    // FillParent sets the size to 30 pixels short of the parent's right and bottom
                    // edges. Example: a parent 400 wide with the control at x = 20 gives a width
                    // of 350.
                    if (mFillParent && Parent != null)
                    {
                        iWidth = Parent.Width - Location.X - 30;
                        Width = iWidth;
                    }
                    else
                    {
                        iWidth = Width;
                    }

                    int iHeight;
                    if (mFillParent && Parent != null)
                    {
                        iHeight = Parent.Height - Location.Y - 30;
                        Height = iHeight;
                    }
                    else
                    {
                        iHeight = Height;
                    }

                    if (!mVertical)
                    {
                        Pen blackPen = new Pen(mLineColor, mLineHeight);
                        SolidBrush blackBrush = new SolidBrush(mLineColor);
                        e.Graphics.SmoothingMode = SmoothingMode.None;
                        // x runs from 1 to width - 1. For Bottom, Middle and Top, y is Height -
                        // LineHeight, Height/2 - LineHeight/2 and LineHeight + 1. Example: Height
                        // 57 and LineHeight 3 give y = 54, 27 and 4.
                        if (mRelativePosition == LineAlignment.Bottom)
                        {
                            e.Graphics.DrawLine(blackPen, new Point(1, Height - mLineHeight), new Point(iWidth - 1, Height - mLineHeight));
                        }
                        else if (mRelativePosition == LineAlignment.Middle)
                        {
                            e.Graphics.DrawLine(blackPen, new Point(1, Height / 2 - mLineHeight / 2), new Point(iWidth - 1, Height / 2 - mLineHeight / 2));
                        }
                        else
                        {
                            e.Graphics.DrawLine(blackPen, new Point(1, mLineHeight + 1), new Point(iWidth - 1, mLineHeight + 1));
                        }
                    }
                    else
                    {
                        Pen blackPen = new Pen(mLineColor, mLineHeight);
                        SolidBrush blackBrush = new SolidBrush(mLineColor);
                        e.Graphics.SmoothingMode = SmoothingMode.None;
                        // The line runs from y = height - LineHeight up to y = LineHeight. x is 1
                        // for Bottom, width/2 for Middle and width - LineHeight for Top. Example:
                        // width 207 and LineHeight 2 give x = 1, 103 and 205.
                        if (mRelativePosition == LineAlignment.Bottom)
                        {
                            e.Graphics.DrawLine(blackPen, new Point(1, iHeight - mLineHeight), new Point(1, mLineHeight));
                        }
                        else if (mRelativePosition == LineAlignment.Middle)
                        {
                            e.Graphics.DrawLine(blackPen, new Point(iWidth / 2, iHeight - mLineHeight), new Point(iWidth / 2, mLineHeight));
                        }
                        else
                        {
                            e.Graphics.DrawLine(blackPen, new Point(iWidth - mLineHeight, iHeight - mLineHeight), new Point(iWidth - mLineHeight, mLineHeight));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Drawing errors are shown to the user rather than thrown out of the paint
                // handler.
                MessageBox.Show(x.Message, "Draw Error");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "swLine";
            this.Size = new Size(207, 57);
            this.ResumeLayout(false);
        }
    }
}
