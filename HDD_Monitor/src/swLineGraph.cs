/*
 * Draws a line graph of integer (X, Y) points inside a Windows Forms control and shows a tooltip
 * with a point's Y value when the mouse is near that point. Points arrive through SetGraphPoints,
 * AddGraphPoint or AddGraphPointRange, which keep the list sorted by X, may raise the stored
 * maximum Y, and then ask for a repaint. OnPaint and the mouse-move handler each rebuild the same
 * value-to-pixel mapping. X runs from zero, or from the smallest X, to the largest X across the
 * width between the side pads. Y runs from zero to the largest Y, or MaxValueY, upward from the
 * bottom pad. Painting, hit-testing, the point mutators and most accessors share one lock object,
 * so data can change on another thread while repaints are marshalled onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace HDD_Monitor
{
    public partial class swLineGraph : UserControl
    {
        #region Properties

        #region Private Member Vars

        /// <summary>
        /// mBottomPad.X is used as both the left and right margin of the plot, and mBottomPad.Y as
        /// the bottom margin; only mTopPad.Y is read, as the top margin. At the designer's 360x198
        /// size the plot area is 360-60-60 = 240 pixels wide and 198-40-30 = 128 pixels tall.
        /// </summary>
        private Point mBottomPad = new Point(60, 40);
        private Point mTopPad = new Point(40, 30);

        private bool mMarkPoints = false;

        /// <summary>
        /// When mUseMaxValueY is set, mMaxValueY becomes the top of the Y scale whenever it exceeds
        /// every point, and a horizontal line and tooltip mark it.
        /// </summary>
        private bool mUseMaxValueY = false;
        private int mMaxValueY = 0;

        /// <summary>
        /// mStartXScaleAtFirstEntry starts the X scale at the smallest X instead of zero;
        /// mDisplayLastValue writes the last point's Y value at the top right of the control.
        /// </summary>
        private bool mStartXScaleAtFirstEntry = false;
        private bool mDisplayLastValue = false;

        /// <summary>
        /// When set, FindAutoMaxNoLock raises mMaxValueY to the largest Y each time points change,
        /// and OnPaint draws the max line.
        /// </summary>
        private bool mAutoMaxValue = false;

        private string mGraphTitle = "";
        private Font mTitleFont = new System.Drawing.Font("Arial", 9);
        private string mXAxisLabel = "X";
        private string mYAxisLabel = "Y";
        private float mAxisWidth = 1;
        private Color mAxisColor = Color.Black;
        
        /// <summary>
        /// Every method that adds or replaces points re-sorts this list by ascending X, because
        /// OnPaint joins the points in list order.
        /// </summary>
        private List<Point> mGraphPoints = new List<Point>();
        private float mLineWidth = 1;
        private Color mLineColor = Color.Black;
        private float mMarkPointWidth = 4;

        private Color mScaleTextColor = Color.Black;
        private Color mScaleLineColor = Color.Black;
        /// <summary>
        /// Number of labelled ticks on each axis, not counting the origin; each tick's value step
        /// is the axis maximum divided by this count.
        /// </summary>
        private int mXScalePoints = 5;
        private int mYScalePoints = 5;
        /// <summary>
        /// Tick marks are drawn centred on their axis line, so half of this length falls on each
        /// side.
        /// </summary>
        private int mXScalePointLineLength = 8;
        private int mYScalePointLineLength = 8;
        /// <summary>
        /// mXScalePadY is the distance from the bottom edge to the vertical centre of the X labels;
        /// mYScalePadX is the x pixel where the right-aligned Y labels end.
        /// </summary>
        private int mXScalePadY = 30;
        private int mYScalePadX = 35;

        private Color mMaxValueColor = Color.Orange;

        private string mToolTipUnits = "";
        /// <summary>
        /// -1 formats numbers with plain ToString. 0 or more uses the "n" format with that many
        /// decimals, so 2 turns 1234.5 into 1,234.50 under an English culture.
        /// </summary>
        private int mPrecision = -1;
        /// <summary>
        /// Only Width and Height are read: a point is under the mouse when it lies within 5 pixels
        /// of it on each axis.
        /// </summary>
        private Rectangle mMouseOverBox = new Rectangle(0, 0, 5, 5);

        #endregion

        #region Lock Object

        private Object mLock = new Object();

        #endregion
        
        #region Public Properties

        /// <summary>
        /// Appended to tooltip text, to the lines from GetGraphPointsAsString and to the last-value
        /// text. Its setter does not request a repaint, so a change shows at the next paint or
        /// hover.
        /// </summary>
        public string ToolTipUnits
        {
            get
            {
                lock (mLock)
                {
                    return mToolTipUnits;
                }
            }
            set
            {
                lock (mLock)
                {
                    mToolTipUnits = value;
                }
            }
        }

        #region Delegate Methods

        /// <summary>
        /// RequestRefresh on a non-UI thread queues itself on the UI thread with BeginInvoke and
        /// returns at once. On the UI thread it invalidates the control, so OnPaint runs later. The
        /// mutators call it only after releasing mLock.
        /// </summary>
        private delegate void RequestRefreshDelegate();
        private void RequestRefresh()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new RequestRefreshDelegate(RequestRefresh), null);
            }
            else
            {
                this.Invalidate();
            }
            GC.Collect();
        }

        #endregion

        /// <summary>
        /// Setting this does not recompute the maximum or repaint; it takes effect at the next
        /// change to the points and the next paint.
        /// </summary>
        public bool AutoMaxValue
        {
            get
            {
                lock (mLock)
                {
                    return mAutoMaxValue;
                }
            }
            set
            {
                lock (mLock)
                {
                    mAutoMaxValue = value;
                }
            }
        }

        #region No Lock Methods

        /// <summary>
        /// Caller must already hold mLock. This only ever raises mMaxValueY. For example, Y values
        /// {10, 40, 25} with mMaxValueY 30 give 40; a later set {5} leaves it at 40.
        /// </summary>
        private void FindAutoMaxNoLock()
        {
            if (mAutoMaxValue)
            {
                // The scan starts from zero, so a list whose Y values are all zero or negative
                // leaves mMaxValueY unchanged.
                int maxYVal = 0;
                for (int y = 0; y < mGraphPoints.Count; y++)
                {
                    if (maxYVal < mGraphPoints[y].Y)
                        maxYVal = mGraphPoints[y].Y;
                }
                if (maxYVal != 0)
                {
                    if (maxYVal > mMaxValueY)
                        mMaxValueY = maxYVal;
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns one "X: Y&lt;units&gt;" line per point in ascending X order, each ending in
        /// Environment.NewLine. With units "%", points (1,20) and (2,35) give "1: 20%" and "2:
        /// 35%". An empty list yields an empty string, or only the max line when pIncludeMaxY is
        /// true.
        /// </summary>
        public string GetGraphPointsAsString(bool pIncludeMaxY)
        {
            lock (mLock)
            {
                string pointsStr = "";
                for (int x = 0; x < mGraphPoints.Count; x++)
                {
                    pointsStr += mGraphPoints[x].X + ": " + mGraphPoints[x].Y + mToolTipUnits + Environment.NewLine;
                }

                if (pIncludeMaxY)
                {
                    pointsStr += "Max Value: " + mMaxValueY + mToolTipUnits + Environment.NewLine;
                }

                return pointsStr;
            }
        }

        /// <summary>
        /// Returns a new list filled with copies of the Point structs, so the caller can change it
        /// freely without the lock and without affecting the graph.
        /// </summary>
        public List<Point> GetGraphPoints()
        {
            lock (mLock)
            {
                List<Point> points = new List<Point>();
                for (int x = 0; x < mGraphPoints.Count; x++)
                {
                    points.Add(mGraphPoints[x]);
                }
                return points;
            }
        }

        #region No Lock Methods

        /// <summary>
        /// Compares every ordered pair (i, j) and swaps them when element i has the smaller X. This
        /// full double pass leaves the list in ascending X order, at n*n comparisons for n points.
        /// Caller must hold mLock. Example: [3,1,2] becomes [1,3,2] at i=1 and [1,2,3] at i=2.
        /// </summary>
        private void SortGraphPontsNoLock()
        {
            for (int i = 0; i < mGraphPoints.Count; i++)
            {
                for (int j = 0; j < mGraphPoints.Count; j++)
                {
                    if (j != i)
                    {
                        if (mGraphPoints[i].X < mGraphPoints[j].X)
                        {
                            Point temp = mGraphPoints[i];
                            mGraphPoints[i] = mGraphPoints[j];
                            mGraphPoints[j] = temp;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The control keeps the passed list object itself and sorts it in place. The caller's list
        /// is therefore reordered, and later edits made through the caller's reference change what
        /// is drawn. Passing null empties the current list instead.
        /// </summary>
        public void SetGraphPoints(List<Point> pPoints)
        {
            lock (mLock)
            {
                if (pPoints != null)
                {
                    mGraphPoints = pPoints;
                    SortGraphPontsNoLock();
                }
                else
                {
                    mGraphPoints.Clear();
                }
                // Runs after the replacement, so it looks only at the new points, but it still
                // never lowers an earlier maximum.
                FindAutoMaxNoLock();
            }
            RequestRefresh();
        }

        /// <summary>
        /// The whole list is re-sorted after each append, so a point with a smaller X than the
        /// others still lands in its place before painting.
        /// </summary>
        public void AddGraphPoint(Point pPoint)
        {
            lock (mLock)
            {
                mGraphPoints.Add(pPoint);
                SortGraphPontsNoLock();
                FindAutoMaxNoLock();
            }
            RequestRefresh();
        }

        public void AddGraphPointRange(List<Point> pPoints)
        {
            lock (mLock)
            {
                // A null pPoints makes AddRange throw ArgumentNullException before the list
                // changes.
                mGraphPoints.AddRange(pPoints);
                SortGraphPontsNoLock();
                FindAutoMaxNoLock();
            }
            RequestRefresh();
        }

        /// <summary>
        /// Removes the points but leaves mMaxValueY as it is, so an auto-raised maximum persists
        /// until MaxValueY is set.
        /// </summary>
        public void ClearGraphPoints()
        {
            lock (mLock)
            {
                mGraphPoints.Clear();
            }
            RequestRefresh();
        }

        /// <summary>
        /// This and the display setters below store the value under the lock, then call
        /// RequestRefresh once the lock is released.
        /// </summary>
        public string GraphTitle
        {
            get
            {
                lock (mLock)
                {
                    return mGraphTitle;
                }
            }
            set
            {
                lock (mLock)
                {
                    mGraphTitle = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// Used only for the title; the axis labels, scale text and last value use the control's
        /// own Font.
        /// </summary>
        public Font TitleFont
        {
            get
            {
                return mTitleFont;
            }
            set
            {
                lock (mLock)
                {
                    mTitleFont = value;
                }
                RequestRefresh();
            }
        }

        public string YAxisLabel
        {
            get
            {
                lock (mLock)
                {
                    return mYAxisLabel;
                }
            }
            set
            {
                lock (mLock)
                {
                    mYAxisLabel = value;
                }
                RequestRefresh();
            }
        }

        public string XAxisLabel
        {
            get
            {
                lock (mLock)
                {
                    return mXAxisLabel;
                }
            }
            set
            {
                lock (mLock)
                {
                    mXAxisLabel = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// AxisWidth and AxisColor build the pen for the bottom and left axis lines.
        /// </summary>
        public float AxisWidth
        {
            get
            {
                lock (mLock)
                {
                    return mAxisWidth;
                }
            }
            set
            {
                lock (mLock)
                {
                    mAxisWidth = value;
                }
                RequestRefresh();
            }
        }

        public Color AxisColor
        {
            get
            {
                lock (mLock)
                {
                    return mAxisColor;
                }
            }
            set
            {
                lock (mLock)
                {
                    mAxisColor = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// LineWidth and LineColor build the pen for the segments between points; LineColor also
        /// fills the point markers.
        /// </summary>
        public float LineWidth
        {
            get
            {
                lock (mLock)
                {
                    return mLineWidth;
                }
            }
            set
            {
                lock (mLock)
                {
                    mLineWidth = value;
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

        public bool MarkPoints
        {
            get
            {
                lock (mLock)
                {
                    return mMarkPoints;
                }
            }
            set
            {
                lock (mLock)
                {
                    mMarkPoints = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// Side length of the square markers. It also shifts the point used by the mouse hit test
        /// by half its value.
        /// </summary>
        public float MarkPointsWidth
        {
            get
            {
                lock (mLock)
                {
                    return mMarkPointWidth;
                }
            }
            set
            {
                lock (mLock)
                {
                    mMarkPointWidth = value;
                }
                RequestRefresh();
            }
        }

        public Color ScaleTextColor
        {
            get
            {
                lock (mLock)
                {
                    return mScaleTextColor;
                }
            }
            set
            {
                lock (mLock)
                {
                    mScaleTextColor = value;
                }
                RequestRefresh();
            }
        }

        public Color ScaleLineColor
        {
            get
            {
                lock (mLock)
                {
                    return mScaleLineColor;
                }
            }
            set
            {
                lock (mLock)
                {
                    mScaleLineColor = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// X is the left and right margin, Y the bottom margin; the top margin comes from mTopPad.
        /// </summary>
        public Point BottomPad
        {
            get
            {
                return mBottomPad;
            }
            set
            {
                lock (mLock)
                {
                    mBottomPad = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// A value of zero draws no X scale labels, because the drawing loop runs from 1 up to this
        /// count.
        /// </summary>
        public int XScalePoints
        {
            get
            {
                lock (mLock)
                {
                    return mXScalePoints;
                }
            }
            set
            {
                lock (mLock)
                {
                    mXScalePoints = value;
                }
                RequestRefresh();
            }
        }

        public int YScalePoints
        {
            get
            {
                lock (mLock)
                {
                    return mYScalePoints;
                }
            }
            set
            {
                lock (mLock)
                {
                    mYScalePoints = value;
                }
                RequestRefresh();
            }
        }

        public int XScalePointLineLength
        {
            get
            {
                lock (mLock)
                {
                    return mXScalePointLineLength;
                }
            }
            set
            {
                lock (mLock)
                {
                    mXScalePointLineLength = value;
                }
                RequestRefresh();
            }
        }

        public int YScalePointLineLength
        {
            get
            {
                lock (mLock)
                {
                    return mYScalePointLineLength;
                }
            }
            set
            {
                lock (mLock)
                {
                    mYScalePointLineLength = value;
                }
                RequestRefresh();
            }
        }

        public int XScalePadY
        {
            get
            {
                lock (mLock)
                {
                    return mXScalePadY;
                }
            }
            set
            {
                lock (mLock)
                {
                    mXScalePadY = value;
                }
                RequestRefresh();
            }
        }

        public int YScalePadX
        {
            get
            {
                lock (mLock)
                {
                    return mYScalePadX;
                }
            }
            set
            {
                lock (mLock)
                {
                    mYScalePadX = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// When true, MaxValueY lifts the top of the Y scale if it is above every point, and it
        /// adds the max line and its tooltip.
        /// </summary>
        public bool UseMaxValueY
        {
            get
            {
                lock (mLock)
                {
                    return mUseMaxValueY;
                }
            }
            set
            {
                lock (mLock)
                {
                    mUseMaxValueY = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// Unlike FindAutoMaxNoLock, this setter can also lower the maximum.
        /// </summary>
        public int MaxValueY
        {
            get
            {
                lock (mLock)
                {
                    return mMaxValueY;
                }
            }
            set
            {
                lock (mLock)
                {
                    mMaxValueY = value;
                }
                RequestRefresh();
            }
        }

        public Color MaxValueColor
        {
            get
            {
                lock (mLock)
                {
                    return mMaxValueColor;
                }
            }
            set
            {
                lock (mLock)
                {
                    mMaxValueColor = value;
                }
                RequestRefresh();
            }
        }

        /// <summary>
        /// Has no repaint request; the new scale start appears at the next paint.
        /// </summary>
        public bool StartXScaleAtFirstEntry
        {
            get
            {
                lock (mLock)
                {
                    return mStartXScaleAtFirstEntry;
                }
            }
            set
            {
                lock (mLock)
                {
                    mStartXScaleAtFirstEntry = value;
                }
            }
        }

        /// <summary>
        /// Values below -1 are ignored without error, keeping the previous precision.
        /// </summary>
        public int Precision
        {
            get
            {
                return mPrecision;
            }
            set
            {
                lock (mLock)
                {
                    if (value >= -1)
                    {
                        mPrecision = value;
                    }
                }
            }
        }

        public bool DisplayLastValue
        {
            get
            {
                return mDisplayLastValue;
            }
            set
            {
                lock (mLock)
                {
                    mDisplayLastValue = value;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Repeats OnPaint's value-to-pixel mapping in float to find a point near the mouse; the
        /// first point in X order that matches wins. The tooltip text is set only while it is
        /// empty, so it stays until the mouse leaves every hit area and the text is cleared. Any
        /// exception is discarded.
        /// </summary>
        private void swLineGraph_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // get current mous position
                    Point mouse = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));

                    // this are the axis lengths b taking into account the padding
                    int xAxisLength = this.Width - mBottomPad.X - mBottomPad.X;
                    // With the default 198-pixel height this gives 198-40-30 = 128 pixels of
                    // vertical plot space.
                    int yAxisLength = this.Height - mBottomPad.Y - mTopPad.Y;

                    // find the minimum xvalue
                    int minX = 0;
                    // The nested loops end with the smallest X of all points; since the list is
                    // sorted, that equals the first point's X. An empty list leaves minX at 0.
                    if (mStartXScaleAtFirstEntry)
                    {
                        for (int x = 0; x < mGraphPoints.Count; x++)
                        {
                            if (x == 0)
                                minX = mGraphPoints[x].X;
                            for (int y = 0; y < mGraphPoints.Count; y++)
                            {
                                if (x != y)
                                {
                                    if (minX > mGraphPoints[y].X)
                                        minX = mGraphPoints[y].X;
                                }
                            }
                        }
                    }

                    // find the max / min values
                    float maxX = 0, minX1 = 0, maxY = 0, minY = 0;
                    // Leaves maxX as the largest X, or 0 when there are no points; the Y loop
                    // below does the same for maxY.
                    for (int i = 0; i < mGraphPoints.Count; i++)
                    {
                        if (i == 0)
                            maxX = mGraphPoints[i].X;

                        for (int j = 0; j < mGraphPoints.Count; j++)
                        {
                            if (i != j)
                            {
                                if (maxX < mGraphPoints[j].X)
                                    maxX = mGraphPoints[j].X;
                            }
                        }
                    }

                    for (int i = 0; i < mGraphPoints.Count; i++)
                    {
                        if (i == 0)
                            maxY = mGraphPoints[i].Y;

                        for (int j = 0; j < mGraphPoints.Count; j++)
                        {
                            if (i != j)
                            {
                                if (maxY < mGraphPoints[j].Y)
                                    maxY = mGraphPoints[j].Y;
                            }
                        }
                    }

                    // take into account that the max y value might not be one of the graph points
                    if (mUseMaxValueY && maxY < mMaxValueY)
                        maxY = mMaxValueY;

                    // Turns maxX into the span from minX, since each point is later plotted at X -
                    // minX. Example: X values 100..160 give minX 100 and maxX 60.
                    if (mStartXScaleAtFirstEntry)
                        maxX -= minX;

                    // calculate the linear equation m and b

                    // Y = mX + b
                    // y2=xAxisLength;    y1=0
                    // x2=maxX            x1=minX1

                    // x1,y1      x2,y2
                    float y2 = xAxisLength, x2 = maxX, y1 = 0, x1 = minX1;
                    // Because x1 and y1 are both zero, the line passes through the origin: m =
                    // xAxisLength / maxX, and b stays 0 since its numerator x2*0 - 0*y2 is zero.
                    // If maxX is 0, m stays 0 and every point sits on the left axis.
                    double x2subx1 = (double)x2 - (double)x1;

                    float m = 0;
                    if (y2 - y1 != 0 && x2subx1 != 0)
                        m = (y2 - y1) / (x2 - x1);

                    float b = 0;
                    if (x2 * y1 - x1 * y2 != 0 && x2 - x1 != 0)
                        b = (float)((double)x2 * (double)y1 - (double)x1 * (double)y2) / (x2 - x1);
                    
                    // y2=yAxisLength     y1=0
                    // x2=maxY            x1=minY

                    // x1,y1      x2,y2
                    y2 = yAxisLength; x2 = maxY; y1 = 0; x1 = minY;

                    // Likewise m2 = yAxisLength / maxY and b2 stays 0. If maxY is 0, every point
                    // is mapped onto the bottom axis.
                    float m2 = 0;
                    if (y2 - y1 != 0 && x2 - x1 != 0)
                        m2 = (y2 - y1) / (x2 - x1);

                    float b2 = 0;
                    if (x2 * y1 - x1 * y2 != 0 && x2 - x1 != 0)
                        b2 = (float)((double)x2 * (double)y1 - (double)x1 * (double)y2) / (float)(x2 - x1);

                    for (int i = 0; i < mGraphPoints.Count; i++)
                    {
                        // Example: xAxisLength 240 with maxX 120 gives m = 2, and yAxisLength 128
                        // with maxY 100 gives m2 = 1.28. Point (60, 50) then maps to x = 120 + 60
                        // = 180 and y = 198 - 64 - 40 = 94, since screen Y grows downward.
                        Point temp = new Point((int)(m * (mGraphPoints[i].X - minX) + b), (int)(m2 * mGraphPoints[i].Y + b2));
                        temp.Y = this.Height - temp.Y;
                        temp.X = temp.X + mBottomPad.X;
                        temp.Y = temp.Y - mBottomPad.Y;
                        // Moves to the marker's top-left corner, and the hit test compares that
                        // corner with the mouse. Width 4 turns (180,94) into (178,92), so a mouse
                        // at (182,95) hits: it is 4 and 3 pixels away.
                        temp = new Point((int)(temp.X - (float)(mMarkPointWidth / 2f)), (int)(temp.Y - (float)(mMarkPointWidth / 2f)));

                        if (temp.Y <= mouse.Y + mMouseOverBox.Height &&
                            temp.Y >= mouse.Y - mMouseOverBox.Height &&
                            temp.X <= mouse.X + mMouseOverBox.Width &&
                            temp.X >= mouse.X - mMouseOverBox.Width)
                        {
                            // Text is set only while the tooltip is empty; an existing text is
                            // kept.
                            if (ttGraphPoint.GetToolTip(this) == "")
                            {
                                ttGraphPoint.SetToolTip(this, mGraphPoints[i].Y + mToolTipUnits);
                            }
                            return;
                        }
                    }

                    // Tested only when mUseMaxValueY is set. It hits when the mouse is within 5
                    // rows of the max line and between 5 pixels left of the plot and 5 pixels past
                    // its right end.
                    if (mUseMaxValueY)
                    {
                        // Same row formula OnPaint uses to draw the max line.
                        int maxY1 = this.Height - (int)(m2 * mMaxValueY + b2);
                        maxY1 -= mBottomPad.Y;
                        Point maxValue = new Point(xAxisLength + mBottomPad.X, maxY1);
                        if (maxValue.Y <= mouse.Y + mMouseOverBox.Height &&
                            maxValue.Y >= mouse.Y - mMouseOverBox.Height &&
                            mouse.X <= maxValue.X + mMouseOverBox.Width &&
                            mouse.X >= mBottomPad.X - mMouseOverBox.Width)
                        {
                            if (ttGraphPoint.GetToolTip(this) == "")
                            {
                                ttGraphPoint.SetToolTip(this, mMaxValueY.ToString() + mToolTipUnits);
                            }
                            return;
                        }
                    }

                    // Nothing is near the mouse, so the text is cleared and the tooltip hidden;
                    // the next hit can then set a fresh value.
                    ttGraphPoint.SetToolTip(this, "");
                    ttGraphPoint.Hide(this);
                }
            }
            catch (Exception)
            {
            }
        }

        #region Constructors

        /// <summary>
        /// The tooltip created in InitializeComponent must exist before the MouseMove handler can
        /// run.
        /// </summary>
        public swLineGraph()
        {
            InitializeComponent();
            this.MouseMove += new MouseEventHandler(swLineGraph_MouseMove);
        }

        #endregion

        /// <summary>
        /// Draws in this order: max line, bottom axis, title, X label, left axis, vertical Y label,
        /// X ticks, Y ticks, data segments with optional markers, and the last value. mLock is held
        /// for the whole paint, so mutators on other threads wait until it finishes. Any exception
        /// is reported in a message box.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                lock (mLock)
                {
                    // this are the axis lengths b taking into account the padding
                    int xAxisLength = this.Width - mBottomPad.X - mBottomPad.X;
                    int yAxisLength = this.Height - mBottomPad.Y - mTopPad.Y;

                    // find the minimum xvalue
                    int minX = 0;
                    // The minimum, maximum and slope steps match swLineGraph_MouseMove but run in
                    // double here.
                    if (mStartXScaleAtFirstEntry)
                    {
                        for (int x = 0; x < mGraphPoints.Count; x++)
                        {
                            if (x == 0)
                                minX = mGraphPoints[x].X;
                            for (int y = 0; y < mGraphPoints.Count; y++)
                            {
                                if (x != y)
                                {
                                    if (minX > mGraphPoints[y].X)
                                        minX = mGraphPoints[y].X;
                                }
                            }
                        }
                    }

                    // find the max / min values
                    float maxX = 0, minX1 = 0, maxY = 0, minY = 0;
                    for (int i = 0; i < mGraphPoints.Count; i++)
                    {
                        if (i == 0)
                            maxX = mGraphPoints[i].X;

                        for (int j = 0; j < mGraphPoints.Count; j++)
                        {
                            if (i != j)
                            {
                                if (maxX < mGraphPoints[j].X)
                                    maxX = mGraphPoints[j].X;
                            }
                        }
                    }

                    for (int i = 0; i < mGraphPoints.Count; i++)
                    {
                        if (i == 0)
                            maxY = mGraphPoints[i].Y;

                        for (int j = 0; j < mGraphPoints.Count; j++)
                        {
                            if (i != j)
                            {
                                if (maxY < mGraphPoints[j].Y)
                                    maxY = mGraphPoints[j].Y;
                            }
                        }
                    }

                    // take into account that the max y value might not be one of the graph points
                    if (mUseMaxValueY && maxY < mMaxValueY)
                        maxY = mMaxValueY;

                    if (mStartXScaleAtFirstEntry)
                        maxX -= minX;

                    // calculate the linear equation m and b

                    // Y = mX + b
                    // y2=xAxisLength;    y1=0
                    // x2=maxX            x1=minX1

                    // x1,y1      x2,y2
                    double y2 = xAxisLength, x2 = maxX, y1 = 0, x1 = minX1;
                    double x2subx1 = x2 - x1;

                    double m = 0;
                    if (y2 - y1 != 0 && x2subx1 != 0)
                        m = (y2 - y1) / (x2 - x1);

                    double b = 0;
                    if (x2 * y1 - x1 * y2 != 0 && x2subx1 != 0)
                        b = ((double)x2 * (double)y1 - (double)x1 * (double)y2) / (float)(x2 - x1);

                    // y2=yAxisLength     y1=0
                    // x2=maxY            x1=minY

                    // x1,y1      x2,y2
                    y2 = yAxisLength; x2 = maxY; y1 = 0; x1 = minY;

                    double m2 = 0;
                    if (y2 - y1 != 0 && x2 - x1 != 0)
                        m2 = (y2 - y1) / (x2 - x1);

                    double b2 = 0;
                    if (x2 * y1 - x1 * y2 != 0 && x2 - x1 != 0)
                        b2 = ((double)x2 * (double)y1 - (double)x1 * (double)y2) / (float)(x2 - x1);

                    // draw axes
                    Pen aPen = new Pen(mAxisColor, mAxisWidth);
                    Brush brush = new SolidBrush(this.ForeColor);

                    // Drawn when either flag is set. Example: mMaxValueY 100, maxY 100 and m2 1.28
                    // put the line at row 198 - 128 - 40 = 30, the top of the left axis.
                    if (mUseMaxValueY || mAutoMaxValue)
                    {
                        Pen maxValuePen = new Pen(mMaxValueColor);

                        // draw the max value line
                        float maxY1 = this.Height - (int)(m2 * mMaxValueY + b2);
                        maxY1 -= mBottomPad.Y;
                        // The line is skipped only when its computed row is exactly 0.
                        if (maxY1 != 0)
                        {
                            e.Graphics.DrawLine(maxValuePen, new Point(mBottomPad.X, (int)maxY1), new Point(xAxisLength + mBottomPad.X, (int)maxY1));
                        }
                    }

                    // draw the bottom line for the actual key frames
                    e.Graphics.DrawLine(aPen,
                        new Point(mBottomPad.X, this.Height - mBottomPad.Y),
                        new Point(this.Width - mBottomPad.X, this.Height - mBottomPad.Y));

                    // draw the graph title
                    SizeF titleFontSize = e.Graphics.MeasureString(mGraphTitle, mTitleFont);
                    // Centred across the full control width; its vertical centre sits at a third
                    // of mBottomPad.Y from the top, 13 pixels by default.
                    e.Graphics.DrawString(mGraphTitle, mTitleFont, brush, new Point(this.Width / 2 - (int)titleFontSize.Width / 2, mBottomPad.Y / 3 - (int)titleFontSize.Height / 2));

                    // draw the x axis label
                    SizeF xAxisLabelFont = e.Graphics.MeasureString(mXAxisLabel, this.Font);
                    // Centred horizontally, with its vertical centre a third of the bottom pad
                    // above the bottom edge.
                    e.Graphics.DrawString(mXAxisLabel, this.Font, brush,
                        new Point(this.Width / 2 - (int)xAxisLabelFont.Width / 2,
                        this.Height - mBottomPad.Y / 3 - (int)xAxisLabelFont.Height / 2));

                    // draw the left vertical line
                    e.Graphics.DrawLine(aPen,
                        new Point(mBottomPad.X, this.Height - mBottomPad.Y),
                        new Point(mBottomPad.X, mTopPad.Y));

                    // draw the y axis lable
                    xAxisLabelFont = e.Graphics.MeasureString(mYAxisLabel, this.Font);
                    // DirectionVertical turns the text, so its measured width runs down the
                    // screen. That is why Height sets the x offset and Width centres it
                    // vertically.
                    StringFormat vformat = new StringFormat(StringFormatFlags.DirectionVertical);
                    e.Graphics.DrawString(mYAxisLabel, this.Font, brush,
                        new Point(mBottomPad.X / 3 - (int)xAxisLabelFont.Height / 2, this.Height / 2 - (int)xAxisLabelFont.Width / 2), vformat);

                    // draw the x axis key frame markers
                    double xScalePointInterval = (double)(xAxisLength) / mXScalePoints;
                    double xScalePointIntervalValue = maxX / mXScalePoints;

                    // draw dotted lines and text on graph for the scale lists
                    Pen scalePen = new Pen(mScaleLineColor);
                    Brush scaleBrush = new SolidBrush(mScaleTextColor);

                    for (int i = 1; i <= mXScalePoints; i++)
                    {
                        string scaleText = "";
                        if (mPrecision == -1)
                        {
                            // Adding minX shows the real X values when the scale starts at the
                            // first entry; otherwise minX is 0.
                            scaleText = (minX + (i * xScalePointIntervalValue)).ToString();
                        }
                        else
                        {
                            scaleText = (minX + (i * xScalePointIntervalValue)).ToString("n" + mPrecision);
                        }
                        xAxisLabelFont = e.Graphics.MeasureString(scaleText, this.Font);
                        int c = 0;
                        // A zero value step, from no points or maxX 0, also means m is 0, so ticks
                        // fall back to even pixel spacing. The last tick uses m*maxX so it lands
                        // exactly at the end of the axis.
                        if (xScalePointIntervalValue == 0)
                            c = (int)Math.Round(i * xScalePointInterval, MidpointRounding.AwayFromZero);
                        else if (i == mXScalePoints)
                            c = (int)(m * maxX + b);
                        else
                            c = (int)(m * (i * xScalePointIntervalValue) + b);
                        // Vertical tick centred on the bottom axis at c pixels right of the left
                        // pad.
                        e.Graphics.DrawLine(scalePen,
                            new Point(mBottomPad.X + c, this.Height - mBottomPad.Y + mXScalePointLineLength / 2),
                            new Point(mBottomPad.X + c, this.Height - mBottomPad.Y - mXScalePointLineLength / 2));
                        e.Graphics.DrawString(scaleText, this.Font, scaleBrush,
                            new Point(mBottomPad.X - (int)xAxisLabelFont.Width / 2 + c,
                            this.Height - mXScalePadY - (int)xAxisLabelFont.Height / 2));
                    }

                    // The loops start at tick 1, so the origin gets a label only here, showing
                    // minX when the scale starts at the first entry.
                    if (mStartXScaleAtFirstEntry)
                    {
                        xAxisLabelFont = e.Graphics.MeasureString(minX.ToString(), this.Font);
                        e.Graphics.DrawString(minX.ToString(), this.Font, scaleBrush,
                            new Point(mBottomPad.X - (int)xAxisLabelFont.Width / 2,
                            this.Height - mXScalePadY - (int)xAxisLabelFont.Height / 2));
                    }

                    // draw the y axis key frame markers
                    double yScalePointInterval = (double)(yAxisLength) / mYScalePoints;
                    double yScalePointIntervalValue = maxY / mYScalePoints;

                    for (int i = 1; i <= mYScalePoints; i++)
                    {
                        string scaleText = "";
                        if (mPrecision == -1)
                        {
                            scaleText = (i * yScalePointIntervalValue).ToString();
                        }
                        else
                        {
                            scaleText = (i * yScalePointIntervalValue).ToString("n" + mPrecision);
                        }
                        xAxisLabelFont = e.Graphics.MeasureString(scaleText, this.Font);

                        int c = 0;
                        if (yScalePointIntervalValue == 0)
                            c = (int)Math.Round(i * yScalePointInterval, MidpointRounding.AwayFromZero);
                        else if (i == mYScalePoints)
                            c = (int)(m2 * maxY + b2);
                        else
                            c = (int)(m2 * (i * yScalePointIntervalValue) + b2);

                        e.Graphics.DrawLine(scalePen,
                            new Point(mBottomPad.X - mYScalePointLineLength / 2, this.Height - mBottomPad.Y - c),
                            new Point(mBottomPad.X + mYScalePointLineLength / 2, this.Height - mBottomPad.Y - c));
                        // Right-aligned so the text ends at mYScalePadX, and vertically centred on
                        // its tick.
                        e.Graphics.DrawString(scaleText, this.Font, scaleBrush,
                            new Point(mYScalePadX - (int)xAxisLabelFont.Width,
                            this.Height - mBottomPad.Y - (int)xAxisLabelFont.Height / 2 - c));
                    }

                    // loop through all of the graph points and graph them
                    Point prev = new Point(mBottomPad.X, this.Height - mBottomPad.Y);
                    Pen linePen = new Pen(mLineColor, mLineWidth);
                    Brush lineBrush = new SolidBrush(mLineColor);
                    // prev starts at the origin (left pad, bottom axis), so the first segment runs
                    // from the origin to the first point; each later segment joins consecutive
                    // points in X order.
                    for (int i = 0; i < mGraphPoints.Count; i++)
                    {
                        Point temp = new Point((int)(m * (mGraphPoints[i].X - minX) + b), (int)(m2 * mGraphPoints[i].Y + b2));
                        temp.Y = this.Height - temp.Y;
                        temp.X = temp.X + mBottomPad.X;
                        temp.Y = temp.Y - mBottomPad.Y;
                        e.Graphics.DrawLine(linePen, prev, temp);
                        if (mMarkPoints)
                        {
                            // Square marker centred on the plotted point.
                            e.Graphics.FillRectangle(lineBrush, temp.X - (float)(mMarkPointWidth / 2f), temp.Y - (float)(mMarkPointWidth / 2f), mMarkPointWidth, mMarkPointWidth);
                        }
                        prev = temp;

                        // Drawn once, for the last point, right-aligned to the right plot margin.
                        // It sits at the title's height, using the title font's measured height.
                        if (mDisplayLastValue && i == mGraphPoints.Count - 1)
                        {
                            string lastValue = "";
                            if (mPrecision == -1)
                            {
                                lastValue = mGraphPoints[i].Y.ToString();
                            }
                            else
                            {
                                lastValue = mGraphPoints[i].Y.ToString("n" + mPrecision);
                            }

                            lastValue += mToolTipUnits;

                            xAxisLabelFont = e.Graphics.MeasureString(lastValue, this.Font);
                            e.Graphics.DrawString(lastValue, this.Font, brush, new Point(this.Width - (int)xAxisLabelFont.Width - mBottomPad.X, mBottomPad.Y / 3 - (int)titleFontSize.Height / 2));
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Drawing errors are shown to the user rather than escaping the paint handler.
                MessageBox.Show(exp.Message, "Graph Draw Error");
            }
        }

        #region IDisposable Support
        /// <summary>
        /// components owns the tooltip, so disposing it releases the tooltip along with the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
