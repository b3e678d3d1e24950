using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace nodesCatch.Base
{
    class ListViewFlickerFree : ListView
    {
        public ListViewFlickerFree()
        {
            // Painting everything in WM_PAINT and double buffering skips the separate background
            // erase, which is what removes the flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        public void AutoResizeColumns()
        {
            try
            {
                // Layout is held until every column is resized.
                SuspendLayout();

                Graphics g = this.CreateGraphics();

                // First set the columns to the size of the header
                this.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                // Iterate through all the columns on the list
                for (int i = 0; i < Columns.Count; i++)
                {
                    // Get the current column header and items width
                    ColumnHeader col = Columns[i];
                    // Width already fits the header, so the Math.Max below never shrinks a column
                    // below its header.
                    int width = col.Width;
                    string longestText = "";
                    // With no items, the control's own font is used and an empty string is
                    // measured, so the header width is kept.
                    Font font = Items.Count > 0 ? Items[0].SubItems[0].Font : Font;

                    foreach (ListViewItem item in Items)
                    {
                        string text = i < item.SubItems.Count ? item.SubItems[i].Text : "";

                        // If this item has a longer string value than anything else, get it
                        if (text.Length > longestText.Length)
                        {
                            longestText = text;
                            font = item.SubItems[i].Font;
                        }
                    }

                    // Get the width of the available text
                    int textWidth = (int)g.MeasureString(longestText, font).Width;

                    // Set the new with of the column
                    col.Width = Math.Max(width, textWidth);
                }
                g.Dispose();

                ResumeLayout();
            }
            catch { }
        }
    }
}
