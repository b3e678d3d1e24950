/*
 * xUnit tests for ListViewFlickerFree: one reads protected control styles through reflection, and
 * the others build a three-column details list on a shown Form via Show, then check column widths
 * after the parameterless AutoResizeColumns.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using nodesCatch.Base;
using Xunit;

public class ListViewFlickerFreeTests
{
    // Three columns in Details view on a shown Form
    static ListViewFlickerFree Show(Form form)
    {
        var list = new ListViewFlickerFree { View = View.Details, Dock = DockStyle.Fill };
        list.Columns.Add("Name");
        list.Columns.Add("Note");
        list.Columns.Add("Size");
        form.Controls.Add(list);
        // Showing the form gives the list a window handle, and callers dispose the form through
        // using.
        form.Show();
        return list;
    }

    [Fact]
    public void PaintsFlickerFree()
    {
        // GetStyle is protected on Control, so it is fetched by reflection with the NonPublic and
        // Instance flags.
        MethodInfo getStyle = typeof(Control).GetMethod("GetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
        var list = new ListViewFlickerFree();
        Assert.True((bool)getStyle.Invoke(list, new object[] { ControlStyles.AllPaintingInWmPaint }));
        Assert.True((bool)getStyle.Invoke(list, new object[] { ControlStyles.OptimizedDoubleBuffer }));
    }

    [Fact]
    public void ColumnFitsLongestTextInItsOwnFont()
    {
        using (var form = new Form())
        {
            ListViewFlickerFree list = Show(form);
            ListViewItem one = list.Items.Add("one");
            // Without this, sub-items take the item's font and the larger font set below would not
            // be used.
            one.UseItemStyleForSubItems = false;
            ListViewItem.ListViewSubItem note = one.SubItems.Add("a long note in a large font");
            note.Font = new Font(list.Font.FontFamily, 24);
            one.SubItems.Add("1");
            list.Items.Add(new ListViewItem(new[] { "two", "short", "22" }));
            // This one-column row leaves the Note and Size cells of its row empty.
            list.Items.Add("x");
            list.AutoResizeColumns();
            using (Graphics g = list.CreateGraphics())
            {
                // The text is measured with the list's own Graphics and truncated to int, so the
                // column must at least hold the 24-point note.
                Assert.True(list.Columns[1].Width >= (int)g.MeasureString(note.Text, note.Font).Width);
            }
        }
    }

    [Fact]
    public void KeepsHeaderWidthWithNoItems()
    {
        using (var form = new Form())
        {
            ListViewFlickerFree list = Show(form);
            list.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            int header = list.Columns[1].Width;
            // With no items, the header-sized width is the reference, and the fitted Note column
            // must stay exactly that width.
            list.AutoResizeColumns();
            Assert.Equal(header, list.Columns[1].Width);
        }
    }
}
