/*
 * Shows a modal prompt with a label, one text box, OK and Cancel, then hands the typed text back
 * through the ref argument. The text box is a single static instance shared by every call, so
 * Cancel's click handler blanks it and it is taken off the form before the form is disposed. The
 * value argument always receives the box's final text, which is empty after Cancel is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
   public static class InputBox
    {
        private static TextBox textBox = new TextBox();
        public static DialogResult Display(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            Rectangle primary_size = Screen.PrimaryScreen.WorkingArea;

            float screenScale = (float)primary_size.Height / 1080.0f;
            
            

            form.Font = new Font("Arial", 10, form.Font.Style, form.Font.Unit);

            form.Text = title;
            form.ControlBox = false;
            label.Text = promptText;
            textBox.Text = value;
            // Selecting all of the starting text lets the user type over it at once.
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.TextLength;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);


            label.SetBounds(9, 14, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            form.ClientSize = new Size(396, 107);
            // The label's height is read before and after it joins the form, because there it
            // takes the form's Arial 10 font and, being AutoSize, may grow; the difference, plus
            // 20, enlarges the form and moves the text box down.
            int extraheightdueToFontSize = label.Height;
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            extraheightdueToFontSize = label.Height - extraheightdueToFontSize;
            // The width is at least 300, or else the label's right edge plus 10, so a label ending
            // at 450 gives 460.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height + extraheightdueToFontSize + 20);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            textBox.Top = textBox.Top + extraheightdueToFontSize + 20;
            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            // The shared text box is taken out first, so disposing the form leaves it for the next call.
            form.Controls.Remove(textBox);
            form.Dispose();
            return dialogResult;
        }

        private static void buttonCancel_Click(object sender, EventArgs e)
        {
            textBox.Text = "";
        }
    }



}
