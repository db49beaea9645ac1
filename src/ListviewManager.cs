/*
 * Static helpers for WinForms ListView controls: they set up columns and rows, copy rows to the
 * clipboard as tab-separated text, and keep column order and widths in tag files. The column files
 * are written and read through UserPreferencesGeneric, with one numbered tag per column. A
 * reflection-based extension turns on the protected DoubleBuffered flag of any control. Sorter is
 * an IComparer for ListViewItem rows; the caller sets its Column, Order and NumericSort fields
 * before the ListView sorts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace ZalleDor
{

    public static class ListviewManager
    {
        /// <summary>
        /// Any existing columns are removed first, so calling this again replaces the header set.
        /// Each new column starts 100 pixels wide and left aligned.
        /// </summary>
        public static void SetHeaders(ListView qlv, string[] qheaders, bool HideSelection = true)
        {
            qlv.HideSelection = HideSelection;
            qlv.Columns.Clear();
            foreach (string s in qheaders) qlv.Columns.Add(s, 100, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Widths are applied by position, so qwidths[0] goes to column 0 and so on. The array must
        /// not be longer than the column count, or the indexer throws.
        /// </summary>
        public static void SetHeaderWidths(ListView qlv, int[] qwidths)
        {
            int c = 0;
            foreach (int i in qwidths)
            {
                qlv.Columns[c].Width = i;
                c += 1;
            }
        }
        /// <summary>
        /// The first string becomes the column 0 text, and each entry of qsubitems fills the next
        /// column to the right.
        /// </summary>
        public static void AddItem(ListView qlv, string qitem, string[] qsubitems)
        {
            qlv.Items.Add(qitem).SubItems.AddRange(qsubitems);
        }
        public static void InsertItem(ListView qlv, string qitem, string[] qsubitems, int row)
        {
        }
        public static void ClearItems(ListView qlv)
        {
            qlv.Items.Clear();
        }
        public static void RemoveItem(ListView qlv, int item)
        {
            qlv.Items.RemoveAt(item);
        }
        /// <summary>
        /// Output is one header line, then one line per item. Every cell is followed by a tab, so
        /// each line ends with a tab before CRLF. Each item needs at least as many subitems as
        /// there are columns for the SubItems index to succeed.
        /// </summary>
        public static void CopyListViewToClipboard(ListView lv)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            //add headers first
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                sb.Append(lv.Columns[i].Text);
                sb.Append("\t");
            }
            sb.Append("\r\n");

            for (int x = 0; x < lv.Items.Count; x++)
            {
                for (int i = 0; i < lv.Columns.Count; i++)
                {
                    sb.Append(lv.Items[x].SubItems[i].Text);
                    sb.Append("\t");
                }
                sb.Append("\r\n");
            }

            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Same layout as CopyListViewToClipboard, but rows are kept only when Selected is true.
        /// The header line is written even when no row is selected.
        /// </summary>
        public static void CopyListViewSelectedToClipboard(ListView lv)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            //add headers first
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                sb.Append(lv.Columns[i].Text);
                sb.Append("\t");
            }
            sb.Append("\r\n");

            for (int x = 0; x < lv.Items.Count; x++)
            {
                if (lv.Items[x].Selected == true)
                {
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        sb.Append(lv.Items[x].SubItems[i].Text);
                        sb.Append("\t");
                    }
                    sb.Append("\r\n");
                }
            }

            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Each column becomes a tag named after its display position, holding its real index. For
        /// example, if column 2 is shown first, the file holds &lt;0&gt;2&lt;/0&gt;. Tag names are
        /// digits, so the upper-casing done by UpdateUserPreferences leaves them unchanged.
        /// </summary>
        public static void SaveColumnOrder(ListView l, string path)
        {
            try
            {
                UserPreferencesGeneric settings = new UserPreferencesGeneric();

                //column widths
                for (int i = 0; i < l.Columns.Count; i++)
                {
                    //remember this is DISPLAY index, not 0 based index
                    //we are using the Actual Index vs. what it was displayed at so we can place it in the exact same position when loaded
                    settings.UpdateUserPreferences(l.Columns[i].DisplayIndex.ToString(), l.Columns[i].Index.ToString());
                }

                settings.SaveSettingsFile(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving colum order." + "\r\n\r\n" + ex.Message + "\r\n\r\n" + path, "Error Saving File", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //used to restore the column -- important to place this after populating everything
        public static void LoadColumnOrder(ListView l, string path)
        {
            try
            {
                if (ApplicationPath.FileExists(path))
                {
                    // A fresh instance starts from just the XML declaration. LoadSettingsFile then
                    // replaces it with the file's whole text.
                    UserPreferencesGeneric settings = new UserPreferencesGeneric();
                    settings.LoadSettingsFile(path);

                    for (int i = 0; i < l.Columns.Count; i++)
                    {
                        int j = -1;
                        // Here i is a display position. The stored value is the index of the
                        // column to put there, so <0>2</0> sets Columns[2].DisplayIndex to 0.
                        string valueNeededToMove = settings.GetUserPerferences(i.ToString(), "");
                        if (valueNeededToMove.Length > 0)
                        {
                            int.TryParse(valueNeededToMove, out j);
                            if (j > -1) l.Columns[j].DisplayIndex = i;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading column order file." + "\r\n\r\n" + ex.Message + "\r\n\r\n" + path, "Error Loading Column Order File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A bad or unreadable file is removed, so the next run goes back to the default
                // order instead of failing again.
                ApplicationPath.DeleteFile(path); //directory could be for a different user with different permissions
            }
        }

        public static void SaveColumnWidth(Form f, ListView l, string path, bool AdjustForResolution = true)
        {
            try
            {
                //get the current screen resolution
                Rectangle workingRectangle = Screen.PrimaryScreen.WorkingArea;
                Screen currentScreen = Screen.FromControl(f);
                workingRectangle = currentScreen.WorkingArea;

                // The stored width is column width / ((form width / screen width) * (1920 / screen
                // width)). For example, on a 1920-pixel screen with a 960-pixel form, the divisor
                // is 0.5 * 1 = 0.5, so a 100-pixel column is saved as 200.
                double TEMPcurrentwidth = 1920.0 / workingRectangle.Width;
                double TEMPcurrentwidth2 = (double)(f.Width) / workingRectangle.Width;

                UserPreferencesGeneric settings = new UserPreferencesGeneric();

                //column widths
                for (int i = 0; i < l.Columns.Count; i++)
                {
                    // Tags are keyed by the column's real Index, which LoadColumnWidth reads back
                    // by loop position.
                    if (AdjustForResolution) settings.UpdateUserPreferences(l.Columns[i].Index.ToString(), Math.Round((l.Columns[i].Width / (TEMPcurrentwidth2 * TEMPcurrentwidth)), 0, MidpointRounding.AwayFromZero).ToString());
                    else settings.UpdateUserPreferences(l.Columns[i].Index.ToString(), l.Columns[i].Width.ToString());
                }

                settings.SaveSettingsFile(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving colum width." + "\r\n\r\n" + ex.Message + "\r\n\r\n" + path, "Error Saving File", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void LoadColumnWidth(ListView l, string path)
        {
            try
            {
                if (ApplicationPath.FileExists(path))
                {
                    UserPreferencesGeneric settings = new UserPreferencesGeneric();
                    settings.LoadSettingsFile(path);

                    //restore the columns -- important to place this after populating everything
                    for (int i = 0; i < l.Columns.Count; i++)
                    {
                        // Missing tags and values that do not parse as int leave that column's
                        // current width unchanged.
                        string widthcheck = settings.GetUserPerferences(i.ToString(), "");
                        if (widthcheck.Length > 0)
                        {
                            int temp = 0;
                            bool success = int.TryParse(widthcheck, out temp);
                            if (success) l.Columns[i].Width = temp;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading column width file." + "\r\n\r\n" + ex.Message + "\r\n\r\n" + path, "Error Loading Column Width File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ApplicationPath.DeleteFile(path); //directory could be for a different user with different permissions
            }
        }
    }

    #region"control extensions - useful for extending color and accelerating image loading by allowing double buffering"

    public static class ControlExtensions
    {
        //this is needed to speed up the performance of the treeview!
        public static void DoubleBuffered(this Control control, bool enable)
        {
            // DoubleBuffered is a protected Control property, so it can only be reached through
            // reflection with NonPublic | Instance binding flags.
            var c = control.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            c.SetValue(control, enable, null);
        }
    }

    #endregion

    #region"Sorter"

    // used to sort listview
    class Sorter : System.Collections.IComparer
    {
        //https://msdn.microsoft.com/en-us/library/System.Windows.Forms.listview.listviewitemsorter.aspx

        public int Column = 0;
        public System.Windows.Forms.SortOrder Order = SortOrder.Ascending;
        public bool NumericSort = false;
        /// <summary>
        /// Objects that are not ListViewItems compare as equal, which leaves their relative order
        /// to the sort algorithm.
        /// </summary>
        public int Compare(object x, object y) // IComparer Member
        {
            if (!(x is ListViewItem))
                return (0);
            if (!(y is ListViewItem))
                return (0);

            ListViewItem l1 = (ListViewItem)x;
            ListViewItem l2 = (ListViewItem)y;


            if (l1.ListView.Columns[Column].Tag == null)
            {
                // The first comparison on a column header whose Tag is null sets that Tag to the
                // string "Text".
                l1.ListView.Columns[Column].Tag = "Text";
            }

            if (NumericSort == true)
            {
                // float.Parse uses the current culture, and it throws if any cell in the sorted
                // column is not numeric. Numeric mode therefore needs every row to hold a
                // parseable number.
                float fl1 = float.Parse(l1.SubItems[Column].Text);
                float fl2 = float.Parse(l2.SubItems[Column].Text);

                if (Order == SortOrder.Ascending)
                {
                    return fl1.CompareTo(fl2);
                }
                else
                {
                    // Descending order is produced by swapping the operands rather than negating
                    // the result.
                    return fl2.CompareTo(fl1);
                }
            }
            else
            {
                string str1 = l1.SubItems[Column].Text;
                string str2 = l2.SubItems[Column].Text;

                if (Order == SortOrder.Ascending)
                {
                    // String.Compare here is culture-sensitive and case-aware, not ordinal.
                    return String.Compare(str1, str2);
                }
                else
                {
                    return String.Compare(str2, str1);
                }
            }
        }
    }

    #endregion
}
