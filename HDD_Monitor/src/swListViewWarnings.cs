/*
 * Pins child controls to ListView rows while the list scrolls. After each paint message, each
 * TextBox or PictureBox child whose Tag is a MoveControlWithScroll is moved to a point worked out
 * from the current bounds of the row it names.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace HDD_Monitor
{
    public class swListViewWarnings : ListView
    {
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // the value of WM_PAINT, the paint message
            const int WM_PAINT = 0x000F;
            try
            {
                if (m.Msg == WM_PAINT)
                {
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        if (Controls[i].Tag != null && Controls[i].Tag.GetType() == typeof(MoveControlWithScroll))
                        {
                            MoveControlWithScroll vScroll = (MoveControlWithScroll)Controls[i].Tag;
                            Rectangle rec = GetItemRect(vScroll.mItemIndex);
                            if (Controls[i].GetType() == typeof(TextBox))
                            {
                                int lOffset = 20;
                                if (vScroll.mOffset != -1)
                                    lOffset = vScroll.mOffset;
                                // The control sits at the row's right edge minus the offset. For a
                                // row at X 0 with width 300 and an offset of -1 (so 20 is used), X
                                // is 280. A row top of 100 gives Y 104.
                                Controls[i].Location = new Point(rec.X + rec.Width - lOffset, rec.Y + 4);
                            }
                            else if (Controls[i].GetType() == typeof(PictureBox))
                            {
                                int lOffset = 20;
                                if (vScroll.mOffset != -1)
                                    lOffset = vScroll.mOffset;
                                // The picture's bottom edge sits 59 pixels below the row top. A
                                // row top of 100 and a picture height of 16 give Y 143.
                                Controls[i].Location = new Point(rec.X + rec.Width - lOffset, rec.Y + 59 - Controls[i].Height);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
    public class MoveControlWithScroll
    {
        public int mItemIndex = 0;
        /// <summary>
        /// -1 selects the list view's default offset of 20 pixels.
        /// </summary>
        public int mOffset = -1;

        public MoveControlWithScroll(int pItemIndex, int pOffset = -1)
        {
            mItemIndex = pItemIndex;
            mOffset = pOffset;
        }
    }
}
