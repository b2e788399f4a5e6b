/*
 * Paints the control as a rectangle filled with its ForeColor. With FillParent on and a parent
 * present, each paint first resizes the control to end 30 pixels short of the parent's right and
 * bottom edges. Setting FillParent triggers a repaint, which is marshalled to the UI thread when
 * needed. The flag is guarded by a shared lock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HDD_Monitor
{
	public class swRectangle:System.Windows.Forms.UserControl
	{
		private bool mFillParent = false;
		private delegate void RequestRefreshDelegate();
		private System.Drawing.Color mLineColor = System.Drawing.Color.Black;
		protected object mLock = new object();
		
		public swRectangle()
		{
			InitializeComponent();
			
			this.DoubleBuffered = true;
		}
		
		/// <summary>
		/// From a non-UI thread, Invoke re-enters this method on the UI thread, where Invalidate
		/// then queues the repaint.
		/// </summary>
		private void RequestRefresh()
		{
			if (this.InvokeRequired) {
				this.Invoke(new RequestRefreshDelegate(RequestRefresh));
			}else{
				this.Invalidate();
			}
		}
		
		public bool FillParent
		{
			get
			{
				lock(mLock){
					return mFillParent;
				}
			}
			set
			{
				lock(mLock){
					mFillParent = value;
				}
				
				this.RequestRefresh();
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			try{
				int height = 0;
				int width = 0;
				
				lock(mLock){
					if(mFillParent && (this.Parent != null)){
						// For example, a parent 400 wide with the control at X = 10 gives a width
						// of 360.
						width = this.Parent.Width - this.Location.X - 30;
						this.Width = width;
					}else{
						width = this.Width;
					}
					
					if(mFillParent && (this.Parent != null)){
						height = this.Parent.Height - this.Location.Y - 30;
						this.Height = height;
					}else{
						height = this.Height;
					}
					
					e.Graphics.DrawRectangle(new System.Drawing.Pen(this.ForeColor), new Rectangle(0,0,width, height));
					e.Graphics.FillRectangle(new SolidBrush(this.ForeColor),
					                         new Rectangle(0, 0, width, height)
					);
				}
			}catch(Exception ex){
				// Paint errors are shown to the user instead of propagating out of OnPaint.
				MessageBox.Show(ex.Message,"Draw Error");
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// swLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "swLine";
			this.Size = new System.Drawing.Size(207, 57);
			this.ResumeLayout(false);
		}
	}
}
