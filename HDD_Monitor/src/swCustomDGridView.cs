/*
 * Supplies two display controls. swListView, after each paint message, moves child labels and
 * picture boxes whose Tag holds an item index onto that item's row. DataGridViewDataGridColumn and
 * its cell paint, in every cell, an image of one hidden static DataGridView with a single text
 * column. All such cells share that grid and one lock, and each Paint resizes the grid to the cell
 * before drawing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HDD_Monitor
{
    public class swListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Base handling runs first, so the repositioning happens after the list has drawn and item
        /// rectangles are current.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            try
            {
                //Is this a redraw request
                if (m.Msg == 15)
                {
                    // Only children whose Tag is a boxed int are moved; an index outside 0 to
                    // Items.Count - 1 is skipped, so tags left over after items are removed do
                    // nothing.
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        if (Controls[i].Tag != null && Controls[i].Tag.GetType() == typeof(int))
                        {
                            int Index = (int)Controls[i].Tag;
                            if (Index < Items.Count && Index >= 0)
                            {
                                Rectangle r = GetItemRect(Index);
                                if (Controls[i].GetType() == typeof(Label))
                                {
                                    // Labels sit flush with the row's right edge, 4 pixels down:
                                    // for a row rectangle at X 0 and width 200 with a 50-wide
                                    // label, X becomes 150.
                                    Controls[i].Location = (new Point(r.X + r.Width - Controls[i].Width, r.Y + 4));
                                }
                                if (Controls[i].GetType() == typeof(PictureBox))
                                {
                                    // Picture boxes sit 8 pixels in from the row's left edge and 5
                                    // pixels down.
                                    Controls[i].Location = (new Point(r.X + 8, r.Y + 5));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
    }

    public class DataGridViewDataGridColumn : DataGridViewImageColumn
    {
        public DataGridViewDataGridColumn()
        {
            this.CellTemplate = new DataGridViewDataGridCell();
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is let through; any other template must be of a type to which
                // DataGridViewDataGridCell is assignable, otherwise InvalidCastException is
                // thrown.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(DataGridViewDataGridCell)))
                {
                    throw new InvalidCastException("Cell Template must be a DataGridViewDataGridCell");
                }
                base.CellTemplate = value;
            }
        } 
    }

    public class DataGridViewDataGridCell : DataGridViewImageCell
    {
        /// <summary>
        /// One off-screen grid shared by every cell of this type; Paint and GetFormattedValue only
        /// resize or draw it while holding mDrawLock.
        /// </summary>
        private static System.Windows.Forms.DataGridView mDataGrid;
        private static object mDrawLock;
        /// <summary>
        /// The bitmap this cell last handed out as its formatted value; disposed when the next one is made.
        /// </summary>
        private Bitmap mFormatted;
            
        static DataGridViewDataGridCell()
        {
            mDataGrid = new System.Windows.Forms.DataGridView();
            mDrawLock = new object();

            System.Windows.Forms.DataGridViewTextBoxColumn Field = new DataGridViewTextBoxColumn();
            Field.HeaderText = "Error Field";
            Field.Name = "ErrorField";
            Field.ReadOnly = true;
            // The shared grid gets this one column and no rows here, so its image is just this
            // header.
            Field.Width = 79;
            mDataGrid.Columns.Add(Field);
        }

        public DataGridViewDataGridCell()
        {
            // Values are typed int, though GetFormattedValue ignores the value it is given.
            this.ValueType = typeof(int);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                                     System.ComponentModel.TypeConverter valueTypeConverter,
                                                     System.ComponentModel.TypeConverter formattedValueTypeConverter,
                                                     DataGridViewDataErrorContexts context)
        {
            Bitmap Out;

            // The formatted value is a bitmap of the shared grid at its current size, whatever
            // value the cell holds. It replaces, and disposes, the one made for the last call.
            lock (mDrawLock)
            {
                if (mFormatted != null)
                    mFormatted.Dispose();
                // The size used here is whatever the last Paint of any cell set, since only Paint
                // changes it.
                Out = mFormatted = new Bitmap(mDataGrid.Width, mDataGrid.Height);
                mDataGrid.DrawToBitmap(Out, mDataGrid.ClientRectangle);
            }

            return Out;
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds,
                                         int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                                         DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                         DataGridViewPaintParts paintParts)
        {
            //Don't Draw The Default Selection Box
            paintParts &= ~DataGridViewPaintParts.SelectionBackground;

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            //Overdraw Our Stuff On Top Of The Base Paint
            lock (mDrawLock)
            {
                // Resizing happens under the lock so another cell's draw cannot capture the grid
                // at this cell's size midway.
                mDataGrid.Width = cellBounds.Width;
                mDataGrid.Height = cellBounds.Height;
                using (Bitmap Out = new Bitmap(cellBounds.Width, cellBounds.Height))
                {
                    mDataGrid.DrawToBitmap(Out, new Rectangle(0, 0, cellBounds.Width, cellBounds.Height));
                    // The temporary bitmap is disposed right after drawing; the grid image
                    // overlays what base.Paint drew.
                    graphics.DrawImage(Out, cellBounds);
                }
            }
        }
    }
}
