using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace HDD_Monitor
{
    /// <summary>
    /// This is a pie chart control. Its point list and settings are guarded by mLock, because they
    /// can be changed from other threads while the UI thread paints and hit-tests.
    /// </summary>
    public class swPieGraph : UserControl
    {        
        #region Public Data
        // graph points to display
        private List<PieGraphPair> mGraphPoints = new List<PieGraphPair>();

        // graph padding from borders
        private Point mPadding = new Point(60, 60);

        // graph title
        private string mGraphTitle = "";

        // title font
        private Font mTitleFont = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold);

        // the graph line width
        private int mLineWidth = 1;

        // the graph line color
        private Color mLineColor = Color.Black;

        // width of the center circle of the pie chart
        private int mCenterPointWidth = 6;

        // the graphs axis color
        private Color mAxisColor = Color.Black;

        // what should the tooltip append (such as units)
        private string mToolTipUnits = "";

        // list of colors for alternating colored sections
        private List<ColorPair> mSectionColor = new List<ColorPair>();

        // digits to show after decimal place
        private int mPrecision = -1;

        // show label values next to their labels
        private bool mShowLabelValues = false;
        #endregion

        #region Protected
        // the default color of each pie section
        protected Color mDefaultSectionColor = Color.Blue;

        // the allowance for mouse over bounding
        protected int mRadiusBuffer = 8;

        // the tool tip control
        private System.Windows.Forms.ToolTip ttGraphSlice;

        // the mouse over box
        protected Rectangle mMouseOverBox = new Rectangle(0,0,5,5);
        #endregion

        #region Thread Memeber Variables
        // exception handling lock
        protected object mLock = new object();
        #endregion


        #region Constructor
        /// <summary>
        /// Constructor for swPieGraph
        /// </summary>
        public swPieGraph()
        {
            // initialize components
            InitializeComponent();
            
            // set doubling buffering
            DoubleBuffered = true;

            // register mouse move
            MouseMove += new MouseEventHandler(swPieGraph_MouseMove);
        }
        #endregion

        #region Event Methods

        /// <summary>
        /// Mouse move
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Mouse events</param>
        private void swPieGraph_MouseMove(object sender, MouseEventArgs e)
        {
            // try
            try
            {
                // enter critical section
                lock (mLock)
                {
                    // local variable declarations - local
                    Point mouse = e.Location;  // for mouse coordinates

                    // calculate bounds
                    int bounds = this.Width - (Padding.X * 2) - mLineWidth / 2;  // initial target bounding size, smallest dimension
                    // This must compute the same pie rectangle as OnPaint, or hovering would test
                    // slices in different places from where they are drawn. With the default
                    // 360x198 size, padding (60,60) and line width 1, bounds starts at 240. Height
                    // less padding is 78, which is smaller, so the pie is (141,60,78,78).
                    int mTopMargin = 0;  // initial top margin
                    int mSideMargin = 0;  // initial side margin

                    // find smallest dimension and calculate pie boundary
                    if (this.Height - (Padding.Y * 2) < bounds)  // top and bottom middle
                    {
                        bounds = this.Height - (Padding.Y * 2);  // set smallest dim
                        mTopMargin = Padding.Y;  // set appropriate top margin
                        mSideMargin = (this.Width - bounds) / 2 - mLineWidth / 2;  // set appropriate side margin
                    }
                    else  // left and right middle
                    {
                        // Width is the limiting side here, so the pie is centred vertically and
                        // keeps the horizontal padding.
                        mTopMargin = (this.Height - bounds) / 2;  // set appropriate top margin
                        mSideMargin = Padding.X - mLineWidth / 2;  // set appropriate side margin
                    }
                    Rectangle pieBounds = new Rectangle(mSideMargin, mTopMargin, bounds, bounds);  // pie boundary

                    // pen and brush declerations
                    Pen axisPen = new Pen(mLineColor, mLineWidth);  // default painting pen
                    SolidBrush centerBrush = new SolidBrush(mLineColor);  // pie center brush
                    SolidBrush foreColorBrush = new SolidBrush(this.ForeColor);  // brush with control's forecolor

                    // "current" degrees traveled
                    float mDegreesTraveled = 0;

                    // for remaining degrees
                    for (int mDegreeIndex = 0; mDegreeIndex < mGraphPoints.Count; mDegreeIndex++)
                    {
                        // determine the degree amount of this segment
                        float mDegrees = 360 * mGraphPoints[mDegreeIndex].mPercentage; // current degrees

                        // midpoint of the segment
                        Point mMidpoint = new Point();  // initialize
                        // The centre is the middle of the square pie rectangle. For the example
                        // (141,60,78,78) that is (180,99).
                        Point mOriginOfPie = new Point();  // origin of pie
                        mOriginOfPie.X = pieBounds.X + (pieBounds.Width / 2);  // initial x
                        mOriginOfPie.Y = pieBounds.Y + (pieBounds.Height / 2);  // initial y
                        mMidpoint.X = (int)(mOriginOfPie.X + ((pieBounds.Width / 3 * 2 - mRadiusBuffer + mLineWidth) *  // final x position
                            Math.Cos((((mDegrees / 2) + mDegreesTraveled) * Math.PI / 180))));
                        mMidpoint.Y = (int)(mOriginOfPie.Y + ((pieBounds.Width / 3 * 2 - mRadiusBuffer + mLineWidth) *  // final y position
                            Math.Sin((((mDegrees / 2) + mDegreesTraveled) * Math.PI / 180))));

                        // Stepwise paths defined in counter-clock order
                        // Exceptions may occur for pie segments that are very small dues
                        // to finer pixel mapping
                        float[] mVerticesX = new float[4];
                        float[] mVerticesY = new float[34];
                        // The hit polygon has the centre plus three points on an enlarged radius,
                        // at the slice's start, end and middle angles. The enlarged radius lets
                        // the pointer count slightly outside the drawn rim.
                        mVerticesX[0] = mOriginOfPie.X;
                        mVerticesY[0] = mOriginOfPie.Y;
                        // The radius is half the width plus mRadiusBuffer plus mLineWidth: 39 + 8
                        // + 1 = 48 in the example. Angles are in degrees from the positive x axis.
                        // Because y grows downward they turn clockwise, which matches the start
                        // angles given to FillPie.
                        mVerticesX[1] = (float)(mOriginOfPie.X + (((pieBounds.Width / 2) + mRadiusBuffer + mLineWidth) *  // final x position start segment
                            Math.Cos((mDegreesTraveled) * Math.PI / 180)));
                        mVerticesY[1] = (float)(mOriginOfPie.Y + (((pieBounds.Width / 2) + mRadiusBuffer + mLineWidth) *  // final y position start segment
                            Math.Sin((mDegreesTraveled) * Math.PI / 180)));
                        mVerticesX[2] = (float)(mOriginOfPie.X + (((pieBounds.Width / 2) + mRadiusBuffer + mLineWidth) *  // final x position end segment
                            Math.Cos(((mDegrees + mDegreesTraveled)) * Math.PI / 180)));
                        mVerticesY[2] = (float)(mOriginOfPie.Y + (((pieBounds.Width / 2) + mRadiusBuffer + mLineWidth) *  // final y position end segment
                            Math.Sin(((mDegrees + mDegreesTraveled)) * Math.PI / 180)));
                        mVerticesX[3] = (float)(mOriginOfPie.X + (((pieBounds.Width / 2) + mRadiusBuffer + mLineWidth) *  // final x position mid segment
                            Math.Cos((((mDegrees / 2) + mDegreesTraveled)) * Math.PI / 180)));
                        mVerticesY[3] = (float)(mOriginOfPie.Y + (((pieBounds.Width / 2) + mRadiusBuffer + mLineWidth) *  // final y position mid segment
                            Math.Sin((((mDegrees / 2) + mDegreesTraveled)) * Math.PI / 180)));
                        
                        // test for selection
                        if (pnpoly(4, mVerticesX, mVerticesY, mouse.X, mouse.Y))
                        {
                            // set tool tip
                            if (ttGraphSlice.GetToolTip(this) == "" ||
                                !ttGraphSlice.GetToolTip(this).Equals(mGraphPoints[mDegreeIndex].mValue.ToString() + mToolTipUnits))
                            {
                                // The text is assigned only when it differs, so repeated moves
                                // inside one slice do not reassign it. The tooltip shows mValue
                                // with default formatting, not the Precision setting.
                                ttGraphSlice.SetToolTip(this, mGraphPoints[mDegreeIndex].mValue.ToString() + mToolTipUnits);                                
                            }
                            // The first slice whose polygon holds the pointer wins. Returning here
                            // skips the clearing below.
                            return;
                        }

                        // set this point as the "traveled so far" point
                        mDegreesTraveled = mDegrees + mDegreesTraveled;
                    }
                    // This is reached only when no slice holds the pointer, including when there
                    // are no points.
                    ttGraphSlice.SetToolTip(this, "");
                    ttGraphSlice.Hide(this);                    
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Test for polygon selection
        /// </summary>
        /// <param name="pNumberVerticies">number verticies</param>
        /// <param name="pVerticesX">x verticies</param>
        /// <param name="pVerticesY">y verticies</param>
        /// <param name="pTestX">test x</param>
        /// <param name="pTestY">test y</param>
        /// <returns>whether in the polygon</returns>
        private bool pnpoly(int pNumberVerticies, float[] pVerticesX, float[] pVerticesY, float pTestX, float pTestY)
        {
            // This is an even-odd ray cast. Each edge crossed by a horizontal ray running to the
            // right of the test point flips the result.
            int mIndex, mInnerIndex = 0;
            bool mReturnBool = false;

            // mInnerIndex starts at the last vertex, so the first edge tested is the one that
            // closes the polygon.
            for (mIndex = 0, mInnerIndex = pNumberVerticies - 1; mIndex < pNumberVerticies; mIndex++)
            {
                // The straddle test comes first, so the division below only runs when the two y
                // values differ. It cannot divide by zero. Points lying exactly on an edge may
                // fall either way.
                if ((pVerticesY[mIndex] > pTestY) != (pVerticesY[mInnerIndex] > pTestY) &&
                    (pTestX < (pVerticesX[mInnerIndex] - pVerticesX[mIndex]) * (pTestY - pVerticesY[mIndex]) / (pVerticesY[mInnerIndex] - pVerticesY[mIndex]) + pVerticesX[mIndex]))
                {
                    mReturnBool = !mReturnBool;
                }
                mInnerIndex = mIndex;
            }
            return mReturnBool;
        }
        #endregion

        #region Properties
        /// <summary>
        /// tooltip precision
        /// </summary>
        public int Precision
        {
            // get
            get
            {
                // return
                return mPrecision;
            }

            // set
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // store the value, plus check it since its an int
                    if (value >= -1)
                        mPrecision = value;
                }
            }
        }

        /// <summary>
        /// show label values
        /// </summary>
        public bool ShowLabelValues
        {
            // get
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // return
                    return mShowLabelValues;
                }
            }
            // set
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // store
                    mShowLabelValues = value;
                }
            }
        }

        /// <summary>
        /// tooltip units
        /// </summary>
        public string ToolTipUnits
        {
            // get
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // return
                    return mToolTipUnits;
                }
            }
            // set
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // store
                    mToolTipUnits = value;
                }
            }
        }
        #endregion

        #region Invalidation Requests
        /// <summary>
        /// Request refresh
        /// </summary>
        private void RequestRefresh()
        {
            // refresh invoke?
            if (this.InvokeRequired)
            {
                // BeginInvoke posts the refresh to the UI thread without waiting, so worker
                // threads that change data return at once.
                this.BeginInvoke(new RequestRefreshDelegate(RequestRefresh), null);
            }
            else
            {
                // Invalidate only queues a repaint. OnPaint then reads the data under mLock.
                this.Invalidate();
            }
        }

        /// <summary>
        /// process graph points
        /// </summary>
        private void ProcessGraphPoints()
        {
            // initial values
            float mTotal = 0;

            // find total value of graph points
            for (int mIndex = 0; mIndex < mGraphPoints.Count; mIndex++)
            {
                // Percentages are each Value over the total, so with non-negative values the
                // slices add up to 360 degrees. Values 30 and 10 give 0.75 and 0.25, which draw as
                // 270 and 90 degrees.
                mTotal += mGraphPoints[mIndex].Value;
            }

            // update percentages
            for (int mIndex = 0; mIndex < mGraphPoints.Count; mIndex++)
            {
                // stop divide by zero errors
                if (mTotal != 0)
                {
                    // update percentage
                    mGraphPoints[mIndex].mPercentage = (mGraphPoints[mIndex].Value) / mTotal;
                }
                else
                {
                    // When the total is zero, every point gets 1, so each slice spans a full 360
                    // degrees.
                    mGraphPoints[mIndex].mPercentage = 1f;
                }
            }
        }
        #endregion

        #region Graph points 
        /// <summary>
        /// set graph points
        /// </summary>
        /// <param name="pPoints">points</param>
        public void SetGraphPoints(List<PieGraphPair> pPoints)
        {
            // enter critical section
            lock (mLock)
            {
                // reset
                if (pPoints != null)
                {
                    // The caller's list is kept by reference, not copied. Later edits by the
                    // caller change the chart without a refresh. ProcessGraphPoints also writes
                    // mPercentage into the caller's objects.
                    mGraphPoints = pPoints;
                }
                else
                {
                    // mGraphPoints may be a list that an earlier caller passed in, and clearing it
                    // empties that list too.
                    mGraphPoints.Clear();
                }
                // Percentages are rebuilt under the same lock, so a paint never sees new points
                // with old percentages.
                ProcessGraphPoints();
            }

            // The refresh is requested after the lock is released, as in every mutator here.
            // OnPaint takes the same lock on the UI thread.
            RequestRefresh();
        }

        /// <summary>
        /// add graph point
        /// </summary>
        /// <param name="pPoint">point</param>
        public void AddGraphPoint(PieGraphPair pPoint)
        {
            // enter critical section
            lock (mLock)
            {
                // The point is added before percentages are recomputed. A null point makes
                // ProcessGraphPoints throw while reading its Value.
                mGraphPoints.Add(pPoint);
                ProcessGraphPoints();
            }

            RequestRefresh();
        }

        /// <summary>
        /// add graph point
        /// </summary>
        /// <param name="pLabel">label</param>
        /// <param name="pValue">value</param>
        public void AddGraphPoint(string pLabel, int pValue)
        {
            // enter critical section
            lock (mLock)
            {
                // The int value is stored as a float in the new pair.
                mGraphPoints.Add(new PieGraphPair(pLabel, pValue));
                ProcessGraphPoints();
            }

            RequestRefresh();
        }

        /// <summary>
        /// add graph point range
        /// </summary>
        /// <param name="pPoints">points</param>
        public void AddGraphPointRange(List<PieGraphPair> pPoints)
        {
            // enter critical section
            lock (mLock)
            {
                // A null list makes AddRange throw ArgumentNullException before anything is
                // recomputed.
                mGraphPoints.AddRange(pPoints);
                ProcessGraphPoints();
            }

            RequestRefresh();
        }

        /// <summary>
        /// clear graph points
        /// </summary>
        public void ClearGraphPoints()
        {
            // enter critical section
            lock (mLock)
            {
                // With no points left there are no percentages to recompute. The next paint draws
                // the placeholder circle.
                mGraphPoints.Clear();
            }

            RequestRefresh();
        }
        #endregion        

        #region Graph Title
        /// <summary>
        /// The graph's title
        /// </summary>
        public string GraphTitle
        {
            // title get
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // title return
                    return mGraphTitle;
                }
            }
            // title set
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // title set
                    mGraphTitle = value;
                }

                // redraw plot
                RequestRefresh();
            }
        }

        /// <summary>
        /// The font for the graph's title
        /// </summary>
        public Font TitleFont
        {
            get
            {
                return mTitleFont;
            }
            set
            {
                // enter critical section
                lock (mLock)
                {
                    mTitleFont = value;
                }
                RequestRefresh();
            }
        }
        #endregion

        #region Line Parameters
        /// <summary>
        /// The graph's line width
        /// </summary>
        public int LineWidth
        {
            // line width get
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // line width return
                    return mLineWidth;
                }
            }
            // line width set
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // line width set
                    mLineWidth = value;
                }

                // redraw plot
                RequestRefresh();
            }
        }

        /// <summary>
        /// Color of the graph's axis line
        /// </summary>
        public Color LineColor
        {
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // return the axis line color
                    return mLineColor;
                }
            }
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // store the axis line color
                    mLineColor = value;
                }

                // redraw the plot
                RequestRefresh();
            }
        }

        /// <summary>
        /// set the width of the pie center point
        /// </summary>
        public int CenterPointWidth
        {
            // get
            get
            {
                // return
                return mCenterPointWidth;
            }
            // set
            set
            {
                // store
                mCenterPointWidth = value;
            }
        }
        #endregion

        #region Graph settings
        /// <summary>
        /// the padding around the graph
        /// </summary>
        public Point Padding
        {
            // This Point property hides the inherited Control.Padding. X and Y are the side and
            // top margins used by the pie bounds and the title.
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // return the graph padding point
                    return mPadding;
                }
            }
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // store the graph padding point
                    mPadding = value;
                }

                // redraw the plot
                RequestRefresh();
            }
        }

        /// <summary>
        /// the section colors
        /// </summary>
        public List<ColorPair> SectionColors
        {
            // get
            get
            {
                // enter critical section
                lock (mLock)
                {
                    // return
                    return mSectionColor;
                }
            }
            // set
            set
            {
                // enter critical section
                lock (mLock)
                {
                    // store the section colors
                    mSectionColor = value;
                }
            }
        }
        #endregion

        #region Graph Painting
        /// <summary>
        /// OnPaint override to plot the graph
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // try
            try
            {
                // lock critical section
                lock (mLock)
                {
                    // local declarations
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;  // smoothing

                    // local variable declarations - local
                    int bounds = this.Width - (Padding.X * 2) - mLineWidth / 2;  // initial target bounding size, smallest dimension
                    // This must stay identical to the bounds calculation in swPieGraph_MouseMove,
                    // so that hit tests line up with the drawing.
                    int mTopMargin = 0;  // initial top margin
                    int mSideMargin = 0;  // initial side margin

                    // find smallest dimension and calculate pie boundary
                    if (this.Height - (Padding.Y * 2) < bounds)  // top and bottom middle
                    {
                        bounds = this.Height - (Padding.Y * 2);  // set smallest dim
                        mTopMargin = Padding.Y;  // set appropriate top margin
                        mSideMargin = (this.Width - bounds) / 2 - mLineWidth / 2;  // set appropriate side margin
                    }
                    else  // left and right middle
                    {
                        mTopMargin = (this.Height - bounds) / 2;  // set appropriate top margin
                        mSideMargin = Padding.X - mLineWidth / 2;  // set appropriate side margin
                    }
                    Rectangle pieBounds = new Rectangle(mSideMargin, mTopMargin, bounds, bounds);  // pie boundary
                    
                    // origin of pie
                    Point mOriginOfPie = new Point();                    
                    mOriginOfPie.X = pieBounds.X + (pieBounds.Width / 2);  // initial x
                    mOriginOfPie.Y = pieBounds.Y + (pieBounds.Height / 2);  // initial y

                    // pen and brush declerations
                    Pen axisPen = new Pen(mLineColor, mLineWidth);  // default painting pen
                    SolidBrush centerBrush = new SolidBrush(mLineColor);  // pie center brush
                    SolidBrush foreColorBrush = new SolidBrush(this.ForeColor);  // brush with control's forecolor

                    // draw the graph title
                    SizeF titleSize = e.Graphics.MeasureString(mGraphTitle, mTitleFont);
                    // The title is centred horizontally, with its vertical middle at a quarter of
                    // the top padding. With padding 60 that is y = 15.
                    e.Graphics.DrawString(mGraphTitle, mTitleFont, foreColorBrush, new Point(this.Width / 2 - (int)(titleSize.Width / 2), mPadding.Y / 4 - (int)(titleSize.Height / 2)));

                    // draw default pie if nothing is selected
                    if (mGraphPoints.Count == 0)
                    {
                        // The placeholder gradient runs from teal at the top of the control to
                        // dark grey at its bottom.
                        LinearGradientBrush mBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height), Color.Teal, Color.DarkGray);
                        e.Graphics.FillEllipse(mBrush, pieBounds);
                    }

                    // "current" degrees traveled
                    float mDegreesTraveled = 0;

                    // generic counters
                    int mSectionIndex = 0;
                    // The red channel steps by 20 per slice index. With the default blue (R = 0),
                    // slice 5 gets R = 100 and slice 12 gets R = 240.
                    int mSectionOffset = 20;

                    // for remaining degrees
                    for (int mDegreeIndex = 0; mDegreeIndex < mGraphPoints.Count; mDegreeIndex++)
                    {
                        // determine the degree amount of this segment
                        float mDegrees = 360 * mGraphPoints[mDegreeIndex].mPercentage; // current degrees

                        // midpoint of the segment
                        Point mMidpoint = new Point();  // initialize
                        mMidpoint.X = (int)(mOriginOfPie.X + ((pieBounds.Width / 3 * 2 - mRadiusBuffer + mLineWidth) *  // final x position
                            Math.Cos((((mDegrees / 2) + mDegreesTraveled) * Math.PI / 180))));
                        mMidpoint.Y = (int)(mOriginOfPie.Y + ((pieBounds.Width / 3 * 2 - mRadiusBuffer + mLineWidth) *  // final y position
                            Math.Sin((((mDegrees / 2) + mDegreesTraveled) * Math.PI / 180))));

                        // brush for filling each section
                        SolidBrush sectionBrush = null;
                        // This range check keeps Color.FromArgb from throwing. From index 13 on
                        // the red value would pass 255, so sectionBrush stays null.
                        if (mDefaultSectionColor.R + (mDegreeIndex * mSectionOffset) <= 255 && mDefaultSectionColor.R + (mDegreeIndex * mSectionOffset) >= 0)
                        {
                            sectionBrush = new SolidBrush(Color.FromArgb(255, mDefaultSectionColor.R + (mDegreeIndex * mSectionOffset),
                            mDefaultSectionColor.G, mDefaultSectionColor.B));
                        }

                        // find section brush
                        Brush actualSectionBrush = null;
                        // Gradient colours are used only when section colours are set. Otherwise
                        // the stepped default colour is used.
                        if ((mSectionColor != null) && (mSectionColor.Count != 0) && (mSectionIndex < mSectionColor.Count))
                        {
                            if (mSectionIndex < mSectionColor.Count)
                            {

                                // top or bottom fill
                                if (mDegrees <= 180)
                                {
                                    // create the fancy linear gradient
                                    actualSectionBrush = new LinearGradientBrush(new Point(mOriginOfPie.X, mOriginOfPie.Y),
                                       new Point(mMidpoint.X, mMidpoint.Y), mSectionColor[mSectionIndex].mColorOne, mSectionColor[mSectionIndex].mColorTwo);
                                }
                                else
                                {
                                    // complementary point
                                    Point mComplimentaryPoint = new Point();  // initialize
                                    // Only slices wider than 180 degrees reach this branch. They
                                    // use a rectangle gradient angled at the slice's middle
                                    // direction.
                                    mComplimentaryPoint.X = (int)(mOriginOfPie.X + ((pieBounds.Width / 3 * 2 - mRadiusBuffer + mLineWidth) *  // final x position
                                        Math.Cos(((180 - ((mDegrees / 2) + mDegreesTraveled)) * Math.PI / 180))));
                                    mComplimentaryPoint.Y = (int)(mOriginOfPie.Y + ((pieBounds.Width / 3 * 2 - mRadiusBuffer + mLineWidth) *  // final y position
                                        Math.Sin(((180 - ((mDegrees / 2) + mDegreesTraveled)) * Math.PI / 180))));

                                    // create the fancy linear gradient
                                    actualSectionBrush = new LinearGradientBrush(new Rectangle(pieBounds.X, pieBounds.Y, pieBounds.Width , pieBounds.Height),
                                       mSectionColor[mSectionIndex].mColorOne, mSectionColor[mSectionIndex].mColorTwo, (mDegrees / 2) + mDegreesTraveled, true);
                                }
                            }
                        }
                        else
                        {
                            // Once the index passes the range allowed above, the plain default
                            // colour is used.
                            actualSectionBrush = sectionBrush ?? new SolidBrush(mDefaultSectionColor);
                        }

                        // fill the specific pie section
                        e.Graphics.FillPie(actualSectionBrush, pieBounds, mDegreesTraveled, mDegrees);

                        // draw border around the section
                        e.Graphics.DrawPie(new Pen(actualSectionBrush), pieBounds, mDegreesTraveled, mDegrees);

                        // determine size for placement
                        SizeF mLabelSize = e.Graphics.MeasureString(mGraphPoints[mDegreeIndex].Label, this.Font);
                        // Labels on the left half are moved left by their own width. The text then
                        // ends at the anchor instead of running back over the pie.
                        if (mMidpoint.X < mOriginOfPie.X)
                        {
                            mMidpoint.X -= (int)(mLabelSize.Width);
                        }

                        // draw the label
                        e.Graphics.DrawString(mGraphPoints[mDegreeIndex].Label, this.Font, foreColorBrush, mMidpoint);

                        // show units under label
                        if (mShowLabelValues)
                        {
                            // convert value to string
                            string mStringValue = "";
                            // precision
                            if (mPrecision == -1)
                            {
                                // Precision -1 means the float's default formatting. The Precision
                                // setter rejects anything below -1.
                                mStringValue = mGraphPoints[mDegreeIndex].Value.ToString();
                            }
                            else
                            {
                                // The "n" format adds group separators and fixes the decimals.
                                // With precision 2, a value of 1234.5 becomes "1,234.50" in a
                                // culture that uses those separators.
                                mStringValue = mGraphPoints[mDegreeIndex].Value.ToString("n" + mPrecision);
                            }

                            // move under label
                            mMidpoint.Y += (int)(mLabelSize.Height);

                            // check, and hopefully fix, for right alignment with value
                            if (mMidpoint.X < mOriginOfPie.X)
                            {
                                // This undoes the label's shift, then shifts left by the value
                                // text's width. The value then ends at the same anchor as the
                                // label above it.
                                mMidpoint.X += (int)(mLabelSize.Width);
                                mLabelSize = e.Graphics.MeasureString(mStringValue + mToolTipUnits, this.Font);
                                mMidpoint.X -= (int)(mLabelSize.Width);
                            }

                            // draw the value
                            e.Graphics.DrawString(mStringValue + mToolTipUnits, this.Font, foreColorBrush, mMidpoint);
                        }

                        // "traveled so far" points
                        mDegreesTraveled = mDegrees + mDegreesTraveled;
                        // Colours cycle through the list. With three or more colours the cycle
                        // restarts at index 1, so colour 0 is used only for the first slice. Four
                        // colours over six slices give 0,1,2,3,1,2. With two colours the order is
                        // 0,1,0,1.
                        mSectionIndex++;
                        if ((mSectionColor != null) && (mSectionColor.Count != 0) && (mSectionIndex >= mSectionColor.Count))
                        {
                            // an issue, only push over one because there is a possible border
                            if (mSectionColor.Count >= 3)
                                mSectionIndex = 1;
                            else
                                mSectionIndex = 0;
                        }
                    }

                    // draw the graph's lines
                    e.Graphics.DrawEllipse(axisPen, pieBounds);

                    // draw the center of the chart, close the empty point
                    e.Graphics.FillEllipse(centerBrush,new RectangleF(pieBounds.X + (pieBounds.Width / 2f) - (mCenterPointWidth / 2f),
                        pieBounds.Y + (pieBounds.Height / 2f) - (mCenterPointWidth / 2f), mCenterPointWidth, mCenterPointWidth));
                }
            }
            catch (Exception mException)
            {
                // show error
                MessageBox.Show(mException.Message, "Graph Draw Error");
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposing the components container also disposes the slice tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The tooltip is created inside the components container, so Dispose releases it along
        /// with the container. The default size is 360x198.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttGraphSlice = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // swPieGraph
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "swPieGraph";
            this.Size = new System.Drawing.Size(360, 198);
            this.ResumeLayout(false);

        }

        // delegate
        delegate void RequestRefreshDelegate();
        #endregion
    }

    #region Public Data
    /// <summary>
    /// the individual graph point to display
    /// </summary>
    [Serializable]
    public class PieGraphPair
    {
        // members
        public float mValue;                     // value
        /// <summary>
        /// This is written by the owning chart's ProcessGraphPoints. It stays 0 until the pair is
        /// part of a chart.
        /// </summary>
        public float mPercentage = 0;            // percentage of the pie
        public string mLabel = "";               // label string

        // default constructor
        public PieGraphPair() { }

        /// <summary>
        /// overloaded constructor
        /// </summary>
        /// <param name="pLabel">label</param>
        /// <param name="pValue">value</param>
        public PieGraphPair(string pLabel, float pValue)
        {
            mLabel = pLabel;
            mValue = pValue;
        }

        #region Public Fields
        /// <summary>
        /// get the graph point's text label
        /// </summary>
        public string Label
        {
            // get
            get
            {
                return mLabel;
            }

            // set
            set
            {
                mLabel = value;
            }
        }

        /// <summary>
        /// gets the graph points value
        /// </summary>
        public float Value
        {
            // get
            get
            {
                return mValue;
            }

            // set
            set
            {
                mValue = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// color pair for section
    /// </summary>
    [Serializable]
    public class ColorPair
    {
        // members
        public Color mColorOne;                     // color 1
        /// <summary>
        /// mColorOne is the gradient's start colour and mColorTwo its end colour. For slices up to
        /// 180 degrees the start is at the pie centre.
        /// </summary>
        public Color mColorTwo;                     // color 2

        // default constructor
        public ColorPair() { }

        /// <summary>
        /// overloaded constructor
        /// </summary>
        /// <param name="pColorOne">color 1</param>
        /// <param name="pColorTwo">color 2</param>
        public ColorPair(Color pColorOne, Color pColorTwo)
        {
            mColorOne = pColorOne;
            mColorTwo = pColorTwo;
        }

        #region Public Fields
        /// <summary>
        /// color 1
        /// </summary>
        public Color ColorOne
        {
            // get
            get
            {
                return mColorOne;
            }

            // set
            set
            {
                mColorOne = value;
            }
        }

        /// <summary>
        /// color 2
        /// </summary>
        public Color ColorTwo
        {
            // get
            get
            {
                return mColorTwo;
            }

            // set
            set
            {
                mColorTwo = value;
            }
        }
        #endregion
    }
    #endregion
}
