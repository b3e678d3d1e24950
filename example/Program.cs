/*
 * Reads tab-separated text from standard input into a details-view ListViewFlickerFree that fills
 * a Form, then fits the columns to their contents once the form is first shown.
 */
using System;
using System.Windows.Forms;
using nodesCatch.Base;

static class Program
{
    // Shows tab-separated rows from standard input: the first line holds the column headers
    [STAThread]
    static void Main()
    {
        var list = new ListViewFlickerFree { View = View.Details, Dock = DockStyle.Fill };
        foreach (string header in Console.ReadLine().Split('\t'))
        {
            list.Columns.Add(header);
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            list.Items.Add(new ListViewItem(line.Split('\t')));
        }
        var form = new Form();
        form.Controls.Add(list);
        // Columns are sized in Shown, after the list has a window handle and every row has been
        // added.
        form.Shown += delegate { list.AutoResizeColumns(); };
        Application.Run(form);
    }
}
