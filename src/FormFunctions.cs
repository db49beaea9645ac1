/*
 * Wraps common Windows Forms updates so that worker threads can call them, among them text,
 * colors, fonts, tooltips, positions, list and list-view rows, visibility, progress bars and
 * timers. Most setters share one pattern: if InvokeRequired is true, the method builds a private
 * delegate that points back at itself and passes its own arguments to Form.Invoke. The same method
 * then runs again on the UI thread, where InvokeRequired is false and the control is changed
 * directly. Invoke is synchronous, so the calling thread waits until the UI thread has applied the
 * change. Most methods swallow every exception, so a failed update leaves the UI unchanged and
 * gives no signal. The helpers near the end that clear fields, handle keys or mask passwords do
 * not marshal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Media;

namespace ZalleDor
{
    /// <summary>
    /// Where SetTextToControl adds a line break: before the text, after it, on both sides, or not
    /// at all.
    /// </summary>
    public enum PrependAppendBothNone : byte { Prepend, Append, Both, None }

    /// <summary>
    /// Holds only static helpers and no state. The form argument f is usually the Invoke target,
    /// and the control argument is what changes. Some methods test InvokeRequired on f and others
    /// on c; when c sits on f, both belong to the same UI thread.
    /// </summary>
    public class FormFunctions
    {
        /// <summary>
        /// The delegate's parameters match SetTextToControl one for one, because Invoke passes the
        /// object array to it by position. A wrong count or type makes Invoke throw, and the catch
        /// below hides that.
        /// </summary>
        private delegate void SetText(Form f, Control c, string text, Byte CRPrependAppendBothNone, bool ReplaceExistingText);
        /// <summary>
        /// Writes text into a TextBox, Label, Button or ComboBox, either added after the current
        /// text or replacing it, with optional CR-LF breaks. Example: Label text "A", text "B",
        /// Append and no replace gives "A" + "B" + "\r\n"; Prepend gives "A\r\nB". Other control
        /// types match none of the four checks, so nothing changes.
        /// </summary>
        public static void SetTextToControl(Form f, Control c, string text, Byte CRPrependAppendBothNone, bool ReplaceExistingText)
        {
            string crPrepend = "";
            string crAppend = "";
            // The byte is compared with the enum values cast to byte. None, or any byte above 3,
            // matches no case and leaves both breaks empty.
            switch (CRPrependAppendBothNone)
            {
                case (byte)PrependAppendBothNone.Prepend: { crPrepend = "\r\n"; break; }
                case (byte)PrependAppendBothNone.Append: { crAppend = "\r\n"; break; }
                case (byte)PrependAppendBothNone.Both: { crPrepend = "\r\n"; crAppend = "\r\n"; break; }
            }            

            try
            {
                // Off the UI thread, the call is sent again through the form, with the original
                // byte and flag, and this method runs once more on the UI thread.
                if (c.InvokeRequired)
                {
                    var d = new SetText(SetTextToControl);
                    f.Invoke(d, new object[] { f, c, text, CRPrependAppendBothNone, ReplaceExistingText });
                }
                else
                {
                    if (c is TextBox)
                    {
                        // AppendText moves the caret to the end and scrolls the box to the new
                        // text, unlike assigning Text. Replacing assigns Text directly.
                        TextBox t = (TextBox)c;
                        if (ReplaceExistingText == false) t.AppendText(crPrepend + text + crAppend); else t.Text = crPrepend + text + crAppend;
                    }
                    if (c is Label)
                    {
                        Label lbl = (Label)c;
                        // Labels, buttons and combo boxes have no AppendText, so appending
                        // rebuilds the whole Text string.
                        if (ReplaceExistingText == false) lbl.Text = lbl.Text + crPrepend + text + crAppend; else lbl.Text = crPrepend + text + crAppend;
                    }
                    if (c is Button)
                    {
                        Button b = (Button)c;
                        if (ReplaceExistingText == false) b.Text = b.Text + crPrepend + text + crAppend; else b.Text = crPrepend + text + crAppend;
                    }
                    if (c is ComboBox)
                    {
                        ComboBox cbo = (ComboBox)c;
                        if (ReplaceExistingText == false) cbo.Text = cbo.Text + crPrepend + text + crAppend; else cbo.Text = crPrepend + text + crAppend;
                    }
                }
            }
            catch { }
        }


        private delegate void SetControlColor(Form f, Control c, Color fc, Color bc);
        /// <summary>
        /// Sets both colors within the same UI-thread call. If Invoke fails, neither color changes.
        /// </summary>
        public static void SetNewControlColor(Form f, Control c, Color fc, Color bc)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetControlColor(SetNewControlColor);
                    f.Invoke(d, new object[] { f, c, fc, bc });
                }
                else
                {
                    c.ForeColor = fc;
                    c.BackColor = bc;
                }
            }
            catch { }
        }

        private delegate void SetFont(Form f, Control c, string fontName, float fontSize, FontStyle fontStyle, GraphicsUnit graphicsUnit);
        public static void SetNewFont(Form f, Control c, string fontName, float fontSize, FontStyle fontStyle, GraphicsUnit graphicsUnit)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetFont(SetNewFont);
                    f.Invoke(d, new object[] { f, c, fontName, fontSize, fontStyle, graphicsUnit });
                }
                else
                {
                    // Each call builds a new Font from name, size, style and unit. A size of zero
                    // or less makes the Font constructor throw, and the old font stays.
                    c.Font = new Font(fontName, fontSize, fontStyle, graphicsUnit);
                }
            }
            catch { }
        }

        private delegate void SetToolTip(Form f, Control c, ToolTip t, string text);
        public static void SetNewToolTip(Form f, Control c, ToolTip t, string text)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetToolTip(SetNewToolTip);
                    f.Invoke(d, new object[] { f, c, t, text });
                }
                else
                {
                    // The ToolTip component keeps one text per control, so calling again for the
                    // same control replaces its earlier tip.
                    t.SetToolTip(c, text);
                }
            }
            catch { }
        }

        private delegate void SetAccessibleDefaultActionDescription(Form f, Control c, string text);
        public static void SetNewAccessibleDefaultActionDescription(Form f, Control c, string text)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetAccessibleDefaultActionDescription(SetNewAccessibleDefaultActionDescription);
                    f.Invoke(d, new object[] { f, c, text });
                }
                else
                {
                    // Sets the description that accessibility clients report for the control's
                    // default action.
                    c.AccessibleDefaultActionDescription = text;
                }
            }
            catch { }
        }

        private delegate void SetControlLocation(Form f, Control c,int left, int top);
        public static void SetNewControlLocation(Form f, Control c, int left, int top)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetControlLocation(SetNewControlLocation);
                    f.Invoke(d, new object[] { f, c, left, top });
                }
                else
                {
                    c.Left = left ;
                    // Left and Top are assigned separately rather than as one Location.
                    c.Top = top;
                }
            }
            catch { }
        }


        private delegate void SetClearListboxTextItems(Form f, ListBox c);
        public static void SetClearAllListboxTextItems(Form f, ListBox c)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetClearListboxTextItems(SetClearAllListboxTextItems);
                    f.Invoke(d, new object[] { f, c });
                }
                else
                {
                    c.Items.Clear();
                }
            }
            catch { }
        }

        private delegate void AddControl(Form f, Control c);
        public static void AddControlItem(Form f, Control c)
        {
            try
            {
                // The form's own Controls collection changes here, so the form decides whether to
                // marshal.
                if (f.InvokeRequired)
                {
                    var d = new AddControl(AddControlItem);
                    f.Invoke(d, new object[] { f, c });
                }
                else
                {
                    f.Controls.Add(c);
                }
            }
            catch { }
        }

        private delegate void RemoveControl(Form f, Control c);
        public static void RemoveControlItem(Form f, Control c)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new RemoveControl(RemoveControlItem);
                    f.Invoke(d, new object[] { f,c });
                }
                else
                {
                    // Controls.Remove only detaches the control and does not dispose it. The
                    // caller still owns it.
                    f.Controls.Remove(c);
                }
            }
            catch { }
        }

        private delegate void BringControlToFront(Form f, Control c);
        public static void BringControlToFrontItem(Form f, Control c)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new BringControlToFront(BringControlToFrontItem);
                    // Invokes through c instead of f. Either one runs the delegate on the thread
                    // that owns the control's handle.
                    c.Invoke(d, new object[] { f, c });
                }
                else
                {
                    c.BringToFront();
                }
            }
            catch { }
        }

        private delegate void SetTextListboxItem(Form f, ListBox c, string text);
        public static void SetAddTextListboxItem(Form f, ListBox c, string text)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetTextListboxItem(SetAddTextListboxItem);
                    f.Invoke(d, new object[] { f, c, text });
                }
                else
                {
                    c.Items.Add(text);
                }
            }
            catch { }
        }

        private delegate void SetTextListViewItem(Form f, ListView c, string firstItem, string[] subItems);
        public static void SetAddTextListViewItem(Form f, ListView c, string firstItem, string[] subItems)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetTextListViewItem(SetAddTextListViewItem);
                    f.Invoke(d, new object[] { f, c, firstItem, subItems });
                }
                else
                {
                    // Items.Add(string) creates the row with firstItem in the first column and
                    // returns it. subItems then fill the next columns in order. If AddRange
                    // throws, the row already added stays with only its first column.
                    c.Items.Add(firstItem).SubItems.AddRange(subItems);
                }
            }
            catch { }
        }

        private delegate void SetTextListViewItemAll(Form f, ListView c, ListViewItem item);
        public static void SetAddTextListViewItemAll(Form f, ListView c, ListViewItem item)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetTextListViewItemAll(SetAddTextListViewItemAll);
                    f.Invoke(d, new object[] { f, c, item });
                }
                else
                {
                    // Adds a prebuilt item as it is. An item that already belongs to a ListView
                    // makes Add throw, which is swallowed.
                    c.Items.Add(item);
                }
            }
            catch { }
        }

        private delegate void SetInsertTextListViewItem(Form f, ListView c, ListViewItem item, int index);
        public static void SetInsertAddTextListViewItem(Form f, ListView c, ListViewItem item, int index)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetInsertTextListViewItem(SetInsertAddTextListViewItem);
                    f.Invoke(d, new object[] { f, c, item, index });
                }
                else
                {
                    // Index 0 puts the item at the top and Count puts it at the end. An index
                    // outside 0 to Count throws, and nothing is inserted.
                    c.Items.Insert(index, item);
                }
            }
            catch (Exception) { }
        }

        private delegate void SetColorListViewRow(Form f, ListView c, Color fc, Color bc, int index);
        public static void SetChangeColorListViewRow(Form f, ListView c, Color fc, Color bc, int index)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetColorListViewRow(SetChangeColorListViewRow);
                    f.Invoke(d, new object[] { f, c, fc, bc, index });
                }
                else
                {
                    // An index out of range throws on the first assignment, so neither color
                    // changes.
                    c.Items[index].ForeColor = fc;
                    c.Items[index].BackColor = bc;                    
                }
            }
            catch { }
        }

        private delegate void SetTextRemoveListViewItem(Form f, ListView c, int index);
        public static void SetRemoveTextListViewItem(Form f, ListView c, int index)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetTextRemoveListViewItem(SetRemoveTextListViewItem);
                    f.Invoke(d, new object[] { f, c, index });
                }
                else
                {
                    // RemoveAt shifts later rows up by one. Removing index 2 and then index 3
                    // deletes the rows that were first at 2 and 4.
                    c.Items.RemoveAt(index);
                }
            }
            catch { }
        }

        private delegate void SetTextClearListView(Form f, ListView c);
        public static void SetClearListView(Form f, ListView c)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetTextClearListView(SetClearListView);
                    f.Invoke(d, new object[] { f, c });
                }
                else
                {
                    c.Items.Clear();
                }
            }
            catch { }
        }

        private delegate ListViewItem SetCloneListViewItem(Form f, ListView c, ListViewItem item);
        /// <summary>
        /// Returns a copy of item made on the UI thread, so the copy can be added to another
        /// ListView.
        /// </summary>
        public static ListViewItem SetAddCloneListViewItem(Form f, ListView c, ListViewItem item)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetCloneListViewItem(SetAddCloneListViewItem);
                    // Invoke returns the delegate's result as object, hence the cast back to
                    // ListViewItem.
                    return (ListViewItem)f.Invoke(d, new object[] { f, c, item });
                }
                else
                {
                    return (ListViewItem)item.Clone();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other helpers, this one shows the error in a message box. It then
                // returns the original instance, so the caller gets the same item and not a copy.
                MessageBox.Show(ex.Message, "ListView Item Clone Error");
                return item;
            }
        }

        private delegate void FormShow(Form f);
        public static void FormShowSafe(Form f)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new FormShow(FormShowSafe);
                    f.Invoke(d, new object[] { f });
                }
                else
                {
                    f.Show();
                }
            }
            catch { }
        }

        private delegate void FormBringSafe(Form f);
        public static void FormBringFrontSafe(Form f)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new FormBringSafe(FormBringFrontSafe);
                    f.Invoke(d, new object[] { f });
                }
                else
                {
                    f.BringToFront();
                }
            }
            catch { }
        }

        public static void SetMenuItemSafe(Form f, ToolStripMenuItem item, bool c)
        {
            try
            {
                    // BeginInvoke queues the change and returns at once, without checking
                    // InvokeRequired, even on the UI thread. Checked therefore changes after this
                    // call has returned.
                    f.BeginInvoke((MethodInvoker)delegate { item.Checked = (bool)c; });
            }
            catch { }
        }

        private delegate void ControlVisibilitySafe(Form f, Control item, bool c);
        public static void SetControlVisibility(Form f, Control item, bool c)
        {
            try
            {
                // The form's thread is tested, but it is item whose Visible changes. This relies
                // on item belonging to f's thread.
                if (f.InvokeRequired)
                {
                    var d = new ControlVisibilitySafe(SetControlVisibility);
                    f.Invoke(d, new object[] { f, item, c });
                }
                else
                {
                    item.Visible = c;
                }
            }
            catch { }
        }

        private delegate void FormVisibilitySafe(Form f, bool c);
        public static void SetFormVisibility(Form f, bool c)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new FormVisibilitySafe(SetFormVisibility);
                    f.Invoke(d, new object[] { f, c });
                }
                else
                {
                    // Setting Visible on a form shows or hides the whole window.
                    f.Visible = c;
                }
            }
            catch { }
        }



        private delegate void ProgressbarMaximumSafe(Form f, ProgressBar item, int c);
        public static void SetProgressbarMaximumSafe(Form f, ProgressBar item, int c)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new ProgressbarMaximumSafe(SetProgressbarMaximumSafe);
                    f.Invoke(d, new object[] { f, item, c });
                }
                else
                {
                    // A negative maximum makes ProgressBar throw, and the exception is swallowed.
                    item.Maximum = c;
                }
            }
            catch { }
        }

        private delegate void ProgressbarValueSafe(Form f, ProgressBar item, int c);
        public static void SetProgressbarValueSafe(Form f, ProgressBar item, int c)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new ProgressbarValueSafe(SetProgressbarValueSafe);
                    f.Invoke(d, new object[] { f, item, c });
                }
                else
                {
                    // A value outside Minimum to Maximum throws ArgumentOutOfRangeException, which
                    // is swallowed, so the bar keeps its old position. When both change, set the
                    // maximum first.
                    item.Value = c;
                }
            }
            catch { }
        }

        public static string ReadComboBoxTextSafe(Form f, ComboBox c)
        {
            String tmp = "";
            try
            {

                // Always goes through Invoke, even on the UI thread, where Invoke runs the
                // delegate at once. The delegate writes the captured tmp, which is read after
                // Invoke returns. If Invoke fails, the initial "" comes back, so an empty result
                // can mean an empty box or a failed read.
                f.Invoke((MethodInvoker)delegate { tmp = c.Text; });
                return tmp;
            }
            catch { return tmp; }
        }

        public static string ReadTextBoxTextSafe(Form f, TextBox c)
        {
            String tmp = "";
            try
            {

                // Reads the text in the same way as the combo-box reader, with "" returned when
                // the read fails.
                f.Invoke((MethodInvoker)delegate { tmp = c.Text; });
                return tmp;
            }
            catch { return tmp; }
        }

        private delegate void TimerEnableSafe(Form f, Timer item, bool c);
        public static void SetTimerEnableSafe(Form f, Timer item, bool c)
        {
            try
            {
                if (f.InvokeRequired)
                {
                    var d = new TimerEnableSafe(SetTimerEnableSafe);
                    f.Invoke(d, new object[] { f, item, c });
                }
                else
                {
                    // With only System.Windows.Forms imported, this is the Forms Timer, whose Tick
                    // runs on the UI thread. Enabled is therefore changed on that thread too.
                    item.Enabled = c;
                }
            }
            catch { }
        }

        public static void formGlobalKeypressGeneric(object sender, KeyPressEventArgs e)
        {
            // Hands each key event to StringFunctions.CheckForNastyCharacters, with false as its
            // second argument.
            e = StringFunctions.CheckForNastyCharacters(e, false);
        }

        public static void TabToNextField(object sender, KeyPressEventArgs e)
        {
            try
            {
                // No key is tested, so every key press routed here becomes a Tab. (char)Keys.None
                // is '\0'.
                e.KeyChar = (char)Keys.None;//if pressing enter key, make it do nothing
                // Sends a Tab keystroke so that focus moves to the next control in tab order.
                // Handled stops the original key from being typed.
                SendKeys.Send("{tab}");
                e.Handled = true;
            }
            catch { }
        }
        public static void ClearAllTextBoxes(Form f)
        {
            try
            {
                // Only the form's direct children are visited. Text boxes inside panels or group
                // boxes keep their text.
                foreach (Control c in f.Controls)
                {
                    if (c is System.Windows.Forms.TextBox) { c.Text = ""; }
                }
            }
            catch { }
        }

        public static void ClearAllEntryTextBoxes(Form f)
        {
            try
            {
                foreach (Control c in f.Controls)
                {
                    if (c is System.Windows.Forms.TextBox || c is System.Windows.Forms.ComboBox)
                    {
                        // The prefix match is ordinal and case-sensitive, so "txtEntryName" is
                        // cleared but "TxtEntryName" is not.
                        if (c.Name.StartsWith("txtEntry", StringComparison.Ordinal)) { c.Text = ""; }
                    }
                }
            }
            catch { }
        }

        private delegate void SetBeginEndUpdateListView(Form f, ListView c, bool BeginUpdate);
        public static void SetUDBeginEndListView(Form f, ListView c, bool BeginUpdate)
        {
            try
            {
                if (c.InvokeRequired)
                {
                    var d = new SetBeginEndUpdateListView(SetUDBeginEndListView);
                    f.Invoke(d, new object[] { f, c, BeginUpdate });
                }
                else
                {
                    // Each BeginUpdate must be matched by an EndUpdate, or the list stops
                    // repainting. Calling with true before a batch of adds and false after it
                    // avoids a redraw for every row.
                    if (BeginUpdate == true) { c.BeginUpdate(); } else { c.EndUpdate(); }
                }
            }
            catch { }
        }

        public static void SetAllTxtEntryHeightsToComboboxHeight(int HeightToSetTo, Form f)
        {
            try
            {
                foreach (Control control in f.Controls)
                {
                    TextBox ctrl = control as TextBox;
                    if (ctrl != null)
                    {
                        // Only single-line text boxes whose names start with "txtEntry" get the
                        // height, for example one a caller takes from a ComboBox's Height.
                        // Multiline boxes keep their size.
                        if (ctrl.Name.StartsWith("txtEntry", StringComparison.Ordinal) && !ctrl.Multiline)
                        {
                            ctrl.Height = HeightToSetTo;
                        }

                    }
                }
            }
            catch { }
        }

        public static void Beep()
        {
            // Plays the system's beep sound.
            System.Media.SystemSounds.Beep.Play();
        }

        public static void DisplayPassword(TextBox c, bool show)
        {
            // char.Parse("\0") gives the null character, which tells the TextBox to show its text
            // unmasked. "*" masks every character. There is no marshalling here, so call this on
            // the UI thread.
            if (show)
                c.PasswordChar = char.Parse("\0");
            else
                c.PasswordChar = char.Parse("*");
        }
    }
}
