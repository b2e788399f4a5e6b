/*
 * Draws a section header: a horizontal line along the bottom edge, a filled triangle at its left
 * end and a title placed to the right of the triangle. Every setting is stored under one lock and
 * each setter then asks for a repaint, marshalled onto the UI thread, so settings may be changed
 * from worker threads. OnPaint reads the settings under that same lock.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace HDD_Monitor
{
   /*****
    **
    ** swHeader - A simple Header Control.
    **
   ******/ 
   public class swHeader : UserControl
   {
      #region Data
      
      private bool mFillParent = false;
      private String mTitle    = "";
      private int mLineHeight  = 1;
      private Color mLineColor = System.Drawing.Color.Black;
      
      private int mHeaderHeight  = 15;
      private int mHeaderWidth = 15;
      private Point mTitlePadding = new Point(5,0);
      
      delegate void RequestRefreshDelegate();//Needed to come back to UI thread from worker thread
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Guards all the m-prefixed settings; shared by the property accessors and OnPaint.
      /// </summary>
      protected object mLock = new object();
      #endregion
      
      #region Constructor / Destructor   

      public swHeader()
      {
         InitializeComponent();
         DoubleBuffered = true;
      }
      
      #endregion

      #region Methods

      /// <summary>
      /// Invoke re-runs this method on the UI thread and blocks until it returns; only then is
      /// Invalidate called.
      /// </summary>
      private void RequestRefresh()
      {
         if (InvokeRequired) {
            Invoke(new RequestRefreshDelegate(RequestRefresh));
            return;
         }
         Invalidate();
      }

      #endregion

      #region Properties
      
      public bool FillParent {
         get { lock(mLock) {return mFillParent;}}
         // The lock is released before RequestRefresh, so it is not held while waiting on the UI
         // thread.
         set { lock(mLock) {mFillParent = value;} RequestRefresh(); }
      }

      public String Title {
         get { lock(mLock) {return mTitle;}}
         set { lock(mLock) {mTitle = value;} RequestRefresh(); }
      }
      
      public Point TitlePadding {
         get { lock(mLock) {return mTitlePadding;}}
         set { lock(mLock) {mTitlePadding = value;} RequestRefresh(); }
      }
      
      public int LineHeight {
         get { lock(mLock) {return mLineHeight;}}
         set { lock(mLock) {mLineHeight = value;} RequestRefresh(); }
      }
      
      public Color LineColor {
         get { lock(mLock) {return mLineColor;}}
         set { lock(mLock) {mLineColor = value;} RequestRefresh(); }
      }
      
      public int HeaderHeight {
         get { lock(mLock) {return mHeaderHeight;}}
         set { lock(mLock) {mHeaderHeight = value;} RequestRefresh(); }
      }
      
      public int HeaderWidth {
         get { lock(mLock) {return mHeaderWidth;}}
         set { lock(mLock) {mHeaderWidth = value;} RequestRefresh(); }
      }
      #endregion

      #region Overrides
      
      protected override void OnPaint(PaintEventArgs e)
      {
         try {
            lock (mLock) {
               e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
               int w = 0;
               // With FillParent set, the control widens itself to stop 30 pixels short of the
               // parent's right edge, e.g. parent width 500 and X 10 give w = 460.
               if (mFillParent && (Parent != null)) {
                  w = Parent.Width - Location.X - 30;
                  Width = w;
               } else {
                  w = this.Width;
               }

               Pen myline = new Pen(mLineColor, mLineHeight); //Draw a line \_
               SolidBrush mybrush = new SolidBrush(mLineColor);
               e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
               // The baseline sits LineHeight pixels above the bottom and runs from x = 1 to w -
               // 1.
               e.Graphics.DrawLine(myline, new Point(1, this.Height - mLineHeight), new Point(w - 1, this.Height - mLineHeight));

               e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
               // A right triangle at the left end: with Height 57, LineHeight 1, HeaderHeight 15
               // and HeaderWidth 15 the points are (1,56), (15,56), (1,42), closed back to (1,56).
               Point[] points = {
                       new Point(1, this.Height - mLineHeight),
                       new Point(mHeaderWidth, this.Height - mLineHeight),
                       new Point(1, this.Height - mHeaderHeight),
                       new Point(1, this.Height - mLineHeight)
               };

               myline = new Pen(mLineColor, 1);
               e.Graphics.FillPolygon(mybrush, points); //Draw the special line /\
               e.Graphics.DrawPolygon(myline, points);

               SizeF strSize = e.Graphics.MeasureString(mTitle, this.Font);
               // The title starts TitlePadding.X pixels right of the triangle, and its bottom
               // rests on the baseline, raised by TitlePadding.Y.
               e.Graphics.DrawString(mTitle, Font, new SolidBrush(ForeColor), mHeaderWidth + mTitlePadding.X, this.Height - strSize.Height - mLineHeight - mTitlePadding.Y);
            }
         } catch (Exception ex) {
            // Any drawing failure is reported in a message box rather than propagated out of
            // OnPaint.
            MessageBox.Show(ex.Message, "Draw Error");
         }
      }
      
      protected override void Dispose( bool disposing ){if( disposing ){if (components != null) {components.Dispose();}}base.Dispose( disposing );}

      #region Windows Form Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // swHeader
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "swHeader";
         this.Size = new System.Drawing.Size(207, 57);
         this.ResumeLayout(false);

      }
      #endregion      
      #endregion
   }
}
